/*
 * Builds one XML document from template fragments in a folder chosen by pjj and garo, filling
 * their marker characters with page and row data, and writes it under hwp\. For each page in nae
 * it appends the head template t0 with row counts, cell zones, headers and year or class text
 * filled in. It then appends one row per entry, built either from per-cell templates or from the
 * whole-row template t1 or t2. A running counter ai renumbers RowAddr values across data rows and
 * optional tail rows, and set_ddd_time builds one nested tail table. The bm template with base64
 * images closes the document.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1: Form
    {
	/// <summary>
	/// nae holds one list per page and one も-separated string per row. auto_search, nonumber and
	/// hjj are flag strings read by character position, so each must be long enough for every index
	/// read: auto_search 0 to 6, nonumber 0 to 1, hjj 1 to 5. table_tail_linenum needs an entry for
	/// every page.
	/// </summary>
	private void hml_maker_weektable3d(string pjj, List<List<string>> nae, List<List<string>> nae_tablehead, List<List<string>> nae_tabletail
	, List<List<string>> nae_replace, List<List<string>> replace_tablehead, List<List<string>> replace_tabletail, string savefilename, List<int> hapcolum_idx_list, bool adj_height, bool garo, bool breakpage
	, string nonumber, int dellhap_num, string auto_search, int rowaddr_st_idx, List<int> table_tail_linenum, string tail2, List<List<string>> cellborderfill_list, List<List<string>> charshape_list
	, List<string> nae_pagehead, bool cellmust, List<string> cellfile_list, int line_height, int table_max_height, int[] extra_lines, bool t2is, int onerow_num, string hakgi, string hakyun, string hakyundo, string aban
	, string dataload_path, string linechangeb, List<List<string>> rownae_replace, List<string> endCol_Addr, string hjj, List<int> subj_numlist, bool viewmark, string sff, string guljaeinfo
	, List<string> ddd_nae_replace, List<string> ddd_cellborderfill_list, float naefont, string bgidx, string font_nn)
	{
	    Cursor.Current = Cursors.WaitCursor;
	    // The value "a" means read the setting from usd.ini or inis.ini, under dataload_path when
	    // one is given and otherwise in the current folder.
	    if(hakyun == "a")
	    {
		if(dataload_path == "") hakyun = IniControl.getIni(".\\usd.ini", "login", "ayear");
		else hakyun = IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "ayear");
	    }
	    if (hakyundo == "a")
	    {
		if(dataload_path == "") hakyundo = IniControl.getIni(".\\inis.ini", "ayear", "ayear");
		else hakyundo = IniControl.getIni(".\\" + dataload_path + "\\inis.ini", "ayear", "ayear");
	    }
	    if (aban == "a")
	    {
		if (dataload_path == "") aban = IniControl.getIni(".\\usd.ini", "login", "aban");
		else aban = IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "aban");
	    }
	    
	    string xml_path = dbpath_hml + pjj + "\\";
	    if(garo) xml_path = dbpath_hml + pjj + "\\g\\";
	    
	    // Written between pages. It closes the open paragraph and starts one with PageBreak true,
	    // or, when breakpage is off, inserts an empty paragraph instead.
	    string wee_tt = "<CHAR />" + "</TEXT></P>" +
			       "<P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
	    if(!breakpage)
	    {
		wee_tt = "<CHAR />" + "</TEXT></P>" +
			       "<P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
	    }
	    // Cell and header texts have the cs sequence replaced by cs2, which closes the current
	    // paragraph and opens a new one, so a multi-line value becomes several paragraphs.
	    string cs = "\r\n";//새줄코드 --> \r\n
	    string cs2 = "</CHAR>" + "</TEXT></P>" +
			       "<P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"23\"><CHAR>";
	    string cs333 = "</CHAR>" + "</TEXT></P>" +
			       "<P ParaShape=\"6\" Style=\"0\"><TEXT CharShape=\"10\"><CHAR>";
	    
	    // linechangeb is "para_char" or "para_char_newline". For example, "9_29" makes cs2 open
	    // paragraphs with ParaShape 9 and CharShape 29, and a third field changes the sequence
	    // treated as a line break.
	    if(linechangeb != "")
	    {
		string[] lcb_sz = linechangeb.Split('_');
		if(lcb_sz.Length >= 2) cs2 = "</CHAR>" + "</TEXT></P>" +
			       "<P ParaShape=\"" + lcb_sz[0] + "\" Style=\"0\"><TEXT CharShape=\"" + lcb_sz[1] + "\"><CHAR>";
		if (lcb_sz.Length >= 3) cs = lcb_sz[2];
	    }
	    
	    // sb collects the whole document, sbb the fragment in progress, sbbbbbb one cell, and
	    // sbb_add all rows of the current page, so that per-page replacements touch only rows.
	    StringBuilder sb = new StringBuilder(1000000);
	    StringBuilder sbb = new StringBuilder(100000);
	    StringBuilder sbbbbbb = new StringBuilder(10000);
	    StringBuilder sbb_add = new StringBuilder(50000);
	    
	    // -- 저장할 파일들을 모두 읽기
	    string str_tt0 = get_fromfile(xml_path + "t0");
	    string str_tt1 = get_fromfile(xml_path +  "t1");
	    
	    string str_tt2 = "";
	    if(t2is) str_tt2 = get_fromfile(xml_path + "t2");
	    
	    List<string> cellfile_list_str = new List<string>();
	    if(cellmust || hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
	    {
		if(cellfile_list != null && cellfile_list .Count > 0)
		{
		    for(int i=0;i<cellfile_list.Count;i++)
		    {
			cellfile_list_str.Add( get_fromfile(cellfile_list[i]));
		    }
		}
		else
		{
		    if(t2is) cellfile_list = get_celllist( str_tt2);
		    else  cellfile_list = get_celllist( str_tt1);
		    
		}
	    }
	    
	    // Each page-head entry is "keyヲvalue", and entries without ヲ are ignored.
	    if(nae_pagehead != null && nae_pagehead.Count > 0)
	    {
		sbb.Append(get_fromfile(xml_path + "a"));
		
		foreach(string s in nae_pagehead)
		{
		    string[] szz = s.Split('ヲ');
		    if(szz.Length >= 2)
		    {
			sbb.Replace(szz[0], get_text( szz[1]).Replace(cs, cs2) );
		    }
		}
		
		sb.Append(sbb);
		sbb.Clear();
	    }
	    else 
	    {
		sb.Append(get_fromfile(xml_path + "a"));
	    }
	    
	    for (int jj = 0; jj < nae.Count; jj++) // -- 페이지 반복
	    {
		if(jj > 0) sb.Append(wee_tt);
		
		List<string> nae1 = nae[jj];
		int row_height = 1366;
		bool t50num = false;
		
		// Total rows in the table. For example, rowaddr_st_idx 2, 3 tail lines, 10 rows and
		// onerow_num 1 give 15.
		int last_rowaddr = rowaddr_st_idx + table_tail_linenum[jj]  + nae1.Count * onerow_num;//1행에 여러개의 셀인 경우
		
		int erow= 1366;
		// Spreads the spare table height over the rows. With 20 rows, line_height 1366, no extras
		// or wrapped lines and the portrait maximum of 62000, the total is 27320 and the spare is
		// 34680. 34680 / 20 = 1734, so row_height 3100 is capped to 2600, and since 1734 ≥ 800,
		// t50num is set. Defaults written into line_height and table_max_height carry over to
		// later pages.
		if (adj_height && nae1.Count > 0)
		{
		    if(line_height == 0)line_height = erow;
		    
		    int ainc = nae1.Count;
		    if(extra_lines != null && extra_lines.Length > jj) ainc = ainc + extra_lines[jj];
		    
		    if(table_max_height == 0)
		    {
			if(garo)table_max_height = 38000;
			else table_max_height = 62000;
		    }
		    
		    int ainc_total_height = ainc * line_height; //그리드전체높이
		    int abns = 0;
		    
		    Font font_aa = new Font(font_nn, naefont);
		    foreach (string xth in nae1)
		    {
			if(xth == "ロ") continue;
			// Each entry other than "ロ" needs at least three も-separated fields. Fields 1 and 2 are measured at
			// their column widths, and the taller one decides the extra height for the row.
			string[] zz_hh = xth.Split('も');
			
			// Fields 1 and 2 are measured at widths 215 and 369. The larger line count becomes the
			// wrap height that get_line_anurri_height adds for this row.
			int box1 = get_boxlines(zz_hh[1], 215, font_aa);
			int box2 = get_boxlines(zz_hh[2], 369, font_aa);
			if(box2 > box1) box1 = box2;
			
			int line_height_anurri = get_line_anurri_height(box1, (int)naefont, (int)naefont);
			
			abns = abns + line_height_anurri;
		    }
		    
		    ainc_total_height = ainc_total_height + abns;
		    
		    font_aa.Dispose();
		    
		    int ainc_total_height_subtraction = table_max_height - ainc_total_height;
		    if (ainc_total_height_subtraction > 10)
		    {
			int ainc_abc = ainc_total_height_subtraction / ainc;
			row_height = line_height + ainc_abc;
			// t50num later makes column 4 text break into paragraphs at spaces and "(".
			if(ainc_abc >= 800) t50num = true;
		    }
		    else if (line_height != 0) row_height = line_height;
		    
		    
		    if(row_height > 2600) row_height = 2600;
		}
		    
		List<string> k1_rownae = new List<string>(); List<int> k2_rownae = new List<int>(); List<string> k3_rownae = new List<string>();
		
		// Finds runs of equal text in each merge column. k1 records "startRow_column" of runs
		// longer than one row, k2 their RowSpan, and k3 every covered "row_column" that must emit
		// no cell. For column 0 with A,A,A,B and onerow_num 1, this gives k1 "0_0", k2 3 and k3
		// "1_0","2_0". B alone is not recorded, and "はzzz" means no run is open yet.
		if(hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
		{
		    for(int nn=0;nn < hapcolum_idx_list.Count ; nn++)
		    {
			int u1_rownae = -1;
			int u2_rownae = onerow_num;
			string u3_rownae = "はzzz";
			int uidx = hapcolum_idx_list[nn];
			for(int i=0;i < nae1.Count ; i++)
			{
			    string as_hh = nae1[i].Split('も')[uidx];
			    
			    if(u3_rownae == as_hh)
			    {
				u2_rownae = u2_rownae + onerow_num;
				k3_rownae.Add(i + "_" + uidx);
			    }
			    else
			    {
				if(u3_rownae != "はzzz" && u2_rownae != onerow_num)
				{
				    k1_rownae.Add(u1_rownae + "_" + uidx); k2_rownae.Add(u2_rownae); 
				}
				
				u1_rownae = i;
				u2_rownae = onerow_num;
				u3_rownae = as_hh;
			    }
			}
			
			if(u3_rownae != "はzzz" && u2_rownae !=  onerow_num)
			{
			    k1_rownae.Add(u1_rownae + "_" + uidx); k2_rownae.Add(u2_rownae); 
			}
		    }
		}
		
		sbb.Append(str_tt0); // -- 문서 앞부분을 저장한다.
		// Without viewmark, cells using BorderFill 25 fall back to BorderFill 2.
		if(!viewmark)sbb.Replace("<CELL BorderFill=\"25\"", "<CELL BorderFill=\"2\"");
		
		if(bgidx == "0") sbb.Replace("レbgレ", "2");
		else sbb.Replace("レbgレ", "32");
		
		sbb.Replace("の", get_fromfile(xml_path + "g" + guljaeinfo));
		
		// Each entry must contain ヲ. The key's CRLF is converted to cs2 so that it matches header
		// text already converted.
		if(replace_tablehead != null && replace_tablehead.Count > jj)
		{
		    foreach(string se in replace_tablehead[jj])
		    {
			string[] sez = se.Split('ヲ');
			sbb.Replace(get_text( sez[0]).Replace("\r\n", cs2) , get_text( sez[1]).Replace(cs, cs2));
		    }
		}
		    
		
		// Flag characters choose between locating the first attribute with
		// find_xmlxx_stringbuilder and replacing it whole, or replacing the template's literal
		// default value and its marker. Indexes are 0 BorderFill, 1 CharShape, 2 RowCount, 3
		// EndRowAddr and EndColAddr, 4 Height, 5 RowSpan, 6 RowAddr.
		if(auto_search[2] == '1')
		{
		    string bbbbtt = find_xmlxx_stringbuilder(sbb, "RowCount=\"");
		    if(bbbbtt != "")  sbb.Replace(bbbbtt, "RowCount=\"" + last_rowaddr + "\"");
		}
		else
		{
		    sbb.Replace("RowCount=\"6\"", "RowCount=\"" + last_rowaddr + "\"");
		    sbb.Replace("ム로카", last_rowaddr.ToString());
		}
		
		int last_rowaddrmax = last_rowaddr - 1;
		if(auto_search[3] == '1')
		{
		    string bbbbtt = find_xmlxx_stringbuilder(sbb, "EndRowAddr=\"");
		    if(bbbbtt != "")  sbb.Replace(bbbbtt, "EndRowAddr=\"" + last_rowaddrmax + "\"");
		}
		else
		{
		    sbb.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + last_rowaddrmax + "\"");
		    if(subj_numlist.Count <= 1) sbb.Replace("ム셀존로", last_rowaddrmax.ToString());
		}
		
		// EndColAddr is set only on pages without tail rows, and then endCol_Addr needs an entry
		// for that page.
		if(table_tail_linenum[jj] == 0 && endCol_Addr != null)
		{
		    {
			if(auto_search[3] == '1')
			{
			    string bbbbtt = find_xmlxx_stringbuilder(sbb, "EndColAddr=\"");
			    if(bbbbtt != "")  sbb.Replace(bbbbtt, "EndColAddr=\"" + endCol_Addr[jj] + "\"");
			}
			else
			{
			    sbb.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[jj] + "\"");
			    sbb.Replace("ム셀존콜", endCol_Addr[jj]);
			}
		    }
		}
		
		// One CELLZONE per row group. With rowaddr_st_idx 2 and groups {3,2}, rows 2–4 get
		// BorderFill 20 and rows 5–6 get BorderFill 31, the last group. The zone count marker
		// becomes 2 + 2 = 4.
		if (subj_numlist.Count > 1)
		{
		    string asssss = "";
		    int iidx = rowaddr_st_idx - 1;
		    int iidx2 = rowaddr_st_idx - 1;
		    
		    for (int i = 0; i < subj_numlist.Count; i++) 
		    {
			iidx2 = iidx2 + subj_numlist[i];
			iidx = iidx + 1;
			if(i == subj_numlist.Count - 1) asssss = asssss + "<CELLZONE BorderFill=\"31\" EndColAddr=\"5\" EndRowAddr=\"" + iidx2 + "\" StartColAddr=\"0\" StartRowAddr=\"" + iidx + "\" />";
			else asssss = asssss + "<CELLZONE BorderFill=\"20\" EndColAddr=\"5\" EndRowAddr=\"" + iidx2 + "\" StartColAddr=\"0\" StartRowAddr=\"" + iidx + "\" />";
			
			iidx = iidx2;
		    }
		    
		    sbb.Replace("ム셀존로", asssss);
		    
		    int inc_ahttq = 2 + subj_numlist.Count;
		    sbb.Replace("ム셀존리카", inc_ahttq.ToString());
		}
		else 
		{
		    sbb.Replace("ム셀존로", "");
		    sbb.Replace("ム셀존리카", "2"); //일반적인 경우 
		}

		// Bare "レ" markers are filled in document order from nae_tablehead[jj]. The replace with
		// start i and count 1 swaps only that character.
		if(nonumber[0] == '1') 
		{
		    {
			int h_count = 0;
			for(int i=0;i < sbb.Length;i++)
			{
			    if(sbb[i] == 'レ')
			    {
				sbb.Replace("レ", get_text(nae_tablehead[jj][h_count]).Replace(cs, cs2), i, 1);
				h_count++;
			    }
			}
		    }
		    
		}
		else if(nae_tablehead != null && nae_tablehead.Count > jj )
		{
		    // Runs from the highest index down, so "レ1" is not replaced inside "レ10" before "レ10"
		    // itself.
		    for(int i= nae_tablehead[jj].Count - 1 ; i >=0 ; i--)
		    {
			sbb.Replace("レ" + i, get_text(nae_tablehead[jj][i]).Replace(cs, cs2) );
		    }
		}
		
		sbb.Replace("20○○", hakyundo);
		sbb.Replace("○학년", hakyun + "학년");
		sbb.Replace("○반", aban + "반");
		if(hakgi != "") sbb.Replace("○학기", hakgi+ "학기");
		
		sb.Append(sbb);
		sbb.Clear();
		
		int ai = rowaddr_st_idx;
		List<int> row2 = new List<int>();
		List<int> row3 = new List<int>();
		for(int i=0;i < onerow_num;i++)
		{
		    row2.Add(i + rowaddr_st_idx);
		    row3.Add(i + rowaddr_st_idx + onerow_num);
		}
		
		// -- 한행 저장
		for(int j=0;j< nae1.Count ;j++)
		{
		    // When t2is is set, rows after the first use t2 and its addresses. The template string
		    // itself matters only on the whole-row path.
		    List<int> arownums = row2;
		    string arowstr = str_tt1;
		    
		    if(t2is && j != 0)
		    {
			arowstr = str_tt2;
			arownums = row3;
		    }
		    
		    if(cellmust || hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
		    {
			sbb.Append("<ROW>");
			
			string[] wwwww = nae1[j].Split('も');
			
			string[] wwwww_bordercell = null;
			string[] wwwww_charsshape = null;
			// Per-cell style lists are used only when they have one list per page. Each row entry
			// is split by も into one value per cell.
			if(cellborderfill_list != null && cellborderfill_list.Count == nae.Count) wwwww_bordercell = cellborderfill_list[jj][j].Split('も');
			if(charshape_list != null && charshape_list.Count == nae.Count) wwwww_charsshape = charshape_list[jj][j].Split('も');
			
			for(int k=0;k< cellfile_list.Count; k++)
			{
			    string str_i = conv_2num( k);
			    
			    int wee_inc_rowspan = onerow_num;
			    string hap_str = j + "_" + k;
			    // Cells covered by a merge run emit nothing. A run's first cell gets the run
			    // length from k2 as its RowSpan.
			    if(k3_rownae.IndexOf( hap_str) == -1)
			    {
				int ssoorrtt = k1_rownae.IndexOf(hap_str);
				if(ssoorrtt != -1) wee_inc_rowspan = k2_rownae[ssoorrtt];
			    
				sbbbbbb.Append(cellfile_list_str.Count > k ? cellfile_list_str[k] : cellfile_list[k]);
			    
				if(auto_search[5] == '1')
				{
				    string bbbbtt = find_xmlxx_stringbuilder(sbbbbbb, "RowSpan=\"");
				    if(bbbbtt != "")  sbbbbbb.Replace(bbbbtt, "RowSpan=\"" + wee_inc_rowspan + "\"");
				}
				else
				{
				    sbbbbbb.Replace("RowSpan=\"1\"", "RowSpan=\"" + wee_inc_rowspan + "\"");
				    sbbbbbb.Replace("ム로스", wee_inc_rowspan.ToString());
				}
				    
				if(adj_height) 
				{
				    if(auto_search[4] == '1')
				    {
					string bbbbtt = find_xmlxx_stringbuilder(sbbbbbb, "Height=\"");
					if(bbbbtt != "")  sbbbbbb.Replace(bbbbtt, "Height=\"" + row_height + "\"");
				    }
				    else
				    {
					sbbbbbb.Replace("Height=\"1366\"", "Height=\"" + row_height + "\"");
					sbbbbbb.Replace("ム높이", row_height.ToString());
				    }
				}
			    
				if(wwwww_bordercell != null && wwwww_bordercell.Length > k)
				{
				    string wwwww_each_bordercell = wwwww_bordercell[k];
				    if(wwwww_each_bordercell != "")  
				    {
					if(auto_search[0] == '1')
					{
					    string bbbbtt = find_xmlxx_stringbuilder(sbbbbbb, "<CELL BorderFill=\"");
					    if(bbbbtt != "")  sbbbbbb.Replace(bbbbtt, "<CELL BorderFill=\"" + wwwww_each_bordercell + "\"");
					}
					else
					{
					    sbbbbbb.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + wwwww_each_bordercell + "\"");
					    sbbbbbb.Replace("コ" + str_i, wwwww_each_bordercell);
					}
				    }
				    else sbbbbbb.Replace("コ" + str_i , "2");
				}
				
				if(wwwww_charsshape != null && wwwww_charsshape.Length > k)
				{
				    string wwwww_each_bordercell = wwwww_charsshape[k];
				    if(wwwww_each_bordercell != "")  
				    {
					if(auto_search[1] == '1')
					{
					    string bbbbtt = find_xmlxx_stringbuilder(sbbbbbb, "<TEXT CharShape=\"");
					    if(bbbbtt != "")  sbbbbbb.Replace(bbbbtt, "<TEXT CharShape=\"" + wwwww_each_bordercell + "\"");
					}
					else
					{
					sbbbbbb.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + wwwww_each_bordercell + "\"");
					    sbbbbbb.Replace("よ" + str_i, wwwww_each_bordercell);
					}
				    }
				    else sbbbbbb.Replace("よ" + str_i , "3");
				}
			    
				// With nonumber[1] set, the first bare "レ" in the cell gets the text. Otherwise
				// the "レ" plus conv_2num(k) marker is used, and with fewer than 10 cells the plain
				// "レ"+k marker too.
				if(wwwww.Length > k && nae1[j] != "ロ")
				{
				    if(nonumber[1] == '1') 
				    {
					if(k == 4 & t50num)
					{
					    // ( is kept but preceded by a break, and spaces become breaks. All breaks
					    // use cs333, which is ParaShape 6 and CharShape 10.
					    sbbbbbb.Replace("レ", get_text( wwwww[k]).Replace("(", "ヲ(") .Replace(" ", "ヲ").Replace("ヲ", cs333) .Replace(cs, cs333) );
					}
					else 
					{
					    sbbbbbb.Replace("レ", get_text( wwwww[k]).Replace(cs, cs2) );
					}
				    }
				    else 
				    {
					sbbbbbb.Replace("レ" + str_i, get_text( wwwww[k]) .Replace(cs, cs2));
				    
					if(cellfile_list.Count < 10 )sbbbbbb.Replace("レ" + k, get_text( wwwww[k]) .Replace(cs, cs2));
				    }
				}
			    }

			    sbb.Append(sbbbbbb);
			    sbbbbbb.Clear();
			}
			
			sbb.Append("</ROW>");
		    }
		    else
		    {
			// Whole-row path: the RowSpan marker is always onerow_num. Style values come from
			// cellborderfill_list[jj] indexed by cell, used only when it has at least as many
			// entries as cells.
			int w_inc_rowspan = onerow_num;
			
			sbb.Append(arowstr);
			sbb.Replace("ム로스", w_inc_rowspan.ToString());
			if(adj_height) 
			{
			    if(auto_search[4] == '1')
			    {
				string bbbbtt = find_xmlxx_stringbuilder(sbb, "Height=\"");
				if(bbbbtt != "")  sbb.Replace(bbbbtt, "Height=\"" + row_height + "\"");
			    }
			    else
			    {
				sbb.Replace("Height=\"1366\"", "Height=\"" + row_height + "\"");
				sbb.Replace("ム높이", row_height.ToString());
			    }
			}
			string[] wwwww = nae1[j].Split('も');
			for(int k=0;k< wwwww.Length ; k++)
			{
			    string wee_i = conv_2num(k);
			    if(cellborderfill_list != null && cellborderfill_list[jj].Count >= wwwww.Length) 
			    {
				string wee_aa = cellborderfill_list[jj][k];
				if(wee_aa != "") sbb.Replace("コ" + wee_i , wee_aa);
				else sbb.Replace("コ" + wee_i , "2");
			    }
			    
			    if(charshape_list != null && charshape_list[jj].Count >= wwwww.Length)
			    {
				string wee_aa = charshape_list[jj][k];
				if(wee_aa != "") sbb.Replace("よ" + wee_i , wee_aa);
				else sbb.Replace("よ" + wee_i , "3");
			    }
			    
			    if(nonumber[1] != '1') 
			    {
				sbb.Replace("レ" + wee_i, get_text( wwwww[k]) .Replace(cs, cs2) );
			    }
			}
			
			// Bare "レ" markers take the row's cells in order, so the template must hold no more of
			// them than the row has cells.
			if(nonumber[1] == '1') 
			{
			    int h_count = 0;
			    for(int i=0;i < sbb.Length;i++)
			    {
				if(sbb[i] == 'レ')
				{
				    sbb.Replace("レ", get_text( wwwww[h_count]) .Replace(cs, cs2), i, 1);
				    
				    h_count++;
				}
			    }
			}
		    }
		    
		    if(auto_search[6] == '1')
		    {
			string bbbbtt = find_xmlxx_stringbuilder(sbb, "RowAddr=\"");
			if(bbbbtt != "")
			{
			    try
			    {
				// Reads the number between the quotes. For example, RowAddr="4" becomes
				// RowAddrレ4レ, and part 1 is "4". Then onerow_num consecutive addresses are
				// renumbered to ai onward. If parsing fails, only the found text is replaced.
				int rowaddr_old = int.Parse(bbbbtt.Replace('"', 'レ').Split('レ')[1]);
				for(int k=0;k < onerow_num;k++)
				{
				    sbb.Replace("RowAddr=\"" + rowaddr_old + "\"", "RowAddr=\"" + ai + "\"");
				    rowaddr_old = rowaddr_old + 1;
				    ai = ai + 1;
				}
			    }
			    catch
			    {
				sbb.Replace(bbbbtt, "RowAddr=\"" + ai + "\"");
				ai = ai + 1;
			    }
			}
		    }
		    else
		    {
			for(int k=0;k < onerow_num;k++)
			{
			    // Each row advances ai by onerow_num, so rows occupy consecutive addresses.
			    sbb.Replace("RowAddr=\"" + arownums[k] + "\"", "RowAddr=\"" + ai + "\"");
			    sbb.Replace("ム로에" + k, ai.ToString());
			    ai = ai + 1;
			}
		    }
		    
		    // Per-row replacements: rownae_replace[jj][j] holds も-separated "keyヲvalue" pairs, and
		    // every pair needs ヲ.
		    if(rownae_replace != null && rownae_replace[jj].Count > j)
		    {
			foreach(string r_r in rownae_replace[jj][j].Split('も'))
			{
			    string[] r_sz = r_r.Split('ヲ');
			    sbb.Replace(r_sz[0], get_text( r_sz[1]).Replace(cs, cs2));
			}
		    }
		    
		    sbb_add.Append(sbb);
		    sbb.Clear();
		}
		
		if(dellhap_num > 0)
		{
		    // Goes from high to low so that "は10" is removed whole before "は1" could leave a stray
		    // "0". The final call clears any remaining は.
		    for(int i = dellhap_num ; i >=0 ; i--)
		    {
			sbb_add.Replace("は" + i, "");
		    }
		    sbb_add.Replace("は", "");
		}
		
		if (nae_replace != null && nae_replace.Count > jj)
		{
		    foreach(string w_r in nae_replace[jj])
		    {
			string[] w_szzw = w_r.Split('ヲ');
			sbb_add.Replace(get_text( w_szzw[0]) .Replace(cs, cs2), get_text( w_szzw[1]).Replace(cs, cs2));
		    }
		}
		
		sb.Append(sbb_add);
		sbb_add.Clear();
		
		// Each enabled tail template replaces its fixed RowAddr, 6 to 11, with the next ai, so
		// tail rows follow the data rows. hjj characters 1–5 enable t3h, t3b, t3g, t3p and t3s,
		// and t3d is added when ddd_nae_replace has entries.
		if(table_tail_linenum[jj] > 0)
		{
		    StringBuilder sbbbbb = new StringBuilder(10000);
		    
		    if(hjj[1] == '1') 
		    {
			sbbbbb.Append(get_fromfile(xml_path + "t3h"));
			
			sbbbbb.Replace("RowAddr=\"6\"", "RowAddr=\"" + ai + "\"");
			ai = ai + 1;
			
			sbb.Append( sbbbbb); sbbbbb.Clear();
		    }
		    if(hjj[2] == '1')
		    {
			sbbbbb.Append(get_fromfile(xml_path + "t3b"));
			
			sbbbbb.Replace("RowAddr=\"7\"", "RowAddr=\"" + ai + "\"");
			ai = ai + 1;
			
			sbb.Append( sbbbbb); sbbbbb.Clear();
		    }
		    if(hjj[3] == '1')
		    {
			sbbbbb.Append(get_fromfile(xml_path + "t3g"));
			
			sbbbbb.Replace("RowAddr=\"8\"", "RowAddr=\"" + ai + "\"");
			ai = ai + 1;
			
			sbb.Append( sbbbbb); sbbbbb.Clear();
		    }
		    if(hjj[4] == '1')
		    {
			sbbbbb.Append(get_fromfile(xml_path + "t3p"));
			
			sbbbbb.Replace("RowAddr=\"9\"", "RowAddr=\"" + ai + "\"");
			ai = ai + 1;
			
			sbb.Append( sbbbbb); sbbbbb.Clear();
		    }
		    
		    if(ddd_nae_replace.Count > 0)
		    {
			sbbbbb.Append(get_fromfile(xml_path + "t3d"));
			
			sbbbbb.Replace("RowAddr=\"10\"", "RowAddr=\"" + ai + "\"");
			ai = ai + 1;
			
			set_ddd_time( sbbbbb, ddd_nae_replace, ddd_cellborderfill_list, xml_path);
			
			sbb.Append( sbbbbb); sbbbbb.Clear();
		    }
		    
		    if(hjj[5] == '1')
		    {
			sbbbbb.Append(get_fromfile(xml_path + "t3s"));
			
			sbbbbb.Replace("RowAddr=\"11\"", "RowAddr=\"" + ai + "\"");
			ai = ai + 1;
			
			// The "の" marker in t3s is replaced by the contents of the file named by sff.
			sbbbbb.Replace("の", get_fromfile(xml_path + sff));
			
			sbb.Append( sbbbbb); sbbbbb.Clear();
		    }
		    sbb.Append("</TABLE>");

		    // Line breaks in tail values become paragraph breaks whose style depends on the key:
		    // "レg" uses cs2cs4, "レp" cs2cs5, "レh" cs2cs, and others cs2cs3. cs2cs and cs2cs5 hold
		    // the same text.
		    string cs2cs = "</CHAR>" + "</TEXT></P>" +
						"<P ParaShape=\"9\" Style=\"0\"><TEXT CharShape=\"29\"><CHAR>";
		    string cs2cs3 = "</CHAR>" + "</TEXT></P>" +
						"<P ParaShape=\"13\" Style=\"0\"><TEXT CharShape=\"29\"><CHAR>";
		    string cs2cs4 = "</CHAR>" + "</TEXT></P>" +
						"<P ParaShape=\"12\" Style=\"0\"><TEXT CharShape=\"30\"><CHAR>";

		    string cs2cs5 = "</CHAR>" + "</TEXT></P>" +
						"<P ParaShape=\"9\" Style=\"0\"><TEXT CharShape=\"29\"><CHAR>";

		    if (replace_tabletail != null && replace_tabletail.Count > jj)
		    {
			foreach (string rt in replace_tabletail[jj])
			{
			    string[] rt_sz= rt.Split('ヲ');
			    string rt_sz1 = cs2cs3;
			    if(rt_sz[0] == "レg" ) rt_sz1 = cs2cs4;
			    if(rt_sz[0] == "レp" ) rt_sz1 = cs2cs5;
			    if(rt_sz[0] == "レh" ) rt_sz1 = cs2cs;
			    
			    sbb.Replace(get_text( rt_sz[0]) .Replace(cs, cs2), get_text(rt_sz[1]).Replace(cs, rt_sz1));
			}
		    }
		    
		    if(hakgi != "") sbb.Replace("○학기", hakgi+ "학기");
		    // The hours marker gets the page's row count, placeholder rows included.
		    sbb.Replace("○시간", nae1.Count + "시간");
		}
		else
		{
		    sbb.Append("</TABLE>"); 
		}
		sb.Append(sbb);
		sbb.Clear();
	    }
	    
	    sbb.Append(get_fromfile(xml_path + "bm"));
	    
	    
	    // get_base64_from_image returns the image data and sets jrk to the size text. Any
	    // exception is swallowed, leaving the image markers not yet replaced in place.
	    try
	    {
		dravalio.schoolmaster.g_siilsu_get.Form1 mm_glsji = new dravalio.schoolmaster.g_siilsu_get.Form1(1);
	
		string jrk = "";
		    
		string sw = "";
		
		if(viewmark) sw = IniControl.getIni(".\\usd.ini", "login", "user") + "\\wbg";
		else sw = "imag2\\pgbg.gif";
		sbb.Replace("レ그림소스로고0", mm_glsji.get_base64_from_image(sw, ref jrk));
		sbb.Replace("レ그림로고크기0", jrk);
		
		if(bgidx == "0") sw = "imag2\\pgbg.gif";
		else
		{
		    // Uses the numbered background image, falling back to wbg0 when that file does not
		    // exist.
		    sw = "imd\\wbg" + bgidx;
		    if(!File.Exists(sw))sw = "imd\\wbg0";
		}
		sbb.Replace("レ그림소스로고1", mm_glsji.get_base64_from_image(sw, ref jrk));
		sbb.Replace("レ그림로고크기1", jrk);
	    }
	    catch
	    {
		
	    }
	    
	    sb.Append(sbb);
	    
	    // The name is kept only when it is longer than five characters and already ends in ".hwp";
	    // otherwise ".hwp" is appended.
	    if(savefilename == "") savefilename = "한글변환파일.hwp";
	    else if(savefilename.Length <= 5 || savefilename.Substring(savefilename.Length - 4) != ".hwp") savefilename = savefilename + ".hwp";
	    
	    string path_hwp = "hwp\\" + savefilename;
	    
	    StreamWriter writer = new StreamWriter(path_hwp);
	    writer.Write(sb);
	    writer.Close();
	    Cursor.Current = Cursors.Default;

	    // ee_hwpopen opens the written file with the program the shell associates with its
	    // extension.
	    if(ee_hwpopen)
	    {
		System.Diagnostics.Process.Start(path_hwp); // -- 한글로 띄움
	    }
	}
	
	
	/// <summary>
	/// Fills the nested t3d table: two fixed rows plus one per entry. With 3 border entries,
	/// RowCount becomes 5 and EndRowAddr 4, and rows are written at addresses 2, 3 and 4.
	/// ddd_borderfill needs at least as many entries as ddd_nae.
	/// </summary>
	private void set_ddd_time(StringBuilder stb, List<string> ddd_nae, List<string> ddd_borderfill, string hdb)
	{
	    int aaaa111 = 4 + ddd_borderfill.Count - 2;
	    stb.Replace("RowCount=\"4\"", "RowCount=\"" + aaaa111.ToString() + "\"");
	    int aaaa111_aa = aaaa111 - 1;
	    stb.Replace("EndRowAddr=\"3\"", "EndRowAddr=\"" + aaaa111_aa.ToString() + "\"");
	    
	    StringBuilder sbbbbbb = new StringBuilder(1000);
	    string rowstrstr = get_fromfile(hdb + "t3dr");
	    
	    for(int i=0;i<ddd_nae.Count;i++)
	    {
		sbbbbbb.Append(rowstrstr);
		
		int aaaa111_aa2 = i+2;
		sbbbbbb.Replace("RowAddr=\"2\"", "RowAddr=\"" + aaaa111_aa2 + "\"");
		
		string[] www = ddd_nae[i].Split('も');
		for(int j=0;j<www.Length;j++)
		{
		    sbbbbbb.Replace("レ" + conv_2num(j), www[j]);
		}
		
		string[] wwwww = ddd_borderfill[i].Split('も');
		for(int j=0;j<wwwww.Length;j++)
		{
		    sbbbbbb.Replace("コ" + conv_2num(j), wwwww[j]);
		}
		
		stb.Append(sbbbbbb); sbbbbbb.Clear();
	    }
	    
	    // Closes the nested table and also the outer cell and row that hold it.
	    stb.Append("</TABLE><CHAR /></TEXT></P></PARALIST></CELL></ROW>");
	}

    }
}
