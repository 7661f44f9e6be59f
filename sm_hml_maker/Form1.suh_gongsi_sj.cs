using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Diagnostics.Contracts;
using System.Linq;


using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.kjuclass;
using System.Drawing.Printing;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds the minimal input for one document section and hands it to hml_maker under the
        /// "sjjun" data key. Each list-of-lists gets exactly one empty inner list, and each index
        /// list gets one value, so everything describes a single empty section; image1list is
        /// passed with no entries at all.
        /// </summary>
        public void hml_maker_sample2(string syear, string hakgi, string savefilename)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            string savedata = "sjjun";
            // Only an empty string triggers the default output name; any other value, including
            // whitespace, is used unchanged.
            if (savefilename == "")
                savefilename = "한글출력";
            List<List<string>> sjnamelist = new List<List<string>>();
            List<List<string>> celllist = new List<List<string>>();
            List<List<string>> hplist = new List<List<string>>();
            List<List<string>> image1list = new List<List<string>>();
            List<List<string>> image2list = new List<List<string>>();
            List<List<string>> image3list = new List<List<string>>();
            List<string> title = new List<string>();
            List<string> title2 = new List<string>();
            List<string> title3 = new List<string>();
            List<string> title4 = new List<string>();
            List<string> gubun_list = new List<string>();
            List<int> aban_index_list = new List<int>();
            List<int> sbgi = new List<int>();
            List<string> subject_list = new List<string>();

            OleDbConnection aa = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            aa.Open();
            // A hakgi of "0" opens both term databases in turn, "1" opens only sj1.mdb and "2"
            // only sj2.mdb; each connection is closed straight after opening.
            if (hakgi == "1" || hakgi == "0")
            {
                OleDbConnection bb = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
                bb.Open();
                bb.Close();
            }
            if (hakgi == "2" || hakgi == "0")
            {
                OleDbConnection cc = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
                cc.Open();
                cc.Close();
            }
            aa.Close();

            // The four empty title lists are added as the sole entry of their containers, which
            // keeps every container at the same length of one.
            sjnamelist.Add(subject_list);
            celllist.Add(title);
            hplist.Add(title2);
            image2list.Add(title3);
            image3list.Add(title4);

            // One entry each, matching the one section; sbgi gets 0 and aban_index_list gets 1.
            aban_index_list.Add(1);
            sbgi.Add(0);

            List<string> subj = new List<string>();
            int tpages = 0;
            hml_maker(savedata, sjnamelist, null, null, image1list, celllist, hplist, savefilename,
                         sbgi, true, false, true, "010", 0,
                         "11111111", 3, aban_index_list, "", image2list, image3list, null, true, null, 0, tpages, null, false, 1, "",
                         "", "", "", "", "", null, null, null, 0, true, subj, null);
        }

        /// <summary>
        /// Assembles an HWP-ML document by concatenating text templates and substituting
        /// placeholder tokens, then writes it under hwp\ and opens it through the shell. nae holds
        /// one list per subject, and each string in it is a record whose fields are joined by 'も'.
        /// subjlist is indexed in step with nae, so it needs at least as many entries. gijun holds
        /// the grade labels, and its count must be 3, 4 or 5, because only those counts fill the
        /// row-address tables used below.
        /// </summary>
        private void suh_gongsi(List<List<string>> nae, List<string> subjlist, List<string> gijun, string hakgi, bool garo, bool jundam)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            string ahakyun = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
            string syear = inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear");

            // gp is the number of grade levels, and each record occupies gp table rows; gp2 is the
            // extra rows beyond the first.
            int gp = gijun.Count;
            int gp2 = gp - 1;
            // For example, three levels select the "suh_gongsi\3\" template folder under
            // dbpath_hml, or "suh_gongsi\3g\" when garo is set.
            string giju_dir = dbpath_hml + "suh_gongsi\\" + gp.ToString() + "\\";
            if (garo)
                giju_dir = dbpath_hml + "suh_gongsi\\" + gp.ToString() + "g\\";
            // ch_bunlyu1 ends the current paragraph and opens one with PageBreak="true", so every
            // subject after the first starts on a new page. ch_bunlyu2 ends a paragraph and opens
            // a plain one; it is used to turn line breaks inside a field into separate paragraphs.
            string ch_bunlyu1 = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            string ch_bunlyu2 = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"3\"><CHAR>";

            StringBuilder sb = new StringBuilder(1000000);
            StringBuilder sbt = new StringBuilder(100000);
            string t1 = get_fromfile(giju_dir + "t1.txt"); // 성취율
            string t2 = get_fromfile(giju_dir + "t2.txt"); // 평가방법
            string t2_0 = get_fromfile(giju_dir + "t2_0.txt") + get_fromfile(giju_dir + "t2_2.txt"); // 평가방법 병합 - 공동체

            sb.Append(get_fromfile(giju_dir + "a.txt")); // 머리말

            for (int i = 0; i < nae.Count; i++)
            {
                if (i > 0)
                    sb.Append(ch_bunlyu1);
                List<string> t_list = nae[i];
                // This equals 4 + count * gp. For example, 3 records with gp 3 give 4 + 3 + 6 = 13
                // rows, and that value goes into the header template's row-count placeholder.
                int row_count = 4 + t_list.Count + (t_list.Count * gp2);
                // These lists start empty in this method. With nothing added, the IndexOf checks
                // below return -1, so every row uses t1 or t2 and spans the full gp rows.
                List<int> sg_list = new List<int>();
                List<int> row_count_list = new List<int>();
                List<int> my_list = new List<int>();
                sbt.Append(get_fromfile(giju_dir + "t0.txt"));
                sbt.Replace("ム로카", row_count.ToString());
                sbt.Replace("20○○", syear);
                sbt.Replace("○학기", hakgi + "학기");
                if (jundam)
                {
                    // In jundam mode, each subjlist entry carries the grade as its first character
                    // and the subject name after it. For example, "3X" yields "X과" and "3학년".
                    sbt.Replace("○○과", subjlist[i].Substring(1) + "과");
                    sbt.Replace("○학년 ○반", subjlist[i][0] + "학년");
                }
                else
                {
                    sbt.Replace("○○과", fix_subj_titlename(subjlist[i], ahakyun) + "과");
                    sbt.Replace("○학년 ○반", ahakyun + "학년");
                }
                sb.Append(sbt);
                // sbt is a scratch buffer reused for each template, so it must be cleared after
                // every append to sb, or text would be duplicated.
                sbt.Clear();
                // gc is the running table row address. It starts at 3, after the header rows
                // supplied by t0, and keeps counting across all records of the subject.
                int gc = 3;

                List<string> row_start = new List<string>();
                List<string> row_start2 = new List<string>();
                // These are the RowAddr values written in the templates: row_start for t1, used by
                // the first record, and row_start2 for t2, used by the rest. With gp 3, t1 uses
                // rows 3 to 5 and t2 uses rows 6 to 8.
                if (gp == 3)
                {
                    row_start.Add("3");
                    row_start.Add("4");
                    row_start.Add("5");
                    row_start2.Add("6");
                    row_start2.Add("7");
                    row_start2.Add("8");
                }
                else if (gp == 4)
                {
                    row_start.Add("3");
                    row_start.Add("4");
                    row_start.Add("5");
                    row_start.Add("6");
                    row_start2.Add("7");
                    row_start2.Add("8");
                    row_start2.Add("9");
                    row_start2.Add("10");
                }
                else if (gp == 5)
                {
                    row_start.Add("3");
                    row_start.Add("4");
                    row_start.Add("5");
                    row_start.Add("6");
                    row_start.Add("7");
                    row_start2.Add("8");
                    row_start2.Add("9");
                    row_start2.Add("10");
                    row_start2.Add("11");
                    row_start2.Add("12");
                }
                for (int i2 = 0; i2 < t_list.Count; i2++)
                {
                    List<string> row_start_t = row_start2;
                    string yean2 = t2;
                    // Only the first record uses the t1 template and its row numbers; every later
                    // record uses t2.
                    if (i2 == 0)
                    {
                        yean2 = t1;
                        row_start_t = row_start;
                    }
                    int gp_t = gp;
                    if (my_list.IndexOf(i2) != -1)
                    {
                        yean2 = t2_0;
                    }
                    else
                    {
                        int si = sg_list.IndexOf(i2);
                        if (si != -1) gp_t = row_count_list[si];
                    }

                    sbt.Append(yean2);
                    // Renumbers the template rows to consecutive addresses. With gp 3, the first
                    // record keeps rows 3 to 5 and gc reaches 6. The second record's rows 6 to 8
                    // stay 6 to 8, and the third record's rows 6 to 8 become 9 to 11.
                    for (int i3 = 0; i3 < gp; i3++)
                    {
                        sbt.Replace("RowAddr=\"" + row_start_t[i3] + "\"", "RowAddr=\"" + gc + "\"");
                        gc++;
                    }
                    // The row-span placeholder receives gp_t, which here is always gp.
                    sbt.Replace("ム로스펜", gp_t.ToString());
                    string[] zz = t_list[i2].Split('も');
                    // Placeholders "レ0", "レ1" and so on are replaced from the highest index down.
                    // This way "レ1" cannot match the start of "レ10" before that longer token is
                    // replaced; five-level records have 11 fields, indices 0 to 10.
                    for (int i3 = zz.Length - 1; i3 >= 0; i3--)
                    {
                        sbt.Replace("レ" + i3, get_text(zz[i3]).Replace("\r\n", ch_bunlyu2));
                    }
                    // Grade-label placeholders "ヲ0" onward are filled from gijun; with at most
                    // five labels, no token is a prefix of another.
                    for (int i3 = 0; i3 < gijun.Count; i3++)
                    {
                        sbt.Replace("ヲ" + i3, get_text(gijun[i3]));
                    }
                    sb.Append(sbt);
                    sbt.Clear();
                }

                // The footer receives gc, which is now the first row address after all records.
                // For example, 3 records with gp 3 leave gc at 3 + 9 = 12.
                sbt.Append(get_fromfile(giju_dir + "t3.txt"));
                sbt.Replace("ム로에더", (gc).ToString());
                if (jundam)
                {
                    sbt.Replace("○학기", hakgi + "학기 " + subjlist[i].Substring(1));
                }
                else
                {
                    sbt.Replace("○학기", hakgi + "학기 " + conv_hakja_subjname(subjlist[i], ahakyun, 15, false));
                }
                // The repeat count shown in the footer is the number of records for this subject.
                sbt.Replace("○회", t_list.Count + "회");
                sb.Append(sbt);
                sbt.Clear();
            }
            // b.txt closes the document that a.txt opened.
            string bt = get_fromfile(giju_dir + "b.txt");
            sb.Append(bt);
            // The default name covers all subjects for the logged-in grade. A single subject
            // replaces it with that subject's name, and jundam mode uses the name rules below
            // instead. The school name comes from the ahak2 key in usd.ini.
            string fn = "hwp\\" + syear + "학년도 " + inicls.IniControl.getIni(".\\usd.ini", "login", "ahak2") +
                "초 " + hakgi + "학기 " + ahakyun + "학년 전과목 교수학습 및 평가계획.hwp";
            if (subjlist.Count == 1)
            {
                fn = "hwp\\" + syear + "학년도 " + inicls.IniControl.getIni(".\\usd.ini", "login", "ahak2") +
                "초 " + hakgi + "학기 " + ahakyun + "학년 " + subjlist[0] + "과 교수학습 및 평가계획.hwp";
            }
            if (jundam)
            {
                if (subjlist.Count == 1)
                {
                    fn = "hwp\\" + syear + "학년도 " + inicls.IniControl.getIni(".\\usd.ini", "login", "ahak2") +
                        "초 " + hakgi + "학기 " + subjlist[0][0] + "학년 " + subjlist[0].Substring(1) + "과 교수학습 및 평가계획.hwp";
                }
                else
                {
                    fn = "hwp\\" + syear + "학년도 " + inicls.IniControl.getIni(".\\usd.ini", "login", "ahak2") +
                        "초 " + hakgi + "학기 교수학습 및 평가계획.hwp";
                }
            }
            // StreamWriter overwrites any existing file and writes UTF-8 by default; the hwp
            // folder is resolved against the working directory.
            StreamWriter ofile1 = new StreamWriter(fn);
            ofile1.Write(sb);
            ofile1.Close();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            // Opens the written file with whatever application the shell associates with .hwp.
            System.Diagnostics.Process.Start(fn);
        }

        /// <summary>
        /// Lets the user choose subjects through pop_subjlist_Form, then reads each chosen
        /// subject's assessment rows from suh_s.mdb. Each row becomes one 'も'-joined record, and
        /// the records are passed to suh_gongsi. An syear of "0" selects jundam mode.
        /// </summary>
        public void prt_suh_gongsi(List<string> subjlist, string ahakgi, string syear)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            bool jundam = false;
            if (syear == "0")
            {
                jundam = true;
            }
            bool garo = false;
            string t_hakgi = ahakgi;
            List<string> subj_t_list = new List<string>();
            pop_subjlist_Form fm = new pop_subjlist_Form();
            fm.Ee_subjlist = subjlist;
            fm.Ee_3hakgi = false;
            fm.Ee_hakgi = t_hakgi;
            fm.Ee_jundam = jundam;
            fm.Ee_jj = "1";
            // The wait cursor is reset before the dialog opens; cancelling the dialog returns
            // without reading any data.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            if (fm.ShowDialog() == DialogResult.OK)
            {
                subj_t_list = fm.Ee_subj_checked;
                t_hakgi = fm.Ee_hakgi;
                garo = fm.Ee_garo;
            }
            else return;
            bool sbsigi = false;
            // A psigi setting of "0" makes the time label show the month only, without the week.
            if (inicls.IniControl.getIni(".\\suh.ini", "suhang", "psigi") == "0")
            {
                sbsigi = true;
            }
            bool siljuk_yes = false;
            List<List<string>> nslist = new List<List<string>>();
            List<string> gslist = new List<string>();
            // The grade labels come from the pgijun setting, split on 'レ'. Fewer than three parts
            // fall back to the three default labels. The record builders below handle only three,
            // four or five labels.
            string[] g10 = inicls.IniControl.getIni(".\\suh.ini", "suhang", "pgijun").Split('レ');
            if (g10.Length < 3)
            {
                gslist.Add("상");
                gslist.Add("중");
                gslist.Add("하");
            }
            else
            {
                foreach (string s0 in g10)
                    gslist.Add(s0);
            }
            if (syear != "0")
            {
                OleDbConnection ab = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=suh_s.mdb");
                ab.Open();
                foreach (string ss in subj_t_list)
                {
                    List<string> nslist_s = new List<string>();
                    // Each subject name from the dialog is used as the table name, and the term is
                    // bound to the single positional '?' parameter. Results are ordered by aweekt,
                    // sdan, sno and sgno.
                    string ssql = "Select asigim, asigiw, sungchi, sdan, ayung, anae, uii, sno, d31, d32, d33 " +
                            "From " + ss + " Where ahak = ? order by aweekt, sdan, sno, sgno";
                    // With four labels, the query also selects d51 to d55, but the record uses
                    // only indices 8 to 11, which are d41 to d44. With five labels, indices 8 to
                    // 12 are d51 to d55.
                    if (gslist.Count == 4)
                    {
                        ssql = "Select asigim, asigiw, sungchi, sdan, ayung, anae, uii, sno, d41, d42, d43, d44, d51, d52, d53, d54, d55 " +
                            "From " + ss + " Where ahak = ? order by aweekt, sdan, sno, sgno";
                    }
                    else if (gslist.Count == 5)
                    {
                        ssql = "Select asigim, asigiw, sungchi, sdan, ayung, anae, uii, sno, d51, d52, d53, d54, d55 " +
                            "From " + ss + " Where ahak = ? order by aweekt, sdan, sno, sgno";
                    }
                    OleDbCommand cb = new OleDbCommand(ssql, ab);
                    cb.Parameters.AddWithValue("ahak", t_hakgi);
                    OleDbDataReader db = cb.ExecuteReader();
                    while (db.Read())
                    {
                        // For example, month 3 and week 2 give "3월 2주", or "3월" when only months
                        // are shown.
                        string s1 = db[0].ToString() + "월 " + db[1].ToString() + "주";
                        if (sbsigi == true)
                            s1 = db[0].ToString() + "월";
                        string s4 = db[6].ToString();
                        string say = "";
                        if (gslist.Count == 3)
                        {
                            // Record layout: field 0 is the time label, fields 1 to 4 are sungchi,
                            // sdan, ayung and anae, and field 5 is uii. One field per grade label
                            // follows. Column 7 (sno) is not included. These fields fill the "レn"
                            // placeholders in suh_gongsi.
                            say = s1 + "も" + db[2].ToString() + "も" + db[3].ToString() + "も" + db[4].ToString() + "も" + db[5].ToString() +
                                    "も" + s4 + "も" + db[8].ToString() + "も" + db[9].ToString() + "も" + db[10].ToString();
                        }
                        else if (gslist.Count == 4)
                        {
                            say = s1 + "も" + db[2].ToString() + "も" + db[3].ToString() + "も" + db[4].ToString() + "も" + db[5].ToString() +
                                    "も" + s4 + "も" + db[8].ToString() + "も" + db[9].ToString() + "も" + db[10].ToString() + "も" + db[11].ToString();
                        }
                        else if (gslist.Count == 5)
                        {
                            say = s1 + "も" + db[2].ToString() + "も" + db[3].ToString() + "も" + db[4].ToString() + "も" + db[5].ToString() +
                                    "も" + s4 + "も" + db[8].ToString() + "も" + db[9].ToString() + "も" + db[10].ToString() + "も" + db[11].ToString() +
                                    "も" + db[12].ToString();
                        }
                        nslist_s.Add(say);
                        siljuk_yes = true;
                    }
                    db.Close();
                    // A subject with no rows still adds an empty list, which keeps nslist aligned
                    // by index with subj_t_list.
                    nslist.Add(nslist_s);
                }
                ab.Close();
            }
            else
            {
                OleDbConnection ab = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=suh_s.mdb");
                ab.Open();
                foreach (string ss in subj_t_list)
                {
                    List<string> nslist_s = new List<string>();
                    string ssql = "Select asigim, asigiw, sungchi, sdan, ayung, anae, uii, sno, d31, d32, d33 " +
                            "From " + ss + " Where ahak = ? order by aweekt, sdan, sno, sgno";
                    if (gslist.Count == 4)
                    {
                        ssql = "Select asigim, asigiw, sungchi, sdan, ayung, anae, uii, sno, d41, d42, d43, d44, d51, d52, d53, d54, d55 " +
                            "From " + ss + " Where ahak = ? order by aweekt, sdan, sno, sgno";
                    }
                    else if (gslist.Count == 5)
                    {
                        ssql = "Select asigim, asigiw, sungchi, sdan, ayung, anae, uii, sno, d51, d52, d53, d54, d55 " +
                            "From " + ss + " Where ahak = ? order by aweekt, sdan, sno, sgno";
                    }
                    OleDbCommand cb = new OleDbCommand(ssql, ab);
                    cb.Parameters.AddWithValue("ahak", t_hakgi);
                    OleDbDataReader db = cb.ExecuteReader();
                    while (db.Read())
                    {
                        string s1 = db[0].ToString() + "월 " + db[1].ToString() + "주";
                        if (sbsigi == true)
                            s1 = db[0].ToString() + "월";
                        string s4 = db[6].ToString();
                        string say = "";
                        if (gslist.Count == 3)
                        {
                            say = s1 + "も" + db[2].ToString() + "も" + db[3].ToString() + "も" + db[4].ToString() + "も" + db[5].ToString() +
                                    "も" + s4 + "も" + db[8].ToString() + "も" + db[9].ToString() + "も" + db[10].ToString();
                        }
                        else if (gslist.Count == 4)
                        {
                            say = s1 + "も" + db[2].ToString() + "も" + db[3].ToString() + "も" + db[4].ToString() + "も" + db[5].ToString() +
                                    "も" + s4 + "も" + db[8].ToString() + "も" + db[9].ToString() + "も" + db[10].ToString() + "も" + db[11].ToString();
                        }
                        else if (gslist.Count == 5)
                        {
                            say = s1 + "も" + db[2].ToString() + "も" + db[3].ToString() + "も" + db[4].ToString() + "も" + db[5].ToString() +
                                    "も" + s4 + "も" + db[8].ToString() + "も" + db[9].ToString() + "も" + db[10].ToString() + "も" + db[11].ToString() +
                                    "も" + db[12].ToString();
                        }
                        nslist_s.Add(say);
                        siljuk_yes = true;
                    }
                    db.Close();
                    nslist.Add(nslist_s);
                }
                ab.Close();
            }
            // suh_gongsi runs only when at least one row came back for at least one chosen
            // subject.
            if (siljuk_yes)
            {
                suh_gongsi(nslist, subj_t_list, gslist, t_hakgi, garo, jundam);
            }
            else
            {
                MessageBox.Show("설정한 수행평가가 한 개도 없습니다.\r\n《평가-반편성》의 《수행평가》에서 평가할 수행평가 문항을 설정하신 후에 시도해 보세요.");
            }
        }

        /// <summary>
        /// Expands three abbreviated subject names to their full titles; every other name is
        /// returned exactly as conv_hakja_subjname produced it.
        /// </summary>
        private string fix_subj_titlename(string aa, string syear)
        {
            string botitle = conv_hakja_subjname(aa, syear, 15, false);
            if (botitle == "바생")
                return "바른 생활";
            else if (botitle == "슬생")
                return "슬기로운 생활";
            else if (botitle == "즐생")
                return "즐거운 생활";
            return botitle;
        }


        /// <summary>
        /// Each input string is split on 'レ'. Part 0 equal to "0" switches on class-based naming,
        /// and part 1 picks the term database. p_sjjindo fills four lists per entry and returns a
        /// type string, and the last call's string is the one that is kept. The collected lists go
        /// to hml_maker_sj, whose result is returned, or "" when no type string was produced.
        /// </summary>
        public string sj(List<string> syear_hakgi_sub_cy)
        {
            List<List<string>> sjnamelist = new List<List<string>>();
            List<List<string>> sjsawonlist = new List<List<string>>();
            List<List<string>> celllist = new List<List<string>>();
            List<List<string>> hplist = new List<List<string>>();
            string con_str1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
            string con_str2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
            string con_str3 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
            // A non-empty sj_dbpath redirects all three databases to that folder.
            if (sj_dbpath != "")
            {
                con_str1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sj_dbpath + "\\year_table.mdb";
                con_str2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sj_dbpath + "\\sj1.mdb";
                con_str3 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sj_dbpath + "\\sj2.mdb";
            }

            // All three connections stay open for the whole loop and are shared across the
            // p_sjjindo calls.
            OleDbConnection aa = new OleDbConnection(con_str1);
            aa.Open();
            OleDbConnection a1 = new OleDbConnection(con_str2);
            a1.Open();
            OleDbConnection a2 = new OleDbConnection(con_str3);
            a2.Open();
            bool cyear = false;
            string jjj = "";
            List<string> hakginames = new List<string>();
            foreach (string ss1 in syear_hakgi_sub_cy)
            {
                string[] ss = ss1.Split('レ');
                if (ss[0] == "0")
                    cyear = true;
                List<string> title, title2, title3, title4;
                // A term of "1" reads sj1.mdb, and any other value reads sj2.mdb. hakginames
                // records each distinct term only once.
                if (ss[1] == "1")
                {
                    jjj = p_sjjindo(ss1, out title, out title2, out title3,
                            out title4, aa, a1);
                    if (hakginames.Contains("1") == false)
                        hakginames.Add("1");
                }
                else
                {
                    jjj = p_sjjindo(ss1, out title, out title2, out title3,
                            out title4, aa, a2);
                    if (hakginames.Contains("2") == false)
                        hakginames.Add("2");
                }
                sjnamelist.Add(title);
                sjsawonlist.Add(title2);
                celllist.Add(title3);
                hplist.Add(title4);
            }
            aa.Close();
            a1.Close();
            a2.Close();

            // nsg always starts with 0 and 1. It gains 2 for "sj1", and 2 and 3 for "sj3".
            List<int> nsg = new List<int>();
            nsg.Add(0);
            nsg.Add(1);
            if (jjj == "sj3")
            {
                nsg.Add(2);
                nsg.Add(3);
            }
            else if (jjj == "sj1")
            {
                nsg.Add(2);
            }
            string hwpfilename = "교과-창체-연간지도계획";
            // Class-based output names the file by the aban setting only. Otherwise the grade and
            // class come from usd.ini, read from sj_dbpath when it is set.
            if (cyear == true)
            {
                string dd = inicls.IniControl.getIni(".\\usd.ini", "login", "aban");
                hwpfilename = hwpfilename + "_" + dd;
            }
            else
            {
                if (sj_dbpath == "")
                {
                    string dd = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear") + "학년";
                    string dd2 = inicls.IniControl.getIni(".\\usd.ini", "login", "aban") + "반";
                    hwpfilename = hwpfilename + "_" + dd + "_" + dd2;
                }
                else
                {
                    string dd = inicls.IniControl.getIni(sj_dbpath + "\\usd.ini", "login", "ayear") + "학년";
                    string dd2 = inicls.IniControl.getIni(sj_dbpath + "\\usd.ini", "login", "aban") + "반";
                    hwpfilename = hwpfilename + "_" + dd + "_" + dd2;
                }
            }
            // When every entry used the same term, the name ends with that term, for example
            // "_1학기".
            if (hakginames.Count == 1)
            {
                hwpfilename = hwpfilename + "_" + hakginames[0] + "학기";
            }
            // For one or two entries, the name is rebuilt entirely from the second 'ヲ' field of
            // each sjsawonlist first item, with spaces removed. A piece is compared with the whole
            // accumulated text, not with the previous piece. So "a" followed by "a" gives "a",
            // while "a" followed by "b" gives "ab".
            if (syear_hakgi_sub_cy.Count <= 2)
            {
                string ttt = "";
                foreach (List<string> cell_one2 in sjsawonlist)
                {
                    string tff = cell_one2[0].Split('ヲ')[1].Replace(" ", "");
                    if (ttt != tff)
                        ttt = ttt + tff;
                }
                hwpfilename = fix_hwpfilename(ttt + "_연간지도계획");
            }
            string return_filename = "";
            // An empty input list leaves jjj empty, so no document is made and "" is returned.
            if (jjj != "")
            {
                return_filename = hml_maker_sj(jjj, sjnamelist, null, null, hplist, sjsawonlist, celllist, hwpfilename,
                         nsg, true, false, true, "000", 0);
            }
            return return_filename;
        }
    }
}
