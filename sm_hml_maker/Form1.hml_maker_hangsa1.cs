/*
 * Builds one word-processor XML document from template fragments and row data, and saves it as a
 * .hwp file under the hwp folder. hml_maker_hangsa1 reads the page head, table head, row, cell and
 * tail fragments from a template folder. For each table in nae it then appends a head, one block
 * per data row and a tail, filling marker characters with text, style numbers, spans, row
 * addresses and heights. Data text goes through get_text, and its line-break token is turned into
 * paragraph markup before it lands in a fragment. Text moves through StringBuilders from cell to
 * row to table body to page, and the cell, row and body buffers are emptied after each hand-off.
 * get_yearoo turns a comma list of numbers into a six-cell 'も'-separated string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Each element of nae is one table, and each string in it is one data row whose cells are
        /// split on 'も'. The other per-table lists (heads, tails, replacements, style lists,
        /// table_tail_linenum, endCol_Addr) are indexed by the same table number. auto_search is
        /// read at positions 0 through 7 and nonumber at positions 0 through 2, so both must be at
        /// least that long. A '1' at a position switches that step from fixed template values to
        /// searching or to sequential filling. table_tail_linenum needs an entry for every table.
        /// </summary>
        void hml_maker_hangsa1(
            string pjj,
            List<List<string>> nae, 
            List<List<string>> nae_tablehead, 
            List<List<string>> nae_tabletail, 
            List<List<string>> nae_replace,
            List<List<string>> replace_tablehead,
            List<List<string>> replace_tabletail,
            string savefilename, 
            List<int> hapcolum_idx_list,
            bool adj_height, 
            bool garo, 
            bool breakpage, 
            string nonumber,
            int dellhap_num, 
            string auto_search, 
            int rowaddr_st_idx, 
            List<int> table_tail_linenum,
            string tail2,
            List<List<string>> cellborderfill_list,
            List<List<string>> charshape_list,
            List<string> replace_pagehead,
            bool cellmust,
            List<string> cellfile_list,
            int line_height,
            int table_max_height,
            int[] extra_lines,
            bool t2is,
            int onerow_num,
            string hakgi,
            string hakyun,
            string hakyundo,
            string aban,
            string dataload_path,
            string linechangeb,
            List<List<string>> rownae_replace,
            List<string> endCol_Addr,
            List<List<string>> parashape_list,
            int maxlineheight,
            bool apply_userfont,
            List<string> linechange_list,
            List<string> replace_pagetail            
        )
        {
            // The wait cursor stays while the document is built and is set back to the default
            // just before the optional open at the end.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            // The value "a" for hakyun, hakyundo or aban means the value is read from an ini file.
            // hakyun and aban come from usd.ini and hakyundo from inis.ini, in the current folder
            // when dataload_path is empty and in the dataload_path subfolder otherwise.
            if (hakyun == "a")
            {
                if (dataload_path == "")
                {
                    hakyun = inicls.IniControl.getIni('.'+"\\usd.ini", "login", "ayear");
                }
                else
                {
                    hakyun = inicls.IniControl.getIni('.' + "\\"+ dataload_path + "\\usd.ini", "login", "ayear");
                }
            }
            if (hakyundo == "a")
            {
                if (dataload_path == "")
                {
                    hakyundo = inicls.IniControl.getIni('.' + "\\inis.ini", "ayear", "ayear");
                }
                else
                {
                    hakyundo = inicls.IniControl.getIni('.' + "\\" + dataload_path + "\\inis.ini", "ayear", "ayear");
                }
            }
            if (aban == "a")
            {
                if (dataload_path == "")
                {
                    aban = inicls.IniControl.getIni('.' + "\\usd.ini", "login", "aban");
                }
                else
                {
                    aban = inicls.IniControl.getIni('.' + "\\" + dataload_path + "\\usd.ini", "login", "aban");
                }
            }
            
            // Templates come from dbpath_hml plus pjj. garo switches to the g subfolder, and the
            // same flag later picks the smaller default table height.
            string ppath = dbpath_hml + pjj + "\\";
            if (garo)
            {
                ppath = dbpath_hml + pjj + "\\g\\";
            }
            // This markup goes between consecutive tables. With breakpage it closes the current
            // paragraph and opens one with PageBreak="true", so each later table starts a new
            // page; without it an empty paragraph is inserted instead.
            string textbreakpage = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            if (breakpage == false)
            {
                textbreakpage = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            }
            // linechangeb0 is the token in data text that marks a line break, CRLF by default.
            // linechangeb1 replaces that token in head, body and page text: it ends the current
            // CHAR, TEXT and P elements and opens a new paragraph with ParaShape 1 and CharShape
            // 3, so one value can span several paragraphs.
            string linechangeb0 = "\r\n";
            string linechangeb1 = "</CHAR></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"3\"><CHAR>";
            // linechangeb2 is used only for replace_tabletail values, which gives tail text
            // ParaShape 4 and CharShape 4.
            string linechangeb2 = "</CHAR></TEXT></P><P ParaShape=\"4\" Style=\"0\"><TEXT CharShape=\"4\"><CHAR>";   
            
            // linechangeb is split on '_'. One part replaces the token itself. Two parts set the
            // ParaShape and CharShape of linechangeb1, and the token stays CRLF. Three or more
            // parts also take the token from the third part, so with "5_7_|" a '|' in data becomes
            // a paragraph with ParaShape 5 and CharShape 7.
            if (linechangeb != "")
            {
                string[] rrll = linechangeb.Split('_');
                if (rrll.Length == 1)
                {
                    linechangeb0 = linechangeb;
                }
                if (rrll.Length >= 2)
                {
                    linechangeb1 = "</CHAR></TEXT></P><P ParaShape=\"" + rrll[0] + "\" Style=\"0\"><TEXT CharShape=\"" + rrll[1] + "\"><CHAR>";
                }
                if (rrll.Length >= 3)
                {
                    linechangeb0 = rrll[2];
                }
            }



            // These are per-column overrides of the line-break markup, each written as
            // "column_parashape_charshape". ilist and slist stay in step, so a column's position
            // in ilist gives its markup in slist. Entries with fewer than three parts are skipped,
            // and a non-numeric column throws from int.Parse. The overrides are consulted only
            // when rows are built cell by cell.
            List<int> ilist = new List<int>();
            List<string> slist = new List<string>();
            if (linechange_list!=null)
            {
                if (linechange_list.Count > 0)
                {
                    foreach (string re in linechange_list)
                    {
                        string[] jmw = re.Split('_');
                        if (jmw.Length >= 3)
                        {
                            ilist.Add(int.Parse(jmw[0]));
                            slist.Add("</CHAR></TEXT></P><P ParaShape=\"" + jmw[1] + "\" Style=\"0\"><TEXT CharShape=\"" + jmw[2] + "\"><CHAR>");
                        }
                    }
                }
            }
            
            // sb holds the whole output, hangbuf the current table head, row or tail, and hangbuf2
            // one cell. sbRowHeight gathers the body rows of one table, so hidden-row markers and
            // nae_replace touch only the body.
            StringBuilder sb = new StringBuilder(1000000);
            StringBuilder hangbuf = new StringBuilder(100000);
            StringBuilder hangbuf2 = new StringBuilder(10000);
            StringBuilder sbRowHeight = new StringBuilder(50000);
            // t0 is the table head fragment and t1 the row fragment. t2 is read only when t2is is
            // set, and it serves as the row fragment for every data row after the first.
            string text00 = get_fromfile(ppath + "t0");
            string text11 = get_fromfile(ppath + "t1");
            string text22 = "";
            if (t2is)
            {
                text22 = get_fromfile(ppath + "t2");
            }
            // Rows are built cell by cell when cellmust is set or merge columns are given. Given
            // cellfile_list entries are file paths, and their contents fill cellfile_mtextlist in
            // the same order. Otherwise cellfile_list is replaced by get_celllist of the t2 or t1
            // fragment, and cellfile_mtextlist stays empty so the cell loop uses those entries as
            // markup directly.
            List<string> cellfile_mtextlist = new List<string>();
            if (cellmust || hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
            {
                if (cellfile_list != null && cellfile_list.Count > 0)
                {
                    for (int i = 0; i < cellfile_list.Count; i++)
                    {
                        cellfile_mtextlist.Add(get_fromfile(cellfile_list[i]));
                    }
                }
                else
                {
                    if (t2is)
                    {
                        cellfile_list = get_celllist(text22);
                    }
                    else
                    {
                        cellfile_list = get_celllist(text11);
                    }
                }
            }
            // The page head fragment a starts the output. Each replace_pagehead entry is
            // "searchヲvalue". The search text is used as written, while the value goes through
            // get_text and line-break conversion. Because sb holds only the head at this point,
            // only the head is affected.
            sb.Append(get_fromfile(ppath + "a"));
            if (replace_pagehead != null && replace_pagehead.Count > 0)
            {
                foreach (string gj in replace_pagehead)
                {
                    string[] wh = gj.Split('ヲ');
                    if (wh.Length >= 2)
                    {
                        sb.Replace(wh[0], get_text(wh[1]).Replace(linechangeb0, linechangeb1));                        
                    }
                }
            }

            // The gfont setting is split on 'ロ' and needs at least seven parts. Parts 0 to 3
            // replace the face names with ids 2, 1, 3 and 0, part 4 is not read, and parts 5 and 6
            // replace two FaceColor values.
            if (apply_userfont)
            {
                string usedfont;
                if (dataload_path == "")
                {
                    usedfont = inicls.IniControl.getIni('.' + "\\printhml.ini", "gyangsic", "gfont");
                }
                else
                {
                    usedfont = inicls.IniControl.getIni('.' + "\\" + dataload_path + "\\printhml.ini", "gyangsic", "gfont");
                }                
                string[] uu = usedfont.Split('ロ');
                if (uu.Length >= 7)
                {
                    sb.Replace("Id=\"2\" Name=\"맑은 고딕\"", "Id=\"2\" Name=\"" + uu[0] + "\"");
                    sb.Replace("Id=\"1\" Name=\"돋움\"", "Id=\"1\" Name=\"" + uu[1] + "\"");
                    sb.Replace("Id=\"3\" Name=\"바탕\"", "Id=\"3\" Name=\"" + uu[2] + "\"");
                    sb.Replace("Id=\"0\" Name=\"굴림\"", "Id=\"0\" Name=\"" + uu[3] + "\"");
                    // The colours go through temporary markers first. If part 5 were "15987699",
                    // replacing directly would turn the first colour into the second search text,
                    // and both would end up as part 6.
                    sb.Replace("FaceColor=\"15198183\"", "レf배경색1レ");
                    sb.Replace("FaceColor=\"15987699\"", "レf배경색2レ");
                    
                    sb.Replace("レf배경색1レ", "FaceColor=\"" + uu[5] + "\"");
                    sb.Replace("レf배경색2レ", "FaceColor=\"" + uu[6] + "\"");
                }
            }
            // One pass runs per table, and gag is that table's list of data rows.
            for (int i = 0; i < nae.Count; i++)
            {
                // The separator goes before every table except the first, so nothing follows the
                // last table.
                if (i > 0)
                {
                    sb.Append(textbreakpage);
                }
                List<string> gag = nae[i];
                // kk is the total row count of the table: head rows (rowaddr_st_idx), plus tail
                // rows, plus onerow_num rows per data row. With rowaddr_st_idx 2, one tail row, 10
                // data rows and onerow_num 1, kk is 13.
                int kk = rowaddr_st_idx + table_tail_linenum[i] + gag.Count * onerow_num;
                // 1366 is the row height left in place when adj_height is off. It matches the
                // fixed Height value searched for in row and cell fragments.
                int lineheightt = 1366;
                // Height fitting spreads the unused table height over all lines. With 20 lines,
                // line_height 1366 and the default 62000, ar is 27320 and the slack ga is 34680.
                // That gives rg 1734 and lineheightt 3100, which the default cap then lowers to
                // 2600. When the slack is 10 or less, the base line_height is used unchanged.
                if (adj_height && gag.Count > 0)
                {
                    if (line_height == 0)
                    {
                        line_height = lineheightt;
                    }
                    // When extra_lines has an entry for this table, it adds lines the table holds
                    // beyond its data rows.
                    int kan = gag.Count;
                    if (extra_lines != null && extra_lines.Length > i)
                    {
                        kan += extra_lines[i];
                    }
                    // The defaults are 38000 for garo and 62000 otherwise. table_max_height,
                    // line_height and maxlineheight are parameters, so a default set here stays in
                    // force for the following tables.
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
                    int ar = kan * line_height;
                    int ga = table_max_height - ar;
                    if (ga > 10)
                    {
                        // Integer division drops the remainder, so the rows may total slightly
                        // less than table_max_height.
                        int rg = ga / kan;
                        lineheightt = line_height + rg;
                    }
                    else if (line_height != 0)
                    {
                        lineheightt = line_height;
                    }
                    else if (ga < -10)
                    {
                        lineheightt = line_height + 400;
                    }

                    // A cap of zero or less becomes 2600, and the computed height never exceeds
                    // the cap.
                    if (maxlineheight <= 0)
                    {
                        maxlineheight = 2600;
                    }

                    if (lineheightt > maxlineheight)
                    {
                        lineheightt = maxlineheight;
                    }
                }
                // This is the merge pass over the columns in hapcolum_idx_list. For a run of equal
                // values in one column, skip2str gets "startrow_column" and skip2num gets the
                // run's span at the same position. doit gets "row_column" for each later row in
                // the run, and those cells are left out. With values A, A, B and onerow_num 1,
                // doit gets "1_c", skip2str gets "0_c" and skip2num gets 2.
                List<string> skip2str = new List<string>();
                List<int> skip2num = new List<int>();
                List<string> doit = new List<string>();
                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                {
                    for (int t = 0; t < hapcolum_idx_list.Count; t++)
                    {
                        int wq = -1;
                        int span_num = onerow_num;
                        // The sentinel makes the first row open a run, because no comparison with
                        // a real previous value has happened yet.
                        string prev_value = "はzzz";
                        int dddd = hapcolum_idx_list[t];
                        for (int ff = 0; ff < gag.Count; ff++)
                        {
                            // The column index is applied to the 'も' split of the row, so every
                            // row needs at least dddd+1 cells. The same index is later matched
                            // against the cell template index.
                            string tttt = gag[ff].Split('も')[dddd];

                            if (prev_value == tttt)
                            {
                                span_num += onerow_num;
                                doit.Add(ff.ToString() + "_" + dddd.ToString());
                            }
                            else
                            {
                                // A run is recorded only when it spans more than one record;
                                // single rows keep the default span.
                                if (prev_value != "はzzz" && span_num != onerow_num)
                                {
                                    skip2str.Add(wq.ToString() + "_" + dddd.ToString());
                                    skip2num.Add(span_num);
                                }
                                wq = ff;
                                span_num = onerow_num;
                                prev_value = tttt;
                            }
                        }
                        // The last run is flushed after the loop, because no changed value follows
                        // it.
                        if (prev_value != "はzzz" && span_num != onerow_num)
                        {
                            skip2str.Add(wq.ToString() + "_" + dddd.ToString());
                            skip2num.Add(span_num);
                        }
                    }
                }

                // The head fragment goes into the emptied hangbuf. replace_tablehead[i] entries
                // are "searchヲvalue" pairs, and both sides pass through get_text.
                hangbuf.Append(text00);
                if (replace_tablehead != null && replace_tablehead.Count > i)
                {
                    foreach (string fu in replace_tablehead[i])
                    {
                        string[] wh = fu.Split('ヲ');
                        if (wh.Length >= 2)
                        {
                            hangbuf.Replace(get_text(wh[0]), get_text(wh[1]).Replace(linechangeb0, linechangeb1));
                        }
                    }
                }
                {
                    //자동찾금
                    {
                        {
                            {
                                {
                                    {
                                        // With auto_search[2] set, the first RowCount attribute
                                        // found by find_xmlxx_stringbuilder is replaced whole, and
                                        // an empty result leaves the head unchanged. Otherwise the
                                        // fixed template text RowCount="6" and the ム로카 marker are
                                        // replaced.
                                        if (auto_search[2] == '1')
                                        {
                                            string patt = find_xmlxx_stringbuilder(hangbuf, "RowCount=\"");
                                            if (patt != "")
                                            {
                                                hangbuf.Replace(patt, "RowCount=\"" + kk.ToString() + "\"");
                                            }
                                        }
                                        else
                                        {
                                            hangbuf.Replace("RowCount=\"6\"", "RowCount=\"" + kk.ToString() + "\"");
                                            hangbuf.Replace("ム로카", kk.ToString());
                                        }
                                        // Row addresses are zero-based, so the last row is kk - 1;
                                        // for kk 13, EndRowAddr becomes 12.
                                        int kktr = kk - 1;

                                        if (auto_search[3] == '1')
                                        {
                                            string patt = find_xmlxx_stringbuilder(hangbuf, "EndRowAddr=\"");
                                            if (patt != "")
                                            {
                                                hangbuf.Replace(patt, "EndRowAddr=\"" + kktr.ToString() + "\"");
                                            }
                                        }
                                        else
                                        {
                                            hangbuf.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + kktr.ToString() + "\"");
                                            hangbuf.Replace("ム셀존로", kktr.ToString());
                                        }


                                        // EndColAddr is set only for tables without tail rows, and
                                        // only when endCol_Addr is given. It follows
                                        // auto_search[3], the same flag as EndRowAddr.
                                        if (table_tail_linenum[i] == 0 && endCol_Addr!=null)
                                        {
                                            if (auto_search[3] == '1')
                                            {
                                                string patt = find_xmlxx_stringbuilder(hangbuf, "EndColAddr=\"");
                                                if (patt != "")
                                                {
                                                    hangbuf.Replace(patt, "EndColAddr=\"" + endCol_Addr[i] + "\"");
                                                }
                                            }
                                            else
                                            {
                                                hangbuf.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[i] + "\"");
                                                hangbuf.Replace("ム셀존콜", endCol_Addr[i]);
                                            }
                                        }

                                        {
                                            // With nonumber[0] set, each bare レ in the head is
                                            // filled in order from nae_tablehead[i]. Replace with
                                            // a start index and a count of 1 changes only that
                                            // occurrence. nae_tablehead must then exist and hold
                                            // at least as many values as there are marks.
                                            if (nonumber[0] == '1')
                                            {
                                                int lk = 0;
                                                for (int ear = 0; ear < hangbuf.Length; ear++)
                                                {
                                                    if (hangbuf[ear] == 'レ')
                                                    {
                                                        hangbuf.Replace("レ", get_text(nae_tablehead[i][lk]).Replace(linechangeb0, linechangeb1), ear, 1);
                                                        lk++;
                                                    }
                                                }
                                            }
                                            else if (nae_tablehead != null && nae_tablehead.Count > i)
                                            {
                                                // Numbered head markers are filled from the highest
                                                // index down. With 12 values, filling レ1 first would
                                                // also change the start of レ10 and レ11.
                                                for (int u = nae_tablehead[i].Count - 1; u >= 0; u--)
                                                {
                                                    hangbuf.Replace("レ" + u.ToString(), get_text(nae_tablehead[i][u]).Replace(linechangeb0, linechangeb1));
                                                }
                                            }
                                            // The placeholders built on ○ are filled from
                                            // hakyundo, hakyun and aban. The one paired with hakgi
                                            // is left as it is when hakgi is empty.
                                            hangbuf.Replace("20○○", hakyundo);
                                            hangbuf.Replace("○학년", hakyun + "학년");
                                            hangbuf.Replace("○반", aban + "반");
                                            if (hakgi != "")
                                            {
                                                hangbuf.Replace("○학기", hakgi + "학기");
                                            }
                                            // The finished head moves to sb, and hangbuf is
                                            // emptied for the body rows.
                                            sb.Append(hangbuf);
                                            hangbuf.Clear();
                                        }
                                        // rowidx is the next row address to assign, and it carries
                                        // on through the body and into the tail. rownoline lists
                                        // the addresses the t1 fragment carries, and rowyesline
                                        // lists those of t2, one record further on. With
                                        // rowaddr_st_idx 2 and onerow_num 2, they are 2, 3 and 4,
                                        // 5.
                                        int rowidx = rowaddr_st_idx;
                                        List<int> rownoline = new List<int>();
                                        List<int> rowyesline = new List<int>();
                                        for (int i1 = 0; i1 < onerow_num; i1++)
                                        {
                                            rownoline.Add(i1 + rowaddr_st_idx);
                                            rowyesline.Add(i1 + rowaddr_st_idx + onerow_num);
                                        }
                                        // The first data row uses the t1 fragment and its
                                        // addresses. Later rows switch to t2 only when t2is is
                                        // set.
                                        for (int i2 = 0; i2 < gag.Count; i2++)
                                        {
                                            List<int> rownolinew = rownoline;
                                            string ppath1 = text11;
                                            if (t2is && i2 != 0)
                                            {
                                                ppath1 = text22;
                                                rownolinew = rowyesline;
                                            }
                                            // Cell-by-cell mode assembles a ROW element from one
                                            // template per cell, which is what allows spans and
                                            // per-cell styles.
                                            if (cellmust || hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                                            {
                                                hangbuf.Append("<ROW>");
                                                string[] ssgg = gag[i2].Split('も');
                                                string[] eeb = null;
                                                string[] eec = null;
                                                string[] para = null;
                                                // Per-row style lists are used only when they have
                                                // one entry per table and at least as many rows as
                                                // gag. Each row string holds one value per cell,
                                                // split on 'も'.
                                                if (cellborderfill_list != null && cellborderfill_list.Count == nae.Count && cellborderfill_list[i].Count >= gag.Count)
                                                {
                                                    eeb = cellborderfill_list[i][i2].Split('も');
                                                }
                                                if (charshape_list != null && charshape_list.Count == nae.Count && charshape_list[i].Count >= gag.Count)
                                                {
                                                    eec = charshape_list[i][i2].Split('も');
                                                }
                                                if (parashape_list != null && parashape_list.Count == nae.Count && parashape_list[i].Count >= gag.Count)
                                                {
                                                    para = parashape_list[i][i2].Split('も');
                                                }
                                                // The loop runs over cell templates, not data cells,
                                                // so a row with fewer values leaves the extra cells'
                                                // text markers in place.
                                                for (int i3 = 0; i3 < cellfile_list.Count;i3++)
                                                {
                                                    string rr = conv_2num(i3);
                                                    int ggg = onerow_num;
                                                    // lp is the "row_column" key built in the merge
                                                    // pass. A cell listed in doit appends nothing,
                                                    // because hangbuf2 is still empty when it is added
                                                    // to the row. The first cell of a run gets its
                                                    // stored span.
                                                    string lp = i2.ToString() + "_" + i3.ToString();
                                                    if (doit.IndexOf(lp) == -1)
                                                    {
                                                        int skip2_idx = skip2str.IndexOf(lp);
                                                        if (skip2_idx != -1)
                                                        {
                                                            ggg = skip2num[skip2_idx];
                                                        }
                                                        // Loaded file contents are used when present;
                                                        // otherwise the cellfile_list entries are taken as
                                                        // markup.
                                                        hangbuf2.Append(cellfile_mtextlist.Count > 0 ? cellfile_mtextlist[i3] : cellfile_list[i3]);

                                                        // The span is onerow_num for a normal cell and the
                                                        // run length for the first cell of a merge.
                                                        // auto_search[5] chooses between searching for the
                                                        // RowSpan attribute and replacing the fixed
                                                        // RowSpan="1" text and the ム로스 marker.
                                                        if (auto_search[5] == '1')
                                                        {
                                                            string patt = find_xmlxx_stringbuilder(hangbuf2, "RowSpan=\"");
                                                            if (patt != "")
                                                            {
                                                                hangbuf2.Replace(patt, "RowSpan=\"" + ggg.ToString() + "\"");
                                                            }
                                                        }
                                                        else
                                                        {
                                                            hangbuf2.Replace("RowSpan=\"1\"", "RowSpan=\"" + ggg.ToString() + "\"");
                                                            hangbuf2.Replace("ム로스", ggg.ToString());
                                                        }

                                                        // Height is set the same way, chosen by
                                                        // auto_search[4]. Either the attribute is searched
                                                        // for, or the fixed 1366 value and the ム높이 marker
                                                        // are replaced.
                                                        if (adj_height)
                                                        {
                                                            if (auto_search[4] == '1')
                                                            {
                                                                string patt = find_xmlxx_stringbuilder(hangbuf2, "Height=\"");
                                                                if (patt != "")
                                                                {
                                                                    hangbuf2.Replace(patt, "Height=\"" + lineheightt.ToString() + "\"");
                                                                }
                                                            }
                                                            else
                                                            {
                                                                hangbuf2.Replace("Height=\"1366\"", "Height=\"" + lineheightt.ToString() + "\"");
                                                                hangbuf2.Replace("ム높이", lineheightt.ToString());
                                                            }
                                                        }
                                                        // A non-empty border-fill value replaces the
                                                        // attribute, searched for when auto_search[0] is
                                                        // set, and the コ marker. An empty value only fills
                                                        // the コ marker, with the default 2.
                                                        if (eeb != null)
                                                        {
                                                            if (eeb.Length > i3)
                                                            {
                                                                string syu = eeb[i3];
                                                                if (syu != "")
                                                                {
                                                                    if (auto_search[0] == '1')
                                                                    {
                                                                        string patt = find_xmlxx_stringbuilder(hangbuf2, "<CELL BorderFill=\"");
                                                                        if (patt != "")
                                                                        {
                                                                            hangbuf2.Replace(patt, "<CELL BorderFill=\"" + syu + "\"");
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        hangbuf2.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + syu + "\"");
                                                                        hangbuf2.Replace("コ" + rr, syu);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    hangbuf2.Replace("コ" + rr, "2");
                                                                }
                                                            }
                                                        }
                                                        // Char shape follows the same pattern, using
                                                        // auto_search[1] and the default 3.
                                                        if (eec != null)
                                                        {
                                                            if (eec.Length > i3)
                                                            {
                                                                string lil = eec[i3];
                                                                if (lil != "")
                                                                {
                                                                    if (auto_search[1] == '1')
                                                                    {
                                                                        string patt = find_xmlxx_stringbuilder(hangbuf2, "<TEXT CharShape=\"");
                                                                        if (patt != "")
                                                                        {
                                                                            hangbuf2.Replace(patt, "<TEXT CharShape=\"" + lil + "\"");
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        hangbuf2.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + lil + "\"");
                                                                        hangbuf2.Replace("よ" + rr, lil);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    hangbuf2.Replace("よ" + rr, "3");
                                                                }
                                                            }
                                                        }
                                                        // Para shape also uses auto_search[1], so searching
                                                        // for CharShape and ParaShape is switched together;
                                                        // its default is 7.
                                                        if (para != null)
                                                        {
                                                            if (para.Length > i3)
                                                            {
                                                                string lil = para[i3];
                                                                if (lil != "")
                                                                {
                                                                    if (auto_search[1] == '1')
                                                                    {
                                                                        string patt = find_xmlxx_stringbuilder(hangbuf2, "<P ParaShape=\"");
                                                                        if (patt != "")
                                                                        {
                                                                            hangbuf2.Replace(patt, "<P ParaShape=\"" + lil + "\"");
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        hangbuf2.Replace("<P ParaShape=\"7\"", "<P ParaShape=\"" + lil + "\"");
                                                                        hangbuf2.Replace("ろ" + rr, lil);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    hangbuf2.Replace("ろ" + rr, "7");
                                                                }
                                                            }
                                                        }
                                                        {
                                                            // Text is filled only when the row has a value for
                                                            // this cell and the whole row string is not exactly
                                                            // "ロ". A column listed in ilist gets its own
                                                            // line-break markup from slist instead of
                                                            // linechangeb1.
                                                            if (ssgg.Length > i3 && gag[i2] != "ロ")
                                                            {
                                                                int dd = ilist.IndexOf(i3);
                                                                // With nonumber[1] set, every bare レ in the cell
                                                                // gets the value. Otherwise the marker レ plus rr is
                                                                // filled, and while there are fewer than ten cells,
                                                                // レ plus the plain index is filled too. That limit
                                                                // keeps a single-digit index from matching the start
                                                                // of a two-digit one.
                                                                if (nonumber[1] == '1')
                                                                {
                                                                    if (dd == -1)
                                                                    {
                                                                        hangbuf2.Replace("レ", get_text(ssgg[i3]).Replace(linechangeb0, linechangeb1));
                                                                    }
                                                                    else
                                                                    {
                                                                        hangbuf2.Replace("レ", get_text(ssgg[i3]).Replace(linechangeb0, slist[dd]));
                                                                    }

                                                                }
                                                                else
                                                                {
                                                                    if (dd == -1)
                                                                    {
                                                                        hangbuf2.Replace("レ" + rr, get_text(ssgg[i3]).Replace(linechangeb0, linechangeb1));
                                                                        if (cellfile_list.Count < 10)
                                                                        {
                                                                            hangbuf2.Replace("レ" + i3.ToString(), get_text(ssgg[i3]).Replace(linechangeb0, linechangeb1));
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        hangbuf2.Replace("レ" + rr, get_text(ssgg[i3]).Replace(linechangeb0, slist[dd]));
                                                                        if (cellfile_list.Count < 10)
                                                                        {
                                                                            hangbuf2.Replace("レ" + i3.ToString(), get_text(ssgg[i3]).Replace(linechangeb0, slist[dd]));
                                                                        }
                                                                    }
                                                                }

                                                            }
                                                        }
                                                    }
                                                    {
                                                        // The cell, or nothing for a cell covered by a
                                                        // merge, is added to the row, and hangbuf2 is
                                                        // emptied for the next cell.
                                                        hangbuf.Append(hangbuf2);
                                                        hangbuf2.Clear();
                                                    }
                                                }
                                                hangbuf.Append("</ROW>");
                                            }
                                            else
                                            {
                                                int ggg = onerow_num;
                                                hangbuf.Append(ppath1);
                                                {
                                                    hangbuf.Replace("ム로스", ggg.ToString());
                                                }
                                                
                                                
                                                if (adj_height)
                                                {
                                                    if (auto_search[4] == '1')
                                                    {
                                                        string patt = find_xmlxx_stringbuilder(hangbuf, "Height=\"");
                                                        if (patt != "")
                                                        {
                                                            hangbuf.Replace(patt, "Height=\"" + lineheightt.ToString() + "\"");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        hangbuf.Replace("Height=\"1366\"", "Height=\"" + lineheightt.ToString() + "\"");
                                                        hangbuf.Replace("ム높이", lineheightt.ToString());
                                                    }
                                                }
                                                // Here the style lists are indexed by column, so
                                                // cellborderfill_list[i][i3] is one border fill per
                                                // column for the whole table. A list is used only
                                                // when it has at least as many entries as the row
                                                // has values. Empty values give the defaults 2 and
                                                // 3.
                                                string[] ssgg = gag[i2].Split('も');
                                                {
                                                    for (int i3 = 0; i3 < ssgg.Length; i3++)
                                                    {
                                                        string rr = conv_2num(i3);
                                                        if (cellborderfill_list != null && cellborderfill_list[i].Count >= ssgg.Length)
                                                        {
                                                            string syu = cellborderfill_list[i][i3];
                                                            if (syu != "")
                                                            {
                                                                hangbuf.Replace("コ" + rr, syu);
                                                            }
                                                            else
                                                            {
                                                                hangbuf.Replace("コ" + rr, "2");
                                                            }
                                                        }

                                                        if (charshape_list != null && charshape_list[i].Count >= ssgg.Length)
                                                        {
                                                            string lil = charshape_list[i][i3];
                                                            if (lil != "")
                                                            {
                                                                hangbuf.Replace("よ" + rr, lil);
                                                            }
                                                            else
                                                            {
                                                                hangbuf.Replace("よ" + rr, "3");
                                                            }
                                                        }
                                                        // Numbered text markers are filled inside the loop.
                                                        // Sequential filling runs after the loop and needs
                                                        // as many values in the row as there are bare レ
                                                        // marks.
                                                        if (nonumber[1] != '1')
                                                        {
                                                            hangbuf.Replace("レ" + rr, get_text(ssgg[i3]).Replace(linechangeb0, linechangeb1));
                                                        }
                                                        
                                                        

                                                    }
                                                    if (nonumber[1] == '1')
                                                    {
                                                        int lk = 0;
                                                        for (int ear = 0; ear < hangbuf.Length; ear++)
                                                        {
                                                            if (hangbuf[ear] == 'レ')
                                                            {
                                                                hangbuf.Replace("レ", get_text(ssgg[lk]).Replace(linechangeb0, linechangeb1), ear, 1);
                                                                lk++;
                                                            }
                                                        }
                                                    }
                                                }

                                            }



                                            // With auto_search[6] set, the first RowAddr found
                                            // gives the template's starting address, read between
                                            // the quotes. For a found text RowAddr="4", the
                                            // replace gives RowAddr=レ4レ, and its second part is 4.
                                            // Then onerow_num consecutive old addresses are moved
                                            // to rowidx onward. If the number cannot be parsed,
                                            // only the found text is replaced and one address is
                                            // used.
                                            if (auto_search[6] == '1')
                                            {
                                                string patt = find_xmlxx_stringbuilder(hangbuf, "RowAddr=\"");
                                                if (patt != "")
                                                {
                                                    try
                                                    {
                                                        int old_rowaddr = int.Parse(patt.Replace('"', 'レ').Split('レ')[1]);
                                                        for (int i3 = 0; i3 < onerow_num; i3++)
                                                        {
                                                            hangbuf.Replace("RowAddr=\"" + old_rowaddr.ToString() + "\"", "RowAddr=\"" + rowidx.ToString() + "\"");
                                                            old_rowaddr++;
                                                            rowidx++;
                                                        }

                                                    }
                                                    catch
                                                    {
                                                        hangbuf.Replace(patt, "RowAddr=\"" + rowidx.ToString() + "\"");
                                                        rowidx++;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Otherwise the known template addresses in
                                                // rownolinew and the ム로에 markers are replaced.
                                                // rowidx advances by onerow_num per data row. With
                                                // rowaddr_st_idx 2 and three one-line rows, the rows
                                                // get 2, 3 and 4, and a one-row tail then gets 5,
                                                // which equals EndRowAddr.
                                                for (int i3 = 0; i3 < onerow_num; i3++)
                                                {
                                                    hangbuf.Replace("RowAddr=\"" + rownolinew[i3] + "\"", "RowAddr=\"" + rowidx.ToString() + "\"");
                                                    hangbuf.Replace("ム로에" + i3.ToString(), rowidx.ToString());
                                                    rowidx++;
                                                }    
                                            }
                                            // Per-row replacements live in rownae_replace[i][i2]
                                            // as several 'も'-separated "searchヲvalue" pairs, and
                                            // the search text is used as written. When
                                            // rownae_replace is not null, it must have an entry
                                            // for table i.
                                            if (rownae_replace != null && rownae_replace[i].Count > i2)
                                            {
                                                foreach (string ggg in rownae_replace[i][i2].Split('も'))
                                                {
                                                    string[] ddd = ggg.Split('ヲ');
                                                    if (ddd.Length >= 2)
                                                    {
                                                        hangbuf.Replace(ddd[0], get_text(ddd[1]).Replace(linechangeb0, linechangeb1));
                                                    }
                                                }
                                            }
                                            // The finished row goes into the body buffer rather
                                            // than straight into sb.
                                            sbRowHeight.Append(hangbuf);
                                            hangbuf.Clear();
                                        }

                                        //숨긴행숨기기
                                        if (dellhap_num > 0)
                                        {
                                            // Hidden-row markers are removed from dellhap_num down
                                            // to 0, and then any bare は left over is removed.
                                            // Descending order removes は12 before は1, which would
                                            // otherwise leave a stray 2.
                                            for (int ppp = dellhap_num; ppp >= 0; ppp--)
                                            {
                                                sbRowHeight.Replace("は" + ppp.ToString(), "");
                                            }
                                            sbRowHeight.Replace("は", "");
                                        }
                                        // nae_replace applies only to the body rows of this table.
                                        // Unlike the head and tail lists, both of its sides get
                                        // line-break conversion.
                                        if (nae_replace != null && nae_replace.Count > i)
                                        {
                                            foreach (string fu in nae_replace[i])
                                            {
                                                string[] gg = fu.Split('ヲ');
                                                if (gg.Length >= 2)
                                                {
                                                    sbRowHeight.Replace(get_text(gg[0]).Replace(linechangeb0, linechangeb1), get_text(gg[1]).Replace(linechangeb0, linechangeb1));
                                                }
                                            }                                            
                                        }
                                        sb.Append(sbRowHeight);
                                        sbRowHeight.Clear();
                                        // Tables with tail rows get the t3 fragment, except the
                                        // second table (i == 1), which uses the tail2 file when it
                                        // is set. Tables without tail rows are closed here with
                                        // </TABLE>.
                                        if (table_tail_linenum[i] > 0)
                                        {
                                            if (i == 1 && tail2 !="")
                                            {
                                                hangbuf.Append(get_fromfile(ppath + tail2));
                                            }
                                            else
                                            {
                                                hangbuf.Append(get_fromfile(ppath + "t3"));
                                            }


                                            // Tail addresses are renumbered in two passes through
                                            // temporary へ marks. With old addresses 5 and 6 and
                                            // rowidx 6, a direct pass would turn 5 into 6 and then
                                            // both 6s into 7. The marks keep each line's address
                                            // distinct.
                                            if (auto_search[7] == '1')
                                            {
                                                string patt = find_xmlxx_stringbuilder(hangbuf, "RowAddr=\"");
                                                if (patt != "")
                                                {
                                                    try
                                                    {
                                                        List<string> temp_mark_list = new List<string>();
                                                        int old_rowaddr = int.Parse(patt.Replace('"', 'レ').Split('レ')[1]);
                                                        for (int i3 = 0; i3 < table_tail_linenum[i]; i3++)
                                                        {
                                                            string temp_mark = "へ" + conv_2num(i3);
                                                            hangbuf.Replace("RowAddr=\"" + old_rowaddr.ToString() + "\"", temp_mark);
                                                            temp_mark_list.Add(temp_mark);
                                                            old_rowaddr++;
                                                        }
                                                        for (int i3 = 0; i3 < table_tail_linenum[i]; i3++)
                                                        {
                                                            hangbuf.Replace(temp_mark_list[i3], "RowAddr=\"" + rowidx.ToString() + "\"");
                                                            rowidx++;
                                                        }
                                                    }
                                                    catch
                                                    {
                                                        hangbuf.Replace(patt, "RowAddr=\"" + rowidx.ToString() + "\"");
                                                        rowidx++;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Without search, replace_row_sb gets the tail line
                                                // index and the fixed template text RowAddr="5", and
                                                // the ム로에 markers are filled, one address per tail
                                                // line.
                                                for (int i3 = 0; i3 < table_tail_linenum[i]; i3++)
                                                {
                                                    replace_row_sb(hangbuf, i3, "RowAddr=\"5\"", "RowAddr=\"" + rowidx.ToString() + "\"");
                                                    hangbuf.Replace("ム로에" + i3.ToString(), rowidx.ToString());
                                                    rowidx++;
                                                }
                                            }

                                            // Tail replacements convert line breaks with
                                            // linechangeb2 rather than linechangeb1.
                                            if (replace_tabletail != null && replace_tabletail.Count > i)
                                            {
                                                foreach (string fu in replace_tabletail[i])
                                                {
                                                    string[] wh = fu.Split('ヲ');
                                                    if (wh.Length >= 2)
                                                    {
                                                        hangbuf.Replace(get_text(wh[0]), get_text(wh[1]).Replace(linechangeb0, linechangeb2));
                                                    }
                                                }
                                            }                                            
                                            // Tail text is filled like the head text: in order
                                            // when nonumber[2] is set, otherwise by numbered
                                            // markers from the highest index down.
                                            if (nonumber[2] == '1')
                                            {
                                                int lk = 0;
                                                for (int ear = 0; ear < hangbuf.Length; ear++)
                                                {
                                                    if (hangbuf[ear] == 'レ')
                                                    {
                                                        hangbuf.Replace("レ", get_text(nae_tabletail[i][lk]).Replace(linechangeb0, linechangeb1), ear, 1);
                                                        lk++;
                                                    }
                                                }
                                            }
                                            else if (nae_tabletail != null && nae_tabletail.Count > i)
                                            {
                                                for (int u = nae_tabletail[i].Count - 1; u >= 0; u--)
                                                {
                                                    hangbuf.Replace("レ" + u.ToString(), get_text(nae_tabletail[i][u]).Replace(linechangeb0, linechangeb1));
                                                }
                                            }
                                            
                                            if (hakgi != "")
                                            { 
                                                hangbuf.Replace("○학기", hakgi + "학기");
                                            }
                                            // This placeholder gets the number of data rows in
                                            // place of its ○, so 17 rows give 17.
                                            hangbuf.Replace("○시간", gag.Count.ToString() + "시간");
                                        }
                                        else
                                        {
                                            hangbuf.Append("</TABLE>");
                                        }
                                        // The finished tail, or the closing tag, completes the
                                        // table in sb, and hangbuf is left empty for the next
                                        // table.
                                        sb.Append(hangbuf);
                                        hangbuf.Clear();
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The page bottom fragment b closes the document. replace_pagetail entries are applied
            // to it alone before it joins sb, and the search text is used as written.
            if (replace_pagetail != null && replace_pagetail.Count > 0)
            {
                hangbuf.Append(get_fromfile(ppath + "b"));
                foreach (string gj in replace_pagetail)
                {
                    string[] wh = gj.Split('ヲ');
                    if (wh.Length >= 2)
                    {
                        hangbuf.Replace(wh[0], get_text(wh[1]).Replace(linechangeb0, linechangeb1));
                    }
                }
                sb.Append(hangbuf);
            }
            else
            {
                sb.Append(get_fromfile(ppath + "b"));
            }
            // The name goes through fix_hwpfilename, and an empty result gets a default name.
            // ".hwp" is appended unless the name is longer than five characters and already ends
            // with it, so "report" becomes "report.hwp".
            savefilename = fix_hwpfilename(savefilename);
            if (savefilename == "")
            {
                savefilename = "한글변환파일.hwp";
            }
            else if (savefilename.Length > 5 && savefilename.Substring(savefilename.Length - 4) == ".hwp")
            { }
            else
            {
                savefilename += ".hwp";
            }
            // The path is relative, so the file lands in the hwp folder under the current
            // directory. StreamWriter overwrites an existing file and writes UTF-8.
            string ggg3 = "hwp\\" + savefilename;
            System.IO.StreamWriter myFile = new System.IO.StreamWriter(ggg3);
            myFile.Write(sb.ToString());
            myFile.Close();
            Cursor.Current = Cursors.Default;
            // When ee_hwpopen is set, the saved path goes to Process.Start, so the file opens with
            // the program registered for it.
            if (ee_hwpopen)
            {
                System.Diagnostics.Process.Start(ggg3);
            }
            
        }
        /// <summary>
        /// Marks which of the numbers 1 to 6 appear in a comma list. Each number gives one cell, ○
        /// when it is listed and empty otherwise, and every cell is followed by 'も'. For example,
        /// "1,3" gives "○もも○もももも". Items must match exactly, so " 3" with a leading space does not
        /// count.
        /// </summary>
        string get_yearoo(string yearr)
        {
            List<string> yearr2 = new List<string>(yearr.Split(','));
            string rrr = "";
            for (int i = 1; i < 7; i++)
            {
                if (yearr2.Contains(i.ToString()))
                {
                    rrr += "○も";
                }
                else
                {
                    rrr += "も";
                }
            }
            return rrr;
        }
    }
}
