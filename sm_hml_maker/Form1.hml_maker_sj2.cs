/*
 * Builds one markup document from template fragments stored under dbpath_hml plus pjj, and writes
 * it to the hwp folder as a .hwp file, optionally opening it afterwards. For each entry of nae it
 * appends a table head from t0, one table row per string in that entry, and either a tail from t3
 * (or tail2) or a closing TABLE tag. The file starts with fragment a and ends with fragment b.
 * Placeholder tokens and fixed default attribute values in the fragments are overwritten with
 * counts, addresses, heights, styles and text. Four StringBuilders are reused as scratch buffers
 * and cleared after each append. The smaller helpers format period ranges, expand subject
 * abbreviations, count class hours through OleDb readers and join lists of page ranges.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using Microsoft.Win32;
using System.IO;
using dravalio.schoolmaster.sj_jaegusung;
using dravalio.schoolmaster.tukbulsil;
using dravalio.web_hamsu;
using dravalio.schoolmaster.setting_ban;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.print_goyukgajung;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.hmake_hamsu;

namespace dravalio.schoolmaster.sm_hml_maker {
 public partial class Form1 : Form {
  private void hml_maker_sj2(string pjj, List<List<string>> nae, List<List<string>> nae_tablehead,
  List<List<string>> nae_tabletail, List<List<string>> nae_replace, List<List<string>> replace_tablehead,
  List<List<string>> replace_tabletail, string savefilename, List<int> hapcolum_idx_list, bool adj_height,
  bool garo, bool breakpage, string nonumber, int dellhap_num, string auto_search, int rowaddr_st_idx,
  List<int> table_tail_linenum, string tail2, List<List<string>> cellborderfill_list,
  List<List<string>> charshape_list, List<string> replace_pagehead, bool cellmust, List<string> cellfile_list,
  int line_height, int table_max_height, int[] extra_lines, bool t2is, int onerow_num, string hakgi,
  string hakyun, string hakyundo, string aban, string dataload_path, string linechangeb, List<List<string>> rownae_replace, List<string> endCol_Addr,List<List<string>> parashape_list,int maxlineheight) {
   // A parameter value of "a" for the year, grade or class means read it from an ini file; a
   // non-empty dataload_path makes the path relative to that subfolder instead of the working
   // folder.
   Cursor.Current = Cursors.WaitCursor;
   if(hakyun == "a") {
    if(dataload_path == "") hakyun = IniControl.getIni(@".\usd.ini", "login", "ayear");
    else hakyun = IniControl.getIni(@".\" + dataload_path + @"\usd.ini", "login", "ayear");
   }
   if(hakyundo == "a") {
    if(dataload_path == "") hakyundo = IniControl.getIni(@".\inis.ini", "ayear", "ayear");
    else hakyundo = IniControl.getIni(@".\" + dataload_path + @"\inis.ini", "ayear", "ayear");
   }
   if(aban == "a") {
    if(dataload_path == "") aban = IniControl.getIni(@".\usd.ini", "login", "aban");
    else aban = IniControl.getIni(@".\" + dataload_path + @"\usd.ini", "login", "aban");
   }
   // When garo is true, templates come from the g subfolder, and the default table height further
   // down is 38000 instead of 62000.
   string hmldir = dbpath_hml + pjj + @"\";
   if(garo) hmldir = dbpath_hml + pjj + @"\g\";

   // sss separates consecutive entries: it closes the current paragraph and opens either a
   // page-break paragraph or, when breakpage is false, an empty paragraph followed by a new one.
   string sss = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
   if(!breakpage) sss = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
   string enter = "\r\n";
   // ste, stee and stet turn a CRLF inside inserted text into a paragraph close and reopen, using
   // ParaShape 7, 1 or 6 respectively, so multi-line values stay valid markup.
   string ste = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"4\"><CHAR>";
   string stee = "</CHAR></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"4\"><CHAR>";
   string stet = "</CHAR></TEXT></P><P ParaShape=\"6\" Style=\"0\"><TEXT CharShape=\"4\"><CHAR>";
   // aa collects the whole document, a1 the fragment being edited, a2 one cell, and a3 all rows of
   // one entry before its entry-wide replacements run.
   StringBuilder aa = new StringBuilder(1000000);
   StringBuilder a1 = new StringBuilder(100000);
   StringBuilder a2 = new StringBuilder(10000);
   StringBuilder a3 = new StringBuilder(50000);

   string a0 = get_fromfile(hmldir + "t0");
   string a01 = get_fromfile(hmldir + "t1");
   string a02 = "";
   if(t2is) a02 = get_fromfile(hmldir + "t2");

   List<string> cellfile_list_c = new List<string>();
   // Per-cell building is used when cellmust is set or any merged column is requested. If no cell
   // files are given, the cell list is derived from the row template, t2 when t2is is set and t1
   // otherwise.
   if(cellmust || ((hapcolum_idx_list != null) && (hapcolum_idx_list.Count > 0))) {
    if((cellfile_list != null) && (cellfile_list.Count > 0)) {  //이게 우선됨
     for(int j = 0; j < cellfile_list.Count; j++) cellfile_list_c.Add(get_fromfile(cellfile_list[j]));
     cellfile_list = cellfile_list_c;
    } else {
     if(t2is) cellfile_list = get_celllist(a02);
     else cellfile_list = get_celllist(a01);
    }
   }

   // Each replace_pagehead item is "fromヲto"; items without the separator are ignored, and only
   // the replacement side goes through get_text.
   if((replace_pagehead != null) && (replace_pagehead.Count > 0)) {
    a1.Append(get_fromfile(hmldir + "a"));
    foreach(string sl in replace_pagehead) {
     string[] f = sl.Split('ヲ');
     if(f.Length >= 2) {
      a1.Replace(f[0], get_text(f[1]).Replace(enter, ste));
     }
    }
    aa.Append(a1);
    a1.Clear();
   } else aa.Append(get_fromfile(hmldir + "a"));
   for(int i = 0; i < nae.Count; i++) {
    if(i > 0) aa.Append(sss);

    List<string> nae_0 = nae[i];   //학생별 루프

    // Table row count is start index plus tail lines plus rows times lines per row; for example 1
    // + 2 + 10*1 = 13.
    int table_tail_lnt = rowaddr_st_idx + table_tail_linenum[i] + nae_0.Count*onerow_num;

    int lh = 1366;
    // Row height is spread to fill the table. Example: 20 rows, line_height 1366, max 62000:
    // sumhigh 27320, spare 34680, 34680/20 = 1734, so lh = 3100, then capped to maxlineheight
    // 2600.
    if(adj_height && (nae_0.Count > 0)) {
     if(line_height == 0) line_height = lh;
     int ss2r = nae_0.Count;
     //주의선으로 line_hight 계산할때 주의선 줄 수는 1줄로 계산 되고 있다.
     //그래서 비교과및 출결상황의 줄수를 이 곳에서 추가적으로 더하여 차후 line_hight를
     //재계산 할 수 있도록 한다.
     if(extra_lines != null && extra_lines.Length > i) {
      ss2r += extra_lines[i];
     }
     if(table_max_height == 0) {
      if(garo) table_max_height = 38000; else table_max_height = 62000;
     }
     int sumhigh = ss2r * line_height;

     int maxhigh = table_max_height - sumhigh;
     if(maxhigh > 10) { //충분한 여백
      int c2 = maxhigh / ss2r;  //가능한 행간
      lh = line_height + c2;
     } else if(line_height != 0) lh = line_height;
     else if(maxhigh < -10) {
      lh = line_height + 400;
     }
     if(maxlineheight <= 0) maxlineheight = 2600;
     if(lh > maxlineheight) lh = maxlineheight; //실제 한줄이 통지표에 2600 가까이 될수 있음
    }

    List<string> ss5 = new List<string>();
    List<int> ss2 = new List<int>();
    List<string> ss3 = new List<string>();
    // Finds vertical merges. For column values A, A, B, row 1 goes into ss3 (skipped), and "0_col"
    // goes into ss5 with span 2 in ss2. The sentinel keeps the first row from matching, and runs
    // of length one are not recorded.
    if((hapcolum_idx_list != null) && (hapcolum_idx_list.Count > 0)) {
     for(int j = 0; j < hapcolum_idx_list.Count; j++) {
      int line = -1;
      int span = onerow_num;
      string s5 = "はzzz";
      int col = hapcolum_idx_list[j];
      for(int k = 0; k < nae_0.Count; k++) {
       // The merged column index is later matched against the cell position t6, so a merged column
       // must be at the same position as its cell file.
       string _s = nae_0[k].Split('も')[col];
       if(s5 == _s) {
        span += onerow_num;
        ss3.Add(k + "_" + col);
       } else {
        if(s5 != "はzzz") {
         if(span != onerow_num) {
          ss5.Add(line + "_" + col);
          ss2.Add(span);
         }
        }
        line = k;
        span = onerow_num;
        s5 = _s;
       }
      }
      if(s5 != "はzzz") {
       if(span != onerow_num) {
        ss5.Add(line + "_" + col);
        ss2.Add(span);
       }
      }
     }
    }

    //이곳에서부터 t0의 치환
    a1.Append(a0);
    if((replace_tablehead != null) && (replace_tablehead.Count > i)) {
     foreach(string sl in replace_tablehead[i]) {
      string[] f = sl.Split('ヲ');
      if(f.Length >= 2) {
       a1.Replace(get_text(f[0]), get_text(f[1]).Replace(enter, ste));
      }
     }
    }

    // Each auto_search character selects a mode. A '1' finds the attribute already in the fragment
    // and overwrites its value; otherwise fixed default values and marker tokens are replaced.
    // This string and nonumber must have enough characters for every index used.
    if(auto_search[2].ToString() == "1") {
     string ss7 = find_xmlxx_stringbuilder(a1, "RowCount=\"");
     if(ss7 != "") {
      a1.Replace(ss7, "RowCount=\"" + table_tail_lnt.ToString() + "\"");
     }
    } else {
     a1.Replace("RowCount=\"6\"", ("RowCount=\"" + table_tail_lnt.ToString() + "\""));
     a1.Replace("ム로카", table_tail_lnt.ToString());
    }

    // The end row address is zero-based, so it is the row count minus one; with 13 rows it is 12.
    int ss4 = table_tail_lnt - 1;
    if(auto_search[3].ToString() == "1") {
     string ss7 = find_xmlxx_stringbuilder(a1, "EndRowAddr=\"");
     if(ss7 != "") {
      a1.Replace(ss7, "EndRowAddr=\"" + ss4.ToString() + "\"");
     }
    } else {
     a1.Replace("EndRowAddr=\"5\"", ("EndRowAddr=\"" + ss4.ToString() + "\""));
     a1.Replace("ム셀존로", ss4.ToString());
    }

    // The end column address is set only when the entry has no tail lines, because then the last
    // table line is a data row.
    if((table_tail_linenum[i] == 0) && (endCol_Addr != null)) {  //마지막 라인이 셀이면
     if(auto_search[3].ToString() == "1") {
      string ss7 = find_xmlxx_stringbuilder(a1, "EndColAddr=\"");
      if(ss7 != "") {
       a1.Replace(ss7, "EndColAddr=\"" + endCol_Addr[i] + "\"");
      }
     } else {
      a1.Replace("EndColAddr=\"0\"", ("EndColAddr=\"" + endCol_Addr[i] + "\""));
      a1.Replace("ム셀존콜", endCol_Addr[i]);
     }
    }

    // With nonumber[0] set to '1', each bare placeholder is filled in order from the header
    // values. Otherwise numbered placeholders are filled from the highest index down, so replacing
    // "レ1" cannot eat the start of "レ10".
    if(nonumber[0].ToString() == "1") {
     int cc = 0;
     for(int j = 0; j < a1.Length; j++) {
      if(a1[j].ToString() == "レ") {
       a1.Replace("レ", get_text(nae_tablehead[i][cc]).Replace(enter, ste), j, 1);
       cc++;
      }
     }
    } else if((nae_tablehead != null) && (nae_tablehead.Count > i)) {
     for(int j = nae_tablehead[i].Count-1; j>=0; j--) {
      a1.Replace("レ" + j.ToString(), get_text(nae_tablehead[i][j]).Replace(enter, ste));
     }
    }

    a1.Replace("20○○", hakyundo);
    a1.Replace("○학년", hakyun + "학년");
    a1.Replace("○반", aban + "반");
    if(hakgi != "") a1.Replace("○학기", hakgi + "학기");

    aa.Append(a1); a1.Clear();

    int rowad = rowaddr_st_idx;

    List<int> aaad = new List<int>();
    List<int> aaad_t2 = new List<int>();
    // Template row addresses that will be renumbered: t1 rows start at rowaddr_st_idx, and t2 rows
    // start onerow_num lines later.
    for(int tt = 0; tt < onerow_num; tt++) {  //한행이 2줄이상인경우  onerow_num이 1이면 아무 영향 없음
     aaad.Add(tt + rowaddr_st_idx);
     aaad_t2.Add(tt + rowaddr_st_idx + onerow_num);
    }

    for(int j = 0; j < nae_0.Count; j++) {  //표의 각 행으로 표의 행마다 루프
     List<int> tmp_rowaddr_list = aaad;
     string aat = a01;
     // With t2is set, only the first row uses t1 and every later row uses the t2 template with its
     // own address list.
     if((t2is) && (j != 0)) { aat = a02; tmp_rowaddr_list = aaad_t2; }

     if(cellmust || ((hapcolum_idx_list != null) && (hapcolum_idx_list.Count > 0))) {
      a1.Append("<ROW>");

      string[] colum_list_1 = nae_0[j].Split('も');  //각 셀에 해당하는 문자열 배열
      string[] borderfill_list = null, charshape_list_1 = null, parashape_list_1 = null;
      if((cellborderfill_list != null) && (cellborderfill_list.Count == nae.Count) && (cellborderfill_list[i].Count >= nae_0.Count)) {
       borderfill_list = cellborderfill_list[i][j].Split('も');
      }
      if((charshape_list != null) && (charshape_list.Count == nae.Count) && (charshape_list[i].Count >= nae_0.Count)) {
       charshape_list_1 = charshape_list[i][j].Split('も');
      }
      if((parashape_list != null) && (parashape_list.Count == nae.Count) && (parashape_list[i].Count >= nae_0.Count)) {
       parashape_list_1 = parashape_list[i][j].Split('も');
      }

      for(int t6 = 0; t6 < cellfile_list.Count; t6++) {  //t6는 cell위치 0부터 시작되는 증가변수
       string tt = conv_2num(t6);
       int span = onerow_num;   //상하 셀 합치기
       string tmps = j.ToString() + "_" + t6.ToString();
       // Cells recorded in ss3 are covered by a merge above them and are omitted entirely; the
       // first cell of a merge gets its span from ss2.
       if(ss3.IndexOf(tmps) == -1) {
        int tmpi = ss5.IndexOf(tmps);
        if(tmpi != -1) span = ss2[tmpi];
        a2.Append(cellfile_list[t6]);

        if(auto_search[5].ToString() == "1") {
         string ss7 = find_xmlxx_stringbuilder(a2, "RowSpan=\"");
         if(ss7 != "") {
          a2.Replace(ss7, "RowSpan=\"" + span.ToString() + "\"");
         }
        } else {
         a2.Replace("RowSpan=\"1\"", ("RowSpan=\"" + span.ToString() + "\""));
         a2.Replace("ム로스", span.ToString());
        }

        if(adj_height) {
         if(auto_search[4].ToString() == "1") {
          string ss7 = find_xmlxx_stringbuilder(a2, "Height=\"");
          if(ss7 != "") {
           a2.Replace(ss7, "Height=\"" + lh.ToString() + "\"");
          }
         } else {
          a2.Replace("Height=\"1366\"", ("Height=\"" + lh.ToString() + "\""));
          a2.Replace("ム높이", lh.ToString());
         }
        }

        if(borderfill_list != null && borderfill_list.Length > t6) {
         string sa = borderfill_list[t6];
         if(sa != "") {
          if(auto_search[0].ToString() == "1") {
           string ss7 = find_xmlxx_stringbuilder(a2, "<CELL BorderFill=\"");
           if(ss7 != "") {
            a2.Replace(ss7, "<CELL BorderFill=\"" + sa + "\"");
           }
          } else {
           a2.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + sa + "\"");
           a2.Replace("コ" + tt, sa);
          }
         } else a2.Replace("コ" + tt, "2");
        }

        if(charshape_list_1 != null && charshape_list_1.Length > t6) {
         string sa = charshape_list_1[t6];
         if(sa != "") {
          if(auto_search[1].ToString() == "1") {
           string ss7 = find_xmlxx_stringbuilder(a2, "<TEXT CharShape=\"");
           if(ss7 != "") {
            a2.Replace(ss7, "<TEXT CharShape=\"" + sa + "\"");
           }
          } else {
           a2.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + sa + "\"");
           a2.Replace("よ" + tt, sa);
          }
         } else a2.Replace("よ" + tt, "3");
        }

        if(parashape_list_1 != null && parashape_list_1.Length > t6) {
         string sa = parashape_list_1[t6];
         if(sa != "") {
          // Paragraph shape uses the same auto_search flag as char shape.
          if(auto_search[1].ToString() == "1") {
           string ss7 = find_xmlxx_stringbuilder(a2, "<P ParaShape=\"");
           if(ss7 != "") {
            a2.Replace(ss7, "<P ParaShape=\"" + sa + "\"");
           }
          } else {
           a2.Replace("<P ParaShape=\"7\"", "<P ParaShape=\"" + sa + "\"");
           a2.Replace("ろ" + tt, sa);
          }
         } else a2.Replace("ろ" + tt, "7");
        }

        // A row whose whole string is "ロ" gets no text filled in, leaving its text placeholders as
        // they are.
        if(colum_list_1.Length > t6 && nae_0[j] != "ロ") {
         if(nonumber[1].ToString() == "1") {  /*학번, 번호가 없어질 경우에 번호 위치의 칸이 비어 있으므로 이를 채워주어 번호만 없어지도록 한다. */
          // Cells 1 and 8 and cell 5 use different paragraph joiners for line breaks than the
          // other cells.
          if((t6 == 1) || (t6 == 8)) {  /* 학번, "성   명"의 경우...  */
           a2.Replace("レ", get_text(colum_list_1[t6]).Replace(enter, stee));
          } else if(t6 == 5) {  /* 참여 */
           a2.Replace("レ", get_text(colum_list_1[t6]).Replace(enter, stet));
          } else {
           a2.Replace("レ", get_text(colum_list_1[t6]).Replace(enter, ste));
          }
         } else {
          a2.Replace("レ" + tt, get_text(colum_list_1[t6]).Replace(enter, ste));
          // Plain-number placeholders are also tried only when there are fewer than ten cells, so
          // "レ1" cannot match the start of "レ10" or higher.
          if(cellfile_list.Count < 10) a2.Replace("レ" + t6.ToString(), get_text(colum_list_1[t6]).Replace(enter, ste));
         }
        }
       }
       a1.Append(a2); a2.Clear();
      }     /* for t cellfile. cell cnt */
      a1.Append("</ROW>");
     } else {
      // Whole-row mode appends the row template once and fills cell markers by column index
      // instead of assembling cells.
      int cellspan = onerow_num;
      a1.Append(aat);
      a1.Replace("ム로스", cellspan.ToString());
      if(adj_height) {
       if(auto_search[4].ToString() == "1") {
        string ss7 = find_xmlxx_stringbuilder(a1, "Height=\"");
        if(ss7 != "") {
         a1.Replace(ss7, "Height=\"" + lh.ToString() + "\"");
        }
       } else {
        a1.Replace("Height=\"1366\"", ("Height=\"" + lh.ToString() + "\""));
        a1.Replace("ム높이", lh.ToString());
       }
      }

      string[] colum_list_1 = nae_0[j].Split('も');
      for(int t6 = 0; t6 < colum_list_1.Length; t6++) {  //t6는 cell위치 0부터 시작되는 증가변수
       string tt = conv_2num(t6);
       // Style lists here are indexed per column of entry i rather than per row, and are used only
       // when they have at least as many items as the row has columns.
       if(cellborderfill_list != null && cellborderfill_list[i].Count >= colum_list_1.Length) {
        string sa = cellborderfill_list[i][t6];
        if(sa != "") {
         a1.Replace("コ" + tt, sa);
        } else a1.Replace("コ" + tt, "2");
       }
       if(charshape_list != null && charshape_list[i].Count >= colum_list_1.Length) {
        string sa = charshape_list[i][t6];
        if(sa != "") {
         a1.Replace("よ" + tt, sa);
        } else a1.Replace("よ" + tt, "3");
       }

       if(nonumber[1].ToString() != "1") {
        a1.Replace("レ" + tt, get_text(colum_list_1[t6]).Replace(enter, ste));
       }
      }

      // Sequential fill walks the row and replaces each bare placeholder with the next column
      // value in order.
      if(nonumber[1].ToString() == "1") {  /*학번, 번호가 없어질 경우에 번호 위치의 칸이 비어 있으므로 이를 채워주어 번호만 없어지도록 한다. */
       int cc = 0;
       for(int j1 = 0; j1 < a1.Length; j1++) {
        if(a1[j1].ToString() == "レ") {
         a1.Replace("レ", get_text(colum_list_1[cc]).Replace(enter, ste), j1, 1);
         cc++;
        }
       }
      }
     }

     // rowad keeps counting across all rows and then into the tail, so addresses stay consecutive.
     // In auto mode, the number between the first quotes of the found attribute is parsed, and
     // that value and the ones after it are renumbered; if parsing fails, only the found attribute
     // is replaced once.
     if(auto_search[6].ToString() == "1") {
      string ss7 = find_xmlxx_stringbuilder(a1, "RowAddr=\"");
      if(ss7 != "") {
       try {
        int tpi = int.Parse(ss7.Replace('"', 'レ').Split('レ')[1]);
        for(int tt = 0; tt < onerow_num; tt++) {
         a1.Replace("RowAddr=\"" + tpi.ToString() + "\"", "RowAddr=\"" + rowad.ToString() + "\"");
         tpi++;
         rowad++;
        }
       } catch {
        a1.Replace(ss7, "RowAddr=\"" + rowad.ToString() + "\"");
        rowad++;
       }
      }
     } else {
      for(int tt = 0; tt < onerow_num; tt++) {
       a1.Replace("RowAddr=\"" + tmp_rowaddr_list[tt].ToString() + "\"", "RowAddr=\"" + rowad.ToString() + "\"");
       a1.Replace("ム로에" + tt.ToString(), rowad.ToString());
       rowad++;
      }
     }

     // Row-specific replacements are 'も'-separated "fromヲto" pairs; empty items are skipped.
     if((rownae_replace != null) && (rownae_replace[i].Count > j)) {
      string[] sl1 = rownae_replace[i][j].Split('も');


      foreach(string sl in sl1) { //반복문의 목록이 들어있는
       if(sl != "") {
        string[] f = sl.Split('ヲ');
        if(f.Length >= 2) {
         a1.Replace(f[0], get_text(f[1]).Replace(enter, ste));
        }
       }
      }
     }

     a3.Append(a1);
     a1.Clear();
    }

    // Removes numbered "は" markers from dellhap_num down to 0, highest first so shorter numbers do
    // not cut into longer ones, then removes any bare "は".
    if(dellhap_num > 0) {
     for(int j1 = dellhap_num; j1 >= 0; j1--) {
      a3.Replace("は" + j1.ToString(), "");
     }
     a3.Replace("は", "");
    }

    // Entry-wide replacements run after all rows are built, and both sides get the line-break
    // conversion so they match the text already inserted.
    if((nae_replace != null) && (nae_replace.Count > i)) {
     foreach(string sl in nae_replace[i]) {
      string[] f = sl.Split('ヲ');
      if(f.Length >= 2) {
       a3.Replace(get_text(f[0]).Replace(enter, ste), get_text(f[1]).Replace(enter, ste));
      }
     }
    }

    aa.Append(a3);
    a3.Clear();

    // With tail lines present, the second entry (i == 1) uses tail2 when it is given; otherwise t3
    // is used.
    if(table_tail_linenum[i] > 0) {
     if((i == 1) && (tail2 != "")) a1.Append(get_fromfile(hmldir + tail2));
     else a1.Append(get_fromfile(hmldir + "t3"));

     if(auto_search[7].ToString() == "1") {
      string ss7 = find_xmlxx_stringbuilder(a1, "RowAddr=\"");
      if(ss7 != "") {
       try {
        List<string> hct_list = new List<string>();
        int tpi = int.Parse(ss7.Replace('"', 'レ').Split('レ')[1]);
        // Renumbering goes through temporary tokens first. Example: with source 5 and 6 becoming 6
        // and 7, direct replacement would turn 5 into 6 and then both into 7.
        for(int tt = 0; tt < table_tail_linenum[i]; tt++) {
         string ctt = "へ" + conv_2num(tt);
         a1.Replace("RowAddr=\"" + tpi.ToString() + "\"", ctt);
         hct_list.Add(ctt);
         tpi++;
        }

        for(int tt = 0; tt < table_tail_linenum[i]; tt++) {
         a1.Replace(hct_list[tt], "RowAddr=\"" + rowad.ToString() + "\"");
         rowad++;
        }
       } catch {
        a1.Replace(ss7, "RowAddr=\"" + rowad.ToString() + "\"");
        rowad++;
       }
      }
     } else { //정해진 순서로 번호를 고침
      for(int tt = 0; tt < table_tail_linenum[i]; tt++) {
       a1.Replace("RowAddr=\"5\"", "RowAddr=\"" + rowad.ToString() + "\"");
       a1.Replace("ム로에" + tt.ToString(), rowad.ToString());
       rowad++;
      }
     }

     if((replace_tabletail != null) && (replace_tabletail.Count > i)) {
      foreach(string sl in replace_tabletail[i]) {
       string[] f = sl.Split('ヲ');
       if(f.Length >= 2) {
        a1.Replace(get_text(f[0]), get_text(f[1]).Replace(enter, ste));
       }
      }
     }

     if(nonumber[2].ToString() == "1") {
      int cureaf = 0;
      for(int j = 0; j < a1.Length; j++) {
       if(a1[j].ToString() == "レ") {
        a1.Replace("レ", get_text(nae_tabletail[i][cureaf]).Replace(enter, ste), j, 1);
        cureaf++;
       }
      }
     } else if((nae_tabletail != null) && (nae_tabletail.Count > i)) {
      for(int j = nae_tabletail[i].Count-1; j>=0; j--) {
       a1.Replace("レ" + j.ToString(), get_text(nae_tabletail[i][j]).Replace(enter, ste));
      }
     }

     if(hakgi != "") a1.Replace("○학기", hakgi + "학기");
     // The hours placeholder receives the number of rows of the entry.
     a1.Replace("○시간", nae_0.Count.ToString() + "시간");
    } else a1.Append("</TABLE>");

    aa.Append(a1); a1.Clear();
   }

   aa.Append(get_fromfile(hmldir + "b"));

   // An empty name after fix_hwpfilename becomes a default name; names not passing the ".hwp"
   // ending check get ".hwp" appended.
   savefilename = fix_hwpfilename(savefilename);
   if(savefilename == "") savefilename = "한글변환파일.hwp";
   else if((savefilename.Length > 5) && (savefilename.Substring(savefilename.Length - 4) == ".hwp")) {
   } else savefilename = savefilename + ".hwp";

   // The path is relative, so the file lands in the hwp folder under the current working
   // directory.
   string ssssa = @"hwp\" + savefilename;
   StreamWriter cre = new StreamWriter(ssssa);
   cre.Write(aa);
   cre.Close();

   Cursor.Current = Cursors.Default;
   // Process.Start on the file path opens it with the program associated with its extension.
   if(ee_hwpopen) System.Diagnostics.Process.Start(ssssa);
  }

  /// <summary>
  /// Turns "a.b.c~d.e.f" into "(b~e)", and into "(b.~e.)" when the input ends with a period. Any
  /// input that does not split this way is returned unchanged.
  /// </summary>
  private string fix_gigan_day(string gg) {
   try {
    string[] ayr = gg.Split('~');
    string f1 = ayr[0].Split('.')[1].Trim();
    string f2 = ayr[1].Split('.')[1].Trim();
    if(gg[gg.Length - 1].ToString() == ".") return "(" + f1 + ".~" + f2 + ".)";
    else return "(" + f1 + "~" + f2 + ")";
   } catch {
    return gg;
   }
  }

  /// <summary>
  /// Expands known short subject names; any other value is returned as is.
  /// </summary>
  private string fix_subjtitle(string s) {
   if(s == "창체") return "창의적 체험활동";
   else if(s == "통합") return "통합교과";
   else if(s == "바생") return "바른 생활";
   else if(s == "슬생") return "슬기로운 생활";
   else if(s == "즐생") return "즐거운 생활";
   return s;
  }

  //학기별시수 정리
  private string get_hakgisisu(string syear, string sub, OleDbConnection Connsj) { //통합
   // For this subject, rows with a non-empty sgno are counted by their ayoung value, then every
   // row of table 행 is added to the matching count.
   if(sub == "통") {
    int[] sbh = { 0, 0, 0 };   //sbh = barun, seulgi, jeulgi
    OleDbCommand comsj_s = new OleDbCommand("Select ayoung, sgno From " + sub, Connsj);
    OleDbDataReader dr_s = comsj_s.ExecuteReader();
    while(dr_s.Read()) {
     if(dr_s[1].ToString() != "") {
      string tmp1 = dr_s[0].ToString();
      if(tmp1 == "바") sbh[0] = sbh[0] + 1;
      else if(tmp1 == "슬") sbh[1] = sbh[1] + 1;
      else if(tmp1 == "즐") sbh[2] = sbh[2] + 1;
     }
    }
    dr_s.Close();

    OleDbCommand comsj_h = new OleDbCommand("Select subj From 행", Connsj);
    dr_s = comsj_h.ExecuteReader();
    while(dr_s.Read()) {
     string tmp1 = dr_s[0].ToString();
     if(tmp1 == "바") sbh[0] = sbh[0] + 1;
     else if(tmp1 == "슬") sbh[1] = sbh[1] + 1;
     else if(tmp1 == "즐") sbh[2] = sbh[2] + 1;
    }
    dr_s.Close();
    return "바생(" + sbh[0] + "시간)  슬생(" + sbh[1] + "시간)  즐생(" + sbh[2] + "시간)";
   } else if(sub == "창") { int[] sbh = { 0, 0, 0, 0, 0 };   //sbh = jaeja, dong, bong, jin
    OleDbCommand comsj_s = new OleDbCommand("Select sgs, sgno From " + sub, Connsj);
    OleDbDataReader dr_s = comsj_s.ExecuteReader();
    while(dr_s.Read()) {
     if(dr_s[1].ToString() != "") {
      try {
       char tmpdc = dr_s[0].ToString()[0];
       string tmp1 = tmpdc.ToString();
       if(tmp1 == "자") sbh[0] = sbh[0] + 1;
       else if(tmp1 == "동") sbh[1] = sbh[1] + 1;
       else if(tmp1 == "봉") sbh[2] = sbh[2] + 1;
       else if(tmp1 == "진") sbh[3] = sbh[3] + 1;
      } catch { }
     }
    }
    dr_s.Close();

    OleDbCommand comsj_h = new OleDbCommand("Select subj From 행", Connsj);
    dr_s = comsj_h.ExecuteReader();
    while(dr_s.Read()) {
     string tmp1 = dr_s[0].ToString();
     if(tmp1 == "자") sbh[0] = sbh[0] + 1;
     else if(tmp1 == "동") sbh[1] = sbh[1] + 1;
     else if(tmp1 == "봉") sbh[2] = sbh[2] + 1;
     else if(tmp1 == "진") sbh[3] = sbh[3] + 1;
    }
    dr_s.Close();
    if((syear == "1") || (syear == "2") || (syear == "3") || (syear == "4")) {
     return "자율⋅자치(" + sbh[0] + "시간)  동아리(" + sbh[1] + "시간)  진로(" + sbh[3] + "시간)";
    } else return "자율(" + sbh[0] + "시간)  동아리(" + sbh[1] + "시간)  봉사(" + sbh[2] + "시간)  진로(" + sbh[3] + "시간)";
   } else {
    int cnt = 0;
    // The table name comes from sub with closing brackets removed; the 행 count is filtered by a
    // parameter. The result is the sum of both counts.
    OleDbCommand comsj_s = new OleDbCommand("Select ayoung, sgno From [" + (sub ?? "").Replace("]", "") + "]", Connsj);
    OleDbDataReader dr_s = comsj_s.ExecuteReader();
    while(dr_s.Read()) {
     if(dr_s[1].ToString() != "") {
      cnt++;
     }
    }
    dr_s.Close();

    OleDbCommand comsj_h = new OleDbCommand("Select subj From 행 where subj = ?", Connsj);
    comsj_h.Parameters.AddWithValue("@subj", (object)sub ?? DBNull.Value);
    dr_s = comsj_h.ExecuteReader();
    while(dr_s.Read()) {
     cnt++;
    }
    dr_s.Close();
    return cnt + "시간";
   }
  }

  /// <summary>
  /// Example: ["3","4","5"] with "12" gives "(3-5/12)", a single item gives "(3/12)", an empty c2
  /// drops the slash, and an empty list gives "".
  /// </summary>
  private string get_danchasi(List<string> c1, string c2) {
   string c3 = "";
   if(c1.Count == 0) return "";
   else if(c1.Count == 1) c3 = c1[0] + "/" + c2;
   else c3 = c1[0] + "-" + c1[c1.Count - 1] + "/" + c2;
   return "(" + c3.TrimEnd('/') + ")";
  }

  /// <summary>
  /// Example: "レ1レ2レ3ヲヲレ7" gives "1-3/" plus c2[0], then "", then "7/" plus c2[2]. When c2 has no
  /// item at that index, the suffix is left off.
  /// </summary>
  private List<string> get_danchasis(string c1, List<string> c2) {
   List<string> cs = new List<string>();
   string[] cc = c1.Split('ヲ');
   for(int x = 0; x < cc.Length; x++) {
    cc[x] = cc[x].Trim('レ');
    if(cc[x] == "") cs.Add("");
    else {
     string[] aaac1 = cc[x].Split('レ');
     if(aaac1.Length == 1) {
      try {
       cs.Add(aaac1[0] + "/" + c2[x]);

      } catch { cs.Add(aaac1[0]); }
     } else {
      try {
       cs.Add(aaac1[0] + "-" + aaac1[aaac1.Length - 1] + "/" + c2[x]);
      } catch { cs.Add(aaac1[0] + "-" + aaac1[aaac1.Length - 1]); }
     }
    }
   }
   return cs;
  }

  /// <summary>
  /// pagehap_make receives the result list and the pending text for each page. Any text still
  /// pending is added at the end, and non-empty items are joined with CRLF, with trailing
  /// line-break characters removed.
  /// </summary>
  private string get_happage(string sub, List<string> plist) {
   List<string> mlist = new List<string>();
   string pgn = "";
   foreach(string p in plist) {
    pgn = pagehap_make(mlist, pgn, p);
   }
   if(pgn != "") mlist.Add(pgn);
   string rmlist = "";
   foreach(string m in mlist) {
    if(m != "") rmlist = rmlist + m + "\r\n";
   }
   rmlist = rmlist.TrimEnd('\n').TrimEnd('\r');
   return rmlist;
  }
 }
}
