/*
 * Builds a word-processor XML document of one or more weekly tables and writes it to a .hwp file
 * under the hwp folder. It loads markup fragments from a template folder, fills placeholder tokens
 * and attributes in them, and writes the result. After resolving defaults from ini files and
 * writing a page head, it emits for each entry of nae a table head, body rows built from per-cell
 * fragments, optional tail rows and a closing tag, then a final fragment with embedded images.
 * Several StringBuilders are reused as scratch buffers and cleared after each append. A running
 * row address carried from the body rows into the tail rows keeps each table's RowAddr values
 * consecutive. The auto_search, nonumber and hjj strings act as per-character flag sets that
 * choose how each attribute or text is placed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.kju_zip_class;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.print_goyukgajung;
using dravalio.web_hamsu;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        #region --Main Hml 만들기--

        /// <summary>
        /// nae holds one list per table, and each string in it is a row whose cells are separated
        /// by も. The per-table lists nae_tablehead, nae_replace, replace_tablehead,
        /// replace_tabletail, table_tail_linenum, endCol_Addr, cellborderfill_list, charshape_list,
        /// parashape_list and rownae_replace are indexed by the same table index i, and
        /// table_tail_linenum needs an entry for every table. auto_search needs at least seven
        /// characters and nonumber at least two. hjj needs seven whenever a table has tail lines,
        /// and subj_numlist must not be null. Replacement entries use ヲ to separate the searched
        /// text from its new text.
        /// </summary>
        private void hml_maker_weektable1(string pjj, List<List<string>> nae, List<List<string>> nae_tablehead,
            List<List<string>> nae_tabletail, List<List<string>> nae_replace, List<List<string>> replace_tablehead,
            List<List<string>> replace_tabletail, string savefilename, List<int> hapcolum_idx_list, bool adj_height, bool garo, bool breakpage, string nonumber,
            int dellhap_num, string auto_search, int rowaddr_st_idx, List<int> table_tail_linenum, string tail2,
            List<List<string>> cellborderfill_list, List<List<string>> charshape_list, List<string> nae_pagehead, 
            bool cellmust,List<string> cellfile_list,int line_height,int table_max_height,int[] extra_lines,bool t2is,
            int onerow_num, string hakgi, string hakyun, string hakyundo, string aban,string dataload_path,string linechangeb,
            List<List<string>> rownae_replace,List<string> endCol_Addr,string hjj,List<int> subj_numlist,bool viewmark,string sff,
            string guljaeinfo,List<List<string>> parashape_list,List<string>mmm,int maxgysi,bool toyoil,float naefont,string bgidx,string font_nn)
        {
            // The cursor is set back to the default only near the end, after the file has been
            // written.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // A value of exactly "a" means the default is read from an ini file. Grade and class
            // come from the login section of usd.ini, and the year from the ayear section of
            // inis.ini. The file is read from the working directory, or from the dataload_path
            // subfolder when that is not empty. Any other value, including an empty string, is
            // used as passed.
            if (hakyun == "a") {
                if (dataload_path == "") {
                    hakyun = IniControl.getIni(".\\usd.ini", "login", "ayear");
                } else {
                    hakyun = IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "ayear");
                }
            }
            if (hakyundo == "a") {
                if (dataload_path == "") {
                    hakyundo = IniControl.getIni(".\\inis.ini", "ayear", "ayear");
                } else {
                    hakyundo = IniControl.getIni(".\\" + dataload_path + "\\inis.ini", "ayear", "ayear");
                }
            }
            if (aban == "a") {
                if (dataload_path == "") {
                    aban = IniControl.getIni(".\\usd.ini", "login", "aban");
                } else {
                    aban = IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "aban");
                }
            }
            // Every fragment is read from one folder below dbpath_hml named by pjj; garo switches
            // to its g subfolder, which must then hold the same set of fragment files.
            string nse1_1;
            nse1_1 = dbpath_hml + pjj + "\\";
            if (garo == true) {
                nse1_1 = dbpath_hml + pjj + "\\g\\";
            }
            // abreak is inserted between consecutive tables, never before the first. With
            // breakpage it closes the current paragraph and opens one with PageBreak="true", so
            // each table starts on a new page. Otherwise it closes the paragraph, adds an empty
            // paragraph and opens a fresh one, so tables follow each other separated by a blank
            // paragraph.
            string abreak = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            if (breakpage == false) {
                abreak = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            }
            // enter1 is the line separator searched for in data text. enterc replaces it: it ends
            // the current paragraph and opens a new one, so each data line becomes its own
            // paragraph. enterd and enterdd are alternates used only for cell text in nonumber
            // mode 1.
            string enter1 = "\r\n";
            string enterc = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"29\"><CHAR>";
            string enterd = "</CHAR></TEXT></P><P ParaShape=\"5\" Style=\"0\"><TEXT CharShape=\"12\"><CHAR>";
            string enterdd = "</CHAR></TEXT></P><P ParaShape=\"5\" Style=\"0\"><TEXT CharShape=\"23\"><CHAR>";
            // linechangeb is split on underscores. The first two parts override the paragraph and
            // character shape numbers in enterc, and a third part replaces the separator searched
            // for. For example "5_12" makes enterc open ParaShape 5 with CharShape 12, and
            // "5_12_|" also splits lines on the bar character. A value with a single part changes
            // nothing.
            if (linechangeb != "") { 
                //linecharge가 있음.. 그럼 1로표기된건 char로 변경할것, 0으로 표기된건 paraShape로 변경해야함.. 양식이 바뀜
                string[] split_linechangeb = linechangeb.Split('_');
                if(split_linechangeb.Length >= 2){
                    enterc = "</CHAR></TEXT></P><P ParaShape=\"" + split_linechangeb[0] + "\" Style=\"0\"><TEXT CharShape=\"" + split_linechangeb[1] + "\"><CHAR>";
                }
                if (split_linechangeb.Length >= 3) {
                    enter1 = split_linechangeb[2];
                }
            }
            #region -- 첫페이지 일반형 시작 --
            // nse1 accumulates the whole document, and nsea holds the current table head and then
            // its body rows. nsec holds one row at a time and later the tail rows, and nsea2 holds
            // one cell or the page head. nsetail holds one tail fragment and finally the closing
            // fragment. Each buffer is cleared right after it is appended, so the next pass starts
            // empty.
            StringBuilder nse1 = new StringBuilder(1000000);
            StringBuilder nsea2 = new StringBuilder(100000);
            StringBuilder nsea = new StringBuilder(10000);
            StringBuilder nsec = new StringBuilder(50000);
            StringBuilder nsetail = new StringBuilder(10000);
            
            // t0 is the table head fragment. t1a, t10, t11 and t12 are cut into per-cell lists
            // below and chosen row by row.
            string nsea0 = get_fromfile(nse1_1 + "t0");
            string nsec10 = get_fromfile(nse1_1 + "t10");
            string nsec11 = get_fromfile(nse1_1 + "t11");
            string nsec12 = get_fromfile(nse1_1 + "t12");
            string nse1a = get_fromfile(nse1_1 + "t1a");

            List<string> cell_addr_s = new List<string>();
            List<string> cell_addr_b = new List<string>();
            List<string> cell_addr_c1 = new List<string>();
            List<string> cell_addr_c2 = new List<string>();

            List<string> cell_addr_cell = new List<string>();

            //01.05추가, 해당셀 Hml 불러오기
            if ((cellmust == true || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))) {
                if (cellfile_list != null && cellfile_list.Count > 0) {
                    for (int i = 0; i < cellfile_list.Count; i++) {
                        cell_addr_cell.Add(get_fromfile(cellfile_list[i]));
                    }
                } else {
                    cell_addr_s = get_celllist(nse1a);
                    cell_addr_b = get_celllist(nsec10);
                    cell_addr_c1 = get_celllist(nsec11);
                    cell_addr_c2 = get_celllist(nsec12);
                }
            }
            // Each nae_pagehead entry has the form tokenヲtext. Every occurrence of the token in
            // fragment a is replaced by the text after get_text, with line separators turned into
            // paragraph breaks. Entries without ヲ are skipped, and the page head is written once,
            // before the first table.
            if (nae_pagehead != null && nae_pagehead.Count > 0) {
                nsea2.Append(get_fromfile(nse1_1 + "a"));
                foreach (string iip in nae_pagehead) {
                    string[] selectList = iip.Split('ヲ');
                    if (selectList.Length >= 2) {
                        nsea2.Replace(selectList[0], get_text(selectList[1]).Replace(enter1, enterc));
                    }
                }
                nse1.Append(nsea2);
                nsea2.Clear();
            } else {
                nse1.Append(get_fromfile(nse1_1 + "a"));
            }
            for (int i = 0; i < nae.Count; i++)
            {
                if (i > 0)
                {
                    nse1.Append(abreak);
                }
                // Each pass emits one complete table for nae[i]. aa becomes its RowCount: the
                // start row offset, plus the tail lines, plus onerow_num physical rows per data
                // row. For example, rowaddr_st_idx 2, three tail lines, eight rows and onerow_num
                // 1 give 13.
                List<string> nae1 = nae[i];
                //2014.07.01개편 rowaddr계산하여 셀병합및 페이지넘김 해결
                int aa = rowaddr_st_idx + table_tail_linenum[i] + nae1.Count * onerow_num;
                List<int> cellheights_list=new List<int>();
                // 높이 재조정하기
                if (adj_height == true && nae1.Count>0) {
                    int zz = 0;
                    int totalheight = 0;
                    Font a1 = new Font(font_nn, (float)naefont, System.Drawing.FontStyle.Regular);
                    int swi = 0;
                    int jj=0;
                    if(mmm!=null){
                        jj=1;
                        cellheights_list.Add(-99999);
                    }
                    // The width passed to the line counter is 109, or 98 when toyoil is set.
                    int tablewidth=109;
                    if(toyoil==true){
                        tablewidth=98;
                    }
                    for (int k = jj; k < nae1.Count; k++) {
                        if (swi == 1) {
                            string[] cellcha = nae1[k].Split('も');
                            // get_boxlines_array_week1 works on the row's cells, the width and the
                            // measuring font. Its result goes to get_line_anurri_height with the
                            // font size as both size arguments. Then 1084 is added, the same value
                            // as the Height that the default template cells carry.
                            int x = get_boxlines_array_week1(cellcha, tablewidth, a1);
                            int bchgw = get_line_anurri_height(x, (int)naefont, (int)naefont) + 1084;
                            cellheights_list.Add(bchgw);
                            totalheight += bchgw;
                        } else {
                            cellheights_list.Add(-99999);
                        }
                        if (swi == 2) {
                            swi = 0;
                        } else {
                            swi++;
                        }
                    }
                    zz = zz + totalheight; //전체글자높이
                    a1.Dispose();
                    // Spare height is table_max_height minus the measured total. If it exceeds 10,
                    // it is divided by maxgysi, which must then be nonzero, and added to every
                    // entry, each capped at 7000. For example, a maximum of 40000, a total of
                    // 30000 and maxgysi 5 add 2000, turning 4500 into 6500 and 6000 into 7000.
                    // Otherwise the template heights are kept. Because adj_height is the parameter
                    // itself, clearing it also turns adjustment off for every later table.
                    int aq = table_max_height - zz;
                    if (aq > 10) {
                        int aqq = aq / maxgysi;
                        for (int z = 0; z < cellheights_list.Count; z++) {
                            int tmpp=cellheights_list[z]+aqq;
                            if(tmpp>7000){
                                tmpp=7000;
                            }
                            cellheights_list[z]=tmpp;
                        }
                    } else { 
                        //글자크기 조정 현행유지
                        adj_height = false;
                    }
                }
                //셀병합을 해야하는데, 앞서 병합으로 추가된경우에는 무시해야한다. 그런부분 파악하기
                List<string> hap_addr_list = new List<string>();
                // For each merge column, consecutive rows with identical text in that column form
                // a run. The first row of a run is stored as "row_column" in hap_addr_list, with
                // its RowSpan (run length times onerow_num) at the same index in pro_list. Every
                // later row of the run goes to ignore_addr_list. For example, with onerow_num 1
                // and column values A, A, B, C, C, C, row 0 gets span 2 and row 3 gets span 3,
                // while rows 1, 4 and 5 are skipped. A run of one row is not recorded, and every
                // row needs at least idx_n+1 cells.
                List<int> pro_list = new List<int>();
                List<string> ignore_addr_list = new List<string>();
                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0) {
                    for (int hh1 = 0; hh1 < hapcolum_idx_list.Count; hh1++) {
                        int prorow = -1;
                        int prorowspan = onerow_num;
                        // はzzz marks that no row has been seen yet for this column, so the first
                        // row starts a run and nothing is closed before it.
                        string prorowcell="はzzz";
                        int idx_n = hapcolum_idx_list[hh1];
                        for (int hh2 = 0; hh2 < nae1.Count; hh2++) {
                            string[] mm = nae1[hh2].Split('も');
                            string hh1024 = mm[idx_n];
                            if (prorowcell == hh1024) {
                                prorowspan += onerow_num;
                                ignore_addr_list.Add(hh2.ToString() + "_" + idx_n.ToString());
                            } else {
                                if (prorowcell != "はzzz" && prorowspan != onerow_num) {
                                    hap_addr_list.Add(prorow.ToString() + "_" + idx_n.ToString());
                                    pro_list.Add(prorowspan);
                                }
                                prorow = hh2;
                                prorowspan = onerow_num;
                                prorowcell = hh1024;
                            }
                        }
                        // Closes a run that reaches the last row, since no later differing value
                        // ends it inside the loop.
                        if (prorowcell != "はzzz" && prorowspan != onerow_num) {
                            hap_addr_list.Add(prorow.ToString() + "_" + idx_n.ToString());
                            pro_list.Add(prorowspan);
                        }
                    }
                }
                //상단 말머리표======================
                nsea.Append(nsea0);
                // The head comes from t0, with BorderFill 16 turned into 2 when viewmark is off
                // and the background token set from bgidx. The の token is replaced by the contents
                // of fragment g plus guljaeinfo.
                if (viewmark == false) {
                    nsea.Replace("<CELL BorderFill=\"16\"", "<CELL BorderFill=\"2\"");
                }
                if (bgidx == "0") {
                    nsea.Replace("レbgレ","2");
                } else {
                    nsea.Replace("レbgレ", "30");
                }
                nsea.Replace("の",get_fromfile(nse1_1+"g"+guljaeinfo));
                // In replace_tablehead, the searched part has \r\n rather than enter1 turned into
                // paragraph breaks, while the new text uses enter1. Each entry must contain ヲ.
                if (replace_tablehead != null && replace_tablehead.Count > i) {
                    foreach (string selectb in replace_tablehead[i]) {
                        string[] selectList = selectb.Split('ヲ');
                        nsea.Replace(get_text(selectList[0]).Replace("\r\n", enterc), get_text(selectList[1]).Replace(enter1, enterc));
                    }
                }
                // Each auto_search character selects how one attribute is rewritten. With '1', the
                // first occurrence of the attribute prefix is found through
                // find_xmlxx_stringbuilder and that exact text is replaced. Any other character
                // replaces the template's fixed value, here RowCount="6", and a placeholder token.
                // Index 0 governs borders, 1 char and para shapes, 2 RowCount, 3 end addresses, 4
                // heights, 5 row spans and 6 row addresses.
                switch(auto_search[2]){
                    case '1':
                        string rcrccccc = find_xmlxx_stringbuilder(nsea, "RowCount=\"");
                        if (rcrccccc != "") {
                            nsea.Replace(rcrccccc, "RowCount=\"" + aa + "\"");
                        }
                        break;
                    default:
                        nsea.Replace("RowCount=\"6\"", "RowCount=\"" + aa + "\"");
                        nsea.Replace("ム로카", aa.ToString());
                        break;
                }
                // The last row address is zero-based, one less than the row count. In default mode
                // the ム셀존로 token takes this number only for a single subject; with several
                // subjects it is kept for the cell-zone list built below.
                int cnt_rowaddr_last = aa-1;
                switch (auto_search[3]) {
                    case '1':
                        //EndRowAddr="5"
                        string rowza = find_xmlxx_stringbuilder(nsea, "EndRowAddr=\"");
                        if (rowza != "") {
                            nsea.Replace(rowza, "EndRowAddr=\"" + cnt_rowaddr_last + "\"");
                        }
                        break;
                    default:
                        nsea.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + cnt_rowaddr_last + "\"");
                        if (subj_numlist.Count <= 1) {
                            nsea.Replace("ム셀존로", cnt_rowaddr_last.ToString());
                        }
                        break;
                }
                // The end column is rewritten only when endCol_Addr is given and either the table
                // has no tail lines or hjj enables only the first tail fragment (characters 1 to 6
                // read 100000). toyoil adds one, and one more when there are no tail lines. So "7"
                // becomes 9 for a tail-less toyoil table, 8 for a toyoil table with tail lines,
                // and stays 7 without toyoil.
                if (endCol_Addr != null && (table_tail_linenum[i] == 0 || hjj.Substring(1,6)=="100000")) {
                    int ccca = int.Parse(endCol_Addr[i]);
                    if(toyoil==true){
                        ccca++;
                    }
                    if ((table_tail_linenum[i] == 0 && endCol_Addr!=null) && toyoil == true) {
                        ccca++;
                    }
                    switch (auto_search[3]) {
                        case '1':
                            string ccccrz = find_xmlxx_stringbuilder(nsea, "EndColAddr=\"");
                            if (ccccrz != "") {
                                nsea.Replace(ccccrz, "EndColAddr=\"" + ccca + "\"");
                            }
                            break;
                        default:
                            nsea.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + ccca + "\"");
                            nsea.Replace("ム셀존콜", ccca.ToString());
                            break;
                    }
                }
                // With several subjects, one single-row CELLZONE spanning columns 0 to 7 is
                // emitted per subject, at the first row of that subject's block. The last zone
                // uses BorderFill 37 and the others 16. With rowaddr_st_idx 2 and subj_numlist 3,
                // 4, 2, the zones land on rows 2, 5 and 9. The count token then becomes two plus
                // the number of subjects, 5 here.
                if(subj_numlist.Count>1){
                    string text_cellzone = "";
                    int top_row = rowaddr_st_idx-1;
                    int end_row = rowaddr_st_idx-1;
                    for(int ii=0; ii<subj_numlist.Count; ii++){
                        end_row += subj_numlist[ii];
                        top_row++;
                        if(ii == subj_numlist.Count - 1){
                            text_cellzone +="<CELLZONE BorderFill=\"37\" EndColAddr=\"7\" EndRowAddr=\""+top_row+"\" StartColAddr=\"0\" StartRowAddr=\""+top_row+"\" />";
                        }else{
                            text_cellzone +="<CELLZONE BorderFill=\"16\" EndColAddr=\"7\" EndRowAddr=\""+top_row+"\" StartColAddr=\"0\" StartRowAddr=\""+top_row+"\" />";
                        }
                        top_row=end_row;
                    }

                    nsea.Replace("ム셀존로", text_cellzone);

                    int cellcc=2+subj_numlist.Count;
                    nsea.Replace("ム셀존리카",cellcc.ToString());
                }else{
                    // A single subject gets no zones and a count of 2.
                    nsea.Replace("ム셀존로", "");
                    nsea.Replace("ム셀존리카", "2");
                }
                // nonumber[0] chooses how head titles are placed. In mode '1', each bare レ,
                // scanned left to right, takes the next nae_tablehead[i] entry, so there must be
                // at least as many entries as marks. Otherwise numbered tokens are replaced from
                // the highest number down, so that レ1 is not consumed as the prefix of レ10 or レ11
                // before those are filled.
                switch (nonumber[0]) {//이것은 타이틀..
                    //이것은 1인경우, 문자로 text선택할수가 있다.
                    case '1':
                        int bbb = 0;
                        for (int a2 = 0; a2 < nsea.Length; a2++)
                        {
                            if (nsea[a2] == 'レ')
                            {
                                // The start index and count of one limit this replacement to the
                                // mark at a2.
                                nsea.Replace("レ", get_text(nae_tablehead[i][bbb]).Replace(enter1, enterc), a2, 1);
                                bbb += 1;
                            }
                        }
                        break;
                    default:
                        if (nae_tablehead != null && nae_tablehead.Count > i)
                        {
                            for (int l = nae_tablehead[i].Count - 1; l >= 0; l--)
                            {
                                nsea.Replace("レ" + l, get_text(nae_tablehead[i][l]).Replace(enter1, enterc));
                            }
                        }
                        break;
                }
                // Year, grade and class markers are always filled. The term marker is filled only
                // when hakgi is not empty; otherwise it stays in the head.
                nsea.Replace("20○○", hakyundo);
                nsea.Replace("○학년", hakyun+"학년");
                nsea.Replace("○반", aban+"반");
                if (hakgi != "")
                {
                    nsea.Replace("○학기", hakgi + "학기");
                }
                // The head goes into the document now, so the nae_replace pairs applied later
                // reach only the body rows.
                nse1.Append(nsea);
                nsea.Clear();
                //============================

                // 테이블내용, 해당셀 추가하기일때.
                int gg=rowaddr_st_idx;
                // gg is the running row address. It starts at rowaddr_st_idx, advances once per
                // physical row and then through the tail rows, so a table's rows get consecutive
                // addresses. The two lists hold the addresses the template rows carry: the first
                // onerow_num rows from rowaddr_st_idx, and the block right after them used with
                // t2is.
                List<int> cellcol_rows_list=new List<int>();
                List<int> t2cols_rows_list=new List<int>();
                for (int h2 = 0; h2 < onerow_num; h2++) {
                    cellcol_rows_list.Add(h2+rowaddr_st_idx);
                    t2cols_rows_list.Add(h2+rowaddr_st_idx+onerow_num);
                }
                for (int j = 0; j < nae1.Count; j++)
                {
                    bool update_t = false;
                    // Without mmm, rows 0, 3, …, 27 use the t10 cells and rows 1, 4, …, 28 use
                    // t11; every other row, including all rows from 29 on, uses t12. With mmm, row
                    // 0 uses t1a, rows 1, 4, …, 28 use t10, rows 2, 5, …, 29 use t11 and the rest
                    // use t12. Only t11 rows set update_t, matching the rows measured for height.
                    // The cellfile_list parameter is reused here as the current row's cell list.
                    if(mmm==null){
                        switch(j){
                            case 0:
                                cellfile_list=cell_addr_b;
                                break;
                            case 3:
                                cellfile_list=cell_addr_b;
                                break;
                            case 6:
                                cellfile_list=cell_addr_b;
                                break;
                            case 9:
                                cellfile_list=cell_addr_b;
                                break;
                            case 12:
                                cellfile_list=cell_addr_b;
                                break;
                            case 15:
                                cellfile_list=cell_addr_b;
                                break;
                            case 18:
                                cellfile_list=cell_addr_b;
                                break;
                            case 21:
                                cellfile_list=cell_addr_b;
                                break;
                            case 24:
                                cellfile_list=cell_addr_b;
                                break;
                            case 27:
                                cellfile_list=cell_addr_b;
                                break;
                            case 1:
                                cellfile_list=cell_addr_c1;
                                update_t = true;
                                break;
                            case 4:
                                cellfile_list=cell_addr_c1;
                                update_t = true;
                                break;
                            case 7:
                                cellfile_list=cell_addr_c1;
                                update_t = true;
                                break;
                            case 10:
                                cellfile_list=cell_addr_c1;
                                update_t = true;
                                break;
                            case 13:
                                cellfile_list=cell_addr_c1;
                                update_t = true;
                                break;
                            case 16:
                                cellfile_list=cell_addr_c1;
                                update_t = true;
                                break;
                            case 19:
                                cellfile_list=cell_addr_c1;
                                update_t = true;
                                break;
                            case 22:
                                cellfile_list=cell_addr_c1;
                                update_t = true;
                                break;
                            case 25:
                                cellfile_list=cell_addr_c1;
                                update_t = true;
                                break;
                            case 28:
                                cellfile_list=cell_addr_c1;
                                update_t = true;
                                break;
                            default:
                                cellfile_list=cell_addr_c2;
                                break;
                        }
                    }else{
                        if(j==0){
                            cellfile_list=cell_addr_s;
                        }else if(j % 3 == 1 && j <= 28){
                            cellfile_list=cell_addr_b;
                        }else if(j % 3 == 2 && j <= 29){
                            cellfile_list=cell_addr_c1;
                            update_t = true;
                        }else{
                            cellfile_list=cell_addr_c2;
                        }
                    }
                    // Explicit cell files, when loaded, replace the chosen list for every row.
                    if (cell_addr_cell.Count > 0) {
                        cellfile_list = cell_addr_cell;
                    }
                    List<int> t2cols_rows=cellcol_rows_list;
                    // With t2is, rows after the first carry template row addresses from the second
                    // block, so those are searched when addresses are rewritten.
                    if (t2is == true && j!=0) {
                       t2cols_rows=t2cols_rows_list;
                    }
                    if ((cellmust == true || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))) {
                        nsec.Append("<ROW>");
                        string[] cells = nae1[j].Split('も');
                        string[] cellsborder = null;
                        string[] charshapes=null;
                        string[] paraShapes = null;



                        // Per-cell border, character and paragraph shape lists are used only when
                        // they have one entry per table. Entry [i][j] is split on も into one value
                        // per cell.
                        if (cellborderfill_list!=null && cellborderfill_list.Count==nae.Count) {
                            cellsborder = cellborderfill_list[i][j].Split('も');
                        }
                        if (charshape_list!=null && charshape_list.Count == nae.Count) {
                            charshapes=charshape_list[i][j].Split('も');
                        }
                        if (parashape_list != null && parashape_list.Count == nae.Count) {
                            paraShapes = parashape_list[i][j].Split('も');
                        }
                        // One cell is emitted per template cell k, and its key "j_k" is matched
                        // against the merge lists. A cell in ignore_addr_list is left out, since
                        // the merged cell above spans it. The first cell of a run gets the run's
                        // span instead of onerow_num. nskkk is the suffix used with the per-cell
                        // tokens.
                        for (int k = 0; k < cellfile_list.Count; k++)
                        {
                            string nskkk = conv_2num(k);
                            int onerowzz = onerow_num;//얼마나 위아래로 병합했는지 여부
                            string proaddr = j.ToString() + "_" + k.ToString();
                            if (ignore_addr_list.IndexOf(proaddr) == -1) {
                                int tr = hap_addr_list.IndexOf(proaddr);
                                if (tr != -1) {
                                    onerowzz = pro_list[tr]; //병합행but,,
                                }
                                nsea2.Append(cellfile_list[k]);
                                // RowSpan becomes onerow_num, or the merged span found above.
                                switch(auto_search[5]){
                                    case '1':  //RowSpan="1"
                                        string rspcc1 = find_xmlxx_stringbuilder(nsea2, "RowSpan=\"");
                                        if (rspcc1 != "") {
                                            nsea2.Replace(rspcc1, "RowSpan=\"" + onerowzz + "\"");
                                        }
                                        break;
                                    default:
                                        nsea2.Replace("RowSpan=\"1\"", "RowSpan=\"" + onerowzz + "\"");
                                        nsea2.Replace("ム로스", onerowzz.ToString());
                                        break;
                                }
                                // Heights are rewritten only on update_t rows, whose
                                // cellheights_list entries hold measured values.
                                if (update_t == true && adj_height == true) {
                                    switch (auto_search[4]) {
                                        case '1':
                                            string nsecc1 = find_xmlxx_stringbuilder(nsea2, "Height=\"");
                                            nsea2.Replace(nsecc1, "Height=\"" + cellheights_list[j] + "\"");
                                            break;
                                        default:
                                            nsea2.Replace("Height=\"1084\"", "Height=\"" + cellheights_list[j] + "\"");
                                            nsea2.Replace("ム높이", cellheights_list[j].ToString());
                                            break;
                                    }
                                }
                                // An empty border value leaves the attribute as it is but still
                                // sets the per-cell token to 2. The same pattern sets 3 for
                                // character shapes and 7 for paragraph shapes, the values the
                                // fixed template attributes carry.
                                if (cellsborder!=null && cellsborder.Length > k)
                                {
                                    string strb = cellsborder[k];
                                    if (strb != "")
                                    {
                                        switch(auto_search[0]){
                                            case '1':
                                                string abca1 = find_xmlxx_stringbuilder(nsea2, "<CELL BorderFill=\"");
                                                if (abca1 != "") {
                                                    nsea2.Replace(abca1, "<CELL BorderFill=\"" + strb + "\"");
                                                }
                                                break;
                                            default:
                                                nsea2.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + strb + "\"");
                                                nsea2.Replace("コ"+nskkk, strb);
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        nsea2.Replace("コ" + nskkk, "2");
                                    }
                                }
                                if (charshapes != null && charshapes.Length > k)
                                {
                                    string strb = charshapes[k];
                                    if (strb != "")
                                    {
                                        switch(auto_search[1]){
                                            case '1':
                                                string bca1 =find_xmlxx_stringbuilder(nsea2, "<TEXT CharShape=\"");
                                                if(bca1!=""){
                                                    nsea2.Replace(bca1, "<TEXT CharShape=\"" + strb + "\"");
                                                }
                                                break;
                                            default:
                                                nsea2.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + strb + "\"");
                                                nsea2.Replace("よ" + nskkk, strb);
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        nsea2.Replace("よ" + nskkk, "3");
                                    }
                                }
                                // Paragraph shapes share auto_search[1] with character shapes.
                                if (paraShapes != null && paraShapes.Length > k) {
                                    string strb = paraShapes[k];
                                    if (strb != "") {
                                        switch (auto_search[1]) {
                                            case '1':
                                                string bca1 = find_xmlxx_stringbuilder(nsea2, "<P ParaShape=\"");
                                                if (bca1 != "") {
                                                    nsea2.Replace(bca1, "<P ParaShape=\"" + strb + "\"");
                                                }
                                                break;
                                            default:
                                                nsea2.Replace("<P ParaShape=\"7\"", "<P ParaShape=\"" + strb + "\"");
                                                nsea2.Replace("ろ" + nskkk, strb);
                                                break;
                                        }
                                    } else {
                                        nsea2.Replace("ろ" + nskkk, "7");
                                    }
                                }
                                // Text is filled only when the row has a value for column k and is
                                // not just ロ; a ロ row keeps its text tokens. In mode '1' the first
                                // remaining レ takes the text, and line breaks become enterdd when
                                // the cell's char shape is 23, enterd in row 0 with mmm, and
                                // enterc otherwise. This mode reads charshapes[k], so
                                // charshape_list must give a value for every cell. Otherwise
                                // numbered tokens are filled, in both suffix forms when there are
                                // fewer than ten cells.
                                if (cells.Length > k && nae1[j] != "ロ") {
                                    switch (nonumber[1]) {
                                        case '1':
                                            string nncp = enterc;
                                            if (charshapes[k] == "23") {
                                                nncp = enterdd;
                                            } else if (mmm!=null && j == 0) {
                                                nncp = enterd;
                                            }
                                            nsea2.Replace("レ", get_text(cells[k]).Replace(enter1, nncp));
                                            break;
                                        default:
                                            nsea2.Replace("レ" + nskkk, get_text(cells[k]).Replace(enter1, enterc));
                                            if (cellfile_list.Count < 10) {
                                                nsea2.Replace("レ"+k.ToString(), get_text(cells[k]).Replace(enter1, enterc));
                                            }
                                            break;
                                    }
                                }
                            }
                            // A skipped merged cell appends an empty buffer, so it adds nothing to
                            // the row.
                            nsec.Append(nsea2);
                            nsea2.Clear();
                        }
                        nsec.Append("</ROW>");
                    }
                    // In mode '1', the first RowAddr in the row is parsed, for example 4 from
                    // RowAddr="4". The onerow_num addresses from it are then renumbered to gg
                    // onward. If parsing fails, that one attribute text becomes gg and gg advances
                    // by one. Otherwise the template addresses from t2cols_rows and the ム로에 tokens
                    // are set to gg, gg+1 and so on. nsec holds only this row, so no other row is
                    // touched.
                    switch(auto_search[6]){
                        case '1':
                            string addra = find_xmlxx_stringbuilder(nsec, "RowAddr=\"");
                            if (addra != "") {
                                try {
                                    int addra1 = int.Parse(addra.Replace('"', 'レ').Split('レ')[1]);
                                    for (int h = 0; h < onerow_num; h++) {
                                        nsec.Replace("RowAddr=\"" + addra1 + "\"", "RowAddr=\"" + gg + "\"");
                                        addra1 += 1;
                                        gg += 1;
                                    }
                                } catch {
                                    nsec.Replace(addra, "RowAddr=\"" + gg + "\"");
                                    gg += 1;
                                }
                            }
                            break;
                        default:
                            for (int h = 0; h < onerow_num; h++) {
                                nsec.Replace("RowAddr=\"" + t2cols_rows[h] + "\"", "RowAddr=\"" + gg + "\"");
                                nsec.Replace("ム로에" + h, gg.ToString());
                                gg += 1;
                            }
                            break;
                    }
                    // Per-row replacements are pairs separated by も, each written as tokenヲtext,
                    // and they apply to this row's markup only. rownae_replace must then hold a
                    // list for table i.
                    if (rownae_replace!=null && rownae_replace[i].Count>j) {
                        string[] ityc = rownae_replace[i][j].Split('も');
                        foreach (string iip in ityc) {
                            string[] selectList = iip.Split('ヲ');
                            if (selectList.Length >= 2) {
                                nsec.Replace(selectList[0], get_text(selectList[1]).Replace(enter1, enterc));
                            }
                        }
                    }

                    // The finished row joins the table body.
                    nsea.Append(nsec);
                    nsec.Clear();
                }
                // Removes the は tokens numbered dellhap_num down to 0, then any bare は. Going from
                // the highest number down keeps は1 from being cut out of は12, which would leave a
                // stray 2.
                if (dellhap_num > 0)
                {
                    for (int h = dellhap_num; h >= 0; h--)
                    {
                        nsea.Replace("は" + h, "");
                    }
                    nsea.Replace("は", "");
                }
                // nae_replace pairs apply to the whole body of table i.
                if (nae_replace != null && nae_replace.Count > i)
                {
                    foreach (string selectb in nae_replace[i])
                    {
                        string[] selectList = selectb.Split('ヲ');
                        if (selectList.Length >= 2)
                        {
                            nsea.Replace(get_text(selectList[0]).Replace(enter1, enterc), get_text(selectList[1]).Replace(enter1, enterc));
                        }
                    }
                }
                //하단
                nse1.Append(nsea);
                // nsetail is cleared so tail fragments start empty, and nsec, empty after the last
                // row, collects the tail.
                nsea.Clear();
                nsetail.Clear();
                // Characters 1 to 6 of hjj each switch on one tail fragment with '1', in the fixed
                // order t3j, t3b, t3g, t3p, t3h, t3s. Each fragment is one row whose template
                // address (10 to 15) becomes the current gg, so the tail continues the body's
                // numbering however many fragments are on. Here table_tail_linenum[i] only decides
                // whether this block runs.
                if (table_tail_linenum[i] > 0) {
                    switch (hjj[1]) {
                        case '1':
                            nsetail.Append(get_fromfile(nse1_1 + "t3j"));
                            nsetail.Replace("RowAddr=\"10\"", "RowAddr=\"" + gg + "\"");
                            gg += 1;
                            nsec.Append(nsetail);
                            nsetail.Clear();
                            break;
                    }
                    switch (hjj[2]) {
                        case '1':
                            nsetail.Append(get_fromfile(nse1_1 + "t3b"));
                            nsetail.Replace("RowAddr=\"11\"", "RowAddr=\"" + gg + "\"");
                            gg += 1;
                            nsec.Append(nsetail);
                            nsetail.Clear();
                            break;
                    }
                    switch (hjj[3]) {
                        case '1':
                            nsetail.Append(get_fromfile(nse1_1 + "t3g"));
                            nsetail.Replace("RowAddr=\"12\"", "RowAddr=\"" + gg + "\"");
                            gg += 1;
                            nsec.Append(nsetail);
                            nsetail.Clear();
                            break;
                    }
                    switch (hjj[4]) {
                        case '1':
                            nsetail.Append(get_fromfile(nse1_1 + "t3p"));
                            nsetail.Replace("RowAddr=\"13\"", "RowAddr=\"" + gg + "\"");
                            gg += 1;
                            nsec.Append(nsetail);
                            nsetail.Clear();
                            break;
                    }
                    switch (hjj[5]) {
                        case '1':
                            nsetail.Append(get_fromfile(nse1_1 + "t3h"));
                            nsetail.Replace("RowAddr=\"14\"", "RowAddr=\"" + gg + "\"");
                            gg += 1;
                            nsec.Append(nsetail);
                            nsetail.Clear();
                            break;
                    }
                    switch (hjj[6]) {
                        case '1':
                            nsetail.Append(get_fromfile(nse1_1 + "t3s"));
                            nsetail.Replace("RowAddr=\"15\"", "RowAddr=\"" + gg + "\"");
                            gg += 1;
                            // Only t3s has its の token replaced, by the contents of the fragment
                            // named sff.
                            nsetail.Replace("の", get_fromfile(nse1_1 + sff));
                            nsec.Append(nsetail);
                            nsetail.Clear();
                            break;
                    }
                    nsec.Append("</TABLE>"); //내가붙인 맨마지막 </TABLE>
                    // Tail replacements pick their line-break markup by key. レg uses ParaShape 11
                    // with CharShape 36; レp, レh and any key containing レj use ParaShape 8; every
                    // other key uses ParaShape 12. The new text's separators become that markup,
                    // while the key's become enterc, and each entry must contain ヲ.
                    string t2c = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"35\"><CHAR>";
                    string t2d = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"35\"><CHAR>";
                    string t2e = "</CHAR></TEXT></P><P ParaShape=\"12\" Style=\"0\"><TEXT CharShape=\"35\"><CHAR>";
                    string tail2g = "</CHAR></TEXT></P><P ParaShape=\"11\" Style=\"0\"><TEXT CharShape=\"36\"><CHAR>";
                    string tail2p = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"35\"><CHAR>";
                    if (replace_tabletail != null && replace_tabletail.Count > i) {
                        foreach (string stbbk in replace_tabletail[i]) {
                            string[] pojd = stbbk.Split('ヲ');
                            string aaa=t2e;
                            if(pojd[0]=="レg"){
                                aaa=tail2g;
                            }else if(pojd[0]=="レp"){
                                aaa=tail2p;
                            }else if(pojd[0]=="レh"){
                                aaa=t2d;
                            }else if(pojd[0].Contains("レj")){
                                aaa=t2c;
                            }
                            nsec.Replace(get_text(pojd[0]).Replace(enter1, enterc), get_text(pojd[1]).Replace(enter1, aaa));
                        }
                    }
                    if(hakgi!=""){
                        nsec.Replace("○학기", hakgi + "학기");
                    }
                    // ○시간 receives the number of data rows, for example 6 for six rows.
                    nsec.Replace("○시간", nae1.Count + "시간");
                } else {
                    // Without tail lines, the table is closed directly after its body.
                    nsec.Append("</TABLE>"); //1113..... 하단 맨마지막 </TABLE> 
                }
                nse1.Append(nsec);
                nsec.Clear();
            }
            #endregion
            // The closing fragment bm has two image slots. get_base64_from_image fills each source
            // token and sets sada through ref, which then fills the matching size token. The first
            // image is wbg in the folder named by the user key of usd.ini in the working directory
            // when viewmark is on, and imag2\pgbg.gif otherwise.
            nsetail.Append(get_fromfile(nse1_1 + "bm"));
            try {
                dravalio.schoolmaster.g_siilsu_get.Form1 imgform = new dravalio.schoolmaster.g_siilsu_get.Form1(1);
                string sada = "";
                string bgim = "";
                if (viewmark == true) {
                    bgim = IniControl.getIni(".\\usd.ini", "login", "user");
                    bgim += "\\wbg";
                } else {
                    bgim = "imag2\\pgbg.gif";
                }
                nsetail.Replace("レ그림소스로고0", imgform.get_base64_from_image(bgim, ref sada));
                nsetail.Replace("レ그림로고크기0", sada);
                // The second image is imd\wbg followed by bgidx, falling back to imd\wbg0 when
                // that file does not exist, or pgbg.gif when bgidx is 0. Any exception in this
                // block is swallowed: tokens not yet filled stay in place and the document is
                // still written.
                if (bgidx == "0") {
                    bgim = "imag2\\pgbg.gif";
                } else {
                    bgim = "imd\\wbg" + bgidx;
                    if (!File.Exists(bgim)) {
                        bgim = "imd\\wbg0";
                    }
                }
                nsetail.Replace("レ그림소스로고1", imgform.get_base64_from_image(bgim, ref sada));
                nsetail.Replace("レ그림로고크기1", sada);

            } catch { }
            nse1.Append(nsetail);

            //파일명 지정
            if (savefilename == "")
            {
                savefilename = "한글변환파일.hwp";
            }
            else
            {
                if (savefilename.Length > 5 && savefilename.Substring(savefilename.Length - 4) == ".hwp")
                {
                    //pass
                }
                else
                {
                    savefilename += ".hwp";
                }
            }

            // The file goes to the hwp folder under the working directory, replacing any file of
            // that name. StreamWriter's default encoding is UTF-8 without a byte-order mark.
            string path_ss = "hwp\\" + savefilename;
            StreamWriter sw = new StreamWriter(path_ss); 
            sw.Write(nse1);
            sw.Close();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            // ee_hwpopen, a field of the form, decides whether the written path is also handed to
            // Process.Start to be opened.
            if (ee_hwpopen == true)
            {
                Process.Start(path_ss);
            }
        }
        #endregion
    }
}
