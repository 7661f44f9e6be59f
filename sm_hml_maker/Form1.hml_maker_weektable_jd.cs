/*
 * Builds word-processor markup documents made of P, TEXT, CHAR, CELL, ROW and TABLE tags, saves
 * each one under hwp\ and opens it. Template fragments are read from disk, and marker characters
 * inside them are filled with table data. The main builder stacks a header fragment, then one
 * table per data list (head, body rows and an optional tail), then a footer. It reuses shared
 * StringBuilders, clearing each one once its piece has been appended. Small helpers shape short
 * text values and wrap long lines, and the yearly entry point reads two Access databases per
 * semester before handing its lists to another table builder.
 */
#define log

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Text;
using System.IO;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.hmake_hamsu;
using dravalio.schoolmaster.print_goyukgajung;
using dravalio.schoolmaster.tukbulsil;
using dravalio.schoolmaster.sj_jaegusung;
using dravalio.schoolmaster.setting_ban;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Writes one document holding nae.Count tables, where each string in nae[i] is one body
        /// row whose fields are separated by 'も'. The per-table lists (table_tail_linenum,
        /// endCol_Addr, and also nae_tablehead and nae_tabletail in sequential mode) must have an
        /// entry for every table index. Each character of auto_search (0 to 7) selects how one
        /// attribute is rewritten: '1' finds the attribute with find_xmlxx_stringbuilder, and
        /// anything else replaces a fixed literal value plus a marker. The characters of nonumber
        /// (0 to 2) choose sequential or numbered "レ" markers for the head, the body and the tail.
        /// </summary>
        void hml_maker_weektable_jd(string pjj, List<List<string>> nae, List<List<string>> nae_tablehead, List<List<string>> nae_tabletail, 
            List<List<string>> nae_replace, List<List<string>> replace_tablehead, List<List<string>> replace_tabletail,
            string savefilename, List<int> hapcolum_idx_list, bool adj_height, bool garo, bool breakpage, string nonumber,
            int dellhap_num, string auto_search, int rowaddr_st_idx, List<int> table_tail_linenum, string tail2, 
            List<List<string>> cellborderfill_list, List<List<string>> charshape_list, List<string> nae_pagehead,
            bool cellmust, List<string> cellfile_list, int line_height, int table_max_height, int[] extra_lines, bool t2is,
            int onerow_num, string hakgi, string hakyun, string hakyundo, string aban, string dataload_path, string linechangeb,
            List<List<string>> rownae_replace, List<string> endCol_Addr, bool suhview, bool sisuview, int guljaejj, int sisujj)
        {
            
            // The wait cursor stays on until the file has been written, and it is reset just
            // before the document is opened.
            Cursor.Current = Cursors.WaitCursor;

            // The value "a" means the real value must be read from an ini file. An empty
            // dataload_path reads the ini from the working directory, and otherwise from that
            // subfolder.
            if (hakyun == "a")
            {
                if (dataload_path == "")
                {
                    hakyun = IniControl.getIni(@".\usd.ini", "login", "ayear");
                }
                else
                {
                    hakyun = IniControl.getIni(@".\" + dataload_path + @"\usd.ini", "login", "ayear");
                }
            }
            // The same "a" rule applies, but the year value comes from inis.ini instead of
            // usd.ini.
            if (hakyundo == "a")
            {
                if (dataload_path == "")
                {
                    hakyundo = IniControl.getIni(@".\inis.ini", "ayear", "ayear");
                }
                else
                {
                    hakyundo = IniControl.getIni(@".\" + dataload_path + @"\inis.ini", "ayear", "ayear");
                }
            }

            // The class value follows the same rule as the grade value and is read from the login
            // section of usd.ini.
            if (aban == "a")
            {
                if (dataload_path == "")
                {
                    aban = IniControl.getIni(@".\usd.ini", "login", "aban");
                }
                else
                {
                    aban = IniControl.getIni(@".\" + dataload_path + @"\usd.ini", "login", "aban");
                }
            }

            // All template fragments (a, b, t0, t1, t2, t3...) are read from this folder. The garo
            // flag switches to its g subfolder, which uses the same file names.
            string pp = dbpath_hml + pjj + "\\";
            if (garo)
            {
                pp = dbpath_hml + pjj + "\\g\\";
            }

            // Goes between two tables. It closes the open paragraph and opens a new one with
            // PageBreak set, so each table starts on a new page. Without breakpage, an empty
            // paragraph is inserted instead and the tables follow each other on the same page.
            string pagebreakt = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            if (!breakpage)
            {
                pagebreakt = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P>" +
                    "<P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            }
            // These replace every "\r\n" inside inserted text. Each one closes the current
            // paragraph and opens a new one with its own ParaShape and CharShape, so every text
            // line becomes a separate paragraph. cfix2 is used for body column 0, cfix3 for body
            // column 4, cfix4 for tail replacement values, and cfix1 everywhere else.
            string cfix1 = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"5\"><CHAR>";
            string cfix2 = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"7\"><CHAR>";
            string cfix3 = "</CHAR></TEXT></P><P ParaShape=\"10\" Style=\"0\"><TEXT CharShape=\"5\"><CHAR>";
            string cfix4 = "</CHAR></TEXT></P><P ParaShape=\"6\" Style=\"0\"><TEXT CharShape=\"5\"><CHAR>";

            // The sizes are only initial capacities; the builders grow as needed. readyfileinside
            // collects the whole document, and the others hold the current head or tail, cell and
            // table body.
            StringBuilder readyfileinside = new StringBuilder(1000000);
            StringBuilder nowline = new StringBuilder(100000);
            StringBuilder nowcell = new StringBuilder(10000);
            StringBuilder row_inside = new StringBuilder(50000);

            // t0 is the table-head fragment. Its "レ결재" marker is filled with the fragment numbered
            // by guljaejj, for example t0_g2 when guljaejj is 2.
            string t0 = get_fromfile(pp + "t0");
            t0 = t0.Replace("レ결재", get_fromfile(pp + "t0_g" + guljaejj.ToString()));
            string a1 = get_fromfile(pp + "t1");
            string a2 = "";
            // t2 is a second row template. It is used for every body row after the first when t2is
            // is set.
            if (t2is)
            {
                a2 = get_fromfile(pp + "t2");
            }

            // cell_data keeps one markup fragment per table cell, and the per-cell path below uses
            // it to build each row cell by cell.
            List<string> cell_data = new List<string>();
            if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
            {
                // When explicit cell files are given, each one is loaded in order, and cell k of
                // every row uses fragment k.
                if (cellfile_list != null && cellfile_list.Count > 0)
                {
                    for (int j = 0; j < cellfile_list.Count; j++)
                    {
                        cell_data.Add( get_fromfile(cellfile_list[j]));
                    }
                }
                else
                {
                    // Without cell files, cellfile_list is replaced by get_celllist applied to the
                    // row template. Since cell_data stays empty, those entries are used directly
                    // as the cell fragments.
                    if (t2is)
                    {
                        cellfile_list = get_celllist(a2);
                    }
                    else
                    {
                        cellfile_list = get_celllist(a1);
                    }
                    
                }
            }

            //이게 파일의 가장 머리에 붙는 것이다
            if (nae_pagehead != null && nae_pagehead.Count > 0)
            {
                nowline.Append(get_fromfile(pp + "a"));
                // Replacing from the highest index down keeps "ヲ1" from matching the start of
                // "ヲ10" or "ヲ11". For example, with 12 values, "ヲ11" and "ヲ10" are already filled
                // by the time "ヲ1" is replaced.
                for (int j = nae_pagehead.Count - 1; j >= 0; j--)
                {
                    nowline.Replace("ヲ" + j.ToString(), nae_pagehead[j]);
                }
                readyfileinside.Append(nowline);
                nowline.Clear();
            }
            else
            {
                readyfileinside.Append(get_fromfile(pp + "a"));
            }

            // Each pass emits one complete table: the head from t0, the body rows, then either the
            // tail fragments or a closing TABLE tag.
            for (int i = 0; i < nae.Count; i++)//표갯수에 맞춰 돌리는 여러번의 표일때에만
            {
                if (i > 0)
                {
                    readyfileinside.Append(pagebreakt);
                }

                List<string> nae1 = nae[i];

                // The total row count is the head rows plus the tail rows plus onerow_num rows per
                // body entry. For example, a start index of 4, 2 tail rows and 5 entries of 1 row
                // each gives 11.
                int rowaddr = rowaddr_st_idx + table_tail_linenum[i] + nae1.Count * onerow_num;

                // 1366 is also the literal height that the non-search path replaces at 427 and
                // 539, so an unadjusted row keeps its template height.
                int row_height = 1366;
                if (adj_height && nae1.Count > 0)
                {
                    // line_height and table_max_height are parameters, so a default assigned here
                    // stays in effect for all later tables.
                    if (line_height == 0)
                    {
                        line_height = 1366;
                    }
                    int neachul_num = nae1.Count;
                    if (extra_lines != null && extra_lines.Length > i)
                    {
                        neachul_num += extra_lines[i];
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
                    // Spare height is spread evenly over all lines, with integer division, and the
                    // result is capped at 2600. For example, in portrait at 62000 with 40 lines of
                    // 1366, 62000 - 54640 = 7360, and 7360 / 40 = 184, giving 1550. With 20 lines
                    // the result is 3100, which is capped to 2600. If the lines already fill the
                    // height, the row height stays 1366.
                    int neachul_num_height = neachul_num * line_height;
                    int now_height_left = table_max_height - neachul_num_height;

                    if (now_height_left > 10)
                    {
                        int now_height_left1 = now_height_left / neachul_num;

                        row_height = line_height + now_height_left1;
                    }

                    if (row_height > 2600)
                    {
                        row_height = 2600;
                    }
                }

                // hapnaelist holds "startRow_column" keys of merged runs, and hap_num_list holds
                // the matching row spans at the same positions. hapyakjaenaelist holds
                // "row_column" keys of the cells covered by a span, which are left out of the
                // output.
                List<string> hapnaelist = new List<string>();
                List<int> hap_num_list = new List<int>();
                List<string> hapyakjaenaelist = new List<string>();

                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)//합이 하나라도 있으면 검사
                {
                    for (int j = 0; j < hapcolum_idx_list.Count; j++)
                    {
                        int hap_num = -1;
                        int onerow_numj = onerow_num;

                        // This sentinel makes the first row always count as a new value. For
                        // example, column values A, A, A, B skip keys "1_c" and "2_c", record
                        // "0_c" with span 3 when B arrives, and leave B as a single cell.
                        string last_one = "はzzz";
                        
                        int hapindex = hapcolum_idx_list[j];

                        for (int k = 0; k < nae1.Count; k++)//영역 밖에 무슨 문자가 차있어야 한다 일단 쓰레기문자
                        {
                            string[] hap_check_column = nae1[k].Split('も');
                            
                            // Every row must have at least hapindex + 1 fields, or the index
                            // throws. The column index is later matched against the cell index k.
                            string now_one = hap_check_column[hapindex];
                            if (last_one == now_one)//이전의 택스트와 갔으면
                            {
                                onerow_numj += onerow_num;//한줄추가
                                hapyakjaenaelist.Add(k.ToString()+"_"+hapindex.ToString());
                            }
                            else
                            {
                                // A span that still equals onerow_num means the run had only one
                                // row, and single rows are not recorded.
                                if (last_one != "はzzz" && onerow_numj != onerow_num)//이전과 같은 단어가 있었으면 합치기리스트에 추가
                                {
                                    hapnaelist.Add(hap_num.ToString() + "_" + hapindex.ToString());
                                    hap_num_list.Add(onerow_numj);
                                }
                                hap_num = k;
                                onerow_numj = onerow_num;
                                last_one = now_one;
                            }
                        }
                        // The last run has no following row that would close it, so it is recorded
                        // here.
                        if (last_one != "はzzz" && onerow_numj != onerow_num)//이전과 같은 단어가 있었으면 합치기리스트에 추가
                        {
                            hapnaelist.Add(hap_num.ToString() + "_" + hapindex.ToString());
                            hap_num_list.Add(onerow_numj);
                        }
                    }
                }
                
 
                
                
                nowline.Append(t0);
                //hwp에 사용할 데이터 입력
                if (replace_tablehead != null && replace_tablehead.Count > i)
                {
                    // Each entry has the form "oldヲnew". Both sides go through get_text, and their
                    // line breaks are converted the same way as cell text.
                    foreach (string a3 in replace_tablehead[i])
                    {
                        string[] a4 = a3.Split('ヲ');
                        nowline.Replace(get_text(a4[0]).Replace("\r\n", cfix1), get_text(a4[1]).Replace("\r\n", cfix1));
                    }
                }
                    


                //로우의 수를 제어할때
                    char ysearch = auto_search[2];
                    // With flag '1', find_xmlxx_stringbuilder supplies the first existing RowCount
                    // text, and an empty result leaves the head unchanged. Otherwise the literal
                    // RowCount="6" and the "ム로카" marker are replaced.
                    if (ysearch.ToString() == "1")
                    {
                        string n1 = find_xmlxx_stringbuilder(nowline, "RowCount=\"");
                        if (n1 != "")
                        {
                            nowline.Replace(n1, "RowCount=\"" + rowaddr.ToString() + "\"");
                        }

                    }
                    else
                    {
                        nowline.Replace("RowCount=\"6\"", "RowCount=\"" + rowaddr.ToString() + "\"");
                        nowline.Replace("ム로카", rowaddr.ToString());
                    }
                    // Row addresses start at 0, so the last row index is the count minus one, for
                    // example 10 for 11 rows.
                    int rowaddr_last_idx1 = rowaddr - 1;
                    ysearch = auto_search[3];
                    if (ysearch.ToString() == "1")
                    {
                        string n1 = find_xmlxx_stringbuilder(nowline, "EndRowAddr=\"");
                        if (n1 != "")
                        {
                            nowline.Replace(n1, "EndRowAddr=\"" + rowaddr_last_idx1.ToString() + "\"");
                        }
                    }
                    else
                    {
                        nowline.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + rowaddr_last_idx1.ToString() + "\"");
                        nowline.Replace("ム셀존로", rowaddr_last_idx1.ToString());
                    }
                    // EndColAddr is set only for tables without a tail, and then endCol_Addr[i]
                    // must exist. Character 3 of auto_search controls both this value and
                    // EndRowAddr.
                    if (table_tail_linenum[i] == 0)
                    {
                        ysearch = auto_search[3];
                        if (ysearch.ToString() == "1")
                        {
                            string n1 = find_xmlxx_stringbuilder(nowline, "EndColAddr=\"");
                            if (n1 != "")
                            {
                                nowline.Replace(n1, "EndColAddr=\"" + endCol_Addr[i] + "\""); 
                            }
                        }
                        else
                        {
                            nowline.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[i] + "\"");
                            nowline.Replace("ム셀존콜", endCol_Addr[i]);
                        }
                    }


                // With '1', every "レ" in the head is filled in order of appearance from
                // nae_tablehead[i]. There must be at least as many values as markers. The
                // replacement limited to index j and length 1 changes only that one character, and
                // scanning resumes right after the first character of the inserted value.
                ysearch = nonumber[0];
                if (ysearch.ToString() == "1")
                {
                    int now_head_idx = 0;
                    for (int j = 0; j < nowline.Length; j++)
                    {
                        ysearch = nowline[j];
                        
                        if (ysearch.ToString() == "レ")
                        {
                            nowline.Replace("レ", get_text(nae_tablehead[i][now_head_idx]).Replace("\r\n", cfix1), j, 1);
                            now_head_idx++;
                        }
                        
                    }
                }
                else
                {
                    if (nae_tablehead != null && nae_tablehead.Count > i)
                    {
                        // In numbered mode the markers are "レ0", "レ1" and so on. They are replaced
                        // from the highest index down so that "レ1" cannot cut into "レ10".
                        for (int j = nae_tablehead[i].Count - 1; j >= 0; j--)
                        {
                            nowline.Replace("レ" + j.ToString(), get_text(nae_tablehead[i][j]).Replace("\r\n", cfix1));
                        }
                    }
                }
                // The fixed placeholder strings receive the resolved year, grade and class values,
                // each with its suffix. The semester placeholder is filled only when hakgi is not
                // empty.
                nowline.Replace("20○○", hakyundo);
                nowline.Replace("○학년", hakyun + "학년");
                nowline.Replace("○반", aban + "반");
                if (hakgi != "")
                {
                    nowline.Replace("○학기", hakgi + "학기");
                }
                readyfileinside.Append(nowline);
                nowline.Clear();



                // This running address numbers every body row and then the tail rows, continuing
                // from the head's row count.
                int rowaddr_arr = rowaddr_st_idx;


                // These are the addresses the row templates carry. For example, with a start index
                // of 4 and onerow_num of 2, t1 uses 4 and 5 and t2 uses 6 and 7.
                List<int> rowaddr_ar_1 = new List<int>();
                List<int> rowaddr_ar_2 = new List<int>();
                for (int j = 0; j < onerow_num; j++)
                {
                    rowaddr_ar_1.Add(j + rowaddr_st_idx);
                    rowaddr_ar_2.Add(j + rowaddr_st_idx + onerow_num);
                }

                for (int j = 0; j < nae1.Count; j++)
                {
                    List<int> now_rowaddr_ar = rowaddr_ar_1;
                    string now_hamlfilename = a1;
                    // The first body row always uses t1. Later rows switch to t2 only when t2is is
                    // set.
                    if (t2is && (j != 0))
                    {
                        now_hamlfilename = a2;
                        now_rowaddr_ar = rowaddr_ar_2;
                    }


                    // The per-cell path builds each row cell by cell, so that it can apply merges,
                    // per-cell border fills and per-cell character shapes.
                    if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
                    {
                        nowline.Append("<ROW>");

                        string[] str_arr = nae1[j].Split('も');//이것은 로우의 내용이 여러열에 걸쳐 있는 것이기에 이 배열은 원본 배열에서 가져와야 한다
                        string[] bordeerfill_str = null;
                        string[] charshape_str = null;
                        // Style lists are used here only when they hold one list per table. Entry
                        // [i][j] is then the 'も'-separated style values for row j, with one value
                        // per cell.
                        if (cellborderfill_list != null && cellborderfill_list.Count == nae.Count)
                        {
                            bordeerfill_str = cellborderfill_list[i][j].Split('も');
                        }
                        if (charshape_list != null && charshape_list.Count == nae.Count)
                        {
                            charshape_str = charshape_list[i][j].Split('も');
                        }


                        //가져온 셀에 대해서만 반복시켜줌
                        //셀 갯수만큼 loop
                        for (int k = 0; k < cellfile_list.Count; k++)//셀 갯수만큼 로픞
                        {
                            // The string from conv_2num is the suffix of the per-cell markers "コ",
                            // "よ" and "レ".
                            String cellbocknamenum = conv_2num(k);//텍스트 숫자 변환

                            //테이블 로우 어레이주소 갱신.뉴로스에 사용됨
                            int hap_num = onerow_num;
                            string in_line_num_k = j.ToString() + "_" + k.ToString();
                            // Cells covered by a span above are skipped, so nowcell stays empty
                            // and nothing is emitted for them. The starting cell's RowSpan then
                            // covers that space.
                            if (hapyakjaenaelist.IndexOf(in_line_num_k) == -1)
                            {
                                int hap_idx = hapnaelist.IndexOf(in_line_num_k);
                                if (hap_idx != -1)
                                {
                                    hap_num = hap_num_list[hap_idx];
                                }

                                // When no fragments were loaded from files, the entries from
                                // get_celllist are used as the cell markup.
                                nowcell.Append(cell_data.Count > 0 ? cell_data[k] : cellfile_list[k]);

                                ysearch = auto_search[5];
                                if (ysearch.ToString() == "1")
                                {
                                    string n1 = find_xmlxx_stringbuilder(nowcell, "RowSpan=\"");
                                    if (n1 != "")
                                    {
                                        nowcell.Replace(n1, "RowSpan=\"" + hap_num.ToString() + "\"");
                                    }
                                }
                                else
                                {
                                    // Without searching, the literal RowSpan="1" and the "ム로스"
                                    // marker both receive the span. The span is onerow_num for
                                    // unmerged cells, or the run length from hap_num_list.
                                    nowcell.Replace("RowSpan=\"1\"", "RowSpan=\"" + hap_num.ToString() + "\"");
                                    nowcell.Replace("ム로스", hap_num.ToString());
                                }

                                if (adj_height)
                                {
                                    ysearch = auto_search[4];
                                    if (ysearch.ToString() == "1")
                                    {
                                        string n1 = find_xmlxx_stringbuilder(nowcell, "Height=\"");
                                        if (n1 != "")
                                        {
                                            nowcell.Replace(n1, "Height=\"" + row_height.ToString() + "\"");
                                        }
                                    }
                                    else
                                    {
                                        nowcell.Replace("Height=\"1366\"", "Height=\"" + row_height.ToString() + "\"");
                                        nowcell.Replace("ム높이", row_height.ToString());
                                    }
                                }
                                // An empty style value fills the marker with "2", which is the
                                // same value that the literal default BorderFill="2" uses.
                                if (bordeerfill_str != null && bordeerfill_str.Length > k)
                                {
                                    string this_bordeerfill_str = bordeerfill_str[k];
                                    if (this_bordeerfill_str != "")
                                    {
                                        ysearch = auto_search[0];
                                        if (ysearch.ToString() == "1")
                                        {
                                            string n1 = find_xmlxx_stringbuilder(nowcell, "<CELL BorderFill=\"");
                                            if (n1 != "")
                                            {
                                                nowcell.Replace(n1, "<CELL BorderFill=\"" + this_bordeerfill_str + "\"");
                                            }

                                        }
                                        else
                                        {
                                            // The literal replacement and the marker replacement
                                            // can both apply, because a template may use either
                                            // form.
                                            nowcell.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + this_bordeerfill_str + "\"");
                                            nowcell.Replace("コ" + cellbocknamenum, this_bordeerfill_str);
                                        }
                                    }
                                    else
                                    {
                                        nowcell.Replace("コ" + cellbocknamenum, "2");
                                    }
                                }
                                // Character shapes follow the same scheme as border fills, with
                                // "3" as the default, matching the literal CharShape="3".
                                if (charshape_str != null && charshape_str.Length > k)
                                {
                                    string this_charshape_str = charshape_str[k];
                                    if (this_charshape_str != "")
                                    {
                                        ysearch = auto_search[1];
                                        if (ysearch.ToString() == "1")
                                        {
                                            string n1 = find_xmlxx_stringbuilder(nowcell, "<TEXT CharShape=\"");
                                            if (n1 != "")
                                            {
                                                nowcell.Replace(n1, "<TEXT CharShape=\"" + this_charshape_str + "\"");
                                            }
                                        }
                                        else
                                        {
                                            nowcell.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + this_charshape_str + "\"");
                                            nowcell.Replace("よ" + cellbocknamenum, this_charshape_str);
                                        }

                                    }
                                    else
                                    {
                                        nowcell.Replace("よ" + cellbocknamenum, "3");
                                    }
                                }

                                // A row whose whole text is "ロ", or a cell beyond that row's field
                                // count, keeps its text markers unfilled.
                                if (str_arr.Length > k && nae1[j] != "ロ" )
                                {
                                    ysearch = nonumber[1];
                                    // With '1', StringBuilder.Replace writes this field into every
                                    // "レ" in the cell.
                                    if (ysearch.ToString() == "1")
                                    {
                                        nowcell.Replace("レ", get_text(str_arr[k]).Replace("\r\n", cfix1));
                                    }
                                    else
                                    {
                                        // The first and fifth columns use their own paragraph
                                        // fragments for line breaks, so their wrapped lines get
                                        // different shapes from the other columns.
                                        if (k == 0)
                                        {
                                            nowcell.Replace("レ" + cellbocknamenum, get_text(str_arr[k]).Replace("\r\n", cfix2));
                                        }
                                        else if (k == 4)
                                        {
                                            nowcell.Replace("レ" + cellbocknamenum, get_text(str_arr[k]).Replace("\r\n", cfix3));
                                        }
                                        else
                                        {
                                            nowcell.Replace("レ" + cellbocknamenum, get_text(str_arr[k]).Replace("\r\n", cfix1));
                                        }
                                    }
                                }
                            }
                            // The cell is appended even when it was skipped, but a skipped cell is
                            // empty and adds nothing.
                            nowline.Append(nowcell);
                            nowcell.Clear();


                        }
                        nowline.Append("</ROW>");


                    }
                    else//기본 4개까지는 그냥 이것으로 붙인다
                    {
                        //셀의 갯수가 4개까지인게 확실할때 밑의 것을 굳이 실행할 필요가 없지
                        int k = onerow_num;
                        
                        nowline.Append(now_hamlfilename);
                        nowline.Replace("ム로스", k.ToString());

                        if (adj_height)
                        {
                            ysearch = auto_search[4];
                            if (ysearch.ToString() == "1")
                            {
                                string n1 = find_xmlxx_stringbuilder(nowline, "Height=\"");
                                if (n1 != "")
                                {
                                    nowline.Replace(n1, "Height=\"" + row_height.ToString() + "\"");
                                }

                            }
                            else
                            {
                                nowline.Replace("Height=\"1366\"", "Height=\"" + row_height.ToString() + "\"");
                                nowline.Replace("ム높이", row_height.ToString());
                            }
                            
                        }

                        string[] str_arr = nae1[j].Split('も');

                        for (int k_idx = 0; k_idx < str_arr.Length; k_idx++)
                        {
                            String cellbocknamenum = conv_2num(k_idx);

                            // Here style values are indexed by column, through [i][k_idx], over
                            // the whole table. They are used only when the table's list has at
                            // least as many entries as this row has fields.
                            if (cellborderfill_list != null && cellborderfill_list[i].Count >= str_arr.Length)
                            {
                                string this_bordeerfill_str = cellborderfill_list[i][k_idx];
                                if (this_bordeerfill_str != "")
                                {
                                    nowline.Replace("コ" + cellbocknamenum, this_bordeerfill_str);
                                }
                                else
                                {
                                    nowline.Replace("コ" + cellbocknamenum, "2");
                                }
                            }
                            if (charshape_list != null && charshape_list[i].Count >= str_arr.Length)
                            {
                                string this_charshape_str = charshape_list[i][k_idx];
                                if (this_charshape_str != "")
                                {
                                    nowline.Replace("よ" + cellbocknamenum, this_charshape_str);
                                }
                                else
                                {
                                    nowline.Replace("よ" + cellbocknamenum, "3");
                                }
                            }

                            // Numbered markers are filled inside this loop. The sequential mode is
                            // handled after the loop, over the whole row.
                            ysearch = nonumber[1];
                            if (ysearch.ToString() != "1")
                            {
                                nowline.Replace("レ" + cellbocknamenum, get_text(str_arr[k_idx]).Replace("\r\n", cfix1));
                            }
                        }

                        // In sequential mode, str_arr must have at least as many fields as the row
                        // has "レ" markers.
                        ysearch = nonumber[1];
                        if (ysearch.ToString() == "1")
                        {
                            int now_head_idx = 0;
                            for (int k_idx = 0; k_idx < nowline.Length; k_idx++)
                            {
                                ysearch = nowline[k_idx];
                                
                                if (ysearch.ToString() == "レ")
                                {
                                    nowline.Replace("レ", get_text(str_arr[now_head_idx]).Replace("\r\n", cfix1), k_idx, 1);
                                    now_head_idx++;
                                    
                                }
                                
                            }
                        }
                       
                    }
                    // The row's addresses are rewritten to the running address, which advances by
                    // one for each physical row.
                    ysearch = auto_search[6];
                    if (ysearch.ToString() == "1")
                    {
                        string n1 = find_xmlxx_stringbuilder(nowline, "RowAddr=\"");
                        if (n1 != "")
                        {
                            try
                            {
                                // Swapping quotes for "レ" turns RowAddr="7" into RowAddr=レ7レ, so
                                // element 1 of the split is "7". If the number does not parse, the
                                // catch rewrites only that one found address.
                                int k_nm = int.Parse(n1.Replace('"','レ').Split('レ')[1]);

                                // The search path assumes the row's addresses are consecutive from
                                // the first one found, and it rewrites onerow_num of them.
                                for (int k_idx = 0; k_idx < onerow_num; k_idx++)
                                {
                                    nowline.Replace("RowAddr=\"" + k_nm.ToString() + "\"", "RowAddr=\"" + rowaddr_arr.ToString() + "\"");                                    
                                    k_nm++;
                                    rowaddr_arr++;
                                }
                            }
                            catch
                            {
                                nowline.Replace(n1, "RowAddr=\"" + rowaddr_arr.ToString() + "\"");
                                rowaddr_arr++;
                            }
                        }
                    }
                    else
                    {
                        // Each template address is rewritten to the running value. For example,
                        // with a start index of 4 and onerow_num of 2, the second t1 row maps 4 to
                        // 6 and 5 to 7. The new values always exceed the template values, so no
                        // address is rewritten twice.
                        for (int k = 0; k < onerow_num; k++)
                        {
                            nowline.Replace("RowAddr=\"" + now_rowaddr_ar[k].ToString() + "\"", "RowAddr=\"" + rowaddr_arr.ToString() + "\"");
                            nowline.Replace("ム로에" + k.ToString(), rowaddr_arr.ToString());
                            rowaddr_arr++;
                        }
                    }
                    // Each row's replacements are "oldヲnew" pairs separated by 'も'. The old text
                    // is matched literally, and only the new text goes through get_text.
                    if (rownae_replace != null && rownae_replace[i].Count > j)
                    { 
                        foreach (string a3 in rownae_replace[i][j].Split('も'))
                        {
                            string[] a4 = a3.Split('ヲ');
                            nowline.Replace(a4[0], get_text(a4[1]).Replace("\r\n", cfix1));
                        }
                    }
                    row_inside.Append(nowline);
                    nowline.Clear();
                }
                // Numbered "は" markers are removed from the highest index down so that "は1" cannot
                // strip the start of "は12". Any remaining bare "は" is removed afterwards.
                if (dellhap_num > 0)
                {
                    for (int j = dellhap_num; j >= 0; j--)
                    {
                        row_inside.Replace("は" + j.ToString(), "");
                    }
                    row_inside.Replace("は", "");
                }

                //hwp에 사용할 데이터 입력
                if (nae_replace != null && nae_replace.Count > i)
                {
                    // Table-level replacements apply to all body rows of this table at once, after
                    // the markers have been removed.
                    foreach (string a3 in nae_replace[i])
                    {
                        string[] a4 = a3.Split('ヲ');
                        row_inside.Replace(get_text(a4[0]).Replace("\r\n", cfix1), get_text(a4[1]).Replace("\r\n", cfix1));
                    }
                }

                readyfileinside.Append(row_inside);
                row_inside.Clear();

                // A positive tail line count means this table ends with tail rows, built from
                // separate fragments.
                if (table_tail_linenum[i] > 0)//이것이 꼬리 테이블이란 소리임
                {
                    if (suhview)
                    {
                        // In this position, "t2" is the tail fragment shown when suhview is set,
                        // and it is distinct from its use as a row template.
                        nowline.Append(get_fromfile(pp + "t2"));
                    }
                    if (sisuview)
                    {
                        // sisujj chooses between four tail fragments for values 2 through 5. Any
                        // other value adds no fragment.
                        if (sisujj == 2)
                        {
                            nowline.Append(get_fromfile(pp + "t3"));
                        }
                        else if (sisujj == 3)
                        {
                            nowline.Append(get_fromfile(pp + "t3_3"));
                        }
                        else if (sisujj == 4)
                        {
                            nowline.Append(get_fromfile(pp + "t3_4"));
                        }
                        else if (sisujj == 5)
                        {
                            nowline.Append(get_fromfile(pp + "t3_5"));
                        }


                    }

                    // When sisuview is set, no closing TABLE tag is added here.
                    if (!sisuview)
                    {
                        nowline.Append("</TABLE>");
                    }
                    if (replace_tabletail != null && replace_tabletail.Count > i)
                    {
                         foreach (string a3 in replace_tabletail[i])
                        {
                            string[] a4 = a3.Split('ヲ');
                            
                            // Replacement values in the tail break lines with cfix4 instead of
                            // cfix1.
                            nowline.Replace(get_text(a4[0]).Replace("\r\n", cfix1), get_text(a4[1]).Replace("\r\n", cfix4));
                        }
                    }

                    // Tail rows continue the running address after the last body row.
                    ysearch = auto_search[7];
                    if (ysearch.ToString() == "1")
                    {
                        string n1 = find_xmlxx_stringbuilder(nowline, "RowAddr=\"");
                        if (n1 != "")
                        {
                            try
                            {
                                // Renumbering goes through temporary "へ" markers in two passes.
                                // For example, with tail addresses 5 and 6 becoming 6 and 7, a
                                // direct replacement would turn 5 into 6 and then both rows into
                                // 7. The markers keep each row distinct.
                                List<string> now_row_list = new List<string>();
                                int n1_num = int.Parse(n1.Replace('"', 'レ').Split('レ')[1]);
                                for (int k = 0; k < table_tail_linenum[i]; k++)
                                {
                                    string n1_num_r = "へ" + conv_2num(k);

                                    nowline.Replace("RowAddr=\"" + n1_num.ToString() + "\"", n1_num_r);
                                    now_row_list.Add(n1_num_r);
                                    n1_num++;
                                }
                                for (int k = 0; k < table_tail_linenum[i]; k++)
                                {
                                    nowline.Replace(now_row_list[k], "RowAddr=\"" + rowaddr_arr.ToString() + "\"");                                   
                                    rowaddr_arr++;
                                }
                            }
                            catch
                            {
                                
                                nowline.Replace(n1, "RowAddr=\"" + rowaddr_arr.ToString() + "\"");
                                rowaddr_arr++;
                            }
                        }
                    }
                    else
                    {
                        // StringBuilder.Replace rewrites every match, so every literal RowAddr="5"
                        // takes the first tail address. The numbered "ム로에k" markers give each tail
                        // row its own address.
                        for (int k = 0; k < table_tail_linenum[i]; k++)
                        {
                            nowline.Replace("RowAddr=\"5\"", "RowAddr=\"" + rowaddr_arr.ToString() + "\"");
                            nowline.Replace("ム로에" + k.ToString(), rowaddr_arr.ToString());
                            rowaddr_arr++;
                        }
                    }

                    // Tail text uses the same sequential or numbered marker scheme as the head,
                    // controlled by nonumber[2].
                    ysearch = nonumber[2];
                    if (ysearch.ToString() == "1")
                    {
                        int now_head_idx = 0;
                        for (int j = 0; j < nowline.Length; j++)
                        {
                            ysearch = nowline[j];

                            if (ysearch.ToString() == "レ")
                            {
                                nowline.Replace("レ", get_text(nae_tabletail[i][now_head_idx]).Replace("\r\n", cfix1), j, 1);
                                now_head_idx++;

                            }

                        }
                    }
                    else
                    {
                        if (nae_tabletail != null && nae_tabletail.Count > i)
                        {
                            for (int j = nae_tabletail[i].Count - 1; j >= 0; j--)
                            {
                                nowline.Replace("レ" + j.ToString(), get_text(nae_tabletail[i][j]).Replace("\r\n", cfix1));
                            }
                        }
                    }
                    

                    if (hakgi != "")
                    {
                        nowline.Replace("○학기", hakgi + "학기");
                    }

                    // The "○시간" placeholder receives the number of body entries in this table
                    // followed by its suffix.
                    nowline.Replace("○시간", nae1.Count.ToString() + "시간");
                }
                else
                {
                    // A table without a tail is closed directly after its body rows.
                    nowline.Append("</TABLE>");
                }
                readyfileinside.Append(nowline);
                nowline.Clear();
            }
            // The footer fragment "b" closes the document after the last table.
            readyfileinside.Append(get_fromfile(pp + "b"));

            // An empty name falls back to a fixed default. Other names get ".hwp" appended unless
            // they already end with it.
            if (savefilename == "")
            {
                savefilename = "한글변환파일.hwp";
            }
            else
            {
                if (!(savefilename.Length > 5 && (savefilename.Substring(savefilename.Length - 4) == ".hwp")))
                {
                    savefilename = savefilename + ".hwp";
                }
            }

            // The path is relative to the working directory. StreamWriter replaces any existing
            // file, and Process.Start opens the saved file with the program associated with its
            // extension.
            string saveforder = "hwp\\" + savefilename;
            StreamWriter fs2 = new StreamWriter(saveforder);
            fs2.Write(readyfileinside);
            fs2.Close();
            Cursor.Current = Cursors.Default;
            System.Diagnostics.Process.Start(saveforder);
        }

        /// <summary>
        /// Needs at least three parts, otherwise it returns an empty string. The third part is cut
        /// to 3 characters, so {"X", "Y", "abcdef"} gives "◈X(Y-abc)".
        /// </summary>
        private string fix_jname_sisup(string[] s)
        {
            if (s.Length < 3)
            {
                return "";
            }
            string da = s[2];
            if (da.Length > 3)
            {
                da = da.Substring(0, 3);
            }
            return "◈" + s[0] + "(" + s[1] + "-" + da + ")";
        }

        /// <summary>
        /// Five one-character values map to "창" and three others to "통". Any other value is
        /// returned unchanged.
        /// </summary>
        private string fixsj_subj(string ss)
        {
            if (ss == "자" || ss == "동" || ss == "봉" || ss == "진" || ss == "안") return "창";
            if (ss == "즐" || ss == "슬" || ss == "바") return "통";
            return ss;
        }
        /// <summary>
        /// Takes the last and then the first character of the part before '-', then "_", then the
        /// part after '-' without its trailing ')'. For example, "X1-3)" gives "1X_3". Input
        /// without a '-' returns an empty string.
        /// </summary>
        private string jfix_subtable(string a)
        {
            if (a == "") return "";
            string[] a1 = a.Split('-');
            if (a1.Length >= 2)
            {
                return a1[0].Substring(a1[0].Length - 1) + a1[0][0] + "_" + a1[1].TrimEnd(')');
            }
            return "";
        }

        /// <summary>
        /// Returns nn unchanged when get_continue_nae_chasi gives "0". Otherwise the 'ㅀ'-separated
        /// result is split, and "sub レ dan レ first part" is looked up in yynn[0]. yynn[1] is the
        /// list aligned with yynn[0], and a match produces "first(second/value)".
        /// </summary>
        private string get_yunchasi_conv(string sub, string dan, string nn, List<string>[] yynn)
        {
            string a = smhamsu.Class1.get_continue_nae_chasi(nn);
            if (a == "0")
            {
                return nn;
            }
            else
            {
                string[] a1 = a.Split('ㅀ');
                if (a1.Length >= 2)
                {
                    int idx = yynn[0].IndexOf(sub + "レ" + dan + "レ" + a1[0]);
                    if (idx != -1)
                    {
                        return a1[0] + "(" + a1[1] + "/" + yynn[1][idx] + ")";
                    }
                    else
                    {
                        // With no match, the first part alone is returned, unless the whole result
                        // equals dan, in which case nn is returned.
                        if (a != dan) return a1[0];
                        else return nn;
                    }
                }
                else
                {
                    return nn;
                }
            }
        }

        /// <summary>
        /// Only when the part after '-' is longer than 3 characters, it splits the front at '(' and
        /// shortens the back to 3 characters. For example, "Math(Kim-12345)" becomes "Math" +
        /// "\r\n" + "(Kim-123)". Shorter values are returned unchanged.
        /// </summary>
        private string jfix_sub(string a)
        {
            if (a == "") return "";
            string[] a1 = a.Split('-');
            if (a1.Length >= 2)
            {
                if (a1[1].Length > 3)
                {
                    string[] a12 = a1[0].Split('(');
                    string a13 = a1[1].TrimEnd(')');
                    a13 = a13.Substring(0, 3);

                    return a12[0] + "\r\n(" + a12[1] + "-" + a13 + ")";
                }
                else
                {
                    return a;
                }
            }
            else
            {
                return a;
            }
        }

        /// <summary>
        /// Five activity names return only bupage. Otherwise the result is jupage alone, bupage in
        /// parentheses, or both with a line break between them.
        /// </summary>
        private string jfix_page(string jupage, string bupage)
        {
            if (jupage == "안전한생활" || jupage == "자율활동" || jupage == "동아리활동" || jupage == "봉사활동" || jupage == "진로활동") return bupage;

            if (bupage == "") return jupage;
            if (jupage == "") return "(" + bupage + ")";
            return jupage + "\r\n(" + bupage + ")";
        }

        /// <summary>
        /// junbimul is added only when junbiadd is set. It goes on its own line below any existing
        /// bigo.
        /// </summary>
        private string jfix_bigo(string bigo, string junbimul, bool junbiadd)
        {
            if (junbimul == "") return bigo;
            if (junbiadd)
            {
                if (bigo == "") return junbimul;
                else return bigo + "\r\n" + junbimul;
            }
            return bigo;
        }
        //셀 폰트 길이에 맞게 한줄에 들어가는 내용의 길이도 변경해줘야 함

        private string get_suhnae2(List<string> suhlist, int cellfontsize, out int linenum)
        {
            //셀 폰트크기가 800일때 적정한 내용 길이는 
            int linelen = 75;
            int nextlinelen = 70;
            // The initial values are overwritten at once. get_maxlines returns these same 75 and
            // 70 for sizes it does not list.
            int[] num123 = get_maxlines(cellfontsize);
            linelen = num123[0];
            nextlinelen = num123[1];

            // linenum adds 1 for each entry that fits on one line and 2 for each longer entry.
            linenum = 0;

            string suhnaetxt = "";



            // Continuation lines start with a line break and seven spaces so that they sit
            // indented under the entry.
            string nextline = "\r\n       ";

            foreach (string s in suhlist)
            {
                // Each entry needs at least four 'レ'-separated fields. Entries with fewer fields
                // are skipped and not counted.
                string[] s1 = s.Split('レ');
                if (s1.Length >= 4)
                {

                    string allline = "《" + s1[0] + "》" + s1[1] + " ☞ " + s1[2] + " (" + s1[3] + ")";
                    // For example, at font size 800 an entry of 74 characters fits on one line,
                    // because the limit is 75.
                    if (allline.Length < linelen)
                    {
                        suhnaetxt = suhnaetxt + allline + "\r\n";
                        linenum++;
                    }
                    else
                    {
                        string aa2 = "《" + s1[0] + "》" + s1[1] + " ☞ " + s1[2];
                        // When the text without the bracketed part fits in nextlinelen, the
                        // bracketed part moves onto an indented second line.
                        if (aa2.Length < nextlinelen)
                        {
                            suhnaetxt = suhnaetxt + aa2 + nextline + "(" + s1[3] + ")\r\n";
                        }
                        else
                        {
                            // Otherwise spaces are removed from the bracketed part so that it
                            // cannot be split, and cut_string_bin wraps the remaining text.
                            string aa1 = s1[3].Replace(" ", "");
                            string aa2a = s1[1] + " ☞ " + s1[2] + " (" + aa1 + ")";


                            string aa3 = "《" + s1[0] + "》" + cut_string_bin(aa2a, nextlinelen, nextline);


                            suhnaetxt = suhnaetxt + aa3 + "\r\n";
                        }
                        linenum += 2;
                    }
                }
            }


            // Only the final line break is removed. "\n" is trimmed first and then "\r", so
            // "x\r\n" becomes "x".
            return suhnaetxt.TrimEnd('\n').TrimEnd('\r');
        }

        /// <summary>
        /// Returns {first-line limit, continuation limit} in characters for a font size; larger
        /// sizes allow fewer characters. In every case the continuation limit is 5 less, leaving
        /// room for the indent.
        /// </summary>
        private int[] get_maxlines(int cellfontsize)
        {
            int linelen = 75;
            int nextlinelen = 70;
            switch (cellfontsize)
            {
                case 800:
                    {
                        break;
                    }
                case 600:
                    {
                        linelen = 91;
                        nextlinelen = 86;
                        break;
                    }
                case 700:
                    {
                        linelen = 83;
                        nextlinelen = 78;
                        break;
                    }
                case 900:
                    {
                        linelen = 63;
                        nextlinelen = 58;
                        break;
                    }
                case 1000:
                    {
                        linelen = 55;
                        nextlinelen = 50;
                        break;
                    }
                case 1100:
                    {
                        linelen = 50;
                        nextlinelen = 45;
                        break;
                    }
                case 1200:
                    {
                        linelen = 47;
                        nextlinelen = 42;
                        break;
                    }
                case 1300:
                    {
                        linelen = 44;
                        nextlinelen = 39;
                        break;
                    }
            }
            return new int[] { linelen, nextlinelen };
        }

        /// <summary>
        /// Breaks at the first space found at or after position num, so a line may be longer than
        /// num. For example, with num 10, "abcdefghij klm nop" becomes "abcdefghij", then nextt,
        /// then "klm nop".
        /// </summary>
        private string cut_string_bin(string nn, int num, string nextt)
        {
            if (nn.Length <= num)
            {
                return nn;
            }
            string nn2 = "";

            bool loopin = true;
            while (loopin)
            {
                loopin = false;
                // When no space follows position num, loopin stays false, and the loop ends with
                // the rest of the text still unbroken.
                for (int i = num; i < nn.Length; i++)
                {
                    if (nn[i].ToString() == " ")
                    {
                        nn2 = nn2 + nn.Substring(0, i) + nextt;
                        if (nn.Length > i)
                        {
                            nn = nn.Substring(i + 1).Trim();
                        }
                        // The remainder is trimmed after each cut. Cutting repeats only while what
                        // is left is still longer than num.
                        if (nn.Length > num)
                        {
                            loopin = true;
                            break;
                        }
                        nn2 = nn2 + nn + "\r\n";
                        nn = "";
                        break;
                    }
                }
            }
            // Text left over after a search that found no space is appended unbroken.
            if (nn != "")
            {
                nn2 = nn2 + nn + "\r\n";
            }
            return nn2.TrimEnd('\n').TrimEnd('\r');
        }
        /// <summary>
        /// Builds one yearly table per requested semester from two Access databases. It chooses a
        /// template folder from the largest column count and the subject count, then passes the
        /// per-semester lists to hml_maker_jd_yeartable.
        /// </summary>
        public void h_year_table_jdnew(string hakgi, string subj_only)
        {
            List<List<string>> nae = new List<List<string>>();
            List<List<string>> nae_tables = new List<List<string>>();
            List<List<string>> nae_tablet = new List<List<string>>();
            List<List<string>> nae_repl = new List<List<string>>();
            List<int> endaddrs = new List<int>();
            List<List<string>> celllist = new List<List<string>>();
            List<List<string>> charlist = new List<List<string>>();

            List<string> nac1 = new List<string>();
            // "0" requests both semesters, and "1" or "2" requests one of them. Any other value
            // leaves the list empty, so no table rows are produced.
            if (hakgi == "0" || hakgi == "1")
            {
                nac1.Add("1");
            }
            if (hakgi == "0" || hakgi == "2")
            {
                nac1.Add("2");
            }

            List<string> jundamsubj = get_jundamsubjlist();

            // Both databases are opened once, reused by every semester's query, and closed after
            // the loop. The Jet 4.0 provider is available only to 32-bit processes.
            System.Data.OleDb.OleDbConnection dbcon3 = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            dbcon3.Open();
            System.Data.OleDb.OleDbConnection dbmd3 = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            dbmd3.Open();

            // The column count never goes below 6, even when every semester reports a smaller
            // count.
            int maxidx = 6;

            foreach (string hk in nac1)
            {
                List<string> yy1;
                List<string> yy2;
                List<string> yy3;
                List<string> days;

                bool sisup1 = false;
                // The overload returns "flag_count". A flag of "1" marks the table as a deepened
                // table, and the count raises maxidx. A count that is not numeric makes int.Parse
                // throw.
                string[] order12 = h_year_table_jdnew(hk, subj_only, jundamsubj, dbmd3, dbcon3, out yy1, out yy2, out yy3, out days).Split('_');
                if (order12.Length >= 2)
                {
                    if (order12[0] == "1")
                    {
                        sisup1 = true;
                    }

                    int now_num = int.Parse(order12[1]);

                    if (maxidx < now_num)
                    {
                        maxidx = now_num;
                    }
                }

                // The first list is the border fills and the second the character shapes. Both are
                // stored per semester, alongside that semester's rows.
                List<string>[] jd2 = get_cellborderfill_jd_yearttable(days);
                celllist.Add(jd2[0]);
                charlist.Add(jd2[1]);
                nae.Add(yy1);
                nae_tables.Add(yy2);
                nae_tablet.Add(yy3);

                //심화도 1행 1열이 2개 병합되어있으므로 2가 된다
                if (sisup1) //심화표일때만
                {
                    endaddrs.Add(3);//여기에서 한칸 3으로 하여 굵은선을 만든다.
                }
                else
                {
                    endaddrs.Add(2);
                }
            }

            dbcon3.Close();
            dbmd3.Close();

            // The folder name is the column count plus an optional suffix: "a" for 12 to 15
            // subjects and "b" for 16 or more. For example, 7 columns and 13 subjects give
            // ytime_jds\7a.
            string pf = "ytime_jds\\" + maxidx.ToString();
            if (jundamsubj.Count > 11)
            {
                if (jundamsubj.Count < 16)
                {
                    pf += "a";
                }
                else
                {
                    pf += "b";
                }
            }

            hml_maker_jd_yeartable(pf, nae, null, null, null, nae_tables, nae_tablet, "연간시간표.hwp",
                null, true, false, true, "000", 0, "11111111", 4, endaddrs, "", celllist, charlist,
                null, true, null, 0, 0, null, false, 1, "", "", "", "", "", "", null, null, jundamsubj.Count);
        }
    }
}
