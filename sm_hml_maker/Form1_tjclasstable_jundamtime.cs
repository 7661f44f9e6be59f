/*
 * Writes HWP timetable documents by filling HML templates with data from the tukbulsil source.
 * hml_jttime builds one table per record across every 'ム' section, while hml_jttime_ban builds one
 * per requested grade-class by scanning all sections for that class. Both turn entries into
 * 'レ{period}{day}' cell keys with a parallel list of cell texts, and they track the largest
 * period, at least 6, to pick a template variant. get_tjtablennn or get_tjtable_ban fills a copy
 * of that template using get_all_jt_nae and fix_jnamesubj. All tables are then spliced into the
 * outer template at 'の', and the result is written under hwp and opened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using dravalio.schoolmaster.g_siilsu_get;
namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        public void hml_jttime()
        {
            //화면-HTML-전담-특별실-담임(현황,시간표) 월요일~금요일
            Cursor.Current = Cursors.WaitCursor;
            List<int> knna2 = new List<int>();
            List<string> knna0 = new List<string>();
            List<List<string>> knna3 = new List<List<string>>();
            List<List<string>> knna4 = new List<List<string>>();
            string tt = get_fromfile("tukbulsil", Encoding.Unicode);

            if (tt == "" || ee_redown_jt == true) { tt = new dravalio.schoolmaster.tukbulsil.Form1(1).load_tukbulsil_webdb(); }//db에서 가져오기
            string[] dbae = tt.Split('ム');
            if (dbae.Length < 2) { return; }

            // maxgysi starts at 6 and only grows, so the chosen template has at least six period
            // rows. gjdj is the section index and is stored per record.
            int maxgysi = 6;
            int gjdj = -1;
            foreach (string msae in dbae)
            {
                gjdj++;
                string[] msae2 = msae.Split('コ');
                // Records inside a section are read from last to first.
                for (int n = msae2.Length - 1; n >= 0; n--)
                {
                    string[] dbb = msae2[n].Split('ヲ');
                    if (dbb.Length >= 2)
                    {
                        string dbname = dbb[0];
                        List<string> jtnna = new List<string>();
                        List<string> jtnnb = new List<string>();
                        string[] aetj2 = dbb[1].Split('レ');
                        foreach (string aetj in aetj2)
                        {
                            string[] tjay = aetj.Split('_');
                            if (tjay.Length >= 4)
                            {
                                maxgysi = get_maxgysi_jt(tjay[1], maxgysi);

                                // Field 1 is the period and field 0 the day, so period 2 on Monday
                                // gives the key "レ2월" that the templates contain. The cell text is
                                // grade-class with the class cut to three characters, plus field 4
                                // when present. Trailing hyphens left by empty fields are trimmed.
                                jtnna.Add("レ" + tjay[1] + tjay[0]);
                                string jtnnnn = tjay[2] + "-" + cut_3string(tjay[3]);
                                if (tjay.Length >= 5)
                                {
                                    jtnnnn += "-" + tjay[4];
                                }
                                jtnnb.Add(jtnnnn.TrimEnd(new char[] { '-' }));
                            }//if
                        }//foreach
                        // These four lists stay parallel: section index, record name, cell keys
                        // and cell texts share one position per record.
                        knna2.Add(gjdj);
                        knna0.Add(dbname);
                        knna3.Add(jtnna);
                        knna4.Add(jtnnb);

                    }//if
                }//for
            }
            if (knna0.Count == 0) { return; }

            string which_db = "btimetj_t1";
            StringBuilder zae = new StringBuilder(1000000);
            string bz1 = get_fromfile(dbpath_hml + which_db + "\\t");
            // bz1 is the outer document holding the 'の' placeholder. bz2 is the table template for
            // the period count; for example, maxgysi 7 reads file t7 in the btimetj_t1 folder.
            string bz2 = get_fromfile(dbpath_hml + which_db + "\\t" + maxgysi.ToString());//3_complited.hml 불러와서
            string bz3 = "";

            // Walking backwards undoes the reversal inside each section but reverses the section
            // order. For example, sections A[r1,r2] and B[r3] are collected as r2,r1,r3 and
            // printed as r3,r1,r2.
            for (int n = knna0.Count - 1; n >= 0; n--)
            {
                bz3 += get_tjtablennn(bz2, knna0[n], knna3[n], knna4[n], maxgysi, knna2[n]);//자료정리 이부분이 핵심
            }
            // When the table count is odd, the t0 template is appended so tables come in pairs.
            if (knna0.Count % 2 == 1)
            {
                bz3 += get_fromfile(dbpath_hml + which_db + "\\t0");//2_complited.hml 불러와서
            }

            zae.Append(bz1);
            zae.Replace("の", bz3);
            string dasufilename = "hwp\\전담_특별실_시간표.hwp";
            // StreamWriter throws if the hwp folder does not exist. Process.Start opens the
            // written file with the application associated with its extension.
            System.IO.StreamWriter bokx = new System.IO.StreamWriter(dasufilename);
            bokx.Write(zae);
            bokx.Close();
            System.Diagnostics.Process.Start(dasufilename);

            Cursor.Current = Cursors.Default;
        }

        public void hml_jttime_ban(List<string> hak_ban)
        {
            //화면-HTML-전담-특별실-학급(시간표) 월요일~금요일
            Cursor.Current = Cursors.WaitCursor;
            List<int> knna2 = new List<int>();
            List<string> knna0 = new List<string>();
            List<List<string>> knna3 = new List<List<string>>();
            List<List<string>> knna4 = new List<List<string>>();
            string tt = get_fromfile("tukbulsil", Encoding.Unicode);

            if (tt == "" || ee_redown_jt == true) { tt = new dravalio.schoolmaster.tukbulsil.Form1(1).load_tukbulsil_webdb(); }//db에서 가져오기
            string[] dbae = tt.Split('ム');
            if (dbae.Length < 2) { return; }

            int maxgysi = 6;
            // Every class in hak_ban gets a table even if no entry matches it, so knna0 is empty
            // only when hak_ban is.
            foreach (string 학반 in hak_ban)
            {
                List<string> jtnna = new List<string>();
                List<string> jtnnb = new List<string>();

                int gjdj = -1;
                foreach (string msae in dbae)
                {
                    gjdj++;
                    string[] msae2 = msae.Split('コ');
                    for (int n = msae2.Length - 1; n >= 0; n--)
                    {
                        string[] dbb = msae2[n].Split('ヲ');
                        if (dbb.Length >= 2)
                        {
                            string[] aetj2 = dbb[1].Split('レ');
                            foreach (string eelt in aetj2)
                            {
                                string dbname = dbb[0];
                                string[] tjay = eelt.Split('_');
                                // Matches against "grade-class". In section 1, tjay[4] is read
                                // below when present.
                                if (tjay.Length >= 4 && tjay[2] + "-" + tjay[3] == 학반)
                                {
                                    // Section 1 entries show the record name followed by field 4
                                    // in parentheses, and section 0 names get a leading mark.
                                    // Several entries for one slot are later stacked in the same
                                    // cell.
                                    if (gjdj == 1 && tjay.Length >= 5) { dbname += "(" + tjay[4] + ")"; }
                                    if (gjdj == 0) { dbname = "∎" + dbname; }

                                    maxgysi = get_maxgysi_jt(tjay[1], maxgysi);
                                    jtnna.Add("レ" + tjay[1] + tjay[0]);
                                    jtnnb.Add(dbname);
                                }

                            }
                        }//if
                    }//for
                }
                // Every class table uses style 3, which is not 0, so fix_jnamesubj goes on to look
                // for subjects in the cell texts.
                knna2.Add(3);
                knna0.Add(학반);
                knna3.Add(jtnna);
                knna4.Add(jtnnb);
            }

            if (knna0.Count == 0) { return; }

            string which_db = "btimetj_t2";
            StringBuilder zae = new StringBuilder(1000000);
            string bz1 = get_fromfile(dbpath_hml + which_db + "\\t");
            string bz2 = get_fromfile(dbpath_hml + which_db + "\\t" + maxgysi.ToString());//3_complited.hml 불러와서
            string bz3 = "";

            for (int n = knna0.Count - 1; n >= 0; n--)
            {
                bz3 += get_tjtable_ban(bz2, knna0[n], knna3[n], knna4[n], maxgysi, knna2[n]);//자료정리 이부분이 핵심
            }
            if (knna0.Count % 2 == 1)
            {
                bz3 += get_fromfile(dbpath_hml + which_db + "\\t0");//2_complited.hml 불러와서
            }

            zae.Append(bz1);
            zae.Replace("の", bz3);
            string dasufilename = "hwp\\학급별_전담_특별실_시간표.hwp";
            System.IO.StreamWriter bokx = new System.IO.StreamWriter(dasufilename);
            bokx.Write(zae);
            bokx.Close();
            System.Diagnostics.Process.Start(dasufilename);

            Cursor.Current = Cursors.Default;
        }

        string get_tjtablennn(string tn, string ss_name, List<string> ss_nna, List<string> ss_nnb, int maxgysi, int jj)
        {   //1월요일~토요일 다 하나의 스트링이 넘어옴
            string 강조기호 = "";
            // Section 0 tables get the "■ " prefix and their plain name, while other sections
            // append a subject list built from the cell texts.
            if (jj == 0) { 강조기호 = "■ "; }
            string ss_nnn = 강조기호 + fix_jnamesubj(jj, ss_name, ss_nnb);

            string _n = "\r\n";
            string _n2 = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"8\"><CHAR>";
            StringBuilder tjtablennn = new StringBuilder(30000);
            tjtablennn.Append(tn);
            tjtablennn.Replace("レ제", get_text(ss_nnn));

            string[] yyal = new string[] { "월", "화", "수", "목", "금" };
            // Every key from period 1 to maxgysi on each weekday is replaced either with nothing
            // or with all texts for that slot. StringBuilder.Replace changes every occurrence, and
            // "レ1월" never matches inside "レ10월" because the day follows the digits directly.
            for (int i = 1; i <= maxgysi; i++)
            {
                for (int yk = 0; yk < yyal.Length; yk++)
                {
                    string ns = "レ" + i.ToString() + yyal[yk];//レ2월 이런식
                    if (ss_nna.IndexOf(ns) == -1)
                    {
                        tjtablennn.Replace(ns, "");
                    }
                    else
                    {
                        // Any CRLF left between stacked entries in the get_text output is replaced
                        // with markup that closes the paragraph and opens a new one with CharShape
                        // 8, so each entry gets its own line in the cell.
                        tjtablennn.Replace(ns, get_text(get_all_jt_nae(ns, ss_nna, ss_nnb)).Replace(_n, _n2));
                    }
                }
            }
            tjtablennn.Replace("0-0-창", "창체(동)");
            return tjtablennn.ToString();
        }

        string get_tjtable_ban(string tn, string ss_name, List<string> ss_nna, List<string> ss_nnb, int maxgysi, int jj)
        {   //1월요일~토요일 다 하나의 스트링이 넘어옴
            string ss_nnn = "" + fix_jnamesubj(jj, ss_name, ss_nnb);

            string _n = "\r\n";
            // get_tjtable_ban works like get_tjtablennn, except there is no "■ " prefix and new
            // lines use CharShape 9.
            string _n2 = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"9\"><CHAR>";
            StringBuilder tjtablennn = new StringBuilder(30000);
            tjtablennn.Append(tn);
            tjtablennn.Replace("レ제", get_text(ss_nnn));

            string[] yyal = new string[] { "월", "화", "수", "목", "금" };
            for (int i = 1; i <= maxgysi; i++)
            {
                for (int yk = 0; yk < yyal.Length; yk++)
                {
                    string ns = "レ" + i.ToString() + yyal[yk];//レ2월 이런식
                    if (ss_nna.IndexOf(ns) == -1)
                    {
                        tjtablennn.Replace(ns, "");
                    }
                    else
                    {
                        tjtablennn.Replace(ns, get_text(get_all_jt_nae(ns, ss_nna, ss_nnb)).Replace(_n, _n2));
                    }
                }
            }
            tjtablennn.Replace("0-0-창", "창체(동)");
            return tjtablennn.ToString();
        }
        string get_all_jt_nae(string gy, List<string> yt1, List<string> yt2)
        {
            string e = "";
            for (int n = 0; n < yt1.Count; n++)
            {
                // yt1 and yt2 are parallel lists, and non-empty texts whose key equals gy are
                // joined with CRLF. For example, keys [レ1월, レ2화, レ1월] with texts [3-1, 4-2, 5-1]
                // give "3-1\r\n5-1" for レ1월, and the trims drop the final line break.
                if (yt1[n] == gy && yt2[n] != "") { e += yt2[n] + "\r\n"; }
            }
            return e.TrimEnd(new char[] { '\n' }).TrimEnd(new char[] { '\r' });
        }

        int get_maxgysi_jt(string n, int maxx)
        {
            // A period that fails to parse leaves the maximum unchanged: ("8", 6) gives 8, and
            // ("x", 6) gives 6.
            try
            {
                int nn = int.Parse(n);
                if (nn > maxx) { return nn; }
                return maxx;
            }
            catch { }
            return maxx;
        }
        string cut_3string(string nn)
        {
            if (nn.Length <= 3) { return nn; }
            return nn.Substring(0, 3);
        }

        string fix_jnamesubj(int jj, string namee, List<string> ssb)
        {
            if (jj == 0) { return namee; }

            List<string> subject_names = new List<string>();
            foreach (string aetj in ssb)
            {
                // For non-zero styles, each cell text is split on '-', and its third part (present
                // only when there are at least two hyphens) is collected once. For example, 3-1-A
                // and 4-2-A give "name (long name of A)". The trims remove the trailing ", ", and
                // with no subjects the name is returned alone.
                string[] tjay = aetj.Split('-');
                if (tjay.Length >= 3 && subject_names.Contains(tjay[2]) == false)
                {
                    subject_names.Add(tjay[2]);
                }
            }
            string s3 = "";
            foreach (string k in subject_names)
            {
                s3 += smhamsu.Class1.convert_tolongname(k) + ", ";
            }
            s3 = s3.TrimEnd().TrimEnd(new char[] { ',' }).ToString();

            if (s3 == "") { return namee; }
            return namee + " (" + s3 + ")";
        }

    }
}
