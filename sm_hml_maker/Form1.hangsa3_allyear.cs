/*
 * Builds the data for a yearly event-plan document and hands it to hml_maker_hangsa3. Event rows
 * are read from a Jet database through a helper form and turned into 'も'-delimited table lines,
 * each with a parallel line in item_inser9 for the same columns. The code also builds
 * placeholder/replacement pairs for year, grade, class and term, and seven weekday headers. A
 * notes text lists per-grade counts by subject, and its measured height sets the table height. The
 * helper queries run while the connection is open; after them the connection is closed and the
 * helper disposed.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.kju_zip_class;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.setting_ban;
using dravalio.schoolmaster.sj_jaegusung;
using dravalio.schoolmaster.hmake_hamsu;
using dravalio.schoolmaster.print_goyukgajung;



namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {


        /// <summary>
        /// syear "0" lists counts for all six grades, while "1" to "6" selects one grade's row of
        /// list31; hakgi 0 leaves the term replacement empty.
        /// </summary>
        public void hml_hangsa3_allyear(string syear, int hakgi)
        {


            Cursor.Current = Cursors.WaitCursor;

            List<List<string>> outs = new List<List<string>>();
            List<List<string>> outs2 = new List<List<string>>();//자체로 목록을 만드는 리스트
            List<List<string>> outs5 = new List<List<string>>();//제목을 만드는 리스트
            List<List<string>> outs8 = new List<List<string>>();
            List<List<string>> outs10 = new List<List<string>>();//폰트크기의 리스트
            List<string> item_inser = new List<string>(); //별도의 자리에 기록된 활동을 한줄에 다같이 기록하는 리스트
            List<string> item_inser8 = new List<string>();//비고칸에 기재될 내용 리스트
            List<string> item_inser10 = new List<string>();
            List<string> item_inser4 = new List<string>();
            List<int> out1 = new List<int>();//할당할 목록 번호를 기록하는 리스트
            List<int> out9 = new List<int>();//목록 채우는 방법에 대한 리스트 0윌별로 순서대로 채우기 1전체적으로 순서대로 채우기
            List<string> item_inser9 = new List<string>();//과목별로 형평성을 수립하여 과목마다 비율을 통일시킨다

            var g_siilsu_get = new dravalio.schoolmaster.g_siilsu_get.Form1(1);

            // When monh1 in printhml.ini is "1", apply_month_hangsa runs first and the database
            // file is read from the bin folder instead.
            if (inicls.IniControl.getIni(@".\printhml.ini", "printform", "monh1") == "1")
            { apply_month_hangsa(); }


            string db_naming = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb";

            if (inicls.IniControl.getIni(@".\printhml.ini", "printform", "monh1") == "1")
            {
                db_naming = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bin\\\\sm_md.mdb";
            }

            OleDbConnection myOleDbConnection = new OleDbConnection(db_naming);
            myOleDbConnection.Open();

            
            string[][] list31;
            List<string> list32;


            // Besides the event rows, list31 receives per-grade count arrays whose indexes line up
            // with mok_title below.
            var check_mok = g_siilsu_get.get_hangsa3_info("0", hakgi, out list31, out list32, myOleDbConnection);


            
            foreach (string check_mok2 in check_mok)
            {
                // Indexes 1 through 16 are read, so every row must split into at least 17 fields.
                string[] check_mok3 = check_mok2.Split('も');


                string check_mok1 = check_mok3[4];

                // Takes the second-to-last character of field 4, e.g. "ab3x" gives "3", which is
                // joined to field 1 after 'ロ'.
                string checkmok4 = check_mok1[check_mok1.Length - 2].ToString();


                // Rows of kind "11" or "6" replace the ten per-column fields with a fixed banner
                // that spells the label one character per column between angle brackets.
                if (check_mok3[6] == "11")
                {
                    item_inser.Add(check_mok3[3] + "も" + check_mok3[4] + "も" + check_mok3[1] + "ロ" + checkmok4 + "も" + check_mok3[2] + "ももも<も월も간も행も사も>ももも" +
                    check_mok3[16]);
                    item_inser9.Add("もももも" + "17" + "も"+"18"+"も"+"18"+"も"+"18"+"も"+"18"+"も"+"18"+"も" 
                    + "18" + "も" +"18"+"も"+"18"+"も"+"19"+"も" + "");

                }
                else if (check_mok3[6] == "6")
                {
                    item_inser.Add(check_mok3[3] + "も" + check_mok3[4] + "も" + check_mok3[1] + "ロ" + checkmok4 + "も" + check_mok3[2] + "ももも<も전も일も행も사も>ももも" +
                    check_mok3[16]);
                    item_inser9.Add("もももも" + "20" + "も" + "21" + "も" + "21" + "も" + "21" + "も" + "21" + "も" + "21" + "も"
                    + "21" + "も" + "21" + "も" + "21" + "も" + "22" + "も" + "");

                }
                else
                {
                    item_inser.Add(check_mok3[3] + "も" + check_mok3[4] + "も" + check_mok3[1] + "ロ" + checkmok4 + "も" + check_mok3[2] + "も" +
                    check_mok3[6] + "も" + check_mok3[7] + "も" + check_mok3[8] + "も" + check_mok3[9] + "も" + check_mok3[10] +
                    "も" + check_mok3[11] + "も" + check_mok3[12] + "も" + check_mok3[13] + "も" + check_mok3[14] + "も" +
                    check_mok3[15] + "も" + check_mok3[16]);
                    // Every branch adds 14 delimiters (15 fields), so the entries in item_inser9
                    // stay aligned column by column with the event rows.
                    item_inser9.Add("もももももももももももももも");
                }

            }


            // A non-empty result is appended to the notes under a heading for events whose dates
            // differ by class.
            string hangsa_status = g_siilsu_get.get_banh_nae2("0", myOleDbConnection);


            myOleDbConnection.Close();
            g_siilsu_get.Dispose();

            // Entries alternate as placeholder then replacement, so their order must be kept in
            // pairs.
            List<string> pro_itss = new List<string>();
            pro_itss.Add("20○○학년도");
            pro_itss.Add(inicls.IniControl.getIni(@".\inis.ini", "ayear", "ayear") + "학년도");

            pro_itss.Add("○학년");
            pro_itss.Add(inicls.IniControl.getIni(@".\usd.ini", "login", "ayear") + "학년");

            pro_itss.Add("○반");
            pro_itss.Add(inicls.IniControl.getIni(@".\usd.ini", "login", "aban") + "반");

            pro_itss.Add("○학기");
            
            string temp_st = hakgi.ToString() + "학기";
            if(hakgi==0)
            {
                temp_st = "";
            }
            pro_itss.Add(temp_st);

            // s4 grows by two per pass (s4 += 1 plus the loop step), so the 8 entries give 4 pairs
            // joined by 'ヲ'; the list must have an even count.
            for(int s4=0;s4<pro_itss.Count;s4++)
            {
                item_inser10.Add(pro_itss[s4] + "ヲ" + pro_itss[s4+1]);
                s4 += 1;
            }
            // Adds seven header entries, Monday through Sunday, each wrapped in 'ロ' and 'ヲ'.
            foreach (string day10 in new string[] {"월","화",
                    "수","목","금","토","일"})
            {
                item_inser4.Add("ロ"+day10+"ヲ");
            }

                string count_string = "";
                

                // Position s4 names column s4 of a list31 row; counts that are "" or "0" are
                // skipped.
                string[] mok_title = { "국어", "사회", "도덕", "수학", "과학", "실과", "체육", "음악", "미술", "영어", "바생", "술생", "줄생",
            "자율", "동아리", "봉사", "진로","A","B","합계"};

                if (syear == "0")
                {
                    string show_count = "";
                    for (int s3 = 0; s3 < 6; s3++)
                    {
                        show_count += "◈ " + (s3 + 1) + "학년: ";
                        for (int s4 = 0; s4 < list31[s3].Length; s4++)
                        {
                            if (list31[s3][s4] != "" && list31[s3][s4] != "0")
                            {
                                show_count += mok_title[s4] + "(" + list31[s3][s4] + "), ";
                            }
                        }
                        // Removes the trailing ", " so "국어(3), " becomes "국어(3)" before the line
                        // break.
                        show_count = show_count.TrimEnd()
                            .TrimEnd(',') + "\r\n";



                    }
                    count_string += show_count;
                }
                else
                {
                    // For example, syear "2" gives s5 = 1, so only list31[1] is printed; the outer
                    // loop only finds that row.
                    int s5 = int.Parse(syear) - 1;
                    string show_count = "◈ ";
                    for (int s3 = 0; s3 < 6; s3++)
                    {
                        if (s3 == s5)
                        {
                            for (int s4 = 0; s4 < list31[s5].Length; s4++)
                            {
                                if (list31[s3][s4] != "" && list31[s3][s4] != "0")
                                    {
                                        show_count += mok_title[s4] + "(" + list31[s3][s4] + "), " ;
                                    }

                                }
                        }
                        

                    }
                    show_count = show_count.TrimEnd()
                        .TrimEnd(',') + "\r\n" ;
                    count_string += show_count;
                }

                if (hangsa_status != "")
                {
                    count_string = count_string + "  《 학급별로 날짜가 다른 행사 》\r\n" + hangsa_status;
                }
                else
                {
                    // With no class-specific events, the final line break is dropped so the notes
                    // do not end in an empty line.
                    count_string = count_string.TrimEnd('\n').TrimEnd('\r');
                }
                // The notes text becomes one entry labelled 비고, joined to it by 'ヲ'.
                item_inser8.Add("レ" + "비고" + "ヲ" + count_string);

                Cursor.Current = Cursors.Default;
            




            outs2.Add(item_inser);
            string form_id = "hangsa3";
            string pro_naming = "행사운영계획";
            Font test_font = new Font("돋음", 7);
            // The notes text is measured at width 667 in a 7-point font to get a line count. That
            // count is converted to a height, and get_table_max_height then works from a base of
            // 27 * 181 + 28 = 4915.
            int cha_cha = get_boxlines(count_string, 667, test_font);
            int real_aweo1 = get_line_anurri_height(cha_cha, 1267, 489, 772);
            // The font is needed only for measuring, so it is disposed right after.
            test_font.Dispose();
            int real_chaee1 = get_table_max_height(27 * 181 + 28, real_aweo1,false);

            //화면구성
            //사전작업
            outs.Add(item_inser10);
                                //화면작업
            outs5.Add(item_inser4);

            out1.Add(1); //form_id 과목별 교과목번호
            out9.Add(0);
            out9.Add(1);
            out9.Add(2);

            outs8.Add(item_inser8);
            outs10.Add(item_inser9);

            // Event rows, weekday headers, placeholder pairs, notes and the aligned per-column
            // lines go in as outs2, outs5, outs, outs8 and outs10, along with the computed table
            // height real_chaee1.
            hml_maker_hangsa3(form_id, outs2, null, null, outs5, outs, outs8, pro_naming, out9,
                              true, false, true, "010", 0, "11111111", 3, out1, "", outs10,
                              null, null, true, null, 0, real_chaee1,null,false,1,"","","","",
                              "","",null,null,null
             );


        }



    }
}
