/*
 * Produces performance-assessment documents from per-subject tables in Access databases, filling
 * HML templates and writing them as .hwp files. h_suh_file_save gathers the prim keys of the
 * chosen subjects for one semester from suh_s.mdb. It then runs the criteria, document and
 * checklist builders enabled by a three-character flag string and hands every produced file name
 * to copy_file_ttofolder. The h_suh_gijunan overloads wrap single items into parallel lists and
 * open the connection that ee_suh_pre selects. The core overload fills one template per item,
 * writes it under a de-duplicated file name, and can open the last file written. suh_pungga_dangae
 * is filled once and reused on later calls.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.hmake_hamsu;
using dravalio.schoolmaster.kju_zip_class;
using dravalio.schoolmaster.print_goyukgajung;
using dravalio.schoolmaster.setting_ban;
using dravalio.schoolmaster.sj_jaegusung;
using dravalio.schoolmaster.smhamsu;
using dravalio.web_hamsu;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        #region 수행평가 기준안 문서
        /// <summary>
        /// Setting this switches h_suh_gijunan to a per-grade database file and to the gori column
        /// for timing.
        /// </summary>
        public bool Ee_suh_pre
        {
            get { return ee_suh_pre; }
            set { ee_suh_pre = value; }
        }

        /// <summary>
        /// jjj must have at least three characters, and a '1' at position 0, 1 or 2 enables the
        /// criteria, document or checklist builder respectively. Each subject name is used directly
        /// as a table name.
        /// </summary>
        public void h_suh_file_save(string syear, List<string> subj, string hakgi, string jjj, bool show_suh)
        {
            List<string> subj1 = new List<string>();
            List<string> subj_sg = new List<string>();

            // This one connection is shared by all three builders and closed after they finish.
            OleDbConnection Conn_suh = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=suh_s.mdb");
            Conn_suh.Open();

            foreach (string subjone in subj)
            {
                OleDbCommand cmd = new OleDbCommand("Select prim From " + subjone + " Where ahak = ? order by sgno", Conn_suh);
                cmd.Parameters.AddWithValue("?", hakgi ?? "");
                OleDbDataReader reader = cmd.ExecuteReader();
                // One entry is added to each of the two lists per row, so subj1 repeats the
                // subject once for each of its items and stays index-aligned with subj_sg.
                while (reader.Read())
                {
                    subj_sg.Add(reader[0].ToString());
                    subj1.Add(subjone);
                }
                reader.Close();
            }

            List<string> noorek_file = new List<string>();


            if (jjj[0].ToString() == "1")
            {
                foreach (string daf in h_suh_gijunan(syear, subj1, subj_sg, show_suh, Conn_suh))
                {
                    noorek_file.Add(daf);
                }
            }
            if (jjj[1].ToString() == "1")
            {
                foreach (string daf in h_make_suh_mun_suh(syear, subj1, subj_sg, show_suh, Conn_suh))
                {
                    noorek_file.Add(daf);
                }
            }
            if (jjj[2].ToString() == "1")
            {
                foreach (string daf in h_make_checklist_suh(subj1, subj_sg, show_suh, Conn_suh))
                {
                    noorek_file.Add(daf);
                }
            }

            Conn_suh.Close();

            // The files are offered for copying only when at least one builder produced a file;
            // otherwise the user is told that no items were selected.
            if (noorek_file.Count > 0)
            {
                copy_file_ttofolder(noorek_file, "수행평가 파일을 저장할 폴더를 선택하세요.", "선택한 폴더에 수행평가 파일을 저장시켰습니다.", "수행평가");
                return;
            }
            MessageBox.Show("선택된 수행평가 문항이 없습니다. 평가할 수행평가 항목을 설정하세요.");
        }

        /// <summary>
        /// 수행평가를 만드는 함수
        /// </summary>
        /// <param name="syear">학년</param>
        /// <param name="subj">과목</param>
        /// <param name="ss">번호-keyprim</param>
        /// <param name="show_hwp">보여주기</param>
        public List<string> h_suh_gijunan(string syear, string subj, string ss, bool show_hwp)
        {
            // Wraps a single subject and key as one-item lists for the list overload.
            List<string> subj1 = new List<string>();
            List<string> subj_sg = new List<string>();

            subj1.Add(subj);
            subj_sg.Add(ss);

            return h_suh_gijunan(syear, subj1, subj_sg, show_hwp);
        }

        /// <summary>
        /// 수행평가를 만드는 함수
        /// </summary>
        /// <param name="ss">번호-keyprim</param>
        public List<string> h_suh_gijunan(string syear, List<string> subj, List<string> ss, bool show_hwp)
        {
            // The default database is suh_s.mdb. With ee_suh_pre set, a per-grade file is used
            // instead: syear "2" opens suh2.mdb, and syear "0" takes the grade from the first
            // character of the first subject, so "3국어" opens suh3.mdb.
            string ghk = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=suh_s.mdb";

            if (ee_suh_pre == true)
            {
                if (syear == "0")
                {
                    ghk = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=suh" + subj[0][0].ToString() + ".mdb";
                }
                else
                {
                    ghk = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=suh" + syear + ".mdb";
                }
            }
            OleDbConnection Conn_suh = new OleDbConnection(ghk);
            Conn_suh.Open();

            List<string> ggg = h_suh_gijunan(syear, subj, ss, show_hwp, Conn_suh);

            Conn_suh.Close();

            return ggg;
        }

        /// <summary>
        /// 수행평가를 만드는 함수
        /// </summary>
        /// <param name="ss">번호-keyprim</param>
        public List<string> h_suh_gijunan(string syear, List<string> subj, List<string> ss, bool show_hwp, OleDbConnection Conn_suh)
        {
            Cursor.Current = Cursors.WaitCursor;

            string g_siigi = IniControl.getIni(".\\suh.ini", "suhang", "psigi");

            string year = IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도";

            List<string> tn_tot = new List<string>();
            List<string> filename = new List<string>();
            string fname = "";

            // The evaluation levels are loaded once from the ini "pgijun" value split on 'レ'; when
            // getIni returns "error", the three-level default is used. The level count chooses
            // both the descriptor columns and the template folder suffix.
            if (suh_pungga_dangae == null)
            {
                string pgijun = "상レ중レ하";

                string ghg = IniControl.getIni(".\\suh.ini", "suhang", "pgijun");
                if (ghg != "error")
                {
                    pgijun = ghg;
                }

                suh_pungga_dangae = pgijun.Split(new char[] { 'レ' });
            }

            // The four markups differ only in ParaShape (7, 8, 9, 10). Each turns "\r\n" inside a
            // field into a paragraph break styled for that field group.
            string gdgdgdgdgdg = @"</CHAR></TEXT></P><P ParaShape=""7"" Style=""0""><TEXT CharShape=""4""><CHAR>";
            string hgjjgh = @"</CHAR></TEXT></P><P ParaShape=""8"" Style=""0""><TEXT CharShape=""4""><CHAR>";
            string luookmol = @"</CHAR></TEXT></P><P ParaShape=""9"" Style=""0""><TEXT CharShape=""4""><CHAR>";
            string jkjg = @"</CHAR></TEXT></P><P ParaShape=""10"" Style=""0""><TEXT CharShape=""4""><CHAR>";

            StringBuilder dgandga = new StringBuilder();
            string check_eval_gradestr = "";
            // Five levels use the suffix "5" and four use "4"; any other count, including the
            // default three, uses no suffix.
            if (suh_pungga_dangae.Length == 4)
            {
                check_eval_gradestr = "4";
            }
            else if (suh_pungga_dangae.Length == 5)
            {
                check_eval_gradestr = "5";
            }

            List<string> sksh5;
            for (int iee = 0; iee < ss.Count; iee++)
            {
                sksh5 = new List<string>();
                // kksksk and ddallfb are parallel placeholder and value arrays. Index 0 holds the
                // sp1 key used for the template path and is never replaced in the text, because
                // the fill loop starts at 1.
                string[] kksksk = new string[] { "문항지명", "レレ과", "20レレ학년도", "レ학년", "レ학기", "단원レレ", "시기レレ", "평가내용レレ", "성취기준レレ", "영역レレ", "유형レレ", "대상レレ", "준비물レレ", "유의점レレ" };
                string[] ddallfb = new string[] { "", subj[iee], year, syear + "학년", "", "", "", "", "", "", "", "", "", "" };

                // When syear is "0", the subject string carries the grade as its first character,
                // followed by the subject name.
                if (syear == "0")
                {
                    ddallfb[1] = subj[iee].Substring(1);
                    ddallfb[3] = subj[iee][0].ToString() + "학년";
                }

                ddallfb[1] = fix_suh_subjname(ddallfb[1]);

                // Keys of 1 to 9 characters match prim, as an integer when they parse and as text
                // otherwise. Longer keys starting with "m" match sp3 without the "m", and every
                // other key matches sp1 in full.
                string ssse = " Where sp1 = ?";
                object ssse_value = ss[iee];
                if (ss[iee].Length < 10 && ss[iee].Length > 0)
                {
                    ssse = " Where prim = ?";
                    int prim_no;
                    if (int.TryParse(ss[iee], out prim_no)) ssse_value = prim_no;
                }
                else if (ss[iee].StartsWith("m", StringComparison.Ordinal))
                {
                    ssse = " Where sp3 = ?";
                    ssse_value = ss[iee].Substring(1);
                }

                string sungchigijun = "Select sp1, ahak, sdan, asigim, asigiw, anae, sungchi, ayung, ayu, dan, junbimul, uii, d31, d32, d33, d41, d42, d43, d44, d51, d52, d53, d54, d55, sp3" + " From " + subj[iee] + ssse;
                // In the ee_suh_pre query, gori fills both timing positions. Reader columns 3 and
                // 4 are therefore the same value, which is split on '.' below.
                if (ee_suh_pre == true) sungchigijun = "Select sp1, ahak, sdan, gori, gori, anae, sungchi, ayung, ayu, dan, junbimul, uii, d31, d32, d33, d41, d42, d43, d44, d51, d52, d53, d54, d55, sp3" + " From " + subj[iee] + ssse;
                OleDbCommand cmd = new OleDbCommand(sungchigijun, Conn_suh);
                cmd.Parameters.AddWithValue("?", ssse_value);
                OleDbDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    ddallfb[0] = reader[0].ToString();
                    ddallfb[4] = reader[1].ToString() + "학기";
                    ddallfb[5] = reader[2].ToString();
                    if (ee_suh_pre == true)
                    {
                        // With psigi "0" only the month is shown. Otherwise "4.2" becomes "4월 2주",
                        // while a value with no '.' is shown as it is.
                        if (g_siigi == "0")
                        {
                            ddallfb[6] = reader[3].ToString().Split(new char[] { '.' })[0] + "월";
                        }
                        else
                        {
                            string[] wish = reader[3].ToString().Split(new char[] { '.' });
                            if (wish.Length >= 2)
                            {
                                ddallfb[6] = wish[0] + "월 " + wish[1] + "주";
                            }
                            else
                            {
                                ddallfb[6] = wish[0];
                            }
                        }
                    }
                    else
                    {
                        if (g_siigi == "0")
                        {
                            ddallfb[6] = reader[3].ToString() + "월";
                        }
                        else
                        {
                            ddallfb[6] = reader[3].ToString() + "월 " + reader[4].ToString() + "주";
                        }
                    }
                    ddallfb[7] = reader[5].ToString();
                    ddallfb[8] = reader[6].ToString();
                    ddallfb[9] = reader[7].ToString();
                    ddallfb[10] = reader[8].ToString();
                    ddallfb[11] = reader[9].ToString();
                    ddallfb[12] = reader[10].ToString();
                    ddallfb[13] = reader[11].ToString();

                    // Descriptors come from columns 12 to 14 for three levels, 15 to 18 for four
                    // and 19 to 23 for five, so the order of the select list must not change.
                    if (suh_pungga_dangae.Length == 3)
                    {
                        sksh5.Add(reader[12].ToString());
                        sksh5.Add(reader[13].ToString());
                        sksh5.Add(reader[14].ToString());
                    }
                    else if (suh_pungga_dangae.Length == 4)
                    {
                        sksh5.Add(reader[15].ToString());
                        sksh5.Add(reader[16].ToString());
                        sksh5.Add(reader[17].ToString());
                        sksh5.Add(reader[18].ToString());
                    }
                    else if (suh_pungga_dangae.Length == 5)
                    {
                        sksh5.Add(reader[19].ToString());
                        sksh5.Add(reader[20].ToString());
                        sksh5.Add(reader[21].ToString());
                        sksh5.Add(reader[22].ToString());
                        sksh5.Add(reader[23].ToString());

                    }
                }
                reader.Close();

                //--------원본문서가져오기
                string dffile = "";

                // Items with an sp1 key use their own template. For example, grade 1 with four
                // levels and sp1 "K01" loads suhdb2\14\K01a, while items without a key use
                // suhdb\gijun plus the suffix.
                if (ddallfb[0] != "")
                {
                    if (syear == "0")
                    {
                        dffile = @"suhdb2\" + subj[iee][0].ToString() + check_eval_gradestr + @"\" + ddallfb[0] + "a";
                    }
                    else
                    {
                        dffile = @"suhdb2\" + syear + check_eval_gradestr + @"\" + ddallfb[0] + "a";
                    }
                }
                else
                {
                    dffile = @"suhdb\gijun" + check_eval_gradestr;
                }

                // When the template file is missing, the item produces no file and no name.
                if (File.Exists(dffile))
                {
                    string fff4k = get_fromfile(dffile);
                    dgandga.Append(fff4k);

                    // Index 12 (준비물) uses ParaShape 8, index 13 (유의점) uses ParaShape 9, and all
                    // other fields use ParaShape 7.
                    for (int iv = 1; iv < kksksk.Length; iv++)
                    {
                        if (iv == 12)
                        {
                            dgandga.Replace(kksksk[iv], get_text(ddallfb[iv]).Replace("\r\n", hgjjgh));
                        }
                        else if (iv == 13)
                        {
                            dgandga.Replace(kksksk[iv], get_text(ddallfb[iv]).Replace("\r\n", luookmol));
                        }
                        else
                        {
                            dgandga.Replace(kksksk[iv], get_text(ddallfb[iv]).Replace("\r\n", gdgdgdgdgdg));
                        }
                    }
                    // "ロ" plus the level index receives the level name, and "ヲ" plus the index
                    // receives the matching descriptor, or an empty string when there are fewer
                    // descriptors than levels.
                    for (int j = 0; j < suh_pungga_dangae.Length; j++)
                    {
                        dgandga.Replace("ロ" + j.ToString(), get_text(suh_pungga_dangae[j]));
                        dgandga.Replace("ヲ" + j.ToString(), get_text(j < sksh5.Count ? sksh5[j] : "").Replace("\r\n", jkjg));
                    }

                    //-------파일명 구하기
                    fname = suh_savefilename(subj[iee], ddallfb[4].Length > 0 ? ddallfb[4][0].ToString() : "", ddallfb[5]);
                    // A repeated name gets a number equal to its earlier occurrences plus one. The
                    // first use stays plain, the second becomes name2 and the third becomes name3.
                    if (tn_tot.Contains(fname))
                    {
                        int ss1 = 0;
                        foreach (string dffb in tn_tot)
                        {
                            if (dffb == fname)
                            {
                                ss1++;
                            }
                        }
                        tn_tot.Add(fname);
                        ss1++;
                        fname = fname + ss1.ToString();
                    }
                    else
                    {
                        tn_tot.Add(fname);
                    }

                    fname = fname + "(기준안)" + ".hwp";

                    filename.Add(fname);

                    // The file is written to the current directory with StreamWriter's default
                    // UTF-8 encoding.
                    StreamWriter sw = new StreamWriter(fname);
                    sw.Write(dgandga);
                    sw.Close();

                    // Clearing the builder lets the next item start from an empty document.
                    dgandga.Clear();
                }
            }

            Cursor.Current = Cursors.Default;

            // Only the name computed last is opened, and only when that file exists.
            if (show_hwp == true && fname != "" && File.Exists(fname))
            {
                Process.Start(fname);
            }

            return filename;
        }
        #endregion

        #region 평가계획안 및 체크리스트 만들기

        /// <summary>
        /// Wraps a single subject and key as one-item lists for the checklist builder.
        /// </summary>
        public List<string> h_make_checklist_suh(string subj, string ss, bool show_hwp)
        {
            List<string> subj1 = new List<string>();
            List<string> subj_sg = new List<string>();

            subj1.Add(subj);
            subj_sg.Add(ss);

            return h_make_checklist_suh(subj1, subj_sg, show_hwp);
        }

        /// <summary>
        /// 평가계획안과 평가체크리스트 만들기가 합쳐진 함수
        /// </summary>
        public List<string> h_make_checklist_suh(List<string> subj, List<string> ss, bool show_hwp)
        {
            // This opens suh_s.mdb whatever ee_suh_pre is set to, and closes it after the
            // connection overload returns.
            OleDbConnection Conn_suh = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=suh_s.mdb");
            Conn_suh.Open();

            List<string> ddfbfg = h_make_checklist_suh(subj, ss, show_hwp, Conn_suh);

            Conn_suh.Close();

            return ddfbfg;
        }

        #endregion
    }
}
