/*
 * Builds weekly grids of 8 periods by Monday to Saturday from the "tukbulsil" data, whose 'ム'
 * sections hold rooms (section 0) and teachers (section 1), each section split on 'コ' into named
 * records whose second 'ヲ' part lists 'レ'-separated weekday_period_grade_class entries. Each
 * builder fills a jagged array of six day arrays, joining several bookings for one slot with line
 * breaks. It then turns the grid into 'も'-separated rows under a header row, drops empty trailing
 * periods and passes the rows with a title to hml_btimetj. hml_btimetj turns every cell into a
 * placeholder and replacement pair and hands both lists to hml_make_direct. hml_jundam_tuk_dmaim
 * also reads login settings and keeps only entries for the user's grade, or for the user's grade
 * and class.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.g_siilsu_get;
namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds a period by weekday grid of room bookings from section 0 and saves it through
        /// hml_btimetj.
        /// </summary>
        public void hml_tukbulsil(string savefilename)
        {
            //화면-HTML-전담-특별실-현황,시간표
            string tt = get_fromfile("tukbulsil", Encoding.Unicode);

            // The cached file is used unless it is empty or the shared ee_redown_jt flag forces a
            // reload from the web database.
            if (tt == "" || ee_redown_jt == true) { tt = new dravalio.schoolmaster.tukbulsil.Form1(1).load_tukbulsil_webdb(); }//db에서 가져오기
            string[] dbae = tt.Split('ム');
            // Like the other methods, this requires at least two sections.
            if (dbae.Length < 2) { return; }

            // Each array holds 8 periods; the six arrays are Monday to Saturday.
            string[] jawol = new string[] { "", "", "", "", "", "", "", "" };
            string[] hwawol = new string[] { "", "", "", "", "", "", "", "" };
            string[] suwol = new string[] { "", "", "", "", "", "", "", "" };
            string[] mokwol = new string[] { "", "", "", "", "", "", "", "" };
            string[] geumwol = new string[] { "", "", "", "", "", "", "", "" };
            string[] tojawol = new string[] { "", "", "", "", "", "", "", "" };

            // db1 holds the six arrays themselves, so writing db1[day][period] fills jawol to
            // tojawol; later code reads tojawol for the Saturday check and jawol.Length for the
            // number of rows.
            string[][] db1 = new string[][] { jawol, hwawol, suwol, mokwol, geumwol, tojawol };
            // Only section 0, the rooms, is read here, even though at least two sections are
            // required above.
            foreach (string aetj in dbae[0].Split('コ'))
            {
                string[] dbb = aetj.Split('ヲ');
                // Requires at least three 'ヲ' parts, although only the first two are read.
                if (dbb.Length >= 3)
                {
                    string dbname = dbb[0];
                    foreach (string k in dbb[1].Split('レ'))
                    {
                        string[] tjay = k.Split('_');
                        if (tjay.Length >= 4)
                        {
                            // A period outside 1-8 or an unknown weekday makes the indexing throw,
                            // and no catch is shown here.
                            int k1 = yuil_index_mon(tjay[0]);
                            // Periods are 1-based in the data, so period 3 lands at index 2.
                            int k2 = int.Parse(tjay[1]) - 1;
                            // The first booking sets the cell and later ones go on new lines, so
                            // two rooms in one slot give a cell of two lines.
                            if (db1[k1][k2] == "") { db1[k1][k2] = get_tukbulsilname(dbname, tjay[2], tjay[3]); }
                            else { db1[k1][k2] += "\r\n" + get_tukbulsilname(dbname, tjay[2], tjay[3]); }
                        }
                    }
                }
            }
            List<string> tk_DBnae = new List<string>();

            bool ttb = false;
            // One non-empty Saturday cell is enough to switch to the seven-column layout.
            foreach (string k in tojawol)
            {
                if (k != "") { ttb = true; break; }
            }

            // The Saturday column is only included when some Saturday cell has content.
            if (ttb == true)
            {
                tk_DBnae.Add("시간も월요일も화요일も수요일も목요일も금요일も토요일");
                for (int i = 0; i < jawol.Length; i++)
                {
                    int k = i + 1;
                    // A row with only Monday filled comes out as "1교시もXももももも": the label, then six
                    // day cells that may be empty.
                    tk_DBnae.Add(k.ToString() + "교시も" + db1[0][i] + "も" + db1[1][i] + "も" + db1[2][i] + "も" + db1[3][i] + "も" + db1[4][i] + "も" + db1[5][i]);
                }
            }
            else
            {
                tk_DBnae.Add("시간も월요일も화요일も수요일も목요일も금요일");
                for (int i = 0; i < jawol.Length; i++)
                {
                    int k = i + 1;
                    // This header has 6 columns, but each row still writes 7 cells, including
                    // Saturday.
                    tk_DBnae.Add(k.ToString() + "교시も" + db1[0][i] + "も" + db1[1][i] + "も" + db1[2][i] + "も" + db1[3][i] + "も" + db1[4][i] + "も" + db1[5][i]);
                }
            }
            // Drops period 8, then period 7, when they are empty. The order matters because
            // removing row 8 first keeps index 7 valid.
            try
            {
                // Row 0 is the header, so index 8 is period 8; removing the label and all
                // separators leaves "" only when every day cell is empty.
                if (tk_DBnae[8].Replace("8교시も", "").Replace("も", "") == "") { tk_DBnae.RemoveAt(8); }
                if (tk_DBnae[7].Replace("7교시も", "").Replace("も", "") == "") { tk_DBnae.RemoveAt(7); }
            }
            catch { }

            string jtbsesil = "특별실 배정 현황";
            // After trimming, the list has 9, 8 or 7 entries, and hml_btimetj picks its template
            // from that count.
            hml_btimetj(jtbsesil, tk_DBnae, savefilename);//1월요일~토요일 화면
            Cursor.Current = Cursors.Default;
        }


        /// <summary>
        /// 전담 원만 들어감, 전담-특별실-담임-시간(i.e.월,3) db[1] -> 'コ'교사명 'ヲ'월_3_2_n 'ム'2-2-가정
        /// </summary>
        /// <param name="savefilename"></param>
        public void hml_jundam(string savefilename)
        {
            // Same grid as hml_tukbulsil, but built from teacher section 1 and needing five fields
            // per entry.
            string tt = get_fromfile("tukbulsil", Encoding.Unicode);

            if (tt == "" || ee_redown_jt == true) { tt = new dravalio.schoolmaster.tukbulsil.Form1(1).load_tukbulsil_webdb(); }//db에서 가져오기
            string[] dbae = tt.Split('ム');
            if (dbae.Length < 2) { return; }

            string[] jawol = new string[] { "", "", "", "", "", "", "", "" };
            string[] hwawol = new string[] { "", "", "", "", "", "", "", "" };
            string[] suwol = new string[] { "", "", "", "", "", "", "", "" };
            string[] mokwol = new string[] { "", "", "", "", "", "", "", "" };
            string[] geumwol = new string[] { "", "", "", "", "", "", "", "" };
            string[] tojawol = new string[] { "", "", "", "", "", "", "", "" };

            string[][] db1 = new string[][] { jawol, hwawol, suwol, mokwol, geumwol, tojawol };
            // Only section 1, the teachers, is read for this grid.
            foreach (string aetj in dbae[1].Split('コ'))
            {
                string[] dbb = aetj.Split('ヲ');
                if (dbb.Length >= 3)
                {
                    string dbname = dbb[0];
                    foreach (string k in dbb[1].Split('レ'))
                    {
                        string[] tjay = k.Split('_');
                        // Teacher entries must carry a fifth field, the subject, while room
                        // entries above need only four.
                        if (tjay.Length >= 5)
                        {
                            int k1 = yuil_index_mon(tjay[0]);
                            int k2 = int.Parse(tjay[1]) - 1;
                            // get_jundamname receives grade, class and subject in addition to the
                            // teacher name.
                            if (db1[k1][k2] == "") { db1[k1][k2] = get_jundamname(dbname, tjay[2], tjay[3], tjay[4]); }
                            else { db1[k1][k2] += "\r\n" + get_jundamname(dbname, tjay[2], tjay[3], tjay[4]); }
                        }
                    }
                }
            }
            List<string> tk_DBnae = new List<string>();

            bool ttb = false;
            foreach (string k in tojawol)
            {
                if (k != "") { ttb = true; break; }
            }

            if (ttb == true)
            {
                tk_DBnae.Add("시간も월요일も화요일も수요일も목요일も금요일も토요일");
                for (int i = 0; i < jawol.Length; i++)
                {
                    int k = i + 1;
                    tk_DBnae.Add(k.ToString() + "교시も" + db1[0][i] + "も" + db1[1][i] + "も" + db1[2][i] + "も" + db1[3][i] + "も" + db1[4][i] + "も" + db1[5][i]);
                }
            }
            else
            {
                tk_DBnae.Add("시간も월요일も화요일も수요일も목요일も금요일");
                for (int i = 0; i < jawol.Length; i++)
                {
                    int k = i + 1;
                    tk_DBnae.Add(k.ToString() + "교시も" + db1[0][i] + "も" + db1[1][i] + "も" + db1[2][i] + "も" + db1[3][i] + "も" + db1[4][i] + "も" + db1[5][i]);
                }
            }
            try
            {
                if (tk_DBnae[8].Replace("8교시も", "").Replace("も", "") == "") { tk_DBnae.RemoveAt(8); }
                if (tk_DBnae[7].Replace("7교시も", "").Replace("も", "") == "") { tk_DBnae.RemoveAt(7); }
            }
            catch { }

            string jtbsesil = "전담 배정 현황";
            hml_btimetj(jtbsesil, tk_DBnae, savefilename);//1월요일~토요일 화면
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// ee_tj_jj is read as three flag characters: [0] "1" means the user's own class and "0"
        /// means the whole grade; [1] includes teachers; [2] includes rooms. It must be at least 3
        /// characters long.
        /// </summary>
        public void hml_jundam_tuk_dmaim(string savefilename, string ee_tj_jj)
        {
            //hml-담임생성-전담-특별실-담임-시간(i.e.월,3) db[1] -> 'コ'교사명 'ヲ'월_3_2_n_레 'ム'
            //hml-담임생성-전담-담임-시간(i.e.월,3) db[1] -> 'コ'교사명 'ヲ'월_3_2_n_레 'ム'
            //hml-담임생성-전담-특별실-시간(i.e.월,3) db[1] -> 'コ'교사명 'ヲ'월_3_2_n_레 'ム'corm
            string 학년 = IniControl.getIni(".\\usd.ini", "login", "ayear");
            // Grade and class come from the login settings and are later compared as plain strings
            // with the data fields, so "3" and "03" do not match.
            string 학급 = IniControl.getIni(".\\usd.ini", "login", "aban");
            // Grade "0" means the user is not a homeroom teacher.
            if (학년 == "0") { MessageBox.Show("본 기능은 담임만 출력할 수 있습니다."); return; }
            if (IniControl.getIni(".\\usd.ini", "login", "jiyuk") == "개인") { MessageBox.Show("본 기능은 학교-사용자만 사용할 수 있습니다."); return; }

            // Always downloads fresh data and ignores the cache.
            string tt = new dravalio.schoolmaster.tukbulsil.Form1(1).load_tukbulsil_webdb();
            string[] dbae = tt.Split('ム');
            // Unlike the other builders, this one tells the user when there are too few sections
            // instead of returning silently.
            if (dbae.Length < 2) { MessageBox.Show("관리자가 설정한 전담-특별실 내역이 없습니다."); return; }

            string[] jawol = new string[] { "", "", "", "", "", "", "", "" };
            string[] hwawol = new string[] { "", "", "", "", "", "", "", "" };
            string[] suwol = new string[] { "", "", "", "", "", "", "", "" };
            string[] mokwol = new string[] { "", "", "", "", "", "", "", "" };
            string[] geumwol = new string[] { "", "", "", "", "", "", "", "" };
            string[] tojawol = new string[] { "", "", "", "", "", "", "", "" };

            string[][] db1 = new string[][] { jawol, hwawol, suwol, mokwol, geumwol, tojawol };
            // Teacher bookings are placed first, so within a shared cell they always come before
            // any room booking.
            foreach (string aetj in dbae[1].Split('コ'))
            {
                string[] dbb = aetj.Split('ヲ');
                if (dbb.Length >= 3)
                {
                    foreach (string tjay in dbb[1].Split('レ'))
                    {
                        string[] jt = tjay.Split('_');
                        if (jt.Length >= 5)
                        {
                            // Flag 0 chooses class mode or grade mode; flags 1 and 2 are checked
                            // for each entry, so a cleared flag still walks the records but adds
                            // nothing.
                            if (ee_tj_jj[0].ToString() == "1")
                            {
                                if (ee_tj_jj[1].ToString() == "1" && jt[2] == 학년 && jt[3] == 학급)
                                {
                                //db[1] -> 'コ'교사명 'ヲ'월_3_2_3_n_레 'ム'

                                    int k1 = yuil_index_mon(jt[0]);
                                    int k2 = int.Parse(jt[1]) - 1;
                                    // In class mode the cell shows the teacher with the subject
                                    // passed through convert_tolongname.
                                    if (db1[k1][k2] == "") { db1[k1][k2] = dbb[0] + "(" + smhamsu.Class1.convert_tolongname(jt[4]) + ")"; }
                                    else { db1[k1][k2] += "\r\n" + dbb[0] + "(" + smhamsu.Class1.convert_tolongname(jt[4]) + ")"; }
                                }
                            }
                            else
                            {
                                if (ee_tj_jj[1].ToString() == "1" && jt[2] == 학년)
                                {
                                //db[1] -> 'コ'교사명 'ヲ'월_3_2_3_n_레 'ム'
                                    int k1 = yuil_index_mon(jt[0]);
                                    int k2 = int.Parse(jt[1]) - 1;
                                    // In grade mode several classes share one grid, so the cell
                                    // shows grade-class-subject instead, for example "name(3-2-음)"
                                    // for grade 3, class 2, subject code 음.
                                    if (db1[k1][k2] == "") { db1[k1][k2] = dbb[0] + "(" + jt[2] + "-" + jt[3] + "-" + jt[4] + ")"; }
                                    else { db1[k1][k2] += "\r\n" + dbb[0] + "(" + jt[2] + "-" + jt[3] + "-" + jt[4] + ")"; }
                                }
                            }
                        }
                    }
                }
            }
            // Room bookings are appended after teacher bookings in the same cells and are marked
            // with ◆.
            foreach (string aetj in dbae[0].Split('コ'))
            {
                string[] dbb = aetj.Split('ヲ');
                if (dbb.Length >= 3)
                {
                    foreach (string tjay in dbb[1].Split('レ'))
                    {
                        string[] ak = tjay.Split('_');
                        // Room entries need only four fields because no subject is read from them.
                        if (ak.Length >= 4)
                        {

                            if (ee_tj_jj[0].ToString() == "1")
                            {
                                if (ee_tj_jj[2].ToString() == "1" && 학년 == ak[2] && 학급 == ak[3])
                                {
                                    int a1 = yuil_index_mon(ak[0]);
                                    int a2 = int.Parse(ak[1]) - 1;
                                    if (db1[a1][a2] == "") { db1[a1][a2] = "◆ " + dbb[0]; }
                                    else { db1[a1][a2] += "\r\n◆ " + dbb[0]; }
                                }
                            }
                            else
                            {
                                if (ee_tj_jj[2].ToString() == "1" && 학년 == ak[2])
                                {
                                    int a1 = yuil_index_mon(ak[0]);
                                    int a2 = int.Parse(ak[1]) - 1;
                                    // In grade mode the room booking also names its class, for
                                    // example "◆ name(3-2)".
                                    if (db1[a1][a2] == "") { db1[a1][a2] = "◆ " + dbb[0] + "(" + ak[2] + "-" + ak[3] + ")"; }
                                    else { db1[a1][a2] += "\r\n◆ " + dbb[0] + "(" + ak[2] + "-" + ak[3] + ")"; }
                                }
                            }
                        }
                    }
                }
            }
            // Same row building as the other two builders, so the layout and trimming rules match.
            List<string> tk_DBnae = new List<string>();

            bool ttb = false;
            foreach (string k in tojawol)
            {
                if (k != "") { ttb = true; break; }
            }

            if (ttb == true)
            {
                tk_DBnae.Add("시간も월요일も화요일も수요일も목요일も금요일も토요일");
                for (int i = 0; i < jawol.Length; i++)
                {
                    int k = i + 1;
                    tk_DBnae.Add(k.ToString() + "교시も" + db1[0][i] + "も" + db1[1][i] + "も" + db1[2][i] + "も" + db1[3][i] + "も" + db1[4][i] + "も" + db1[5][i]);
                }
            }
            else
            {
                tk_DBnae.Add("시간も월요일も화요일も수요일も목요일も금요일");
                for (int i = 0; i < jawol.Length; i++)
                {
                    int k = i + 1;
                    tk_DBnae.Add(k.ToString() + "교시も" + db1[0][i] + "も" + db1[1][i] + "も" + db1[2][i] + "も" + db1[3][i] + "も" + db1[4][i] + "も" + db1[5][i]);
                }
            }
            try
            {
                if (tk_DBnae[8].Replace("8교시も", "").Replace("も", "") == "") { tk_DBnae.RemoveAt(8); }
                if (tk_DBnae[7].Replace("7교시も", "").Replace("も", "") == "") { tk_DBnae.RemoveAt(7); }
            }
            catch { }

            string ee1 = "전담-특별실";
            // The title names only the included kinds; with both flags set, or neither, it stays
            // "전담-특별실".
            if (ee_tj_jj[1].ToString() == "1") { if (ee_tj_jj[2].ToString() == "0") { ee1 = "전담"; } }
            if (ee_tj_jj[1].ToString() == "0") { if (ee_tj_jj[2].ToString() == "1") { ee1 = "특별실"; } }
            // For grade 3 class 2, flags "110" give "전담 배정 현황 (3학년 2반)" and flags "011" give
            // "전담-특별실 배정 현황 (3학년)".
            string ee2 = " 배정 현황 (" + 학년 + "학년 " + 학급 + "반)";
            if (ee_tj_jj[0].ToString() == "0") { ee2 = " 배정 현황 (" + 학년 + "학년)"; }

            string k31 = ee1 + ee2;
            // ee_tj_jj is indexed up to position 2 above, so a shorter string throws before this
            // call.
            hml_btimetj(k31, tk_DBnae, savefilename);//1월요일~토요일 화면
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Fills the "btimetj" template, choosing the variant by data-row count (header excluded)
        /// so the table has the right number of rows.
        /// </summary>
        public void hml_btimetj(string title, List<string> dbnae, string savefilename)
        {
            Cursor.Current = Cursors.WaitCursor;
            List<string> findlist = new List<string>();
            List<string> replacelist = new List<string>();
            findlist.Add("20○○학년도");
            // The school year comes from inis.ini and replaces the year placeholder in the
            // template heading.
            replacelist.Add(IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
            findlist.Add("○○ 시간표");
            replacelist.Add(title);

            // Row 0 is the header, so its cells fill placeholders レ00 to レ06 and data rows start
            // at レ10.
            for (int row = 0; row < dbnae.Count; row++)
            {
                string[] cells = dbnae[row].Split('も');
                // The number of cells is taken from each row, so a row with more 'も' parts than
                // the template has columns produces placeholders that may not exist in the
                // template.
                for (int col = 0; col < cells.Length; col++)
                {
                    // The placeholder is "レ"+row+col with no separator, e.g. row 1 col 2 gives
                    // "レ12"; this is only unambiguous for single-digit rows and columns.
                    findlist.Add("レ" + row.ToString() + col.ToString());
                    // Each find entry is paired with the replacement at the same index, so both
                    // lists must grow together.
                    replacelist.Add(cells[col]);
                }
            }
            Cursor.Current = Cursors.Default;

            string which_db = "btimetj";
            // The header is not counted, so a full grid of 9 rows gives "btimetj8", and dropping
            // an empty period 8 gives "btimetj7".
            int rowcount = dbnae.Count - 1;
            string tablename = which_db + rowcount.ToString();
            hml_make_direct(which_db, findlist, replacelist, tablename, savefilename, "8", "6");
        }


    }
}
