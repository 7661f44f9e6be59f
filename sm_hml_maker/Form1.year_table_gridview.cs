/*
 * Builds annual timetable documents from class timetables. h_year_table_selectban gets a list of
 * per-class archive names, unpacks each archive into its own numbered folder under bin2 and opens
 * the two database files found there. It then calls h_year_table once per requested semester and
 * passes the collected file names to a save-to-folder step. hml_year_table_gridview works from a
 * DataGridView instead. get_maxgysi_by_dg890 picks the period count,
 * get_datagridview_list_errortext flattens the rows into 'も'-joined strings of cell text and color
 * codes, and fix_maxgysi_vv trims those strings to that period count before the codes become
 * marker strings for hml_maker_year_table_gridview.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace dravalio.schoolmaster.sm_hml_maker
{
    // hml change file making
    public partial class Form1 : Form
    {
        /// <summary>
        /// Returns false only when the archive list cannot be obtained. Otherwise it returns true,
        /// even when no file was produced; in that case a message box says there is nothing to
        /// save. A hakgi of "0" means both semesters, while "1" or "2" means only that one.
        /// savefilename is not read here.
        /// </summary>
        public bool h_year_table_selectban(String syear, String hakgi, String subj_only, String savefilename)
        {
            ee_hwpopen = false;
            List<String> fnamelist = new List<String>();

            // A syear of "0" calls downweb_allbandb with a different flag set than any other year.
            // The returned entries are file names, looked up under .\allban.
            List<String> combanlist = null;
            if (syear == "0")
                combanlist = downweb_allbandb(syear, false, true, true);
            else
                combanlist = downweb_allbandb(syear, true, false, true);
            if (combanlist == null)
                return false;

            // bin2 holds one extraction subfolder per unpacked archive, named by the counter ii.
            if (!Directory.Exists("bin2"))
                Directory.CreateDirectory("bin2");
            Cursor.Current = Cursors.WaitCursor;


            int ii = 0;
            int cnt = 0;

            String pass = "ZIP_PASSWORD_PLACEHOLDER";

            dravalio.schoolmaster.kju_zip_class.kju_zip zipcl = new dravalio.schoolmaster.kju_zip_class.kju_zip();
            foreach (String r in combanlist)
            {
                // cnt counts every entry, skipped ones included, and is not read afterwards.
                cnt++;
                String fn = ".\\allban\\" + r;
                if (!File.Exists(fn))
                    continue;
                // Entry names are split on '_'. The first part is passed to h_year_table as the
                // year, and the second goes through conv_isnum_string to give the class name.
                // Entries whose first part is "0" are skipped.
                var fa = r.Split('_');
                if(fa[0] == "0")
                    continue;
                if (fa.Length < 2)
                    continue;
                String bannm = conv_isnum_string(fa[1]);
                // ii rises by two for each unpacked archive, one step per semester slot whether or
                // not that semester is built, so folders come out as 0, 2, 4 and so on. For
                // example, the third unpacked archive goes to .\bin2\4. CreateDirectory errors are
                // ignored, and an existing folder is reused.
                String binpath = ".\\bin2\\" + ii.ToString();
                try { Directory.CreateDirectory(binpath); } catch { }

                // An archive that fails to unzip is skipped silently and produces no document.
                if (zipcl.unzip_files(fn, binpath, pass))
                {
                    // cn reads the unpacked year_table.mdb. cn2 by default reads the sm_md.mdb
                    // from the same folder.
                    OleDbConnection cn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + binpath + "\\year_table.mdb");
                    cn.Open();
                    String smmd = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + binpath + "\\sm_md.mdb";
                    // When key monhy in section printform of printhml.ini is "1",
                    // apply_month_hangsa runs on the unpacked folder path with a trailing
                    // backslash. cn2 is then pointed at bin\sm_md.mdb instead of the unpacked
                    // copy.
                    if(inicls.IniControl.getIni(".\\printhml.ini", "printform", "monhy")=="1")
                    {
                        var pathf1 = "";
                        if (binpath != "")
                            pathf1 = binpath + "\\";
                        apply_month_hangsa(pathf1);
                        smmd = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bin\\sm_md.mdb";
                    }
                    OleDbConnection cn2 = new OleDbConnection(smmd);
                    cn2.Open();
                    // Both open connections go to h_year_table, and each returned name is added to
                    // the list, so a hakgi of "0" yields two entries per class.
                    if (hakgi == "0" || hakgi == "1")
                    {
                        fnamelist.Add( h_year_table(fa[0], "1", bannm, subj_only, cn2, cn) );
                    }
                    ii++;
                    if (hakgi == "0" || hakgi == "2")
                    {
                        fnamelist.Add(h_year_table(fa[0], "2", bannm, subj_only, cn2, cn));
                    }
                    ii++;
                    // The connections are closed once this class's semester documents have been
                    // built, before the next archive is unpacked.
                    cn.Close();
                    cn2.Close();
                }   
            }

            if (fnamelist.Count > 0)
                copy_file_ttofolder(fnamelist, "연간시간표 파일을 저장할 폴더를 선택하세요.", "선택한 폴더에 저장시켰습니다.", "연간시간표");
            else
                MessageBox.Show("저장할 연간시간표가 없습니다.");

            return true;
        }

        /// <summary>
        /// Builds one timetable document from dg. A syear of "주별" switches to the weekly layout:
        /// empty rows are kept, no per-subject tally is made, and the title values come from ban
        /// and a fixed label. The ilsu parameter is not read here. An empty savefilename falls back
        /// to the default annual-timetable name.
        /// </summary>
        public void hml_year_table_gridview(DataGridView dg, List<String> ilsu, String syear, String ban, String savefilename, String subj_only)
        {
            if (savefilename == "")
                savefilename = "연간시간표";

            // The period count is appended to this name, for example "ytimeban8" when
            // get_maxgysi_by_dg890 returns 8.
            string BOOKMARK_YTIMEBAN = "ytimeban"; // 연도시간표 기본표시

            List<List<String>> ct = new List<List<String>>();
            List<List<String>> ilsu_message = new List<List<String>>();
            List<List<String>> versionlist = new List<List<String>>();
            List<List<String>> ilsu_tablist = new List<List<String>>();
            List<String> markall1 = new List<String>();
            List<String> markall2 = new List<String>();
            List<String> ilsu_message2 = new List<String>();
            List<int> iv = new List<int>();
            List<int> ilsulinelen = new List<int>();
            List<List<String>> bookmarks = new List<List<String>>();

            Cursor.Current = Cursors.WaitCursor;

            List<String> inicin = new List<String>();
            g_siilsu_get.Form1 g = new g_siilsu_get.Form1(1);

            int maxgysi = get_maxgysi_by_dg890(dg);
            BOOKMARK_YTIMEBAN += maxgysi.ToString();


            bool excloudbinrow = true;
            if (syear == "주별")
                excloudbinrow = false;

            // rr[0] holds the row texts and rr[1] the matching color-code rows. rr[2] holds every
            // non-empty cell text whose code is 1, 5, 4 or 70.
            List<String>[] rr = get_datagridview_list_errortext(dg, false, true, subj_only, excloudbinrow, maxgysi);
            List<String> dgary = new List<String>();

            for (int i = 0; i < rr[0].Count; i++)
            {
                dgary.Add(rr[0][i]);
                // Each color code adds exactly one field to each of two marker rows, so both keep
                // the field count of the data row. For example, code "5" adds "20" to mark1 and an
                // empty field to mark2, and code "7" or "3" adds "21" and "12". Unlisted codes,
                // "70" included, add empty fields to both.
                String[] codes = rr[1][i].Split('も');
                String mark1 = "";
                String mark2 = "";
                for (int k = 0; k < codes.Length; k++)
                {
                    if (codes[k] == "1")
                    {
                        mark1 += "も";
                        mark2 += "も";
                    }
                    else if (codes[k] == "5")
                    {
                        mark1 += "20も";
                        mark2 += "も";
                    }
                    else if (codes[k] == "4")
                    {
                        mark1 += "も";
                        mark2 += "11も";
                    }
                    else if (codes[k] == "6")
                    {
                        mark1 += "も";
                        mark2 += "13も";
                    }
                    else if (codes[k] == "7" || codes[k] == "3")
                    {
                        mark1 += "21も";
                        mark2 += "12も";
                    }
                    else if (codes[k] == "0" || codes[k] == "50" || codes[k] == "31")
                    {
                        mark1 += "21も";
                        mark2 += "14も";
                    }
                    else if (codes[k] == "9" || codes[k] == "19" || codes[k] == "8" || codes[k] == "99")
                    {
                        mark1 += "22も";
                        mark2 += "も";
                    }
                    else
                    {
                        mark1 += "も";
                        mark2 += "も";
                    }
                }
                // The names are crossed here: mark1 goes into markall2, which later becomes
                // ilsu_tablist, and mark2 goes into markall1, which later becomes versionlist.
                markall2.Add(mark1);
                markall1.Add(mark2);
            }


            String textsim = "";

            if (syear != "주별")
            {
                // The year's subject list is read from orid.ini (section subj, key syear) and
                // split on commas. The entry "창" is expanded into "자,동,진", or into "자,동,봉,진" for
                // years 5 and 6.
                String[] textsims = inicls.IniControl.getIni(".\\orid.ini", "subj", syear).Replace("창", "자,동,진").Split(',');
                if(syear=="5" || syear=="6")
                    textsims = inicls.IniControl.getIni(".\\orid.ini", "subj", syear).Replace("창", "자,동,봉,진").Split(',');

                List<String> textsim_list = new List<String>(textsims);

                // "A" and "B" become extra tally entries only when at least one collected cell
                // text equals them.
                bool after_chang_yes = false;
                bool extra_yes = false;
                foreach (String s in rr[2])
                {
                    if (s == "A")
                        after_chang_yes = true;
                    if (s == "B")
                        extra_yes = true;
                }
                if (after_chang_yes)
                    textsim_list.Add("A");
                if (extra_yes)
                    textsim_list.Add("B");

                int[] da_ary = new int[textsim_list.Count];
                int nn_ch = 0;
                // For a text that is not in the list, IndexOf returns -1 and the array access
                // throws. That exception is swallowed, so the text is left out of every tally and
                // of nn_ch, but it still counts toward 총계. nn_ch adds up the items that "창" was
                // expanded into.
                foreach (String s in rr[2])
                {
                    try
                    {
                        da_ary[textsim_list.IndexOf(s)]++;
                        if (s == "자" || s == "동" || s == "봉" || s == "진")
                            nn_ch++;
                    }
                    catch { }
                }
                // Example: with the list 국,자,동,진 and cells 국, 국, 자, X, the result is "국(2), 자(1),
                // 동(0), 진(0), 창(1), 총계(4)".
                for (int i = 0; i < textsim_list.Count; i++)
                {
                    textsim += textsim_list[i] + "(" + da_ary[i].ToString() + "), ";
                }
                textsim += "창(" + nn_ch.ToString() + "), ";
                textsim += "총계(" + rr[2].Count.ToString() + ")";
            }

            List<String> ilsu_title = new List<String>();
            List<String> ilsu_title2 = new List<String>();
            // ilsu_title and ilsu_title2 are paired by index, and each pair is joined with "ヲ"
            // into inicin, for example "○학년ヲ3학년". The first list holds placeholder labels and the
            // second the actual values.
            ilsu_title.Add("20○○학년도");
            ilsu_title2.Add(inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");

            ilsu_message2.Add("▣시수ヲ" + textsim);

            if (syear == "주별")
            {
                ilsu_message2.Add("과목별 시수ヲ비고");
                ilsu_title.Add("○학년 ○반");
                ilsu_title2.Add(ban);
                ilsu_title.Add("주-기간");
                ilsu_title2.Add("학년-반");
            }
            else
            {
                ilsu_title.Add("○학년");
                ilsu_title2.Add(syear + "학년");
                ilsu_title.Add("○반");
                ilsu_title2.Add(ban + "반");
            }
            Cursor.Current = Cursors.Default;


            for (int i = 0; i < ilsu_title.Count; i++)
            {
                inicin.Add(ilsu_title[i] + "ヲ" + ilsu_title2[i]);
            }

            // Each argument is wrapped as a one-element outer list, so the maker receives a single
            // table.
            List<List<String>> dgs1 = new List<List<String>>();
            dgs1.Add(dgary);
            ct.Add(inicin);
            ilsu_message.Add(ilsu_message2);
            versionlist.Add(markall1);
            ilsu_tablist.Add(markall2);
            iv.Add(1);
            List<String> preview = new List<String>();

            int max_height = get_table_max_height(4714, (int)(80 * 15.833), false);

            hml_maker_year_table_gridview(BOOKMARK_YTIMEBAN, dgs1, null, null, bookmarks, ct, ilsu_message, savefilename, ilsulinelen, true, false, true, "010", 0, "11111111", 4, iv, "", ilsu_tablist, versionlist, null, true, null, 0, max_height, null, false, 1,
                "", "", "", "", "", "", null, null, null, 2000, false, preview);
        }

        /// <summary>
        /// Walks every real row, leaving out the new-row placeholder when AllowUserToAddRows is
        /// set, and returns three lists. With addfirst_rowhead, each row starts with its header
        /// text and an empty code field. An exception on a cell is caught, and that cell keeps
        /// whatever text and code were set before the failure.
        /// </summary>
        private List<String>[] get_datagridview_list_errortext(DataGridView dg, bool addfirst_row, bool addfirst_rowhead, String subj_only, bool excloudbinrow, int maxgysi)
        {
            int count = dg.Rows.Count;
            if (dg.AllowUserToAddRows)
                count--;

            List<String> alldata7 = new List<String>(60);
            List<String> alldata8 = new List<String>(60);
            List<String> alldata9 = new List<String>(60);

            if (addfirst_row)
            {
                String first_data = "";
                String first_data2 = "";
                for (int i = 0; i < dg.ColumnCount; i++)
                {
                    first_data += (i).ToString() + "も";
                    first_data2 = first_data2 ?? "";
                }
                first_data = first_data.Substring(0, first_data.Length - 1);
                first_data2 = first_data2.Substring(0, first_data2.Length - 1);

                alldata7.Add(first_data.TrimEnd('も'));
                alldata8.Add(first_data2.TrimEnd('も'));
            }

            for (int i = 0; i < count; i++) // b: save line data
            {
                String res = "";
                String res2 = "";
                bool is_first_emtpy = true;
                if (addfirst_rowhead)
                {
                    res += dg.Rows[i].HeaderCell.FormattedValue.ToString() + "も";
                    res2 += "も";
                }


                for (int b = 0; b < dg.ColumnCount; b++)
                {
                    String text = "";
                    String text2 = "";
                    try
                    {
                        text = dg[b, i].FormattedValue.ToString();
                        text2 = get_ilsu_backcolor(dg[b, i].Style.BackColor, dg[b, i].ErrorText);
                        if (is_first_emtpy && text != "")
                            is_first_emtpy = false;
                        // When subj_only is non-empty, cells whose fore color is not black are
                        // blanked after the emptiness check. A row holding only such cells
                        // therefore still counts as non-empty and is kept.
                        if (subj_only != "" && dg[b, i].Style.ForeColor != Color.Black) // 과목이면 과목만 표시.
                            text = "";

                        if (text != "")
                        {
                            if (text2 == "1" || text2 == "5" || text2 == "4" || text2 == "70")
                                alldata9.Add(text);
                        }
                    }
                    catch { }

                    res += text + "も";
                    res2 += text2 + "も";
                }

                // A row whose cells are all empty is dropped when excloudbinrow is set. Otherwise
                // the trailing separator is cut, and the text and code rows are added together, so
                // the two lists stay index-aligned for the trimming loop below.
                if (is_first_emtpy && excloudbinrow)
                {
                    // skip
                }
                else
                {
                    res = res.Substring(0, res.Length - 1);
                    res2 = res2.Substring(0, res2.Length - 1);
                    if (res != "")
                    {
                        alldata7.Add(res);
                        alldata8.Add(res2);
                    }
                }
            }

            List<String> allmax7 = new List<String>(60);
            List<String> allmax8 = new List<String>(60);
            // Both strings are trimmed at the same field positions, so text and codes stay
            // aligned.
            for(int i=0;i<alldata7.Count;i++)
            {
                allmax7.Add(fix_maxgysi_vv(maxgysi, alldata7[i]));
                allmax8.Add(fix_maxgysi_vv(maxgysi, alldata8[i]));
            }

            return new List<String>[] { allmax7, allmax8, alldata9 };
        }

        /// <summary>
        /// Returns 10 if any row has a non-empty cell in Column19 through Column69 whose ErrorText
        /// is 1, 5 or 4. Otherwise it returns 9 if the same holds for Column18 through Column68,
        /// and 8 if neither holds. Column names are built as "Column" plus 1–6 plus the period
        /// digit, so the grid must have those columns.
        /// </summary>
        private int get_maxgysi_by_dg890(DataGridView dg)
        {
            int count = dg.Rows.Count;
            if (dg.AllowUserToAddRows)
                count--;


            for (int b = 0; b < count; b++) // b: save line data
            {
                for (int cidx = 1; cidx < 7; cidx++)
                {
                    String head = "Column" + cidx.ToString() + "9";

                    String errortext = dg[head, b].ErrorText;
                    if (dg[head, b].FormattedValue.ToString() != "")
                    {
                        if (errortext == "1" || errortext == "5" || errortext == "4")
                            return 10;
                    }

                }
            }

            // 8교시 확인
            for (int b = 0; b < count; b++) // b: save line data
            {
                for (int cidx = 1; cidx < 7; cidx++)
                {
                    String head = "Column" + cidx.ToString() + "8";

                    String errortext = dg[head, b].ErrorText;
                    if (dg[head, b].FormattedValue.ToString() != "")
                    {
                        if (errortext == "1" || errortext == "5" || errortext == "4")
                            return 9;
                    }

                }
            }


            return 8;
        }

        /// <summary>
        /// Maps a cell's back color to a code string: White gives "1", PaleGoldenrod "5",
        /// DodgerBlue "6" and LightBlue "4". Any other color, black included, returns the cell's
        /// ErrorText.
        /// </summary>
        private String get_ilsu_backcolor(Color cc, String errortext)
        {
            if (cc == Color.White)
                return "1";
            else if (cc == Color.PaleGoldenrod)
                return "5";
            else if (cc == Color.Black)
                return errortext;
            else if (cc == Color.DodgerBlue)
                return "6";
            else if (cc == Color.LightBlue)
                return "4";
            else
                return errortext;
        }

        /// <summary>
        /// Removes 'も'-separated fields by index, and field 0 is always kept. With maxgysi 9,
        /// fields 10, 20 … 60 are removed; with 8, fields 9, 19 … 59 are removed as well. Any other
        /// value returns the string unchanged. For example, with maxgysi 8 a string with fields 0
        /// to 12 loses fields 9 and 10.
        /// </summary>
        private String fix_maxgysi_vv(int maxgysi, String n)
        {
            if (n == "")
                return n;

            List<int> arn = new List<int>();

            if (maxgysi == 10)
                return n;
            else if (maxgysi == 9)
            {
                arn.Add(10);
                arn.Add(20);
                arn.Add(30);
                arn.Add(40);
                arn.Add(50);
                arn.Add(60);
            }
            else if (maxgysi == 8)
            {
                arn.Add(10);
                arn.Add(20);
                arn.Add(30);
                arn.Add(40);
                arn.Add(50);
                arn.Add(60);
                arn.Add(9);
                arn.Add(19);
                arn.Add(29);
                arn.Add(39);
                arn.Add(49);
                arn.Add(59);
            }
            else
                return n;

            var nf = n.Split('も');
            String rr = nf[0];

            for (int i = 1; i < nf.Length; i++)
            {
                if (!arn.Contains(i))
                    rr = rr + "も" + nf[i];
            }

            return rr;

        }
    }
}
