/*
 * Builds the data and replacement lists for several kinds of school record documents and passes
 * them to hml_maker or hml_maker_tonggi, which are given a template folder name. The sources are
 * the grid dg (written-test score sheets), the Jet databases bname.mdb and suh_s.mdb (semester-end
 * comments, report cards and performance results), and values read from the ini files. Each
 * document is described by parallel lists with one entry per table set. The entries are data rows
 * whose fields are joined with 'も', and header and tail replacements written as placeholder text,
 * then 'ヲ', then the new text. The public methods open the connections, loop over subjects or
 * students, call a private helper that fills the lists for one table set, and then close the
 * connections and call the maker once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using dravalio.schoolmaster.hmake_hamsu;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.print_goyukgajung;
using dravalio.schoolmaster.tukbulsil;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.web_hamsu;
using System.IO.Compression;
using dravalio.schoolmaster.kju_zip_class;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds one score-sheet table from the grid dg. Each data row gets its row average
        /// appended, and the tail gets one average per score column plus an overall average. When
        /// savefilename is empty, a default name is made from the subject, with a prefix chosen by
        /// danwon.
        /// </summary>
        public void make_hml_jundam_gipil(string subj, string savefilename, bool danwon)
        {
            // Base template folder. A subfolder chosen from the score column count is added to it
            // below.
            string foldername = @"gipil_jd";
            if (savefilename == "")
            {
                if (danwon == true)
                {
                    savefilename = "단원평가_" + subj;
                }
                else
                {
                    savefilename = "지필평가_" + subj;
                }
            }

            List<List<string>> dbnae_arr = new List<List<string>>();
            List<List<string>> replace_tablehead1_arr = new List<List<string>>();
            List<List<string>> replace_tablehead2_arr = new List<List<string>>();
            List<List<string>> replace_tabletail1_arr = new List<List<string>>();
            List<List<string>> replace_tabletail2_arr = new List<List<string>>();


            List<List<string>> maxtextgab_arr = new List<List<string>>();
            List<string> nodata = new List<string>();
            List<string> replace_tablehead1 = new List<string>();
            List<string> replace_tabletail1 = new List<string>();
            List<string> nodata2 = new List<string>();
            List<int> popupchange_arr = new List<int>();
            List<int> bgr_arr = new List<int>();

            Cursor.Current = Cursors.WaitCursor;
            // The first line returned is used only to count columns and is removed below. The rest
            // are the data rows, assumed to be in grid row order.
            List<string> dbnae = get_datagridview_list(dg, true);
            List<string> hlist = new List<string>();
            List<string> hlist_sub = new List<string>();

            // Header placeholders and their replacements are kept in two parallel lists, so index
            // k of hlist pairs with index k of hlist_sub.
            hlist.Add("20○○학년도");
            hlist_sub.Add(inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
            hlist.Add("○○과");
            hlist_sub.Add(subj);
            // The record-book title is replaced only for unit tests. Otherwise the template's own
            // title stays.
            if (danwon == true)
            {
                hlist.Add("지필평가 기록부");
                hlist_sub.Add("단원평가 기록부");
            }

            List<string> b1 = new List<string>();
            List<string> b2 = new List<string>();

            // The first line's field count minus the three leading fields gives the number of
            // score columns. For example, 8 fields give 5, so the folder becomes gipil_jd\5. Any
            // count of 10 or more uses subfolder 10.
            int tcount = dbnae[0].Split(new char[] { 'も' }).Length - 3;
            if (tcount < 11)
            {
                foldername = foldername + @"\" + tcount.ToString();
            }
            else
            {
                foldername = foldername + @"\10";
            }
            dbnae.RemoveAt(0);

            // Each entry of pjj_list_arg1 fills a numbered header placeholder. It is 'レ' followed
            // by conv_2num of its index.
            for (int k = 0; k < pjj_list_arg1.Count; k++)
            {

                hlist.Add("レ" + conv_2num(k));
                hlist_sub.Add(pjj_list_arg1[k]);

            }

            List<string> tmp1 = new List<string>();
            // The pyun setting from suh.ini picks the number of decimals that cvr keeps in every
            // average on this sheet.
            string pyun = inicls.IniControl.getIni(".\\suh.ini", "gipil", "pyun");

            // When the grid allows adding rows, its last row is the empty new-row line, so it is
            // not counted.
            int totalrow = dg.Rows.Count;
            if (dg.AllowUserToAddRows == true)
            {
                totalrow = totalrow - 1;
            }
            for (int j = 0; j < totalrow; j++)
            {
                int okcount = 0;
                float tot = 0;
                // Columns from index 3 onward hold scores. A cell whose Value is null, or whose
                // text is not a number, throws inside the try and is skipped, so it does not count
                // toward the average. For example, cells 80, empty and 90 give 170 / 2 = 85.
                for (int k = 3; k < dg.ColumnCount; k++)
                {
                    string val = "";
                    try
                    {
                        val = dg[k, j].Value.ToString();
                        tot = tot + float.Parse(val);
                        okcount++;
                    }
                    catch
                    {
                    }

                }
                // A row with no numeric cell gets an empty average rather than a division by zero.
                if (okcount != 0)
                {
                    double avg = tot / okcount;
                    tmp1.Add(cvr(avg, pyun).ToString());
                }
                else
                {
                    tmp1.Add("");
                }

            }

            // Appends each row's average as one more 'も' field. This relies on dbnae holding one
            // line per counted grid row, in the same order.
            for (int i = 0; i < tmp1.Count; i++)
            {
                dbnae[i] = dbnae[i] + "も" + tmp1[i];
            }

            // The overall average is the mean of the already-rounded row averages, not of all
            // cells. For example, row averages 85 and 70 give 77.5, and rows with an empty average
            // are left out.
            double totsum = 0;
            int totalokcount = 0;
            float totalfloat = 0;
            for (int i = 0; i < tmp1.Count; i++)
            {
                if (tmp1[i] != "")
                {
                    try
                    {
                        totalfloat = totalfloat + float.Parse(tmp1[i]);
                        totalokcount++;
                    }
                    catch
                    {
                    }
                }
            }
            if (totalokcount != 0)
            {
                totsum = totalfloat / totalokcount;
            }

            tmp1.Clear();
            // Reuses tmp1 for the per-column averages, computed down every counted row with the
            // same skip rules as the row averages.
            for (int k = 3; k < dg.ColumnCount; k++)
            {
                int okcount = 0;
                float tot = 0;
                for (int j = 0; j < totalrow; j++)
                {
                    string val = "";
                    try
                    {
                        val = dg[k, j].Value.ToString();
                        tot = tot + float.Parse(val);
                        okcount++;
                    }
                    catch
                    {
                    }
                }
                if (okcount != 0)
                {
                    double avg = tot / okcount;
                    tmp1.Add(cvr(avg, pyun).ToString());
                }
                else
                {
                    tmp1.Add("");
                }

            }
            // Each column average fills the tail placeholder 'レ' plus conv_2num of the column
            // index.
            for (int k = 0; k < tmp1.Count; k++)
            {

                b1.Add("レ" + conv_2num(k));
                b2.Add(tmp1[k]);

            }

            // The overall average takes the next index after the last column, so it comes right
            // after the column averages in the tail.
            b1.Add("レ" + conv_2num(tmp1.Count));
            b2.Add(cvr(totsum, pyun).ToString());
            Cursor.Current = Cursors.Default;

            for (int k = 0; k < hlist.Count; k++)
            {
                replace_tablehead1.Add(hlist[k] + "ヲ" + hlist_sub[k]);
            }
            for (int k = 0; k < b1.Count; k++)
            {
                replace_tabletail1.Add(b1[k] + "ヲ" + b2[k]);
            }
            // Exactly one table set is produced. Every per-table list gets exactly one entry at
            // the same position, including empty second header and tail lists, so all of them stay
            // aligned.
            dbnae_arr.Add(dbnae);
            replace_tablehead1_arr.Add(replace_tablehead1);
            replace_tabletail1_arr.Add(replace_tabletail1);
            replace_tablehead2_arr.Add(nodata);
            replace_tabletail2_arr.Add(nodata2);
            popupchange_arr.Add(1);
            bgr_arr.Add(0);
            List<string> makefilelist = new List<string>();
            int ktype = 0;
            hml_maker(foldername, dbnae_arr, null, null, maxtextgab_arr, replace_tablehead1_arr, replace_tabletail1_arr, savefilename, bgr_arr, false,
                false, true, "010", 0, "11111111", 3, popupchange_arr, "", replace_tablehead2_arr,
                replace_tabletail2_arr, null, true, null, 0, ktype, null, false, 1, "", "", "", "",
                "", "", null, null, null, 0, true, makefilelist);

        }
        /// <summary>
        /// Rounds with MidpointRounding.AwayFromZero. pyun "1" keeps 0 decimals, "2" keeps 1, and
        /// any other value keeps 2. For example, 2.5 with "1" gives 3, and 0.125 with any other
        /// value gives 0.13.
        /// </summary>
        double cvr(double aa, string pyun)
        {
            double rr;
            if (pyun == "1")
            {
                rr = Math.Round(aa, 0, MidpointRounding.AwayFromZero);
            }
            else if (pyun == "2")
            {
                rr = Math.Round(aa, 1, MidpointRounding.AwayFromZero);
            }
            else
            {
                rr = Math.Round(aa, 2, MidpointRounding.AwayFromZero);
            }
            return rr;
        }
        /// <summary>
        /// Builds one semester-end comment table per entry in asubj. All the tables share one
        /// bname.mdb connection, and they all go into one document made from the subjmal template
        /// folder.
        /// </summary>
        public void hml_save_subjmal_all(string hak_ban, List<string> asubj, string savefilename)
        {
            string foldername = @"subjmal";
            // Records whether the caller gave a name, before the default name is filled in. The
            // subject heading can then replace the default later.
            bool nofilename = savefilename == "";
            if (savefilename == "")
            {
                savefilename = "학기말 의견";
            }

            List<List<string>> dbnae_arr = new List<List<string>>();
            List<List<string>> replace_tablehead1_arr = new List<List<string>>();
            List<List<string>> replace_tablehead2_arr = new List<List<string>>();
            List<List<string>> replace_tabletail1_arr = new List<List<string>>();
            List<List<string>> replace_tabletail2_arr = new List<List<string>>();
            List<List<string>> maxtextgab_arr = new List<List<string>>();
            List<int> bgr_arr = new List<int>();
            List<int> popupchange_arr = new List<int>();

            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bname.mdb");
            Conn.Open();

            string subjname = "";
            foreach (string s in asubj)
            {
                List<string> dbnae;
                List<string> replace_tablehead1sub;
                // Each call returns its table's heading, so after the loop subjname holds the
                // heading of the last subject.
                subjname = hml_save_subjmal(hak_ban, s, "", Conn, out dbnae, out replace_tablehead1sub
                        );

                dbnae_arr.Add(dbnae);
                replace_tablehead1_arr.Add(replace_tablehead1sub);
                popupchange_arr.Add(0);

            }
            Conn.Close();
            // A single subject with no caller-given name uses that subject's heading as the file
            // name.
            if (asubj.Count == 1 && nofilename)
            {
                savefilename = subjname;
            }
            List<string> makefilelist = new List<string>();
            int ktype = 0;

            // bgr_arr and the tail lists are passed empty here, unlike in the score sheet, which
            // adds an entry to each per table.
            hml_maker(foldername, dbnae_arr, null, null, maxtextgab_arr, replace_tablehead1_arr, replace_tabletail1_arr, savefilename, bgr_arr, false,
                false, true, "010", 0, "11111111", 3, popupchange_arr, "", replace_tablehead2_arr,
                replace_tabletail2_arr, null, true, null, 0, ktype, null, false, 1, "", "", "", "",
                "", "7_2", null, null, null, 0, true, makefilelist);
        }
        /// <summary>
        /// Reads one class's comments for one subject column and builds the header replacements for
        /// that table. It returns the heading text that was chosen for the subject.
        /// </summary>
        private string hml_save_subjmal(string hak_ban, string asubj, string savefilename, OleDbConnection Conn, out List<string> dbnae,
            out List<string> replace_tablehead1
            )
        {
            dbnae = new List<string>();
            replace_tablehead1 = new List<string>();

            Cursor.Current = Cursors.WaitCursor;

            // asubj is a subject code with the semester as its last character. For example, "국어1"
            // gives subj "국어" and hakgi "1". An empty asubj cannot be split this way, so it must
            // hold at least one character.
            string subj = asubj.Substring(0, asubj.Length - 1);
            string hakgi = asubj[asubj.Length - 1].ToString();
            string subjgap = "";
            // Known codes map to fixed headings, and "동아" and "동아리" share one. Any other code gets
            // the generic suffix, so "국어" becomes "국어과 학기말 종합의견".
            if (subj == "바생")
            {
                subjgap = "바른생활과 학기말 종합의견";
            }
            else if (subj == "슬생")
            {
                subjgap = "슬기로운생활과 학기말 종합의견";
            }
            else if (subj == "즐생")
            {
                subjgap = "즐거운생활과 학기말 종합의견";
            }
            else if (subj == "통합")
            {
                subjgap = "통합(바생,슬생,즐생)교과 학기말 종합의견";
            }
            else if (subj == "창체")
            {
                subjgap = "창의적 체험활동 상황";
            }
            else if (subj == "안전")
            {
                subjgap = "안전한 생활 학기말 의견";
            }
            else if (subj == "진로")
            {
                subjgap = "진로활동 상황";
            }
            else if (subj == "자율")
            {
                subjgap = "자율활동 상황";
            }
            else if (subj == "봉사")
            {
                subjgap = "봉사활동 상황";
            }
            else if (subj == "동아" || subj == "동아리")
            {
                subjgap = "동아리활동 상황";
            }
            else if (subj == "종합")
            {
                subjgap = "행동특성 및 종합의견";
            }
            else
            {
                subjgap = subj + "과 학기말 종합의견";
            }
            // hak_ban "d" reads the table named ban. Otherwise hak_ban must contain an underscore,
            // and grade and class are joined into the table name. For example, "3_2" reads table
            // 32.
            string ban = "ban";
            if (hak_ban != "d")
            {
                string[] hakbans = hak_ban.Split(new char[] { '_' });
                ban = hakbans[0].ToString() + hakbans[1].ToString();
            }
            // The full asubj, semester digit included, is the column name. Only rows with binout
            // '0' and a non-empty bname are read, in bno order.
            OleDbCommand cmd = new OleDbCommand("Select bno, bname, bmw, " + asubj + " From " + ban + " Where binout = '0' and bname <> '' order by bno", Conn);
            OleDbDataReader data = cmd.ExecuteReader();
            while (data.Read())
            {
                string nameout = data[1].ToString();
                // Names longer than four characters are cut to their first four.
                if (nameout.Length > 4)
                {
                    nameout = nameout.Substring(0, 4);
                }
                string mw = fix_enddot(data[3].ToString());
                // Each data row is number, name, the bmw field and the comment, in that field
                // order.
                string dbnaesub = data[0].ToString() + "も"
                    + nameout + "も" + data[2].ToString() + "も" + mw;
                dbnae.Add(dbnaesub);
            }
            data.Close();
            List<string> hlist = new List<string>();
            List<string> hlist_sub = new List<string>();
            hlist.Add("20○○학년도 ○학기");
            hlist_sub.Add(hakgi + "학기");
            hlist.Add("○○과 학기말 종합의견");
            hlist_sub.Add(subjgap);
            // With "d", grade and class come from usd.ini. Otherwise they come from hak_ban.
            if (hak_ban == "d")
            {
                hlist.Add("○학년");
                hlist_sub.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "ayear") + "학년");
                hlist.Add("○반");
                hlist_sub.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "aban") + "반");
            }
            else
            {
                string[] hakbans = hak_ban.Split(new char[] { '_' });
                // When the grade part is "0", the grade slot gets a teacher label and the class
                // slot gets the logged-in name from usd.ini, instead of grade and class numbers.
                if (hakbans[0] == "0")
                {
                    hlist.Add("○학년");
                    hlist_sub.Add("전담교사: ");
                    hlist.Add("○반");
                    hlist_sub.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "aname"));
                }
                else
                {
                    hlist.Add("○학년");
                    hlist_sub.Add(hakbans[0] + "학년");
                    hlist.Add("○반");
                    hlist_sub.Add(hakbans[1] + "반");
                }
            }

            for (int k = 0; k < hlist.Count; k++)
            {
                replace_tablehead1.Add(hlist[k] + "ヲ" + hlist_sub[k]);
            }
            Cursor.Current = Cursors.Default;
            return subjgap;
        }
        /// <summary>
        /// Builds one comment sheet per student number in the comma-separated studentno. All sheets
        /// share one connection and the same ini values, and they go into one document made from
        /// the subjmal2 template folder.
        /// </summary>
        public void hml_save_subjmal2(string hakgi, string[] asubj, string studentno, string title, string savefilename)
        {
            string foldername = "subjmal2";
            if (savefilename == "")
            {
                savefilename = hakgi + "학기말 종합의견";
            }

            List<List<string>> dbnae_arr = new List<List<string>>();
            List<List<string>> replace_tablehead1_arr = new List<List<string>>();
            List<List<string>> replace_tablehead2_arr = new List<List<string>>();
            List<List<string>> replace_tabletail1_arr = new List<List<string>>();
            List<List<string>> replace_tabletail2_arr = new List<List<string>>();
            List<List<string>> maxtextgab_arr = new List<List<string>>();
            List<int> bgr_arr = new List<int>();
            List<int> popupchange_arr = new List<int>();

            // Each split piece is used as the student number without trimming, so a list such as
            // "1, 2" passes " 2" on.
            string[] snolist = studentno.Split(new char[] { ',' });
            string damim = inicls.IniControl.getIni(".\\usd.ini", "login", "aname");
            string schoolname = inicls.IniControl.getIni(".\\usd.ini", "login", "ahak2");
            string hakyun = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
            string ban = inicls.IniControl.getIni(".\\usd.ini", "login", "aban");

            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bname.mdb");
            Conn.Open();

            // One table set is added per student. The dbnae and header lists stay index-aligned
            // with popupchange_arr.
            foreach (string snolistsub in snolist)
            {
                List<string> dbnae;
                List<string> replace_tablehead1sub;

                hml_save_subjmal2num(damim, schoolname, hakyun, ban, hakgi, asubj, snolistsub, title, "", Conn, out dbnae, out replace_tablehead1sub
                    );

                dbnae_arr.Add(dbnae);
                replace_tablehead1_arr.Add(replace_tablehead1sub);
                popupchange_arr.Add(0);

            }
            Conn.Close();
            List<string> makefilelist = new List<string>();
            int ktype = 0;
            hml_maker(foldername, dbnae_arr, null, null, maxtextgab_arr, replace_tablehead1_arr, replace_tabletail1_arr, savefilename, bgr_arr, false,
                false, true, "010", 0, "11111111", 3, popupchange_arr, "", replace_tablehead2_arr,
                replace_tabletail2_arr, null, true, null, 0, ktype, null, false, 1, "", "", "", "",
                "", "7_7", null, null, null, 0, true, makefilelist);
        }
        /// <summary>
        /// Collects one student's comments across the subjects in asubj for one semester, and
        /// builds that sheet's header replacements.
        /// </summary>
        private void hml_save_subjmal2num(string damim, string schoolname, string hakyun, string ban, string hakgi, string[] asubj, string studentno,
            string title, string savefilename, OleDbConnection Conn, out List<string> dbnae,
            out List<string> replace_tablehead1
            )
        {
            dbnae = new List<string>();
            replace_tablehead1 = new List<string>();

            Cursor.Current = Cursors.WaitCursor;

            // Always reads the table named ban, whatever the class settings are.
            string ban2 = "ban";

            List<string> subjlist = new List<string>(asubj);
            string name = "";
            // Blank subject entries are skipped. Each remaining subject reads the column made of
            // the subject code plus the semester digit, for the row whose bno equals studentno.
            foreach (string subj in subjlist)
            {
                if (subj == "")
                {
                    continue;
                }

                string subj2 = subj + hakgi;
                OleDbCommand cmd = new OleDbCommand("Select bname, " + subj2 + " From " + ban2 + " Where bno = " + studentno, Conn);
                OleDbDataReader data = cmd.ExecuteReader();
                while (data.Read())
                {
                    // The name is taken from the first row found. If no row matches the student
                    // number, name stays empty and the sheet shows an empty name.
                    if (name == "")
                    {
                        name = data[0].ToString();
                    }
                    // Each row is the subject code and its comment. There is no row for a subject
                    // when the student has no record.
                    string dbnaesub = subj + "も" + fix_enddot(data[1].ToString());
                    dbnae.Add(dbnaesub);
                }
                data.Close();

            }
            List<string> hlist = new List<string>();
            List<string> hlist_sub = new List<string>();
            // Each placeholder is the template's literal text, and it is replaced by the same
            // label followed by the real value.
            hlist.Add("담임:○○○");
            hlist_sub.Add("담임: " + damim);
            hlist.Add("이름:○○○");
            hlist_sub.Add("이름: " + name);
            hlist.Add("○○초등학교");
            hlist_sub.Add(schoolname + "초등학교");
            hlist.Add("○○ 학기말 종합의견");
            hlist_sub.Add(title);
            hlist.Add("○학년");
            hlist_sub.Add(hakyun + "학년");
            hlist.Add("○반");
            hlist_sub.Add(ban + "반");
            hlist.Add("○번");
            hlist_sub.Add(studentno + "번");
            for (int k = 0; k < hlist.Count; k++)
            {
                replace_tablehead1.Add(hlist[k] + "ヲ" + hlist_sub[k]);
            }

            Cursor.Current = Cursors.Default;

        }


        /// <summary>
        /// Wraps a comment list that the caller has already built into a single-table document from
        /// the subjmalhwp template folder. Only the header text is set here.
        /// </summary>
        public void hml_subjmalhwp(string hakgi, 
            string subj,
            List<string> dbnae, 
            string savefilename)
        {
            string foldername = "subjmalhwp";
            if (savefilename == "")
            {
                savefilename = hakgi + "학기_" + subj + "_학기말의견";
            }

            List<List<string>> dbnae_arr = new List<List<string>>();
            List<List<string>> replace_tablehead1_arr = new List<List<string>>();
            List<List<string>> replace_tablehead2_arr = new List<List<string>>();
            List<List<string>> replace_tabletail1_arr = new List<List<string>>();
            List<List<string>> replace_tabletail2_arr = new List<List<string>>();
            List<List<string>> maxtextgab_arr = new List<List<string>>();
            List<string> replace_tablehead1 = new List<string>();
            List<string> replace_tabletail1 = new List<string>();
            List<int> bgr_arr = new List<int>();
            List<int> popupchange_arr = new List<int>();


            // "종합" replaces a longer stretch of the template title than the other subjects do, so
            // the heading reads as behaviour characteristics rather than as a subject.
            if (subj == "종합")
            {
                replace_tablehead1.Add("○○과 학기말ヲ행동특성 및");
            }
            else if (subj.Contains("동아") == true && subj.Contains("동아리")==false)
            {
                replace_tablehead1.Add("○○과ヲ" + subj + "리");
            }
            else
            {
                replace_tablehead1.Add("○○과ヲ" + subj);
            }
            replace_tablehead1.Add("○학기ヲ" + hakgi + "학기");
            // The year and grade-class placeholders are replaced with empty text, which removes
            // them from the output.
            replace_tablehead1.Add("20○○학년도ヲ");
            replace_tablehead1.Add("○학년 ○반ヲ");

            dbnae_arr.Add(dbnae);
            replace_tablehead1_arr.Add(replace_tablehead1);
            replace_tabletail1_arr.Add(replace_tabletail1);
            popupchange_arr.Add(0);
            List<string> makefilelist = new List<string>();
            int ktype = 0;

            // This call differs from the others by passing 2000 where they pass 0.
            hml_maker(foldername, dbnae_arr, null, null, maxtextgab_arr, replace_tablehead1_arr, replace_tabletail1_arr, savefilename, bgr_arr, false,
                false, true, "010", 0, "11111111", 3, popupchange_arr, "", replace_tablehead2_arr,
                replace_tabletail2_arr, null, true, null, 0, ktype, null, false, 1, "", "", "", "",
                "", "", null, null, null, 2000, true, makefilelist);



        }
        /// <summary>
        /// Builds a report-card document with one table set per comma-separated student number. The
        /// template folder and page count depend on the grade from usd.ini and on the jj variant,
        /// and the document is produced through hml_maker_tonggi.
        /// </summary>
        public void hml_save_subjmal4(string hakgi, string[] asubj, string studentno, string savefilename, string jj)
        {
            string foldername = "tonggi";
            if (savefilename == "")
            {
                savefilename = "학교생활통지표";
            }
            int pagecount = 0;
            List<List<string>> dbnae_arr = new List<List<string>>();
            List<List<string>> replace_tablehead1_arr = new List<List<string>>();
            List<List<string>> replace_tablehead2_arr = new List<List<string>>();
            List<List<string>> replace_tabletail1_arr = new List<List<string>>();
            List<List<string>> replace_tabletail2_arr = new List<List<string>>();
            List<List<string>> maxtextgab_arr = new List<List<string>>();
            List<int> bgr_arr = new List<int>();
            List<int> popupchange_arr = new List<int>();


           
            string[] snolist = studentno.Split(new char[] { ',' });
            string damim = inicls.IniControl.getIni(".\\usd.ini", "login", "aname");
            string schoolname = inicls.IniControl.getIni(".\\usd.ini", "login", "ahak2");
            string hakyun = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
            string ban = inicls.IniControl.getIni(".\\usd.ini", "login", "aban");
            string hakyundo = inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear");
            // Grades 1–2, 3–4 and all others, including an empty grade, pick template bands 1, 3
            // and 5. For example, grade "4" with jj "" gives folder tonggi3 with 15 pages. A jj
            // other than "" or "b" keeps the band and suffix but leaves pagecount at 0.
            if (hakyun == "1" || hakyun == "2")
            {
                foldername = foldername + "1" + jj;
                if (jj == "b")
                {
                    pagecount = 4;
                }
                else if (jj == "")
                {
                    pagecount = 9;//1,2학년
                }
                
            }
            else if (hakyun == "3" || hakyun == "4")
            {
                foldername = foldername + "3" + jj;
                if (jj == "b")
                {
                    pagecount = 4;
                }
                else if (jj == "")
                {
                    pagecount = 15;
                }

            }
            else
            {
                foldername = foldername + "5" + jj;
                if (jj == "b")
                {
                    pagecount = 4;
                }
                else if (jj == "")
                {
                    pagecount = 16;
                }
            }

            // With no subject list given, the list comes from orid.ini for the grade, with "창체"
            // renamed "종합". When ayear is "1" or "2", a fixed four-subject list is used instead.
            if (asubj == null)
            {
                string subjlonggap = inicls.IniControl.getIni(".\\orid.ini", "subjlong", hakyun).
                    Replace("창체", "종합");
                if (ayear == "1" || ayear == "2")
                {
                    subjlonggap = "국어,수학,통합,종합";
                }
                asubj = subjlonggap.Split(new char[] { ',' });
            }

            // bname.mdb supplies names and comments. suh_s.mdb supplies the per-subject
            // performance items that get_suhangp_nae reads. Both connections stay open for the
            // whole student loop.
            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bname.mdb");
            Conn.Open();

            OleDbConnection Conn_suh = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=suh_s.mdb");
            Conn_suh.Open();

            // Each student adds one entry to each of the dbnae, header, tail and popupchange
            // lists, so these four stay index-aligned.
            foreach (string snolistsub in snolist)
            {
                List<string> dbnae;
                List<string> replace_tablehead1sub;
                List<string> replace_tabletail1sub;
                
                
                hml_save_subjmal4num(hakyundo, damim, schoolname, hakyun, ban, hakgi, asubj, snolistsub, "", Conn, Conn_suh, out dbnae, out replace_tablehead1sub,
                     out replace_tabletail1sub);
                
                dbnae_arr.Add(dbnae);
                replace_tablehead1_arr.Add(replace_tablehead1sub);
                replace_tabletail1_arr.Add(replace_tabletail1sub);
                popupchange_arr.Add(2);
                
            }
            Conn.Close();
            Conn_suh.Close();

            // bgr_arr gets two entries, 0 and 1, whatever the number of students.
            bgr_arr.Add(0);
            bgr_arr.Add(1);
            List<string> makefilelist = new List<string>();
            int ktype = 0;

            hml_maker_tonggi(foldername, dbnae_arr, null, null, maxtextgab_arr, replace_tablehead1_arr, replace_tabletail1_arr, savefilename, bgr_arr, false,
                false, true, "010", 0, "11111111", pagecount, popupchange_arr, "", replace_tablehead2_arr,
                replace_tabletail2_arr, null, true, null, 0, ktype, null, false, 1, "", "", "", "",
                "", "", null, null, null, 0, true, makefilelist);

        }

        /// <summary>
        /// Fills one student's report-card table. The header gets every § placeholder. The tail
        /// gets grade, class, number, name and the "종합" comment. The data rows are the student's
        /// performance results.
        /// </summary>
        private void hml_save_subjmal4num(string hakyundo, string damim, string schoolname, string hakyun, string ban, string hakgi, string[] asubj, string studentno,
            string savefilename, OleDbConnection Conn, OleDbConnection Conn_suh, 
            out List<string> dbnae, out List<string> replace_tablehead1, out List<string> replace_tabletail1

            )
        {
            dbnae = new List<string>();
            replace_tablehead1 = new List<string>();
            replace_tabletail1 = new List<string>();


            Cursor.Current = Cursors.WaitCursor;

            // Every placeholder that this method fills starts with this marker, followed by the
            // field's label.
            string haedhae = "§";

            List<string> hlist = new List<string>();
            List<string> hlist_sub = new List<string>();
            hlist.Add(haedhae + "담임");
            hlist_sub.Add(damim);
            hlist.Add(haedhae + "초등학교");
            hlist_sub.Add(schoolname + "초등학교");

            hlist.Add(haedhae + "학년");
            hlist_sub.Add(hakyun + "학년");
            // Grade, class and number go into both the header and the tail lists, so the values
            // appear in both template parts.
            replace_tabletail1.Add(haedhae + "학년ヲ" + hakyun + "학년");

            hlist.Add(haedhae + "반");
            hlist_sub.Add(ban + "반");
            replace_tabletail1.Add(haedhae + "반ヲ" + ban + "반");

            hlist.Add(haedhae + "번");
            hlist_sub.Add(studentno + "번");
            replace_tabletail1.Add(haedhae + "번ヲ" + studentno + "번");

            hlist.Add(haedhae + "학기");
            hlist_sub.Add(hakgi + "학기");
            hlist.Add(haedhae + "년도");
            hlist_sub.Add(hakyundo);

            string ban2 = "ban";

            List<string> subjlist = new List<string>(asubj);
            string name = "";
            foreach (string subj in subjlist)
            {
                if (subj == "")
                {
                    continue;
                }

                // "창체" collects both the 창체 and 진로 columns for the semester. The non-empty
                // comments are joined with "\r" into one placeholder value, and a blank column
                // adds no extra separator.
                if (subj == "창체")
                {
                    string[] subjs = { "창체", "진로" };
                    string dbnaesubjsum = "";
                    foreach (string subjsub in subjs)
                    {
                        string subj2 = subjsub + hakgi;
                        OleDbCommand cmd = new OleDbCommand("Select bname, " + subj2 + " From " + ban2 + " Where bno = " + studentno, Conn);
                        OleDbDataReader data = cmd.ExecuteReader();
                        while (data.Read())
                        {
                            if (name == "")
                            {
                                name = data[0].ToString();
                            }

                            string rtgap = fix_enddot(data[1].ToString());
                            if (rtgap != "")
                            {
                                if (dbnaesubjsum == "")
                                {
                                    dbnaesubjsum = rtgap;
                                }
                                else
                                {
                                    dbnaesubjsum = dbnaesubjsum + "\r" + rtgap;
                                }

                            }


                        }
                        data.Close();

                    }

                    hlist.Add(haedhae + subj);
                    hlist_sub.Add(dbnaesubjsum);

                }
                else
                {
                    string subj2 = subj + hakgi;
                    OleDbCommand cmd = new OleDbCommand("Select bname, " + subj2 + " From " + ban2 + " Where bno = " + studentno, Conn);
                    OleDbDataReader data = cmd.ExecuteReader();
                    while (data.Read())
                    {
                        if (name == "")
                        {
                            name = data[0].ToString();
                        }
                        // Other subjects add a placeholder only when the student's row exists. A
                        // missing student therefore leaves that subject's placeholder unreplaced.
                        hlist.Add(haedhae + subj);
                        hlist_sub.Add(fix_enddot(data[1].ToString()));

                        // Only the "종합" comment is also copied into the tail.
                        if (subj == "종합")
                        {
                            replace_tabletail1.Add(haedhae + subj + "ヲ" + fix_enddot(data[1].ToString()));
                        }
                        
                    }
                    data.Close();
                }


            }

            // The name placeholder is added after the subject loop, because the name is known only
            // after a query has returned a row.
            hlist.Add(haedhae + "이름");
            hlist_sub.Add(name);
            replace_tabletail1.Add(haedhae + "이름ヲ" + name);

            
            for (int k = 0; k < hlist.Count; k++)
            {
                replace_tablehead1.Add(hlist[k] + "ヲ" + hlist_sub[k]);
            }
           
               
            // This replaces the empty dbnae created above. jj "1" keeps every performance item,
            // including items with no result. The list still holds blank and non-table entries
            // such as "종합", and get_suhangp_nae skips any subject whose query fails.
            dbnae = get_suhangp_nae(studentno, "1", subjlist, hakgi, Conn, Conn_suh);

            Cursor.Current = Cursors.Default;

        }
        /// <summary>
        /// Lists a student's performance items for each subject and semester. Each row is the
        /// converted subject name, ayung, anae and the result from get_suh_result, joined with 'も'.
        /// jj decides which items are kept.
        /// </summary>
        private List<string> get_suhangp_nae(string sno, string jj, List<string> subjarr, string hakgi, OleDbConnection Conn, OleDbConnection Conn_suh)
        {
            List<string> dbnae = new List<string>();

            // The susul setting from suh.ini is passed unchanged to every get_suh_result call.
            string susul = inicls.IniControl.getIni(".\\suh.ini", "suhang", "susul");

            List<string> tablelist = new List<string>();
            // Collects the user table names of bname.mdb, skipping any that contain TMPCLP. Column
            // 2 of an OLE DB tables schema row is TABLE_NAME.
            DataTable dt = Conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string tblname = dt.Rows[i].ItemArray[2].ToString();
                if (tblname.Contains("TMPCLP") == true)
                {
                    continue;
                }
                tablelist.Add(tblname);


            }
            // Each subject names a table in suh_s.mdb. A missing table, or any other failure,
            // throws inside the try and skips that subject only.
            foreach (string subj in subjarr)
            {
                try
                {
                    // Items are filtered by semester through a positional parameter, and ordered
                    // by ayung and then sgno.
                    OleDbCommand cmds = new OleDbCommand("Select ayung, anae, prim, chumbu From " + subj + " Where ahak = ? order by ayung, sgno", Conn_suh);
                    cmds.Parameters.AddWithValue("?", hakgi);
                    OleDbDataReader datas = cmds.ExecuteReader();

                    while (datas.Read())
                    {
                        // jj "3" keeps every item whose chumbu is not "9", whether or not it has a
                        // result.
                        if (jj == "3")
                        {
                            if (datas[3].ToString() != "9")
                            {
                                string results0 = get_suh_result(sno, subj, tablelist, datas[2].ToString(), susul, Conn);
                                dbnae.Add(conv_subjname(subj) + "も" + datas[0].ToString() + "も" + datas[1].ToString() + "も" + results0);

                            }
                        }
                        else
                        {
                            string results = get_suh_result(sno, subj, tablelist, datas[2].ToString(), susul, Conn);

                            // jj "1" keeps every item. Any other jj keeps only the items that have
                            // a non-empty result.
                            if (jj == "1" || results != "")
                            {
                                dbnae.Add(conv_subjname(subj) + "も" + datas[0].ToString() + "も" + datas[1].ToString() + "も" + results);
                            }
                        }
                    }
                    datas.Close();
                }
                catch
                {
                }
            }
            return dbnae;
        }
    }
}
