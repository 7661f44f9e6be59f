/*
 * Builds one word-processor document in HML markup from template fragments and writes it under the
 * hwp folder, then opens it. Fragments come from a folder named after pjj: "a" is the document
 * head, "t0" the table head, "t1" or "t2" the cell templates, "t3" or tail2 the table tail, and
 * "b" the document end. For each table in nae, it sizes the rows to fill the page, works out
 * vertical merges, fills the head, emits one ROW per record and renumbers row addresses. It then
 * applies replacements and adds the tail. Four StringBuilders carry the text in turn: arr_cel is a
 * cell, arr_row a row, head or tail, arr_cels a table body and arr is the whole document. Each is
 * cleared after being appended to the next.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.setting_ban;

namespace dravalio.schoolmaster.sm_hml_maker
{
	/// <summary>
	/// Form1에 대한 요약 설명입니다.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Each nae[nn] holds the records of table nn, and a record's fields are joined by 'も'.
		/// Replacement entries have the form "old ヲ new". auto_search must have at least 8
		/// characters and nonumber at least 3. In each, a '1' at a position chooses search-based or
		/// sequential filling, and any other character chooses fixed literals and markers.
		/// table_tail_linenum needs one entry per table. onerow_num is the number of template rows
		/// that one record occupies.
		/// </summary>
		private void hml_maker_sisucheck(string pjj, List<List<string>> nae, List<List<string>> nae_tablehead, List<List<string>> nae_tabletail, List<List<string>> nae_replace, List<List<string>> replace_tablehead, List<List<string>> replace_tabletail, string savefilename, List<int> hapcolum_idx_list, bool adj_height, bool garo, bool breakpage, string nonumber, int dellhap_num, string auto_search, int rowaddr_st_idx, List<int> table_tail_linenum, string tail2, List<List<string>> cellborderfill_list, List<List<string>> charshape_list, List<string> replace_pagehead, bool cellmust, List<string> cellfile_list, int line_height, int table_max_height, int[] extra_lines, bool t2is, int onerow_num, string hakgi, string hakyun, string hakyundo, string aban, string dataload_path, string linechangeb, List<List<string>> rownae_replace, List<string> endCol_Addr, List<List<string>> parashape_list)
		{
		 
		 // The wait cursor stays until the file has been written, and is reset just before the
		 // document is opened.
		 Cursor.Current = Cursors.WaitCursor;
		 
			if(hakyun == "a")
			{
				if(dataload_path == "")
				{
					hakyun = IniControl.getIni(@".\usd.ini","login","ayear");
				}
				else
				{
					hakyun = IniControl.getIni(@".\" + dataload_path + @"\usd.ini","login","ayear");
				}
			}
			if(hakyundo == "a")
			{
				if(dataload_path == "")
				{
					hakyundo = IniControl.getIni(@".\inis.ini","ayear","ayear");
				}
				else
				{
					hakyundo = IniControl.getIni(@".\" + dataload_path + @"\inis.ini","ayear","ayear");
				}
			}
			if(aban == "a")
			{
				if(dataload_path == "")
				{
					aban = IniControl.getIni(@".\usd.ini","login","aban");
				}
				else
				{
					aban = IniControl.getIni(@".\" + dataload_path + @"\usd.ini","login","aban");
				}
			}
			
			// With pjj "sisucheck2" and garo set, templates are read from dbpath_hml +
			// "sisucheck2\g\".
			string new_dbpath_hml = dbpath_hml + pjj + @"\";
			if(garo)
			{
				new_dbpath_hml = dbpath_hml + pjj + @"\g\";
			}
			// Set when one of certain sisucheck3 or sisucheck3n columns has the most wrapped
			// lines, which caps the row height at 2000. It is declared outside the table loop, so
			// once set it also applies to later tables.
			bool maxidxof20 = false;
			

			//설정
			string pagebreaking = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
			// Added before every table after the first. Without breakpage, an empty paragraph
			// separates the tables instead of a page break.
			if(!breakpage)
			{
				pagebreaking = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
			}


			//줄바꿈이 있는 경우
			string linechange = "\r\n";
			string linechangen = "</CHAR></TEXT></P><P ParaShape=\"2\" Style=\"0\"><TEXT CharShape=\"7\"><CHAR>";
			//출결
			string linechanged = "</CHAR></TEXT></P><P ParaShape=\"2\" Style=\"0\"><TEXT CharShape=\"8\"><CHAR>";
			string linechange_right17 = "</CHAR></TEXT></P><P ParaShape=\"4\" Style=\"0\"><TEXT CharShape=\"17\"><CHAR>";	//오른쪽
			string linechange_right18 = "</CHAR></TEXT></P><P ParaShape=\"4\" Style=\"0\"><TEXT CharShape=\"18\"><CHAR>";	//오른쪽
			string linechange_center = "</CHAR></TEXT></P><P ParaShape=\"3\" Style=\"0\"><TEXT CharShape=\"13\"><CHAR>";	//가운데
			string linechange_right12 = "</CHAR></TEXT></P><P ParaShape=\"4\" Style=\"0\"><TEXT CharShape=\"12\"><CHAR>";	//오른쪽
			
			// linechangeb is split on '_'. One part gives a new break sequence. Two parts give the
			// ParaShape and CharShape for linechangen. A third part also sets the break sequence,
			// so "5_9_|" gives ParaShape 5 and CharShape 9, with breaks on "|".
			if(linechangeb != "")
			{
				string[] linechangebs = linechangeb.Split('_');
				if(linechangebs.Length == 1)
				{
					linechange = linechangeb;
				}
				if(linechangebs.Length >= 2)
				{
					linechangen = "</CHAR></TEXT></P><P ParaShape=\"" + linechangebs[0] + "\" Style=\"0\"><TEXT CharShape=\"" + linechangebs[1] + "\"><CHAR>";
				}
				if(linechangebs.Length >= 3)
				{
					linechange = linechangebs[2];
				}
			}
			
		
			StringBuilder arr = new StringBuilder(1000000);
			StringBuilder arr_row = new StringBuilder(100000);
			StringBuilder arr_cel = new StringBuilder(10000);
			StringBuilder arr_cels = new StringBuilder(50000);
			
			// t1 is the cell template, and t2 replaces it for cell splitting when t2is is set.
			// t2is also changes which template row addresses are renumbered.
			string temp_row = get_fromfile(new_dbpath_hml + @"t0");
			string temp_cel = get_fromfile(new_dbpath_hml + @"t1");
			string temp_cel2 = "";
			if(t2is)
			{
				temp_cel2 = get_fromfile(new_dbpath_hml + @"t2");
			}
			
			List<string> cel_list = new List<string>();
			
			// Separate cell templates are needed only when rows are built cell by cell. A given
			// cellfile_list holds file paths whose contents replace the list; otherwise, the cell
			// template is split by get_celllist.
			if(cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
			{
				if(cellfile_list != null && cellfile_list.Count > 0)
				{
					for(int k=0;k<cellfile_list.Count;k++)
					{
						cel_list.Add(get_fromfile(cellfile_list[k]));
					}
					cellfile_list = cel_list;
				}
				else
				{
					if(t2is)
					{
						cellfile_list = get_celllist(temp_cel2);
					}
					else
					{
						cellfile_list = get_celllist(temp_cel);
					}
				}
			}
			
			
			// In page-head entries, the key is used as written and only the new text passes
			// through get_text.
			if(replace_pagehead != null && replace_pagehead.Count > 0)
			{
				arr_row.Append(get_fromfile(new_dbpath_hml + @"a"));
				foreach(string rpa in replace_pagehead)
				{
					string[] rpas = rpa.Split('ヲ');
					if(rpas.Length >=2)
					{
						arr_row.Replace(rpas[0], get_text(rpas[1]).Replace(linechange, linechangen));
					}
				}
				
				arr.Append(arr_row);
				arr_row.Clear();
			}
			else
			{
				arr.Append(get_fromfile(new_dbpath_hml + @"a"));
			}
			
			
			for(int nn=0;nn<nae.Count;nn++)
			{
				if(nn > 0)
				{
					 arr.Append(pagebreaking);
				}
				
				List<string> naen = nae[nn];
				// This is the table's total row count. For example, with rowaddr_st_idx 2, one
				// tail row, 10 records and onerow_num 1, it gives 2 + 1 + 10 = 13.
				int table_end_addr = rowaddr_st_idx + table_tail_linenum[nn] + (naen.Count*onerow_num);

				// 1084 is the cell height used when no adjustment happens.
				int nonum = 1084;
				if(adj_height && naen.Count > 0)
				{
					// line_height is a parameter, so a value set here carries over to later
					// tables.
					if(line_height == 0)
						line_height = nonum;

					int tlg = naen.Count;
					if(extra_lines != null && extra_lines.Length > nn)
						tlg += extra_lines[nn];
					
					// The default is assigned once and then kept for all later tables.
					if(table_max_height == 0)
					{
						if(pjj=="sisucheck1")
							table_max_height = get_table_max_height(5765,2168,garo);
						else if(garo)
							table_max_height = 37530;
						else
							table_max_height = 61530;
					}
					// This estimates the table height in the same units as the Height attribute:
					// one line_height per line, plus extra height for wrapped text.
					int taghap = tlg*line_height;
					int add_hei = 0;
					
					// For each template, the record fields at the listed indexes are measured at
					// the given widths. The largest wrapped line count is turned into extra height
					// by get_line_anurri_height. Records must have at least as many fields as the
					// highest index used.
					System.Drawing.Font font = new System.Drawing.Font("돋움",6);
					foreach(string naens in naen)
					{
						string[] naenss = naens.Split('も');
						if(pjj=="sisucheck3")
						{
							int box1full1 = get_boxlines(naenss[19],181,font);
							int box1full2 = get_boxlines(naenss[20],124,font);
							if(box1full2 > box1full1)
								box1full1 = box1full2;

							box1full2 = get_boxlines(naenss[9],181,font);
							if(box1full2 > box1full1)
							{
								box1full1 = box1full2;
								maxidxof20 = true;
							}

							box1full2 = get_boxlines(naenss[10],181,font);
							if(box1full2 > box1full1)
							{
								box1full1 = box1full2;
								maxidxof20 = true;
							}

							box1full2 = get_boxlines(naenss[11],181,font);
							if(box1full2 > box1full1)
							{
								box1full1 = box1full2;
								maxidxof20 = true;
							}
							int box1qrow1 = get_line_anurri_height(box1full1, 400,600);
							add_hei += box1qrow1;
						}
						else if(pjj=="sisucheck3n")
						{
							int box1full1 = get_boxlines(naenss[17],181,font);
							int box1full2 = get_boxlines(naenss[18],124,font);
							if(box1full2 > box1full1)
								box1full1 = box1full2;

							box1full2 = get_boxlines(naenss[9],181,font);
							if(box1full2 > box1full1)
							{
								box1full1 = box1full2;
								maxidxof20 = true;
							}

							int box1qrow1 = get_line_anurri_height(box1full1, 400,600);
							add_hei += box1qrow1;
						}
						else if(pjj=="sisucheck2y")
						{
							int box1full1 = get_boxlines(naenss[20],228,font);
							int box1qrow1 = get_line_anurri_height(box1full1, 400,600);
							add_hei += box1qrow1;
						}
						else if(pjj=="sisucheck3y")
						{
							int box1full1 = get_boxlines(naenss[14],181,font);
							int box1full2 = get_boxlines(naenss[15],165,font);
							if(box1full2 > box1full1)
								box1full1 = box1full2;

							int box1qrow1 = get_line_anurri_height(box1full1, 400,600);
							add_hei += box1qrow1;
						}
						else if(pjj=="sisucheck1")
						{

							// sisucheck1 measures column 26 with a 7-point font and different
							// height factors. That font is created and disposed for each record.
							System.Drawing.Font font1 = new System.Drawing.Font("돋움",7);
							int box1full1 = get_boxlines(naenss[26],215,font1);
							int box1qrow1 = get_line_anurri_height(box1full1, 600,700);
							add_hei += box1qrow1;
							font1.Dispose();
						}
						else if(pjj=="sisucheck2")
						{
							int box1full1 = get_boxlines(naenss[21],173,font);
							int box1qrow1 = get_line_anurri_height(box1full1, 400,600);
							add_hei += box1qrow1;
						}
					}
					
					taghap += add_hei;
					font.Dispose();
					
					// The second table reserves two further 1266 units.
					if(nn==1)
					{
						taghap += 1266;
						taghap += 1266;
					}
					// The leftover height is spread over every line. For example, with a maximum
					// of 61530, 20 lines of 1084 and no extra, 39850 is left, which is 1992 per
					// line. That gives 3076, which is then capped at 2800.
					int addheiman = table_max_height-taghap;
							
					if(addheiman > 10)
					{
						int lineheight_plus = addheiman / tlg;

						nonum = line_height + lineheight_plus;			//1줄의 키
					}
					else if(line_height != 0)
						nonum = line_height;
					
					
					if(nonum > 2800)
						nonum = 2800;
						
					if(maxidxof20 && nonum > 2000)
						nonum = 2000;
						
				}
				
				// For each merge column co, consecutive records with the same field value form a
				// run. The run's first record is stored as "row_col" with its total rowspan, and
				// its other records go into rowhap_strlist so that their cells are skipped. With
				// onerow_num 1 and values A, A, B, this gives "0_0" with span 2 and "1_0" as
				// skipped. B alone is not recorded. Merge column indexes are later compared with
				// cell indexes.
				List<string> endcolhap_strlist = new List<string>();

				List<int> rowspan_list = new List<int>();
				List<string> rowhap_strlist = new List<string>();
				
				if(hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
				{
					for(int j=0;j<hapcolum_idx_list.Count;j++)
					{
						int currentaddr = -1;
						int rowspan_ = onerow_num;
						// "はzzz" marks that no title has been seen yet. A record too short for
						// column co resets the run.
						string baftitle = "はzzz";
						//바로직전 타이틀과 비교할 거임
						int co = hapcolum_idx_list[j];
						for(int i=0;i<naen.Count;i++)
						{
							string[] cols = naen[i].Split('も');
							string currenttitle = co < cols.Length ? cols[co] : null;
							if(currenttitle != null && baftitle == currenttitle)
							{
								rowspan_ += onerow_num;
								rowhap_strlist.Add(i.ToString() + "_" + co.ToString());
							}
							else
							{
								if(baftitle != "はzzz" && rowspan_ != onerow_num)
								{
									endcolhap_strlist.Add(currentaddr.ToString() + "_" + co.ToString());
									rowspan_list.Add(rowspan_);
								}
								currentaddr = i;
								rowspan_ = onerow_num;
								baftitle = currenttitle ?? "はzzz";
								
							}
						}
						
						
						// This closes a run that reaches the last record.
						if(baftitle != "はzzz" && rowspan_ != onerow_num)
						{
							endcolhap_strlist.Add(currentaddr.ToString() + "_" + co.ToString());
							rowspan_list.Add(rowspan_);
						}
					}
					
				}
				
				arr_row.Append(temp_row);
				
				if(replace_tablehead != null && replace_tablehead.Count > nn)
				{
					foreach(string rt in replace_tablehead[nn])
					{
						string[] rts = rt.Split('ヲ');
						if(rts.Length >= 2)
						{
							arr_row.Replace(get_text(rts[0]),get_text(rts[1]).Replace(linechange, linechangen));
						}
					}
				}
				
				//라인위치찾기
				if(auto_search[2]=='1')
				{
					// With the flag set, the first RowCount attribute found is replaced.
					// Otherwise, the template's literal value 6 and its marker are replaced.
					string addrs = find_xmlxx_stringbuilder(arr_row,"RowCount=\"");
					if(addrs != "")
						arr_row.Replace(addrs, "RowCount=\"" + table_end_addr.ToString() + "\"");
				}
				else
				{
					arr_row.Replace("RowCount=\"6\"", "RowCount=\"" + table_end_addr.ToString() + "\"");
					arr_row.Replace("ム로카",table_end_addr.ToString());
				}
				
				int endrow = table_end_addr-1;
				
				if(auto_search[3]=='1')
				{
					string endaddrs = find_xmlxx_stringbuilder(arr_row,"EndRowAddr=\"");
					if(endaddrs != "")
						arr_row.Replace(endaddrs, "EndRowAddr=\"" + endrow.ToString() + "\"");
				}
				else
				{
					arr_row.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + endrow.ToString() + "\"");
					arr_row.Replace("ム셀존로",endrow.ToString());
				}
				
				// EndColAddr is set only for tables without a tail, and then endCol_Addr needs an
				// entry for table nn.
				if(table_tail_linenum[nn] == 0)
				{
					if(endCol_Addr != null)
					{
						if(auto_search[3]=='1')
						{
							string endaddrs = find_xmlxx_stringbuilder(arr_row,"EndColAddr=\"");
							if(endaddrs != "")
								arr_row.Replace(endaddrs, "EndColAddr=\"" + endCol_Addr[nn] + "\"");
						}
						else
						{
							arr_row.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[nn] + "\"");
							arr_row.Replace("ム셀존콜",endCol_Addr[nn]);
						}
					}
				}


				// Sequential mode fills each bare "レ" in order with the next head value, so
				// nae_tablehead[nn] needs at least one value per marker.
				if(nonumber[0] == '1')
				{
					int cudusaj = 0;
					for (int i = 0; i < arr_row.Length; i++)
					{
						if(arr_row[i] == 'レ')
						{
							arr_row.Replace("レ",get_text(nae_tablehead[nn][cudusaj]).Replace(linechange,linechangen),i,1);
							cudusaj++;
						}
					}
				}
				else if(nae_tablehead != null && nae_tablehead.Count > nn)
				{
					// Numbered markers are replaced from the highest index down. With 12 values,
					// replacing "レ1" first would turn "レ10" into value 1 followed by "0".
					for(int i=nae_tablehead[nn].Count-1;i>=0;i--)
					{
						arr_row.Replace("レ" + i.ToString(),get_text(nae_tablehead[nn][i]).Replace(linechange,linechangen));
					}
				}
				arr_row.Replace("20○○",hakyundo);
				arr_row.Replace("○학년",hakyun + "학년");
				arr_row.Replace("○반",aban + "반");
				if(hakgi != "")
				{
					arr_row.Replace("○학기",hakgi + "학기");
				}
				

				arr.Append(arr_row);
				arr_row.Clear();
				

				// rowdex_num is the running row address. It continues through the body rows into
				// the tail.
				int rowdex_num = rowaddr_st_idx;
				List<int> rowdex_num_heads = new List<int>();
				List<int> rowdex_num_tails = new List<int>();
				// These are the template's own RowAddr values for the first record and for later
				// ones. With start 2 and onerow_num 2, heads are 2 and 3, and tails are 4 and 5.
				for(int i=0;i<onerow_num;i++)
				{
					rowdex_num_heads.Add(i+rowaddr_st_idx);
					rowdex_num_tails.Add(i+rowaddr_st_idx+onerow_num);
				}
				for(int j=0;j<naen.Count;j++)
				{

					List<int> rowdex_nums;

					if(t2is && j==0)
						rowdex_nums = rowdex_num_heads;
					else if(t2is && j!=0)
						rowdex_nums = rowdex_num_tails;
					else
						rowdex_nums = rowdex_num_heads;

					if(cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
					{
						arr_row.Append("<ROW>");

						string[] naens = naen[j].Split('も');

						string[] cellborderfills = null;
						string[] charshapes = null;
						string[] parashapes = null;

						// Per-cell style lists are used only when there is one outer entry per
						// table and the inner list has an entry for every record.
						if(cellborderfill_list != null && cellborderfill_list.Count == nae.Count && cellborderfill_list[nn].Count >= naen.Count)
						{
							cellborderfills = cellborderfill_list[nn][j].Split('も');
						}
						if(charshape_list != null && charshape_list.Count == nae.Count && charshape_list[nn].Count >= naen.Count)
						{
							charshapes = charshape_list[nn][j].Split('も');
						}
						if(parashape_list != null && parashape_list.Count == nae.Count && parashape_list[nn].Count >= naen.Count)
						{
							parashapes = parashape_list[nn][j].Split('も');
						}

						for(int i=0;i<cellfile_list.Count;i++)
						{
							// idx is the conv_2num form of the cell index used in markers such as
							// "コ" + idx and "レ" + idx.
							string idx = conv_2num(i);
							
							int rs = onerow_num;
							
							string jp = j.ToString() + "_" + i.ToString();
							// A cell covered by a merge above it is not emitted at all, and the
							// empty arr_cel is appended in its place.
							if(rowhap_strlist.IndexOf(jp) == -1)
							{
								int fisn = endcolhap_strlist.IndexOf(jp);
								if(fisn != -1)
								{
									rs = rowspan_list[fisn];
								}
								
								arr_cel.Append(cellfile_list[i]);
								// A cell starting a run gets the run's rowspan. Every other cell
								// gets onerow_num.
								if(auto_search[5]=='1')
								{
									string rowspans = find_xmlxx_stringbuilder(arr_cel,"RowSpan=\"");
									if(rowspans != "")
										arr_cel.Replace(rowspans, "RowSpan=\"" + rs.ToString() + "\"");
								}
								else
								{
									arr_cel.Replace("RowSpan=\"1\"", "RowSpan=\"" + rs.ToString() + "\"");
									arr_cel.Replace("ム로스",rs.ToString());
								}
								if(adj_height)
								{
									if(auto_search[4]=='1')
									{
										string heis = find_xmlxx_stringbuilder(arr_cel,"Height=\"");
										if(heis != "")
											arr_cel.Replace(heis, "Height=\"" + nonum.ToString() + "\"");
									}    
									else
									{
										arr_cel.Replace("Height=\"1366\"", "Height=\"" + nonum.ToString() + "\"");
										arr_cel.Replace("ム높이", nonum.ToString());
									}
								}

								// An empty style name restores the template default in its marker:
								// BorderFill "2", CharShape "3" or ParaShape "7".
								if(cellborderfills != null && cellborderfills.Length > i)
								{
									string cbfname= cellborderfills[i];
									if(cbfname != "")
									{
										if(auto_search[0]=='1')
										{
											string ftf = find_xmlxx_stringbuilder(arr_cel,"<CELL BorderFill=\"");
											if(ftf != "")
												arr_cel.Replace(ftf, "<CELL BorderFill=\"" + cbfname + "\"");
										}
										else
										{	
											arr_cel.Replace("<CELL BorderFill=\"2\"","<CELL BorderFill=\"" + cbfname + "\"");
											arr_cel.Replace("コ" + idx,cbfname);
										}
									}
									else
									{
										arr_cel.Replace("コ" + idx,"2");
									}
								}
								if(charshapes != null && charshapes.Length > i)
								{
									string chaname= charshapes[i];
									if(chaname != "")
									{
										if(auto_search[1]=='1')
										{
											string nos = find_xmlxx_stringbuilder(arr_cel,"<TEXT CharShape=\"");
											if(nos != "")
												arr_cel.Replace(nos, "<TEXT CharShape=\"" + chaname + "\"");
										}
										else
										{	
											arr_cel.Replace("<TEXT CharShape=\"3\"","<TEXT CharShape=\"" + chaname + "\"");
											arr_cel.Replace("よ" + idx,chaname);
										}
									}
									else
									{
										arr_cel.Replace("よ" + idx,"3");
									}
								}


								if(parashapes != null && parashapes.Length > i)
								{
									string paranam= parashapes[i];
									if(paranam != "")
									{
										// ParaShape search uses the same flag position as
										// CharShape.
										if(auto_search[1]=='1')
										{
											string nos = find_xmlxx_stringbuilder(arr_cel,"<P ParaShape=\"");
											if(nos != "")
												arr_cel.Replace(nos, "<P ParaShape=\"" + paranam + "\"");
										}
										else
										{	
											arr_cel.Replace("<P ParaShape=\"7\"","<P ParaShape=\"" + paranam + "\"");
											arr_cel.Replace("ろ" + idx,paranam);
										}
									}
									else
									{
										arr_cel.Replace("ろ" + idx,"7");
									}
								}

								// The paragraph style used for line breaks depends on the template
								// and the cell index, so some columns break into right-aligned,
								// centred or attendance styles.
								string linechanged_temp = linechangen;

								if(pjj=="sisucheck3")
								{
									if(i == 11 || i == 18)
									{
										linechanged_temp = linechanged;
									}
									else if(i == 19 || i == 20)
									{
										linechanged_temp = linechange_right17;
									}
								}
								else if(pjj=="sisucheck3n")
								{
									if(i == 9 || i == 16)
									{
										linechanged_temp = linechanged;
									}
									else if(i == 17 || i == 18)
									{
										linechanged_temp = linechange_right17;
									}
								}
								else if(pjj=="sisucheck2y" || pjj=="sisucheck3y")
								{

									linechanged_temp = linechange_right18;
								}
								else if(pjj=="sisucheck1")
								{
									linechanged_temp = linechange_center;
								}
								else if(pjj=="sisucheck2")
								{
									if(i == 21)
										linechanged_temp = linechange_right12;
								}


								// A record equal to "ロ" leaves every cell text as it is in the
								// template.
								if(naens.Length > i && naen[j] != "ロ")
								{
									if(nonumber[1] == '1')
									{
										arr_cel.Replace("レ",get_text(naens[i]).Replace(linechange,linechanged_temp));
									}
									else
									{
										// With fewer than 10 cells, single-digit markers like "レ3"
										// are also filled.
										arr_cel.Replace("レ" + idx,get_text(naens[i]).Replace(linechange,linechanged_temp));

										if(cellfile_list.Count < 10)
										{
											arr_cel.Replace("レ" + i.ToString(),get_text(naens[i]).Replace(linechange,linechanged_temp));
										}
									}

								}
							}
							arr_row.Append(arr_cel);
							arr_cel.Clear();
						}
						arr_row.Append("</ROW>");
					}
					
					// Each '"' is turned into 'レ' before splitting, so 'RowAddr="3"' yields "3" at
					// index 1. From that address, onerow_num consecutive addresses are renumbered.
					// If parsing fails, only the found text is replaced, with one address.
					if(auto_search[6]=='1')
					{
						string rowend = find_xmlxx_stringbuilder(arr_row,"RowAddr=\"");
						if(rowend != "" )
						{
							try
							{
							int nnn = int.Parse(rowend.Replace('"','レ').Split('レ')[1]);
							
							for(int i=0;i<onerow_num;i++)
							{
								arr_row.Replace("RowAddr=\"" + nnn.ToString() + "\"","RowAddr=\"" + rowdex_num.ToString() + "\"");
								nnn++;
								rowdex_num++;
							}
							}
							catch
							{
							arr_row.Replace(rowend, "RowAddr=\"" + rowdex_num.ToString() + "\"");
							rowdex_num++;
							}
						}
					}
					else
					{
						for(int i=0;i<onerow_num;i++)
						{
							// Replace changes all matches at once. Each template address is mapped
							// to the next running address, and markers "ム로에" + i carry the same
							// numbers.
							arr_row.Replace("RowAddr=\"" + rowdex_nums[i].ToString() + "\"","RowAddr=\"" + rowdex_num.ToString() + "\"");
							arr_row.Replace("ム로에" + i,rowdex_num.ToString());
							rowdex_num++;
						}

					}



					if(rownae_replace != null && rownae_replace.Count > nn && rownae_replace[nn].Count > j)
					{
						// Each record entry holds several "old ヲ new" pairs joined by 'も'. The
						// keys are used as written.
						foreach(string rt in rownae_replace[nn][j].Split('も'))
						{
							string[] rts = rt.Split('ヲ');
							if(rts.Length >= 2)
							{
								arr_row.Replace(rts[0],get_text(rts[1]).Replace(linechange,linechangen));
							}
						}
					}
					
					arr_cels.Append(arr_row);
					arr_row.Clear();
				}
				
				
				if(dellhap_num > 0)
				{
					// Numbered "は" markers are removed from the highest index down, so that "は1"
					// does not strip part of "は12". Then any bare "は" left is removed.
					for(int j=dellhap_num;j>=0;j--)
					{
						arr_cels.Replace("は" + j.ToString(),"");
					}
					arr_cels.Replace("は","");
				}



				// Table-wide replacements run over the finished body. Both sides pass through
				// get_text and line-break conversion.
				if(nae_replace != null && nae_replace.Count > nn)
				{
					foreach(string nr in nae_replace[nn])
					{
						string[] nrs = nr.Split('ヲ');
						if(nrs.Length >= 2)
						{
							arr_cels.Replace(get_text(nrs[0]).Replace(linechange,linechangen),get_text(nrs[1]).Replace(linechange,linechangen));
						}
					}
				}

				arr.Append(arr_cels);
				arr_cels.Clear();


				//테일채움
				if(table_tail_linenum[nn] > 0)
				{
					// A separate tail file, tail2, is used only for the second table.
					if(nn == 1 && tail2 != "")
					{
						arr_row.Append(get_fromfile(new_dbpath_hml + tail2));
					}
					else
					{
						arr_row.Append(get_fromfile(new_dbpath_hml + @"t3"));
					}

					// These are the tail paragraph styles. For sisucheck3 and sisucheck3n, a key
					// containing the listed digits selects CharShape 16 instead of 15.
					string linechange_n4 = "</CHAR></TEXT></P><P ParaShape=\"2\" Style=\"0\"><TEXT CharShape=\"15\"><CHAR>";
					string linechange_n5 = "</CHAR></TEXT></P><P ParaShape=\"2\" Style=\"0\"><TEXT CharShape=\"16\"><CHAR>";
					string linechange_n6 = "</CHAR></TEXT></P><P ParaShape=\"4\" Style=\"0\"><TEXT CharShape=\"16\"><CHAR>";

					if(replace_tabletail != null && replace_tabletail.Count > nn)
					{
						foreach(string rtail in replace_tabletail[nn])
						{
							string[] rtails = rtail.Split('ヲ');

							if(rtails.Length >= 2)
							{
								if(pjj=="sisucheck3")
								{
									if(rtails[0].Contains("09") || rtails[0].Contains("16"))
									{
										arr_row.Replace(get_text(rtails[0]),get_text(rtails[1]).Replace(linechange,linechange_n5));
									}
									else
									{
										arr_row.Replace(get_text(rtails[0]),get_text(rtails[1]).Replace(linechange,linechange_n4));
									}
								}
								else if(pjj=="sisucheck3n")
								{
									if(rtails[0].Contains("07") || rtails[0].Contains("14"))
									{
										arr_row.Replace(get_text(rtails[0]),get_text(rtails[1]).Replace(linechange,linechange_n5));
									}
									else
									{
										arr_row.Replace(get_text(rtails[0]),get_text(rtails[1]).Replace(linechange,linechange_n4));
									}
								}
								else if(pjj=="sisucheck2")
								{
									arr_row.Replace(get_text(rtails[0]),get_text(rtails[1]).Replace(linechange,linechange_n6));
								}
								else
								{
									arr_row.Replace(get_text(rtails[0]),get_text(rtails[1]).Replace(linechange,linechange_n4));
								}
						
							}
						}
					}


					string rowend1 = "";
					// Tail rows are renumbered in two passes through temporary "へ" tokens. Moving
					// rows 5 and 6 to 6 and 7 directly would turn 5 into 6, and then both 6s into
					// 7.
					if(auto_search[7]=='1')
					{
						rowend1 = find_xmlxx_stringbuilder(arr_row,"RowAddr=\"");
						if(rowend1 != "")
						{
							try
							{
								List<string> temps = new List<string>();
								int nnn = int.Parse(rowend1.Replace('"','レ').Split('レ')[1]);
								
								for(int i=0;i<table_tail_linenum[nn];i++)
								{
									string nnm = "へ" + conv_2num(i);
									arr_row.Replace("RowAddr=\"" + nnn.ToString() + "\"",nnm);
									temps.Add(nnm);
									nnn++;
								}
								for(int i=0;i<table_tail_linenum[nn];i++)
								{
									arr_row.Replace(temps[i],"RowAddr=\"" + rowdex_num.ToString() + "\"");
									rowdex_num++;
								}
							}
							catch
							{
								arr_row.Replace(rowend1, "RowAddr=\"" + rowdex_num.ToString() + "\"");
								rowdex_num++;
							}
						}
							
					}
					else
					{
						// Every "RowAddr=\"5\"" gets the first tail address in one pass. Distinct
						// addresses reach the tail only through the "ム로에" + i markers.
						for(int i=0;i<table_tail_linenum[nn];i++)
						{
							arr_row.Replace("RowAddr=\"5\"", "RowAddr=\"" + rowdex_num.ToString() + "\"");
							arr_row.Replace("ム로에" + i,rowdex_num.ToString());
							rowdex_num++;
						}
					}

					// Sequential mode needs one nae_tabletail[nn] value for each bare "レ" in the
					// tail.
					if(nonumber[2] == '1')
					{
						int cudusaj = 0;
						for (int i = 0; i < arr_row.Length; i++)
						{
							if(arr_row[i] == 'レ')
							{
								arr_row.Replace("レ",get_text(nae_tabletail[nn][cudusaj]).Replace(linechange,linechangen),i,1);
								cudusaj++;
							}
						}
					}
					else if(nae_tabletail != null && nae_tabletail.Count > nn)
					{
						for(int i=nae_tabletail[nn].Count-1;i>=0;i--)
						{
							arr_row.Replace("レ" + i.ToString(),get_text(nae_tabletail[nn][i]).Replace(linechange,linechangen));
						}
					}
					if(hakgi != "")
					{
						arr_row.Replace("○학기",hakgi + "학기");
					}
					// The "○시간" placeholder is filled with the record count of this table.
					arr_row.Replace("○시간",naen.Count.ToString() + "시간");


				}
				else
				{
					// Without a tail, the table element is closed directly.
					arr_row.Append("</TABLE>");
				}

				arr.Append(arr_row);
				arr_row.Clear();
				
				
			}
						
			
			arr.Append(get_fromfile(new_dbpath_hml + @"b"));
			
			
			// An empty name gets a default name. Otherwise ".hwp" is added unless the name is
			// longer than five characters and ends in ".hwp", so "report" becomes "report.hwp".
			savefilename = fix_hwpfilename(savefilename);
			
			if(savefilename == "")
			{
				savefilename = "한글변환파일.hwp";
			}
			else if(savefilename.Length <= 5 || savefilename.Substring(savefilename.Length - 4) != ".hwp")
			{
				savefilename = savefilename + ".hwp";
			}
			
			// The path is relative to the current directory. StreamWriter overwrites an existing
			// file, and Process.Start opens the file with the program associated with its
			// extension.
			string writingx = @"hwp\" + savefilename;
			StreamWriter sw = new StreamWriter(writingx);
			sw.Write(arr);
			sw.Close();
			
			Cursor.Current = Cursors.Default;
			
			System.Diagnostics.Process.Start(writingx); 
		}
		
		
		
		
	#region 세튼
		/// <summary>
		/// Maps a comma-separated list of codes to border-fill names joined by 'も'. The listed
		/// codes give "11" or "10", and all others give an empty entry. For example, "7,4,6" builds
		/// "も11もも10", and dropping the leading separator returns "11もも10". An empty input returns
		/// "".
		/// </summary>
		private string fix_sisuckcheck_mmddilsu_cellborder(string nn)
		{
			string rtrtt = "";
			
			string[] maxs = nn.Split(',');
		
		foreach(string max in maxs)
		{
		if(max=="7")
		rtrtt += "も11";
		else if(max=="3" || max=="28" || max=="27" || max=="26")
		rtrtt += "も11";
		else if(max=="8" || max=="9" || max=="10" || max=="11" || max=="12" || max=="13" || max=="30")
		rtrtt += "も11";
		else if(max=="0" || max=="50" || max=="31" || max=="23")
		rtrtt += "も11";
		else if(max=="4")
			rtrtt += "も";
		else if(max=="6")
			rtrtt += "も10";
		else if(max=="11")
			rtrtt += "も10";
		else
			rtrtt += "も";
		}
		
			
			return rtrtt.Substring(1);
		}
	#endregion

}
}
