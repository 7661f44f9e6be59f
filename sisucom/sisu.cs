/*
 * Draws a yearly class-hour table for one grade. For each subject, activity kind and the A and B
 * columns it shows semester 1, semester 2 and year counts, their targets and the differences, plus
 * a total column. Counts come from year_table.mdb, split into semesters by a threshold from
 * time_table. Targets come from gsisup.mdb and get_school_sisu_hakja_hakgi. The constructor runs
 * set_changche_arr, loadsisu and load_gijun in that order, each filling arrays the next one reads,
 * and then sets stok so later reloads reuse the arrays and subject list. sisu_Paint only renders
 * the arrays, and Chasub draws highlights over them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace sisucom
{
    public class sisu : UserControl
    {
        /// <summary>
        /// Per-subject rows, indexed like subjlist, with one extra slot at index subjnum for the
        /// total. z1, z2 and z3 are the semester 1 count, target, and count minus target; z4, z5
        /// and z6 are the same for semester 2; z7, z8 and z9 are the year sums and their
        /// difference. set_nummm allocates them.
        /// </summary>
        int[] z1, z2, z3, z4, z5, z6, z7, z8, z9;
        /// <summary>
        /// Holds the nine z arrays in row order; loadsisu rebuilds it after set_nummm so it refers
        /// to the current arrays.
        /// </summary>
        int[][] zlist;

        /// <summary>
        /// Activity columns with the same nine-row layout as z1..z9 but no total slot;
        /// set_changche_arr fixes their length at 3 or 4 from the grade.
        /// </summary>
        int[] ch1, ch2, ch3, ch4, ch5, ch6, ch7, ch8, ch9;
        /// <summary>
        /// Holds the nine ch arrays in row order, rebuilt in loadsisu like zlist.
        /// </summary>
        int[][] chlist;

        /// <summary>
        /// The A and B columns, A at index 0 and B at index 1, in the same nine-row layout; the
        /// targets hj2, hj5 and hj8 come from get_school_sisu_hakja_hakgi.
        /// </summary>
        int[] hj1, hj2, hj3, hj4, hj5, hj6, hj7, hj8, hj9;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// loadsisu counts given hours through ConStr (year_table and time_table); load_gijunsisu
        /// reads targets and gmemo settings through ConStr2.
        /// </summary>
        string ConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
        string ConStr2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=gsisup.mdb";

        //객체 선언.
        string gijun1 = "(학교 기준)";
        /// <summary>
        /// gijun2 and gijun3, like gijun1, are gray captions that sisu_Paint draws under the count
        /// rows of the semester 2 and year blocks.
        /// </summary>
        string gijun2 = "(학교 기준)";
        string gijun3 = "(학교 기준)";
        /// <summary>
        /// Grade read from usd.ini as text "1" to "6". It picks the subject list key, the number of
        /// activity columns, the target tables and columns, and whether the integrated-subject line
        /// is drawn.
        /// </summary>
        string ayear = "";
        /// <summary>
        /// Last value accepted by the Chasub setter, which ignores empty strings.
        /// </summary>
        string chasub = "";

        /// <summary>
        /// X centre of the first subject column; each later column sits 28 px to the right, e.g.
        /// column 3 at 85 + 84 = 169.
        /// </summary>
        int start_point = 85;

        /// <summary>
        /// Semester 1 target for the integrated-subject check in grades 1 and 2, the sum of the
        /// targets at subject indices 2, 3 and 4; tonghak_gijunsisu_2hak is the semester 2
        /// counterpart.
        /// </summary>
        int tonghak_gijunsisu_1hak;
        int tonghak_gijunsisu_2hak;
        /// <summary>
        /// Year target for the same three subjects: both semester sums added.
        /// </summary>
        int tonghak_gijunsisu;
        /// <summary>
        /// False until the constructor finishes, and briefly again in button1_Click. While it is
        /// false, loadsisu rereads subjlist, set_nummm allocates arrays and load_gijunsisu reads
        /// targets from the database.
        /// </summary>
        bool stok = false;
        /// <summary>
        /// Set when the gmemo row gg = '1' is not "0". sisu_Paint then draws the activity target
        /// and difference rows, which are otherwise left blank.
        /// </summary>
        bool chyungyukp = false;
        /// <summary>
        /// Set when the gmemo row gg = '0' is not "1". Targets then come from the per-grade tables
        /// (gsisup plus grade, changche_d plus grade) instead of the shared ones.
        /// </summary>
        bool sisup_y = false;
        /// <summary>
        /// Number of gray stripes behind the subject columns: half the subject count, rounded up,
        /// because a stripe falls on every other column.
        /// </summary>
        int backnum = 0;

        /// <summary>
        /// X centre of the total column, 570, set in loadsisu and used for its header and values.
        /// </summary>
        int last_point = 0;
        /// <summary>
        /// Subject labels from orid.ini. The first character of each is its asubj code in
        /// year_table, except index 0, which counts several codes together; the last entry is
        /// treated as the combined activity column.
        /// </summary>
        string[] subjlist = null;
        /// <summary>
        /// Activity labels in column order; draw_changedsubj matches their first characters against
        /// activity codes.
        /// </summary>
        string[] subjlist_c = null;
        /// <summary>
        /// Subject count, and also the index of the total slot in the z arrays.
        /// </summary>
        int subjnum = 0;

        public sisu()
        {
            InitializeComponent();

            // ayear is read here so set_changche_arr and loadsisu find it already set; they reread
            // usd.ini only while it is empty.
            ayear = dravalio.schoolmaster.inicls.IniControl.getIni(@".\usd.ini", "login", "ayear");

            //배열의 갯수를 조정.
            set_changche_arr();

            loadsisu();
            load_gijun();
            // From here on, loadsisu keeps subjlist and the array sizes, and load_gijunsisu only
            // recomputes differences until stok is cleared again.
            stok = true;
        }

        /// <summary>
        /// Takes two codes joined by '.', e.g. "자.A". After a synchronous repaint, the first code's
        /// column is marked in red and the second's in blue. The marks are drawn outside Paint, so
        /// any later repaint clears them.
        /// </summary>
        public string Chasub
        {
            get 
            {
                    return chasub;
            }
            set
            {
                if (value != "")
                {
                    chasub = value;
                    // Refresh repaints immediately, which wipes earlier marks before the new ones
                    // are drawn on top.
                    this.Refresh();
                    // Only the first two parts are used, so the value must contain a '.' for
                    // msd[1] to exist.
                    string[] msd = chasub.Split(new char[] { '.' });
                    setcolor(msd);
                }
            }
        }

        /// <summary>
        /// Marks msd[0] red and msd[1] blue; when a code is an activity kind, the brush also
        /// recolors that activity's label.
        /// </summary>
        private void setcolor(string[] msd)
        {
            draw_changedsubj(msd[0], Color.Red, Brushes.Red);
            draw_changedsubj(msd[1], Color.Blue, Brushes.Blue);
        }

        /// <summary>
        /// Finds the column for code aa and draws a colored header and outline over it. Subject
        /// codes are matched against the first character of each subjlist entry. Activity codes 자,
        /// 동, 봉 and 진 go to the column whose label starts with 창, and A or B go to the columns
        /// after the activity ones. A code matching nothing draws nothing.
        /// </summary>
        private void draw_changedsubj(string aa, Color cc, Brush br)
        {
            string m1 = "";
            int m2 = -1;
            int m3 = 0;
            string m4 = aa;

            bool chang = false;
            // An activity code marks the combined 창 subject column, and further down its own
            // activity label is recolored.
            if (aa == "자" || aa == "동" || aa == "봉" || aa == "진")
            {
                m4 = "창";
                chang = true;
            }

            // The first match wins and gives m3 = 85 + 28 * index; e.g. the fifth entry gives 85 +
            // 112 = 197.
            for (int i = 0; i < subjlist.Length; i++)
            {
                if (subjlist[i][0].ToString() == m4)
                {
                    m2 = i;
                    m3 = start_point + 28 * (i);
                    break;
                }
            }

            if (m2 == -1)
            {
                // A and B follow the subject and activity columns. With 10 subjects and 3 activity
                // columns, A is column 13 at 85 + 364 = 449 and B is column 14 at 477.
                if (aa == "A" || aa == "B")
                {
                    m2 = subjlist.Length + ch1.Length;
                    if (aa == "A")
                    {
                        m1 = "A";
                    }
                    else if (aa == "B")
                    {
                        m2++;
                        m1 = "B";
                    }
                    m3 = start_point + 28 * m2;
                }
            }
            else
            {
                m1 = subjlist[m2];
            }

            // If m2 is still -1, the code matched no column, so nothing is drawn.
            if (m2 != -1)
            {
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;

                using (Graphics bb = this.CreateGraphics())
                {
                    // A 27 px vertical stroke fills the header cell between y 17 and 33 in the
                    // mark color, under the label redrawn in white.
                    bb.DrawLine(new Pen(cc, 27), m3, 17, m3, 33);
                    // Outlines the value rows below the header, from y 34 to 179.
                    bb.DrawRectangle(new Pen(cc, 1), new Rectangle(m3 - 13, 34, 26, 145));
                    bb.DrawString(m1, this.Font, Brushes.White, m3, 20, sf);

                    // For activity codes, the label of that activity column is redrawn with the
                    // mark brush.
                    if (chang)
                    {
                        string cj = "자율";
                        int incs = 0;
                        if (aa == "동")
                        {
                            cj = "동아";
                        }
                        else if (aa == "봉")
                        {
                            cj = "봉사";
                        }
                        else if (aa == "진")
                        {
                            cj = "진로";
                        }

                        // Takes the last label starting with aa; if none does, incs stays 0 and
                        // the first activity column is used. For 진 in grades 1 to 4 (자율, 동아, 진로),
                        // incs is 2.
                        for (int i = 0; i < subjlist_c.Length; i++)
                        {
                            if (subjlist_c[i][0].ToString() == aa)
                            {
                                incs = i;
                            }
                        }

                        // X of the activity column, e.g. with 10 subjects and incs 2: (10 + 2) *
                        // 28 + 85 = 421.
                        int m23d = (subjlist.Length + incs) * 28 + start_point;
                        bb.DrawString(cj, this.Font, br, m23d, 20, sf);
                    }
                }
                sf.Dispose();
            }
        }

        /// <summary>
        /// Formats a difference with a leading + when it is positive; zero gives "0" and negatives
        /// keep their own sign, e.g. 3 gives "+3" and -2 gives "-2".
        /// </summary>
        string ccs(int aa)
        {
            try
            {
                if (aa > 0)
                {
                    return "+" + aa.ToString();
                }
                else
                {
                    return aa.ToString();
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Renders the whole table from the arrays: background bands, headers, the
        /// integrated-subject line for grades 1 and 2, row captions, grid, and then values for
        /// subjects, activities, A/B and totals. Columns are placed left to right through linep,
        /// which each section leaves at the x of its last column. Differences are red when
        /// negative, blue when positive and black at zero.
        /// </summary>
        private void sisu_Paint(object sender, PaintEventArgs e)
        {
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;

            //팔레트 펜 그림
            int linep = 0;

            Pen pp = new Pen(Color.Gainsboro, 28);

            // Stripes 56 px apart shade every other subject column; e.g. 9 subjects give 5
            // stripes, on columns 0, 2, 4, 6 and 8.
            for (int i = 0; i < backnum; i++)
            {
                e.Graphics.DrawLine(pp, start_point + linep, 16, start_point + linep, 164);
                linep += 56;
            }
            pp.Dispose();

            //창의 체업시간 기초 그림
            linep = subjlist.Length * 28 + start_point; //85

            // Wheat bands mark the activity columns, starting right after the last subject column.
            pp = new Pen(Color.Wheat, 28);
            for (int i = 0; i < ch1.Length; i++)
            {
                e.Graphics.DrawLine(pp, linep, 16, linep, 164);
                linep += 28;
            }
            pp.Dispose();

            //합계
            Pen p = new Pen(Color.LightGreen, 48);
            // A 48 px green band centred at 571 covers the total column, from the black line at
            // 547 to the right edge.
            e.Graphics.DrawLine(p, 571, 16, 571, 164);
            p.Dispose();
            // qqq is the total column centre used for its header and its values.
            int qqq = last_point;

            p = new Pen(Color.Khaki, 17);

            
            // Khaki bands lie behind the three difference rows, whose text sits at y 70, 119 and
            // 168.
            e.Graphics.DrawLine(p, 2, 74, 596, 74);
            e.Graphics.DrawLine(p, 2, 123, 596, 123);
            e.Graphics.DrawLine(p, 2, 172, 596, 172);

            p.Dispose();

            //통계표 인쇄
            Font f = new Font(this.Font, FontStyle.Bold);
            e.Graphics.DrawString("< 연간시수 통계표 >", f, Brushes.DarkBlue, 220, 1);
            f.Dispose();

            //subjlist 값 출력
            e.Graphics.DrawString("합 계", this.Font, Brushes.Black, qqq, 20, sf);
            linep = 0;

            // linep ends at the x of the last subject column; the activity headers and A/B headers
            // follow from there, 28 px apart.
            for (int i = 0; i < subjlist.Length; i++)
            {
                e.Graphics.DrawString(subjlist[i], this.Font, Brushes.Black, start_point + 28 * (i), 20, sf);
                linep = start_point + 28 * (i);
            }

            //창의체업
            if (ayear == "1" || ayear == "2" || ayear == "3" || ayear == "4")
            {
                // Grades 1 to 4 have three activity headers and grades 5 and 6 have four, matching
                // the ch array length set by set_changche_arr.
                linep += 28;
                e.Graphics.DrawString("자율", this.Font, Brushes.Peru, linep, 20, sf);
                linep += 28;
                e.Graphics.DrawString("동아", this.Font, Brushes.Peru, linep, 20, sf);
                linep += 28;
                e.Graphics.DrawString("진로", this.Font, Brushes.Peru, linep, 20, sf);
            }
            else if (ayear == "5" || ayear == "6")
            {
                linep += 28;
                e.Graphics.DrawString("자율", this.Font, Brushes.Peru, linep, 20, sf);
                linep += 28;
                e.Graphics.DrawString("동아", this.Font, Brushes.Peru, linep, 20, sf);
                linep += 28;
                e.Graphics.DrawString("봉사", this.Font, Brushes.Peru, linep, 20, sf);
                linep += 28;
                e.Graphics.DrawString("진로", this.Font, Brushes.Peru, linep, 20, sf);
            }

            // The A and B headers come right after the activity headers.
            linep += 28;
            e.Graphics.DrawString(" A", this.Font, Brushes.Black, linep, 20, sf);
            linep += 28;
            e.Graphics.DrawString(" B", this.Font, Brushes.Black, linep, 20, sf);


            //통합 교과 체크
            if (ayear == "1" || ayear == "2")
            {
                // Grades 1 and 2 only: the counts at subject indices 2, 3 and 4 are summed per
                // semester and compared with the summed targets, and conv_numcha writes zero as
                // "+0". E.g. counts 30, 40 and 50 against a target of 115 show "120시간(+5)".
                int this_1, this_2, this_total;
                int ch_1, ch_2, ch_total;

                this_1 = z1[2] + z1[3] + z1[4];
                this_2 = z4[2] + z4[3] + z4[4];
                this_total = this_1 + this_2;

                ch_1 = this_1 - tonghak_gijunsisu_1hak;
                ch_2 = this_2 - tonghak_gijunsisu_2hak;
                ch_total = ch_1 + ch_2;
                
                string cdcd =
                    "▶통합교과 시수현황: ◈1학기: " + this_1.ToString() + "시간(" + conv_numcha(ch_1) + ")" +
                                        "  ◈2학기: " + this_2.ToString() + "시간(" + conv_numcha(ch_2) + ")" +
                                        "  ◈연간: " + this_total.ToString() + "시간(" + conv_numcha(ch_total) + ")";

                // Drawn below the table at y 186, inside the 220 px control height.
                e.Graphics.DrawString(cdcd, this.Font, Brushes.Black, 1, 186);
            }

            //왼쪽 키워드 인쇄소
            e.Graphics.DrawString("1학기 시수", this.Font, Brushes.Black, 4, 36);
            // Each block has a count row, a gray target caption and a red difference row, at the y
            // values the value loops use.
            e.Graphics.DrawString(gijun1, this.Font, Brushes.Gray, 3, 52);
            e.Graphics.DrawString("1학기 증감", this.Font, Brushes.Red, 6, 69);

            e.Graphics.DrawString("2학기 시수", this.Font, Brushes.Black, 4, 86);
            e.Graphics.DrawString(gijun2, this.Font, Brushes.Gray, 3, 102);
            e.Graphics.DrawString("2학기 증감", this.Font, Brushes.Red, 6, 118);

            e.Graphics.DrawString("연간 시수", this.Font, Brushes.Black, 6, 134);
            e.Graphics.DrawString(gijun3, this.Font, Brushes.Gray, 3, 150);
            e.Graphics.DrawString("연간 증감", this.Font, Brushes.Red, 6, 167);

            //펜을 이용해 테두리 그림
            Pen p1 = new Pen(Color.Black, 1);
            Pen p2 = new Pen(Color.Gray, 1);
            Pen p3 = new Pen(Color.Black, 2);

            int initdd = 594;
            // Table frame and horizontal rules: black lines separate the three blocks and gray
            // lines separate the rows within a block.
            e.Graphics.DrawRectangle(p3, 1, 16, initdd, 165); //전체크기
            e.Graphics.DrawLine(p1, 1, 33, initdd, 33);
            e.Graphics.DrawLine(p2, 1, 49, initdd, 49);
            e.Graphics.DrawLine(p2, 1, 65, initdd, 65);

            //검은색 줄로 막기
            e.Graphics.DrawLine(p1, 1, 83, initdd, 83);
            e.Graphics.DrawLine(p2, 1, 99, initdd, 99);
            e.Graphics.DrawLine(p2, 1, 114, initdd, 114);
            e.Graphics.DrawLine(p1, 1, 132, initdd, 132);
            e.Graphics.DrawLine(p2, 1, 147, initdd, 147);

            e.Graphics.DrawLine(p1, 1, 163, initdd, 163);



            int n = 0;
            int sss = 71;
            do
            {
                e.Graphics.DrawLine(p2, sss, 16, sss, 180);
                n++;
                sss += 28;
            } while (n < 17);

            e.Graphics.DrawLine(p1, 547, 16, 547, 180);

            p2.Dispose();
            p1.Dispose();

            //학생 시수 출력
            linep = 0;
            // Subject values for indices 0 to subjnum - 1; the total slot at subjnum is drawn
            // later in the total column.
            for (int i = 0; i < subjnum; i++)
            {
                e.Graphics.DrawString(z1[i].ToString(), this.Font, Brushes.Black, start_point + 28 * i, 36, sf);
                e.Graphics.DrawString(z2[i].ToString(), this.Font, Brushes.Gray, start_point + 28 * i, 53, sf);
                if (z3[i] < 0)
                {
                    e.Graphics.DrawString(ccs(z3[i]), this.Font, Brushes.Red, start_point + 28 * i, 70, sf);
                }
                else if (z3[i] > 0)
                {
                    e.Graphics.DrawString(ccs(z3[i]), this.Font, Brushes.Blue, start_point + 28 * i, 70, sf);
                }
                else
                {
                    e.Graphics.DrawString(ccs(z3[i]), this.Font, Brushes.Black, start_point + 28 * i, 70, sf);
                }

                e.Graphics.DrawString(z4[i].ToString(), this.Font, Brushes.Black, start_point + 28 * i, 87, sf);
                e.Graphics.DrawString(z5[i].ToString(), this.Font, Brushes.Gray, start_point + 28 * i, 102, sf);
                if (z6[i] < 0)
                {
                    e.Graphics.DrawString(ccs(z6[i]), this.Font, Brushes.Red, start_point + 28 * i, 119, sf);
                }
                else if (z6[i] > 0)
                {
                    e.Graphics.DrawString(ccs(z6[i]), this.Font, Brushes.Blue, start_point + 28 * i, 119, sf);
                }
                else
                {
                    e.Graphics.DrawString(ccs(z6[i]), this.Font, Brushes.Black, start_point + 28 * i, 119, sf);
                }

                e.Graphics.DrawString(z7[i].ToString(), this.Font, Brushes.Black, start_point + 28 * i, 135, sf);
                e.Graphics.DrawString(z8[i].ToString(), this.Font, Brushes.Gray, start_point + 28 * i, 151, sf);
                if (z9[i] < 0)
                {
                    e.Graphics.DrawString(ccs(z9[i]), this.Font, Brushes.Red, start_point + 28 * i, 168, sf);
                }
                else if (z9[i] > 0)
                {
                    e.Graphics.DrawString(ccs(z9[i]), this.Font, Brushes.Blue, start_point + 28 * i, 168, sf);
                }
                else
                {
                    e.Graphics.DrawString(ccs(z9[i]), this.Font, Brushes.Black, start_point + 28 * i, 168, sf);
                }

                // Keeps the last subject column's x so the activity columns start 28 px after it.
                linep = start_point + 28 * i;
            }

            //창의체업(구분 없음 ㅡㅡ^)
            int jjj = 0;
            // The do-while runs at least once, so ch1 needs an entry; set_changche_arr always
            // gives 3 or 4. Each block's count row is always drawn, while its target and
            // difference rows are drawn only when chyungyukp is set.
            int vxc = linep + 28;
            do
            {
                e.Graphics.DrawString(ch1[jjj].ToString(), this.Font, Brushes.Black, vxc, 36, sf);
                if (chyungyukp)
                {
                    e.Graphics.DrawString(ch2[jjj].ToString(), this.Font, Brushes.Gray, vxc, 53, sf);

                    if (ch3[jjj] < 0)
                    {
                        e.Graphics.DrawString(ccs(ch3[jjj]), this.Font, Brushes.Red, vxc, 70, sf);
                    }
                    else if (ch3[jjj] > 0)
                    {
                        e.Graphics.DrawString(ccs(ch3[jjj]), this.Font, Brushes.Blue, vxc, 70, sf);
                    }
                    else
                    {
                        e.Graphics.DrawString(ccs(ch3[jjj]), this.Font, Brushes.Black, vxc, 70, sf);
                    }
                }

                e.Graphics.DrawString(ch4[jjj].ToString(), this.Font, Brushes.Black, vxc, 87, sf);

                if (chyungyukp)
                {
                    e.Graphics.DrawString(ch5[jjj].ToString(), this.Font, Brushes.Gray, vxc, 102, sf);

                    if (ch6[jjj] < 0)
                    {
                        e.Graphics.DrawString(ccs(ch6[jjj]), this.Font, Brushes.Red, vxc, 119, sf);
                    }
                    else if (ch6[jjj] > 0)
                    {
                        e.Graphics.DrawString(ccs(ch6[jjj]), this.Font, Brushes.Blue, vxc, 119, sf);
                    }
                    else
                    {
                        e.Graphics.DrawString(ccs(ch6[jjj]), this.Font, Brushes.Black, vxc, 119, sf);
                    }
                }


                e.Graphics.DrawString(ch7[jjj].ToString(), this.Font, Brushes.Black, vxc, 135, sf);
                if (chyungyukp)
                {
                    e.Graphics.DrawString(ch8[jjj].ToString(), this.Font, Brushes.Gray, vxc, 151, sf);
                    if (ch9[jjj] < 0)
                    {
                        e.Graphics.DrawString(ccs(ch9[jjj]), this.Font, Brushes.Red, vxc, 168, sf);
                    }
                    else if (ch9[jjj] > 0)
                    {
                        e.Graphics.DrawString(ccs(ch9[jjj]), this.Font, Brushes.Blue, vxc, 168, sf);
                    }
                    else
                    {
                        e.Graphics.DrawString(ccs(ch9[jjj]), this.Font, Brushes.Black, vxc, 168, sf);
                    }
                }

                linep = vxc;
                jjj++;
                vxc += 28;
            } while (jjj < ch1.Length);


            int iii = 0;
            // The A and B values take the two columns after the last activity column.
            int dxc = linep + 28;
            do
            {
                e.Graphics.DrawString(hj1[iii].ToString(), this.Font, Brushes.Black, dxc, 36, sf);
                e.Graphics.DrawString(hj2[iii].ToString(), this.Font, Brushes.Gray, dxc, 53, sf);
                if (hj3[iii] < 0)
                {
                    e.Graphics.DrawString(ccs(hj3[iii]), this.Font, Brushes.Red, dxc, 70, sf);
                }
                else if (hj3[iii] > 0)
                {
                    e.Graphics.DrawString(ccs(hj3[iii]), this.Font, Brushes.Blue, dxc, 70, sf);
                }
                else
                {
                    e.Graphics.DrawString(ccs(hj3[iii]), this.Font, Brushes.Black, dxc, 70, sf);
                }

                e.Graphics.DrawString(hj4[iii].ToString(), this.Font, Brushes.Black, dxc, 87, sf);
                e.Graphics.DrawString(hj5[iii].ToString(), this.Font, Brushes.Gray, dxc, 102, sf);
                if (hj6[iii] < 0)
                {
                    e.Graphics.DrawString(ccs(hj6[iii]), this.Font, Brushes.Red, dxc, 119, sf);
                }
                else if (hj6[iii] > 0)
                {
                    e.Graphics.DrawString(ccs(hj6[iii]), this.Font, Brushes.Blue, dxc, 119, sf);
                }
                else
                {
                    e.Graphics.DrawString(ccs(hj6[iii]), this.Font, Brushes.Black, dxc, 119, sf);
                }

                e.Graphics.DrawString(hj7[iii].ToString(), this.Font, Brushes.Black, dxc, 135, sf);
                e.Graphics.DrawString(hj8[iii].ToString(), this.Font, Brushes.Gray, dxc, 151, sf);
                if (hj9[iii] < 0)
                {
                    e.Graphics.DrawString(ccs(hj9[iii]), this.Font, Brushes.Red, dxc, 168, sf);
                }
                else if (hj9[iii] > 0)
                {
                    e.Graphics.DrawString(ccs(hj9[iii]), this.Font, Brushes.Blue, dxc, 168, sf);
                }
                else
                {
                    e.Graphics.DrawString(ccs(hj9[iii]), this.Font, Brushes.Black, dxc, 168, sf);
                }

                linep = dxc;
                iii++;
                dxc += 28;
            } while (iii < hj1.Length);

            //합계
            e.Graphics.DrawString(z1[subjnum].ToString(), this.Font, Brushes.Black, qqq, 36, sf);
            // The total column uses slot subjnum. Its counts include the 창 total and A/B counts
            // added in loadsisu, and its targets include the A/B targets added in load_gijunsisu.
            e.Graphics.DrawString(z2[subjnum].ToString(), this.Font, Brushes.Gray, qqq, 53, sf);
            if (z3[subjnum] < 0)
            {
                e.Graphics.DrawString(ccs(z3[subjnum]), this.Font, Brushes.Red, qqq, 70, sf);
            }
            else if (z3[subjnum] > 0)
            {
                e.Graphics.DrawString(ccs(z3[subjnum]), this.Font, Brushes.Blue, qqq, 70, sf);
            }
            else
            {
                e.Graphics.DrawString(ccs(z3[subjnum]), this.Font, Brushes.Black, qqq, 70, sf);
            }

            e.Graphics.DrawString(z4[subjnum].ToString(), this.Font, Brushes.Black, qqq, 87, sf);
            e.Graphics.DrawString(z5[subjnum].ToString(), this.Font, Brushes.Gray, qqq, 102, sf);
            if (z6[subjnum] < 0)
            {
                e.Graphics.DrawString(ccs(z6[subjnum]), this.Font, Brushes.Red, qqq, 119, sf);
            }
            else if (z6[subjnum] > 0)
            {
                e.Graphics.DrawString(ccs(z6[subjnum]), this.Font, Brushes.Blue, qqq, 119, sf);
            }
            else
            {
                e.Graphics.DrawString(ccs(z6[subjnum]), this.Font, Brushes.Black, qqq, 119, sf);
            }

            e.Graphics.DrawString(z7[subjnum].ToString(), this.Font, Brushes.Black, qqq, 135, sf);
            e.Graphics.DrawString(z8[subjnum].ToString(), this.Font, Brushes.Gray, qqq, 151, sf);
            if (z9[subjnum] < 0)
            {
                e.Graphics.DrawString(ccs(z9[subjnum]), this.Font, Brushes.Red, qqq, 168, sf);
            }
            else if (z9[subjnum] > 0)
            {
                e.Graphics.DrawString(ccs(z9[subjnum]), this.Font, Brushes.Blue, qqq, 168, sf);
            }
            else
            {
                e.Graphics.DrawString(ccs(z9[subjnum]), this.Font, Brushes.Black, qqq, 168, sf);
            }

            sf.Dispose();
        }


        //여기서부터 시수 관련, 저장 파트.

        public void loadsisu()
        {
            // Counts given hours from year_table. Rows with ano below the time_table threshold are
            // semester 1 and the rest are semester 2; only rows with ailsu '1', '5' or '4' are
            // counted. Results go to z1/z4 per subject, ch1/ch4/ch7 per activity and hj1/hj4 for A
            // and B, with totals at z1[subjnum] and z4[subjnum]. last_point is 85 + 448 + 37 =
            // 570.
            last_point = start_point + 448 + 37;

            if (ayear == "")
            {
                ayear = dravalio.schoolmaster.inicls.IniControl.getIni(@".\usd.ini", "login", "ayear");
            }


            // First load only: the grade's subject list comes from the subjlong section of
            // orid.ini, split on commas.
            if (!stok)
            {
                subjlist = dravalio.schoolmaster.inicls.IniControl.getIni(@".\orid.ini", "subjlong", ayear).Split(new char[] { ',' });
                subjnum = subjlist.Length;
                
            }


            // Half the subject count, rounded up: e.g. 9 subjects give 4, then 5 after the odd
            // remainder.
            backnum = subjlist.Length / 2;

            if (subjlist.Length % 2 != 0)
            {
                backnum++;
            }

            // One slot per subject plus the total; arrays are allocated only while stok is false.
            set_nummm(subjlist.Length + 1); //학교정원 시수, 3학년 시수,증감,합계의 2가지 경우.

            // Rebuilt on every load so both lists refer to the arrays currently in use.
            zlist = new int[][] { z1, z2, z3, z4, z5, z6, z7, z8, z9 };
            chlist = new int[][] { ch1, ch2, ch3, ch4, ch5, ch6, ch7, ch8, ch9 };

            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();

            // st2 of the first time_table row with u1 = '2' is the ano threshold between the
            // semesters, and it must parse as an integer.
            OleDbCommand Cmd1 = new OleDbCommand("Select st2 From time_table where u1 = '2'", Conn);
            OleDbDataReader Read = Cmd1.ExecuteReader();
            Read.Read();

            int my = int.Parse(Read[0].ToString());
            Read.Close();


            int m_fail11 = 0;
            int m_nothing11 = 0;

            // All activity codes counted together for the combined column: m_fail11 for semester 1
            // and m_nothing11 for semester 2.
            m_fail11 = (int)new OleDbCommand("Select count(ano) From year_table Where (ano < " + my.ToString() + ") and (asubj in ('창', '자', '동', '봉', '진')) and (ailsu in ('1', '5', '4'))", Conn).ExecuteScalar();
            m_nothing11 = (int)new OleDbCommand("Select count(ano) From year_table Where (ano >= " + my.ToString() + ") and (asubj in ('창', '자', '동', '봉', '진')) and (ailsu in ('1', '5', '4'))", Conn).ExecuteScalar();

            //자율동아봉사진로 및 창의 토스 창체처리
            if (ayear == "1" || ayear == "2" || ayear == "3" || ayear == "4")
            {
                // Grades 1 to 4 count three kinds (자, 동, 진) into ch slots 0 to 2. The other grades
                // insert 봉 at slot 2 and move 진 to slot 3, the same order as subjlist_c.
                OleDbCommand Cmdjja = new OleDbCommand("Select count(ano) From year_table Where (asubj = '자') and (ailsu in ('1', '5', '4')) and (ano < " + my.ToString() + ")", Conn);
                ch1[0] = (int)Cmdjja.ExecuteScalar();
                Cmdjja = new OleDbCommand("Select count(ano) From year_table Where (asubj = '자') and (ailsu in ('1', '5', '4')) and (ano >= " + my.ToString() + ")", Conn);
                ch4[0] = (int)Cmdjja.ExecuteScalar();


                OleDbCommand Cmddda = new OleDbCommand("Select count(ano) From year_table Where  (asubj = '동') and (ailsu in ('1', '5', '4')) and (ano < " + my.ToString() + ")", Conn);
                ch1[1] = (int)Cmddda.ExecuteScalar();
                Cmddda = new OleDbCommand("Select count(ano) From year_table Where  (asubj = '동') and (ailsu in ('1', '5', '4')) and (ano >= " + my.ToString() + ")", Conn);
                ch4[1] = (int)Cmddda.ExecuteScalar();

                OleDbCommand Cmdjr = new OleDbCommand("Select count(ano) From year_table Where  (asubj = '진') and (ailsu in ('1', '5', '4')) and (ano < " + my.ToString() + ")", Conn);
                ch1[2] = (int)Cmdjr.ExecuteScalar();
                Cmdjr = new OleDbCommand("Select count(ano) From year_table Where  (asubj = '진') and (ailsu in ('1', '5', '4')) and (ano >= " + my.ToString() + ")", Conn);
                ch4[2] = (int)Cmdjr.ExecuteScalar();

            }
            else
            {
                OleDbCommand Cmdjja = new OleDbCommand("Select count(ano) From year_table Where (asubj = '자') and (ailsu in ('1', '5', '4')) and (ano < " + my.ToString() + ")", Conn);
                ch1[0] = (int)Cmdjja.ExecuteScalar();
                Cmdjja = new OleDbCommand("Select count(ano) From year_table Where (asubj = '자') and (ailsu in ('1', '5', '4')) and (ano >= " + my.ToString() + ")", Conn);
                ch4[0] = (int)Cmdjja.ExecuteScalar();


                OleDbCommand Cmddda = new OleDbCommand("Select count(ano) From year_table Where  (asubj = '동') and (ailsu in ('1', '5', '4')) and (ano < " + my.ToString() + ")", Conn);
                ch1[1] = (int)Cmddda.ExecuteScalar();
                Cmddda = new OleDbCommand("Select count(ano) From year_table Where  (asubj = '동') and (ailsu in ('1', '5', '4')) and (ano >= " + my.ToString() + ")", Conn);
                ch4[1] = (int)Cmddda.ExecuteScalar();

                OleDbCommand Cmdbbs = new OleDbCommand("Select count(ano) From year_table Where  (asubj = '봉') and (ailsu in ('1', '5', '4')) and (ano < " + my.ToString() + ")", Conn);
                ch1[2] = (int)Cmdbbs.ExecuteScalar();
                Cmdbbs = new OleDbCommand("Select count(ano) From year_table Where  (asubj = '봉') and (ailsu in ('1', '5', '4')) and (ano >= " + my.ToString() + ")", Conn);
                ch4[2] = (int)Cmdbbs.ExecuteScalar();


                OleDbCommand Cmdjr = new OleDbCommand("Select count(ano) From year_table Where  (asubj = '진') and (ailsu in ('1', '5', '4')) and (ano < " + my.ToString() + ")", Conn);
                ch1[3] = (int)Cmdjr.ExecuteScalar();
                Cmdjr = new OleDbCommand("Select count(ano) From year_table Where  (asubj = '진') and (ailsu in ('1', '5', '4')) and (ano >= " + my.ToString() + ")", Conn);
                ch4[3] = (int)Cmdjr.ExecuteScalar();
            }

            // Year count per activity kind.
            for (int j = 0; j < ch1.Length; j++)
            {
                ch7[j] = ch1[j] + ch4[j];
            }

            int v = 0;


            // Index 0 counts the codes 국, 듣, 읽 and 쓰 together; the other subjects pass their first
            // character as the asubj parameter. v sums every subject, including the last one.
            for (int j = 0; j < subjlist.Length; j++)
            {
                if (j > 0)
                {
                    OleDbCommand Cmdx = new OleDbCommand("Select count(ano) From year_table Where (ano < " + my.ToString() + ") and (asubj = ?) and (ailsu in ('1', '5', '4'))", Conn);
                    Cmdx.Parameters.AddWithValue("?", subjlist[j][0].ToString());
                    z1[j] = (int)Cmdx.ExecuteScalar();
                    v += z1[j];
                }
                else
                {
                    OleDbCommand Cmdx = new OleDbCommand("Select count(ano) From year_table Where (ano < " + my.ToString() + ") and (asubj in('국', '듣', '읽', '쓰')) and (ailsu in ('1', '5', '4'))", Conn);
                    z1[j] = (int)Cmdx.ExecuteScalar();
                    v += z1[j];
                }
            }

            // The last subject column (창체) becomes the count of all activity codes (창, 자, 동, 봉, 진).
            v -= z1[subjnum - 1];
            // E.g. subject counts summing to 500 with 10 in the last column, and m_fail11 = 40: v
            // becomes 490, the column becomes 40, and the total becomes 530.
            z1[subjnum - 1] = m_fail11;
            z1[subjnum] = v + z1[(subjnum - 1)];

            v = 0;

            // Same counting for semester 2 into z4, using ano at or above the threshold.
            for (int j = 0; j < subjlist.Length; j++)
            {
                if (j > 0)
                {
                    OleDbCommand Cmdx = new OleDbCommand("Select count(ano) From year_table Where (ano >= " + my.ToString() + ") and (asubj = ?) and (ailsu in ('1', '5', '4'))", Conn);
                    Cmdx.Parameters.AddWithValue("?", subjlist[j][0].ToString());
                    z4[j] = (int)Cmdx.ExecuteScalar();
                    v += z4[j];
                }
                else
                {
                    OleDbCommand Cmdx = new OleDbCommand("Select count(ano) From year_table Where (ano >= " + my.ToString() + ") and (asubj in ('국', '듣', '읽', '쓰')) and (ailsu in ('1', '5', '4'))", Conn);
                    z4[j] = (int)Cmdx.ExecuteScalar();
                    v += z4[j];
                }
            }

            v -= z4[subjnum - 1];
            // The semester 2 combined column comes from m_nothing11, and the total is rebuilt the
            // same way.
            z4[subjnum - 1] = m_nothing11;
            z4[subjnum] = v + z4[(subjnum - 1)];

            v = 0;

            // Semester 1 counts for A and B go to hj1 and are added to the z1 total; when both are
            // 0, the total is unchanged.
            OleDbCommand Cmd = new OleDbCommand("Select count(ano) From year_table Where (ano < " + my.ToString() + ") and (asubj = 'A') and (ailsu in ('1', '5', '4'))", Conn);
            hj1[0] = (int)Cmd.ExecuteScalar();
            v += hj1[0];

            Cmd = new OleDbCommand("Select count(ano) From year_table Where (ano < " + my.ToString() + ") and (asubj = 'B') and (ailsu in ('1', '5', '4'))", Conn);
            hj1[1] = (int)Cmd.ExecuteScalar();
            v += hj1[1];

            if (v > 0)
            {
                z1[subjnum] = v + z1[subjnum];
            }

            v = 0;

            // The same for semester 2, into hj4 and the z4 total.
            Cmd = new OleDbCommand("Select count(ano) From year_table Where (ano >= " + my.ToString() + ") and (asubj = 'A') and (ailsu in ('1', '5', '4'))", Conn);
            hj4[0] = (int)Cmd.ExecuteScalar();
            v += hj4[0];

            Cmd = new OleDbCommand("Select count(ano) From year_table Where (ano >= " + my.ToString() + ") and (asubj = 'B') and (ailsu in ('1', '5', '4'))", Conn);
            hj4[1] = (int)Cmd.ExecuteScalar();
            v += hj4[1];

            if (v > 0)
            {
                z4[subjnum] = v + z4[subjnum];
            }

            Conn.Close();
        }

        /// <summary>
        /// Runs load_gijunsisu; whether targets are reread from the database depends on stok at the
        /// time of the call.
        /// </summary>
        public void load_gijun()
        {
            load_gijunsisu();
        }

        /// <summary>
        /// Fills the target rows, derives every difference and year row, and then invalidates the
        /// control. It must run after loadsisu, which allocates the z and hj arrays and supplies
        /// the counts used here.
        /// </summary>
        private void load_gijunsisu()
        {
            // Targets are read from the database only while stok is false: on the first call and
            // after 기준 시수 is saved. Otherwise only the activity differences are recomputed
            // from the targets already held.
            if (!stok)
            {
                OleDbConnection Conn = new OleDbConnection(ConStr2);
                Conn.Open();

                // The gmemo row gg = '0' picks the target table: "1" means the shared gsisup
                // table, and any other value means gsisup plus ayear and, later, the per-grade
                // activity table.
                OleDbCommand Cmdq = new OleDbCommand("Select gc From gmemo Where gg = '0' ", Conn);
                OleDbDataReader Readd = Cmdq.ExecuteReader();
                Readd.Read();
                string yyyh = Readd[0].ToString();
                Readd.Close();

                string db1nn = "gsisup";
                if (yyyh != "1")
                {
                    sisup_y = true;
                    db1nn = "gsisup" + ayear;
                }

                // Subject targets for the grade and semester, one row per gnum, expected in
                // subjlist order.
                string tlqkf = "Select gsisuin From " + db1nn + " where gyear = ? and ghakgi = '1' order by gnum";
                string lqhlqk = "Select gsisuin From " + db1nn + " where gyear = ? and ghakgi = '2' order by gnum";

                int count = 0;
                int total = 0;
                int i;

                OleDbCommand Cmd = new OleDbCommand(tlqkf, Conn);
                Cmd.Parameters.AddWithValue("?", ayear);
                OleDbDataReader MyData = Cmd.ExecuteReader();

                // Rows fill z2 from index 0. With one row per subject, count ends at subjnum and
                // the sum lands in the total slot; e.g. targets 34, 68 and 68 give z2 = {34, 68,
                // 68, 170}.
                while (MyData.Read())
                {
                    i = 0;
                    i = MyData.GetInt32(0);
                    z2[count] = i;
                    total = total + i;
                    count++;
                }

                z2[count] = total;
                MyData.Close();

                count = 0;
                total = 0;
                i = 0;

                OleDbCommand Cmd2 = new OleDbCommand(lqhlqk, Conn);
                Cmd2.Parameters.AddWithValue("?", ayear);
                MyData = Cmd2.ExecuteReader();

                // Semester 2 targets go into z5 the same way.
                while (MyData.Read())
                {
                    i = 0;
                    i = MyData.GetInt32(0);
                    z5[count] = i;
                    total = total + i;
                    count++;
                }

                z5[count] = total;
                MyData.Close();

                // Integrated-subject targets for grades 1 and 2, from the same subject indices 2
                // to 4 that sisu_Paint sums for the counts.
                if (ayear == "1" || ayear == "2")
                {
                    tonghak_gijunsisu_1hak = z2[2] + z2[3] + z2[4];
                    tonghak_gijunsisu_2hak = z5[2] + z5[3] + z5[4];
                    tonghak_gijunsisu = tonghak_gijunsisu_1hak + tonghak_gijunsisu_2hak;
                }

                // gmemo row gg = '1': "0" leaves the activity targets and differences at zero and
                // chyungyukp unset, so only the activity counts are shown. Any other value loads
                // them through set_changche_gijunsisu.
                OleDbCommand Cmddx = new OleDbCommand("Select gc From gmemo Where gg = '1' ", Conn);
                MyData = Cmddx.ExecuteReader();
                MyData.Read();
                string yxx = MyData[0].ToString();
                MyData.Close();

                if (yxx == "0")
                {
                    for (int mm = 0; mm < ch2.Length; mm++)
                    {
                        ch2[mm] = 0;
                        ch3[mm] = 0;
                        ch5[mm] = 0;
                        ch6[mm] = 0;
                        ch8[mm] = 0;
                        ch9[mm] = 0;
                    }
                }
                else
                {
                    chyungyukp = true;

                    set_changche_gijunsisu(Conn);
                }

                // Returns three lists, stored here as the semester 1, semester 2 and year A/B
                // targets, each with A at index 0 and B at index 1.
                List<int>[] kkkcut = new dravalio.schoolmaster.g_siilsu_get.Form1(1).get_school_sisu_hakja_hakgi(ayear);

                hj2[0] = kkkcut[0][0];
                hj2[1] = kkkcut[0][1];

                hj5[0] = kkkcut[1][0];
                hj5[1] = kkkcut[1][1];

                hj8[0] = kkkcut[2][0];
                hj8[1] = kkkcut[2][1];

                // Adds the A and B targets to the semester total slots, matching the counts, which
                // include A and B.
                z2[z2.Length - 1] += hj2[0] + hj2[1];
                z5[z5.Length - 1] += hj5[0] + hj5[1];

                Conn.Close();
            }
            else
            {
                for (int i = 0; i < ch1.Length; i++)
                {
                    ch3[i] = ch1[i] - ch2[i];
                    ch6[i] = ch4[i] - ch5[i];
                    ch9[i] = ch3[i] + ch6[i];
                }
            }

            // Runs up to i = subjnum, so the total column gets its differences and year sums too;
            // e.g. a z1 total of 530 against a z2 total of 520 gives z3 = 10.
            for (int i = 0; i <= subjnum; i++)
            {
                z3[i] = z1[i] - z2[i];
                z6[i] = z4[i] - z5[i];
                z7[i] = z1[i] + z4[i];
                z8[i] = z2[i] + z5[i];
                z9[i] = z7[i] - z8[i];
            }

            // A and B differences and year counts. The year targets in hj8 come straight from the
            // returned list and are not the sum of hj2 and hj5.
            hj3[0] = hj1[0] - hj2[0];
            hj3[1] = hj1[1] - hj2[1];
            hj6[0] = hj4[0] - hj5[0];
            hj6[1] = hj4[1] - hj5[1];
            hj7[0] = hj1[0] + hj4[0];
            hj7[1] = hj1[1] + hj4[1];
            hj9[0] = hj7[0] - hj8[0];
            hj9[1] = hj7[1] - hj8[1];

            // Repaints with the new values.
            this.Invalidate();
        }

        
        /// <summary>
        /// Reads activity targets from the table chosen by sisup_y. A first pass puts the semester
        /// 1 column into ch2; a second pass puts the semester 2 column into ch5 and also computes
        /// ch8, ch3, ch6 and ch9. Both passes order rows by sno and skip the same rows, so slot xoz
        /// means the same activity kind in each; the second pass needs ch2 from the first.
        /// </summary>
        private void set_changche_gijunsisu(OleDbConnection Conn)
        {
            string tblname = "changche_";

            string[] nuj = new string[] { "y1", "y2" };

            //학년별 변경
            if (sisup_y)
            {
                // Per-grade table changche_d plus grade: odd grades use columns y1/y2 and even
                // grades use y3/y4.
                tblname = "changche_d" + ayear;

                if (ayear == "1" || ayear == "3" || ayear == "5")
                {
                    nuj = new string[] { "y1", "y2" };
                }
                else
                {
                    nuj = new string[] { "y3", "y4" };
                }
            }

            else
            {
                // Shared table changche_g, with column names made of y, the grade and the
                // semester, e.g. y31 and y32 for grade 3; any other grade keeps y1/y2.
                if (ayear == "1")
                {
                    nuj = new string[] { "y11", "y12" };
                }
                else if (ayear == "2")
                {
                    nuj = new string[] { "y21", "y22" };
                }
                else if (ayear == "3")
                {
                    nuj = new string[] { "y31", "y32" };
                }
                else if (ayear == "4")
                {
                    nuj = new string[] { "y41", "y42" };
                }
                else if (ayear == "5")
                {
                    nuj = new string[] { "y51", "y52" };
                }
                else if (ayear == "6")
                {
                    nuj = new string[] { "y61", "y62" };
                }

                tblname = tblname + "g";
            }

            int xoz = 0;
                // joung holds the row label that decides which rows are skipped.
                OleDbCommand Cmdqx = new OleDbCommand("Select " + nuj[0] + ", joung From " + tblname + " order by sno", Conn);
                OleDbDataReader MyRead = Cmdqx.ExecuteReader();


            while (MyRead.Read())
            {
                if (ayear == "1" || ayear == "2" || ayear == "3" || ayear == "4")
                {
                    // Grades 1 to 4 skip the 봉사 and 안전 rows so the remaining rows line up with 자율,
                    // 동아 and 진로; rows beyond the ch array length are ignored.
                    if (MyRead[1].ToString() != "봉사" && MyRead[1].ToString() != "안전" && ch1.Length>xoz)
                    {
                        ch2[xoz] = MyRead.GetInt32(0);
                        xoz++;
                    }
                }
                else
                {
                    // Grades 5 and 6 take rows in order, up to the ch array length.
                    if (ch1.Length > xoz)
                    {
                        ch2[xoz] = MyRead.GetInt32(0);
                        xoz++;
                    }
                } 
            }

                MyRead.Close();

            // Restarts the slot index for the semester 2 pass.
            xoz = 0;

                OleDbCommand Cmdqs = new OleDbCommand("Select " + nuj[1] + ", joung From " + tblname + " order by sno", Conn);
                MyRead = Cmdqs.ExecuteReader();
                
                while (MyRead.Read())
            {
                if (ayear == "1" || ayear == "2" || ayear == "3" || ayear == "4")
                {
                    if (MyRead[1].ToString() != "봉사" && MyRead[1].ToString() != "안전" && ch1.Length > xoz)
                    {
                        ch5[xoz] = MyRead.GetInt32(0);
                        // Year target and all three differences: e.g. ch1 12, ch2 10, ch4 9 and
                        // ch5 10 give ch8 20, ch3 2, ch6 -1 and ch9 1.
                        ch8[xoz] = ch2[xoz] + ch5[xoz];

                        ch3[xoz] = ch1[xoz] - ch2[xoz];
                        ch6[xoz] = ch4[xoz] - ch5[xoz];
                        ch9[xoz] = ch3[xoz] + ch6[xoz];

                        xoz++;
                    }
                }
                else
                {
                    if (ch1.Length > xoz)
                    {
                        ch5[xoz] = MyRead.GetInt32(0);
                        ch8[xoz] = ch2[xoz] + ch5[xoz];

                        ch3[xoz] = ch1[xoz] - ch2[xoz];
                        ch6[xoz] = ch4[xoz] - ch5[xoz];
                        ch9[xoz] = ch3[xoz] + ch6[xoz];
                        xoz++;
                    }
                } 
            }

            MyRead.Close();
        }


        /// <summary>
        /// Allocates the nine z arrays with nn slots and the nine hj arrays with 2 slots, but only
        /// while stok is false; otherwise the existing arrays are kept and later writes overwrite
        /// them in place.
        /// </summary>
        private void set_nummm(int nn)
        {
            if (!stok)
            {
                z1 = new int[nn];
                z2 = new int[nn];
                z3 = new int[nn];
                z4 = new int[nn];
                z5 = new int[nn];
                z6 = new int[nn];
                z7 = new int[nn];
                z8 = new int[nn];
                z9 = new int[nn];

                hj1 = new int[2];
                hj2 = new int[2];
                hj3 = new int[2];
                hj4 = new int[2];
                hj5 = new int[2];
                hj6 = new int[2];
                hj7 = new int[2];
                hj8 = new int[2];
                hj9 = new int[2];
            }
        }

        /// <summary>
        /// Sizes the nine ch arrays and subjlist_c by grade: 3 activity columns for grades 1 to 4,
        /// which have no 봉사 column, and 4 for any other grade. The new arrays start at zero.
        /// </summary>
        void set_changche_arr()
        {
            if (ayear == "")
            {
                ayear = dravalio.schoolmaster.inicls.IniControl.getIni(@".\usd.ini", "login", "ayear");
            }

            int arr_num = 4;

            if (ayear == "1" || ayear == "2" || ayear == "3" || ayear == "4")
            {
                arr_num = 3;
                subjlist_c = new string[] { "자율", "동아", "진로" };
            }
            else
            {
                subjlist_c = new string[] { "자율", "동아", "봉사", "진로" };
            }

            ch1 = new int[arr_num];
            ch2 = new int[arr_num];
            ch3 = new int[arr_num];
            ch4 = new int[arr_num];
            ch5 = new int[arr_num];
            ch6 = new int[arr_num];
            ch7 = new int[arr_num];
            ch8 = new int[arr_num];
            ch9 = new int[arr_num];
        }

        /// <summary>
        /// Like ccs, but treats zero as non-negative, so 0 gives "+0"; the integrated-subject line
        /// uses it.
        /// </summary>
        private string conv_numcha(int aa)
        {
            if (aa >= 0)
            {
                return "+" + aa.ToString();
            }
            else
            {
                return aa.ToString();
            }
        }

        /// <summary>
        /// Opens form_gijun modally and reloads only when it closes with OK; the control is
        /// repainted either way.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            form_gijun fg = new form_gijun();
            fg.ShowDialog();

            if (fg.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // Reloads the given-hour counts, then load_gijun rereads the saved targets and
                // recomputes the differences and year rows from them, as the load path does.
                loadsisu();
                // stok is cleared only around load_gijun. loadsisu ran with it set, so subjlist
                // and the arrays are reused and only overwritten.
                stok = false;
                load_gijun();
                stok = true;
            }

            fg.Dispose();
            this.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Button button1;

        /// <summary>
        /// Adds the small flat button at the top right (519, 0), sets the control to 599 x 220 and
        /// wires Paint to sisu_Paint, which does all of the table drawing.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // button1: the school's target hours (form_gijun); its handler was there, the button not
            this.button1 = new System.Windows.Forms.Button { Text = "기준 시수", Location = new System.Drawing.Point(519, 0), Size = new System.Drawing.Size(78, 18), FlatStyle = System.Windows.Forms.FlatStyle.Flat, Padding = new System.Windows.Forms.Padding(0), Font = new System.Drawing.Font(System.Windows.Forms.Control.DefaultFont.FontFamily, 8F) };
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.Controls.Add(this.button1);
            // 
            // sisu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "sisu";
            this.Size = new System.Drawing.Size(599, 220);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.sisu_Paint);
            this.ResumeLayout(false);
        }
    }
}
