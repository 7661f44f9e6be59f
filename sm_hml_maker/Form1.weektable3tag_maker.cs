/*
 * Builds one word-processor markup file (P, TEXT, CHAR, TABLE, ROW and CELL tags) from template
 * fragments read from dbpath_hml\pjj, filling placeholder markers with row data and writing the
 * result under hwp\. hml_maker_weektable3tag emits a page header, then one table per entry of nae,
 * then a trailer with embedded images. Each table is a filled head template, one block per data
 * row, and optional tail rows. stringBuilder accumulates the output, while stringBuilder2 to
 * stringBuilder5 are scratch buffers that are cleared after each append. h_weektable3tj opens
 * three Jet databases and hands the connections to an overload.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.sm_hml_maker
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Each entry of nae is one table and each string in it is a row whose fields are separated
		/// by 'も'. The lists replace_tablehead, nae_tablehead, table_tail_linenum, endCol_Addr,
		/// cellborderfill_list, charshape_list and rownae_replace are indexed by the same table
		/// index j. The code reads auto_search at positions 0 to 6, nonumber at 0 and 1, and hjj at
		/// 1 to 5, so shorter strings throw IndexOutOfRangeException.
		/// </summary>
		private void hml_maker_weektable3tag(string pjj, List<List<string>> nae, List<List<string>> nae_tablehead, List<List<string>> nae_tabletail, List<List<string>> nae_replace, List<List<string>> replace_tablehead, List<List<string>> replace_tabletail, string savefilename, List<int> hapcolum_idx_list, bool adj_height, bool garo, bool breakpage, string nonumber, int dellhap_num, string auto_search, int rowaddr_st_idx, List<int> table_tail_linenum, string tail2, List<List<string>> cellborderfill_list, List<List<string>> charshape_list, List<string> nae_pagehead, bool cellmust, List<string> cellfile_list, int line_height, int table_max_height, int[] extra_lines, bool t2is, int onerow_num, string hakgi, string hakyun, string hakyundo, string aban, string dataload_path, string linechangeb, List<List<string>> rownae_replace, List<string> endCol_Addr, string hjj, List<int> subj_numlist, bool viewmark, string sff, float naefont, string bgidx, string font_nn, string guljaeinfo)

		{

		// The cursor goes back to Default only after the file is written, so an exception earlier
		// leaves the wait cursor showing.
		System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			// The value "a" means the setting is read from an ini file. A non-empty dataload_path
			// makes the code look for the ini files in that subfolder instead of the working
			// directory.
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
			// garo selects the "g" template subfolder, and further down it also selects the
			// smaller default maximum table height.
			string text = dbpath_hml + pjj + "\\";
			if (garo)
			{
				text = dbpath_hml + pjj + "\\g\\";
			}
			// text2 goes between consecutive tables. It closes the open paragraph and starts a new
			// one with PageBreak, or, when breakpage is false, inserts an empty paragraph instead.
			string text2 = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
			if (!breakpage)
			{
				text2 = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
			}
			// Every data value has text3 replaced with text4, which closes the paragraph and opens
			// a new one, so multi-line values become several paragraphs inside a cell. linechangeb
			// "a_b" overrides text4's ParaShape and CharShape, and a third part overrides text3;
			// for example "7_24_|" makes '|' the line break.
			string text3 = "\r\n";
			string text4 = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"24\"><CHAR>";
			// text5 is the break markup used only when column 4 is split at spaces.
			string text5 = "</CHAR></TEXT></P><P ParaShape=\"5\" Style=\"0\"><TEXT CharShape=\"8\"><CHAR>";
			if (linechangeb != "")
			{
				string[] array = linechangeb.Split('_');
				if (array.Length >= 2)
				{
					text4 = "</CHAR></TEXT></P><P ParaShape=\"" + array[0] + "\" Style=\"0\"><TEXT CharShape=\"" + array[1] + "\"><CHAR>";
				}
				if (array.Length >= 3)
				{
					text3 = array[2];
				}
			}
			// stringBuilder3 holds one cell, stringBuilder4 the rows of the current table, and
			// stringBuilder5 one tail row.
			StringBuilder stringBuilder = new StringBuilder(1000000);
			StringBuilder stringBuilder2 = new StringBuilder(100000);
			StringBuilder stringBuilder3 = new StringBuilder(10000);
			StringBuilder stringBuilder4 = new StringBuilder(50000);
			StringBuilder stringBuilder5 = new StringBuilder(10000);

			// t0 is the table head template and t1 the row template. When t2is is set, t2 is the
			// template for every row after the first.
			string fromfile = get_fromfile(text + "t0");
			string text6 = get_fromfile(text + "t1");
			string text7 = "";
			if (t2is)
			{
				text7 = get_fromfile(text + "t2");
			}
			List<string> list = new List<string>();
			// Separate cell templates are needed when cells are filled one by one or merged across
			// rows. They come from cellfile_list when it is given; otherwise get_celllist extracts
			// them from the template that rows after the first use.
			if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
			{
				if (cellfile_list != null && cellfile_list.Count > 0)
				{
					for (int i = 0; i < cellfile_list.Count; i++)
					{
						list.Add(get_fromfile(cellfile_list[i]));
					}
					cellfile_list = list;
				}
				else if (t2is)
				{
					cellfile_list = get_celllist(text7);
				}
				else
				{
					cellfile_list = get_celllist(text6);
				}
			}
			// nae_pagehead entries are "marker ヲ value" pairs applied to the "a" header. Entries
			// without a 'ヲ' are skipped.
			if (nae_pagehead != null && nae_pagehead.Count > 0)
			{
				stringBuilder2.Append(get_fromfile(text + "a"));
				foreach (string item in nae_pagehead)
				{
					string[] array2 = item.Split('ヲ');
					if (array2.Length >= 2)
					{
						stringBuilder2.Replace(array2[0], get_text(array2[1]).Replace(text3, text4));
					}
				}
				stringBuilder.Append(stringBuilder2);
				stringBuilder2.Clear();
			}
			else
			{
				stringBuilder.Append(get_fromfile(text + "a"));
			}

			for (int j = 0; j < nae.Count; j++)
			{
				if (j > 0)
				{
					stringBuilder.Append(text2);
				}
				bool flag = false;
				List<string> list2 = nae[j];
				// num is this table's RowCount, counted as header rows plus tail rows plus
				// onerow_num template rows per data row. Example: rowaddr_st_idx 2, 3 tail lines
				// and 5 rows with onerow_num 1 gives 10.
				int num = rowaddr_st_idx + table_tail_linenum[j] + list2.Count * onerow_num;
				// 1366 is the row height the templates carry. Without adj_height it is written
				// back unchanged.
				int num2 = 1366;
				if (adj_height && list2.Count > 0)
				{
					// Zero defaults are written into the parameters themselves, so later tables
					// reuse them.
					if (line_height == 0)
					{
						line_height = num2;
					}
					int num3 = list2.Count;
					if (extra_lines != null && extra_lines.Length > j)
					{
						num3 += extra_lines[j];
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
					// The used height is (rows + extra_lines[j]) * line_height plus, per data row,
					// what get_line_anurri_height returns for the larger wrap count of fields 1
					// and 2.
					int num4 = num3 * line_height;
					int num5 = 0;
					Font font = new Font(font_nn, naefont);
					foreach(string nn in list2)
					{
						if (nn == "ロ") { continue; }
						// Each row is split on 'も', and fields 1 and 2 are measured for wrapping.
						// A row other than the "ロ" placeholder with fewer than three fields throws
						// IndexOutOfRangeException here.
						string[] nnn = nn.Split('も');
						int sizen = get_boxlines(nnn[1], 215f, font);
						int sizent = get_boxlines(nnn[2], 369f, font);
						if (sizent > sizen) sizen=sizent;
						// The font size, cast to int, is passed for both size arguments.
						int line_ha = get_line_anurri_height(sizen, (int)naefont, (int)naefont);
						num5 += line_ha;
					}
					num4 += num5;
					font.Dispose();
					// Leftover height is shared evenly per line. Example with a wrap term of 0: 10
					// rows, line_height 1366 and max 62000 give 13660 used and 48340 left, so 4834
					// per line and a height of 6200, capped to 2600; flag is set because 4834 >=
					// 800.
					int num6 = table_max_height - num4;
					if (num6 > 10)
					{
						int num7 = num6 / num3;
						num2 = line_height + num7;
						if (num7 >= 800)
						{
							flag = true;
						}
					}
					else if (line_height != 0)
					{
						num2 = line_height;
					}
					if (num2 > 2600)
					{
						num2 = 2600;
					}
				}
				// list3 and list4 pair each merge's top cell key "row_column" with its RowSpan.
				// list5 holds the keys of cells covered by a merge, and those cells are skipped
				// when rows are emitted.
				List<string> list3 = new List<string>();
				List<int> list4 = new List<int>();
				List<string> list5 = new List<string>();



				// In each merge column, a run of consecutive rows with equal values merges into
				// its first row. The span grows by onerow_num for each repeated row. "はzzz" marks
				// that no value has been seen yet. Example: values A, A, B in column 2 with
				// onerow_num 1 give "0_2" with span 2 and "1_2" covered; the lone B adds nothing.
				if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
				{
					for (int k = 0; k < hapcolum_idx_list.Count; k++)
					{
						int num8 = -1;
						int num9 = onerow_num;
						string text8 = "はzzz";
						int num10 = hapcolum_idx_list[k];
						for (int l = 0; l < list2.Count; l++)
						{
							// Every row, placeholder rows included, needs a field at index num10,
							// or the indexing throws.
							string text9 = list2[l].Split('も')[num10];
							if (text8 == text9)
							{
								num9 += onerow_num;
								list5.Add(l + "_" + num10);
							}
							else
							{
								if (text8 != "はzzz" && num9 != onerow_num)
								{
									list3.Add(num8 + "_" + num10);
									list4.Add(num9);
								}
								num8 = l;
								num9 = onerow_num;
								text8 = text9;
							}
						}
						if (text8 != "はzzz" && num9 != onerow_num)
						{
							list3.Add(num8 + "_" + num10);
							list4.Add(num9);
						}
					}
				}


				stringBuilder2.Append(fromfile);
				// The "の" marker gets the contents of the file named "g" + guljaeinfo.
				stringBuilder2.Replace("の", get_fromfile(text + "g"+ guljaeinfo));
				if (bgidx == "0")
				{
					stringBuilder2.Replace("レbgレ", "2");
					
				}
				else
				{
					stringBuilder2.Replace("レbgレ", "28");
				}
				// Each entry is "from ヲ to". The search side has CRLF replaced by text4, not
				// text3.
				if (replace_tablehead != null && replace_tablehead.Count > j)
				{
					foreach (string item2 in replace_tablehead[j])
					{
						string[] array3 = item2.Split('ヲ');
						stringBuilder2.Replace(get_text(array3[0]).Replace("\r\n", text4), get_text(array3[1]).Replace(text3, text4));
					}
				}
				// When an auto_search position is '1', find_xmlxx_stringbuilder locates the first
				// occurrence of the attribute and replaces it with the computed value, whatever
				// its old value. Otherwise the template's fixed default (RowCount 6, EndRowAddr 5,
				// EndColAddr 0, Height 1366, RowSpan 1, BorderFill 2, CharShape 3) and a marker
				// are replaced. Positions 0 to 6 control BorderFill, CharShape, RowCount,
				// EndRowAddr/EndColAddr, Height, RowSpan and RowAddr.
				if (auto_search[2].ToString() == "1")
				{
					string text10 = find_xmlxx_stringbuilder(stringBuilder2, "RowCount=\"");
					if (text10 != "")
					{
						stringBuilder2.Replace(text10, "RowCount=\"" + num + "\"");
					}
				}
				else
				{
					stringBuilder2.Replace("RowCount=\"6\"", "RowCount=\"" + num + "\"");
					stringBuilder2.Replace("ム로카", num.ToString());
				}
				int num11 = num - 1;
				if (auto_search[3].ToString() == "1")
				{
					string text11 = find_xmlxx_stringbuilder(stringBuilder2, "EndRowAddr=\"");
					if (text11 != "")
					{
						stringBuilder2.Replace(text11, "EndRowAddr=\"" + num11 + "\"");
					}
				}
				else
				{
					stringBuilder2.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + num11 + "\"");
					// With several subjects, "ム셀존로" is kept for the CELLZONE list built below.
					if (subj_numlist.Count <= 1)
					{
						stringBuilder2.Replace("ム셀존로", num11.ToString());
					}
				}
				// EndColAddr is set only for tables without tail lines. endCol_Addr must then have
				// an entry for j.
				if (table_tail_linenum[j] == 0 && endCol_Addr != null)
				{
					if (auto_search[3].ToString() == "1")
					{
						string text12 = find_xmlxx_stringbuilder(stringBuilder2, "EndColAddr=\"");
						if (text12 != "")
						{
							stringBuilder2.Replace(text12, "EndColAddr=\"" + endCol_Addr[j] + "\"");
						}
					}
					else
					{
						stringBuilder2.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[j] + "\"");
						stringBuilder2.Replace("ム셀존콜", endCol_Addr[j]);
					}
				}
				// One CELLZONE is made per subject group, each starting right after the previous
				// one ends. Example: rowaddr_st_idx 2 and {3, 2} give rows 2–4 (BorderFill 16) and
				// 5–6 (BorderFill 27, the last). The count marker becomes 3 plus the number of
				// zones.
				if (subj_numlist.Count > 1)
				{
					string text13 = "";
					int num12 = rowaddr_st_idx - 1;
					int num13 = rowaddr_st_idx - 1;
					for (int m = 0; m < subj_numlist.Count; m++)
					{
						num13 += subj_numlist[m];
						num12++;
						if (m == subj_numlist.Count - 1)
						{
							text13 = text13 + "<CELLZONE BorderFill=\"27\" EndColAddr=\"9\" EndRowAddr=\"" + num13 + "\" StartColAddr=\"0\" StartRowAddr=\"" + num12 + "\" />";
						}
						else
						{
							text13 = text13 + "<CELLZONE BorderFill=\"16\" EndColAddr=\"9\" EndRowAddr=\"" + num13 + "\" StartColAddr=\"0\" StartRowAddr=\"" + num12 + "\" />";
						}
						num12 = num13;
					}
					stringBuilder2.Replace("ム셀존로", text13);
					int num14 = 3 + subj_numlist.Count;
					stringBuilder2.Replace("ム셀존리카", num14.ToString());
				}
				else
				{
					stringBuilder2.Replace("ム셀존로", "");
					stringBuilder2.Replace("ム셀존리카", "3");
				}
				// In bare mode, each "レ" is replaced at its own position (start n, length 1) by
				// the next head value, in order. More markers than values throws.
				if (nonumber[0].ToString() == "1")
				{
					int num15 = 0;
					for (int n = 0; n < stringBuilder2.Length; n++)
					{
						if (stringBuilder2[n].ToString() == "レ")
						{
							stringBuilder2.Replace("レ", get_text(nae_tablehead[j][num15]).Replace(text3, text4), n, 1);
							num15++;
						}
					}
				}
				else if (nae_tablehead != null && nae_tablehead.Count > j)
				{
					// Numbered markers are replaced from the highest index down so "レ1" does not
					// consume the start of "レ10".
					for (int num16 = nae_tablehead[j].Count - 1; num16 >= 0; num16--)
					{
						stringBuilder2.Replace("レ" + num16, get_text(nae_tablehead[j][num16]).Replace(text3, text4));
					}
				}
				stringBuilder2.Replace("20○○", hakyundo);
				stringBuilder2.Replace("○학년", hakyun + "학년");
				stringBuilder2.Replace("○반", aban + "반");
				if (hakgi != "")
				{
					stringBuilder2.Replace("○학기", hakgi + "학기");
				}

				stringBuilder.Append(stringBuilder2);
				stringBuilder2.Clear();
				// num17 is the next row address to assign. It starts after the header rows and
				// carries on into the tail rows. list6 holds the row addresses the first template
				// uses, and list7 those of the t2 template, shifted by onerow_num.
				int num17 = rowaddr_st_idx;
				List<int> list6 = new List<int>();
				List<int> list7 = new List<int>();
				for (int i2 = 0; i2 < onerow_num; i2++)
				{
					list6.Add(i2 + rowaddr_st_idx);
					list7.Add(i2 + rowaddr_st_idx + onerow_num);
				}
				for (int num18 = 0; num18 < list2.Count; num18++)
				{
					List<int> list8 = list6;
					string text14 = text6;
					if (t2is && num18 != 0)
					{
						text14 = text7;
						list8 = list7;
					}
					if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
					{
						stringBuilder2.Append("<ROW>");
						string[] array4 = list2[num18].Split('も');
						string[] array5 = null;
						string[] array6 = null;
						// The border fill and char shape lists are used only when they have
						// exactly one entry per table.
						if (cellborderfill_list != null && cellborderfill_list.Count == nae.Count)
						{
							array5 = cellborderfill_list[j][num18].Split('も');
						}
						if (charshape_list != null && charshape_list.Count == nae.Count)
						{
							array6 = charshape_list[j][num18].Split('も');
						}
						for (int num19 = 0; num19 < cellfile_list.Count; num19++)
						{
							// conv_2num gives the per-column suffix for the "コ", "よ" and "レ" cell
							// markers.
							string text15 = conv_2num(num19);
							int num20 = onerow_num;
							string item3 = num18 + "_" + num19;
							// A cell covered by a merge above it emits no CELL at all.
							if (list5.IndexOf(item3) != -1) continue;
							
								int num21 = list3.IndexOf(item3);
								if (num21 != -1)
								{
									num20 = list4[num21];
								}
								stringBuilder3.Append(cellfile_list[num19]);
								if (auto_search[5].ToString() == "1")
								{
									string text16 = find_xmlxx_stringbuilder(stringBuilder3, "RowSpan=\"");
									if (text16 != "")
									{
										stringBuilder3.Replace(text16, "RowSpan=\"" + num20 + "\"");
									}
								}
								else
								{
									stringBuilder3.Replace("RowSpan=\"1\"", "RowSpan=\"" + num20 + "\"");
									stringBuilder3.Replace("ム로스", num20.ToString());
								}
								if (adj_height)
								{
									if (auto_search[4].ToString() == "1")
									{
										string text17 = find_xmlxx_stringbuilder(stringBuilder3, "Height=\"");
										if (text17 != "")
										{
											stringBuilder3.Replace(text17, "Height=\"" + num2 + "\"");
										}
									}
									else
									{
										stringBuilder3.Replace("Height=\"1366\"", "Height=\"" + num2 + "\"");
										stringBuilder3.Replace("ム높이", num2.ToString());
									}
								}
								if (array5 != null && array5.Length > num19)
								{
									string text18 = array5[num19];
									if (text18 != "")
									{
										if (auto_search[0].ToString() == "1")
										{
											string text19 = find_xmlxx_stringbuilder(stringBuilder3, "<CELL BorderFill=\"");
											if (text19 != "")
											{
												stringBuilder3.Replace(text19, "<CELL BorderFill=\"" + text18 + "\"");
											}
										}
										else
										{
											stringBuilder3.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + text18 + "\"");
											stringBuilder3.Replace("コ" + text15, text18);
										}
									}
									else
									{
										stringBuilder3.Replace("コ" + text15, "2");
									}
								}
								if (array6 != null && array6.Length > num19)
								{
									string text20 = array6[num19];
									if (text20 != "")
									{
										if (auto_search[1].ToString() == "1")
										{
											string text21 = find_xmlxx_stringbuilder(stringBuilder3, "<TEXT CharShape=\"");
											if (text21 != "")
											{
												stringBuilder3.Replace(text21, "<TEXT CharShape=\"" + text20 + "\"");
											}
										}
										else
										{
											stringBuilder3.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + text20 + "\"");
											stringBuilder3.Replace("よ" + text15, text20);
										}
									}
									else
									{
										stringBuilder3.Replace("よ" + text15, "3");
									}
								}
								// Text markers in "ロ" placeholder rows, and in cells beyond the
								// row's field count, are left unfilled.
								if (array4.Length > num19 && list2[num18] != "ロ")
								{
									if (nonumber[1].ToString() == "1")
									{
										// When flag is set, column 4's value is broken into
										// paragraphs at each space and before each '(', using 'ヲ'
										// as an intermediate mark. A 'ヲ' already present in the
										// value also becomes a break.
										if (num19 == 4 & flag)
										{
											stringBuilder3.Replace("レ", get_text(array4[num19]).Replace("(", "ヲ(").Replace(" ", "ヲ").Replace("ヲ", text5)
												.Replace(text3, text5));
										}
										else
										{
											stringBuilder3.Replace("レ", get_text(array4[num19]).Replace(text3, text4));
										}
									}
									else
									{
										// With fewer than 10 cells, the plain index form "レ" +
										// number is also filled, so a template may use either
										// marker form.
										stringBuilder3.Replace("レ" + text15, get_text(array4[num19]).Replace(text3, text4));
										if (cellfile_list.Count < 10)
										{
											stringBuilder3.Replace("レ" + num19, get_text(array4[num19]).Replace(text3, text4));
										}
									}
								}
								stringBuilder2.Append(stringBuilder3);
								stringBuilder3.Clear();
						}
						stringBuilder2.Append("</ROW>");
					}
					else
					{
						// A whole-row template gets RowSpan onerow_num. The style lists apply when
						// their j-th list has at least as many entries as the row has fields.
						int num22 = onerow_num;
						stringBuilder2.Append(text14);
						stringBuilder2.Replace("ム로스", num22.ToString());
						if (adj_height)
						{
							if (auto_search[4].ToString() == "1")
							{
								string text22 = find_xmlxx_stringbuilder(stringBuilder2, "Height=\"");
								if (text22 != "")
								{
									stringBuilder2.Replace(text22, "Height=\"" + num2 + "\"");
								}
							}
							else
							{
								stringBuilder2.Replace("Height=\"1366\"", "Height=\"" + num2 + "\"");
								stringBuilder2.Replace("ム높이", num2.ToString());
							}
						}
						string[] array7 = list2[num18].Split('も');
						for (int num23 = 0; num23 < array7.Length; num23++)
						{
							string text23 = conv_2num(num23);
							if (cellborderfill_list != null && cellborderfill_list[j].Count >= array7.Length)
							{
								string text24 = cellborderfill_list[j][num23];
								if (text24 != "")
								{
									stringBuilder2.Replace("コ" + text23, text24);
								}
								else
								{
									stringBuilder2.Replace("コ" + text23, "2");
								}
							}
							if (charshape_list != null && charshape_list[j].Count >= array7.Length)
							{
								string text25 = charshape_list[j][num23];
								if (text25 != "")
								{
									stringBuilder2.Replace("よ" + text23, text25);
								}
								else
								{
									stringBuilder2.Replace("よ" + text23, "3");
								}
							}
							if (nonumber[1].ToString() != "1")
							{
								stringBuilder2.Replace("レ" + text23, get_text(array7[num23]).Replace(text3, text4));
							}
						}
						// Bare "レ" markers take the row's fields in order. A template with more
						// markers than fields throws.
						if (nonumber[1].ToString() == "1")
						{
							int num24 = 0;
							for (int num25 = 0; num25 < stringBuilder2.Length; num25++)
							{
								if (stringBuilder2[num25].ToString() == "レ")
								{
									stringBuilder2.Replace("レ", get_text(array7[num24]).Replace(text3, text4), num25, 1);
									num24++;
								}
							}
						}
					}
					// In auto mode, the first RowAddr value found is parsed and onerow_num
					// consecutive addresses are remapped onto num17 and onward. If parsing fails,
					// every copy of that attribute text gets one address. Example: rowaddr_st_idx
					// 2 and onerow_num 2 give the first data row 2, 3 and the second 4, 5.
					if (auto_search[6].ToString() == "1")
					{
						string text26 = find_xmlxx_stringbuilder(stringBuilder2, "RowAddr=\"");
						if (text26 != "")
						{
							try
							{
								int num26 = int.Parse(text26.Replace('"', 'レ').Split('レ')[1]);
								for (int num27 = 0; num27 < onerow_num; num27++)
								{
									stringBuilder2.Replace("RowAddr=\"" + num26 + "\"", "RowAddr=\"" + num17 + "\"");
									num26++;
									num17++;
								}
							}
							catch
							{
								stringBuilder2.Replace(text26, "RowAddr=\"" + num17 + "\"");
								num17++;
							}
						}
					}
					else
					{
						// StringBuilder.Replace changes every match, so all cells in one template
						// row get the same new address.
						for (int num28 = 0; num28 < onerow_num; num28++)
						{
							stringBuilder2.Replace("RowAddr=\"" + list8[num28] + "\"", "RowAddr=\"" + num17 + "\"");
							stringBuilder2.Replace("ム로에" + num28, num17.ToString());
							num17++;
						}
					}
					// Per-row replacements are 'も'-separated "marker ヲ value" pairs, applied after
					// the fields are filled.
					if (rownae_replace != null && rownae_replace[j].Count > num18)
					{
						string[] array8 = rownae_replace[j][num18].Split('も');
						foreach (string text27 in array8)
						{
							string[] array9 = text27.Split('ヲ');
							stringBuilder2.Replace(array9[0], get_text(array9[1]).Replace(text3, text4));
						}
					}
					stringBuilder4.Append(stringBuilder2);
					stringBuilder2.Clear();
				}
				// Markers "は" + number are removed from dellhap_num down to 0 so "は12" goes before
				// "は1". The final pass strips every remaining "は", including any in the data.
				if (dellhap_num > 0)
				{
					for (int num29 = dellhap_num; num29 >= 0; num29--)
					{
						stringBuilder4.Replace("は" + num29, "");
					}
					stringBuilder4.Replace("は", "");
				}
				// These pairs run over the already filled rows, so they can rewrite data values as
				// well as markers.
				if (nae_replace != null && nae_replace.Count > j)
				{
					foreach (string item4 in nae_replace[j])
					{
						string[] array10 = item4.Split('ヲ');
						stringBuilder4.Replace(get_text(array10[0]).Replace(text3, text4), get_text(array10[1]).Replace(text3, text4));
					}
				}
				stringBuilder.Append(stringBuilder4);
				stringBuilder4.Clear();
				stringBuilder5.Clear();
				// Each tail row is enabled by a flag in hjj and gets the next row address in place
				// of its template's fixed one (12 to 16). The order h, b, g, p, s therefore fixes
				// the addresses. RowCount counted table_tail_linenum[j] rows, so that count should
				// match the number of enabled rows.
				if (table_tail_linenum[j] > 0)
				{
					if (hjj[1].ToString() == "1")
					{
						stringBuilder5.Append(get_fromfile(text + "t3h"));
						stringBuilder5.Replace("RowAddr=\"12\"", "RowAddr=\"" + num17 + "\"");
						num17++;
						stringBuilder2.Append(stringBuilder5);
						stringBuilder5.Clear();
					}
					if (hjj[2].ToString() == "1")
					{
						stringBuilder5.Append(get_fromfile(text + "t3b"));
						stringBuilder5.Replace("RowAddr=\"13\"", "RowAddr=\"" + num17 + "\"");
						num17++;
						stringBuilder2.Append(stringBuilder5);
						stringBuilder5.Clear();
					}
					if (hjj[3].ToString() == "1")
					{
						stringBuilder5.Append(get_fromfile(text + "t3g"));
						stringBuilder5.Replace("RowAddr=\"14\"", "RowAddr=\"" + num17 + "\"");
						num17++;
						stringBuilder2.Append(stringBuilder5);
						stringBuilder5.Clear();
					}
					if (hjj[4].ToString() == "1")
					{
						stringBuilder5.Append(get_fromfile(text + "t3p"));
						stringBuilder5.Replace("RowAddr=\"15\"", "RowAddr=\"" + num17 + "\"");
						num17++;
						stringBuilder2.Append(stringBuilder5);
						stringBuilder5.Clear();
					}
					if (hjj[5].ToString() == "1")
					{
						stringBuilder5.Append(get_fromfile(text + "t3s"));
						stringBuilder5.Replace("RowAddr=\"16\"", "RowAddr=\"" + num17 + "\"");
						num17++;
						// The "の" marker in the t3s row gets the contents of the file named sff.
						stringBuilder5.Replace("の", get_fromfile(text + sff));
						stringBuilder2.Append(stringBuilder5);
						stringBuilder5.Clear();
					}
					stringBuilder2.Append("</TABLE>");
					// Line breaks inside tail values use per-marker paragraph markup. "レg", "レp"
					// and "レh" have their own, and any other marker uses text29. The match is on
					// the raw marker, before get_text.
					string text28 = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"30\"><CHAR>";
					string text29 = "</CHAR></TEXT></P><P ParaShape=\"9\" Style=\"0\"><TEXT CharShape=\"30\"><CHAR>";
					string text30 = "</CHAR></TEXT></P><P ParaShape=\"11\" Style=\"0\"><TEXT CharShape=\"31\"><CHAR>";
					string text31 = "</CHAR></TEXT></P><P ParaShape=\"11\" Style=\"0\"><TEXT CharShape=\"30\"><CHAR>";
					if (replace_tabletail != null && replace_tabletail.Count > j)
					{
						foreach (string item5 in replace_tabletail[j])
						{
							string[] array11 = item5.Split('ヲ');
							string text32 = text29;
							if (array11[0] == "レg")
							{
								text32 = text30;
							}
							else if (array11[0] == "レp")
							{
								text32 = text31;
							}
							else if (array11[0] == "レh")
							{
								text32 = text28;
							}
							stringBuilder2.Replace(get_text(array11[0]).Replace(text3, text4), get_text(array11[1]).Replace(text3, text32));
						}
					}
					if (hakgi != "")
					{
						stringBuilder2.Replace("○학기", hakgi + "학기");
					}
					// "○시간" receives this table's data row count.
					stringBuilder2.Replace("○시간", list2.Count + "시간");
				}
				else
				{
					stringBuilder2.Append("</TABLE>");
				}
				stringBuilder.Append(stringBuilder2);
				stringBuilder2.Clear();
			}

			// The trailer's image markers get base64 data and size text from
			// get_base64_from_image. For a non-zero bgidx whose background file is missing,
			// "imd\wbg0" is used. An exception in this block leaves the markers unreplaced, and
			// the file is still written.
			stringBuilder2.Append(get_fromfile(text + "bm"));
			try
			{
				dravalio.schoolmaster.g_siilsu_get.Form1 form = new dravalio.schoolmaster.g_siilsu_get.Form1(1);
				string src = "";
				string src2 = "";
				viewmark = false;
				if (viewmark)
				{
					src2 = IniControl.getIni(".\\usd.ini", "login", "user") + "\\wbg";
				}
				else
				{
					src2 = "imgw\\jugan1";
				}
				stringBuilder2.Replace("レ그림소스로고0", form.get_base64_from_image(src2, ref src));
				stringBuilder2.Replace("レ그림로고크기0", src);

				if (bgidx == "0")
				{
					src2 = "imag2\\pgbg.gif";
				}
				else
				{
					src2 = "imd\\wbg" + bgidx;
					if (!File.Exists(src2))
					{
						src2 = "imd\\wbg0";
					}
				}
				stringBuilder2.Replace("レ그림소스로고1", form.get_base64_from_image(src2, ref src));
				stringBuilder2.Replace("レ그림로고크기1", src);
			}
			catch
			{
			}
			stringBuilder.Append(stringBuilder2);
			// An empty name becomes a default name. Names of five characters or fewer get ".hwp"
			// appended even if they already end in it, so "a.hwp" becomes "a.hwp.hwp".
			if (savefilename == "")
			{
				savefilename = "한글변환파일.hwp";
			}
			else if (savefilename.Length <= 5 || !(savefilename.Substring(savefilename.Length - 4) == ".hwp"))
			{
				savefilename += ".hwp";
			}
			// The path is relative to the working directory, and an existing file is overwritten.
			// When ee_hwpopen is set, the file is opened with its associated application.
			string text33 = "hwp\\" + savefilename;
			StreamWriter streamWriter = new StreamWriter(text33);
			streamWriter.Write(stringBuilder);
			streamWriter.Close();
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			if (ee_hwpopen)
			{
				Process.Start(text33);
			}
		}



		/// <summary>
		/// Returns "" when sm_md.mdb is absent from dbpath. Otherwise it opens year_table.mdb,
		/// sm_md.mdb and sj + hakgi + .mdb through the Jet OLE DB provider, delegates to the
		/// overload that takes the connections, and closes them after it returns.
		/// </summary>
		public string h_weektable3tj(string syear, string aban, string hakgi, string weekt, string gigan, bool adjust_height, string dbpath, bool yangsicmy)
		{
			if (!File.Exists(dbpath + "sm_md.mdb"))
			{
				return "";
			}
			string source = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "sj" + hakgi + ".mdb";
			string source2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "year_table.mdb";
			string source3 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "sm_md.mdb";
			OleDbConnection oleDbConnection = new OleDbConnection(source2);
            oleDbConnection.Open();
			OleDbConnection oleDbConnection2 = new OleDbConnection(source3);
			oleDbConnection2.Open();
			OleDbConnection oleDbConnection3 = new OleDbConnection(source);
			oleDbConnection3.Open();
			string result = h_weektable3tj(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, yangsicmy, oleDbConnection3, oleDbConnection, oleDbConnection2);
			oleDbConnection3.Close();
			oleDbConnection.Close();
			oleDbConnection2.Close();
			return result;
		}
	}
}
