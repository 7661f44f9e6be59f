/*
 * Builds a two-page school-calendar document from the Access database and opens it. The main
 * method loads each day's events per month column, measures how many text lines each row needs,
 * and turns that into a row height. It then stretches the heights so each half's 31 rows fill a
 * fixed total. Finally it fills text templates read from disk, swapping placeholder tokens for day
 * text, row numbers, fonts and border-fill codes. It writes the result to a file and starts it
 * with its associated program. The two border-fill helpers pick a code from a cell's stored value,
 * weekday and row position.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Diagnostics;

namespace dravalio.schoolmaster.hf_save_sisucheck_s
{
    public partial class Form1 : Form
    {
        //혹시 몰라서 유니코드 폰트도 추가
        string[] unico1 = { "　", "①", "②", "③", "④", "⑤", "⑥", "⑦", "⑧", "⑨", "⑩", "⑪", "⑫", "⑬", "⑭", "⑮",
                              "\uDB80\uDE89\uDB80\uDE98", "\uDB80\uDE89\uDB80\uDE99", "\uDB80\uDE89\uDB80\uDE9A", "\uDB80\uDE89\uDB80\uDE9B",
                              "\uDB80\uDE8A\uDB80\uDE92", "\uDB80\uDE8A\uDB80\uDE93", "\uDB80\uDE8A\uDB80\uDE94", "\uDB80\uDE8A\uDB80\uDE95", "\uDB80\uDE8A\uDB80\uDE96",
                              "\uDB80\uDE8A\uDB80\uDE97", "\uDB80\uDE8A\uDB80\uDE98", "\uDB80\uDE8A\uDB80\uDE99", "\uDB80\uDE8A\uDB80\uDE9A", "\uDB80\uDE8A\uDB80\uDE9B",
                              "\uDB80\uDE8B\uDB80\uDE92", "\uDB80\uDE8B\uDB80\uDE93" };
        string[] unico2 = { "　", "❶", "❷", "❸", "❹", "❺", "❻", "❼", "❽", "❾",
                                  "\uDB80\uDE9D\uDB80\uDEA6", "\uDB80\uDE9D\uDB80\uDEA7", "\uDB80\uDE9D\uDB80\uDEA8", "\uDB80\uDE9D\uDB80\uDEA9", "\uDB80\uDE9D\uDB80\uDEAA",
                                  "\uDB80\uDE9D\uDB80\uDEAB", "\uDB80\uDE9D\uDB80\uDEAC", "\uDB80\uDE9D\uDB80\uDEAD", "\uDB80\uDE9D\uDB80\uDEAE", "\uDB80\uDE9D\uDB80\uDEAF",
                                  "\uDB80\uDE9E\uDB80\uDEA6", "\uDB80\uDE9E\uDB80\uDEA7", "\uDB80\uDE9E\uDB80\uDEA8", "\uDB80\uDE9E\uDB80\uDEA9", "\uDB80\uDE9E\uDB80\uDEAA",
                                  "\uDB80\uDE9E\uDB80\uDEAB", "\uDB80\uDE9E\uDB80\uDEAC", "\uDB80\uDE9E\uDB80\uDEAD", "\uDB80\uDE9E\uDB80\uDEAE", "\uDB80\uDE9E\uDB80\uDEAF",
                                  "\uDB80\uDE9F\uDB80\uDEA6", "\uDB80\uDE9F\uDB80\uDEA7" };
        string[] unico3 = { "　", "\uDB80\uDECE", "\uDB80\uDECF", "\uDB80\uDED0", "\uDB80\uDED1", "\uDB80\uDED2", "\uDB80\uDED3", "\uDB80\uDED4", "\uDB80\uDED5", "\uDB80\uDED6",
"\uDB80\uDED7\uDB80\uDEE0", "\uDB80\uDED7\uDB80\uDEE1", "\uDB80\uDED7\uDB80\uDEE2", "\uDB80\uDED7\uDB80\uDEE3", "\uDB80\uDED7\uDB80\uDEE4",
"\uDB80\uDED7\uDB80\uDEE5", "\uDB80\uDED7\uDB80\uDEE6", "\uDB80\uDED7\uDB80\uDEE7", "\uDB80\uDED7\uDB80\uDEE8", "\uDB80\uDED7\uDB80\uDEE9",
"\uDB80\uDED8\uDB80\uDEE0", "\uDB80\uDED8\uDB80\uDEE1", "\uDB80\uDED8\uDB80\uDEE2", "\uDB80\uDED8\uDB80\uDEE3", "\uDB80\uDED8\uDB80\uDEE4",
"\uDB80\uDED8\uDB80\uDEE5", "\uDB80\uDED8\uDB80\uDEE6", "\uDB80\uDED8\uDB80\uDEE7", "\uDB80\uDED8\uDB80\uDEE8", "\uDB80\uDED8\uDB80\uDEE9",
"\uDB80\uDED9\uDB80\uDEE0", "\uDB80\uDED9\uDB80\uDEE1"};
        /// <summary>
        /// Jet OLE DB connection string for an .mdb file, given as a path relative to the process
        /// working directory; every query in this form goes through one connection built from it.
        /// </summary>
        string ConStr2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bin\\\\sm_md.mdb";

        /// <summary>
        /// Designer path: builds the button and checkbox so the user can start generation from the
        /// button.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Generates the document at once for the given grade year, with no user interaction;
        /// InitializeComponent is not called, so this instance has no controls.
        /// </summary>
        public Form1(string ayear)
        {
            save_sisucheck_haksa_s_hml_f(ayear);
        }

        /// <summary>
        /// Shows the wait cursor and generates for year "0", which clears the per-grade SQL filter
        /// and picks the school-name heading and the true third flag for set_day_nae.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            save_sisucheck_haksa_s_hml_f("0");
        }

        /// <summary>
        /// Runs the whole job on one open connection in a set order: collect text and heights for
        /// both halves, balance the heights, then fill the templates row by row. The filling pass
        /// reads ns1/ns2 and ys1/ys2 by position, so both passes must walk the tables in the same
        /// order.
        /// </summary>
        private void save_sisucheck_haksa_s_hml_f(string yyear)
        {
            g_siilsu_get.Form1 cc = new g_siilsu_get.Form1(1);
            // Each row is a day of the month (1 to 31) and each of the six entries is one month
            // column, counted as consecutive day numbers. In row 1, 1 then 32 then 62 means the
            // first column has 31 days and the second 30. The value is used as the key huno in
            // huhangsa and mdno in sm_md_haksa.
            int[] taesu1 = { 1, 32, 62, 93, 123, 154 };
            int[] taesu2 = { 2, 33, 63, 94, 124, 155 };
            int[] taesu3 = { 3, 34, 64, 95, 125, 156 };
            int[] taesu4 = { 4, 35, 65, 96, 126, 157 };
            int[] taesu5 = { 5, 36, 66, 97, 127, 158 };
            int[] taesu6 = { 6, 37, 67, 98, 128, 159 };
            int[] taesu7 = { 7, 38, 68, 99, 129, 160 };
            int[] taesu8 = { 8, 39, 69, 100, 130, 161 };
            int[] taesu9 = { 9, 40, 70, 101, 131, 162 };
            int[] taesu10 = { 10, 41, 71, 102, 132, 163 };
            int[] taesu11 = { 11, 42, 72, 103, 133, 164 };
            int[] taesu12 = { 12, 43, 73, 104, 134, 165 };
            int[] taesu13 = { 13, 44, 74, 105, 135, 166 };
            int[] taesu14 = { 14, 45, 75, 106, 136, 167 };
            int[] taesu15 = { 15, 46, 76, 107, 137, 168 };
            int[] taesu16 = { 16, 47, 77, 108, 138, 169 };
            int[] taesu17 = { 17, 48, 78, 109, 139, 170 };
            int[] taesu18 = { 18, 49, 79, 110, 140, 171 };
            int[] taesu19 = { 19, 50, 80, 111, 141, 172 };
            int[] taesu20 = { 20, 51, 81, 112, 142, 173 };
            int[] taesu21 = { 21, 52, 82, 113, 143, 174 };
            int[] taesu22 = { 22, 53, 83, 114, 144, 175 };
            int[] taesu23 = { 23, 54, 84, 115, 145, 176 };
            int[] taesu24 = { 24, 55, 85, 116, 146, 177 };
            int[] taesu25 = { 25, 56, 86, 117, 147, 178 };
            int[] taesu26 = { 26, 57, 87, 118, 148, 179 };
            int[] taesu27 = { 27, 58, 88, 119, 149, 180 };
            int[] taesu28 = { 28, 59, 89, 120, 150, 181 };
            int[] taesu29 = { 29, 60, 90, 121, 151, 182 };
            int[] taesu30 = { 30, 61, 91, 122, 152, 183 };
            // A 0 marks a date the column's month does not have; later steps render such cells
            // blank with fixed fill codes.
            int[] taesu31 = { 31, 0, 92, 0, 153, 184 };

            // First-half table, 31 rows by 6 columns; its row index also indexes ys1 and hs1.
            int[][] taesu = { taesu1, taesu2, taesu3, taesu4, taesu5, taesu6, taesu7, taesu8, taesu9, taesu10, taesu11, taesu12, taesu13, taesu14, taesu15, taesu16, taesu17, taesu18, taesu19, taesu20, taesu21, taesu22, taesu23, taesu24, taesu25, taesu26, taesu27, taesu28, taesu29, taesu30, taesu31 };

            // Stays 0, so the cell is blank, unless the setting below equals "29".
            int date_yun = 0;
            // When it matches, the sixth column of row 29 in the second-half table gets day 366,
            // one past the last regular number 365.
            if (inicls.IniControl.getIni(".\\inis.ini", "ayear", "yun2") == "29")
            {
                date_yun = 366;
            }
            // Second-half table, continuing the count at 185, one after the last first-half number
            // 184. Its six columns are the ones relabelled from "3 월".."8 월" to "9 월".."2 월" in
            // the second header.
            int[] taesu32 = { 185, 215, 246, 276, 307, 338 };
            int[] taesu33 = { 186, 216, 247, 277, 308, 339 };
            int[] taesu34 = { 187, 217, 248, 278, 309, 340 };
            int[] taesu35 = { 188, 218, 249, 279, 310, 341 };
            int[] taesu36 = { 189, 219, 250, 280, 311, 342 };
            int[] taesu37 = { 190, 220, 251, 281, 312, 343 };
            int[] taesu38 = { 191, 221, 252, 282, 313, 344 };
            int[] taesu39 = { 192, 222, 253, 283, 314, 345 };
            int[] taesu40 = { 193, 223, 254, 284, 315, 346 };
            int[] taesu41 = { 194, 224, 255, 285, 316, 347 };
            int[] taesu42 = { 195, 225, 256, 286, 317, 348 };
            int[] taesu43 = { 196, 226, 257, 287, 318, 349 };
            int[] taesu44 = { 197, 227, 258, 288, 319, 350 };
            int[] taesu45 = { 198, 228, 259, 289, 320, 351 };
            int[] taesu46 = { 199, 229, 260, 290, 321, 352 };
            int[] taesu47 = { 200, 230, 261, 291, 322, 353 };
            int[] taesu48 = { 201, 231, 262, 292, 323, 354 };
            int[] taesu49 = { 202, 232, 263, 293, 324, 355 };
            int[] taesu50 = { 203, 233, 264, 294, 325, 356 };
            int[] taesu51 = { 204, 234, 265, 295, 326, 357 };
            int[] taesu52 = { 205, 235, 266, 296, 327, 358 };
            int[] taesu53 = { 206, 236, 267, 297, 328, 359 };
            int[] taesu54 = { 207, 237, 268, 298, 329, 360 };
            int[] taesu55 = { 208, 238, 269, 299, 330, 361 };
            int[] taesu56 = { 209, 239, 270, 300, 331, 362 };
            int[] taesu57 = { 210, 240, 271, 301, 332, 363 };
            int[] taesu58 = { 211, 241, 272, 302, 333, 364 };
            int[] taesu59 = { 212, 242, 273, 303, 334, 365 };
            // Row 29 of the last column: 366 or 0, as chosen by date_yun above.
            int[] taesu60 = { 213, 243, 274, 304, 335, date_yun };
            int[] taesu61 = { 214, 244, 275, 305, 336, 0 };
            // Row 31 exists only in the second and fourth columns of this half; 0 elsewhere.
            int[] taesu62 = { 0, 245, 0, 306, 337, 0 };
            int[][] taesu150 = { taesu32, taesu33, taesu34, taesu35, taesu36, taesu37, taesu38, taesu39, taesu40, taesu41, taesu42, taesu43, taesu44, taesu45, taesu46, taesu47, taesu48, taesu49, taesu50, taesu51, taesu52, taesu53, taesu54, taesu55, taesu56, taesu57, taesu58, taesu59, taesu60, taesu61, taesu62 };

            //세로
            List<string> ns1 = new List<string>(250);
            // ns1/ns2 get one text per cell in row-major order (row 0 columns 0-5, then row 1 …).
            // So cell (i, ij) sits at index i*6+ij, 186 entries per half.
            List<string> ns2 = new List<string>(250);
            // ys holds one height per row (31 each) and is rewritten by the balancing pass. hs
            // keeps the raw line counts.
            List<int> ys1 = new List<int>(31);
            List<int> ys2 = new List<int>(31);
            List<int> hs1 = new List<int>(31);
            List<int> hs2 = new List<int>(31);
            
            #region 세로播대식(왼쪽)
            //행높이 구하기
            int all_height1 = 0;//치고 남은 여백
            int all_height2 = 0;//치고 남은 여백
            string tsayear = yyear;
            // Restricts huhangsa rows to those whose column named "y" plus the year holds '1'. The
            // year string becomes part of the column name.
            string tsa = " and y" + tsayear + " = '1'";
            // Year "0", empty or containing any non-digit drops the filter entirely, so every row
            // is read. The same empty tsa later selects the school-name heading.
            if (tsayear == "0" || string.IsNullOrEmpty(tsayear) || !tsayear.All(char.IsDigit))
            {
                tsa = "";
            }
            // Stays open through both data passes and both template passes; it is closed just
            // before the tail template is read.
            OleDbConnection con3 = new OleDbConnection(this.ConStr2);
            con3.Open();
            List<string> list4 = new List<string>();
            // Returns a dictionary of extra entries and, through list4, a list of keys whose
            // matching database rows are to be left out of the cells.
            Dictionary<string, string> hhdic = cc.get_banh_bigo(con3, yyear, out list4);
            // Exclusion and merging below run only when list4 is non-null and holds at least one
            // key.
            bool isbanh = false;
            if (list4 != null)
            {
                if (list4.Count > 0)
                {
                    isbanh = true;
                }
            }
            bool tts1 = false;
            // A setting value of "0" turns on a variant query that leaves out rows whose huha is
            // '7'.
            if (inicls.IniControl.getIni(".\\printhml.ini", "set", "toyuilp") == "0")
            {
                tts1 = true;
            }

            //단축수업일계산정보결정
            string set_year1 = "";
            bool set_year_isdan = false;
            // Shortened-day text is appended to cells only when this setting is "1".
            if (inicls.IniControl.getIni(".\\printhml.ini", "set", "danchuk_cal") == "1")
            {
                set_year_isdan = true;
                string[] sunungs1 = inicls.IniControl.getIni(".\\inis.ini", "ayear", "sunung").Split('.');
                // Needs at least three dot-separated parts; then set_year1 keeps only the first
                // two joined by '.' (a.b.c gives a.b). Otherwise it stays empty.
                if (sunungs1.Length >= 3)
                {
                    set_year1 = sunungs1[0] + "." + sunungs1[1];
                }
            }

            string tsql1 = "";
            OleDbDataReader dr3 = null;
            // The same font measures every row of both halves and is disposed once both loops
            // finish.
            Font fnt1 = new Font("굴림", 7);
            // First pass over the first half: builds each cell's text and records the row height
            // that the tallest cell needs.
            for (int i = 0; i < taesu.Length; i++)
            {
                //한줄이 12자로 했을때 구하기
                string[] vs3 = { "", "", "", "", "", "" };
                for (int ij = 0; ij < 6; ij++)
                {

                    List<string> list3 = new List<string>();
                    // One query per cell, keyed by its day number. A 0 cell still queries with
                    // huno = 0.
                    tsql1 = "Select huno, nayoung, shmd, yuil, huyear, huchasi From huhangsa where huno = " + taesu[i][ij].ToString() + tsa;
                    if (tts1)
                    {
                        tsql1 = "Select huno, nayoung, shmd, yuil, huyear, huchasi From huhangsa where huha <> '7' and huno = " + taesu[i][ij].ToString() + tsa;
                    }
                    OleDbCommand com3 = new OleDbCommand(tsql1, con3);
                    dr3 = com3.ExecuteReader();
                    // Each row of the result becomes one entry of list3 unless the exclusion check
                    // below drops it.
                    while (dr3.Read())
                    {
                        bool zzchk1 = true;
                        if (isbanh)//보충수업처리
                        {
                            // huyear may list several values separated by commas. Each one forms a
                            // key with shmd, nayoung and huchasi (joined by レ and ヲ). A row is
                            // dropped if any such key appears in list4.
                            string[] zzun2 = dr3[4].ToString().Split(',');
                            foreach (string zzun3 in zzun2)
                            {
                                string zzs3 = zzun3 + "レ" + dr3[2] + "ヲ" + dr3[1] + "ヲ" + dr3[5];
                                if (list4.Contains(zzs3))
                                {
                                    zzchk1 = false;
                                    break;
                                }
                            }
                        }
                        if (zzchk1)
                        {
                            // Kept rows are stored as huno passed through conv_3_int, then
                            // nayoung, shmd, yuil and huyear, each followed by ロ. This is the same
                            // delimiter the hhdic entries use.
                            list3.Add(cc.conv_3_int(dr3[0].ToString()) + "ロ" + dr3[1] + "ロ" + dr3[2] + "ロ" + dr3[3] + "ロ" + dr3[4] + "ロ");
                        }
                    }
                    // Releases the reader before the next cell's command runs on the same
                    // connection.
                    dr3.Close();
                    if (isbanh)
                    {
                        // Each dictionary value holds entries separated by レ. Every entry whose
                        // first ロ field equals this cell's day number is added to the cell,
                        // whichever key it sits under.
                        foreach (KeyValuePair<string, string> kvp in hhdic)
                        {
                            foreach (string jboo1 in kvp.Value.Split('レ'))
                            {
                                if (jboo1.Split('ロ')[0] == taesu[i][ij].ToString())
                                {
                                    list3.Add(jboo1);
                                }
                            }
                        }
                    }

                    bool iszl1 = false;
                    // The third argument of set_day_nae is true only for the all-grades call (year
                    // "0").
                    if (tsayear == "0")
                    {
                        iszl1 = true;
                    }
                    // Joins the cell's entries into one text; the last argument is passed through
                    // as a marker string.
                    string set_day_s3 = cc.set_day_nae(list3, false, iszl1,"‣");

                    //단축수업정보갖고오기 보충수업정보클
                    if (set_year_isdan)
                    {
                        if (taesu[i][ij].ToString() != "")
                        {
                            // This half passes an empty string in the fourth argument; the second
                            // half passes set_year1.
                            string danchu1 = cc.get_danchuk_nae(taesu[i][ij].ToString(), "", tsayear, "", con3);
                            if (danchu1 != "")
                            {
                                // A shortened-day text either becomes the cell text or is added on
                                // a new line after it (CRLF).
                                if (set_day_s3 == "")
                                {
                                    set_day_s3 = danchu1;
                                }
                                else
                                {
                                    set_day_s3 = set_day_s3 + "\r\n" + danchu1;
                                }
                            }
                        }
                    }

                    // vs3 keeps this row's six texts for the height measure; ns1 keeps every text
                    // for the fill pass.
                    vs3[ij] = set_day_s3;
                    ns1.Add(set_day_s3);
                }
                // Measures the six texts with width 113 and the 7-point font. The result is the
                // row's line count.
                int han = cc.get_boxlines_array(vs3, 113f, fnt1);
                hs1.Add(han);
                // One line gives 800; any other count n gives n*700+300, so 3 lines give 2400.
                // all_height1 sums the heights.
                if (han == 1)
                {
                    ys1.Add(800);
                    all_height1 = all_height1 + 800;
                }
                else
                {
                    int of1 = (han * 700) + 300;
                    ys1.Add(of1);
                    all_height1 = all_height1 + of1;
                }
            }
            // Second pass, identical to the first except that it reads taesu150 and fills ns2, ys2
            // and hs2.
            for (int i = 0; i < taesu150.Length; i++)
            {
                //한줄이 12자로 했을때 구하기
                string[] vs3 = { "", "", "", "", "", "" };
                for (int ij = 0; ij < 6; ij++)
                {

                    List<string> list3 = new List<string>();
                    tsql1 = "Select huno, nayoung, shmd, yuil, huyear, huchasi From huhangsa where huno = " + taesu150[i][ij].ToString() + tsa;
                    if (tts1)
                    {
                        tsql1 = "Select huno, nayoung, shmd, yuil, huyear, huchasi From huhangsa where  huha <> '7' and huno = " + taesu150[i][ij].ToString() + tsa;
                    }
                    OleDbCommand com3 = new OleDbCommand(tsql1, con3);
                    dr3 = com3.ExecuteReader();
                    while (dr3.Read())
                    {
                        bool zzchk1 = true;
                        if (isbanh)//보충수업처리
                        {
                            string[] zzun2 = dr3[4].ToString().Split(',');
                            foreach (string zzun3 in zzun2)
                            {
                                string zzs3 = zzun3 + "レ" + dr3[2] + "ヲ" + dr3[1] + "ヲ" + dr3[5];
                                if (list4.Contains(zzs3))
                                {
                                    zzchk1 = false;
                                    break;
                                }
                            }
                        }
                        if (zzchk1)
                        {
                            list3.Add(cc.conv_3_int(dr3[0].ToString()) + "ロ" + dr3[1] + "ロ" + dr3[2] + "ロ" + dr3[3] + "ロ" + dr3[4] + "ロ");
                        }
                    }
                    dr3.Close();
                    if (isbanh)
                    {
                        foreach (KeyValuePair<string, string> kvp in hhdic)
                        {
                            foreach (string jboo1 in kvp.Value.Split('レ'))
                            {
                                if (jboo1.Split('ロ')[0] == taesu150[i][ij].ToString())
                                {
                                    list3.Add(jboo1);
                                }
                            }
                        }
                    }

                    bool iszl1 = false;
                    if (tsayear == "0")
                    {
                        iszl1 = true;
                    }
                    string set_day_s3 = cc.set_day_nae(list3, false, iszl1,"‣");
                    //단축수업정보갖고오기 보충수업정보클
                    if (set_year_isdan)
                    {
                        if (taesu150[i][ij].ToString() != "")
                        {
                            // Here the fourth argument is set_year1 from the settings, where the
                            // first half passed "".
                            string danchu1 = cc.get_danchuk_nae(taesu150[i][ij].ToString(), "", tsayear, set_year1, con3);
                            if (danchu1 != "")
                            {
                                if (set_day_s3 == "")
                                {
                                    set_day_s3 = danchu1;
                                }
                                else
                                {
                                    set_day_s3 = set_day_s3 + "\r\n" + danchu1;
                                }
                            }
                        }
                    }
                    vs3[ij] = set_day_s3;
                    ns2.Add(set_day_s3);
                }
                int han = cc.get_boxlines_array(vs3, 113f, fnt1);
                hs2.Add(han);
                if (han == 1)
                {
                    ys2.Add(800);
                    all_height2 = all_height2 + 800;
                }
                else
                {
                    int of1 = (han * 700) + 300;
                    ys2.Add(of1);
                    all_height2 = all_height2 + of1;
                }
            }
            // Both measuring loops are done, so the font is no longer needed.
            fnt1.Dispose();
            #endregion
            #region 칸높이조율 실제
            // Space left to hand out in each half, from the fixed total 65855. If the rows already
            // exceed it, the value is negative.
            int ha_restheight = 65855 - all_height1;
            int ha_restheight2 = 65855 - all_height2;
            //칸의 높이 몇개나 있나
            List<int> chkcnt = new List<int>();
            // Collects the distinct row heights and sorts them ascending, giving the levels to
            // raise rows through.
            for (int i = 0; i < ys1.Count; i++)
            {
                if (chkcnt.Contains(ys1[i]) == false)
                {
                    chkcnt.Add(ys1[i]);
                }
            }
            chkcnt.Sort();
            bool isnotover = true;
            // Raises rows level by level. Rows at a lower level lifted to the next one count with
            // it in the next round, so short rows catch up to tall ones first.
            for (int i = 0; i < chkcnt.Count - 1; i++)
            {
                int dif = chkcnt[i + 1] - chkcnt[i];
                int searchl = 0;
                for (int j = 0; j < ys1.Count; j++)
                {
                    if (ys1[j] == chkcnt[i])
                    {
                        searchl++;
                    }
                }
                // Enough space to lift every row at this level by the gap. Each lift takes the gap
                // from the remainder.
                if (searchl * dif <= ha_restheight)
                {
                    //체크한 갯수 * 높이의 차
                    for (int j = 0; j < ys1.Count; j++)
                    {
                        if (ys1[j] == chkcnt[i])
                        {
                            if (ha_restheight - dif > -1)
                            {
                                ys1[j] = ys1[j] + dif;
                                ha_restheight = ha_restheight - dif;
                            }
                            else
                            {
                                isnotover = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Not enough space: the remainder is split evenly among the rows at this level
                    // and the pass stops. Example: heights 800, 800, 1700 with remainder 1000 have
                    // gap 900 and need 1800. So each 800 row gets 500, giving 1300, 1300, 1700 and
                    // remainder 0. A negative remainder lowers those rows the same way.
                    int dif2 = ha_restheight / searchl;
                    for (int j = 0; j < ys1.Count; j++)
                    {
                        if (ys1[j] == chkcnt[i])
                        {
                            ys1[j] = ys1[j] + dif2;
                        }
                    }
                    ha_restheight = 0;
                    isnotover = false;
                }
                // A split or a shortfall ends leveling; the remainder (0 after a split) goes to
                // the final spread.
                if (isnotover == false)
                {
                    break;
                }
            }

            //칸의 높이 몇개나 있나
            chkcnt.Clear();
            // Same leveling for the second half, using ys2 and ha_restheight2 and reusing chkcnt
            // and isnotover.
            for (int i = 0; i < ys2.Count; i++)
            {
                if (chkcnt.Contains(ys2[i]) == false)
                {
                    chkcnt.Add(ys2[i]);
                }
            }
            chkcnt.Sort();
            isnotover = true;
            for (int i = 0; i < chkcnt.Count - 1; i++)
            {
                int dif = chkcnt[i + 1] - chkcnt[i];
                int searchl = 0;
                for (int j = 0; j < ys2.Count; j++)
                {
                    if (ys2[j] == chkcnt[i])
                    {
                        searchl++;
                    }
                }
                if (searchl * dif <= ha_restheight2)
                {
                    //체크한 갯수 * 높이의 차
                    for (int j = 0; j < ys2.Count; j++)
                    {
                        if (ys2[j] == chkcnt[i])
                        {
                            if (ha_restheight2 - dif > -1)
                            {
                                ys2[j] = ys2[j] + dif;
                                ha_restheight2 = ha_restheight2 - dif;
                            }
                            else
                            {
                                isnotover = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    int dif2 = ha_restheight2 / searchl;
                    for (int j = 0; j < ys2.Count; j++)
                    {
                        if (ys2[j] == chkcnt[i])
                        {
                            ys2[j] = ys2[j] + dif2;
                        }
                    }
                    ha_restheight2 = 0;
                    isnotover = false;
                }
                if (isnotover == false)
                {
                    break;
                }
            }

            //나머지 칸을 전부 균일하게 배분!!!
            if (ha_restheight > 100)
            {
                // Any remainder over 100 is shared by all 31 rows, with the integer-division
                // leftover unused. Example: heights 800, 800, 1700 and remainder 2000: both 800
                // rows rise to 1700 (cost 1800), then 200/3 = 66 is added to each.
                int dif = ha_restheight / ys1.Count;
                for (int j = 0; j < ys1.Count; j++)
                {
                    ys1[j] = ys1[j] + dif;
                }
            }
            if (ha_restheight2 > 100)
            {
                // Same final spread for the second half.
                int dif = ha_restheight2 / ys2.Count;
                for (int j = 0; j < ys2.Count; j++)
                {
                    ys2[j] = ys2[j] + dif;
                }
            }
            #endregion

            #region 판박이 배열정보받기
            // Common prefix for the template files; each get_fromfile call adds a suffix naming
            // the part.
            string excfp = ".\\prt_db\\sisucheck\\haksa_s\\sisucheck_pfdb_";
            //헤드부분
            string hp1 = cc.get_fromfile(excfp + "2tablehead");
            //채우기
            string cp1 = cc.get_fromfile(excfp + "3row1");
            string cp2 = cc.get_fromfile(excfp + "3row2");
            #endregion

            #region sb
            // sb1 collects the whole output document.
            StringBuilder sb1 = new StringBuilder(1000000);
            // Preamble then the first-half header. Every sb1.Replace below affects only text
            // already appended at that point.
            sb1.Append(cc.get_fromfile(excfp + "1pre"));
            sb1.Append(hp1);
            string[] uni1 = inicls.IniControl.getIni(@".\usd.ini", "login", "user").Split('_');
            // Heading shows the school name from usd.ini plus "초등학교" when no grade filter is
            // active, otherwise the grade number plus "학년".
            if (tsa == "")
            {
                sb1.Replace("レ학교", inicls.IniControl.getIni(@".\usd.ini", "login", "ahak") + "초등학교");
            }
            else
            {
                sb1.Replace("レ학교", tsayear + "학년");
            }
            string ayear = inicls.IniControl.getIni(@".\inis.ini", "ayear", "ayear");
            
            // Academic year from inis.ini, marked as the first half (상반기).
            sb1.Replace("レ날짜", ayear + "학년도 《 상반기 》");
            sb1.Replace("レ시수표", "학사 일정표");//시수표
            // The gfont setting is split on ロ and read at indexes 0 to 6, so it needs at least
            // seven parts.
            string[] font_s = inicls.IniControl.getIni(@".\printhml.ini", "gyangsic", "gfont").Split('ロ');
            sb1.Replace("レ폰트1", font_s[4]);//시수표
            sb1.Replace("レ폰트2", font_s[0]);//날짜//일반글
            sb1.Replace("レ폰트3", font_s[3]);//제목	//특별일용
            sb1.Replace("レ폰트4", font_s[1]);//교재내용//일반일용
            sb1.Replace("レ폰트5", font_s[2]);//차시//특별일용
            sb1.Replace("レ폰트6", "한컴돋움");//날짜//일반글 font_s[0]
            sb1.Replace("レ폰트7", font_s[3]);//제목	//특별일용
            sb1.Replace("レ폰트8", "한컴돋움");//교재내용//일반일용
            sb1.Replace("レ배경색1", font_s[5]);//시수표
            sb1.Replace("レ배경색2", font_s[6]);//시수표
            // Two literal colour values from the template text already in sb1 are replaced with
            // other literals.
            sb1.Replace("10066431", "14803455");//위아래컬러
            sb1.Replace("15975859", "16442848");


            // Per-column placeholder tokens in the row templates, indexed by column 0-5: a
            // row-number token, a token for the ay value and the cell-text token.
            string[] heigh1 = { "a1", "a2", "a3", "a4", "a5", "a6" };
            string[] nals1 = { "b1", "b2", "b3", "b4", "b5", "b6" };

            //내용문장
            string[] rmoon = { "レ1", "レ2", "レ3", "レ4", "レ5", "レ6" };
            //보드필 좋은
            string[] bodg1 = { "レ보1a", "レ보2a", "レ보3a", "レ보4a", "レ보5a", "レ보6a" };
            //보드필 싫은
            string[] bodg2 = { "レ보1b", "レ보2b", "レ보3b", "レ보4b", "レ보5b", "レ보6b" };

            // True only while the first row of a half is built; this row uses cp1 and the
            // first-row border codes.
            bool isfirst = true;
            StringBuilder sb2 = new StringBuilder(10000);
            // Spreadsheet-style row counter inserted into each row. It starts at 2 and is
            // incremented before use, so the 31 rows get 3 to 33.
            int sero2 = 2;
            int jusu1 = 1;
            // Position in ns1, advanced once per column, so it follows the collection order.
            int set_i1 = 0;
            // Fill pass for the first half: each row is built in sb2 from a template, then
            // appended to sb1.
            for (int i = 0; i < taesu.Length; i++)
            {
                sero2 = sero2 + 1;
                // The first row uses the cp1 template and the others cp2.
                if (i != 0)
                {
                    sb2.Append(cp2);
                    isfirst = false;
                }
                else
                {
                    sb2.Append(cp1);
                    isfirst = true;
                }
                //bg
                string[] vs3 = { "", "", "", "", "", "" };
                string[] st1 = { "", "", "", "", "", "" };
                // Reads bcolor and ay for each column's day. A missing row leaves "", and with
                // several rows the last one read wins.
                for (int ij = 0; ij < 6; ij++)
                {
                    tsql1 = "Select bcolor, ay From sm_md_haksa where mdno = " + taesu[i][ij].ToString();
                    OleDbCommand com3 = new OleDbCommand(tsql1, con3);
                    dr3 = com3.ExecuteReader();
                    while (dr3.Read())
                    {
                        vs3[ij] = dr3[0].ToString();
                        st1[ij] = dr3[1].ToString();
                    }
                    dr3.Close();
                }

                //本文
                for (int ij = 0; ij < rmoon.Length; ij++)
                {
                    // Real days get text, row number, ay value and border codes computed from
                    // bcolor, ay and isfirst.
                    if (taesu[i][ij] != 0)//공백일경우는
                    {
                        // Wraps the collected cell text with get_tag2 using fixed arguments "6"
                        // and "3".
                        sb2.Replace(rmoon[ij], cc.get_tag2("6", "3", ns1[set_i1]));
                        sb2.Replace(heigh1[ij], jusu1.ToString());
                        sb2.Replace(nals1[ij], st1[ij]);
                        sb2.Replace(bodg1[ij], get_boderfill_nal(vs3[ij], st1[ij], isfirst));
                        sb2.Replace(bodg2[ij], get_boderfill_nae(vs3[ij], st1[ij], isfirst));
                    }
                    else
                    {
                        sb2.Replace(rmoon[ij], cc.get_tag2("6", "3", ""));
                        sb2.Replace(heigh1[ij], "");
                        // For a blank day the whole "(bN)" token, parentheses included, is removed
                        // rather than filled.
                        sb2.Replace("(" + nals1[ij] + ")", "");
                        // Blank days always get fill codes 27 and 28, skipping both helpers.
                        sb2.Replace(bodg1[ij], "27");
                        sb2.Replace(bodg2[ij], "28");
                    }
                    // Example: row i = 2, column 4 reads ns1[16], which is 2*6+4.
                    set_i1++;
                }
                // The height after balancing for this row.
                sb2.Replace("レ높", ys1[i].ToString());

                // Row counter for this row; jusu1 (1 to 31) already went into the row-number
                // tokens.
                sb2.Replace("レ로에", sero2.ToString());
                jusu1++;
                sb1.Append(sb2);
                // sb2 is emptied so the next row starts from a fresh template.
                sb2.Remove(0, sb2.Length);
            }
            // After 31 rows sero2 is 33, so the count token gets 34 and the end-row token 33.
            // These Replace calls cover the first-half header inside sb1.
            int st_sero = sero2 + 1;
            sb1.Replace("レ로카운트", st_sero.ToString());
            sb1.Replace("レ엔드로", sero2.ToString());

            //2차 로우
            string st1111 = "</TABLE><CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            // Closes the first table and starts a new paragraph with a page break, so the second
            // half starts on its own page.
            sb1.Append(st1111);
            // The second header is filled in sb2 before it is appended. At that point sb1's fonts
            // and colours are already substituted, so their Replace calls do not reach this
            // header.
            sb2.Append(hp1);
            if (tsa == "")
            {
                sb2.Replace("レ학교", inicls.IniControl.getIni(@".\usd.ini", "login", "ahak") + "초등학교");
            }
            else
            {
                sb2.Replace("レ학교", tsayear + "학년");
            }
            
            sb2.Replace("レ날짜", ayear + "학년도 《 하반기 》");
            sb2.Replace("レ시수표", "학사 일정표");//시수표
            // Relabels the six month headings to the second-half months, "3 월".."8 월" to "9 월".."2
            // 월". No target equals a later source, so the order of these calls is not an issue.
            sb2.Replace("3 월", "9 월");//시수표
            sb2.Replace("4 월", "10 월");//시수표
            sb2.Replace("5 월", "11 월");//시수표
            sb2.Replace("6 월", "12 월");//시수표
            sb2.Replace("7 월", "1 월");//시수표
            sb2.Replace("8 월", "2 월");//시수표
            sb1.Append(sb2);
            sb2.Remove(0, sb2.Length);
            // Resets the row counters and the ns2 index so the second table numbers its rows from
            // the start again.
            sero2 = 2;
            jusu1 = 1;
            set_i1 = 0;
            // Same fill pass as the first half, over taesu150, ns2 and ys2.
            for (int i = 0; i < taesu150.Length; i++)
            {
                sero2 = sero2 + 1;
                if (i != 0)
                {
                    sb2.Append(cp2);
                    isfirst = false;
                }
                else
                {
                    sb2.Append(cp1);
                    isfirst = true;
                }
                //bg
                string[] vs3 = { "", "", "", "", "", "" };
                string[] st1 = { "", "", "", "", "", "" };
                for (int ij = 0; ij < 6; ij++)
                {
                    tsql1 = "Select bcolor, ay From sm_md_haksa where mdno = " + taesu150[i][ij].ToString();
                    OleDbCommand com3 = new OleDbCommand(tsql1, con3);
                    dr3 = com3.ExecuteReader();
                    while (dr3.Read())
                    {
                        vs3[ij] = dr3[0].ToString();
                        st1[ij] = dr3[1].ToString();
                    }
                    dr3.Close();
                }

                //本文
                for (int ij = 0; ij < rmoon.Length; ij++)
                {
                    if (taesu150[i][ij] != 0)//공백일경우는
                    {
                        sb2.Replace(rmoon[ij], cc.get_tag2("6", "3", ns2[set_i1]));
                        sb2.Replace(heigh1[ij], jusu1.ToString());
                        sb2.Replace(nals1[ij], st1[ij]);
                        sb2.Replace(bodg1[ij], get_boderfill_nal(vs3[ij], st1[ij], isfirst));
                        sb2.Replace(bodg2[ij], get_boderfill_nae(vs3[ij], st1[ij], isfirst));
                    }
                    else
                    {
                        sb2.Replace(rmoon[ij], cc.get_tag2("6", "3", ""));
                        sb2.Replace(heigh1[ij], "");
                        sb2.Replace("(" + nals1[ij] + ")", "");
                        sb2.Replace(bodg1[ij], "27");
                        sb2.Replace(bodg2[ij], "28");
                    }
                    set_i1++;
                }
                sb2.Replace("レ높", ys2[i].ToString());

                sb2.Replace("レ로에", sero2.ToString());
                jusu1++;
                sb1.Append(sb2);
                sb2.Remove(0, sb2.Length);
            }
            // The first-half tokens were already replaced, so these calls reach only the tokens
            // still left in the second header.
            st_sero = sero2 + 1;
            sb1.Replace("レ로카운트", st_sero.ToString());
            sb1.Replace("レ엔드로", sero2.ToString());
            #endregion
            // Every query is done; the connection is closed before the tail template is read from
            // disk.
            con3.Close();
            // Closing part of the document.
            sb1.Append(cc.get_fromfile(excfp + "5tail"));

            //파일에 쓰기
            StreamWriter sw1 = new StreamWriter(".\\hwp\\학사일정표_세로.hwp");
            // Writes the whole text with StreamWriter's default UTF-8 encoding, replacing any file
            // already at that path.
            sw1.Write(sb1);
            sw1.Close();
            // Opens the written file with whatever program the system links to its extension.
            Process.Start(".\\hwp\\학사일정표_세로.hwp");
        }

        /// <summary>
        /// Returns the fill code for the first of a cell's two border tokens. ilsu gets the cell's
        /// bcolor and yuil its ay value. Checks run in order: "일" and "토" win over any bcolor, then
        /// fixed bcolor groups. Any other value, including "" when no database row was found, gets
        /// the default. First-row and later-row cells use different code sets.
        /// </summary>
        private string get_boderfill_nal(string ilsu, string yuil, bool isfirst)
        {
            if (isfirst)
            {
                if (yuil == "일")
                {
                    return "17";
                }
                else if (yuil == "토")
                {
                    return "21";
                }
                else if (ilsu == "3" || ilsu == "27")
                {
                    return "15";
                }
                else if (ilsu == "0" || ilsu == "50" || ilsu == "31" || ilsu == "23")
                {
                    return "17";
                }
                else if (ilsu == "8" || ilsu == "9" || ilsu == "10" || ilsu == "11" || ilsu == "12" || ilsu == "13" || ilsu == "30")
                {
                    return "15";
                }
                else
                {
                    return "7";
                }
            }
            else
            {
                // Later rows add "26" and "28" to the "3"/"27" group. With ilsu "26", isfirst
                // false gives "12", while the first row falls through to "7".
                if (yuil == "일")
                {
                    return "19";
                }
                else if (yuil == "토")
                {
                    return "23";
                }
                else if (ilsu == "3" || ilsu == "27" || ilsu == "26" || ilsu == "28")
                {
                    return "12";
                }
                else if (ilsu == "0" || ilsu == "50" || ilsu == "31" || ilsu == "23")
                {
                    return "19";
                }
                else if (ilsu == "8" || ilsu == "9" || ilsu == "10" || ilsu == "11" || ilsu == "12" || ilsu == "13" || ilsu == "30")
                {
                    return "12";
                }
                else
                {
                    return "8";
                }
            }
        }

        /// <summary>
        /// Same decision order as get_boderfill_nal for the second border token, with its own
        /// codes: 18, 22, 16, 18, 16, 5 for the first row. Later rows return 20, 24, 14, 20, 14, 6
        /// and also group "26" and "28" with "3" and "27".
        /// </summary>
        private string get_boderfill_nae(string ilsu, string yuil, bool isfirst)
        {
            if (isfirst)
            {
                if (yuil == "일")
                {
                    return "18";
                }
                else if (yuil == "토")
                {
                    return "22";
                }
                else if (ilsu == "3" || ilsu == "27")
                {
                    return "16";
                }
                else if (ilsu == "0" || ilsu == "50" || ilsu == "31" || ilsu == "23")
                {
                    return "18";
                }
                else if (ilsu == "8" || ilsu == "9" || ilsu == "10" || ilsu == "11" || ilsu == "12" || ilsu == "13" || ilsu == "30")
                {
                    return "16";
                }
                else
                {
                    return "5";
                }
            }
            else
            {
                if (yuil == "일")
                {
                    return "20";
                }
                else if (yuil == "토")
                {
                    return "24";
                }
                else if (ilsu == "3" || ilsu == "27" || ilsu == "26" || ilsu == "28")
                {
                    return "14";
                }
                else if (ilsu == "0" || ilsu == "50" || ilsu == "31" || ilsu == "23")
                {
                    return "20";
                }
                else if (ilsu == "8" || ilsu == "9" || ilsu == "10" || ilsu == "11" || ilsu == "12" || ilsu == "13" || ilsu == "30")
                {
                    return "14";
                }
                else
                {
                    return "6";
                }
            }
        }
    }
}
