/*
 * Builds per-class teaching plans for specialist subjects from Access databases and writes them
 * out either as an HWP markup document (by date or by week) or as rows in an Excel sheet. Each
 * exporter walks a list of "grade-class-subject" keys and, for each semester, reads the timetable
 * slots from year_table, the lesson sequence from sj1.mdb or sj2.mdb, and event rows from
 * sm_md.mdb. Slots, lessons and events are held in parallel lists that share one index per output
 * row. Events are spliced in at the position their ano value takes among the sort keys that
 * set_ano builds from the slots. The HML exporters then compute rowspans for runs of equal week
 * and unit values and substitute them, with the row data, into template fragments, while the Excel
 * exporters insert one sheet row per merged entry through OLE DB; button1_Click drives the
 * date-based HML export with a fixed key list.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data;
using System.Data.OleDb;
using System.Text;

using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.kju_zip_class;
using dravalio.schoolmaster.inicls;
using Form1_get = dravalio.schoolmaster.g_siilsu_get.Form1;

namespace dravalio.schoolmaster.hf_save_jundam {
    public partial class Form1 : Form {
        /// <summary>
        /// Relative Data Source, so the .mdb is resolved against the process working directory.
        /// This connection serves both time_table (the semester boundary values read once per
        /// export) and year_table (the per-period slots queried for every key and semester).
        /// </summary>
        string ConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
        /// <summary>
        /// sm_md.mdb connection, used for the event tables hangsasubj and hangsasubj_j, for the
        /// sm_md table that get_hangsa_week_yuil queries, and for the ypone and yptwo tables that
        /// the week-based export reads.
        /// </summary>
        string ConStr2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb";
        /// <summary>
        /// First-semester lesson database; each exporter opens it once and queries a table whose
        /// name is built from the key, such as "3영" in the HML exporters or "3영_1" in the Excel
        /// exporters.
        /// </summary>
        string ConStrsj1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
        /// <summary>
        /// Second-semester counterpart of ConStrsj1. It uses the same table naming and is queried
        /// only in the semester-2 branches.
        /// </summary>
        string ConStrsj2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";

        /// <summary>
        /// Designer constructor: creates the button and the two text boxes that button1_Click
        /// reads.
        /// </summary>
        public Form1() {
            InitializeComponent();
        }
        /// <summary>
        /// Skips InitializeComponent, so button1, textBox1 and textBox2 stay null on an instance
        /// built this way. Only the export methods, which do not touch the controls, can be called
        /// on it. The int argument only selects this overload.
        /// </summary>
        public Form1(int anyok){
            
        }

        /// <summary>
        /// Runs the date-based HML export on the UI thread for a fixed list of keys. The form is
        /// unresponsive until the document has been written and opened.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {
            // Shows the wait cursor for the duration of the synchronous export below.
            Cursor.Current = Cursors.WaitCursor;

            // Each entry must match a "jyear-jban-jsubj" row of jundam.mdb exactly, because the
            // exporter uses the entry's index in that list as the asubj value. It also splits on
            // '-' and takes the first character of the subject for the lesson table name.
            List<string> qq = new List<string>();
            qq.Add("3-1-영어");
            qq.Add("3-2-영어");
            qq.Add("3-3-영어");
            qq.Add("3-4-영어");
            qq.Add("3-5-영어");
            qq.Add("3-6-영어");

            // These two keys use class 1. Their subject text must still appear in jundam for
            // year_table rows to be found; otherwise IndexOf yields -1 and the query matches asubj
            // '-1'.
            qq.Add("1-1-바생");
            qq.Add("2-1-즐생");

            // int.Parse throws FormatException for a non-integer textBox2. Inside the exporter, 1
            // writes only semester 1, 2 writes only semester 2, and any other number (such as 0)
            // writes both semesters into one file.
            save_jindo_nal_hml_jundam(qq,int.Parse(textBox2.Text));
        }

        /// <summary>
        /// Probes whether the ACE 12.0 provider can open hdb22\excel.xlsx by opening and
        /// immediately closing a connection. It returns true only when both succeed; any exception,
        /// including a missing provider or a missing or locked file, yields false.
        /// save_jindo_excel_jundam calls this before it writes.
        /// </summary>
        public bool ace12ok() {
            try {
                string connStr = "";
                string connStr2 = "";

                connStr = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=hdb22\\excel.xlsx";
                // HDR=yes makes the provider treat the sheet's first row as column names instead
                // of data.
                connStr2 = ";Extended Properties=\"Excel 12.0 Xml;HDR=yes\"";

                OleDbConnection exlConn;
                exlConn = new OleDbConnection(connStr + connStr2);
                exlConn.Open();
                exlConn.Close();

            } catch {
                // Every failure maps to the same false, so a caller cannot tell an absent provider
                // from an absent probe file.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes one HWP markup file of teaching plans by date. For each key it reads semester-1
        /// slots, lessons and events and emits a table, then repeats for semester 2, following the
        /// hakgi rules described at button1_Click. Tables for different keys are separated by page
        /// breaks, and each semester-2 summary row adds that semester's slot count to the
        /// semester-1 count to give an annual total.
        /// </summary>
        public void save_jindo_nal_hml_jundam(List<string> hak_ban_subj, int hakgi) {
            // Built with the int constructor; every later ff call (templates, week labels, subject
            // names, text conversion) goes through this instance.
            Form1_get ff = new Form1_get(1);       
            List<string>[] bangsisu;

            //방역에 대한 시수 반영
            bool bangok = false;
            // When sett.ini [set] bangno is "1", week labels come from the bangsisu arrays instead
            // of raw week numbers: index 0 for semester 1 and index 1 for semester 2. Otherwise
            // bangsisu stays null and must not be indexed.
            if (IniControl.getIni(@".\sett.ini", "set", "bangno") == "1") {
                bangok = true;
                bangsisu = ff.conv_bangsisu();
            }else{
                bangsisu = null;
            }

            List<string> subj_list = new List<string>();
            // Builds the ordered key list whose positions become asubj values in year_table. The
            // order by clause matters, because a different ordering would shift every index and
            // select another subject's slots.
            OleDbConnection Conn123 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=jundam.mdb");
            Conn123.Open();
            OleDbCommand cmd123 = new OleDbCommand("Select jyear, jban, jsubj From jundam order by jyear, jban, jsubj", Conn123);
            OleDbDataReader rr123 = cmd123.ExecuteReader();
            while (rr123.Read()) {
                string aa = rr123[0].ToString() + "-" + rr123[1].ToString() + "-" + rr123[2].ToString();
                subj_list.Add(aa);
            }
            rr123.Close();
            Conn123.Close();

            // Parallel per-row lists: position i of time_week, time_dat, time_yil, time_dan,
            // time_hak, time_gwa, nn123 and tem123 describes output row i. Every insert or removal
            // must be applied to all of them to keep rows aligned. The 150 is only the initial
            // capacity.
            List<string> time_week = new List<string>(150);//주
            List<string> time_dat = new List<string>(150);
            List<string> time_yil = new List<string>(150);  //상관없음
            List<string> time_dan = new List<string>(150);
            List<string> time_hak = new List<string>(150); //학습내용
            List<string> time_gwa = new List<string>(150);
            List<string> nn123 = new List<string>(150);
            List<string> tem123 = new List<string>(150);
            List<int> set_ano123 = new List<int>(150);

            // hang_sub_yul and hang_sub_mok hold event names and contents, and the *123 lists
            // receive computed rowspans. hang_md, hang_conv_week and hang_conv_yil hold each
            // event's date key, week and weekday for splicing into the time_ lists.
            List<string> hang_sub_yul123 = new List<string>(150);
            List<string> hang_sub_mok123 = new List<string>(150);
            // Receives, per event, the index in the sorted key list at which that event is
            // inserted.
            List<int> count123 = new List<int>(20);
            List<string> hang_sub_yul = new List<string>(150);
            List<string> hang_sub_mok = new List<string>(150);
            List<int> hang_yul_set_ano = new List<int>(150);            
            List<string> hang_md = new List<string>(150);            
            List<string> hang_conv_week = new List<string>(150);
            List<string> hang_conv_yil = new List<string>(150);
            
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            string strSQL = "Select st2, stw From time_table order by u1";
            OleDbCommand cmd = new OleDbCommand(strSQL, Conn);
            OleDbDataReader ssr = cmd.ExecuteReader();
            // Reads two rows of time_table ordered by u1 and throws if there are fewer. st2 of the
            // first row becomes st2n, the mdno boundary between semester-1 and semester-2 events.
            // st2 and stw of the second row become firstweek (the ano boundary in year_table) and
            // stwn (the week offset for semester-2 labels).
            ssr.Read();
            int st2n = int.Parse(ssr[0].ToString());
            ssr.Read();
            int firstweek = int.Parse(ssr[0].ToString());
            int stwn = int.Parse(ssr[1].ToString());
            ssr.Close();

            bool set_st2week = true;
            // With st2week set to "1", stwn is lowered by one and semester-2 week labels are
            // renumbered from it. Example: stw 20 becomes 19, and a slot in week 21 is labelled 21
            // - 19 = 2, or reads bangsisu[1][1] when bangok is set. Without the setting the raw
            // week number is printed.
            if (IniControl.getIni(@".\sett.ini", "set", "st2week") != "1") {
                set_st2week = false;
            } else {
                stwn = stwn - 1;
            }                       


            //진도데베 연결            
            OleDbConnection Conn_sj1 = new OleDbConnection(ConStrsj1);
            // The lesson and event connections stay open across the whole key loop and are closed
            // together after it, so the per-key queries reuse them instead of reopening files.
            Conn_sj1.Open();

            OleDbConnection Conn_sj2 = new OleDbConnection(ConStrsj2);
            Conn_sj2.Open();

            OleDbConnection Conn3 = new OleDbConnection(ConStr2);
            Conn3.Open();

            //문자열 읽기

            string path = @".\prt_db\jindo_nal_jundam\sisucheck_pfdb_";
            // Template fragments for this layout: tablehead opens a table, row1 and row2 are the
            // first and subsequent data rows, cellweek1 and celldan1 are the week and unit cells
            // removed from rows covered by a rowspan, and row3 is the summary row.
            string tablehead = ff.get_fromfile(path + "2tablehead");
            string row1 = ff.get_fromfile(path + "3row1");
            string row2 = ff.get_fromfile(path + "3row2");            
            string cellweek1 = ff.get_fromfile(path + "cellweek2");
            string celldan1 = ff.get_fromfile(path + "celldan2");
            string row3 = ff.get_fromfile(path + "3row3");
            // sb accumulates the whole document, while sb2 holds one row at a time so that Replace
            // calls on it touch only that row; sb2 is emptied after each append.
            StringBuilder sb = new StringBuilder(1000000);
            StringBuilder sb2 = new StringBuilder(10000);
            // Closes the current table and opens a paragraph with PageBreak="true", so each
            // following table starts on a new page.
            string pageend = @"</TABLE><CHAR /></TEXT></P><P ColumnBreak=""false"" PageBreak=""true"" ParaShape=""1"" Style=""0""><TEXT CharShape=""1"">";
            string ayear = IniControl.getIni(@".\inis.ini", "ayear", "ayear");
            int allsisu = 0;            

            // The document preamble is appended first; it is the only content present when the
            // font and background placeholders are replaced below.
            sb.Append(ff.get_fromfile(path + "1pre"));

            // The gfont value is split on 'ロ' and needs at least six parts, or indexing qq[5]
            // throws. The parts are mapped to placeholders out of order (part 4 to font 1, part 0
            // to font 2, and so on), so that mapping must be kept if the ini layout changes.
            string[] qq = IniControl.getIni(@".\printhml.ini", "gyangsic", "gfont").Split('ロ');
            sb.Replace("レ폰트1", qq[4]);
            sb.Replace("レ폰트2", qq[0]);
            sb.Replace("レ폰트3", qq[3]);
            sb.Replace("レ폰트4", qq[2]);
            sb.Replace("レ폰트5", qq[1]);
            sb.Replace("レ배경색1", qq[5]);

            
            
            // Becomes true once any table has been written, so a page break is inserted only
            // between tables and never before the first one.
            bool first = false;

            // One pass per key; each pass can emit up to two tables, one per semester, depending
            // on hakgi.
            for (int hh = 0; hh < hak_ban_subj.Count; hh++) {
                // hb[0] is the grade, hb[1] the class and hb[2] the subject; a key with fewer than
                // two '-' separators throws when hb[2] is read.
                string[] hb = hak_ban_subj[hh].Split('-');

                //문자열 전처리
                string subj_yul = hb[2][0].ToString();
                // The key's first character, which is the grade digit for single-digit grades. For
                // "3-1-영어", subj_yul is "영" and aa becomes "3영", the name of the lesson table
                // queried in sj1.mdb and sj2.mdb.
                string subj_yul4 = hak_ban_subj[hh][0].ToString();
                string aa = subj_yul4 + subj_yul;
                // The key's position in subj_list, as text, is matched against year_table.asubj.
                // For a key in the fifth jundam row this is "4"; an unknown key gives "-1".
                string set_ano_s = subj_list.IndexOf(hak_ban_subj[hh]).ToString();
                // Header text for the table, for example "3학년 1반".
                string set_head = hb[0] + "학년 " + hb[1] + "반";                
                string subj = hb[2];
                // For grades 3 and 4, 과학 becomes 과학.실과 so that the event query below matches
                // either subject name; other subjects pass through unchanged.
                string subj2222 = conv_hangsubj(subj_yul4, subj);

                //html 읽어들이기
                time_week.Clear();
                // All per-row and event lists are reused across keys and semesters, so they are
                // emptied here before any new rows are read.
                time_dat.Clear();
                time_yil.Clear();
                time_dan.Clear();
                time_hak.Clear();
                time_gwa.Clear();
                nn123.Clear();
                tem123.Clear();
                set_ano123.Clear();

                hang_sub_yul123.Clear();
                hang_sub_mok123.Clear();
                count123.Clear();
                hang_sub_yul.Clear();
                hang_sub_mok.Clear();
                hang_yul_set_ano.Clear();
                hang_md.Clear();
                hang_conv_week.Clear();
                hang_conv_yil.Clear();

                // Reset so that the annual total in the semester-2 summary counts only this key's
                // semester-1 rows.
                allsisu = 0;
                
                // Semester-1 slots: ano below firstweek, asubj equal to the key index, and ailsu 1
                // or 5, in ano order. Each slot adds a blank tem123 entry and a sort key from
                // set_ano(adate, achasi).
                OleDbCommand cmd11 = new OleDbCommand("Select " + "aweekt" + ", " + "adate" + ", " + "aday" + ", " + "ailsu" + ", " + "achasi" + ", " + "ano From " + "year_table" + " where ano < " + firstweek.ToString() + " and " + "asubj" + " = '" + set_ano_s + "' and " + "ailsu" + " in ( '1', '5') order by ano", Conn);
                OleDbDataReader rr11 = cmd11.ExecuteReader();
                while (rr11.Read()) {
                    time_week.Add(rr11[0].ToString());
                    time_dat.Add(rr11[1].ToString());
                    time_yil.Add(rr11[2].ToString());
                    tem123.Add("");
                    // Example: adate "3.5" and achasi "2" give the key 3052, which orders this
                    // slot among the event ano values merged below.
                    set_ano123.Add(set_ano(rr11[1].ToString(), rr11[4].ToString()));
                }
                rr11.Close();

                //학습내용 배우기
                if (time_dat.Count!= 0) {
                    // Lesson rows in sno order from the table named by aa. time_gwa holds
                    // "scs/sct", for example "2/5", and nn123 holds sgs. There is one lesson per
                    // row, consumed in order against the slots.
                    cmd11 = new OleDbCommand("Select sdan, ssub, scs, sct, sgs From " + aa + " order by sno", Conn_sj1);
                    rr11 = cmd11.ExecuteReader();
                    while (rr11.Read()) {
                        time_hak.Add(rr11[1].ToString());
                        time_gwa.Add(rr11[2].ToString() + "/" + rr11[3].ToString());
                        time_dan.Add(rr11[0].ToString());
                        nn123.Add(rr11[4].ToString());
                    }
                    rr11.Close();

                    //한사 학습내용 배우기  /////////////////////////////////

                    if (subj2222.Length < 3) {
                        // A subject shorter than three characters gives one LIKE pattern; a longer
                        // one is split on '.' and needs two parts, as conv_hangsubj produces for
                        // 과학.실과. mdno < st2n restricts the query to semester-1 events.
                        cmd11 = new OleDbCommand("Select ahname, ahsubjcon, ano, ahmd From hangsasubj where (ahsubj like ?) and (huyear like ?) and (mdno < " + st2n + ") order by ano", Conn3);
                        cmd11.Parameters.AddWithValue("?", "%" + subj2222 + "%");
                    } else {
                        string[] subja = subj2222.Split('.');
                        cmd11 = new OleDbCommand("Select ahname, ahsubjcon, ano, ahmd From hangsasubj where (ahsubj like ? or ahsubj like ?) and (huyear like ?) and (mdno < " + st2n + ") order by ano", Conn3);
                        cmd11.Parameters.AddWithValue("?", "%" + subja[0] + "%");
                        cmd11.Parameters.AddWithValue("?", "%" + subja[1] + "%");
                    }
                    // OLE DB binds '?' parameters by position, so the grade pattern for huyear has
                    // to be added after the subject patterns to match the SQL text.
                    cmd11.Parameters.AddWithValue("?", "%" + subj_yul4 + "%");
                    
                    rr11 = cmd11.ExecuteReader();
                    // Each event's ano goes into both hang_yul_set_ano and set_ano123, so events
                    // and slots share one sort order; event ano values are compared directly with
                    // the keys set_ano builds.
                    while (rr11.Read()) {
                        hang_sub_yul.Add(rr11[0].ToString());
                        hang_sub_mok.Add(rr11[1].ToString());
                        hang_yul_set_ano.Add(rr11.GetInt32(2));
                        set_ano123.Add(rr11.GetInt32(2));
                        // Looks up the event's week and weekday by its ahmd value; the result
                        // becomes the event row's week and weekday columns.
                        string[] qqd = get_hangsa_week_yuil(rr11[3].ToString(),Conn3);     
                        hang_md.Add(rr11[3].ToString());
                        hang_conv_week.Add(qqd[0]);
                        hang_conv_yil.Add(qqd[1]);
                    }
                    rr11.Close();
               
                    //들어갈 view 넣기                    
                    int first_check = time_dan.Count - time_dat.Count;
                    // A negative value means there are fewer lessons than slots. Filler "term
                    // review" rows are then appended so every slot has content. Example: 30 slots
                    // and 28 lessons add 2 filler rows.
                    if (first_check < 0) {
                        first_check = -1 * first_check;
                        for (int i = 0; i < first_check; i++) {
                            hang_sub_mok123.Add("1");
                            time_dan.Add("학기말 총정리");
                            time_hak.Add("한 학기 동안 배운 내용 총정리하기");
                            time_gwa.Add("1/1");
                            nn123.Add("");
                            tem123.Add("");
                        }
                    }

                    // After sorting, IndexOf gives each event its position in the merged timeline.
                    // Example: slot keys 3052 and 3061 with event ano 3055 sort as [3052, 3055,
                    // 3061], so the event goes to index 1. A tie returns the first equal key, and
                    // events are processed in ano order, so earlier insertions keep later indices
                    // correct.
                    set_ano123.Sort();
                    for (int i = 0; i < hang_yul_set_ano.Count; i++) {                        
                        count123.Add(set_ano123.IndexOf(hang_yul_set_ano[i]));
                    }

                    // Splices each event row into every per-row list at its computed index, with
                    // "1/1" periods, "∙" for the page column and "◈" plus the name in the note
                    // column.
                    int uu2 = 0;
                    foreach (int q123 in count123) {
                        // If any Insert throws, the remaining Inserts for that event are skipped
                        // and the loop moves on to the next event.
                        try {
                            time_dan.Insert(q123, hang_sub_yul[uu2]);
                            time_hak.Insert(q123, hang_sub_mok[uu2]);
                            time_gwa.Insert(q123, "1/1");
                            nn123.Insert(q123, "∙");
                            tem123.Insert(q123, "◈" + hang_sub_yul[uu2]);
                            time_week.Insert(q123, hang_conv_week[uu2]);
                            time_dat.Insert(q123, hang_md[uu2]);
                            time_yil.Insert(q123, hang_conv_yil[uu2]);
                        } catch { }
                        uu2++;
                    }
                    // After the merge, time_dan can be longer than time_dat when lessons outnumber
                    // slots; the extra unit entries are removed so both end at the slot count.
                    // Example: 35 lessons, 30 slots and 2 events give 37 against 32, so 5 entries
                    // are removed. The other lesson lists keep their tails, but rows are read only
                    // up to time_dat.Count.
                    first_check = time_dan.Count - time_dat.Count;
                    if (first_check > 0) {
                        //이 부분은 앞에서 필클 추가한 부분의 제거이다.
                        time_dan.RemoveRange(time_dat.Count, first_check);
                    }

                    //날짜 번호르 만들기
                    uu2 = 1;
                    // "レ" is a sentinel meaning no week has been seen yet. Walking backwards,
                    // every row inside a run of equal weeks gets "0" and the run's first row gets
                    // the run length. Example: weeks [5,5,5,6] yield [1,0,0,3] before Reverse and
                    // [3,0,0,1] after it, so row 0 spans three rows. An empty list adds nothing.
                    string aaa = "レ";
                    for (int i = time_week.Count - 1; i >= 0; i--) {
                        if (aaa != "レ") {
                            if (time_week[i] == aaa) {
                                hang_sub_yul123.Add("0");
                                uu2++;
                            } else {
                                hang_sub_yul123.Add(uu2.ToString());
                                uu2 = 1;
                                aaa = time_week[i];
                            }
                        } else {
                            aaa = time_week[i];
                        }
                    }
                    if (aaa != "レ") {
                        hang_sub_yul123.Add(uu2.ToString());
                    }
                    hang_sub_yul123.Reverse();

                    uu2 = 1;
                    aaa = "レ";
                    // Same run-length pass over the unit column, giving the rowspan for the unit
                    // cell of each row.
                    for (int i = time_dan.Count - 1; i >= 0; i--) {
                        if (aaa != "レ") {
                            if (time_dan[i] == aaa) {
                                hang_sub_mok123.Add("0");
                                uu2++;
                            } else {
                                hang_sub_mok123.Add(uu2.ToString());
                                uu2 = 1;
                                aaa = time_dan[i];
                            }
                        } else {
                            aaa = time_dan[i];
                        }
                    }
                    if (aaa != "レ") {
                        hang_sub_mok123.Add(uu2.ToString());
                    }
                    // The filler "1" entries added before the pass end up after the computed spans
                    // once the list is reversed.
                    hang_sub_mok123.Reverse();

                    // Runs only when time_dan is still shorter than time_dat after the merge; it
                    // pads the lesson lists so that rows up to time_dat.Count can be indexed.
                    if (first_check < 0) {
                        first_check = -1 * first_check;
                        for (int i = 0; i < first_check; i++) {
                            hang_sub_mok123.Add("1");
                            time_dan.Add("학기말 총정리");
                            time_hak.Add("한 학기 동안 배운 내용 총정리하기");
                            time_gwa.Add("1/1");
                            nn123.Add("");
                            tem123.Add("");
                        }
                    }

                    //한 페이지 분량 지정하기
                    int just = 1;
                    // just is the smallest i with i * 38 greater than the row count, that is the
                    // number of 38-row chunks. Example: 80 rows give 3, since 114 > 80. With 1862
                    // or more rows the loop ends without a match and just stays 1.
                    for (int i = 1; i < 50; i++) {
                        if (i * 38 > time_dat.Count) {
                            just = i;
                            break;
                        }
                    }
                    int a1 = 0;
                    // Fixed total that is divided below to give the per-row height value written
                    // into the レ높 placeholders.
                    a1 = 68742;

                    // Example: 80 rows give alljust = 81 / 3 = 27, and 81 % 3 is 0, so alljust2
                    // stays 0 and zero is 68742 / 28 = 2455. With 30 rows, just is 1 and zero is
                    // 68742 / 32 = 2148.
                    int alljust = (time_dat.Count+1) / just; //전체 테이블 개수
                    int alljust2 = 0; //합치기할 테이블 유무
                    if (just > 1) {
                        if ((time_dat.Count+1) % just > 0) {
                            alljust2 = 1;
                        }
                    }
                    int zero99 = a1 / (alljust + 1 + alljust2);
                    string zero = zero99.ToString();

                    // The semester-1 table is written for every hakgi except 2. Its data is still
                    // read above in that case, because the semester-2 summary needs its count.
                    if (hakgi != 2) {
                        // A page break goes before every table except the document's first, using
                        // first to detect whether anything has been written yet.
                        if (hh != 0) { //편제가 바뀌면
                            if (first) {
                                sb.Append(pageend);
                            }
                        }
                        first = true;
                        

                        // tablehead is appended straight to sb and its placeholders are replaced
                        // across all of sb. This works because earlier tables' placeholders were
                        // already filled.
                        sb.Append(tablehead);
                        sb.Replace("レ교과지도계획", ff.conv_subjfullname(subj_yul) + "과 교육과정 연간지도계획");
                        sb.Replace("レ학년", ayear + "학년도 1학기");
                        sb.Replace("レ학교", set_head);
                        sb.Replace("レ높", zero);

                        // tempp starts at 2 and increases once per data row, and its value is
                        // written into each row's レ로에 placeholder. With 30 rows the data rows get
                        // 3 to 32, the summary row gets 33, and レ로카운트 becomes 34.
                        int tempp = 2; ;
                        for (int i = 0; i < time_dat.Count; i++) {
                            tempp += 1;
                            if (i != 0) {
                                sb2.Append(row2);
                            } else {
                                sb2.Append(row1);
                            }

                            // Span "0" marks a row covered by the week cell of an earlier row, so
                            // the cellweek1 fragment is removed from this row's markup. Otherwise
                            // the run length fills the rowspan placeholder.
                            if (hang_sub_yul123[i] == "0") {
                                sb2.Replace(cellweek1, "");
                            } else {
                                sb2.Replace("レ로스팬주", hang_sub_yul123[i]);
                            }
                            if (hang_sub_mok123[i] == "0") {
                                sb2.Replace(celldan1, "");
                            } else {
                                sb2.Replace("レ로스팬단", hang_sub_mok123[i]);
                            }

                            //스팬이 0인 부분 다시 제거하기
                            sb2.Replace("レ로스팬단", "1");
                            // Any span placeholder still left in the row becomes 1, so no marker
                            // text reaches the output.
                            sb2.Replace("レ로스팬주", "1");

                            // With bangok, the label is bangsisu[0] at index week - 1, so week 1
                            // reads element 0. Event rows carry the week from sm_md, which also
                            // has to parse as an integer here.
                            if (bangok) {
                                sb2.Replace("주1", bangsisu[0][int.Parse(time_week[i]) - 1]);
                            } else {
                                sb2.Replace("주1", time_week[i]);
                            }
                            // These two placeholders have no "レ" prefix, so Replace changes every
                            // occurrence of those characters in the row markup.
                            sb2.Replace("날", time_dat[i]);
                            sb2.Replace("요", time_yil[i]);
                            // Text columns are passed through ff.get_text before substitution; the
                            // period and date columns are inserted as read.
                            sb2.Replace("レ단", ff.get_text(time_dan[i]));
                            sb2.Replace("レ학", ff.get_text(time_hak[i]));
                            sb2.Replace("レ과", time_gwa[i]);
                            sb2.Replace("レ쪽", ff.get_text(nn123[i]));
                            sb2.Replace("レ템", ff.get_text(tem123[i]));
                            sb2.Replace("レ높", zero);
                            sb2.Replace("レ로에", tempp.ToString());
                            sb.Append(sb2);
                            sb2.Remove(0, sb2.Length);
                        }

                        // The summary row takes the next number after the last data row and
                        // reports the row count, including events, as the semester-1 hour total.
                        tempp += 1;
                        sb2.Append(row3);
                        // Kept in allsisu so that a semester-2 table for the same key can add it
                        // to the annual total.
                        allsisu = time_dat.Count;
                        sb2.Replace("レ템", "▶ 1학기 총 시수: " + allsisu + "시간");
                        sb2.Replace("レ높", zero);
                        sb2.Replace("レ로에", tempp.ToString());
                        sb.Append(sb2);
                        sb2.Remove(0, sb2.Length);
                        int rrr = tempp + 1;
                        // Replaced across all of sb: the row count is one past the summary row
                        // number, and the end row is the summary row number.
                        sb.Replace("レ로카운트", rrr.ToString());
                        sb.Replace("レ엔드로", tempp.ToString());
                    }
                }               
                //2학기
                if (hakgi == 2) {
                    // With hakgi 2 no semester-1 table was written, but the rows read above still
                    // supply the semester-1 count for the annual total.
                    allsisu = time_dat.Count;
                } else if (hakgi == 1) {
                    // hakgi 1 stops after semester 1 and moves on to the next key.
                    continue;
                }
                // Clears every list before the semester-2 slots are read, so no semester-1 rows
                // remain.
                time_week.Clear();
                time_dat.Clear();
                time_yil.Clear();
                time_dan.Clear();
                time_hak.Clear();
                time_gwa.Clear();
                nn123.Clear();
                tem123.Clear();
                set_ano123.Clear();

                hang_sub_yul123.Clear();
                hang_sub_mok123.Clear();
                count123.Clear();
                hang_sub_yul.Clear();
                hang_sub_mok.Clear();
                hang_yul_set_ano.Clear();
                hang_md.Clear();
                hang_conv_week.Clear();
                hang_conv_yil.Clear();
                


                // Semester-2 slots use ano >= firstweek, which is the complement of the semester-1
                // query; no ano column is selected here.
                cmd11 = new OleDbCommand("Select " + "aweekt" + ", " + "adate" + ", " + "aday" + ", " + "ailsu" + ", " + "achasi" + " From " + "year_table" + " where ano >= " + firstweek.ToString() + " and " + "asubj" + " = '" + set_ano_s + "' and " + "ailsu" + " in ( '1', '5') order by ano", Conn);
                rr11 = cmd11.ExecuteReader();
                while (rr11.Read()) {
                    time_week.Add(rr11[0].ToString());
                    time_dat.Add(rr11[1].ToString());
                    time_yil.Add(rr11[2].ToString());
                    tem123.Add("");
                    set_ano123.Add(set_ano(rr11[1].ToString(), rr11[4].ToString()));
                }
                rr11.Close();
                //학습내용 배우기
                if (time_dat.Count != 0) {
                    // The same table name, aa, is read from sj2.mdb for the semester-2 lessons.
                    cmd11 = new OleDbCommand("Select sdan, ssub, scs, sct, sgs From " + aa + " order by sno", Conn_sj2);
                    rr11 = cmd11.ExecuteReader();
                    while (rr11.Read()) {
                        time_hak.Add(rr11[1].ToString());
                        time_gwa.Add(rr11[2].ToString() + "/" + rr11[3].ToString());
                        time_dan.Add(rr11[0].ToString());
                        nn123.Add(rr11[4].ToString());
                    }
                    rr11.Close();

                    //한사 학습내용 배우기  /////////////////////////////////
                    
                    if (subj2222.Length < 3) {
                        // Same pattern logic as for semester 1, but mdno >= st2n selects only
                        // events from the second part of the year.
                        cmd11 = new OleDbCommand("Select ahname, ahsubjcon, ano, ahmd From hangsasubj where (ahsubj like ?) and (huyear like ?) and (mdno >= " + st2n + ") order by ano", Conn3);
                        cmd11.Parameters.AddWithValue("?", "%" + subj2222 + "%");
                    } else {
                        string[] subja = subj2222.Split('.');
                        cmd11 = new OleDbCommand("Select ahname, ahsubjcon, ano, ahmd From hangsasubj where (ahsubj like ? or ahsubj like ?) and (huyear like ?) and (mdno >= " + st2n + ") order by ano", Conn3);
                        cmd11.Parameters.AddWithValue("?", "%" + subja[0] + "%");
                        cmd11.Parameters.AddWithValue("?", "%" + subja[1] + "%");
                    }
                    cmd11.Parameters.AddWithValue("?", "%" + subj_yul4 + "%");

                    rr11 = cmd11.ExecuteReader();
                    while (rr11.Read()) {
                        hang_sub_yul.Add(rr11[0].ToString());
                        hang_sub_mok.Add(rr11[1].ToString());
                        hang_yul_set_ano.Add(rr11.GetInt32(2));
                        set_ano123.Add(rr11.GetInt32(2));
                        string[] qqd = get_hangsa_week_yuil(rr11[3].ToString(), Conn3);
                        hang_md.Add(rr11[3].ToString());
                        hang_conv_week.Add(qqd[0]);
                        hang_conv_yil.Add(qqd[1]);
                    }
                    rr11.Close();

                    //들어갈 view 넣기                    
                    int first_check = time_dan.Count - time_dat.Count;
                    // Pads missing lessons with filler rows, as for semester 1.
                    if (first_check < 0) {
                        first_check = -1 * first_check;
                        for (int i = 0; i < first_check; i++) {
                            hang_sub_mok123.Add("1");
                            time_dan.Add("학기말 총정리");
                            time_hak.Add("한 학기 동안 배운 내용 총정리하기");
                            time_gwa.Add("1/1");
                            nn123.Add("");
                            tem123.Add("");
                        }
                    }

                    // Merge order for semester 2, using the same key comparison as the semester-1
                    // merge.
                    set_ano123.Sort();
                    for (int i = 0; i < hang_yul_set_ano.Count; i++) {
                        count123.Add(set_ano123.IndexOf(hang_yul_set_ano[i]));
                    }

                    int uu2 = 0;
                    foreach (int q in count123) {
                        try {
                            time_dan.Insert(q, hang_sub_yul[uu2]);
                            time_hak.Insert(q, hang_sub_mok[uu2]);
                            time_gwa.Insert(q, "1/1");
                            nn123.Insert(q, "∙");
                            tem123.Insert(q, "◈" + hang_sub_yul[uu2]);
                            time_week.Insert(q, hang_conv_week[uu2]);
                            time_dat.Insert(q, hang_md[uu2]);
                            time_yil.Insert(q, hang_conv_yil[uu2]);
                        } catch { }
                        uu2++;
                    }
                    

                    // Trims surplus unit entries beyond the slot count, as for semester 1.
                    first_check = time_dan.Count - time_dat.Count;
                    if (first_check > 0) {
                        //이 부분은 앞에서 필클 추가한 부분의 제거이다.
                        time_dan.RemoveRange(time_dat.Count, first_check);
                    }

                    //날짜 번호르 만들기
                    uu2 = 1;
                    // Week rowspan pass for semester 2; the result is read as hang_sub_yul123[i]
                    // for each row below.
                    string aaa = "レ";
                    for (int i = time_week.Count - 1; i >= 0; i--) {
                        if (aaa != "レ") {
                            if (time_week[i] == aaa) {
                                hang_sub_yul123.Add("0");
                                uu2++;
                            } else {
                                hang_sub_yul123.Add(uu2.ToString());
                                uu2 = 1;
                                aaa = time_week[i];
                            }
                        } else {
                            aaa = time_week[i];
                        }
                    }
                    if (aaa != "レ") {
                        hang_sub_yul123.Add(uu2.ToString());
                    }
                    hang_sub_yul123.Reverse();
                    
                    uu2 = 1;
                    aaa = "レ";
                    for (int i = time_dan.Count - 1; i >=0; i--) {
                        if (aaa!="レ") {
                            if (time_dan[i] == aaa) {
                                hang_sub_mok123.Add("0");
                                uu2++;
                            } else {
                                hang_sub_mok123.Add(uu2.ToString());
                                uu2 = 1;
                                aaa = time_dan[i];
                            }
                        } else {
                            aaa = time_dan[i];
                        }
                    }
                    if (aaa != "レ") {
                        hang_sub_mok123.Add(uu2.ToString());
                    }
                    hang_sub_mok123.Reverse();
                    
                    if (first_check < 0) {
                        first_check = -1 * first_check;
                        for (int i = 0; i < first_check; i++) {
                            hang_sub_mok123.Add("1");
                            time_dan.Add("학기말 총정리");
                            time_hak.Add("한 학기 동안 배운 내용 총정리하기");
                            time_gwa.Add("1/1");
                            nn123.Add("");
                            tem123.Add("");
                        }
                    }

                    //한 페이지 분량 지정하기
                    int just = 1;
                    // Chunk count and row height for semester 2, computed as in the semester-1
                    // example.
                    for (int i = 1; i < 50; i++) {
                        if (i * 38 > time_dat.Count) {
                            just = i;
                            break;
                        }
                    }
                    int a1 = 0;
                    a1 = 68742;

                    int alljust = (time_dat.Count+1) / just; //전체 테이블 개수
                    int alljust2 = 0; //합치기할 테이블 유무
                    if (just > 1) {
                        if ((time_dat.Count+1) % just > 0) {
                            alljust2 = 1;
                        }
                    }
                    int zero99 = a1 / (alljust + 1 + alljust2);
                    string zero = zero99.ToString();

                    // With hakgi 0 or 1 a semester-1 table may precede this one, so a break is
                    // added whenever something has been written. With hakgi 2 only keys after the
                    // first get a break, because hh 0 writes the document's first table.
                    if (hh != 0 || hakgi == 0 || hakgi == 1) {                                               
                        if (first) {
                            sb.Append(pageend);
                        }
                    }
                    first = true;
                    

                    // The header goes through sb2 here, so its Replace calls touch only this
                    // header and not the rest of the document.
                    sb2.Append(tablehead);
                    sb2.Replace("レ교과지도계획", ff.conv_subjfullname(subj_yul) + "과 교육과정 연간지도계획");
                    sb2.Replace("レ학년", ayear + "학년도 2학기");
                    sb2.Replace("レ학교", set_head);
                    sb2.Replace("レ높", zero);
                    sb.Append(sb2);
                    sb2.Remove(0, sb2.Length);

                    // Row numbering restarts at 3 for this table, as in semester 1.
                    int tempp = 2;
                    for (int i = 0; i < time_dat.Count; i++) {
                        tempp += 1;
                        if (i != 0) {
                            sb2.Append(row2);
                        } else {
                            sb2.Append(row1);
                        }
                        if (hang_sub_yul123[i] == "0") {
                            sb2.Replace(cellweek1, "");
                        } else {
                            sb2.Replace("レ로스팬주", hang_sub_yul123[i]);
                        }
                        if (hang_sub_mok123[i] == "0") {
                            sb2.Replace(celldan1, "");
                        } else {
                            sb2.Replace("レ로스팬단", hang_sub_mok123[i]);
                        }

                        //스팬이 0인 부분 다시 제거하기
                        sb2.Replace("レ로스팬단", "1");
                        sb2.Replace("レ로스팬주", "1");
                        // Renumbered week labels: without bangok the label is week - stwn; with
                        // bangok the index into bangsisu[1] is week - stwn - 1. Example with stwn
                        // 19: week 21 prints 2, or bangsisu[1][1].
                        if (set_st2week) {
                            if (bangok) {
                                int qqqq = int.Parse(time_week[i]) - stwn - 1;
                                sb2.Replace("주1", bangsisu[1][qqqq]);
                            } else {
                                int qqqq = int.Parse(time_week[i]) - stwn;
                                sb2.Replace("주1", qqqq.ToString());
                            }
                        } else {
                            sb2.Replace("주1", time_week[i]);
                        }

                        sb2.Replace("날", time_dat[i]);
                        sb2.Replace("요", time_yil[i]);
                        sb2.Replace("レ단", ff.get_text(time_dan[i]));
                        sb2.Replace("レ학", ff.get_text(time_hak[i]));
                        sb2.Replace("レ과", time_gwa[i]);
                        sb2.Replace("レ쪽", ff.get_text(nn123[i]));
                        sb2.Replace("レ템", ff.get_text(tem123[i]));
                        sb2.Replace("レ높", zero);
                        sb2.Replace("レ로에", tempp.ToString());
                        sb.Append(sb2);
                        sb2.Remove(0, sb2.Length);
                    }
                    tempp += 1;
                    sb2.Append(row3);
                    // Annual total = semester-1 count (allsisu) plus this semester's row count.
                    // Example: 34 + 30 prints 64.
                    int all_row = allsisu + time_dat.Count;
                    sb2.Replace("レ템", "▶ 2학기 총 시수: " + time_dat.Count + "시간" + "    ▶ 연간 총 시수: " + all_row + "시간");
                    sb2.Replace("レ높", zero);
                    sb2.Replace("レ로에", tempp.ToString());
                    sb.Append(sb2);
                    sb2.Remove(0, sb2.Length);
                    int rrr = tempp + 1;
                    sb.Replace("レ로카운트", rrr.ToString());
                    sb.Replace("レ엔드로", tempp.ToString());
                }
            }

            // The connections are closed only after every key has been processed.
            Conn.Close();
            Conn3.Close();
            Conn_sj1.Close();
            Conn_sj2.Close();
            // The document tail template closes the markup after the last table.
            sb.Append(ff.get_fromfile(path + "5tail"));            

            // File name suffix: "1학기", "2학기", or "1_2학기" when hakgi is 0. Any other value, such as
            // 3, still writes both semesters but names the file "3학기".
            string hakgis = hakgi.ToString() + "학기";
            if (hakgi == 0) {
                hakgis = "1_2학기";
            }
            // StreamWriter writes UTF-8 and overwrites an existing file; the .\hwp folder must
            // already exist. Process.Start then opens the file with the program associated with
            // .hwp.
            StreamWriter sw = new StreamWriter(@".\hwp\전담교과지도계획_" + hakgis + ".hwp");
            sw.Write(sb);
            sw.Close();
            Process.Start(@".\hwp\전담교과지도계획_" + hakgis + ".hwp");
        }

        /// <summary>
        /// Week-based variant of save_jindo_nal_hml_jundam with the same reading, merging and hakgi
        /// rules. It differs in its template folder, an extra period cell (cellgigan1) that shares
        /// the week's rowspan, a レ날 column filled from ypone or yptwo by week number, and
        /// placeholders レ주 and レ날 instead of 주1, 날 and 요.
        /// </summary>
        public void save_jindo_week_hml_jundam(List<string> hak_ban_subj, int hakgi) {
            // Supplies the templates, bangsisu labels, subject names and text conversion for this
            // export.
            Form1_get ff = new Form1_get(1);
            List<string>[] bangsisu;

            //방역에 대한 시수 반영
            bool bangok = false;
            // The bangsisu rule matches the date variant: index 0 for semester 1 and index 1 for
            // semester 2, and it is null when the setting is off.
            if (IniControl.getIni(@".\sett.ini", "set", "bangno") == "1") {
                bangok = true;
                bangsisu = ff.conv_bangsisu();
            } else {
                bangsisu = null;
            }

            List<string> subj_list = new List<string>();
            // Key positions from jundam.mdb become asubj values; the list must be ordered exactly
            // as in the date variant.
            OleDbConnection Conn123 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=jundam.mdb");
            Conn123.Open();
            OleDbCommand cmd123 = new OleDbCommand("Select jyear, jban, jsubj From jundam order by jyear, jban, jsubj", Conn123);
            OleDbDataReader rr123 = cmd123.ExecuteReader();
            while (rr123.Read()) {
                string aa = rr123[0].ToString() + "-" + rr123[1].ToString() + "-" + rr123[2].ToString();
                subj_list.Add(aa);
            }
            rr123.Close();
            Conn123.Close();

            List<string> time_week = new List<string>(150);//주
            List<string> time_dat = new List<string>(150);
            List<string> time_yil = new List<string>(150);  //상관없음
            List<string> time_dan = new List<string>(150);
            List<string> time_hak = new List<string>(150); //학습내용
            List<string> time_gwa = new List<string>(150);
            // pi123 holds the value read from ypone or yptwo for each row's week; it is filled
            // after the merge, so it follows the merged row order.
            List<string> pi123 = new List<string>(150);
            List<string> nn123 = new List<string>(150);
            List<string> tem123 = new List<string>(150);
            List<int> set_ano123 = new List<int>(150);

            List<string> hang_sub_yul123 = new List<string>(150);
            List<string> hang_sub_mok123 = new List<string>(150);
            List<int> count123 = new List<int>(20);
            List<string> hang_sub_yul = new List<string>(150);
            List<string> hang_sub_mok = new List<string>(150);
            List<int> hang_yul_set_ano = new List<int>(150);
            List<string> hang_md = new List<string>(150);
            List<string> hang_conv_week = new List<string>(150);
            List<string> hang_conv_yil = new List<string>(150);

            // The same two-row time_table read as in the date variant; fewer than two rows throws.
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            string strSQL = "Select st2, stw From time_table order by u1";
            OleDbCommand cmd = new OleDbCommand(strSQL, Conn);
            OleDbDataReader ssr = cmd.ExecuteReader();
            ssr.Read();
            int st2n = int.Parse(ssr[0].ToString());
            ssr.Read();
            int firstweek = int.Parse(ssr[0].ToString());
            int stwn = int.Parse(ssr[1].ToString());
            ssr.Close();

            bool set_st2week = true;
            // Same st2week renumbering of semester-2 labels through stwn.
            if (IniControl.getIni(@".\sett.ini", "set", "st2week") != "1") {
                set_st2week = false;
            } else {
                stwn = stwn - 1;
            }



            //진도데베 연결            
            OleDbConnection Conn_sj1 = new OleDbConnection(ConStrsj1);
            Conn_sj1.Open();

            OleDbConnection Conn_sj2 = new OleDbConnection(ConStrsj2);
            Conn_sj2.Open();

            OleDbConnection Conn3 = new OleDbConnection(ConStr2);
            Conn3.Open();

            //문자열 읽기

            string path = @".\prt_db\sisucheck\jindo_week\sisucheck_pfdb_";
            // Templates come from the jindo_week folder. cellgigan1 is the period cell that is
            // removed together with the week cell on covered rows.
            string tablehead = ff.get_fromfile(path + "2tablehead");
            string row1 = ff.get_fromfile(path + "3row1");
            string row2 = ff.get_fromfile(path + "3row2");
            string cellweek1 = ff.get_fromfile(path + "cellweek2");
            string cellgigan1 = ff.get_fromfile(path + "cellgigan2");
            string celldan1 = ff.get_fromfile(path + "celldan2");
            string row3 = ff.get_fromfile(path + "3row3");
            StringBuilder sb = new StringBuilder(1000000);
            StringBuilder sb2 = new StringBuilder(10000);
            string pageend = @"</TABLE><CHAR /></TEXT></P><P ColumnBreak=""false"" PageBreak=""true"" ParaShape=""1"" Style=""0""><TEXT CharShape=""1"">";
            string ayear = IniControl.getIni(@".\inis.ini", "ayear", "ayear");
            int allsisu = 0;

            sb.Append(ff.get_fromfile(path + "1pre"));

            // The same six-part font and background mapping as in the date variant; fewer than six
            // parts throws.
            string[] qq = IniControl.getIni(@".\printhml.ini", "gyangsic", "gfont").Split('ロ');
            sb.Replace("レ폰트1", qq[4]);
            sb.Replace("レ폰트2", qq[0]);
            sb.Replace("レ폰트3", qq[3]);
            sb.Replace("レ폰트4", qq[2]);
            sb.Replace("レ폰트5", qq[1]);
            sb.Replace("レ배경색1", qq[5]);



            bool first = false;

            // For each key, up to two tables are written, separated from earlier tables by page
            // breaks.
            for (int hh = 0; hh < hak_ban_subj.Count; hh++) {
                string[] hb = hak_ban_subj[hh].Split('-');

                //문자열 전처리
                string subj_yul = hb[2][0].ToString();
                string subj_yul4 = hak_ban_subj[hh][0].ToString();
                // Lesson table name, grade character plus first subject character, such as "3영".
                string aa = subj_yul4 + subj_yul;
                string set_ano_s = subj_list.IndexOf(hak_ban_subj[hh]).ToString();
                string set_head = hb[0] + "학년 " + hb[1] + "반";
                string subj = hb[2];
                string subj2222 = conv_hangsubj(subj_yul4, subj);

                //html 읽어들이기
                time_week.Clear();
                time_dat.Clear();
                time_yil.Clear();
                time_dan.Clear();
                time_hak.Clear();
                time_gwa.Clear();
                pi123.Clear();
                nn123.Clear();
                tem123.Clear();
                set_ano123.Clear();

                hang_sub_yul123.Clear();
                hang_sub_mok123.Clear();
                count123.Clear();
                hang_sub_yul.Clear();
                hang_sub_mok.Clear();
                hang_yul_set_ano.Clear();
                hang_md.Clear();
                hang_conv_week.Clear();
                hang_conv_yil.Clear();

                allsisu = 0;

                // Semester-1 slots: ano below firstweek, asubj equal to the key index, ailsu 1 or
                // 5.
                OleDbCommand cmd11 = new OleDbCommand("Select " + "aweekt" + ", " + "adate" + ", " + "aday" + ", " + "ailsu" + ", " + "achasi" + ", " + "ano From " + "year_table" + " where ano < " + firstweek.ToString() + " and " + "asubj" + " = '" + set_ano_s + "' and " + "ailsu" + " in ( '1', '5') order by ano", Conn);
                OleDbDataReader rr11 = cmd11.ExecuteReader();
                while (rr11.Read()) {
                    time_week.Add(rr11[0].ToString());
                    time_dat.Add(rr11[1].ToString());
                    time_yil.Add(rr11[2].ToString());
                    tem123.Add("");
                    set_ano123.Add(set_ano(rr11[1].ToString(), rr11[4].ToString()));
                }
                rr11.Close();

                //학습내용 배우기
                if (time_dat.Count != 0) {
                    // Lessons in sno order from sj1.mdb; time_gwa is "scs/sct".
                    cmd11 = new OleDbCommand("Select sdan, ssub, scs, sct, sgs From " + aa + " order by sno", Conn_sj1);
                    rr11 = cmd11.ExecuteReader();
                    while (rr11.Read()) {
                        time_hak.Add(rr11[1].ToString());
                        time_gwa.Add(rr11[2].ToString() + "/" + rr11[3].ToString());
                        time_dan.Add(rr11[0].ToString());
                        nn123.Add(rr11[4].ToString());
                    }
                    rr11.Close();

                    //한사 학습내용 배우기  /////////////////////////////////

                    if (subj2222.Length < 3) {
                        // Semester-1 events matched by subject pattern(s) and grade pattern;
                        // parameter order must follow the '?' order.
                        cmd11 = new OleDbCommand("Select ahname, ahsubjcon, ano, ahmd From hangsasubj where (ahsubj like ?) and (huyear like ?) and (mdno < " + st2n + ") order by ano", Conn3);
                        cmd11.Parameters.AddWithValue("?", "%" + subj2222 + "%");
                    } else {
                        string[] subja = subj2222.Split('.');
                        cmd11 = new OleDbCommand("Select ahname, ahsubjcon, ano, ahmd From hangsasubj where (ahsubj like ? or ahsubj like ?) and (huyear like ?) and (mdno < " + st2n + ") order by ano", Conn3);
                        cmd11.Parameters.AddWithValue("?", "%" + subja[0] + "%");
                        cmd11.Parameters.AddWithValue("?", "%" + subja[1] + "%");
                    }
                    cmd11.Parameters.AddWithValue("?", "%" + subj_yul4 + "%");

                    rr11 = cmd11.ExecuteReader();
                    while (rr11.Read()) {
                        hang_sub_yul.Add(rr11[0].ToString());
                        hang_sub_mok.Add(rr11[1].ToString());
                        hang_yul_set_ano.Add(rr11.GetInt32(2));
                        set_ano123.Add(rr11.GetInt32(2));
                        string[] qqd = get_hangsa_week_yuil(rr11[3].ToString(), Conn3); 
                        hang_md.Add(rr11[3].ToString());
                        hang_conv_week.Add(qqd[0]);
                        hang_conv_yil.Add(qqd[1]);
                    }
                    rr11.Close();

                    //들어갈 view 넣기                    
                    int first_check = time_dan.Count - time_dat.Count;
                    if (first_check < 0) {
                        first_check = -1 * first_check;
                        for (int i = 0; i < first_check; i++) {
                            hang_sub_mok123.Add("1");
                            time_dan.Add("학기말 총정리");
                            time_hak.Add("한 학기 동안 배운 내용 총정리하기");
                            time_gwa.Add("1/1");
                            nn123.Add("");
                            tem123.Add("");
                        }
                    }

                    // Events are positioned by the sorted combined keys, as in the date variant.
                    set_ano123.Sort();
                    for (int i = 0; i < hang_yul_set_ano.Count; i++) {
                        count123.Add(set_ano123.IndexOf(hang_yul_set_ano[i]));
                    }

                    int uu2 = 0;
                    foreach (int q123 in count123) {
                        // Failed Inserts skip the rest of that event's lists without stopping the
                        // loop.
                        try {
                            time_dan.Insert(q123, hang_sub_yul[uu2]);
                            time_hak.Insert(q123, hang_sub_mok[uu2]);
                            time_gwa.Insert(q123, "1/1");
                            nn123.Insert(q123, "∙");
                            tem123.Insert(q123, "◈" + hang_sub_yul[uu2]);
                            time_week.Insert(q123, hang_conv_week[uu2]);
                            time_dat.Insert(q123, hang_md[uu2]);
                            time_yil.Insert(q123, hang_conv_yil[uu2]);
                        } catch { }
                        uu2++;
                    }
                    // Removes unit entries beyond the slot count.
                    first_check = time_dan.Count - time_dat.Count;
                    if (first_check > 0) {
                        //이 부분은 앞에서 필클 추가한 부분의 제거이다.
                        time_dan.RemoveRange(time_dat.Count, first_check);
                    }

                    //요일 다시 넣기
                    for (int i = 0; i < time_week.Count; i++) {//월요일 부터 금요일까지
                        // One query per row, by week number. Every matching pd is appended, so row
                        // i reads pi123[i] correctly only when each week has exactly one ypone
                        // row. int.Parse throws on a non-numeric week.
                        cmd = new OleDbCommand("Select pd From ypone Where pw = ?", Conn3);
                        cmd.Parameters.AddWithValue("?", int.Parse(time_week[i]));
                        rr11 = cmd.ExecuteReader();
                        while (rr11.Read()) {
                            pi123.Add(rr11[0].ToString());
                        }
                        rr11.Close();
                    }

                    //주번호, 기간 만들기, 주안에 들어가는 스팬
                    uu2 = 1;
                    string aaa = "レ";
                    // Week run lengths, as in the date variant. Here they drive both the week cell
                    // and the period cell spans.
                    for (int i = time_week.Count - 1; i >= 0; i--) {
                        if (aaa != "レ") {
                            if (time_week[i] == aaa) {
                                hang_sub_yul123.Add("0");
                                uu2++;
                            } else {
                                hang_sub_yul123.Add(uu2.ToString());
                                uu2 = 1;
                                aaa = time_week[i];
                            }
                        } else {
                            aaa = time_week[i];
                        }
                    }
                    if (aaa != "レ") {
                        hang_sub_yul123.Add(uu2.ToString());
                    }
                    hang_sub_yul123.Reverse();

                    uu2 = 1;
                    aaa = "レ";
                    for (int i = time_dan.Count - 1; i >= 0; i--) {
                        if (aaa != "レ") {
                            if (time_dan[i] == aaa) {
                                hang_sub_mok123.Add("0");
                                uu2++;
                            } else {
                                hang_sub_mok123.Add(uu2.ToString());
                                uu2 = 1;
                                aaa = time_dan[i];
                            }
                        } else {
                            aaa = time_dan[i];
                        }
                    }
                    if (aaa != "レ") {
                        hang_sub_mok123.Add(uu2.ToString());
                    }
                    hang_sub_mok123.Reverse();

                    if (first_check < 0) {
                        first_check = -1 * first_check;
                        for (int i = 0; i < first_check; i++) {
                            hang_sub_mok123.Add("1");
                            time_dan.Add("학기말 총정리");
                            time_hak.Add("한 학기 동안 배운 내용 총정리하기");
                            time_gwa.Add("1/1");
                            nn123.Add("");
                            tem123.Add("");
                        }
                    }

                    //한 페이지 분량 지정하기
                    int just = 1;
                    // Chunk count and row height, as in the date variant example.
                    for (int i = 1; i < 50; i++) {
                        if (i * 38 > time_dat.Count) {
                            just = i;
                            break;
                        }
                    }
                    int a1 = 0;
                    a1 = 68742;

                    int alljust = (time_dat.Count+1) / just; //전체 테이블 개수
                    int alljust2 = 0; //합치기할 테이블 유무
                    if (just > 1) {
                        if ((time_dat.Count+1) % just > 0) {
                            alljust2 = 1;
                        }
                    }
                    int zero99 = a1 / (alljust + 1 + alljust2);
                    string zero = zero99.ToString();

                    // Semester-1 table unless hakgi is 2, with page breaks only between tables.
                    if (hakgi != 2) {
                        if (hh != 0) { //편제가 바뀌면
                            if (first) {
                                sb.Append(pageend);
                            }
                        }
                        first = true;


                        sb.Append(tablehead);
                        sb.Replace("レ교과지도계획", ff.conv_subjfullname(subj_yul) + "과 교육과정 연간지도계획");
                        sb.Replace("レ학년", ayear + "학년도 1학기");
                        sb.Replace("レ학교", set_head);
                        sb.Replace("レ높", zero);

                        int tempp = 2; ;
                        for (int i = 0; i < time_dat.Count; i++) {
                            tempp += 1;
                            if (i != 0) {
                                sb2.Append(row2);
                            } else {
                                sb2.Append(row1);
                            }

                            // On rows covered by a week run, both the week cell and the period
                            // cell fragments are removed. On a run's first row, both rowspans get
                            // the same length, so the period cell stays aligned with the week
                            // cell.
                            if (hang_sub_yul123[i] == "0") {
                                sb2.Replace(cellweek1, "");
                                sb2.Replace(cellgigan1, "");
                            } else {
                                sb2.Replace("レ로스팬주", hang_sub_yul123[i]);
                                sb2.Replace("レ로스팬기", hang_sub_yul123[i]);
                            }
                            if (hang_sub_mok123[i] == "0") {
                                sb2.Replace(celldan1, "");
                            } else {
                                sb2.Replace("レ로스팬단", hang_sub_mok123[i]);
                            }

                            //스팬이 0인 부분 다시 제거하기
                            sb2.Replace("レ로스팬단", "1");
                            sb2.Replace("レ로스팬기", "1");
                            sb2.Replace("レ로스팬주", "1");

                            // With bangok the label comes from bangsisu[0] at week - 1; otherwise
                            // the raw week is printed.
                            if (bangok) {
                                sb2.Replace("レ주", bangsisu[0][int.Parse(time_week[i]) - 1]);
                            } else {
                                sb2.Replace("レ주", time_week[i]);
                            }
                            // This column gets the ypone value for the row's week in place of the
                            // date; no weekday placeholder is filled in this layout.
                            sb2.Replace("レ날", pi123[i]);
                            sb2.Replace("レ단", ff.get_text(time_dan[i]));
                            sb2.Replace("レ학", ff.get_text(time_hak[i]));
                            sb2.Replace("レ과", time_gwa[i]);
                            sb2.Replace("レ쪽", ff.get_text(nn123[i]));
                            sb2.Replace("レ템", ff.get_text(tem123[i]));
                            sb2.Replace("レ높", zero);
                            sb2.Replace("レ로에", tempp.ToString());
                            sb.Append(sb2);
                            sb2.Remove(0, sb2.Length);
                        }

                        tempp += 1;
                        sb2.Append(row3);
                        // Semester-1 row count kept for the annual total.
                        allsisu = time_dat.Count;
                        sb2.Replace("レ템", "▶ 1학기 총 시수: " + allsisu + "시간");
                        sb2.Replace("レ높", zero);
                        sb2.Replace("レ로에", tempp.ToString());
                        sb.Append(sb2);
                        sb2.Remove(0, sb2.Length);
                        int rrr = tempp + 1;
                        sb.Replace("レ로카운트", rrr.ToString());
                        sb.Replace("レ엔드로", tempp.ToString());
                    }
                }
                //2학기
                if (hakgi == 2) {
                    // Semester-1 rows are read even when only semester 2 is printed, so the annual
                    // total still includes them.
                    allsisu = time_dat.Count;
                } else if (hakgi == 1) {
                    continue;
                }
                time_week.Clear();
                time_dat.Clear();
                time_yil.Clear();
                time_dan.Clear();
                time_hak.Clear();
                time_gwa.Clear();
                pi123.Clear();
                nn123.Clear();
                tem123.Clear();
                set_ano123.Clear();

                hang_sub_yul123.Clear();
                hang_sub_mok123.Clear();
                count123.Clear();
                hang_sub_yul.Clear();
                hang_sub_mok.Clear();
                hang_yul_set_ano.Clear();
                hang_md.Clear();
                hang_conv_week.Clear();
                hang_conv_yil.Clear();



                // Semester-2 slots: ano >= firstweek.
                cmd11 = new OleDbCommand("Select " + "aweekt" + ", " + "adate" + ", " + "aday" + ", " + "ailsu" + ", " + "achasi" + " From " + "year_table" + " where ano >= " + firstweek.ToString() + " and " + "asubj" + " = '" + set_ano_s + "' and " + "ailsu" + " in ( '1', '5') order by ano", Conn);
                rr11 = cmd11.ExecuteReader();
                while (rr11.Read()) {
                    time_week.Add(rr11[0].ToString());
                    time_dat.Add(rr11[1].ToString());
                    time_yil.Add(rr11[2].ToString());
                    tem123.Add("");
                    set_ano123.Add(set_ano(rr11[1].ToString(), rr11[4].ToString()));
                }
                rr11.Close();
                //학습내용 배우기
                if (time_dat.Count != 0) {
                    // Semester-2 lessons come from the same table name in sj2.mdb.
                    cmd11 = new OleDbCommand("Select sdan, ssub, scs, sct, sgs From " + aa + " order by sno", Conn_sj2);
                    rr11 = cmd11.ExecuteReader();
                    while (rr11.Read()) {
                        time_hak.Add(rr11[1].ToString());
                        time_gwa.Add(rr11[2].ToString() + "/" + rr11[3].ToString());
                        time_dan.Add(rr11[0].ToString());
                        nn123.Add(rr11[4].ToString());
                    }
                    rr11.Close();

                    //한사 학습내용 배우기  /////////////////////////////////

                    if (subj2222.Length < 3) {
                        // Semester-2 events: mdno >= st2n.
                        cmd11 = new OleDbCommand("Select ahname, ahsubjcon, ano, ahmd From hangsasubj where (ahsubj like ?) and (huyear like ?) and (mdno >= " + st2n + ") order by ano", Conn3);
                        cmd11.Parameters.AddWithValue("?", "%" + subj2222 + "%");
                    } else {
                        string[] subja = subj2222.Split('.');
                        cmd11 = new OleDbCommand("Select ahname, ahsubjcon, ano, ahmd From hangsasubj where (ahsubj like ? or ahsubj like ?) and (huyear like ?) and (mdno >= " + st2n + ") order by ano", Conn3);
                        cmd11.Parameters.AddWithValue("?", "%" + subja[0] + "%");
                        cmd11.Parameters.AddWithValue("?", "%" + subja[1] + "%");
                    }
                    cmd11.Parameters.AddWithValue("?", "%" + subj_yul4 + "%");
                    rr11 = cmd11.ExecuteReader();
                    while (rr11.Read()) {
                        hang_sub_yul.Add(rr11[0].ToString());
                        hang_sub_mok.Add(rr11[1].ToString());
                        hang_yul_set_ano.Add(rr11.GetInt32(2));
                        set_ano123.Add(rr11.GetInt32(2));
                        string[] qqd = get_hangsa_week_yuil(rr11[3].ToString(), Conn3);
                        hang_md.Add(rr11[3].ToString());
                        hang_conv_week.Add(qqd[0]);
                        hang_conv_yil.Add(qqd[1]);
                    }
                    rr11.Close();

                    //들어갈 view 넣기                    
                    int first_check = time_dan.Count - time_dat.Count;
                    if (first_check < 0) {
                        first_check = -1 * first_check;
                        for (int i = 0; i < first_check; i++) {
                            hang_sub_mok123.Add("1");
                            time_dan.Add("학기말 총정리");
                            time_hak.Add("한 학기 동안 배운 내용 총정리하기");
                            time_gwa.Add("1/1");
                            nn123.Add("");
                            tem123.Add("");
                        }
                    }

                    set_ano123.Sort();
                    for (int i = 0; i < hang_yul_set_ano.Count; i++) {
                        count123.Add(set_ano123.IndexOf(hang_yul_set_ano[i]));
                    }

                    int uu2 = 0;
                    foreach (int q in count123) {
                        try {
                            time_dan.Insert(q, hang_sub_yul[uu2]);
                            time_hak.Insert(q, hang_sub_mok[uu2]);
                            time_gwa.Insert(q, "1/1");
                            nn123.Insert(q, "∙");
                            tem123.Insert(q, "◈" + hang_sub_yul[uu2]);
                            time_week.Insert(q, hang_conv_week[uu2]);
                            time_dat.Insert(q, hang_md[uu2]);
                            time_yil.Insert(q, hang_conv_yil[uu2]);
                        } catch { }
                        uu2++;
                    }


                    first_check = time_dan.Count - time_dat.Count;
                    if (first_check > 0) {
                        //이 부분은 앞에서 필클 추가한 부분의 제거이다.
                        time_dan.RemoveRange(time_dat.Count, first_check);
                    }

                    //요일 다시 넣기
                    for (int i = 0; i < time_week.Count; i++) {
                        // yptwo replaces ypone for semester 2; the same one-row-per-week rule
                        // applies.
                        cmd = new OleDbCommand("Select pd From yptwo Where pw = ?", Conn3);
                        cmd.Parameters.AddWithValue("?", int.Parse(time_week[i]));
                        rr11 = cmd.ExecuteReader();
                        while (rr11.Read()) {
                            pi123.Add(rr11[0].ToString());
                        }
                        rr11.Close();
                    }


                    //주번호, 기간 만들기, 주안에 들어가는 스팬
                    uu2 = 1;
                    string aaa = "レ";
                    for (int i = time_week.Count - 1; i >= 0; i--) {
                        if (aaa != "レ") {
                            if (time_week[i] == aaa) {
                                hang_sub_yul123.Add("0");
                                uu2++;
                            } else {
                                hang_sub_yul123.Add(uu2.ToString());
                                uu2 = 1;
                                aaa = time_week[i];
                            }
                        } else {
                            aaa = time_week[i];
                        }
                    }
                    if (aaa != "レ") {
                        hang_sub_yul123.Add(uu2.ToString());
                    }
                    hang_sub_yul123.Reverse();

                    uu2 = 1;
                    aaa = "レ";
                    for (int i = time_dan.Count - 1; i >= 0; i--) {
                        if (aaa != "レ") {
                            if (time_dan[i] == aaa) {
                                hang_sub_mok123.Add("0");
                                uu2++;
                            } else {
                                hang_sub_mok123.Add(uu2.ToString());
                                uu2 = 1;
                                aaa = time_dan[i];
                            }
                        } else {
                            aaa = time_dan[i];
                        }
                    }
                    if (aaa != "レ") {
                        hang_sub_mok123.Add(uu2.ToString());
                    }
                    hang_sub_mok123.Reverse();

                    if (first_check < 0) {
                        first_check = -1 * first_check;
                        for (int i = 0; i < first_check; i++) {
                            hang_sub_mok123.Add("1");
                            time_dan.Add("학기말 총정리");
                            time_hak.Add("한 학기 동안 배운 내용 총정리하기");
                            time_gwa.Add("1/1");
                            nn123.Add("");
                            tem123.Add("");
                        }
                    }

                    //한 페이지 분량 지정하기
                    int just = 1;
                    for (int i = 1; i < 50; i++) {
                        if (i * 38 > time_dat.Count) {
                            just = i;
                            break;
                        }
                    }
                    int a1 = 0;

                    a1 = 68742;

                    int alljust = (time_dat.Count+1) / just; //전체 테이블 개수
                    int alljust2 = 0; //합치기할 테이블 유무
                    if (just > 1) {
                        if ((time_dat.Count + 1) % just > 0) {
                            alljust2 = 1;
                        }
                    }
                    int zero99 = a1 / (alljust + 1 + alljust2);
                    string zero = zero99.ToString();

                    // Page break rule as in the date variant: always after an earlier table for
                    // hakgi 0 or 1, and only from the second key for hakgi 2.
                    if (hh != 0 || hakgi == 0 || hakgi == 1) {
                        if (first) {
                            sb.Append(pageend);
                        }
                    }
                    first = true;


                    // The header is filled in sb2 so its Replace calls stay local to this table.
                    sb2.Append(tablehead);
                    sb2.Replace("レ교과지도계획", ff.conv_subjfullname(subj_yul) + "과 교육과정 연간지도계획");
                    sb2.Replace("レ학년", ayear + "학년도 2학기");
                    sb2.Replace("レ학교", set_head);
                    sb2.Replace("レ높", zero);
                    sb.Append(sb2);
                    sb2.Remove(0, sb2.Length);

                    int tempp = 2;
                    for (int i = 0; i < time_dat.Count; i++) {
                        tempp += 1;
                        if (i != 0) {
                            sb2.Append(row2);
                        } else {
                            sb2.Append(row1);
                        }
                        if (hang_sub_yul123[i] == "0") {
                            sb2.Replace(cellweek1, "");
                            sb2.Replace(cellgigan1, "");
                        } else {
                            sb2.Replace("レ로스팬주", hang_sub_yul123[i]);
                            sb2.Replace("レ로스팬기", hang_sub_yul123[i]);
                        }
                        if (hang_sub_mok123[i] == "0") {
                            sb2.Replace(celldan1, "");
                        } else {
                            sb2.Replace("レ로스팬단", hang_sub_mok123[i]);
                        }

                        //스팬이 0인 부분 다시 제거하기
                        sb2.Replace("レ로스팬단", "1");
                        sb2.Replace("レ로스팬기", "1");
                        sb2.Replace("レ로스팬주", "1");
                        // Renumbered labels relative to stwn, with bangsisu[1] indexed at week -
                        // stwn - 1 when bangok is set.
                        if (set_st2week) {
                            if (bangok) {
                                int qqqq = int.Parse(time_week[i]) - stwn - 1;
                                sb2.Replace("レ주", bangsisu[1][qqqq]);
                            } else {
                                int qqqq = int.Parse(time_week[i]) - stwn;
                                sb2.Replace("レ주", qqqq.ToString());
                            }
                        } else {
                            sb2.Replace("レ주", time_week[i]);
                        }

                        sb2.Replace("レ날", pi123[i]);
                        sb2.Replace("レ단", ff.get_text(time_dan[i]));
                        sb2.Replace("レ학", ff.get_text(time_hak[i]));
                        sb2.Replace("レ과", time_gwa[i]);
                        sb2.Replace("レ쪽", ff.get_text(nn123[i]));
                        sb2.Replace("レ템", ff.get_text(tem123[i]));
                        sb2.Replace("レ높", zero);
                        sb2.Replace("レ로에", tempp.ToString());
                        sb.Append(sb2);
                        sb2.Remove(0, sb2.Length);
                    }
                    tempp += 1;
                    sb2.Append(row3);
                    // Annual total = semester-1 count plus semester-2 rows.
                    int all_row = allsisu + time_dat.Count;
                    sb2.Replace("レ템", "▶ 2학기 총 시수: " + time_dat.Count + "시간" + "    ▶ 연간 총 시수: " + all_row + "시간");
                    sb2.Replace("レ높", zero);
                    sb2.Replace("レ로에", tempp.ToString());
                    sb.Append(sb2);
                    sb2.Remove(0, sb2.Length);
                    int rrr = tempp + 1;
                    sb.Replace("レ로카운트", rrr.ToString());
                    sb.Replace("レ엔드로", tempp.ToString());
                }
            }

            Conn.Close();
            Conn3.Close();
            Conn_sj1.Close();
            Conn_sj2.Close();
            sb.Append(ff.get_fromfile(path + "5tail"));

            string hakgis = hakgi.ToString() + "학기";
            if (hakgi == 0) {
                hakgis = "1_2학기";
            }
            // Overwrites the same file name pattern as the date variant, so running one export
            // replaces the other's output for the same hakgi.
            StreamWriter sw = new StreamWriter(@".\hwp\전담교과지도계획_" + hakgis + ".hwp");
            sw.Write(sb);
            sw.Close();
            Process.Start(@".\hwp\전담교과지도계획_" + hakgis + ".hwp");
        }

        /// <summary>
        /// Exports the merged lesson and event rows for each key into the sheet 학습내용자료 of an .xls
        /// copy, using named columns and a literal semester value. Keys are matched to slots with a
        /// LIKE on a subject-and-class string, and events are matched by exact class and subject in
        /// hangsasubj_j. Nothing is opened afterwards.
        /// </summary>
        public void save_jindo_excel_jundam12(List<string> hak_ban_subj, int hakgi) {
            //획일화, 자율성에 대한 환경변수 반영
            string exx = "0";
            // Only the value "2" changes the output below: it appends the sp_t text in brackets to
            // lesson and event content.
            string exx222 = IniControl.getIni(@".\printhml.ini", "set", "sjbigoj");
            if (exx222 == "1") {
                exx = "1";
            } else if (exx222 == "2") {
                exx = "2";
            }

            // The sample workbook is expected at .\excel\sampexl.xls after zipp.unzip_files runs
            // on the packed sample.
            string ifno = @".\excel";
            string fileName = @".\excel\sampexl.xls";

            kju_zip zipp = new kju_zip();
            zipp.unzip_files(@".\prt_db\exc\sampexl", ifno);

            string cnst = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=";
            // "Excel 8.0" is the extended property for the .xls format through the ACE provider;
            // HDR=yes lets the INSERT name columns by their header text.
            string cnst2 = ";Extended Properties=\"Excel 8.0;HDR=yes\"";
            OleDbConnection exlConn = new OleDbConnection(cnst + fileName + cnst2);
            exlConn.Open();

            // Provides get_hakja_subjname for the A/B subject names.
            Form1_get ff = new Form1_get(1);

            List<string> time_week = new List<string>(150);//주
            List<string> time_dat = new List<string>(150);
            List<string> time_yil = new List<string>(150);  //상관없음
            List<string> time_dan = new List<string>(150);
            List<string> time_hak = new List<string>(150); //학습내용
            List<string> time_gwa = new List<string>(150);
            List<string> pi123 = new List<string>(150);
            List<string> nn123 = new List<string>(150);
            List<string> tem123 = new List<string>(150);
            List<int> set_ano123 = new List<int>(150);
            List<string> time_chasi = new List<string>(150);

            List<string> hang_sub_yul123 = new List<string>(150);
            List<int> count123 = new List<int>(20);
            List<string> hang_sub_yul = new List<string>(150);
            List<string> hang_sub_mok = new List<string>(150);
            List<int> hang_yul_set_ano = new List<int>(150);
            List<string> hang_md = new List<string>(150);
            List<string> hang_conv_week = new List<string>(150);
            List<string> hang_conv_yil = new List<string>(150);
            List<string> hang_sub_yul_no = new List<string>(150);
            List<string> hang_sub_mok_now = new List<string>(150);
            List<string> hang_sub_mok_jun = new List<string>(150);
            List<string> hang_sub_yul_tt = new List<string>(150);
            List<string> hang_sub_id = new List<string>(150);

            // Per-row column that receives sgt for lessons and the third get_exx part for events.
            List<string> time_html = new List<string>(150);
            //stw 보다 작으면 1에 표시하기
            //크면 2에 표시하기

            OleDbConnection Conn = new OleDbConnection(ConStr);
            // Opened here and closed at the end with the other connections.
            Conn.Open();
            string strSQL = "Select st2, stw From time_table order by u1";
            OleDbCommand cmd = new OleDbCommand(strSQL, Conn);
            OleDbDataReader rrr = cmd.ExecuteReader();
            rrr.Read();
            // First row st2 becomes the event boundary st2n. Second row st2 becomes stwn, the ano
            // boundary between semesters; stw is not read in this method.
            int st2n = int.Parse(rrr[0].ToString());
            rrr.Read();
            int stwn = int.Parse(rrr[0].ToString());
            rrr.Close();

            //진도데베 연결            
            OleDbConnection Conn_sj1 = new OleDbConnection(ConStrsj1);
            Conn_sj1.Open();

            OleDbConnection Conn_sj2 = new OleDbConnection(ConStrsj2);
            Conn_sj2.Open();

            OleDbConnection Conn3 = new OleDbConnection(ConStr2);
            Conn3.Open();

            // Order number written to the 출력순 column; it restarts at 1 for each semester of each
            // key.
            int name_no = 1;
            for (int hh = 0; hh < hak_ban_subj.Count; hh++) {
                string[] hb = hak_ban_subj[hh].Split('-');

                //문자열 전처리
                string subj_yul = hb[2][0].ToString();
                string subj = hb[2];
                string hab = hb[0];
                // Example for key "3-1-영어": hanhak "3-1", aa "3영_1" (lesson table name), and
                // set_ano_s "영-31" (asubj pattern).
                string hanhak = hb[0] + "-" + hb[1];
                string aa = hab + subj_yul + "_" + hb[1];
                // Matched with LIKE '%...%', so asubj may hold several keys. For "영-31" the
                // pattern also matches a value containing "영-311".
                string set_ano_s = subj_yul + "-" + hb[0] + hb[1];
                // Subject column text. For subject "A" or "B", if this name is itself "A" or "B",
                // it is replaced by the grade's names from get_hakja_subjname when they are
                // non-empty.
                string barojubu = smhamsu.Class1.convert_to_fullname(subj_yul);
                string subj2222_name1 = "";
                string subj2222_name2 = "";
                if (hb[2] == "A" || hb[2] == "B") {
                    string[] aa123 = ff.get_hakja_subjname(hb[0]);
                    subj2222_name1 = aa123[0];
                    subj2222_name2 = aa123[1];
                    if (barojubu == "A") {
                        if (subj2222_name1 != "") {
                            barojubu = subj2222_name1;
                        }
                    } else if (barojubu == "B") {
                        if (subj2222_name2 != "") {
                            barojubu = subj2222_name2;
                        }
                    }
                }

                //html 읽어들이기
                time_week.Clear();
                time_dat.Clear();
                time_yil.Clear();
                time_dan.Clear();
                time_hak.Clear();
                time_gwa.Clear();
                pi123.Clear();
                nn123.Clear();
                tem123.Clear();
                set_ano123.Clear();
                time_chasi.Clear();

                hang_sub_yul123.Clear();
                count123.Clear();
                hang_sub_yul.Clear();
                hang_sub_mok.Clear();
                hang_yul_set_ano.Clear();
                hang_sub_yul_no.Clear();
                hang_md.Clear();
                hang_conv_week.Clear();
                hang_conv_yil.Clear();
                hang_sub_mok_now.Clear();
                hang_sub_mok_jun.Clear();
                hang_sub_yul_tt.Clear();
                hang_sub_id.Clear();

                // Semester 1 runs unless hakgi is 2; unlike the HML variants, its data is not read
                // at all when skipped.
                if (hakgi != 2) {//1학기
                    time_html.Clear();

                    // Includes ailsu 4 in addition to 1 and 5, and bounds slots by ano < stwn.
                    OleDbCommand cmd11 = new OleDbCommand("Select " + "aweekt" + ", " + "adate" + ", " + "aday" + ", " + "ailsu" + ", " + "achasi" + ", " + "ano" + ", " + "anow" + ", " + "asubj" + ", " + "sp3"
                        + " From " + "year_table" + " Where (" + "asubj" + " like ?) and (ano < " + stwn.ToString() + ") and (" + "ailsu" + " in('1', '5', '4')) order by ano", Conn);
                    cmd11.Parameters.AddWithValue("?", "%" + set_ano_s + "%");
                    OleDbDataReader rr11 = cmd11.ExecuteReader();
                    while (rr11.Read()) {
                        time_week.Add(rr11[0].ToString());
                        time_dat.Add(rr11[1].ToString());
                        time_yil.Add(rr11[2].ToString());
                        tem123.Add("");
                        set_ano123.Add(set_ano(rr11[1].ToString(), rr11[4].ToString()));
                    }
                    rr11.Close();

                    //학습내용 배우기
                    if (time_dat.Count != 0) {//성립이 되면 학습내용을 배운다.
                        // Columns: sdan unit, ssub content, scs current period, sct total periods,
                        // sgs page, sgt secondary page, sjun materials, and sp_t bracket text.
                        // Here time_gwa holds scs alone instead of "scs/sct".
                        cmd11 = new OleDbCommand("Select sdan, ssub, scs, sct, sgs, sgt, sjun, sp_t From " + aa + " order by sno", Conn_sj1);
                        rr11 = cmd11.ExecuteReader();
                        while (rr11.Read()) {
                            string mosenum = rr11[1].ToString();
                            if (exx == "2") {
                                string ssp3 = rr11[7].ToString().Trim();
                                if (ssp3 != "") {
                                    mosenum = mosenum + " 【" + ssp3 + "】";
                                }
                            }
                            time_hak.Add(mosenum);
                            // time_gwa and time_chasi later fill the columns 해당차시 and 전체차시.
                            time_gwa.Add(rr11[2].ToString());
                            time_dan.Add(rr11[0].ToString());
                            nn123.Add(rr11[4].ToString());
                            time_html.Add(rr11[5].ToString());//쪽수performance(번호)
                            time_chasi.Add(rr11[3].ToString());
                            pi123.Add(rr11[6].ToString());
                        }
                        rr11.Close();

                        //한사 학습내용 배우기  /////////////////////////////////
                        cmd11 = new OleDbCommand("Select ahname, ahsubjcon, ano, ahmd, sp_t, sp3, sp2, exx From hangsasubj_j where (sp1 = ?) and (ahsubj = ?) and (mdno < " + st2n + ") order by ano", Conn3);
                        // hangsasubj_j is matched exactly on sp1 = "grade-class" and ahsubj =
                        // subject, limited to semester-1 events by mdno < st2n.
                        cmd11.Parameters.AddWithValue("?", hanhak);
                        cmd11.Parameters.AddWithValue("?", subj);
                        rr11 = cmd11.ExecuteReader();
                        while (rr11.Read()) {
                            string sp3 = rr11[5].ToString();
                            // An empty sp3 falls back to "◈" plus the event name for the unit
                            // column.
                            if (sp3 == "") {
                                sp3 = "◈" + rr11[0].ToString();
                            }
                            hang_sub_mok.Add(sp3);

                            string sp22 = "1";
                            string sp23 = "1";
                            // sp2 is split on 'レ'; parts 0 and 1 give the current and total
                            // period. Fewer than two parts keeps "1" and "1", so "" and "2" both
                            // yield 1 of 1.
                            string[] spqq = rr11[6].ToString().Split('レ');
                            if (spqq.Length >= 2) {
                                sp22 = spqq[0];
                                sp23 = spqq[1];
                            }
                            hang_sub_mok_now.Add(sp22);
                            hang_sub_mok_jun.Add(sp23);

                            // Content falls back to the event name when ahsubjcon is empty.
                            string sp_t = rr11[1].ToString();
                            if (sp_t == "") {
                                sp_t = rr11[0].ToString();
                            }
                            if (exx == "2") {
                                string sp33 = rr11[4].ToString().Trim();
                                if (sp33 != "") {
                                    sp_t = sp_t + " 【" + sp33 + "】";
                                }
                            }
                            hang_sub_yul.Add(sp_t);
                            // As in the HML exporters, the event ano enters the shared sort key
                            // list.
                            hang_yul_set_ano.Add(rr11.GetInt32(2));
                            set_ano123.Add(rr11.GetInt32(2));
                            string[] qqd = get_hangsa_week_yuil(rr11[3].ToString(), Conn3);
                            hang_md.Add(rr11[3].ToString());
                            hang_conv_week.Add(qqd[0]);
                            hang_conv_yil.Add(qqd[1]);

                            // get_exx always returns five strings. Part 0 is the id with a "◈"
                            // name fallback, part 1 goes to the page column, part 2 to the
                            // secondary page column and part 4 to the materials column.
                            string[] sp44 = get_exx(rr11[7].ToString());
                            string sp11 = sp44[0];
                            if (sp11 == "") {
                                sp11 = "◈" + rr11[0].ToString();
                            }
                            hang_sub_yul_no.Add(sp44[1]);//번호
                            hang_sub_yul_tt.Add(sp44[2]);//터지냐
                            hang_sub_yul123.Add(sp44[4]);
                            hang_sub_id.Add(sp11);//아이디
                        }
                        rr11.Close();

                        // Positions are found as in the HML exporters, but there is no try here,
                        // so an out-of-range index throws and ends the whole export with the
                        // connections still open.
                        set_ano123.Sort();
                        for (int i = 0; i < hang_yul_set_ano.Count; i++) {
                            count123.Add(set_ano123.IndexOf(hang_yul_set_ano[i]));//한사 첫 순서 번호매기기
                        }
                        
                        int uu2 = 0;
                        foreach (int q123 in count123) {
                            // Each event is spliced into all eleven per-row lists at the same
                            // index, keeping the sheet columns aligned.
                            time_dan.Insert(q123, hang_sub_mok[uu2]);
                            time_hak.Insert(q123, hang_sub_yul[uu2]);
                            time_gwa.Insert(q123, hang_sub_mok_now[uu2]);
                            time_week.Insert(q123, hang_conv_week[uu2]);
                            time_dat.Insert(q123, hang_md[uu2]);
                            time_yil.Insert(q123, hang_conv_yil[uu2]);
                            time_chasi.Insert(q123, hang_sub_mok_jun[uu2]);
                            nn123.Insert(q123, hang_sub_yul_no[uu2]);
                            time_html.Insert(q123, hang_sub_yul_tt[uu2]);
                            pi123.Insert(q123, hang_sub_yul123[uu2]);
                            tem123.Insert(q123, hang_sub_id[uu2]);
                            uu2++;
                        }
                        // Drops surplus unit entries beyond the slot count. The insert loop is
                        // bounded by time_dan.Count, so lessons beyond the available slots are not
                        // written.
                        uu2 = time_dan.Count - time_dat.Count;
                        if (uu2 > 0) {
                            //이 부분은 앞에서 필클 추가한 부분의 제거이다.
                            time_dan.RemoveRange(time_dat.Count, uu2);
                        }
                        
                        //들어갈 view 넣기
                        name_no = 1;
                        // One INSERT per row with the semester written as the literal '1'. The
                        // parameter order follows the column list: order, grade, subject name,
                        // unit, content, page, secondary page, current period, total period,
                        // materials.
                        for (int oops = 0; oops < time_dan.Count; oops++) {
                            string yyaa = "insert into [학습내용자료$](출력순, 학년, 학기, 편제, 단원, 학습내용, 쪽수, 보조쪽수, 해당차시, 전체차시, 준비물) values(?, ?, '1', ?, ?, ?, ?, ?, ?, ?, ?)";
                            OleDbCommand cmd_ins = new OleDbCommand(yyaa, exlConn);
                            cmd_ins.Parameters.AddWithValue("?", name_no.ToString());
                            cmd_ins.Parameters.AddWithValue("?", hab);
                            cmd_ins.Parameters.AddWithValue("?", barojubu);
                            cmd_ins.Parameters.AddWithValue("?", time_dan[oops]);
                            cmd_ins.Parameters.AddWithValue("?", time_hak[oops]);
                            cmd_ins.Parameters.AddWithValue("?", nn123[oops]);
                            cmd_ins.Parameters.AddWithValue("?", time_html[oops]);
                            cmd_ins.Parameters.AddWithValue("?", time_gwa[oops]);
                            cmd_ins.Parameters.AddWithValue("?", time_chasi[oops]);
                            // Materials text is limited by cut_nn to at most 49 characters when
                            // longer than 50.
                            cmd_ins.Parameters.AddWithValue("?", cut_nn(pi123[oops], 50));//준비물 글자수를 줄인다.
                            cmd_ins.ExecuteNonQuery();
                            name_no++;
                        }
                    }
                }
                
                //2학기
                if (hakgi == 2 || hakgi != 1) {
                    // The condition reduces to hakgi != 1, so hakgi 0 and 2 both export semester
                    // 2.
                    time_week.Clear();
                    time_dat.Clear();
                    time_yil.Clear();
                    time_dan.Clear();
                    time_hak.Clear();
                    time_gwa.Clear();
                    pi123.Clear();
                    nn123.Clear();
                    tem123.Clear();
                    set_ano123.Clear();
                    time_chasi.Clear();

                    hang_sub_yul123.Clear();
                    count123.Clear();
                    hang_sub_yul.Clear();
                    hang_sub_mok.Clear();
                    hang_yul_set_ano.Clear();
                    hang_sub_yul_no.Clear();
                    hang_md.Clear();
                    hang_conv_week.Clear();
                    hang_conv_yil.Clear();
                    hang_sub_mok_now.Clear();
                    hang_sub_mok_jun.Clear();
                    hang_sub_yul_tt.Clear();
                    hang_sub_id.Clear();

                    time_html.Clear();

                    // Semester-2 slots use ano >= stwn, the complement of the semester-1 query.
                    OleDbCommand cmd11 = new OleDbCommand("Select " + "aweekt" + ", " + "adate" + ", " + "aday" + ", " + "ailsu" + ", " + "achasi" + ", " + "ano" + ", " + "anow" + ", " + "asubj" + ", " + "sp3"
                        + " From " + "year_table" + " Where (" + "asubj" + " like ?) and (ano >= " + stwn.ToString() + ") and (" + "ailsu" + " in('1', '5', '4')) order by ano", Conn);
                    cmd11.Parameters.AddWithValue("?", "%" + set_ano_s + "%");
                    OleDbDataReader rr11 = cmd11.ExecuteReader();
                    while (rr11.Read()) {
                        time_week.Add(rr11[0].ToString());
                        time_dat.Add(rr11[1].ToString());
                        time_yil.Add(rr11[2].ToString());
                        tem123.Add("");
                        set_ano123.Add(set_ano(rr11[1].ToString(), rr11[4].ToString()));
                    }
                    rr11.Close();
                    //학습내용 배우기
                    if (time_dat.Count != 0) {//성립이 되면 학습내용을 배운다.
                        // Semester-2 lessons come from the same table name in sj2.mdb.
                        cmd11 = new OleDbCommand("Select sdan, ssub, scs, sct, sgs, sgt, sjun, sp_t From " + aa + " order by sno", Conn_sj2);
                        rr11 = cmd11.ExecuteReader();
                        while (rr11.Read()) {
                            string mosenum = rr11[1].ToString();
                            if (exx == "2") {
                                string ssp3 = rr11[7].ToString().Trim();
                                if (ssp3 != "") {
                                    mosenum = mosenum + " 【" + ssp3 + "】";
                                }
                            }
                            time_hak.Add(mosenum);
                            time_gwa.Add(rr11[2].ToString());
                            time_dan.Add(rr11[0].ToString());
                            nn123.Add(rr11[4].ToString());
                            time_html.Add(rr11[5].ToString());//쪽수performance(번호)
                            time_chasi.Add(rr11[3].ToString());
                            pi123.Add(rr11[6].ToString());
                        }
                        rr11.Close();

                        //한사 학습내용 배우기  /////////////////////////////////
                        cmd11 = new OleDbCommand("Select ahname, ahsubjcon, ano, ahmd, sp_t, sp3, sp2, exx From hangsasubj_j where (sp1 = ?) and (ahsubj = ?) and (mdno >= " + st2n + ") order by ano", Conn3);
                        // Semester-2 events: the same exact matching with mdno >= st2n.
                        cmd11.Parameters.AddWithValue("?", hanhak);
                        cmd11.Parameters.AddWithValue("?", subj);
                        rr11 = cmd11.ExecuteReader();
                        while (rr11.Read()) {
                            string sp3 = rr11[5].ToString();
                            if (sp3 == "") {
                                sp3 = "◈" + rr11[0].ToString();
                            }
                            hang_sub_mok.Add(sp3);

                            string sp22 = "1";
                            string sp23 = "1";
                            string[] spqq = rr11[6].ToString().Split('レ');
                            if (spqq.Length >= 2) {
                                sp22 = spqq[0];
                                sp23 = spqq[1];
                            }
                            hang_sub_mok_now.Add(sp22);
                            hang_sub_mok_jun.Add(sp23);

                            string sp_t = rr11[1].ToString();
                            if (sp_t == "") {
                                sp_t = rr11[0].ToString();
                            }
                            if (exx == "2") {
                                string sp33 = rr11[4].ToString().Trim();
                                if (sp33 != "") {
                                    sp_t = sp_t + " 【" + sp33 + "】";
                                }
                            }
                            hang_sub_yul.Add(sp_t);
                            hang_yul_set_ano.Add(rr11.GetInt32(2));
                            set_ano123.Add(rr11.GetInt32(2));
                            string[] qqd = get_hangsa_week_yuil(rr11[3].ToString(), Conn3);
                            hang_md.Add(rr11[3].ToString());
                            hang_conv_week.Add(qqd[0]);
                            hang_conv_yil.Add(qqd[1]);

                            string[] sp44 = get_exx(rr11[7].ToString());
                            string sp11 = sp44[0];
                            if (sp11 == "") {
                                sp11 = "◈" + rr11[0].ToString();
                            }
                            hang_sub_yul_no.Add(sp44[1]);//번호
                            hang_sub_yul_tt.Add(sp44[2]);//터지냐
                            hang_sub_yul123.Add(sp44[4]);
                            hang_sub_id.Add(sp11);//아이디
                        }
                        rr11.Close();

                        set_ano123.Sort();
                        for (int i = 0; i < hang_yul_set_ano.Count; i++) {
                            count123.Add(set_ano123.IndexOf(hang_yul_set_ano[i]));//한사 첫 순서 번호매기기
                        }
                        
                        int uu2 = 0;
                        foreach (int q123 in count123) {
                            time_dan.Insert(q123, hang_sub_mok[uu2]);
                            time_hak.Insert(q123, hang_sub_yul[uu2]);
                            time_gwa.Insert(q123, hang_sub_mok_now[uu2]);
                            time_week.Insert(q123, hang_conv_week[uu2]);
                            time_dat.Insert(q123, hang_md[uu2]);
                            time_yil.Insert(q123, hang_conv_yil[uu2]);
                            time_chasi.Insert(q123, hang_sub_mok_jun[uu2]);
                            nn123.Insert(q123, hang_sub_yul_no[uu2]);
                            time_html.Insert(q123, hang_sub_yul_tt[uu2]);
                            pi123.Insert(q123, hang_sub_yul123[uu2]);
                            tem123.Insert(q123, hang_sub_id[uu2]);
                            uu2++;
                        }
                        uu2 = time_dan.Count - time_dat.Count;
                        if (uu2 > 0) {
                            //이 부분은 앞에서 필클 추가한 부분의 제거이다.
                            time_dan.RemoveRange(time_dat.Count, uu2);
                        }
                        
                        //들어갈 view 넣기
                        name_no = 1;
                        for (int oops = 0; oops < time_dan.Count; oops++) {
                            // Same column list with the semester literal '2'.
                            string yyaa = "insert into [학습내용자료$](출력순, 학년, 학기, 편제, 단원, 학습내용, 쪽수, 보조쪽수, 해당차시, 전체차시, 준비물) values(?, ?, '2', ?, ?, ?, ?, ?, ?, ?, ?)";
                            OleDbCommand cmd_ins = new OleDbCommand(yyaa, exlConn);
                            cmd_ins.Parameters.AddWithValue("?", name_no.ToString());
                            cmd_ins.Parameters.AddWithValue("?", hab);
                            cmd_ins.Parameters.AddWithValue("?", barojubu);
                            cmd_ins.Parameters.AddWithValue("?", time_dan[oops]);
                            cmd_ins.Parameters.AddWithValue("?", time_hak[oops]);
                            cmd_ins.Parameters.AddWithValue("?", nn123[oops]);
                            cmd_ins.Parameters.AddWithValue("?", time_html[oops]);
                            cmd_ins.Parameters.AddWithValue("?", time_gwa[oops]);
                            cmd_ins.Parameters.AddWithValue("?", time_chasi[oops]);
                            cmd_ins.Parameters.AddWithValue("?", cut_nn(pi123[oops], 50));//준비물 글자수를 줄인다.
                            cmd_ins.ExecuteNonQuery();
                            name_no++;
                        }
                    }
                }
                // Reset before the next key, in addition to the reset before each insert loop.
                name_no = 1;
            }
            // Closing exlConn ends the session on the sample workbook; the inserted rows are
            // whatever the provider has written to .\excel\sampexl.xls.
            Conn.Close();
            Conn3.Close();
            Conn_sj1.Close();
            Conn_sj2.Close();
            exlConn.Close();
            
        }

        /// <summary>
        /// .xlsx counterpart of save_jindo_excel_jundam12 with the same reading and merging. It
        /// copies a fresh template, checks for the ACE 12.0 provider before opening it, and inserts
        /// into the sheet empty0 by position instead of by column name.
        /// </summary>
        public void save_jindo_excel_jundam(List<string> hak_ban_subj, int hakgi) {
            //획일화, 자율성에 대한 환경변수 반영
            string exx = "0";
            // As in the .xls export, only "2" appends the sp_t text in brackets.
            string exx222 = IniControl.getIni(@".\printhml.ini", "set", "sjbigoj");
            if (exx222 == "1") {
                exx = "1";
            } else if (exx222 == "2") {
                exx = "2";
            }

            //서식이 바뀔 경우 다른 파일로 사용하기
            string xxnn = @".\excel\sampexl.xlsx";            
            // The copy overwrites any earlier output, so each run starts from the clean template.
            // It happens before the provider check, so the copy is made even when the export stops
            // there.
            File.Copy(@".\prt_db\exc\sampexl.xlsx",xxnn,true);

            // "Excel 12.0 Xml" is the extended property for .xlsx through ACE; HDR=yes keeps the
            // header row out of the data.
            string cnst = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + xxnn + ";Extended Properties=\"Excel 12.0 Xml;HDR=yes\"";

            // The probe opens hdb22\excel.xlsx rather than xxnn, so a false result can also come
            // from that file being absent or unopenable.
            if (!ace12ok()) {
                MessageBox.Show("엑셀파일 2007엔진을 설치해야지 엑셀파일을 생성할 수 있습니다.");
                // Shows a help page through the default handler, then returns without writing any
                // rows.
                Process.Start("http://helpdesk.example/bbs/board.php?bo_table=s2&wr_id=3");
                return;
            }

            OleDbConnection exlConn = new OleDbConnection(cnst);
            exlConn.Open();

            Form1_get ff = new Form1_get(1);

            List<string> time_week = new List<string>(150);//주
            List<string> time_dat = new List<string>(150);
            List<string> time_yil = new List<string>(150);  //상관없음
            List<string> time_dan = new List<string>(150);
            List<string> time_hak = new List<string>(150); //학습내용
            List<string> time_gwa = new List<string>(150);
            List<string> pi123 = new List<string>(150);
            List<string> nn123 = new List<string>(150);
            List<string> tem123 = new List<string>(150);
            List<int> set_ano123 = new List<int>(150);
            List<string> time_chasi = new List<string>(150);

            List<string> hang_sub_yul123 = new List<string>(150);
            List<int> count123 = new List<int>(20);
            List<string> hang_sub_yul = new List<string>(150);
            List<string> hang_sub_mok = new List<string>(150);
            List<int> hang_yul_set_ano = new List<int>(150);
            List<string> hang_md = new List<string>(150);
            List<string> hang_conv_week = new List<string>(150);
            List<string> hang_conv_yil = new List<string>(150);
            List<string> hang_sub_yul_no = new List<string>(150);
            List<string> hang_sub_mok_now = new List<string>(150);
            List<string> hang_sub_mok_jun = new List<string>(150);
            List<string> hang_sub_yul_tt = new List<string>(150);
            List<string> hang_sub_id = new List<string>(150);

            List<string> time_html = new List<string>(150);
            //stw 보다 작으면 1에 표시하기
            //크면 2에 표시하기

            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            string strSQL = "Select st2, stw From time_table order by u1";
            OleDbCommand cmd = new OleDbCommand(strSQL, Conn);
            OleDbDataReader rrr = cmd.ExecuteReader();
            rrr.Read();
            int st2n = int.Parse(rrr[0].ToString());
            rrr.Read();
            // As in the .xls export, stwn is the second row's st2 and serves as the ano boundary
            // between semesters.
            int stwn = int.Parse(rrr[0].ToString());
            rrr.Close();

            //진도데베 연결            
            OleDbConnection Conn_sj1 = new OleDbConnection(ConStrsj1);
            Conn_sj1.Open();

            OleDbConnection Conn_sj2 = new OleDbConnection(ConStrsj2);
            Conn_sj2.Open();

            OleDbConnection Conn3 = new OleDbConnection(ConStr2);
            Conn3.Open();

            int name_no = 1;
            for (int hh = 0; hh < hak_ban_subj.Count; hh++) {
                string[] hb = hak_ban_subj[hh].Split('-');

                //문자열 전처리
                string subj_yul = hb[2][0].ToString();
                string subj = hb[2];
                string hab = hb[0];
                string hanhak = hb[0] + "-" + hb[1];
                string aa = hab + subj_yul + "_" + hb[1];
                // Example: "3-1-영어" gives "영-31", which is matched against asubj with LIKE
                // '%영-31%'.
                string set_ano_s = subj_yul + "-" + hb[0] + hb[1];
                string barojubu = smhamsu.Class1.convert_to_fullname(subj_yul);
                string subj2222_name1 = "";
                string subj2222_name2 = "";
                if (hb[2] == "A" || hb[2] == "B") {
                    string[] aa123 = ff.get_hakja_subjname(hb[0]);
                    subj2222_name1 = aa123[0];
                    subj2222_name2 = aa123[1];
                    if (barojubu == "A") {
                        if (subj2222_name1 != "") {
                            barojubu = subj2222_name1;
                        }
                    } else if (barojubu == "B") {
                        if (subj2222_name2 != "") {
                            barojubu = subj2222_name2;
                        }
                    }
                }

                //html 읽어들이기
                time_week.Clear();
                time_dat.Clear();
                time_yil.Clear();
                time_dan.Clear();
                time_hak.Clear();
                time_gwa.Clear();
                pi123.Clear();
                nn123.Clear();
                tem123.Clear();
                set_ano123.Clear();
                time_chasi.Clear();

                hang_sub_yul123.Clear();
                count123.Clear();
                hang_sub_yul.Clear();
                hang_sub_mok.Clear();
                hang_yul_set_ano.Clear();
                hang_sub_yul_no.Clear();
                hang_md.Clear();
                hang_conv_week.Clear();
                hang_conv_yil.Clear();
                hang_sub_mok_now.Clear();
                hang_sub_mok_jun.Clear();
                hang_sub_yul_tt.Clear();
                hang_sub_id.Clear();

                // Semester 1 unless hakgi is 2.
                if (hakgi != 2) {//1학기
                    time_html.Clear();

                    // Semester-1 slots with ailsu 1, 5 or 4 and ano < stwn.
                    OleDbCommand cmd11 = new OleDbCommand("Select " + "aweekt" + ", " + "adate" + ", " + "aday" + ", " + "ailsu" + ", " + "achasi" + ", " + "ano" + ", " + "anow" + ", " + "asubj" + ", " + "sp3"
                        + " From " + "year_table" + " Where (" + "asubj" + " like ?) and (ano < " + stwn.ToString() + ") and (" + "ailsu" + " in('1', '5', '4')) order by ano", Conn);
                    cmd11.Parameters.AddWithValue("?", "%" + set_ano_s + "%");
                    OleDbDataReader rr11 = cmd11.ExecuteReader();
                    while (rr11.Read()) {
                        time_week.Add(rr11[0].ToString());
                        time_dat.Add(rr11[1].ToString());
                        time_yil.Add(rr11[2].ToString());
                        tem123.Add("");
                        set_ano123.Add(set_ano(rr11[1].ToString(), rr11[4].ToString()));
                    }
                    rr11.Close();

                    //학습내용 배우기
                    if (time_dat.Count != 0) {//성립이 되면 학습내용을 배운다.
                        cmd11 = new OleDbCommand("Select sdan, ssub, scs, sct, sgs, sgt, sjun, sp_t From " + aa + " order by sno", Conn_sj1);
                        rr11 = cmd11.ExecuteReader();
                        while (rr11.Read()) {
                            string mosenum = rr11[1].ToString();
                            if (exx == "2") {
                                string ssp3 = rr11[7].ToString().Trim();
                                if (ssp3 != "") {
                                    mosenum = mosenum + " 【" + ssp3 + "】";
                                }
                            }
                            time_hak.Add(mosenum);
                            time_gwa.Add(rr11[2].ToString());
                            time_dan.Add(rr11[0].ToString());
                            nn123.Add(rr11[4].ToString());
                            time_html.Add(rr11[5].ToString());//쪽수performance(번호)
                            time_chasi.Add(rr11[3].ToString());
                            pi123.Add(rr11[6].ToString());
                        }
                        rr11.Close();

                        //한사 학습내용 배우기  /////////////////////////////////
                        cmd11 = new OleDbCommand("Select ahname, ahsubjcon, ano, ahmd, sp_t, sp3, sp2, exx From hangsasubj_j where (sp1 = ?) and (ahsubj = ?) and (mdno < " + st2n + ") order by ano", Conn3);
                        // Semester-1 events matched exactly by class and subject, with mdno <
                        // st2n.
                        cmd11.Parameters.AddWithValue("?", hanhak);
                        cmd11.Parameters.AddWithValue("?", subj);
                        rr11 = cmd11.ExecuteReader();
                        while (rr11.Read()) {
                            string sp3 = rr11[5].ToString();
                            if (sp3 == "") {
                                sp3 = "◈" + rr11[0].ToString();
                            }
                            hang_sub_mok.Add(sp3);

                            string sp22 = "1";
                            string sp23 = "1";
                            string[] spqq = rr11[6].ToString().Split('レ');
                            if (spqq.Length >=2 ) {
                                sp22 = spqq[0];
                                sp23 = spqq[1];
                            }
                            hang_sub_mok_now.Add(sp22);
                            hang_sub_mok_jun.Add(sp23);
                            
                            string sp_t = rr11[1].ToString();
                            if (sp_t == "") {
                                sp_t = rr11[0].ToString();
                            }
                            if (exx == "2") {
                                string sp33 = rr11[4].ToString().Trim();
                                if (sp33 != "") {
                                    sp_t = sp_t + " 【" + sp33 + "】";
                                }
                            }
                            hang_sub_yul.Add(sp_t);
                            hang_yul_set_ano.Add(rr11.GetInt32(2));
                            set_ano123.Add(rr11.GetInt32(2));
                            string[] qqd = get_hangsa_week_yuil(rr11[3].ToString(), Conn3);
                            hang_md.Add(rr11[3].ToString());
                            hang_conv_week.Add(qqd[0]);
                            hang_conv_yil.Add(qqd[1]);

                            string[] sp44 = get_exx(rr11[7].ToString());
                            string sp11 = sp44[0];
                            if (sp11 == "") {
                                sp11 = "◈" + rr11[0].ToString();
                            }
                            hang_sub_yul_no.Add(sp44[1]);//번호
                            hang_sub_yul_tt.Add(sp44[2]);//터지냐
                            hang_sub_yul123.Add(sp44[4]);
                            hang_sub_id.Add(sp11);//아이디
                        }
                        rr11.Close();

                        set_ano123.Sort();
                        for (int i = 0; i < hang_yul_set_ano.Count; i++) {
                            count123.Add(set_ano123.IndexOf(hang_yul_set_ano[i]));//한사 첫 순서 번호매기기
                        }

                        // The same eleven lists are spliced as in the .xls export, in a different
                        // statement order that has no effect on the result.
                        int uu2 = 0;
                        foreach (int q123 in count123) {
                            time_dan.Insert(q123, hang_sub_mok[uu2]);
                            time_hak.Insert(q123, hang_sub_yul[uu2]);
                            time_gwa.Insert(q123, hang_sub_mok_now[uu2]);
                            nn123.Insert(q123, hang_sub_yul_no[uu2]);
                            time_html.Insert(q123, hang_sub_yul_tt[uu2]);
                            pi123.Insert(q123, hang_sub_yul123[uu2]);
                            tem123.Insert(q123, hang_sub_id[uu2]);
                            time_week.Insert(q123, hang_conv_week[uu2]);
                            time_dat.Insert(q123, hang_md[uu2]);
                            time_yil.Insert(q123, hang_conv_yil[uu2]);
                            time_chasi.Insert(q123, hang_sub_mok_jun[uu2]);
                            uu2++;
                        }
                        uu2 = time_dan.Count - time_dat.Count;
                        if (uu2 > 0) {
                            //이 부분은 앞에서 필클 추가한 부분의 제거이다.
                            time_dan.RemoveRange(time_dat.Count, uu2);
                        }

                        //들어갈 view 넣기
                        name_no = 1;
                        for (int oops = 0; oops < time_dan.Count; oops++) {
                            // With no column list, the eleven values fill empty0's columns left to
                            // right. The sheet must have exactly that many columns in this order:
                            // order, grade, semester, subject, unit, content, page, secondary
                            // page, current period, total period, materials.
                            string yyaa = "insert into [empty0$] values(?, ?, '1', ?, ?, ?, ?, ?, ?, ?, ?)";
                            OleDbCommand cmd_ins = new OleDbCommand(yyaa, exlConn);
                            cmd_ins.Parameters.AddWithValue("?", name_no.ToString());
                            cmd_ins.Parameters.AddWithValue("?", hab);
                            cmd_ins.Parameters.AddWithValue("?", barojubu);
                            cmd_ins.Parameters.AddWithValue("?", time_dan[oops]);
                            cmd_ins.Parameters.AddWithValue("?", time_hak[oops]);
                            cmd_ins.Parameters.AddWithValue("?", nn123[oops]);
                            cmd_ins.Parameters.AddWithValue("?", time_html[oops]);
                            cmd_ins.Parameters.AddWithValue("?", time_gwa[oops]);
                            cmd_ins.Parameters.AddWithValue("?", time_chasi[oops]);
                            cmd_ins.Parameters.AddWithValue("?", cut_nn(pi123[oops], 50));//준비물 글자수를 줄인다.
                            cmd_ins.ExecuteNonQuery();
                            name_no++;
                        }
                    }
                }

                //2학기
                if (hakgi == 2 || hakgi != 1) {
                    // Reached for any hakgi except 1; clears every list before the semester-2
                    // reads.
                    time_week.Clear();
                    time_dat.Clear();
                    time_yil.Clear();
                    time_dan.Clear();
                    time_hak.Clear();
                    time_gwa.Clear();
                    pi123.Clear();
                    nn123.Clear();
                    tem123.Clear();
                    set_ano123.Clear();
                    time_chasi.Clear();

                    hang_sub_yul123.Clear();
                    count123.Clear();
                    hang_sub_yul.Clear();
                    hang_sub_mok.Clear();
                    hang_yul_set_ano.Clear();
                    hang_sub_yul_no.Clear();
                    hang_md.Clear();
                    hang_conv_week.Clear();
                    hang_conv_yil.Clear();
                    hang_sub_mok_now.Clear();
                    hang_sub_mok_jun.Clear();
                    hang_sub_yul_tt.Clear();
                    hang_sub_id.Clear();

                    time_html.Clear();

                    OleDbCommand cmd11 = new OleDbCommand("Select " + "aweekt" + ", " + "adate" + ", " + "aday" + ", " + "ailsu" + ", " + "achasi" + ", " + "ano" + ", " + "anow" + ", " + "asubj" + ", " + "sp3"
                        + " From " + "year_table" + " Where (" + "asubj" + " like ?) and (ano >= " + stwn.ToString() + ") and (" + "ailsu" + " in('1', '5', '4')) order by ano", Conn);
                    cmd11.Parameters.AddWithValue("?", "%" + set_ano_s + "%");
                    OleDbDataReader rr11 = cmd11.ExecuteReader();
                    while (rr11.Read()) {
                        time_week.Add(rr11[0].ToString());
                        time_dat.Add(rr11[1].ToString());
                        time_yil.Add(rr11[2].ToString());
                        tem123.Add("");
                        set_ano123.Add(set_ano(rr11[1].ToString(), rr11[4].ToString()));
                    }
                    rr11.Close();
                    //학습내용 배우기
                    if (time_dat.Count != 0) {//성립이 되면 학습내용을 배운다.
                        cmd11 = new OleDbCommand("Select sdan, ssub, scs, sct, sgs, sgt, sjun, sp_t From " + aa + " order by sno", Conn_sj2);
                        rr11 = cmd11.ExecuteReader();
                        while (rr11.Read()) {
                            string mosenum = rr11[1].ToString();
                            if (exx == "2") {
                                string ssp3 = rr11[7].ToString().Trim();
                                if (ssp3 != "") {
                                    mosenum = mosenum + " 【" + ssp3 + "】";
                                }
                            }
                            time_hak.Add(mosenum);
                            time_gwa.Add(rr11[2].ToString());
                            time_dan.Add(rr11[0].ToString());
                            nn123.Add(rr11[4].ToString());
                            time_html.Add(rr11[5].ToString());//쪽수performance(번호)
                            time_chasi.Add(rr11[3].ToString());
                            pi123.Add(rr11[6].ToString());
                        }
                        rr11.Close();

                        //한사 학습내용 배우기  /////////////////////////////////
                        cmd11 = new OleDbCommand("Select ahname, ahsubjcon, ano, ahmd, sp_t, sp3, sp2, exx From hangsasubj_j where (sp1 = ?) and (ahsubj = ?) and (mdno >= " + st2n + ") order by ano", Conn3);
                        cmd11.Parameters.AddWithValue("?", hanhak);
                        cmd11.Parameters.AddWithValue("?", subj);
                        rr11 = cmd11.ExecuteReader();
                        while (rr11.Read()) {
                            string sp3 = rr11[5].ToString();
                            if (sp3 == "") {
                                sp3 = "◈" + rr11[0].ToString();
                            }
                            hang_sub_mok.Add(sp3);

                            string sp22 = "1";
                            string sp23 = "1";
                            string[] spqq = rr11[6].ToString().Split('レ');
                            if (spqq.Length >= 2) {
                                sp22 = spqq[0];
                                sp23 = spqq[1];
                            }
                            hang_sub_mok_now.Add(sp22);
                            hang_sub_mok_jun.Add(sp23);

                            string sp_t = rr11[1].ToString();
                            if (sp_t == "") {
                                sp_t = rr11[0].ToString();
                            }
                            if (exx == "2") {
                                string sp33 = rr11[4].ToString().Trim();
                                if (sp33 != "") {
                                    sp_t = sp_t + " 【" + sp33 + "】";
                                }
                            }
                            hang_sub_yul.Add(sp_t);
                            hang_yul_set_ano.Add(rr11.GetInt32(2));
                            set_ano123.Add(rr11.GetInt32(2));
                            string[] qqd = get_hangsa_week_yuil(rr11[3].ToString(), Conn3);
                            hang_md.Add(rr11[3].ToString());
                            hang_conv_week.Add(qqd[0]);
                            hang_conv_yil.Add(qqd[1]);

                            string[] sp44 = get_exx(rr11[7].ToString());
                            string sp11 = sp44[0];
                            if (sp11 == "") {
                                sp11 = "◈" + rr11[0].ToString();
                            }
                            hang_sub_yul_no.Add(sp44[1]);//번호
                            hang_sub_yul_tt.Add(sp44[2]);//터지냐
                            hang_sub_yul123.Add(sp44[4]);
                            hang_sub_id.Add(sp11);//아이디
                        }
                        rr11.Close();

                        set_ano123.Sort();
                        for (int i = 0; i < hang_yul_set_ano.Count; i++) {
                            count123.Add(set_ano123.IndexOf(hang_yul_set_ano[i]));//한사 첫 순서 번호매기기
                        }

                        int uu2 = 0;
                        foreach (int q123 in count123) {
                            time_dan.Insert(q123, hang_sub_mok[uu2]);
                            time_hak.Insert(q123, hang_sub_yul[uu2]);
                            time_gwa.Insert(q123, hang_sub_mok_now[uu2]);
                            nn123.Insert(q123, hang_sub_yul_no[uu2]);
                            time_html.Insert(q123, hang_sub_yul_tt[uu2]);
                            pi123.Insert(q123, hang_sub_yul123[uu2]);
                            tem123.Insert(q123, hang_sub_id[uu2]);
                            time_week.Insert(q123, hang_conv_week[uu2]);
                            time_dat.Insert(q123, hang_md[uu2]);
                            time_yil.Insert(q123, hang_conv_yil[uu2]);
                            time_chasi.Insert(q123, hang_sub_mok_jun[uu2]);
                            uu2++;
                        }
                        uu2 = time_dan.Count - time_dat.Count;
                        if (uu2 > 0) {
                            //이 부분은 앞에서 필클 추가한 부분의 제거이다.
                            time_dan.RemoveRange(time_dat.Count, uu2);
                        }

                        //들어갈 view 넣기
                        name_no = 1;
                        for (int oops = 0; oops < time_dan.Count; oops++) {
                            // Semester-2 rows go into the same sheet after the semester-1 rows,
                            // with semester literal '2'.
                            string yyaa = "insert into [empty0$] values(?, ?, '2', ?, ?, ?, ?, ?, ?, ?, ?)";
                            OleDbCommand cmd_ins = new OleDbCommand(yyaa, exlConn);
                            cmd_ins.Parameters.AddWithValue("?", name_no.ToString());
                            cmd_ins.Parameters.AddWithValue("?", hab);
                            cmd_ins.Parameters.AddWithValue("?", barojubu);
                            cmd_ins.Parameters.AddWithValue("?", time_dan[oops]);
                            cmd_ins.Parameters.AddWithValue("?", time_hak[oops]);
                            cmd_ins.Parameters.AddWithValue("?", nn123[oops]);
                            cmd_ins.Parameters.AddWithValue("?", time_html[oops]);
                            cmd_ins.Parameters.AddWithValue("?", time_gwa[oops]);
                            cmd_ins.Parameters.AddWithValue("?", time_chasi[oops]);
                            cmd_ins.Parameters.AddWithValue("?", cut_nn(pi123[oops], 50));//준비물 글자수를 줄인다.
                            cmd_ins.ExecuteNonQuery();
                            name_no++;
                        }
                    }
                }
                // Order numbers restart for the next key.
                name_no = 1;
            }
            // No file is opened after writing; the result stays in .\excel\sampexl.xlsx.
            Conn.Close();
            Conn3.Close();
            Conn_sj1.Close();
            Conn_sj2.Close();
            exlConn.Close();

        }

        /// <summary>
        /// Returns nn unchanged when it has at most maxx characters; otherwise it returns the first
        /// maxx - 1 characters. Example with maxx 50: a 60-character string becomes 49 characters,
        /// and a 50-character string is kept. A null nn throws.
        /// </summary>
        private string cut_nn(string nn, int maxx) {
            if (nn.Length > maxx) {
                return nn.Substring(0, maxx - 1);
            }
            return nn;
        }

        /// <summary>
        /// Splits on 'レ' and returns exactly five strings, using "" for missing parts. Example:
        /// "idレ7レx" gives {"id", "7", "x", "", ""}. An empty input gives five empty strings, since
        /// Split returns one empty element. Parts after the fifth are ignored.
        /// </summary>
        private string[] get_exx(string nn) {
            string exx_no = "";
            string exx1 = "";
            string exx2 = "";
            string exx3 = "";
            string exx4 = "";
            string[] exx = nn.Split('レ');
            exx_no = exx[0];
            try {
                if (exx.Length > 1) {
                    exx1 = exx[1];
                }
                if (exx.Length > 2) {
                    exx2 = exx[2];
                }
                if (exx.Length > 3) {
                    exx3 = exx[3];
                }
                if (exx.Length > 4) {
                    exx4 = exx[4];
                }
            } catch { }
            return new string[] { exx_no, exx1, exx2, exx3, exx4 };
        }

        /// <summary>
        /// Splits a comma list of one-character subject codes, remaps codes by grade group (3-4 or
        /// 1-2), and joins the list back with commas. Example for grade 3: "실,특,국" becomes "과,창,국".
        /// Other grades and codes without a case pass through unchanged, and an empty input returns
        /// "".
        /// </summary>
        private string convert_goju_subj_name(string aa, string login_year) {
            string[] qq = aa.Split(',');
            switch (login_year) {
                case "3":
                case "4":
                    for (int i = 0; i < qq.Length; i++) {
                        string qq1 = qq[i];
                        switch (qq1) {
                            case "실": qq[i] = "과"; break;
                            case "특":
                            case "재":
                                qq[i] = "창"; break;
                            case "적":
                            case "행":
                                qq[i] = "자"; break;
                            case "계":
                                qq[i] = "동"; break;
                        }
                    }
                    break;
                case "1":
                case "2":
                    for (int i = 0; i < qq.Length; i++) {
                        string qq1 = qq[i];
                        switch (qq1) {
                            case "실":
                            case "과":
                                qq[i] = "통"; break;
                            case "특":
                            case "재":
                            case "영":
                                qq[i] = "창"; break;
                            case "적":
                            case "행":
                                qq[i] = "자"; break;
                            case "계":
                                qq[i] = "동"; break;
                            case "체":
                            case "음":
                            case "미":
                                qq[i] = "통"; break;
                            case "도":
                            case "사":
                                qq[i] = "통"; break;
                        }
                    }
                    break;
            }
            string re = "";
            foreach (string aa1 in qq) {
                re += aa1 + ",";
            }
            return re.TrimEnd(',');
        }

        /// <summary>
        /// Builds an integer sort key from a "first.second" string and a suffix. The first part is
        /// kept (1 becomes 101 and 2 becomes 102), the second part is padded to two digits and bb
        /// is appended. Example: "3.5" and "2" give 3052; "1.5" and "3" give 101053, which sorts
        /// after every key whose first part is 3 to 12.
        /// </summary>
        private int set_ano(string aa, string bb) {
            string zz;

            // Input without '.' throws IndexOutOfRangeException when ss[1] is read.
            string[] ss = aa.Split(new Char[] { '.' });
            string ss1 = ss[0];
            string ss2 = ss[1];

            //방학이 1과 2로 되어 있을 경우 101 102로 번경한다.
            //1학기
            if (ss1 == "1") {
                // Only the exact values "1" and "2" are remapped; "11" or "12" stay as they are.
                ss1 = "101";
            }
            //2학기
            if (ss1 == "2") {
                ss1 = "102";
            }

            // Padding keeps a one-digit second part at two digits, so "3.5" and "3.10" give 305x
            // and 310x and order correctly. bb is appended unpadded, so "3.5" with "12" gives
            // 30512.
            if (ss2.Length == 1) {
                zz = ss1 + "0" + ss2 + bb;
            } else {
                zz = ss1 + ss2 + bb;
            }

            // Throws FormatException for non-numeric parts and OverflowException when the joined
            // digits exceed int range.
            return int.Parse(zz);
        }

        /// <summary>
        /// For grades "3" and "4", 과학 becomes 과학.실과; the '.' makes the event query use two LIKE
        /// patterns. Every other grade or subject is returned unchanged.
        /// </summary>
        private string conv_hangsubj(string ayear, string subj) {
            //학년, 과목
            string ss = subj;

            if (ayear == "3" || ayear == "4") {
                if (ss == "과학") {
                    ss = "과학.실과";
                }
            }
            return ss;
        }

        /// <summary>
        /// Looks up the event's date key in sm_md and returns {atweek, ay}, which the exporters use
        /// as the event row's week and weekday. It uses the caller's open connection, and only the
        /// first matching row is read.
        /// </summary>
        private string[] get_hangsa_week_yuil(string md, OleDbConnection Conn) {
            OleDbCommand cmd = new OleDbCommand("Select atweek, ay from sm_md Where amd = ? ", Conn);
            cmd.Parameters.AddWithValue("?", md);
            OleDbDataReader rr = cmd.ExecuteReader();
            // The result of Read is not checked, so when no row matches, reading rr[0] throws
            // InvalidOperationException and the calling export stops.
            rr.Read();
            string[] aa123 = { rr[0].ToString(), rr[1].ToString() };
            rr.Close();
            return aa123;

        }
    }
}
