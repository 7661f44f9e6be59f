/*
 * Builds an HWP-style XML document from template fragments on disk and writes it to the hwp
 * folder, producing one table per entry of nae, each preceded by a filled header and optionally
 * followed by tail rows. For each table, the header template t0 gets its row count, addresses and
 * heading text; each data row is built either from a whole-row template (t1, or t2 after the first
 * row) or cell by cell, with row spans for merged repeated values and a row height fitted to the
 * table's maximum height. Four StringBuilders share the work: stringBuilder holds the whole
 * document, stringBuilder2 the current fragment, stringBuilder3 one cell and stringBuilder4 the
 * rows of one table; each inner buffer is appended outward and cleared before reuse.
 * h_weektable2_raper picks one of four weekly-table builders from two flags in smm.ini.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Each row string in nae[j] holds its fields separated by 'も'. Several string parameters
        /// are read one character at a time as on/off flags ('1' means on): auto_search up to index
        /// 6, nonumber up to 1 and hjj up to 5, so each must be at least that long whenever those
        /// indexes are reached. table_tail_linenum needs one entry per table, and subj_numlist and
        /// ddd_nae_replace must not be null, because their counts are read unconditionally.
        /// </summary>
        private void hml_maker_weektable3dj(string pjj, List<List<string>> nae, List<List<string>> nae_tablehead, List<List<string>> nae_tabletail, List<List<string>> nae_replace, List<List<string>> replace_tablehead, List<List<string>> replace_tabletail, string savefilename, List<int> hapcolum_idx_list, bool adj_height, bool garo, bool breakpage, string nonumber, int dellhap_num, string auto_search, int rowaddr_st_idx, List<int> table_tail_linenum, string tail2, List<List<string>> cellborderfill_list, List<List<string>> charshape_list, List<string> nae_pagehead, bool cellmust, List<string> cellfile_list, int line_height, int table_max_height, int[] extra_lines, bool t2is, int onerow_num, string hakgi, string hakyun, string hakyundo, string aban, string dataload_path, string linechangeb, List<List<string>> rownae_replace, List<string> endCol_Addr, string hjj, List<int> subj_numlist, bool viewmark, string sff, string guljaeinfo, List<string> ddd_nae_replace, List<string> ddd_cellborderfill_list, float naefont, string bgidx, string font_nn)
        {
            // The wait cursor is reset near the end of the method, so an exception thrown before
            // that point leaves it showing.
            Cursor.Current = Cursors.WaitCursor;
            // The value "a" for hakyun, hakyundo and aban means the value is read from an ini
            // file: the program folder's file when dataload_path is empty, otherwise the
            // same-named file inside that subfolder.
            if (hakyun == "a")
            {
                if (dataload_path == "")
                {
                    hakyun = IniControl.getIni(".\\usd.ini", "login", "ayear");
                }
                else
                {
                    hakyun = IniControl.getIni(".\\" + dataload_path + "\\" + "usd.ini", "login", "ayear");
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
                    aban = IniControl.getIni(".\\" + dataload_path + "\\" + "usd.ini", "login", "aban");
                }
            }
            // text is the template folder for this form; garo selects its "g" subfolder, which
            // holds a separate set of the same template files (t0, t1, a, bm, t3h and so on).
            string text = this.dbpath_hml + pjj + "\\";
            if (garo)
            {
                text = this.dbpath_hml + pjj + "\\g\\";
            }
            // text2 is inserted between consecutive tables: with breakpage it closes the paragraph
            // and opens one that starts a new page; otherwise it leaves an empty paragraph between
            // the tables.
            string text2 = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            if (!breakpage)
            {
                text2 = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            }
            // Every occurrence of oldValue in inserted text is replaced by newValue, which closes
            // the current paragraph and opens a new one with ParaShape 8 and CharShape 23, so line
            // breaks in the data become separate paragraphs. newValue2 is used only for the split
            // text in cell 4 further down.
            string oldValue = "\r\n";
            string newValue = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"23\"><CHAR>";
            string newValue2 = "</CHAR></TEXT></P><P ParaShape=\"6\" Style=\"0\"><TEXT CharShape=\"10\"><CHAR>";
            // linechangeb has the form "para_char" or "para_char_break": for example "5_12"
            // switches the inserted paragraphs to ParaShape 5 and CharShape 12, and a third part
            // replaces "\r\n" as the sequence treated as a line break.
            if (linechangeb != "")
            {
                string[] array = linechangeb.Split(new char[]
				{
					'_'
				});
                if (array.Length >= 2)
                {
                    newValue = string.Concat(new string[]
					{
						"</CHAR></TEXT></P><P ParaShape=\"",
						array[0],
						"\" Style=\"0\"><TEXT CharShape=\"",
						array[1],
						"\"><CHAR>"
					});
                }
                if (array.Length >= 3)
                {
                    oldValue = array[2];
                }
            }
            StringBuilder stringBuilder = new StringBuilder(1000000);
            StringBuilder stringBuilder2 = new StringBuilder(100000);
            StringBuilder stringBuilder3 = new StringBuilder(10000);
            StringBuilder stringBuilder4 = new StringBuilder(50000);
            // t0 is the table header template and t1 the row template; t2 is loaded only when
            // t2is, and is then used for every data row after the first.
            string fromfile = this.get_fromfile(text + "t0");
            string fromfile2 = this.get_fromfile(text + "t1");
            string text3 = "";
            if (t2is)
            {
                text3 = this.get_fromfile(text + "t2");
            }
            List<string> list = new List<string>();
            // Rows are built cell by cell when cellmust is set or merge columns are given. The
            // cell templates come either from the files named in cellfile_list (the list is
            // replaced by their contents) or from get_celllist applied to the row template that
            // would otherwise be used.
            if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
            {
                if (cellfile_list != null && cellfile_list.Count > 0)
                {
                    for (int i = 0; i < cellfile_list.Count; i++)
                    {
                        list.Add(this.get_fromfile(cellfile_list[i]));
                    }
                    cellfile_list = list;
                }
                else if (t2is)
                {
                    cellfile_list = this.get_celllist(text3);
                }
                else
                {
                    cellfile_list = this.get_celllist(fromfile2);
                }
            }
            // The document starts with template "a". Each nae_pagehead entry has the form
            // "placeholder ヲ value" and replaces every occurrence of the placeholder; entries
            // without 'ヲ' are skipped.
            if (nae_pagehead != null && nae_pagehead.Count > 0)
            {
                stringBuilder2.Append(this.get_fromfile(text + "a"));
                using (List<string>.Enumerator enumerator = nae_pagehead.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        string[] array2 = enumerator.Current.Split(new char[]
						{
							'ヲ'
						});
                        if (array2.Length >= 2)
                        {
                            stringBuilder2.Replace(array2[0], this.get_text(array2[1]).Replace(oldValue, newValue));
                        }
                    }
                }
                stringBuilder.Append(stringBuilder2);
                stringBuilder2.Clear();
            }
            else
            {
                stringBuilder.Append(this.get_fromfile(text + "a"));
            }
            // One pass per table. After the first table, the separator text2 comes before the next
            // header.
            for (int j = 0; j < nae.Count; j++)
            {
                if (j > 0)
                {
                    stringBuilder.Append(text2);
                }
                bool flag = false;
                List<string> list2 = nae[j];
                // num is the table's total row count: header rows before the data, tail rows, and
                // onerow_num template rows per data row. Example: rowaddr_st_idx 2, tail 3, 10
                // data rows, onerow_num 1 gives 15.
                int num = rowaddr_st_idx + table_tail_linenum[j] + list2.Count * onerow_num;
                // num2 is the row height written into the templates; 1366 matches the literal
                // Height="1366" that the templates carry and that gets replaced below.
                int num2 = 1366;
                if (adj_height && list2.Count > 0)
                {
                    // line_height and table_max_height are parameters, so a default assigned here
                    // stays in effect for every later table in the loop.
                    if (line_height == 0)
                    {
                        line_height = num2;
                    }
                    // num3 is the number of lines the height is shared among: one per data row
                    // plus any extra_lines given for this table.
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
                    // num4 starts as the height of all lines at line_height; the loop then adds
                    // get_line_anurri_height for each row's wrapped line count, measured with this
                    // font and the font size passed as naefont.
                    int num4 = num3 * line_height;
                    int num5 = 0;
                    Font font = new Font(font_nn, naefont);
                    foreach (string current in list2)
                    {
                        // A row consisting only of "ロ" adds no wrap height; the same marker also
                        // keeps text out of its cells below.
                        if (current == "ロ")
                        {
                            continue;
                        }
                        // Each row other than "ロ" must have at least three 'も' fields. Fields 1 and 2 are
                        // measured at widths 208 and 312, and the taller result decides how much
                        // extra height wrapping adds.
                        string[] array3 = current.Split(new char[]
						{
							'も'
						});
                        int num6 = this.get_boxlines(array3[1], 208f, font);
                        int num7 = this.get_boxlines(array3[2], 312f, font);
                        if (num7 > num6)
                        {
                            num6 = num7;
                        }
                        // The larger of the two measured line counts goes to
                        // get_line_anurri_height with the font size as both size arguments, and
                        // the resulting extra height is summed into num5.
                        int num8 = this.get_line_anurri_height(num6, (int)naefont, (int)naefont);
                        num5 += num8;
                    }
                    num4 += num5;
                    font.Dispose();
                    // Any height left under table_max_height is shared evenly among the lines.
                    // Example: 62000 maximum, 20 lines at 1366 with no wrapping gives 27320, a
                    // remainder of 34680, 1734 per line and a height of 3100, which the cap below
                    // cuts to 2600; since 1734 is at least 800, flag is also set.
                    int num9 = table_max_height - num4;
                    if (num9 > 10)
                    {
                        int num10 = num9 / num3;
                        num2 = line_height + num10;
                        if (num10 >= 800)
                        {
                            flag = true;
                        }
                    }
                    else if (line_height != 0)
                    {
                        num2 = line_height;
                    }
                    // 2600 is the upper bound for a row height, whatever the space left.
                    if (num2 > 2600)
                    {
                        num2 = 2600;
                    }
                }
                List<string> list3 = new List<string>();
                List<int> list4 = new List<int>();
                List<string> list5 = new List<string>();
                // Finds runs of equal values in each merge column. The first row of a run of two
                // or more is stored in list3 as "row_col" with its span in list4 (run length times
                // onerow_num); every later row of the run goes into list5 so its cell is left out.
                // Example for values A, A, B in column 3: list3 gets "0_3" with span 2×onerow_num,
                // list5 gets "1_3", and the single B is not recorded.
                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                {
                    for (int k = 0; k < hapcolum_idx_list.Count; k++)
                    {
                        int num11 = -1;
                        int num12 = onerow_num;
                        // "はzzz" is a sentinel meaning no run has started yet, so the first row
                        // always opens a new run.
                        string text4 = "はzzz";
                        int num13 = hapcolum_idx_list[k];
                        for (int l = 0; l < list2.Count; l++)
                        {
                            // Every row, including "ロ" rows, must have at least num13+1 fields
                            // here, or indexing throws.
                            string text5 = list2[l].Split(new char[]
							{
								'も'
							})[num13];
                            if (text4 == text5)
                            {
                                num12 += onerow_num;
                                list5.Add(string.Concat(new object[]
								{
									l,
									"_",
									num13
								}));
                            }
                            else
                            {
                                if (text4 != "はzzz" && num12 != onerow_num)
                                {
                                    list3.Add(string.Concat(new object[]
									{
										num11,
										"_",
										num13
									}));
                                    list4.Add(num12);
                                }
                                num11 = l;
                                num12 = onerow_num;
                                text4 = text5;
                            }
                        }
                        // The last run has no following row to close it, so it is recorded after
                        // the loop.
                        if (text4 != "はzzz" && num12 != onerow_num)
                        {
                            list3.Add(string.Concat(new object[]
							{
								num11,
								"_",
								num13
							}));
                            list4.Add(num12);
                        }
                    }
                }
                stringBuilder2.Append(fromfile);
                // When viewmark is off, cells using border fill 25 in the header are switched to
                // border fill 2.
                if (!viewmark)
                {
                    stringBuilder2.Replace("<CELL BorderFill=\"25\"", "<CELL BorderFill=\"2\"");
                }
                if (bgidx == "0")
                {
                    stringBuilder2.Replace("レbgレ", "2");
                }
                else
                {
                    stringBuilder2.Replace("レbgレ", "32");
                }
                // Every "の" in the header is replaced by the whole content of the template file
                // "g" plus guljaeinfo.
                stringBuilder2.Replace("の", this.get_fromfile(text + "g" + guljaeinfo));
                // Each replace_tablehead entry is "old ヲ new", both passed through get_text; line
                // breaks in the old side are converted with newValue so that it matches text
                // already inserted the same way. An entry without 'ヲ' throws.
                if (replace_tablehead != null && replace_tablehead.Count > j)
                {
                    using (List<string>.Enumerator enumerator3 = replace_tablehead[j].GetEnumerator())
                    {
                        while (enumerator3.MoveNext())
                        {
                            string[] array4 = enumerator3.Current.Split(new char[]
							{
								'ヲ'
							});
                            stringBuilder2.Replace(this.get_text(array4[0]).Replace("\r\n", newValue), this.get_text(array4[1]).Replace(oldValue, newValue));
                        }
                    }
                }
                // With auto_search[2] set, the first RowCount attribute found by
                // find_xmlxx_stringbuilder is rewritten, whatever its value; otherwise only the
                // literal RowCount="6" and the marker "ム로카" are replaced.
                if (auto_search[2].ToString() == "1")
                {
                    string text6 = this.find_xmlxx_stringbuilder(stringBuilder2, "RowCount=\"");
                    if (text6 != "")
                    {
                        stringBuilder2.Replace(text6, "RowCount=\"" + num + "\"");
                    }
                }
                else
                {
                    stringBuilder2.Replace("RowCount=\"6\"", "RowCount=\"" + num + "\"");
                    stringBuilder2.Replace("ム로카", num.ToString());
                }
                // num14 is the last row address of the table, one less than the row count.
                int num14 = num - 1;
                if (auto_search[3].ToString() == "1")
                {
                    string text7 = this.find_xmlxx_stringbuilder(stringBuilder2, "EndRowAddr=\"");
                    if (text7 != "")
                    {
                        stringBuilder2.Replace(text7, "EndRowAddr=\"" + num14 + "\"");
                    }
                }
                else
                {
                    stringBuilder2.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + num14 + "\"");
                    // When there are several subject groups, the "ム셀존로" marker is kept for the
                    // cell-zone list built below instead of being set to a row number here.
                    if (subj_numlist.Count <= 1)
                    {
                        stringBuilder2.Replace("ム셀존로", num14.ToString());
                    }
                }
                // EndColAddr is set only for tables without tail rows, using endCol_Addr[j], which
                // must then exist.
                if (table_tail_linenum[j] == 0 && endCol_Addr != null)
                {
                    if (auto_search[3].ToString() == "1")
                    {
                        string text8 = this.find_xmlxx_stringbuilder(stringBuilder2, "EndColAddr=\"");
                        if (text8 != "")
                        {
                            stringBuilder2.Replace(text8, "EndColAddr=\"" + endCol_Addr[j] + "\"");
                        }
                    }
                    else
                    {
                        stringBuilder2.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[j] + "\"");
                        stringBuilder2.Replace("ム셀존콜", endCol_Addr[j]);
                    }
                }
                // Writes one CELLZONE spanning columns 0 to 6 on the first row of each subject
                // group; the last group uses border fill 31, the others 20. Example:
                // rowaddr_st_idx 2 and subj_numlist [3, 2] give zones on rows 2 and 5. The zone
                // count marker becomes 2 plus the number of groups.
                if (subj_numlist.Count > 1)
                {
                    string text9 = "";
                    int num15 = rowaddr_st_idx - 1;
                    int num16 = rowaddr_st_idx - 1;
                    for (int m = 0; m < subj_numlist.Count; m++)
                    {
                        num16 += subj_numlist[m];
                        num15++;
                        if (m == subj_numlist.Count - 1)
                        {
                            text9 = string.Concat(new string[]
							{
								text9,
								"<CELLZONE BorderFill=\"31\" EndColAddr=\"6\" EndRowAddr=\"",
								num15.ToString(),
								"\" StartColAddr=\"0\" StartRowAddr=\"",
								num15.ToString(),
								"\" />"
							});
                        }
                        else
                        {
                            text9 = string.Concat(new string[]
							{
								text9,
								"<CELLZONE BorderFill=\"20\" EndColAddr=\"6\" EndRowAddr=\"",
								num15.ToString(),
								"\" StartColAddr=\"0\" StartRowAddr=\"",
								num15.ToString(),
								"\" />"
							});
                        }
                        num15 = num16;
                    }
                    stringBuilder2.Replace("ム셀존로", text9);
                    int num17 = 2 + subj_numlist.Count;
                    stringBuilder2.Replace("ム셀존리카", num17.ToString());
                }
                else
                {
                    stringBuilder2.Replace("ム셀존로", "");
                    stringBuilder2.Replace("ム셀존리카", "2");
                }
                // With nonumber[0] set, bare "レ" markers are filled in document order from
                // nae_tablehead[j], which must then have an entry for each marker; the scan
                // continues from each replaced position.
                if (nonumber[0].ToString() == "1")
                {
                    int num18 = 0;
                    for (int n = 0; n < stringBuilder2.Length; n++)
                    {
                        if (stringBuilder2[n].ToString() == "レ")
                        {
                            stringBuilder2.Replace("レ", this.get_text(nae_tablehead[j][num18]).Replace(oldValue, newValue), n, 1);
                            num18++;
                        }
                    }
                }
                else if (nae_tablehead != null && nae_tablehead.Count > j)
                {
                    // Numbered markers are replaced from the highest index down, so "レ1" is not
                    // replaced before it can clobber the start of "レ10" and later ones.
                    for (int num19 = nae_tablehead[j].Count - 1; num19 >= 0; num19--)
                    {
                        stringBuilder2.Replace("レ" + num19.ToString(), this.get_text(nae_tablehead[j][num19]).Replace(oldValue, newValue));
                    }
                }
                // Year, grade, class and term placeholders are filled with the values resolved at
                // the start; the term is left untouched when hakgi is empty.
                stringBuilder2.Replace("20○○", hakyundo);
                stringBuilder2.Replace("○학년", hakyun + "학년");
                stringBuilder2.Replace("○반", aban + "반");
                if (hakgi != "")
                {
                    stringBuilder2.Replace("○학기", hakgi + "학기");
                }
                stringBuilder.Append(stringBuilder2);
                stringBuilder2.Clear();
                // num20 is the running row address: it starts at rowaddr_st_idx and advances by
                // onerow_num for each data row and by one for each tail row.
                int num20 = rowaddr_st_idx;
                // list6 holds the row addresses written in the first-row template, and list7 those
                // in the t2 template, which start onerow_num later. Example: rowaddr_st_idx 2 and
                // onerow_num 2 give [2, 3] and [4, 5].
                List<int> list6 = new List<int>();
                List<int> list7 = new List<int>();
                for (int num21 = 0; num21 < onerow_num; num21++)
                {
                    list6.Add(num21 + rowaddr_st_idx);
                    list7.Add(num21 + rowaddr_st_idx + onerow_num);
                }
                for (int num22 = 0; num22 < list2.Count; num22++)
                {
                    List<int> list8 = list6;
                    string value = fromfile2;
                    // With t2is, every row after the first uses the t2 template and its addresses.
                    if (t2is && num22 != 0)
                    {
                        value = text3;
                        list8 = list7;
                    }
                    if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
                    {
                        stringBuilder2.Append("<ROW>");
                        string[] array5 = list2[num22].Split(new char[]
						{
							'も'
						});
                        string[] array6 = null;
                        string[] array7 = null;
                        // Per-cell border fills and char shapes are used only when their lists
                        // have exactly one entry per table; each row's entry is split on 'も' into
                        // one value per cell.
                        if (cellborderfill_list != null && cellborderfill_list.Count == nae.Count)
                        {
                            array6 = cellborderfill_list[j][num22].Split(new char[]
							{
								'も'
							});
                        }
                        if (charshape_list != null && charshape_list.Count == nae.Count)
                        {
                            array7 = charshape_list[j][num22].Split(new char[]
							{
								'も'
							});
                        }
                        for (int num23 = 0; num23 < cellfile_list.Count; num23++)
                        {
                            // The conv_2num suffix names this cell's markers, such as "コ" plus
                            // suffix for border fill, "よ" plus suffix for char shape and "レ" plus
                            // suffix for text.
                            string text10 = this.conv_2num(num23);
                            int value2 = onerow_num;
                            string item = string.Concat(new object[]
							{
								num22,
								"_",
								num23
							});
                            // A cell listed in list5 lies under a row span from above and is left
                            // out entirely (nothing is appended for it). Other cells get the span
                            // stored in list4, or onerow_num if they do not start a run.
                            if (list5.IndexOf(item) == -1)
                            {
                                int num24 = list3.IndexOf(item);
                                if (num24 != -1)
                                {
                                    value2 = list4[num24];
                                }
                                stringBuilder3.Append(cellfile_list[num23]);
                                // auto_search[5] rewrites the first RowSpan attribute found;
                                // otherwise only the literal RowSpan="1" and the marker "ム로스" are
                                // replaced. The same pattern is used for Height with
                                // auto_search[4].
                                if (auto_search[5].ToString() == "1")
                                {
                                    string text11 = this.find_xmlxx_stringbuilder(stringBuilder3, "RowSpan=\"");
                                    if (text11 != "")
                                    {
                                        stringBuilder3.Replace(text11, "RowSpan=\"" + value2 + "\"");
                                    }
                                }
                                else
                                {
                                    stringBuilder3.Replace("RowSpan=\"1\"", "RowSpan=\"" + value2 + "\"");
                                    stringBuilder3.Replace("ム로스", value2.ToString());
                                }
                                if (adj_height)
                                {
                                    if (auto_search[4].ToString() == "1")
                                    {
                                        string text12 = this.find_xmlxx_stringbuilder(stringBuilder3, "Height=\"");
                                        if (text12 != "")
                                        {
                                            stringBuilder3.Replace(text12, "Height=\"" + num2 + "\"");
                                        }
                                    }
                                    else
                                    {
                                        stringBuilder3.Replace("Height=\"1366\"", "Height=\"" + num2 + "\"");
                                        stringBuilder3.Replace("ム높이", num2.ToString());
                                    }
                                }
                                // An empty border fill value sets only the "コ" marker to the
                                // default 2 and leaves any literal BorderFill as it is;
                                // auto_search[0] switches to rewriting the first CELL BorderFill
                                // found.
                                if (array6 != null && array6.Length > num23)
                                {
                                    string text13 = array6[num23];
                                    if (text13 != "")
                                    {
                                        if (auto_search[0].ToString() == "1")
                                        {
                                            string text14 = this.find_xmlxx_stringbuilder(stringBuilder3, "<CELL BorderFill=\"");
                                            if (text14 != "")
                                            {
                                                stringBuilder3.Replace(text14, "<CELL BorderFill=\"" + text13 + "\"");
                                            }
                                        }
                                        else
                                        {
                                            stringBuilder3.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + text13 + "\"");
                                            stringBuilder3.Replace("コ" + text10, text13);
                                        }
                                    }
                                    else
                                    {
                                        stringBuilder3.Replace("コ" + text10, "2");
                                    }
                                }
                                // The char shape follows the same pattern with default 3, with
                                // auto_search[1] controlling the search mode.
                                if (array7 != null && array7.Length > num23)
                                {
                                    string text15 = array7[num23];
                                    if (text15 != "")
                                    {
                                        if (auto_search[1].ToString() == "1")
                                        {
                                            string text16 = this.find_xmlxx_stringbuilder(stringBuilder3, "<TEXT CharShape=\"");
                                            if (text16 != "")
                                            {
                                                stringBuilder3.Replace(text16, "<TEXT CharShape=\"" + text15 + "\"");
                                            }
                                        }
                                        else
                                        {
                                            stringBuilder3.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + text15 + "\"");
                                            stringBuilder3.Replace("よ" + text10, text15);
                                        }
                                    }
                                    else
                                    {
                                        stringBuilder3.Replace("よ" + text10, "3");
                                    }
                                }
                                // Text goes in only when the row has a field for this cell and is
                                // not "ロ"; otherwise the cell's text markers stay in place.
                                if (array5.Length > num23 && list2[num22] != "ロ")
                                {
                                    if (nonumber[1].ToString() == "1")
                                    {
                                        // For cell 4, when the rows gained at least 800 extra
                                        // height, each space and each "(" in its text starts a new
                                        // paragraph with ParaShape 6 and CharShape 10, as do any
                                        // 'ヲ' and line breaks already in the text.
                                        if (num23 == 4 & flag)
                                        {
                                            stringBuilder3.Replace("レ", this.get_text(array5[num23]).Replace("(", "ヲ(").Replace(" ", "ヲ").Replace("ヲ", newValue2).Replace(oldValue, newValue2));
                                        }
                                        else
                                        {
                                            stringBuilder3.Replace("レ", this.get_text(array5[num23]).Replace(oldValue, newValue));
                                        }
                                    }
                                    else
                                    {
                                        // Numbered text markers use the conv_2num suffix; with
                                        // fewer than 10 cells the plain index form "レ" plus number
                                        // is filled too.
                                        stringBuilder3.Replace("レ" + text10, this.get_text(array5[num23]).Replace(oldValue, newValue));
                                        if (cellfile_list.Count < 10)
                                        {
                                            stringBuilder3.Replace("レ" + num23.ToString(), this.get_text(array5[num23]).Replace(oldValue, newValue));
                                        }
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
                        // Whole-row mode: the row template is used as a unit with a span of
                        // onerow_num, and no merging is done.
                        int num25 = onerow_num;
                        stringBuilder2.Append(value);
                        stringBuilder2.Replace("ム로스", num25.ToString());
                        if (adj_height)
                        {
                            if (auto_search[4].ToString() == "1")
                            {
                                string text17 = this.find_xmlxx_stringbuilder(stringBuilder2, "Height=\"");
                                if (text17 != "")
                                {
                                    stringBuilder2.Replace(text17, "Height=\"" + num2 + "\"");
                                }
                            }
                            else
                            {
                                stringBuilder2.Replace("Height=\"1366\"", "Height=\"" + num2 + "\"");
                                stringBuilder2.Replace("ム높이", num2.ToString());
                            }
                        }
                        string[] array8 = list2[num22].Split(new char[]
						{
							'も'
						});
                        for (int num26 = 0; num26 < array8.Length; num26++)
                        {
                            string text18 = this.conv_2num(num26);
                            // In this mode the border fill and char shape come from
                            // cellborderfill_list[j] and charshape_list[j] indexed by field, so
                            // every row of the table gets the same values; they apply only when
                            // the list has at least as many entries as the row has fields.
                            if (cellborderfill_list != null && cellborderfill_list[j].Count >= array8.Length)
                            {
                                string text19 = cellborderfill_list[j][num26];
                                if (text19 != "")
                                {
                                    stringBuilder2.Replace("コ" + text18, text19);
                                }
                                else
                                {
                                    stringBuilder2.Replace("コ" + text18, "2");
                                }
                            }
                            if (charshape_list != null && charshape_list[j].Count >= array8.Length)
                            {
                                string text20 = charshape_list[j][num26];
                                if (text20 != "")
                                {
                                    stringBuilder2.Replace("よ" + text18, text20);
                                }
                                else
                                {
                                    stringBuilder2.Replace("よ" + text18, "3");
                                }
                            }
                            if (nonumber[1].ToString() != "1")
                            {
                                stringBuilder2.Replace("レ" + text18, this.get_text(array8[num26]).Replace(oldValue, newValue));
                            }
                        }
                        // With nonumber[1] set, bare "レ" markers are filled in order from this
                        // row's fields; stringBuilder2 holds only the current row here, so the
                        // scan covers just this row.
                        if (nonumber[1].ToString() == "1")
                        {
                            int num27 = 0;
                            for (int num28 = 0; num28 < stringBuilder2.Length; num28++)
                            {
                                if (stringBuilder2[num28].ToString() == "レ")
                                {
                                    stringBuilder2.Replace("レ", this.get_text(array8[num27]).Replace(oldValue, newValue), num28, 1);
                                    num27++;
                                }
                            }
                        }
                    }
                    // With auto_search[6] set, the first RowAddr value found is parsed and that
                    // address and the next onerow_num-1 are renumbered from num20. Example:
                    // RowAddr="3" becomes RowAddr=レ3レ, and splitting gives "3". If parsing fails,
                    // only that one attribute is rewritten and num20 advances by one.
                    if (auto_search[6].ToString() == "1")
                    {
                        string text21 = this.find_xmlxx_stringbuilder(stringBuilder2, "RowAddr=\"");
                        if (text21 != "")
                        {
                            try
                            {
                                int num29 = int.Parse(text21.Replace('"', 'レ').Split(new char[]
								{
									'レ'
								})[1]);
                                for (int num30 = 0; num30 < onerow_num; num30++)
                                {
                                    stringBuilder2.Replace("RowAddr=\"" + num29 + "\"", "RowAddr=\"" + num20 + "\"");
                                    num29++;
                                    num20++;
                                }
                            }
                            catch
                            {
                                stringBuilder2.Replace(text21, "RowAddr=\"" + num20 + "\"");
                                num20++;
                            }
                        }
                    }
                    else
                    {
                        // Otherwise the template addresses in list8 and the markers "ム로에0", "ム로에1"
                        // and so on are renumbered consecutively from num20. Example:
                        // rowaddr_st_idx 2 with onerow_num 1 gives rows 2, 3, 4 and so on.
                        for (int num31 = 0; num31 < onerow_num; num31++)
                        {
                            stringBuilder2.Replace("RowAddr=\"" + list8[num31] + "\"", "RowAddr=\"" + num20 + "\"");
                            stringBuilder2.Replace("ム로에" + num31, num20.ToString());
                            num20++;
                        }
                    }
                    // Per-row replacements: rownae_replace[j] must exist when the list is
                    // non-null, and each row entry holds 'も'-separated "old ヲ new" pairs; a pair
                    // without 'ヲ' throws.
                    if (rownae_replace != null && rownae_replace[j].Count > num22)
                    {
                        string[] array9 = rownae_replace[j][num22].Split(new char[]
						{
							'も'
						});
                        for (int num32 = 0; num32 < array9.Length; num32++)
                        {
                            string[] array10 = array9[num32].Split(new char[]
							{
								'ヲ'
							});
                            stringBuilder2.Replace(array10[0], this.get_text(array10[1]).Replace(oldValue, newValue));
                        }
                    }
                    stringBuilder4.Append(stringBuilder2);
                    stringBuilder2.Clear();
                }
                // Merge markers "は" plus a number are removed from dellhap_num down to 0, highest
                // first so that "は1" is not removed before it can clobber the start of "は12"; any
                // bare "は" left is then removed.
                if (dellhap_num > 0)
                {
                    for (int num33 = dellhap_num; num33 >= 0; num33--)
                    {
                        stringBuilder4.Replace("は" + num33, "");
                    }
                    stringBuilder4.Replace("は", "");
                }
                // Table-wide replacements run over all of this table's rows at once, after the
                // per-row ones.
                if (nae_replace != null && nae_replace.Count > j)
                {
                    foreach (string current2 in nae_replace[j])
                    {
                        string[] array11 = current2.Split(new char[]
						{
							'ヲ'
						});
                        stringBuilder4.Replace(this.get_text(array11[0]).Replace(oldValue, newValue), this.get_text(array11[1]).Replace(oldValue, newValue));
                    }
                }
                stringBuilder.Append(stringBuilder4);
                stringBuilder4.Clear();
                // Each optional tail row template has a fixed RowAddr (6 to 11) that is renumbered
                // to the next num20, so the tail rows follow the data rows in the order h, b, g,
                // p, d, s. hjj[1] to hjj[5] switch on rows h, b, g, p and s; row d is added
                // whenever ddd_nae_replace has entries and is filled by set_ddd_time.
                if (table_tail_linenum[j] > 0)
                {
                    StringBuilder stringBuilder5 = new StringBuilder(10000);
                    if (hjj[1].ToString() == "1")
                    {
                        stringBuilder5.Append(this.get_fromfile(text + "t3h"));
                        stringBuilder5.Replace("RowAddr=\"6\"", "RowAddr=\"" + num20 + "\"");
                        num20++;
                        stringBuilder2.Append(stringBuilder5);
                        stringBuilder5.Clear();
                    }
                    if (hjj[2].ToString() == "1")
                    {
                        stringBuilder5.Append(this.get_fromfile(text + "t3b"));
                        stringBuilder5.Replace("RowAddr=\"7\"", "RowAddr=\"" + num20 + "\"");
                        num20++;
                        stringBuilder2.Append(stringBuilder5);
                        stringBuilder5.Clear();
                    }
                    if (hjj[3].ToString() == "1")
                    {
                        stringBuilder5.Append(this.get_fromfile(text + "t3g"));
                        stringBuilder5.Replace("RowAddr=\"8\"", "RowAddr=\"" + num20 + "\"");
                        num20++;
                        stringBuilder2.Append(stringBuilder5);
                        stringBuilder5.Clear();
                    }
                    if (hjj[4].ToString() == "1")
                    {
                        stringBuilder5.Append(this.get_fromfile(text + "t3p"));
                        stringBuilder5.Replace("RowAddr=\"9\"", "RowAddr=\"" + num20 + "\"");
                        num20++;
                        stringBuilder2.Append(stringBuilder5);
                        stringBuilder5.Clear();
                    }
                    if (ddd_nae_replace.Count > 0)
                    {
                        stringBuilder5.Append(this.get_fromfile(text + "t3d"));
                        stringBuilder5.Replace("RowAddr=\"10\"", "RowAddr=\"" + num20 + "\"");
                        num20++;
                        this.set_ddd_time(stringBuilder5, ddd_nae_replace, ddd_cellborderfill_list, text);
                        stringBuilder2.Append(stringBuilder5);
                        stringBuilder5.Clear();
                    }
                    if (hjj[5].ToString() == "1")
                    {
                        stringBuilder5.Append(this.get_fromfile(text + "t3s"));
                        stringBuilder5.Replace("RowAddr=\"11\"", "RowAddr=\"" + num20 + "\"");
                        num20++;
                        // Every "の" in the t3s row is replaced by the content of the template file
                        // named by sff.
                        stringBuilder5.Replace("の", this.get_fromfile(text + sff));
                        stringBuilder2.Append(stringBuilder5);
                        stringBuilder5.Clear();
                    }
                    stringBuilder2.Append("</TABLE>");
                    // Paragraph styles for tail replacements: the keys "レh" and "レp" use ParaShape
                    // 9 with CharShape 29, "レg" uses ParaShape 12 with CharShape 30, and every
                    // other key uses ParaShape 13 with CharShape 29.
                    string value3 = "</CHAR></TEXT></P><P ParaShape=\"9\" Style=\"0\"><TEXT CharShape=\"29\"><CHAR>";
                    string value4 = "</CHAR></TEXT></P><P ParaShape=\"13\" Style=\"0\"><TEXT CharShape=\"29\"><CHAR>";
                    string value5 = "</CHAR></TEXT></P><P ParaShape=\"12\" Style=\"0\"><TEXT CharShape=\"30\"><CHAR>";
                    string value6 = "</CHAR></TEXT></P><P ParaShape=\"9\" Style=\"0\"><TEXT CharShape=\"29\"><CHAR>";
                    if (replace_tabletail != null && replace_tabletail.Count > j)
                    {
                        using (List<string>.Enumerator enumerator5 = replace_tabletail[j].GetEnumerator())
                        {
                            while (enumerator5.MoveNext())
                            {
                                string[] array12 = enumerator5.Current.Split(new char[]
								{
									'ヲ'
								});
                                string newValue3 = value4;
                                if (array12[0] == "レg")
                                {
                                    newValue3 = value5;
                                }
                                else if (array12[0] == "レp")
                                {
                                    newValue3 = value6;
                                }
                                else if (array12[0] == "レh")
                                {
                                    newValue3 = value3;
                                }
                                // The key's line breaks are converted with newValue so it matches
                                // inserted text, while the value's line breaks become paragraphs
                                // in the style chosen above.
                                stringBuilder2.Replace(this.get_text(array12[0]).Replace(oldValue, newValue), this.get_text(array12[1]).Replace(oldValue, newValue3));
                            }
                        }
                    }
                    if (hakgi != "")
                    {
                        stringBuilder2.Replace("○학기", hakgi + "학기");
                    }
                    // "○시간" in the tail is replaced with the number of data rows in this table;
                    // num is reused here because its row count is no longer needed.
                    StringBuilder tailText = stringBuilder2;
                    string oldValue2 = "○시간";
                    num = list2.Count;
                    tailText.Replace(oldValue2, num.ToString() + "시간");
                }
                else
                {
                    stringBuilder2.Append("</TABLE>");
                }
                stringBuilder.Append(stringBuilder2);
                stringBuilder2.Clear();
            }
            // The closing template "bm" gets two images as base64 text from get_base64_from_image,
            // which also returns a size string through text22. Image 0 comes from the user
            // folder's wbg when viewmark is set, otherwise imag2\pgbg.gif. Image 1 is pgbg.gif for
            // bgidx "0", otherwise imd\wbg plus bgidx, falling back to imd\wbg0 if that file does
            // not exist.
            stringBuilder2.Append(this.get_fromfile(text + "bm"));
            try
            {
                dravalio.schoolmaster.g_siilsu_get.Form1 form = new dravalio.schoolmaster.g_siilsu_get.Form1(1);
                string text22 = "";
                string path;
                if (viewmark)
                {
                    path = IniControl.getIni(".\\usd.ini", "login", "user") + "\\wbg";
                }
                else
                {
                    path = "imag2\\pgbg.gif";
                }
                stringBuilder2.Replace("レ그림소스로고0", form.get_base64_from_image(path, ref text22));
                stringBuilder2.Replace("レ그림로고크기0", text22);
                if (bgidx == "0")
                {
                    path = "imag2\\pgbg.gif";
                }
                else
                {
                    path = "imd\\wbg" + bgidx;
                    if (!System.IO.File.Exists(path))
                    {
                        path = "imd\\wbg0";
                    }
                }
                stringBuilder2.Replace("レ그림소스로고1", form.get_base64_from_image(path, ref text22));
                stringBuilder2.Replace("レ그림로고크기1", text22);
            }
            catch
            {
            }
            stringBuilder.Append(stringBuilder2);
            // An empty name gets a default file name; otherwise ".hwp" is appended unless the name
            // is longer than five characters and already ends in ".hwp". Example: "week1" becomes
            // "week1.hwp".
            if (savefilename == "")
            {
                savefilename = "한글변환파일.hwp";
            }
            else if (savefilename.Length <= 5 || !(savefilename.Substring(savefilename.Length - 4) == ".hwp"))
            {
                savefilename += ".hwp";
            }
            // The file is written under the relative hwp folder, which must already exist;
            // StreamWriter uses UTF-8 unless told otherwise and overwrites any existing file.
            string text23 = "hwp\\" + savefilename;
            System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(text23);
            streamWriter.Write(stringBuilder);
            streamWriter.Close();
            Cursor.Current = Cursors.Default;
            // When ee_hwpopen is set, the saved file is opened with the program registered for it.
            if (this.ee_hwpopen)
            {
                System.Diagnostics.Process.Start(text23);
            }
        }
        /// <summary>
        /// Chooses one of four weekly-table builders from the [jugan] flags in smm.ini: check5 and
        /// check2 both on gives h_weektable2j, only check5 gives h_weektable2, only check2 gives
        /// h_weektable2jn, and neither gives h_weektable2n. The flags are read from the file on
        /// every call, and all arguments are passed through unchanged.
        /// </summary>
        public string h_weektable2_raper(string syear, string aban, string hakgi, string weekt, string gigan, bool adjust_height, string dbpath, bool yangsicmy)
        {
            string result;
            if (IniControl.getIni(".\\smm.ini", "jugan", "check5") == "1")
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "check2") == "1")
                {
                    result = this.h_weektable2j(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, yangsicmy);
                }
                else
                {
                    result = this.h_weektable2(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, yangsicmy);
                }
            }
            else if (IniControl.getIni(".\\smm.ini", "jugan", "check2") == "1")
            {
                result = this.h_weektable2jn(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, yangsicmy);
            }
            else
            {
                result = this.h_weektable2n(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, yangsicmy);
            }
            return result;
        }
    }
}
