// Members of sm_hml_maker.Form1: constructors, fields, overloads; the HML helpers hand on to 019's hml_prt.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.school_schedule;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        hml_prt h;
        hml_prt hp { get { return h ?? (h = new hml_prt(1)); } }
        bool parentsize = false;
        Size ppsize = new Size(0, 0);
        Point pplocation = new Point(0, 0);
        string ini_dir = ".";
        DataGridView dg = new DataGridView();

        int st2num1 = -1;
        string weekc = "", weekc2 = "ノ"; // the separator the unit/lesson text is split on
        int summer_bang_last_anow = 0;
        string tonghap_bookname = "통합";
        List<string> tonghapsubjname = new List<string>();
        List<string> dban_list = new List<string>();
        string ddyear = "";
        bool ee_redown_jt = false, edit_update = false, ee_suh_pre = false;
        string hakja_a = "", hakja_b = "", hakja_na = "", hakja_nb = "", hakja_sa = "", hakja_sb = "";
        bool hakja_p_load = false;
        string hakja_subjname_a = "", hakja_subjname_b = "";
        int[] hakja_gsisu_hakyun_punp = new int[6];
        string[] suh_pungga_dangae = null;
        List<string> suh_bno_list = new List<string>(), suh_bname_list = new List<string>(), subjidx_list = new List<string>();
        int munserial = 0;
        bool monthh = false, set_bno_bname_list = false;
        List<string> daejujae_gubun_giho = new List<string>();
        List<string> pjj_list_arg1 = new List<string>();
        List<List<string>> pjj_nae = new List<List<string>>(), pjj_replace_tablehead = new List<List<string>>(), pjj_replace_tabletail = new List<List<string>>();

        public Form1()
        {
            InitializeComponent();
            set_hml();
        }

        public Form1(int anyok)
        {
            set_hml();
        }

        /// <summary>The size and location place popups; the form itself is not shown.</summary>
        public Form1(Size psize, Point plocation)
        {
            parentsize = true;
            ppsize = psize;
            pplocation = plocation;
            set_hml();
        }

        // Documents open when made; templates are read under prt_db2\, as 019's hml_prt reads its own.
        void set_hml()
        {
            ee_hwpopen = true;
            dbpath_hml = "prt_db2\\";
        }

        string get_text(string bb) { return hp.get_text(bb); }
        string get_fromfile(string urll) { return hp.get_fromfile(urll); }
        // An absent file reads as "".
        string get_fromfile(string urll, Encoding enc) { return File.Exists(urll) ? File.ReadAllText(urll, enc) : ""; }
        string find_xmlxx_stringbuilder(StringBuilder sb, string nn) { return hp.find_xmlxx_stringbuilder(sb, nn); }
        string conv_2num(string a) { return hp.conv_2num(a); }
        string conv_2num(int a) { return hp.conv_2num(a); }
        string conv_3num(string a) { return a.PadLeft(3, '0'); }
        string conv_3num(int a) { return a.ToString("000"); }
        List<string> get_celllist(string nn) { return hp.get_celllist(nn); }
        int get_boxlines(string aa, float boxwidth, Font fontt) { return hp.get_boxlines(aa, boxwidth, fontt); }
        int get_boxlines_array(List<string> arr, float boxwidth, Font fontt) { return hp.get_boxlines_array(arr.ToArray(), boxwidth, fontt); }
        int get_boxlines_array_week1(string[] arr, int boxwidth, Font fontt) { return hp.get_boxlines_array(arr, boxwidth, fontt); }
        string fix_hwpfilename(string nn) { return hp.fix_hwpfilename(nn); }
        // The name with ".hwp" added, as it is written under hwp\.
        string fix_hml_hwpfilename(string nn)
        {
            nn = fix_hwpfilename(nn);
            return nn.EndsWith(".hwp") ? nn : nn + ".hwp";
        }
        string fix_plus_giho(int n) { return hp.fix_plus_giho(n); }
        int get_linenummargin(int linenum, int margin1, int margin2) { return hp.get_linenummargin(linenum, margin1, margin2); }
        string conv_hakja_subjname(string nn, string syear, int maxlength) { return conv_hakja_subjname(nn, syear, maxlength, false); }

        public void hml_make_direct(string pjj, List<string> nae1, List<string> nae2, string sourcefilename, string savefilename)
        {
            hp.hml_make_direct(pjj, nae1, nae2, sourcefilename, savefilename);
        }

        /// <summary>
        /// As above; the cells "レ" + row + column up to rows by cols that nae1 does not fill are
        /// left empty.
        /// </summary>
        public void hml_make_direct(string pjj, List<string> nae1, List<string> nae2, string sourcefilename, string savefilename, string rows, string cols)
        {
            for (int r = 0; r <= int.Parse(rows); r++)
                for (int c = 0; c <= int.Parse(cols); c++)
                    if (!nae1.Contains("レ" + r + c)) { nae1.Add("レ" + r + c); nae2.Add(""); }
            hml_make_direct(pjj, nae1, nae2, sourcefilename, savefilename + (savefilename.EndsWith(".hwp") ? "" : ".hwp"));
        }

        /// <summary>One tail row a table and the defaults of 019's hml_prt for the rest.</summary>
        public void hml_maker(string pjj, List<List<string>> nae, List<List<string>> nae_tablehead, List<List<string>> nae_tabletail, List<List<string>> nae_replace,
            List<List<string>> replace_tablehead, List<List<string>> replace_tabletail, string savefilename, List<int> hapcolum_idx_list, bool adj_height, bool garo,
            bool breakpage, string nonumber, int dellhap_num)
        {
            List<int> vv = new List<int>();
            foreach (List<string> t in nae) vv.Add(1);
            hml_maker(pjj, nae, nae_tablehead, nae_tabletail, nae_replace, replace_tablehead, replace_tabletail, savefilename, hapcolum_idx_list, adj_height, garo, breakpage,
                nonumber, dellhap_num, "11111111", 3, vv, "", null, null, null, true, null, 0, 0, null, false, 1, "", "a", "a", "a", "", "", null, null);
        }

        /// <summary>The yearly plan through the hml_maker_sj2 engine; returns the file name written under hwp\.</summary>
        private string hml_maker_sj(string pjj, List<List<string>> nae, List<List<string>> nae_tablehead, List<List<string>> nae_tabletail, List<List<string>> nae_replace,
            List<List<string>> replace_tablehead, List<List<string>> replace_tabletail, string savefilename, List<int> hapcolum_idx_list, bool adj_height, bool garo,
            bool breakpage, string nonumber, int dellhap_num, string auto_search, int rowaddr_st_idx, List<int> table_tail_linenum, string tail2)
        {
            hml_maker_sj2(pjj, nae, nae_tablehead, nae_tabletail, nae_replace, replace_tablehead, replace_tabletail, savefilename, hapcolum_idx_list, adj_height, garo, breakpage,
                nonumber, dellhap_num, auto_search, rowaddr_st_idx, table_tail_linenum, tail2, null, null, null, true, null, 0, 0, null, false, 1, "", "a", "a", "a", "", "", null, null, null, 0);
            return fix_hml_hwpfilename(savefilename == "" ? "한글변환파일" : savefilename);
        }

        // Weekly batch forms: the class's data folder, with the user's own templates.
        public string h_weektable1(string syear, string aban, string hakgi, string weekt, string gigan, bool adjust_height, string dbpath)
        { return h_weektable1(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, true); }
        public string h_weektable2_raper(string syear, string aban, string hakgi, string weekt, string gigan, bool adjust_height, string dbpath)
        { return h_weektable2_raper(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, true); }
        public string h_weektable3_raper(string syear, string aban, string hakgi, string weekt, string gigan, bool adjust_height, string dbpath)
        { return h_weektable3_raper(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, true); }
        public string h_weektable3t_raper(string syear, string aban, string hakgi, string weekt, string gigan, bool adjust_height, string dbpath)
        { return h_weektable3t_raper(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, true); }
        public string h_weektable3d_raper(string syear, string aban, string hakgi, string weekt, string gigan, bool adjust_height, string dbpath)
        { return h_weektable3d_raper(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, true); }

        /// <summary>
        /// The copy of sm_md.mdb (from path) in bin\ that the month-event jobs read; true when it
        /// is there.
        /// </summary>
        public bool apply_month_hangsa() { return apply_month_hangsa(""); }
        public bool apply_month_hangsa(string path)
        {
            try
            {
                Directory.CreateDirectory("bin");
                File.Copy(path + "sm_md.mdb", "bin\\sm_md.mdb", true);
                return true;
            }
            catch (IOException) { return false; }
        }
        static List<List<string>> one(List<string> x) { return x == null ? null : new List<List<string>> { x }; }

        /// <summary>One table: each list becomes the only table of the list-of-lists form.</summary>
        public void hml_maker(string pjj, List<string> nae, List<string> nae_tablehead, List<string> nae_tabletail, List<string> nae_replace,
            List<string> replace_tablehead, List<string> replace_tabletail, string savefilename, List<int> hapcolum_idx_list, bool adj_height, bool garo,
            bool breakpage, string nonumber, int dellhap_num, string auto_search, int rowaddr_st_idx, List<int> table_tail_linenum, string tail2,
            List<string> cellborderfill_list, List<string> charshape_list, List<string> nae_pagehead, bool cellmust, List<string> cellfile_list,
            int line_height, int table_max_height, int[] extra_lines, bool t2is, int onerow_num, string hakgi, string hakyun, string hakyundo, string aban,
            string dataload_path, string linechangeb, List<string> rownae_replace, List<string> endCol_Addr)
        {
            hml_maker(pjj, one(nae), one(nae_tablehead), one(nae_tabletail), one(nae_replace), one(replace_tablehead), one(replace_tabletail), savefilename,
                hapcolum_idx_list, adj_height, garo, breakpage, nonumber, dellhap_num, auto_search, rowaddr_st_idx, table_tail_linenum, tail2,
                one(cellborderfill_list), one(charshape_list), nae_pagehead, cellmust, cellfile_list, line_height, table_max_height, extra_lines, t2is,
                onerow_num, hakgi, hakyun, hakyundo, aban, dataload_path, linechangeb, one(rownae_replace), endCol_Addr);
        }

        // The yearly timetable of the class (the same document as h_year_table_t).
        public void h_year_table(string syear, string hakgi, string subj_only) { h_year_table_t(syear, hakgi, subj_only); }
        string h_year_table(string syear, string hakgi, string bname, string subj_only, OleDbConnection Connmd, OleDbConnection Conny)
        { return h_year_table_t(syear, hakgi, subj_only, bname, Connmd, Conny); }

        // The base timetable of the user's class for the term (hml_btime).
        public void hml_year_time(string syear, string hakgi) { hml_btime(syear, hakgi); }
        public void print_year_time_table(string syear, string hakgi) { hml_btime(syear, hakgi); }

        /// <summary>
        /// The class's base timetable of term hakgi: time_table's row u1 = hakgi, columns a..f
        /// (월..토) by period index 0..7 (1교시..8교시), through the btimetj templates. Saturday
        /// comes only when it has a lesson; empty periods 8 and 7 are left out.
        /// </summary>
        void hml_btime(string syear, string hakgi, OleDbConnection conn)
        {
            OleDbCommand cmd = new OleDbCommand("Select * From time_table Where u1 = ?", conn);
            cmd.Parameters.AddWithValue("@u1", hakgi);
            OleDbDataReader rd = cmd.ExecuteReader();
            bool ok = rd.Read();
            string[,] cell = new string[8, 6];
            bool sat = false;
            for (int p = 0; p < 8; p++)
                for (int d = 0; d < 6; d++)
                {
                    cell[p, d] = ok ? rd["abcdef"[d].ToString() + p].ToString() : "";
                    if (d == 5 && cell[p, d] != "") sat = true;
                }
            rd.Close();
            int nd = sat ? 6 : 5;
            List<string> rows = new List<string> { "시간" };
            for (int d = 0; d < nd; d++) rows[0] += "も" + "월화수목금토"[d] + "요일";
            for (int p = 0; p < 8; p++)
            {
                string r = (p + 1) + "교시";
                for (int d = 0; d < nd; d++) r += "も" + cell[p, d];
                rows.Add(r);
            }
            for (int p = 8; p >= 7 && rows[p].Replace(p + "교시", "").Replace("も", "") == ""; p--) rows.RemoveAt(p);
            hml_btimetj(hakgi + "학기 " + IniControl.getIni(".\\usd.ini", "login", "ayear") + "학년 " + IniControl.getIni(".\\usd.ini", "login", "aban") + "반 시간표",
                rows, hakgi + "학기_학급시간표");
        }

        /// <summary>The term's plan of one subject (sj), for nn in term hakgi.</summary>
        public void hml_sjjindo2_12hak(string syear, string hakgi, string nn)
        {
            sj(new List<string> { syear + "レ" + hakgi + "レ" + nn + "レ" });
        }

        // The 창체 plan of the grade (hml_chang_hsj).
        public void hml_changche_hakgong(string syear, string savefilename) { Directory.CreateDirectory("hwp"); hml_chang_hsj(); }

        /// <summary>
        /// The subjects' yearly plans (sj, subjects of orid.ini [subjlong]) of every class archive
        /// of the grade ("0" all grades), copied to a folder the user picks; false when the archives
        /// cannot be fetched.
        /// </summary>
        public bool h_sj_selectban(string syear, string hakgi, string savefilename)
        {
            ee_hwpopen = false;
            List<string> ss = downweb_allbandb(syear, syear != "0", syear == "0", true);
            if (ss == null) return false;
            List<string> makepath = new List<string>();
            int n = 0;
            foreach (string s in ss)
            {
                string[] bans = s.Split('_');
                string dir = ".\\bin2\\" + n;
                if (bans[0] == "0" || bans.Length < 2 || !File.Exists(".\\allban\\" + s)) continue;
                Directory.CreateDirectory(dir);
                if (!new kju_zip_class.kju_zip().unzip_files(".\\allban\\" + s, dir, "<zip-password>")) continue;
                sj_dbpath = dir;
                List<string> li = new List<string>();
                foreach (string h in hakgi == "1" || hakgi == "2" ? new[] { hakgi } : new[] { "1", "2" })
                    foreach (string subj in IniControl.getIni(".\\orid.ini", "subjlong", bans[0]).Split(','))
                        if (subj != "" && subj != "error") li.Add(bans[0] + "レ" + h + "レ" + subj + "レ");
                string f = sj(li);
                if (f != "") makepath.Add("hwp\\" + f);
                n++;
            }
            sj_dbpath = "";
            if (makepath.Count > 0)
                copy_file_ttofolder(makepath, "연간지도계획 파일을 저장할 폴더를 선택하세요.", "선택한 폴더에 저장시켰습니다.", "연간지도계획");
            return true;
        }

        /// <summary>
        /// The weekly rows and totals of h_subj_sisu2 (out list by out list); no 적수 list is
        /// kept, so juksoo_siganrows comes back empty.
        /// </summary>
        string h_subj_sisu2(string syear, string hakgi, string bname, out List<string> nae_headline, out List<int> hk_siganrows, out List<int> add_unitcodecount,
            out List<int> pyun_siganrows, out List<int> juksoo_siganrows, out List<int> junghab_siganrows, OleDbConnection Connmd, OleDbConnection Conny)
        {
            juksoo_siganrows = new List<int>();
            return h_subj_sisu2(syear, hakgi, bname, out nae_headline, out hk_siganrows, out add_unitcodecount, out pyun_siganrows, out junghab_siganrows, Connmd, Conny);
        }

        /// <summary>
        /// Lessons a weekday in each week of term hakgi, from year_table (ailsu 1, 5 and 4 are
        /// lessons; term 2 starts at time_table's st2): rows "N주も월…토も계"; the head gives the
        /// term, the tail the term's totals as "レ0"…"レ6" and the year's as "ヤ0"…"ヤ6".
        /// </summary>
        void hml_yuil_sisu(string syear, string hakgi, string bname, OleDbConnection Conn_smmd, OleDbConnection Conn_y,
            out List<string> nae, out List<string> nae_tablehead, out List<string> nae_tabletail)
        {
            nae = new List<string>();
            nae_tablehead = new List<string> { "○학기ヲ" + hakgi + "학기" };
            nae_tabletail = new List<string>();
            OleDbCommand cmd = new OleDbCommand("Select st2 From time_table Where u1 = '2'", Conn_y);
            int st2 = int.Parse(cmd.ExecuteScalar().ToString());
            cmd = new OleDbCommand("Select ano, aweekt, aday From year_table Where ailsu in ('1','5','4') order by ano", Conn_y);
            SortedDictionary<int, int[]> weeks = new SortedDictionary<int, int[]>();
            int[] tot = new int[7], year = new int[7];
            OleDbDataReader rd = cmd.ExecuteReader();
            while (rd.Read())
            {
                int d = "월화수목금토".IndexOf(rd[2].ToString());
                if (d < 0) continue;
                year[d]++; year[6]++;
                if ((int.Parse(rd[0].ToString()) >= st2) != (hakgi == "2")) continue;
                int w = int.Parse(rd[1].ToString());
                if (!weeks.ContainsKey(w)) weeks[w] = new int[7];
                weeks[w][d]++; weeks[w][6]++;
            }
            rd.Close();
            foreach (KeyValuePair<int, int[]> w in weeks)
            {
                string r = w.Key + "주";
                for (int d = 0; d < 7; d++) { r += "も" + w.Value[d]; tot[d] += w.Value[d]; }
                nae.Add(r);
            }
            for (int d = 0; d < 7; d++) { nae_tabletail.Add("レ" + d + "ヲ" + tot[d]); nae_tabletail.Add("ヤ" + d + "ヲ" + year[d]); }
        }
    }
}
