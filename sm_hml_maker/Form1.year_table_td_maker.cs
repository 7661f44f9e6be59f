/*
 * Builds a Hangul word-processor document as HML markup by joining template fragments from a
 * template folder and filling marker strings inside them with caller data, then writes it under
 * the relative "hwp" folder with an .hwp name. The general table builder reads fragment "a", and
 * for every page adds a table head, one row group per data line and either a tail fragment or a
 * closing tag, then adds fragment "b". The yearly timetable overloads open two Access databases
 * and add one section per requested semester between "a" and "b". Both paths read the dbpath_hml
 * field for templates and the ee_hwpopen field to decide whether to open the saved file.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.hmake_hamsu;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.sj_jaegusung;
using dravalio.web_hamsu;
using dravalio.schoolmaster.print_goyukgajung;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;
using dravalio.schoolmaster.tukbulsil;
using System.Collections.Generic;
using dravalio.schoolmaster.setting_ban;
using dravalio.schoolmaster.kju_zip_class;

namespace dravalio.schoolmaster.sm_hml_maker
{
	/// <summary>
	/// Form1에 대한 요약 설명입니다.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// nae holds pages, each a list of data lines whose cells are separated by 'も'. auto_search
		/// must have at least eight characters and nonumber at least three; in each, '1' selects
		/// searching the markup (or bare, unnumbered markers) instead of fixed placeholders.
		/// table_tail_linenum needs an entry for every page, onerow_num is the number of table rows
		/// per data line, and rowaddr_st_idx is the number of head rows.
		/// </summary>
		private void hml_maker_year_table_td(string pjj,List < List < string>> nae,List < List < string>> nae_tablehead,List < List < string>> nae_tabletail,List < List < string>> nae_replace,List < List < string>> replace_tablehead,List < List < string>> replace_tabletail,string savefilename,List < int> hapcolum_idx_list,bool adj_height,bool garo,bool breakpage,string nonumber,int dellhap_num,string auto_search,int rowaddr_st_idx,List < int> table_tail_linenum,string tail2,List < List < string>> cellborderfill_list,List < List < string>> charshape_list,List < string> replace_pagehead,bool cellmust,List < string> cellfile_list,int line_height,int table_max_height,int[] extra_lines,bool t2is,int onerow_num,string hakgi,string hakyun,string hakyundo,string aban,string dataload_path,string linechangeb,List < List < string>> rownae_replace,List < string> endCol_Addr,List < List < string>> parashape_list,int maxlineheight,bool apply_userfont,List < string> linechange_list)
		{
			// The wait cursor is set back to the default only at the end of a normal run.
			Cursor.Current=Cursors.WaitCursor;
            // The value "a" for grade, year or class means it is read from an ini file, either in
            // the working directory or in the dataload_path subfolder.
            if (hakyun == "a")
            {
                if (dataload_path == "")
                {
                    hakyun = IniControl.getIni(".\\usd.ini", "login", "ayear");
                }
                else
                {
                    hakyun = IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "ayear");
                }
            }

            if (hakyundo == "a")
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
            if (aban == "a")
            {
                if (dataload_path == "")
                {
                    aban = IniControl.getIni(".\\usd.ini", "login", "aban");
                }
                else
                {
                    aban = IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "aban");
                }
            }
            // pjj picks the template set, and garo switches to its "g" subfolder and lowers the
            // default maximum table height further down.
            string dir=dbpath_hml+pjj+"\\";
			if(garo)
				dir=dbpath_hml+pjj+"\\g\\";

			// This separator closes the previous page's paragraph before the next page's table;
			// when breakpage is false an empty paragraph stands in for the page break.
			string spageb="<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";//page_break
			if(breakpage==false)
			{
				spageb="<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
			}
			string linechange="\r\n";//중간줄바뀜 처리 2002-4-15
			string linechange2="</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"2\"><CHAR>";
			// linechangeb split on '_': one part replaces the source line-break token; two parts
			// give the ParaShape and CharShape of the paragraph a break turns into, e.g. "5_4"
			// gives ParaShape="5" CharShape="4" and keeps "\r\n"; a third part also replaces the
			// token.
			if(linechangeb!="")
			{
				string[] lcb=linechangeb.Split('_');
				if(lcb.Length==1)
				{
					linechange=linechangeb;
				}
				if(lcb.Length>=2)
				{
					linechange2="</CHAR></TEXT></P><P ParaShape=\""+lcb[0]+"\" Style=\"0\"><TEXT CharShape=\""+lcb[1]+"\"><CHAR>";
				}
				if(lcb.Length>=3)
				{
					linechange=lcb[2];
				}
			};
			List<int> linechange3_linenum_list=new List<int>();
            List<string> linechange3_shape_list = new List<string>();
            // Each entry is "cellIndex_ParaShape_CharShape" and gives that cell column its own
            // break paragraph; entries with fewer than three parts are ignored, and int.Parse
            // throws if the first part is not a number.
            if (linechange_list != null && linechange_list.Count > 0)
            {
                foreach (string s1 in linechange_list)
                {
                    string[] lcl = s1.Split('_');
                    if (lcl.Length >= 3)
                    {
                        linechange3_linenum_list.Add(int.Parse(lcl[0]));
                        linechange3_shape_list.Add("</CHAR></TEXT></P><P ParaShape=\"" + lcl[1] + "\" Style=\"0\"><TEXT CharShape=\"" + lcl[2] + "\"><CHAR>");
                    }
                }
            }
            
			// sb collects the whole document, makeb the current head, row or tail, onelineb one
			// cell, and atableb all rows of the current page; each is cleared after being
			// appended, so they are reused across pages.
			System.Text.StringBuilder sb=new System.Text.StringBuilder(1000000);
			System.Text.StringBuilder makeb=new System.Text.StringBuilder(100000);
			System.Text.StringBuilder onelineb=new System.Text.StringBuilder(10000);
			System.Text.StringBuilder atableb=new System.Text.StringBuilder(50000);

			// t0 is the table head, t1 the row template, and t2 the row template for every data
			// line after the first when t2is is set.
			string table_head=get_fromfile(dir+"t0");
			string table_onelinesp=get_fromfile(dir+"t1");
			string table_onelinesp2=t2is==true?get_fromfile(dir+"t2"):"";
			List<string> celllist_stringbuilder=new List<string>();
            // Cell-by-cell building is needed whenever cellmust is set or columns are merged;
            // cellfile_list then changes from file names into cell template text, either read from
            // those files or taken from the row template by get_celllist.
            if (cellmust == true || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
			{
				if (cellfile_list != null && cellfile_list.Count > 0)
				{
					for (int ii = 0; ii < cellfile_list.Count; ii++)
					{
						celllist_stringbuilder.Add(get_fromfile(cellfile_list[ii]));
					}
					cellfile_list = celllist_stringbuilder;
				}
				else
				{
					if (t2is == true)//2도색 테이블
					{
						cellfile_list = get_celllist(table_onelinesp2);
					}
					else//보통의 table
					{
						cellfile_list = get_celllist(table_onelinesp);
					}
				}
			}
			sb.Append(get_fromfile(dir+"a"));
			// Each entry is "marker ヲ text", and at this point the replacement can only touch the
			// opening fragment "a".
			if(replace_pagehead!=null && replace_pagehead.Count>0)
			{
				foreach(string s1 in replace_pagehead)
				{
					string[] s2=s1.Split('ヲ');
					if(s2.Length>=2)
					{
						sb.Replace(s2[0],get_text(s2[1]).Replace(linechange,linechange2));
					}
				}
			};
			// The font setting is split on 'ロ' and needs at least seven parts: parts 0–3 replace
			// the four font names by Id, and parts 5 and 6 replace the two background colours.
			if(apply_userfont==true)
			{
				string fontlist="";
				if(dataload_path=="")
				{
					fontlist=IniControl.getIni(".\\printhml.ini","gyangsic","gfont");
				}
				else
				{
					fontlist=IniControl.getIni(".\\"+dataload_path+"\\printhml.ini","gyangsic","gfont");
				}
				string[] fs=fontlist.Split('ロ');
				if(fs.Length>=7)
				{
					sb.Replace("Id=\"2\" Name=\"맑은 고딕\"","Id=\"2\" Name=\""+fs[0]+"\"");
					sb.Replace("Id=\"1\" Name=\"돋움\"","Id=\"1\" Name=\""+fs[1]+"\"");
					sb.Replace("Id=\"3\" Name=\"바탕\"","Id=\"3\" Name=\""+fs[2]+"\"");
					sb.Replace("Id=\"0\" Name=\"굴림\"","Id=\"0\" Name=\""+fs[3]+"\"");

					// Colours go through temporary markers so the second replacement cannot hit
					// the first one's result; e.g. if fs[5] were "15987699", a direct replacement
					// would then be turned into fs[6].
					sb.Replace("FaceColor=\"15198183\"","レf배경색1レ");
					sb.Replace("FaceColor=\"15987699\"","レf배경색2レ");
					sb.Replace("レf배경색1レ","FaceColor=\""+fs[5]+"\"");
					sb.Replace("レf배경색2レ","FaceColor=\""+fs[6]+"\"");
				}
			};
			// One pass per page; from the second page on, the page separator goes in before the
			// table.
			for(int i=0;i<nae.Count;i++)//개별 1페이지 끝
			{
				if(i>0)
				{
					sb.Append(spageb);
				}
				List<string> nae2=nae[i];
				// Total table rows are head rows plus tail rows plus data lines times rows per
				// line; e.g. 2 head rows, 1 tail row, 10 lines and 2 rows per line give 23.
				int rowaddr_temp=(rowaddr_st_idx+table_tail_linenum[i]+(nae2.Count*onerow_num));

				// 1366 is the default row height and matches the literal Height="1366" replaced in
				// the templates.
				int h1=1366;
				if(adj_height==true && nae2.Count>0)
				{
					if(line_height==0)
					{
						line_height=h1;
					}
					int line_all_count=nae2.Count;
					if(extra_lines!=null && extra_lines.Length>i)
					{
						line_all_count=line_all_count+extra_lines[i];
					}
					if(table_max_height==0)
					{
						if(garo==true)
						{
							table_max_height=38000;
						}
						else
						{
							table_max_height=62000;
						}
					}

					// Spare height is spread evenly over the lines; e.g. 20 lines at 1366 use
					// 27320 of a 62000 maximum, leaving 34680, i.e. 1734 per line and h1 = 3100,
					// which the default cap then cuts to 2600. line_height, table_max_height and
					// maxlineheight are parameters, so defaults set here stay for later pages.
					int line_height_temp=line_all_count*line_height;
					int hdiff=table_max_height-line_height_temp;
					if(hdiff>10)//+로 커짐
					{
						int hsum=hdiff/line_all_count;
						h1=line_height+hsum;
					}
					else if(line_height!=0)
					{
						h1=line_height;
					}
					else if(hdiff<-10)//-로 작아짐.
					{
						h1=line_height+400;
					}
					
					if(maxlineheight<=0)
					{
						maxlineheight=2600;
					}
					if(h1>maxlineheight)
					{
						h1=maxlineheight;
					}
				}

				List<string> tableall=new List<string>();
				List<int> plus_onerow_num_hap_rowspan=new List<int>(); 
				List<string> plus_processed_cells=new List<string>();
				// For each merged column, runs of consecutive lines with equal values are found:
				// the first line of a run goes into tableall as "line_column" with its row span
				// (run length times onerow_num) at the same index in the parallel list, and the
				// other lines go into plus_processed_cells to be skipped. E.g. values A, A, A, B
				// with one row per line give "0_c" with span 3, skip "1_c" and "2_c", and record
				// nothing for B. Split throws if a line has fewer cells than the column index.
				if(hapcolum_idx_list!=null && hapcolum_idx_list.Count>0)
				{
					for(int hn=0;hn<hapcolum_idx_list.Count;hn++)
					{
						int ss1=-1;
						int ss2=onerow_num;
						// The sentinel only has to differ from every real value so the first line
						// always starts a new run.
						string sold="はzzz";
						int hapcolumn=hapcolum_idx_list[hn];
						for(int k1=0;k1<nae2.Count;k1++)
						{
							string s1=nae2[k1].Split('も')[hapcolumn];
							if(sold==s1)//합쳐진 셀 처리
							{
								ss2=ss2+onerow_num;
								plus_processed_cells.Add(k1.ToString()+"_"+hapcolumn.ToString());
							}
							else 
							{
								if(sold!="はzzz" && ss2!=onerow_num)
								{
									tableall.Add(ss1.ToString()+"_"+hapcolumn.ToString());
									plus_onerow_num_hap_rowspan.Add(ss2);
								}
								ss1=k1;
								ss2=onerow_num;
								sold=s1;
							}
						}
						if(sold!="はzzz" && ss2!=onerow_num)//마지막셀합치기
						{
							tableall.Add(ss1.ToString()+"_"+hapcolumn.ToString());
							plus_onerow_num_hap_rowspan.Add(ss2);
						}
					}
				}
				
				makeb.Append(table_head);
				// Per-page head replacements are "marker ヲ text" pairs, and both sides pass
				// through get_text.
				if(replace_tablehead!=null && replace_tablehead.Count>i)
				{
					foreach(string st1 in replace_tablehead[i])
					{
						string[] s2=st1.Split('ヲ');
						if(s2.Length>=2)
						{
							makeb.Replace(get_text(s2[0]),get_text(s2[1]).Replace(linechange,linechange2));
						}
					}
				};
				// In search mode the first RowCount attribute found is rewritten; otherwise the
				// ム로카 marker and a literal RowCount="6" are replaced.
				char autosearch= auto_search[2];
                
				if (autosearch == '1')
				{
					string RowCount = find_xmlxx_stringbuilder(makeb, "RowCount=\"");
					if (RowCount != "")
					{
						makeb.Replace(RowCount, "RowCount=\"" + rowaddr_temp.ToString() + "\"");
					}
				}
				else
				{
					makeb.Replace("ム로카", rowaddr_temp.ToString());
					makeb.Replace("RowCount=\"6\"", "RowCount=\"" + rowaddr_temp.ToString() + "\"");
				}
				// The last row index is one less than the row count because addresses start at
				// zero.
				int rowaddr_temp1=(rowaddr_temp-1);
				
				autosearch= auto_search[3];
				if (autosearch == '1')
				{
					string EndRowAddr = find_xmlxx_stringbuilder(makeb, "EndRowAddr=\"");
					if (EndRowAddr != "")
					{
						makeb.Replace(EndRowAddr, "EndRowAddr=\"" + rowaddr_temp1.ToString() + "\"");
						int rowaddr_temp2 = (rowaddr_temp - 2);
						makeb.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + rowaddr_temp2.ToString() + "\"");
					}
				}
				else
				{
					makeb.Replace("ム셀존로", rowaddr_temp1.ToString());
					makeb.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + rowaddr_temp1.ToString() + "\"");
				}

				// EndColAddr is filled only on pages without tail rows, from the entry of
				// endCol_Addr for this page.
				if(table_tail_linenum[i]==0)
				{
					if (endCol_Addr != null)
					{
						autosearch = auto_search[3];
						if (autosearch == '1')
						{
							string EndColAddr = find_xmlxx_stringbuilder(makeb, "EndColAddr=\"");
							if (EndColAddr != "")
							{
								makeb.Replace(EndColAddr, "EndColAddr=\"" + endCol_Addr[i] + "\"");
							}
						}
						else
						{
							makeb.Replace("ム셀존콜", endCol_Addr[i]);
							makeb.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[i] + "\"");
						}
					}
				}
				
				// In unnumbered mode each 'レ' is filled in turn from the page's head values; in
				// numbered mode the markers are "レn".
				autosearch= nonumber[0];
				if (autosearch == '1')
				{
					int num1f=0;
					for(int k1=0;k1<makeb.Length;k1++)
					{
						autosearch= makeb[k1];
						if (autosearch == 'レ')
						{
							makeb.Replace("レ",get_text(nae_tablehead[i][num1f]).Replace(linechange,linechange2),k1,1);
							num1f++;
						}
					}
				}
				else
				{
					if(nae_tablehead!=null && nae_tablehead.Count>i)
					{
						// Going from the highest number down keeps "レ1" from consuming the start
						// of "レ10" or "レ11" when there are more than ten values.
						for(int n_length=(nae_tablehead[i].Count-1);n_length>=0;n_length=n_length-1)
						{
							makeb.Replace("レ"+n_length.ToString(),get_text(nae_tablehead[i][n_length]).Replace(linechange,linechange2));//역순으로 처리해야 함.
						}
					}
				}
				// Year, grade, class and, if given, semester placeholders are filled after all
				// other head replacements.
				makeb.Replace("20○○",hakyundo);
				makeb.Replace("○학년",hakyun+"학년");
				makeb.Replace("○반",aban+"반");
				if(hakgi!="")
				{
					makeb.Replace("○학기",hakgi+"학기");
				}
				sb.Append(makeb);
				makeb.Clear();

				// RowAddr is the running row address and starts just below the head rows. add_ccc
				// holds the addresses used in t1 and add_ccc2 those in t2, one row group lower;
				// e.g. 2 head rows and 2 rows per line give {2,3} and {4,5}.
				int RowAddr=rowaddr_st_idx;

				List<int> add_ccc=new List<int>();
				List<int> add_ccc2=new List<int>();
				for(int jj1=0;jj1<onerow_num;jj1++)
				{
					add_ccc.Add(jj1+rowaddr_st_idx);
					add_ccc2.Add(jj1+rowaddr_st_idx+onerow_num);
				}

				for(int j=0;j<nae2.Count;j++)
				{
					List<int> addtemp=add_ccc;
					string onelinesp=table_onelinesp;
					if(t2is && j!=0)
					{
						onelinesp=table_onelinesp2;
						addtemp=add_ccc2;
					}
					// In cell mode a row is built from separate cell templates, and the shape
					// lists are used only when they have one entry per page and at least one entry
					// per data line on this page, each line's entry split on 'も' by cell.
					if(cellmust==true || (hapcolum_idx_list!=null && hapcolum_idx_list.Count>0))
					{
						makeb.Append("<ROW>");
						String[] anaej=nae2[j].Split('も');
						string[] cellshape=null;
						string[] charshape=null;
						string[] parashape=null;
						if(cellborderfill_list!=null && cellborderfill_list.Count==nae.Count && cellborderfill_list[i].Count>=nae2.Count)
						{
							cellshape=cellborderfill_list[i][j].Split('も');
						}
						if(charshape_list!=null && charshape_list.Count==nae.Count && charshape_list[i].Count>=nae2.Count)
						{
							charshape=charshape_list[i][j].Split('も');
						}
						
						if(parashape_list!=null && parashape_list.Count==nae.Count && parashape_list[i].Count>=nae2.Count)
						{
							parashape=parashape_list[i][j].Split('も');
						}
						for(int o=0;o<cellfile_list.Count;o++)
						{
							// numstr is the suffix for this cell's markers, such as "コ", "よ", "ろ"
							// and "レ" followed by it.
							string numstr=conv_2num(o);
							int rowspan_=onerow_num;
							string asercht=j.ToString()+"_"+o.ToString();
							// A cell inside a merged run produces no markup, because onelineb
							// stays empty; the row span of the run's first cell covers it.
							if(plus_processed_cells.IndexOf(asercht)==-1)
							{
								int ic3=tableall.IndexOf(asercht);
								if(ic3!=-1)
								{
									rowspan_=plus_onerow_num_hap_rowspan[ic3];
								}
								onelineb.Append(cellfile_list[o]);
								autosearch= auto_search[5];
								if (autosearch == '1')
								{
									string RowSpan = find_xmlxx_stringbuilder(onelineb, "RowSpan=\"");
									if (RowSpan != "")
									{
										onelineb.Replace(RowSpan, "RowSpan=\"" + rowspan_.ToString() + "\"");
									}
								}
								else
								{
									onelineb.Replace("RowSpan=\"1\"", "RowSpan=\"" + rowspan_.ToString() + "\"");
									onelineb.Replace("ム로스", rowspan_.ToString());
								}

								if (adj_height == true)
								{
									autosearch = auto_search[4];
									if (autosearch == '1')
									{
										string RowSpan = find_xmlxx_stringbuilder(onelineb, "Height=\"");
										if (RowSpan != "")
										{
											onelineb.Replace(RowSpan, "Height=\"" + h1.ToString() + "\"");
										}
									}
									else
									{
										onelineb.Replace("Height=\"1366\"", "Height=\"" + h1.ToString() + "\"");
										onelineb.Replace("ム높이", h1.ToString());
									}
								}
								
								// An empty shape value puts back the template's default value for
								// the marker: 2 for borders, 3 for character shape and 7 for
								// paragraph shape.
								if(cellshape!=null && cellshape.Length>o)
								{
									string cellshape_temp=cellshape[o];
									if(cellshape_temp!="")
									{
										autosearch = auto_search[0];
										if (autosearch == '1')
										{
											string CellBorderFill = find_xmlxx_stringbuilder(onelineb, "<CELL BorderFill=\"");
											if (CellBorderFill != "")
											{
												onelineb.Replace(CellBorderFill, "<CELL BorderFill=\"" + cellshape_temp + "\"");
											}
										}
										else
										{
											onelineb.Replace("コ" + numstr, cellshape_temp);
											onelineb.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + cellshape_temp + "\"");
										}
									}
									else
									{
										onelineb.Replace("コ"+numstr,"2");
									}
								}

								if(charshape!=null && charshape.Length>o)
								{
									string charshape_temp=charshape[o];
									if(charshape_temp!="")
									{
										autosearch = auto_search[1];
										if (autosearch == '1')
										{
											string TEXT_shape = find_xmlxx_stringbuilder(onelineb, "<TEXT CharShape=\"");
											if (TEXT_shape != "")
											{
												onelineb.Replace(TEXT_shape, "<TEXT CharShape=\"" + charshape_temp + "\"");
											}
										}
										else
										{
											onelineb.Replace("よ" + numstr, charshape_temp);
											onelineb.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + charshape_temp + "\"");
										}
									}
									else
									{
										onelineb.Replace("よ"+numstr,"3");
									}
								}
								if(parashape!=null && parashape.Length>o)
								{
									string parashape_temp=parashape[o];
									if(parashape_temp!="")
									{
										autosearch = auto_search[1];
										if (autosearch == '1')
										{
											string TEXT_shape = find_xmlxx_stringbuilder(onelineb, "<P ParaShape=\"");
											if (TEXT_shape != "")
											{
												onelineb.Replace(TEXT_shape, "<P ParaShape=\"" + parashape_temp + "\"");
											}
										}
										else
										{
											onelineb.Replace("ろ" + numstr, parashape_temp);
											onelineb.Replace("<P ParaShape=\"7\"", "<P ParaShape=\"" + parashape_temp + "\"");
										}
									}
									else
									{
										onelineb.Replace("ろ"+numstr,"7");
									}
								}
								// A data line consisting only of "ロ" leaves its text markers
								// unfilled.
								if(anaej.Length>o && nae2[j]!="ロ")//ロ는리스트 ロ로 되어 있는 과목 찾지 못함 버그 있었음.
								{
									// A column listed in linechange_list gets its own break
									// paragraph instead of linechange2.
									int lcidx=linechange3_linenum_list.IndexOf(o);
									autosearch= nonumber[1];
									if (autosearch == '1')
									{
										if(lcidx==-1)
										{
											onelineb.Replace("レ",get_text(anaej[o]).Replace(linechange,linechange2));
										}
										else
										{
											onelineb.Replace("レ",get_text(anaej[o]).Replace(linechange,linechange3_shape_list[lcidx]));
										}
									}
									else
									{
										if(lcidx==-1)
										{
											onelineb.Replace("レ"+numstr,get_text(anaej[o]).Replace(linechange,linechange2));
											// With fewer than ten cells the plain "レ0" to "レ9"
											// markers are filled as well as the numstr form.
											if(cellfile_list.Count<10)
											{
												onelineb.Replace("レ"+o.ToString(),get_text(anaej[o]).Replace(linechange,linechange2));
											}
										}
										else
										{
											onelineb.Replace("レ"+numstr,get_text(anaej[o]).Replace(linechange,linechange3_shape_list[lcidx]));
											if(cellfile_list.Count<10)
											{
												onelineb.Replace("レ"+o.ToString(),get_text(anaej[o]).Replace(linechange,linechange3_shape_list[lcidx]));
											}
										}
									}
								}
							}
							makeb.Append(onelineb);
							onelineb.Clear();
						}
						makeb.Append("</ROW>");
					}
					else
					{
						// In whole-row mode one row template is filled; here the shape lists are
						// read at [page][cell], with one plain entry per cell instead of a 'も'
						// string per line.
						int onerow_num_temp2=onerow_num;
						
						makeb.Append(onelinesp);
						makeb.Replace("ム로스",onerow_num_temp2.ToString());
						if(adj_height==true)
						{
							autosearch= auto_search[4];
							if (autosearch == '1')
							{
								string RowSpan = find_xmlxx_stringbuilder(makeb, "Height=\"");
								if (RowSpan != "")
								{
									makeb.Replace(RowSpan, "Height=\"" + h1.ToString() + "\"");
								}
							}
							else
							{
								makeb.Replace("Height=\"1366\"", "Height=\"" + h1.ToString() + "\"");
								makeb.Replace("ム높이", h1.ToString());
							}
						}
						String[] anae=nae2[j].Split('も');
						for(int jj=0;jj<anae.Length;jj++)
						{
							string numstr=conv_2num(jj);
							if(cellborderfill_list!=null && cellborderfill_list[i].Count>=anae.Length)
							{
								string cellshape0=cellborderfill_list[i][jj];
								if(cellshape0!="")
								{
									makeb.Replace("コ"+numstr,cellshape0);
								}
								else
								{
									makeb.Replace("コ"+numstr,"2");
								}
							}
							if(charshape_list!=null && charshape_list[i].Count>=anae.Length)
							{
								string charshape_temp=charshape_list[i][jj];
								if(charshape_temp!="")
								{
									makeb.Replace("よ"+numstr,charshape_temp);
								}
								else
								{
									makeb.Replace("よ"+numstr,"3");
								}
							}
							autosearch= nonumber[1];
                            if (autosearch != '1')
							{
								makeb.Replace("レ"+numstr,get_text(anae[jj]).Replace(linechange,linechange2));
							}
						}
						
						// In unnumbered mode the bare 'レ' markers are filled in order, one cell
						// value each.
						autosearch= nonumber[1];
						if (autosearch == '1')
						{
							int num1t=0;
							for(int k1=0;k1<makeb.Length;k1++)
							{
                                autosearch = makeb[k1];
                                if (autosearch == 'レ')
								{
									makeb.Replace("レ",get_text(anae[num1t]).Replace(linechange,linechange2),k1,1);
									num1t=num1t+1;
								}
							}
						}
					}

					// In search mode the first RowAddr found is parsed by turning its quotes into
					// 'レ' and taking the second part; that address and the next onerow_num−1 are
					// moved to the running counter, e.g. 2 and 3 become 10 and 11. If parsing
					// fails only the found attribute is changed and the counter moves on by one.
					autosearch= auto_search[6];
					if (autosearch == '1')
					{
						string RowAddr_str = find_xmlxx_stringbuilder(makeb, "RowAddr=\"");
						if (RowAddr_str != "")
						{
							try
							{
								int RowAddr_int = Convert.ToInt32(RowAddr_str.Replace('\"', 'レ').Split('レ')[1]);
								for (int ixa00 = 0; ixa00 < onerow_num; ixa00++)
								{
									makeb.Replace("RowAddr=\"" + RowAddr_int.ToString() + "\"", "RowAddr=\"" + RowAddr.ToString() + "\"");
									RowAddr_int++;
									RowAddr++;
								}
							}
							catch
							{
								makeb.Replace(RowAddr_str, "RowAddr=\"" + RowAddr.ToString() + "\"");
								RowAddr++;
							}
						}
					}
					else
					{
						// Otherwise the template addresses from add_ccc or add_ccc2 and the "ム로에n"
						// markers are replaced, one row at a time.
						for (int ixa0 = 0; ixa0 < onerow_num; ixa0++)
						{
							makeb.Replace("RowAddr=\"" + addtemp[ixa0] + "\"", "RowAddr=\"" + RowAddr.ToString() + "\"");
							makeb.Replace("ム로에" + ixa0.ToString(), RowAddr.ToString());
							RowAddr++;
						}
					}
					// Per-line replacements are 'も'-separated "marker ヲ text" pairs;
					// rownae_replace needs an entry for every page when given.
					if (rownae_replace != null && rownae_replace[i].Count > j)
					{
						string[] rownae = rownae_replace[i][j].Split('も');
						foreach (string st1 in rownae)
						{
							string[] s2 = st1.Split('ヲ');
							if (s2.Length >= 2)
							{
								makeb.Replace(s2[0], get_text(s2[1]).Replace(linechange, linechange2));
							}
						}
					}
					atableb.Append(makeb);
					makeb.Clear();
				}
				// Merge markers "は0" to "はN" are removed from highest to lowest so "は1" does not
				// strip the start of "は10", and then any bare "は" is removed.
				if(dellhap_num>0)
				{
					for(int d=dellhap_num;d>=0;d=d-1)
					{
						atableb.Replace("は"+d.ToString(),"");
					}
					atableb.Replace("は","");
				}
				// Page-level replacements are applied to all rows of the page at once, with line
				// breaks converted on both sides.
				if (nae_replace != null && nae_replace.Count > i)
				{
					foreach (string st1 in nae_replace[i])
					{
						string[] s2 = st1.Split('ヲ');
						if (s2.Length >= 2)
						{
							atableb.Replace(get_text(s2[0]).Replace(linechange, linechange2), get_text(s2[1]).Replace(linechange, linechange2));
						}
					}
				}
				sb.Append(atableb);
				atableb.Clear();
				// Page index 1 can use its own tail fragment named by tail2; every other page with
				// tail rows uses t3, and row addresses continue after the data rows.
				if(table_tail_linenum[i]>0)
				{
					if(i==1 && tail2!="")
					{
						makeb.Append(get_fromfile(dir+tail2));
					}
					else
					{
						makeb.Append(get_fromfile(dir+"t3"));
					}

					autosearch= auto_search[7];
					if (autosearch == '1')
					{
						// Addresses are first changed into temporary "へ" markers and only then
						// into final numbers, so a new number that equals a later template address
						// is not rewritten again; e.g. template rows 5 and 6 with the counter at 6
						// would otherwise let 6 be moved twice.
						string RowAddr_str = find_xmlxx_stringbuilder(makeb, "RowAddr=\"");
						if (RowAddr_str != "")
						{
							try
							{
								List<string> supple_cells = new List<string>();
								int RowAddr_int = Convert.ToInt32(RowAddr_str.Replace('\"', 'レ').Split('レ')[1]);
								for (int ixa00 = 0; ixa00 < table_tail_linenum[i]; ixa00++)
								{
									string sd = "へ" + conv_2num(ixa00);
									makeb.Replace("RowAddr=\"" + RowAddr_int.ToString() + "\"", sd);
									supple_cells.Add(sd);
				
									RowAddr_int++;
								}
								for (int ixa00 = 0; ixa00 < table_tail_linenum[i]; ixa00++)
								{
									makeb.Replace(supple_cells[ixa00], "RowAddr=\"" + RowAddr.ToString() + "\"");
									RowAddr++;
								}
							}
							catch
							{
								makeb.Replace(RowAddr_str, "RowAddr=\"" + RowAddr.ToString() + "\"");
								RowAddr++;
							}
						}
					}
					else
					{
						for(int ixa0=0;ixa0<table_tail_linenum[i];ixa0++)
						{
							replace_row_sb(makeb,ixa0,"RowAddr=\"5\"","RowAddr=\""+RowAddr.ToString()+"\"");
							makeb.Replace("ム로에"+ixa0.ToString(),RowAddr.ToString());
							RowAddr++;
						}
					}

					if (replace_tabletail != null && replace_tabletail.Count > i)
					{
						foreach (string st1 in replace_tabletail[i])
						{
							string[] s2 = st1.Split('ヲ');
							if (s2.Length >= 2)
							{
								makeb.Replace(get_text(s2[0]), get_text(s2[1]).Replace(linechange, linechange2));
							}
						}
					}
					autosearch = nonumber[2];
					if (autosearch == '1')
					{
						int num1t = 0;
						for (int k1 = 0; k1 < makeb.Length; k1++)
						{
							autosearch = makeb[k1];
							if (autosearch == 'レ')
							{
								makeb.Replace("レ", get_text(nae_tabletail[i][num1t]).Replace(linechange, linechange2), k1, 1);
								num1t = num1t + 1;
							}
						}
					}
					else
					{
						if (nae_tabletail != null && nae_tabletail.Count > i)
						{
							for (int n_length = nae_tabletail[i].Count - 1; n_length >= 0; n_length = n_length - 1)
							{
								makeb.Replace("レ" + n_length.ToString(), get_text(nae_tabletail[i][n_length]).Replace(linechange, linechange2));//역순으로 처리해야 함.
							}
						}
					}
					if(hakgi!="")
					{
						makeb.Replace("○학기",hakgi+"학기");
					}
					// The hours placeholder receives the number of data lines on this page.
					makeb.Replace("○시간",nae2.Count.ToString()+"시간");
				}
				else
				{
					// Without tail rows the table is closed here, since the tail fragment would
					// otherwise close it.
					makeb.Append("</TABLE>");//tail에서 해줌.
				}
				sb.Append(makeb);
				makeb.Clear();
			}

			//transfrom start
			sb.Append(get_fromfile(dir+"b"));

			// An empty name gets a default, and ".hwp" is added unless the name is longer than
			// five characters and already ends with it, e.g. "report" becomes "report.hwp".
			savefilename=fix_hwpfilename(savefilename);
			if(savefilename=="")
			{
				savefilename="한글변환파일.hwp";
			}
			else if(!(savefilename.Length>5 && savefilename.Substring(savefilename.Length-4)==".hwp"))
			{
				savefilename=savefilename+".hwp";
			}
			string hwpfilename="hwp\\"+savefilename;
			// The file goes into the "hwp" folder below the working directory, and Process.Start
			// opens it with the program registered for .hwp when ee_hwpopen is set.
			StreamWriter osth=new StreamWriter(hwpfilename);
			osth.Write(sb);
			osth.Close();
			Cursor.Current=Cursors.Default;
			if(ee_hwpopen==true)
			{
				Process.Start(hwpfilename);//자동
			}
			//transfrom end
		}
		/// <summary>
		/// Same as the overload below with an empty class name, and the returned file path is
		/// dropped.
		/// </summary>
		public void h_year_table_t(string syear,string hakgi,string subj_only)
		{
			h_year_table_t(syear,hakgi,subj_only,"");
		}
		/// <summary>
		/// Both Jet connections open files in the working directory; year_table.mdb is passed as
		/// the last argument, whose parameter is named Conny, and sm_md.mdb as the one named
		/// Connmd.
		/// </summary>
		public string h_year_table_t(string syear,string hakgi,string subj_only,string bname)
		{
			OleDbConnection Connmd=new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
			Connmd.Open();
			OleDbConnection Conny=new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
			Conny.Open();
			string hwpfilename=h_year_table_t(syear,hakgi,subj_only,bname,Conny,Connmd);
			Connmd.Close();
			Conny.Close();
			return hwpfilename;
		}
		/// <summary>
		/// Fills the "yeartime_dt" template set: hakgi "0" adds sections for semesters 1 and 2, "1"
		/// or "2" only that semester, and any other value none, leaving just fragments "a" and "b".
		/// Each section comes from h_year_table_t_making. The file name holds grade and class, plus
		/// the semester unless hakgi is "0", and the relative path is returned.
		/// </summary>
		public string h_year_table_t(string syear,string hakgi,string subj_only,string bname,OleDbConnection Connmd,OleDbConnection Conny)
		{
			string pjj="yeartime_dt";
			string dir=dbpath_hml+pjj+"\\";

			System.Text.StringBuilder sb=new System.Text.StringBuilder(1000000);
			sb.Append(get_fromfile(dir+"a"));

			List<string> semester_list=new List<string>();
			if(hakgi=="0" || hakgi=="1")
			{
				semester_list.Add("1");
			}
			if(hakgi=="0" || hakgi=="2")
			{
				semester_list.Add("2");
			}

			foreach(string s1 in semester_list)
			{
				sb.Append(h_year_table_t_making(dir,syear,s1,subj_only,bname,Connmd,Conny));
			}

			sb.Append(get_fromfile(dir+"b"));



			string savname=syear+"학년_"+bname+"반_연간시간표.hwp";
			if(hakgi!="0")
			{
				savname=syear+"학년_"+bname+"반_"+hakgi+"학기_연간시간표.hwp";
			}

			string hwpfilename="hwp\\"+savname;
			StreamWriter osth=new StreamWriter(hwpfilename);
			osth.Write(sb);
			osth.Close();
			Cursor.Current=Cursors.Default;
			if(ee_hwpopen==true)
			{
				Process.Start(hwpfilename);//자동
			}
			return hwpfilename;
		}
	}
}
