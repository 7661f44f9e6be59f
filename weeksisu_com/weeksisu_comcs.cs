/*
 * Draws a fixed-size grid of hour counts per subject, with three coloured value rows and a total
 * column, and fills those rows from an Access database and INI settings. The constructor calls
 * sisu_array, which reads the subject list for the login year into sa and sizes aa, ab and ac to
 * match it. Each load method writes one string per subject into its row array, sums the counts
 * into tt1, tt2 or tt3, and calls Invalidate so that OnPaint redraws. Row one comes from ffg. Rows
 * two and three come from count queries on year_table, filtered by subject and by ailsu in
 * '1','5','4'. Three hidden check boxes load or clear each row and, once stok is set, store their
 * state in smm.ini.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;


namespace weeksisu_com
{
    public class weeksisu_comcs : UserControl
    {
        /// <summary>
        /// Defaults to "1" until sisu_array replaces it with the login year from usd.ini.
        /// load_data_1 passes it to ffg.
        /// </summary>
        string ayear = "1";
        /// <summary>
        /// The database path is relative, so it resolves against the process working directory.
        /// </summary>
        string ConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";


        /// <summary>
        /// ax and bx are the left and right x bounds of the 13 subject columns. OnPaint derives the
        /// column width from them: (589 - 80) / 13 = 39 with integer division.
        /// </summary>
        int ax = 80;
        int bx = 589;
        /// <summary>
        /// The subject count bounds every row loop. The initial 6 is replaced by sa.Length in the
        /// constructor.
        /// </summary>
        int ss = 6;
        /// <summary>
        /// Totals drawn in the right column. An empty string leaves that cell blank.
        /// </summary>
        string tt1 = "";
        string tt2 = "";
        string tt3 = "";

        /// <summary>
        /// Created when the field is initialised, before the constructor body runs. Only
        /// load_data_1 uses it.
        /// </summary>
        dravalio.schoolmaster.g_siilsu_get.Form1 ffg = new dravalio.schoolmaster.g_siilsu_get.Form1(1);

        /// <summary>
        /// "1" or "2" selects a semester list in load_data_1 and a week filter in load_data_2 and
        /// load_data_3. Any other value means no split.
        /// </summary>
        string hakgi_sisu = "0";
        /// <summary>
        /// With this default of "1", the first semester branch in load_data_2 and load_data_3 wins
        /// unless the value is changed.
        /// </summary>
        string hakgi_select = "1";

        /// <summary>
        /// Stays false until the constructor finishes. The check box handlers write to smm.ini only
        /// while it is true.
        /// </summary>
        bool stok = false;

        /// <summary>
        /// Week-number threshold for the semester split. It must hold an integer whenever a
        /// semester branch runs, because int.Parse is called on it there.
        /// </summary>
        string st2 = "";

        private IContainer components = null;
        private CheckBox checkBox1;
        private CheckBox checkBox2;
        private CheckBox checkBox3;

        public weeksisu_comcs()
        {
            // InitializeComponent must run first so the check boxes exist. sisu_array must run
            // before any load or paint touches the row arrays.
            InitializeComponent();
            sisu_array();

            stok = true;
        }

        /// <summary>
        /// Returns the array itself. Assigning a new array does not update ss or resize aa, ab and
        /// ac, and the loops still use ss.
        /// </summary>
        public string[] Sa
        {
            get 
            {
                return sa;
            }
            set 
            {
                sa = value;
            }
        }
        /// <summary>
        /// Row drawn in green at y 35, one entry per subject in sa order.
        /// </summary>
        public string[] Aa
        {
            get 
            {
                return aa;
            }
            set 
            {
                aa = value;
            }
        }
        /// <summary>
        /// Row drawn in red at y 55.
        /// </summary>
        public string[] Ab
        {
            get
            {
                return ab;
            }
            set
            {
                ab = value;
            }
        }
        /// <summary>
        /// Row drawn in blue at y 75.
        /// </summary>
        public string[] Ac
        {
            get
            {
                return ac;
            }
            set
            {
                ac = value;
            }
        }
        public string Tt1
        {
            get
            {
                return tt1;
            }
            set
            {
                tt1 = value;
            }
        }
        public string Tt2
        {
            get
            {
                return tt2;
            }
            set
            {
                tt2 = value;
            }
        } 
        public string Tt3
        {
            get
            {
                return tt3;
            }
            set
            {
                tt3 = value;
            }
        }
        public string Hakgi_sisu
        {
            get
            {
                return hakgi_sisu;
            }
            set
            {
                hakgi_sisu = value;
            }
        }
        public string Hakgi_select
        {
            get
            {
                return hakgi_select;
            }
            set
            {
                hakgi_select = value;
            }
        }
        /// <summary>
        /// Any value other than "1" or "2", including a missing key, maps to "0".
        /// </summary>
        private void set_hakgi_sisu()
        {
            string aa = dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "hsisu");

            switch (aa)
            {
                case "1":
                    hakgi_sisu = "1";
                    break;
                case "2":
                    hakgi_sisu = "2";
                    break;
                default:
                    hakgi_sisu = "0";
                    break;
            }
        }
        public string St2
        {
            get
            {
                return st2;
            }
            set
            {
                st2 = value;
            }
        }
        /// <summary>
        /// Display labels for the single-letter subjects that sisu_array adds. OnPaint re-reads
        /// them on every paint and falls back to "A" or "B".
        /// </summary>
        string hakja_a = "";
        string hakja_b = "";

        //처리부
        public bool check1
        {
            get
            {
                return checkBox1.Checked;
            }
            set
            {
                checkBox1.Checked = value;
            }
        }
        /// <summary>
        /// Changing Checked raises CheckedChanged, which loads or clears the red row.
        /// </summary>
        public bool check2
        {
            get
            {
                return checkBox2.Checked;
            }
            set
            {
                checkBox2.Checked = value;
            }
        }
        public bool check3
        {
            get
            {
                return checkBox3.Checked;
            }
            set
            {
                checkBox3.Checked = value;
            }
        }
        //과목분류 설정
        string[] sa;
        /// <summary>
        /// The row arrays aa, ab and ac always have the same length as sa when sisu_array created
        /// them.
        /// </summary>
        string[] aa;
        string[] ab;
        string[] ac;
        /// <summary>
        /// Splits the subjlong entry for the year on commas after expanding "창체". For example,
        /// "국,수,창체" becomes ["국","수","창체","A","B"], which gives ss = 5.
        /// </summary>
        public void sisu_array()
        {            
            ayear = dravalio.schoolmaster.inicls.IniControl.getIni(@".\usd.ini", "login", "ayear");
            sa = dravalio.schoolmaster.inicls.IniControl.getIni(@".\orid.ini", "subjlong", ayear).Replace("창체", "창체,A,B").Split(',');
            ss = sa.Length;

            aa = new string[ss];
            ab = new string[ss];
            ac = new string[ss];
        }
        //총계구하기
        public void load_data_set_total()
        {
            // Fills all three rows in a single pass on one connection: all matching records,
            // records in the current week, and records through the current week number.
            int lod_1 = 0;
            int lod_2 = 0;
            int lod_3 = 0;
            //현재주차 설정           
            DateTime oDate;
            oDate = DateTime.Today;

            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();

            OleDbCommand Cmd = new OleDbCommand("Select wno, weekt From casear Where amd = ? ", Conn);
            // The key is month and day without zero padding, so 5 March gives "3.5". If casear has
            // no row for today, reading Reader[0] throws.
            Cmd.Parameters.AddWithValue("@amd", oDate.Month.ToString() + "." + oDate.Day.ToString());
            OleDbDataReader Reader = Cmd.ExecuteReader();

            Reader.Read();

            // wno is the current week number used by the cumulative query. weekt is the week key
            // used by the weekly query.
            int grwwq = int.Parse(Reader[0].ToString());
            string weektx = Reader[1].ToString();

            Reader.Close();

            for (int i = 0; i < ss; i++)
            {
                // Only the first character of each subject name is passed on, so "창체" is counted
                // under '창' and its expanded code list.
                int sQty = (int)(new OleDbCommand("Select count(asubj) From year_table Where " + quarry_subj(sa[i][0]) +
                                                  " and ailsu in ('1', '5', '4') ", Conn).ExecuteScalar());
                aa[i] = System.Convert.ToString(sQty);

                lod_1 = lod_1 + sQty;
            }

            //주차 카운트
            for (int i = 0; i < ss; i++)
            {
                OleDbCommand wCmd = new OleDbCommand("Select count(asubj) From year_table " +
                                      "Where (aweekt = ?) and (" + quarry_subj(sa[i][0]) + 
                                      ") and (ailsu in ('1', '5', '4'))", 
                                      Conn);
                wCmd.Parameters.AddWithValue("@aweekt", weektx);
                int sQty = (int)(wCmd.ExecuteScalar());
                ab[i] = System.Convert.ToString(sQty);

                lod_2 = lod_2 + sQty;
            }

            //누계 카운트
            for (int i = 0; i < ss; i++)
            {
                // ano <= grwwq counts every record up to and including the current week.
                int sQty = (int)(new OleDbCommand("Select count(asubj) From year_table Where (ano <= " + grwwq.ToString() + ")" +
                                                  " and (" + quarry_subj(sa[i][0]) +
                                                  ") and (ailsu in ('1', '5', '4')) ", Conn).ExecuteScalar());
                ac[i] = System.Convert.ToString(sQty);

                lod_3 = lod_3 + sQty;
            }
            
            tt1 = lod_1.ToString();
            tt2 = lod_2.ToString();
            tt3 = lod_3.ToString();
            
            Conn.Close();
            Invalidate();
        }
        //계획시수 읽기
        
        public void load_data_1()
        {
            // The returned list is indexed for each entry of aa, so it must hold at least
            // aa.Length values or an ArgumentOutOfRangeException is thrown.
            int lod_1 = 0;
            List<int> llistg = null;

            if (hakgi_sisu == "1")
            {
                // Element [0] of the semester result serves hakgi_sisu "1" and element [1] serves
                // "2".
                llistg = ffg.get_school_psisu_hakgi(ayear, true)[0];
            }
            else if (hakgi_sisu == "2")
            {
                llistg = ffg.get_school_psisu_hakgi(ayear, true)[1];
            }
            else
            {
                llistg = ffg.get_school_psisu_yaer_tong(ayear, true);
            }

            for (int i = 0; i < aa.Length; i++)
            {
                aa[i] = llistg[i].ToString();
                lod_1 = lod_1 + llistg[i];
            }
                tt1 = lod_1.ToString();            
            
            Invalidate();
        }
        //실시시수 읽기
        public void load_data_2()
        {
            // The week key comes from smm.ini. The string overload then opens its own connection.
            string weektx = dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "weekt");

            load_data_2(weektx);
        }
        /// <summary>
        /// Reuses the caller's connection, which must already be open.
        /// </summary>
        public void load_data_2(OleDbConnection Conny)
        {
            string weektx = dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "weekt");

            load_data_2(weektx, Conny);
        }
        /// <summary>
        /// Opens a connection, runs the core overload, and closes the connection afterwards.
        /// </summary>
        public void load_data_2(string aa)
        {
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();

            load_data_2(aa, Conn);

            Conn.Close();
        }
        /// <summary>
        /// Counts each subject's records for week key aa and can restrict them to one side of week
        /// st2.
        /// </summary>
        public void load_data_2(string aa, OleDbConnection Conny)
        {
            string weektx = aa;

            int lod_2 = 0;

            for (int i = 0; i < ss; i++)
            {
                string sqlStr = "Select count(asubj) From year_table " +
                                      "Where (aweekt = ?) and (" + quarry_subj(sa[i][0]) +
                                      ") and (ailsu in ('1', '5', '4'))";
                // The branches are tested in order. For example, with st2 "10", branch one counts
                // ano < 10 and branch two counts ano >= 10. int.Parse(...).ToString() means only
                // an integer is placed in the SQL.
                if (hakgi_sisu == "1" || hakgi_select == "1")
                {
                    sqlStr = "Select count(asubj) From year_table Where ano < " + int.Parse(st2).ToString() + " and (aweekt = ?) and (" + quarry_subj(sa[i][0]) +
                            ") and (ailsu in ('1', '5', '4'))";
                }
                else if (hakgi_sisu == "2" || hakgi_select == "2")
                {
                    sqlStr = "Select count(asubj) From year_table Where ano >= " + int.Parse(st2).ToString() + " and (aweekt = ?) and (" + quarry_subj(sa[i][0]) +
                            ") and (ailsu in ('1', '5', '4'))";
                }

                // The week key goes in as a positional parameter, matching the single "?" in the
                // SQL.
                OleDbCommand sCmd = new OleDbCommand(sqlStr, Conny);
                sCmd.Parameters.AddWithValue("@aweekt", weektx);
                int sQty = (int)(sCmd.ExecuteScalar());
                     
                ab[i] = System.Convert.ToString(sQty);
                lod_2 = lod_2 + sQty;
            }

            tt2 = lod_2.ToString();
            Invalidate();
        }
        //누계시수 읽기
        public void load_data_3()
        {
            string weektx = dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "weekt");

            load_data_3(weektx);
        }
        public void load_data_3(OleDbConnection Conny)
        {
            string weektx = dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "weekt");

            load_data_3(weektx, Conny);
        }
        public void load_data_3(string aa)
        {
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();

            load_data_3(aa, Conn);

            Conn.Close();
        }
        /// <summary>
        /// Resolves the week key to its wno through a separate connection built from ConStr. The
        /// per-subject counts then run on Conny.
        /// </summary>
        public void load_data_3(string aa, OleDbConnection Conny)
        {
            string weektx = aa;
            int lod_3 = 0;
            
            OleDbConnection Conn = new OleDbConnection(ConStr);

            Conn.Open();

            OleDbCommand Cmd = new OleDbCommand("Select wno From casear Where weekt = ? ", Conn);
            Cmd.Parameters.AddWithValue("@weekt", weektx);
            OleDbDataReader Reader = Cmd.ExecuteReader();

            // If no casear row has this weekt, Reader[0] throws.
            Reader.Read();
            int grwwq = int.Parse(Reader[0].ToString());
            Reader.Close();

            Conn.Close();
            //여기 까지 주차르르 구한다.

            for (int i = 0; i < ss; i++)
            {
                string sqlStr = "Select count(asubj) From year_table Where (ano <= " + grwwq.ToString() + ")" +
                                                        " and (" + quarry_subj(sa[i][0]) + ") and (ailsu in ('1', '5', '4'))";
                // Unlike load_data_2, the second branch tests only hakgi_sisu. For example, with
                // grwwq 12 and st2 10, branch one counts ano 1 to 9 and branch two counts 10 to
                // 12.
                if (hakgi_sisu == "1" || hakgi_select == "1")
                {
                    sqlStr = "Select count(asubj) From year_table Where (ano < " + int.Parse(st2).ToString() + ") and (ano <= " + grwwq.ToString() + ") and (" + quarry_subj(sa[i][0]) + ") and (ailsu in ('1', '5', '4'))";
                }
                else if (hakgi_sisu == "2")
                {
                    sqlStr = "Select count(asubj) From year_table Where (ano >= " + int.Parse(st2).ToString() + ") and (ano <= " + grwwq.ToString() + ") and (" + quarry_subj(sa[i][0]) + ") and (ailsu in ('1', '5', '4'))";
                }

                int sQty = (int)(new OleDbCommand(sqlStr, Conny).ExecuteScalar());
                ac[i] = System.Convert.ToString(sQty);

                //합계 구하기
                lod_3 = lod_3 + sQty;
            }

            tt3 = lod_3.ToString();            
            Invalidate();
        }

        /// <summary>
        /// Empty strings make OnPaint draw nothing in the green cells or their total.
        /// </summary>
        private void set_sisu_clear1()
        {
            for (int i = 0; i < ss; i++)
            {
                aa[i] = "";
            }
            //총계

            tt1 = "";
            Invalidate();
        }

        private void set_sisu_clear2()
        {
            for (int i = 0; i < ss; i++)
            {
                ab[i] = "";
            }
            //총계

            tt2 = "";
            Invalidate();
        }
        private void set_sisu_clear3()
        {
            for (int i = 0; i < ss; i++)
            {
                ac[i] = "";
            }
            //총계

            tt3 = "";
            Invalidate();
        }

        /// <summary>
        /// The hakja labels are re-read from the INI file on each paint, so edits to that file show
        /// up on the next redraw.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {            
            hakja_a = dravalio.schoolmaster.inicls.IniControl.getIni(@".\weektable.ini", "weektable", "hakjasa");
            hakja_b = dravalio.schoolmaster.inicls.IniControl.getIni(@".\weektable.ini", "weektable", "hakjasb");

            if (hakja_a == "error" || hakja_a == "") { hakja_a = "A"; }
            if (hakja_b == "error" || hakja_b == "") { hakja_b = "B"; }

            // The column width is 39 with the default bounds.
            int gab = (bx - ax) / 13;
            //기본줄긋기
            Pen aPen = new Pen(Color.WhiteSmoke, gab);
            for (int i = 1; i < 7; i++)
            {
                e.Graphics.DrawLine(    aPen,
                                        gab * 2 * i + 59,
                                        1,
                                        gab * 2 * i + 59,
                                        91);
            }
            aPen.Dispose();

            // An 80-wide band centred at x 40 fills the label column from 0 to 80. The 55-wide
            // band at x 614 covers the total column.
            Pen bPen = new Pen(Color.Khaki, 80);
            e.Graphics.DrawLine(bPen, 40, 1, 40, 91);
            bPen.Dispose();

            Pen cPen = new Pen(Color.PeachPuff, 55);
            e.Graphics.DrawLine(cPen, 614, 1, 614, 91);
            cPen.Dispose();

            Pen dPen = new Pen(Color.Black, 2);
            e.Graphics.DrawRectangle(dPen, 1, 1, 639, 91);
            dPen.Dispose();

            // These three lines separate the header from the green, red and blue rows.
            e.Graphics.DrawLine(Pens.Black, 1, 29, 639, 29);
            e.Graphics.DrawLine(Pens.Black, 1, 50, 639, 50);
            e.Graphics.DrawLine(Pens.Black, 1, 70, 639, 70);

            e.Graphics.DrawLine(Pens.Black, 80, 1, 80, 91);

            // Draws column lines at 80 + 39i, so the last one falls at x 587, just left of the
            // total column.
            for (int i = 1; i < 14; i++)
            {
                    e.Graphics.DrawLine(Pens.Black, gab * i + ax, 1, gab * i + ax, 91);
            }

            Font rFont = new Font(Font, FontStyle.Bold);

            //타이틀
            e.Graphics.DrawString("시 수 표", rFont, Brushes.Black, 18, 10);

            // Subject i uses j = i + 1, so its text starts at 39(i+1) plus an offset, inside
            // column i.
            for (int i = 0, j = 1; i < ss; i++, j++)
            {
                // An entry of "A" shows hakja_a. Every other one-letter entry shows hakja_b.
                if (sa[i].Length == 1)
                {
                    if (sa[i]=="A")
                    {
                            e.Graphics.DrawString(hakja_a,
                                          rFont, 
                                          Brushes.Black, gab * j + gab_subjname(hakja_a.Length), 10);
                    }
                    else
                    {
                        e.Graphics.DrawString(hakja_b,
                                          rFont, 
                                          Brushes.Black, gab * j + gab_subjname(hakja_b.Length), 10);
                    }
                }
                else
                {
                    e.Graphics.DrawString(sa[i],
                                      rFont,
                                      Brushes.Black, gab * j + 46, 10);
                }
            }

            //맴버 이름지정
            e.Graphics.DrawString("계획 시수", 
                                  rFont,
                                  Brushes.Green, 11, 35);
            e.Graphics.DrawString("실시 시수",
                                  rFont,
                                  Brushes.Red, 11, 55);
            e.Graphics.DrawString("누계 시수",
                                  rFont,
                                  Brushes.Blue, 11, 75);
            e.Graphics.DrawString("총 계",
                                  rFont,
                                  Brushes.DarkRed, 594, 10);

            //포멧팅
            StringFormat oFormat = new StringFormat();
            oFormat.Alignment = StringAlignment.Center;
            // Values are centred at 39j + 61, which is 39i + 100 and close to the column centre 80
            // + 39i + 19.5.
            for (int i = 0, j = 1; i < ss; i++, j++)
            {
                e.Graphics.DrawString(aa[i],
                      Font,
                      Brushes.Green, gab * j + 61, 35, oFormat);
                e.Graphics.DrawString(ab[i],
                      Font,
                      Brushes.Red, gab * j + 61, 55, oFormat);
                e.Graphics.DrawString(ac[i],
                      Font,
                      Brushes.Blue, gab * j + 61, 75, oFormat);
            }
            // Totals are centred at 39 × 13 + 105 = 612, inside the right band.
            e.Graphics.DrawString(tt1,
                                  rFont,
                                  Brushes.Green, gab*13 + 105, 35, oFormat);
            e.Graphics.DrawString(tt2,
                                  rFont,
                                  Brushes.Red, gab * 13 + 105, 55, oFormat);
            e.Graphics.DrawString(tt3,
                                  rFont,
                                  Brushes.Blue, gab * 13 + 105, 75, oFormat);
            oFormat.Dispose();
            rFont.Dispose();
            base.OnPaint(e);
        }
        /// <summary>
        /// Shorter labels get a larger offset, so they start further right in the column: 53 for
        /// one character, 46 for two, and 40 otherwise.
        /// </summary>
        private int gab_subjname(int num)
        {
            if (num == 1) { return 53; }
            
            if (num == 2) { return 46; }
            if (num == 3) { return 40; }

            return 40;
        }
        //과목명 변경
        private string quarry_subj(char aa)
        {
            // Builds a WHERE fragment with single quotes doubled. '국' and '창' expand to fixed code
            // lists instead of a single match.
            string aaon = "asubj = '" + aa.ToString().Replace("'", "''") + "'";
            if (aa == '국')
            {
                aaon = "asubj in ('국', '듣', '읽', '쓰')";
            }
            else if (aa == '창')
            {
                aaon = "asubj in ('창', '자', '동', '봉', '진', '안')";
            }
            return aaon;
        }
        //첵크여부를 체크
        public void load_check1_2_3()
        {
            // Setting Checked fires the handlers, which load or clear each row. When stok is true,
            // the handlers also write the same value back to smm.ini.
            string aa = dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "sisu1");
            string ab = dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "sisu2");
            string ac = dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "sisu3");

            if (aa == "1") { checkBox1.Checked = true; } else { checkBox1.Checked = false; }
            if (ab == "1") { checkBox2.Checked = true; } else { checkBox2.Checked = false; }
            if (ac == "1") { checkBox3.Checked = true; } else { checkBox3.Checked = false; }
        }

        /// <summary>
        /// A checked box loads the green row from ffg. An unchecked box blanks that row.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            //체크 계산하기 
            if (checkBox1.Checked)
            {
                //계획시수 입력                
                load_data_1();
                if (stok)
                {
                    dravalio.schoolmaster.inicls.IniControl.setIni("smm.ini", "jugan", "sisu1", "1");
                }

            }
            else
            {
                //계획시수 소거
                set_sisu_clear1();
                if (stok)
                {
                    dravalio.schoolmaster.inicls.IniControl.setIni("smm.ini", "jugan", "sisu1", "0");
                }
            }
        }

        /// <summary>
        /// Loads the red row using the weekt key from smm.ini.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox2.Checked)
            {
                //실시시수 입력                
                load_data_2();                
                if (stok)
                {
                    dravalio.schoolmaster.inicls.IniControl.setIni("smm.ini", "jugan", "sisu2", "1");
                }
            }
            else
            {
                //실시시수 소거
                set_sisu_clear2();
                if (stok)
                {
                    dravalio.schoolmaster.inicls.IniControl.setIni("smm.ini", "jugan", "sisu2", "0");
                }
            }
        }

        /// <summary>
        /// Loads the blue row. This first looks up the week's wno.
        /// </summary>
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox3.Checked)
            {
                //누계시수 입력                
                load_data_3();
                if (stok)
                {
                    dravalio.schoolmaster.inicls.IniControl.setIni("smm.ini", "jugan", "sisu3", "1");
                }
            }
            else
            {
                //누계시수 소거
                set_sisu_clear3();
                if (stok)
                {
                    dravalio.schoolmaster.inicls.IniControl.setIni("smm.ini", "jugan", "sisu3", "0");
                }
            }
        }

        /// <summary>
        /// Refreshes only the red and blue rows. The green row is left untouched.
        /// </summary>
        public void reload_sisu()
        {
            load_data_2();
            load_data_3();
        }
        /// <summary>
        /// Conny must be open. The week key is still read from smm.ini.
        /// </summary>
        public void reload_sisu(OleDbConnection Conny)
        {
            load_data_2(Conny);
            load_data_3(Conny);
        }
        /// <summary>
        /// Opens and closes one connection for load_data_2 and another for load_data_3.
        /// </summary>
        public void reload_sisu(string aa)
        {
            load_data_2(aa);
            load_data_3(aa);
        }
        /// <summary>
        /// Runs both counts on the caller's connection, apart from the wno lookup inside
        /// load_data_3.
        /// </summary>
        public void reload_sisu(string aa, OleDbConnection Conny)
        {
            load_data_2(aa, Conny);
            load_data_3(aa, Conny);
        }

        private void weeksisu_comcs_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base class release
        /// the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The check boxes start hidden below the grid at y 95, so they are driven through check1
        /// to check3 or load_check1_2_3. The 641 × 114 size leaves room for the 639-wide frame
        /// drawn in OnPaint.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(236, 95);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(124, 16);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "계획시수 자동입력";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(373, 95);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(124, 16);
            this.checkBox2.TabIndex = 1;
            this.checkBox2.Text = "실시시수 자동입력";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.Visible = false;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(511, 95);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(124, 16);
            this.checkBox3.TabIndex = 2;
            this.checkBox3.Text = "누계시수 자동입력";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.Visible = false;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // weeksisu_comcs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBox3);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.checkBox1);
            this.Name = "weeksisu_comcs";
            this.Size = new System.Drawing.Size(641, 114);
            this.Load += new System.EventHandler(this.weeksisu_comcs_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
