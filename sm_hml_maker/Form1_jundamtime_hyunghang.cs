/*
 * Builds a per-teacher summary table from the tukbulsil data and hands it to the HML generator.
 * hml_jundam_time_hyunghang reads the second 'ム' section and counts entries per teacher, subject
 * and grade key. It sorts those keys, then rescans the section for each key to collect distinct
 * classes and the teacher's total entry count. The resulting 'も'-delimited rows, with a header row
 * and per-teacher 'ロ' markers, go to print_jtime_hml, which wraps them in the list levels and
 * fixed options that hml_maker takes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using dravalio.schoolmaster.kju_zip_class;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.smhamsu;
namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        public void hml_jundam_time_hyunghang()
        {   //회의용 전담 시간표 현황 출력
            Cursor.Current = Cursors.WaitCursor;

            string tt = get_fromfile("tukbulsil", System.Text.Encoding.Unicode);

            // When the local file is empty or a re-download is flagged, the data comes from the
            // web database instead. Only section index 1 is used here, so data with fewer than two
            // 'ム' sections produces no output.
            if (tt == "" || ee_redown_jt == true) 
            { tt = new dravalio.schoolmaster.tukbulsil.Form1(1).load_tukbulsil_webdb(); }//db에서 가져오기
            string[] dbae = tt.Split('ム');
            if (dbae.Length < 2) { return; }

            string[] ss = dbae[1].Split('コ');


            List<string> etj = new List<string>();
            List<int> vms = new List<int>();
            List<string> ttnn = new List<string>();
            List<int> ttnn2 = new List<int>();

            List<int> lfm1 = new List<int>();
            List<string> njn = new List<string>();

            foreach (string sssr1 in ss)
            {
                string[] jty = sssr1.Split('ヲ');
                if (jty.Length >= 2)
                {
                    foreach (string sssr2 in jty[1].Split('レ'))
                    {
                        string[] yuu = sssr2.Split('_');
                        // An entry needs at least five '_' fields: index 2 is the grade, 3 the
                        // class and 4 the short subject code, which is turned into its long name
                        // for the key. A repeated key only increments its parallel count in vms.
                        if (yuu.Length >= 5)
                        {
                            string jtname = jty[0] + "も" + smhamsu.Class1.convert_tolongname(yuu[4]) + "も" + yuu[2] + "학년";
                            int gdn = etj.IndexOf(jtname);
                            if (gdn == -1) { etj.Add(jtname); vms.Add(1); }
                            else { List<int> c42 = vms; int i4 = gdn; int maxra = c42[i4]; c42[i4] = maxra + 1; }
                        }
                    }
                }

            }

            List<string> tjlggn = new List<string>();
            for (int n = 0; n < etj.Count; n++)
            {
                // Each key is joined with its count so the pair stays together through sorting.
                // etj and ttnn are then rebuilt in sorted order, while vms keeps the old order and
                // is later used only for its Count.
                tjlggn.Add(etj[n] + "レ" + vms[n]);
            }

            tjlggn.Sort();
            etj.Clear();

            foreach (string mmmk in tjlggn)
            {
                string[] kk = mmmk.Split('レ');
                etj.Add(kk[0]);
                ttnn.Add(kk[1]);
            }

            for (int g = 0; g < etj.Count; g++)
            {
                lfm1.Add(0);
                ttnn2.Add(0);
                List<string> TJ2 = new List<string>();

                string[] kk = etj[g].Split('も');
                // An entry matches only when its grade plus subject code equals these two
                // characters. For example, grade "3" with a one-character code C whose long name
                // starts with C gives "3C" on both sides.
                string jawol_so3 = kk[2][0].ToString() + kk[1][0].ToString();

                foreach (string obj in ss)
                {
                    string[] jj = obj.Split('ヲ');
                    if (jj.Length >= 2 && jj[0] == kk[0])
                    {
                        foreach (string TJ1 in jj[1].Split('レ'))
                        {
                            // ttnn2 counts every 'レ' piece of the teacher's record, including
                            // pieces with fewer than five fields. Distinct class numbers from
                            // matching entries are collected in TJ2.
                            ttnn2[g]++;//시간맘반드시맘들어감
                            string[] TJ_1 = TJ1.Split('_');
                            if (TJ_1.Length >= 5 && TJ_1[2] + TJ_1[4] == jawol_so3)
                            {
                                lfm1[g]++;//주당시수에맘들어감
                                if (TJ2.Contains(TJ_1[3]) == false) { TJ2.Add(TJ_1[3]); }
                            }
                        }
                    }
                }

                njn.Add(get_listvalue_tostring_sort(TJ2));
            }

            int iii = etj.Count;
            // The lists are filled in lockstep, so any count mismatch abandons the whole output.
            if (iii != vms.Count || iii != njn.Count || iii != ttnn2.Count) { return; }
            List<string> knna0_1 = new List<string>();
            List<string> tk_DBnae = new List<string>();
            tk_DBnae.Add("전담교사も담당교과も학년も배정학급も주당시수も주당총시수も비고");
            for (int n = 0; n < etj.Count; n++)
            {
                string[] kk = etj[n].Split('も');
                // The same "ロnameロ" tag prefixes the subject and total cells and is also collected
                // in knna0_1 for the bottom-title list.
                string aaw2 = "ロ" + kk[0] + "ロ";
                knna0_1.Add(aaw2);
                tk_DBnae.Add(kk[0] + "も" + aaw2 + kk[1] + "も" + kk[2] + "も" + njn[n] + "も" + ttnn[n] + "も" + aaw2 + ttnn2[n] + "も");
            }

            print_jtime_hml(tk_DBnae, knna0_1);
        }

        void print_jtime_hml(List<string> dbnae, List<string> jdname)
        {   //대문자 A-K : 한셀당 문자열 개수
            List<List<string>> aetj222 = new List<List<string>>();              //A(시간표)
            List<List<string>> knna6 = new List<List<string>>();                //B(셀병합)
            List<List<string>> knna7 = new List<List<string>>();                //C(셀위치)
            List<List<string>> of_the_day_list = new List<List<string>>();      //D(하단 제목)

            List<string> eltrkdml = new List<string>();//표출력형태 목록
            List<int> is1 = new List<int>();
            List<int> is2 = new List<int>();
            List<string> gg1 = new List<string>();//모든 상단 제목목록
            List<string> k41 = new List<string>();//모든 하단 제목목록

            Cursor.Current = Cursors.WaitCursor;

            for (int x = 1; x < jdname.Count; x++) { k41.Add(jdname[x] + "ヲ"); }

            k41.Add("0학년ヲ전학년");

            //count번째 수준에 이영역(상단제목을 따로 리스트로 만들었으면 count번째 요소에 추가)
            for (int x = 1; x < dbnae.Count; x++) { gg1.Add(dbnae[x]); }

            // gg1 was filled from index 1 on, so the header row is left out of level 0 of the
            // table list.
            aetj222.Add(gg1);// A(시간표) 0번째 수준
            of_the_day_list.Add(k41);
            // B(셀병합)0번째 수준 없음
            // C(셀위치)0번째 수준 없음

            is2.Add(0);
            is2.Add(1);
            is2.Add(5);

            is1.Add(0);
            //표출력형태
            eltrkdml.Add("7");

            string titl12 = "btimetj_g";
            //이 영역에서 출력옵션 설정하기
            hml_maker(titl12, aetj222, null, null, of_the_day_list, knna6, knna7, "교과전담 운영계획",
                is2, true, false, true, "010", 0, "11111111", 3, is1, "", null, null, null, true, null, 0, 0, null, false, 1, "", "", "", "", "", "", null, eltrkdml, null);
            Cursor.Current = Cursors.Default;
        }

    }
}
