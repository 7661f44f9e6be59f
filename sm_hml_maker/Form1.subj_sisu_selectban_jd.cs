/*
 * Builds the per-week class-hour tables that are handed on for HML document output. h_subj_sisu2
 * reads one grade and semester through g_siilsu_get.Form1 and flattens the weekly calendar and
 * hour data into も-separated row strings and integer total lists. h_subj_sisu_selectban walks the
 * downloaded per-class archives, unzips each into bin2, opens its two Access databases and runs
 * the builders for the chosen semesters. h_subj_sisu_jd does the same job for a subject-specialist
 * teacher through hml_subj_sisu_jd, turns the results into placeholder/value pairs and passes them
 * to hml_maker, with jfix_subjlist_sisu building the column labels.
 */
using System;
using System.IO;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Collections.Generic;

using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.sj_jaegusung;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.setting_ban;
using dravalio.schoolmaster.tukbulsil;
using dravalio.schoolmaster.hmake_hamsu;
using dravalio.schoolmaster.print_goyukgajung;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Fills the five out lists for one grade and semester and returns "ab" when both
        /// adjustment columns are shown, "a" when one is, and "" when none is. It also returns ""
        /// after a week-count mismatch, and in that case all out lists stay empty.
        /// </summary>
        private string h_subj_sisu2(string syear, string hakgi, string mmbname, out List<string> dbnae, out List<int> hnae, out List<int> hnae_y, out List<int> sp_sisu, out List<int> sp_sisu_jg, OleDbConnection Conn_smmd, OleDbConnection Conn_y)
        {
            string endname = "";
            dbnae = new List<string>(); hnae = new List<int>(); hnae_y = new List<int>(); sp_sisu = new List<int>(); sp_sisu_jg = new List<int>();
            // An empty class name falls back to the login class stored in usd.ini.
            if (mmbname == "") { mmbname = IniControl.getIni(".\\usd.ini", "login", "aban"); }
            Cursor.Current = Cursors.WaitCursor;
            // The semester must be numeric. idx is its zero-based form, so "1" gives 0, and it
            // selects the semester slice of big_m and yuilname.
            int hakgi_idx = int.Parse(hakgi);
            int idx = hakgi_idx - 1;
            dravalio.schoolmaster.g_siilsu_get.Form1 g_siilsu_get = new dravalio.schoolmaster.g_siilsu_get.Form1(1);
            //수업시수 정보를 출력한다.
            string[] subj = IniControl.getIni(".\\orid.ini", "subjlong", syear).Replace(",창체","").Split(new char[] { ',' });
            // Grades 5 and 6 have four creative-activity columns and all other grades three. This
            // count splits subjsisu_m and chm_data into the subject part, which comes first, and
            // the activity part, which comes last.
            int ch_count = 3;  //창체 활동 개수
            if (syear == "5" || syear == "6") { ch_count = 4; }
            List<int> calenda_hdata, ch_cdata;
            List<string> calenda_ddata, calenda_ydata, calenda_mgubun, calenda_mname;
            List<int>[] chm_data;
            List<int> cs_mdata, chdan_mdata;
            List<int>[] chss_mdata, chss_wdata;
            // The outer index of subjsisu_m is the column (subject or activity) and the inner
            // index is the week, as the row loop below reads it.
            List<int>[] subjsisu_m = g_siilsu_get.week_subjsisu(syear, hakgi_idx, out ch_cdata, out calenda_hdata, out calenda_ddata, out calenda_ydata, out calenda_mgubun, out calenda_mname, out chm_data, out cs_mdata, out chdan_mdata, out chss_mdata, out chss_wdata, Conn_smmd, Conn_y);
            // Row 2 of this result supplies a per-week value for each row string, and row 3, entry
            // 2, supplies the first entry of hnae.
            List<int>[] hbm_junila_ilsu_su = g_siilsu_get.get_suup_ilsu_junilhangsailsu_per_week(syear, hakgi, calenda_mname, Conn_smmd);
            List<string>[] big_m = g_siilsu_get.bigo_week(syear, false, false, false, "", false, false, false, Conn_smmd);
            int[] month_ilsu = g_siilsu_get.get_monthilsu_hakgi(syear, hakgi_idx, Conn_smmd);
            // The weekday hours are requested in their whole-year form only when the grade is "0".
            bool hakgiflag = false; if (syear == "0") { hakgiflag = true; }
            List<string>[] yuilname = g_siilsu_get.get_yuil_sisu(syear, hakgiflag, Conn_smmd, Conn_y);
            //데이터 주 단위 갯수 비교 후 리턴
            if (big_m[idx].Count != calenda_ydata.Count || calenda_ydata.Count != subjsisu_m[idx].Count || calenda_ydata.Count != hbm_junila_ilsu_su[0].Count)
            {
                // The row loop indexes all these sources with the same week index, so their week
                // counts must agree. On a mismatch the user gets a message and nothing is
                // produced.
                MessageBox.Show("주별 데이터 수가 일치하지 않아서 수업시수 책정표 한글 변환 작업을 진행할 수가 없습니다."); return "";
            }
            //데이터 입력
            int l_max = cs_mdata.Count - 1;
            // hnae is laid out in a fixed order: this count, the weekday counts, the subject
            // totals, the basic total, the activity totals, the activity subtotal, up to two
            // adjustment columns, and the grand total.
            hnae.Add(hbm_junila_ilsu_su[3][2]);
            string[] yunsa = yuilname[2][idx].Split(new char[] { 'も' });
            // The weekday string ends with a trailing も, so the last split piece is empty and is
            // skipped. For example, "20も19も" splits into three pieces and adds 20 and 19.
            for (int i = 0; i < yunsa.Length - 1; i++) { hnae.Add(int.Parse(yunsa[i])); }
            // l_max is the last position in cs_mdata, and every total in this block is read at
            // that position.
            for (int i = 0; i < subj.Length; i++) { hnae.Add(chm_data[i][l_max]); }
            int cs_data = cs_mdata[l_max];
            hnae.Add(cs_data);
            // The activity columns follow the subjects in chm_data at indexes subj.Length through
            // subj.Length+ch_count-1.
            for (int i = subj.Length; i < subj.Length + ch_count; i++) { hnae.Add(chm_data[i][l_max]); }
            int chd_data = chdan_mdata[l_max];
            hnae.Add(chd_data);
            bool jdg_ok = false; bool jdg_ok2 = false;
            int jcnt = 0;
            // Entries 0 and 1 of the year settings, and row 2 of the school settings, decide
            // whether each adjustment column is shown.
            int[] h_okk = g_siilsu_get.year_hakja_sisu(syear, Conn_y);
            List<int>[] sch_okk = g_siilsu_get.get_school_sisu_hakja_hakgi(syear);
            int j_b = chss_mdata[0][l_max];
            int j_f = chss_mdata[1][l_max];
            if (h_okk[0] > 0 || sch_okk[2][0] > 0) { hnae.Add(j_b); jcnt++; jdg_ok = true; }//2학년까지 또는 학교시정에 혁신학교별 증감시수설정이 존재하면 혁신학교별 시수 증감
            if (h_okk[1] > 0 || sch_okk[2][1] > 0) { hnae.Add(j_f); jcnt++; jdg_ok2 = true; }//3학년 이상 또는 학교시정에 혁신학교별 증감시수설정이 존재하면 혁신학교별 시수 증감
            // endname reports which adjustment columns were added, so the caller can tell which
            // layout the lists follow.
            if (jdg_ok & jdg_ok2) { endname = "ab"; } else if (jdg_ok | jdg_ok2) { endname = "a"; }
            // Both adjustment values go into the grand total even when their columns were not
            // added.
            hnae.Add(cs_data + chd_data + j_b + j_f);
            // Only the second semester gets the annual figures, the plan values and their
            // differences. For the first semester these three lists stay empty.
            if (hakgi == "2")
            {
                int s_year, gijun_year;
                List<int> gijun_year_jg;
                List<int> gijun_year_subj = g_siilsu_get.year_subjsisu(syear, out s_year, out gijun_year, out gijun_year_jg, Conn_y);
                int[] yhgi = g_siilsu_get.get_suup_ilsu_junilhangsailsu_per_week_year(syear, Conn_smmd);
                // hnae_y follows the same column order as hnae but holds annual values.
                hnae_y.Add(yhgi[2]);
                yunsa = yuilname[2][2].Split(new char[] { 'も' });
                for (int i = 0; i < yunsa.Length - 1; i++) { hnae_y.Add(int.Parse(yunsa[i])); }
                for (int i = 0; i < subj.Length; i++) { hnae_y.Add(gijun_year_subj[i]); }
                hnae_y.Add(gijun_year);
                for (int i = subj.Length; i < subj.Length + ch_count; i++) { hnae_y.Add(gijun_year_subj[i]); }
                hnae_y.Add(s_year);
                if (jdg_ok) { hnae_y.Add(gijun_year_jg[0]); }
                if (jdg_ok2) { hnae_y.Add(gijun_year_jg[1]); }
                // Like the semester total, the annual grand total adds both adjustment values
                // whether or not their columns are shown.
                hnae_y.Add(s_year + gijun_year + gijun_year_jg[0] + gijun_year_jg[1]);
                // Every entry of this list except the last is a per-column plan value, and the
                // last entry is the discretionary figure. For example, {10, 20, 5} gives sp_sisu
                // 10, 20, 30, 5, and psp_f becomes 35.
                List<int> jd_sp_sisu = g_siilsu_get.get_school_psisu_yaer(syear);
                int psp_b = 0, psp_f = 0;
                for (int i = 0; i < jd_sp_sisu.Count - 1; i++)
                {
                    sp_sisu.Add(jd_sp_sisu[i]); psp_b += jd_sp_sisu[i];
                }
                sp_sisu.Add(psp_b);//창체시수
                sp_sisu.Add(jd_sp_sisu[jd_sp_sisu.Count - 1]);//재량시수
                psp_f = psp_b + jd_sp_sisu[jd_sp_sisu.Count - 1];
                if (jdg_ok) { sp_sisu.Add(sch_okk[2][0]); }
                if (jdg_ok2) { sp_sisu.Add(sch_okk[2][1]); }
                sp_sisu.Add(psp_f + sch_okk[2][0] + sch_okk[2][1]);
                for (int i = 0; i < jd_sp_sisu.Count - 1; i++)
                {
                    // Each difference is the annual standard minus the plan. For example, a
                    // standard of 34 against a plan of 30 gives 4.
                    int temp = gijun_year_subj[i] - jd_sp_sisu[i];
                    sp_sisu_jg.Add(temp);
                }
                // The subtotal difference compares gijun_year with the summed plan values, and the
                // discretionary difference compares s_year with the last plan entry.
                int psp_b_jg = gijun_year - psp_b; sp_sisu_jg.Add(psp_b_jg);
                int psp_j_jg = s_year - jd_sp_sisu[jd_sp_sisu.Count - 1]; sp_sisu_jg.Add(psp_j_jg);
                int sp_jg_sum = 0;
                // The adjustment differences are added only for shown columns, and sp_jg_sum
                // collects them for the final total.
                if (jdg_ok) { int temp = gijun_year_jg[0] - sch_okk[2][0]; sp_sisu_jg.Add(temp); sp_jg_sum = temp; }
                if (jdg_ok2) { int temp = gijun_year_jg[1] - sch_okk[2][1]; sp_sisu_jg.Add(temp); sp_jg_sum += temp; }
                sp_sisu_jg.Add(psp_b_jg + psp_j_jg + sp_jg_sum);
            }
            //데이터 입력
            for (int i = 0; i < calenda_mname.Count; i++)
            {
                //#####################
                //# 20--학년도, ---학기, ---학년, ---반
                //#####################
                //1주 월요일, [17]<월 일수>, 화요일, 수요일, 주 수업시수, 주간학습안내-주제
                string amm = calenda_ddata[i] + "\r\n[" + month_ilsu[idx_month(calenda_ddata[i])].ToString() + "]も" + calenda_ydata[i] + "も" + calenda_mgubun[i] + "も" + hbm_junila_ilsu_su[2][i].ToString();
                // Everything after the last も in the weekday string is dropped, and a leading も is
                // added, so "5も4も3も" becomes "も5も4も3". The string must contain at least one も.
                string a_z = "も" + yuilname[idx][i].Substring(0, yuilname[idx][i].LastIndexOf("も"));
                //국어, 사회, 수학, 과학, 영어, <기본수업시수합계>, <예체능1학기시수>, <예체능2학기시수>, <예, 체능 당해 학년 동일시수>, <창체_소계> <창체_재량> <창체_자율> <창체_동아리> <창체_봉사>, <창체_진로>
                string a__a = "";
                // The subject hours for this week come from every column except the last ch_count.
                for (int j = 0; j < subjsisu_m.Length - ch_count; j++) { a__a += "も"+ subjsisu_m[j][i]; }
                // The basic weekly total sits between the subject and activity columns, just as in
                // hnae.
                string a_a = "も"+calenda_hdata[i];
                string a_b = "";
                for (int j = subjsisu_m.Length - ch_count; j < subjsisu_m.Length; j++) { a_b += "も" + subjsisu_m[j][i]; }
                // The activity subtotal comes first, then only the adjustment columns that are
                // shown, which keeps the rows aligned with hnae.
                string a_c = "も" + ch_cdata[i];
                if (jdg_ok) { a_c += "も" + chss_wdata[0][i]; }
                if (jdg_ok2) { a_c += "も" + chss_wdata[1][i]; }
                // The row total always adds both weekly adjustment values, whether or not they are
                // shown.
                int chsum = ch_cdata[i] + calenda_hdata[i] + chss_wdata[0][i] + chss_wdata[1][i];
                string a_d = "も" + chsum.ToString();
                string a_e = big_m[idx][i];
                string a_e_f = "も" + a_e;
                string a = amm + a_z + a__a + a_a + a_b + a_c + a_d + a_e_f;
                dbnae.Add(a);
            }
            //합계(일수, 시수)
            List<string> db_inf = new List<string>();
            List<string> db_name = new List<string>();
            db_inf.Add("20○○학년도"); db_name.Add(IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
            db_inf.Add("○학기"); if (hakgi == "0") { db_name.Add(""); } else { db_name.Add(hakgi + "학기"); }
            if (hakgi == "1") { db_inf.Add("증감 현황"); db_name.Add("1학기 계"); }
            db_inf.Add("○학년"); db_name.Add(syear + "학년");
            db_inf.Add("○반"); db_name.Add(mmbname + "반");
            Cursor.Current = Cursors.Default;
            return endname;
        }
        /// <summary>
        /// Returns false only when the class archive list cannot be obtained. Otherwise it returns
        /// true, even when no file was made. A jj of "2" selects h_subj_sisu2 and any other value
        /// selects h_subj_sisu. A hakgi of "0" runs both semesters.
        /// </summary>
        public bool h_subj_sisu_selectban(string syear, string hakgi, string jj, string savefilename)
        {
            //hml파일만들기-교과시수 subj_sisu 기능
            ee_hwpopen = false;
            List<string> savefiles = new List<string>();
            List<string> allban = null;
            if (syear == "0")
            {
                // Grade "0" asks downweb_allbandb for a different flag combination than a specific
                // grade does.
                allban = downweb_allbandb(syear, false, true, true);
            }
            else { allban = downweb_allbandb(syear, true, false, true); }
            if (allban == null) { return false; }
            // bin2 holds one extraction folder per archive.
            if (!Directory.Exists("bin2")) { Directory.CreateDirectory("bin2"); }
            Cursor.Current = Cursors.WaitCursor;
            // r_idx names the extraction folders. It rises twice for each archive that unzips, so
            // those folders are 0, 2, 4 and so on.
            int r_idx = 0;
            int cnt = 0;
            string s_p = "ZIP_PASSWORD_PLACEHOLDER";
            dravalio.quavavex_zip_class.quavavex_zip jzip = new dravalio.quavavex_zip_class.quavavex_zip();
            foreach (string nm in allban)
            {
                cnt++;
                // Archives are read from the allban folder, and listed names with no file there
                // are skipped.
                string nm_dir = ".\\allban\\" + nm;
                if (File.Exists(nm_dir))
                {
                    // Archive names are split on '_'. The first piece is the grade, and archives
                    // for grade "0" are skipped. The second piece, passed through
                    // conv_isnum_string, becomes the class name.
                    string[] yhakgi_d = nm.Split(new char[] { '_' });
                    if (yhakgi_d[0] != "0")
                    {
                        string chk_c = conv_isnum_string(yhakgi_d[1]);
                        if (yhakgi_d.Length >= 2)
                        {
                            string c_path = ".\\bin2\\" + r_idx.ToString();
                            try { Directory.CreateDirectory(c_path); } catch { }
                            // The databases are opened only when the archive extracts
                            // successfully, and each opened connection serves both semesters.
                            if (jzip.unzip_files(nm_dir, c_path, s_p))
                            {
                                // year_table.mdb and sm_md.mdb are opened from the extraction
                                // folder through the Jet OLE DB provider.
                                OleDbConnection Conn_y = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + c_path + "\\year_table.mdb");
                                Conn_y.Open();
                                OleDbConnection Conn_smmd = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + c_path + "\\sm_md.mdb");
                                Conn_smmd.Open();
                                if (hakgi == "0" || hakgi == "1")
                                {
                                    if (jj == "2")
                                    {
                                        savefiles.Add(h_subj_sisu2(yhakgi_d[0], "1", chk_c, Conn_smmd, Conn_y));
                                    }
                                    else { savefiles.Add(h_subj_sisu(yhakgi_d[0], "1", chk_c, Conn_smmd, Conn_y)); }
                                }
                                r_idx++;
                                if (hakgi == "0" || hakgi == "2")
                                {
                                    if (jj == "2")
                                    {
                                        savefiles.Add(h_subj_sisu2(yhakgi_d[0], "2", chk_c, Conn_smmd, Conn_y));
                                    }
                                    else { savefiles.Add(h_subj_sisu(yhakgi_d[0], "2", chk_c, Conn_smmd, Conn_y)); }
                                }
                                r_idx++;
                                Conn_y.Close();
                                Conn_smmd.Close();
                            }
                        }
                    }
                }
            }
            // The collected results go to copy_file_ttofolder, which is given the prompt and
            // completion messages. When nothing was produced the user is told instead.
            if (savefiles.Count > 0)
            {
                copy_file_ttofolder(savefiles, "교과-창체시수책정표 파일을 저장할 폴더를 선택하세요.", "선택한 폴더에 저장시켰습니다.", "교과-창체시수책정표");
            }
            else { MessageBox.Show("저장할 파일이 없습니다."); }
            return true;
        }
        /// <summary>
        /// dbpath is joined directly to the database file names, so it must end with a path
        /// separator. The connections are opened here for the overload below and closed after it
        /// returns.
        /// </summary>
        public void h_subj_sisu_jd(string dbpath, string hakgi, string savefilename)
        {
            OleDbConnection Conn_y = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "year_table.mdb");
            Conn_y.Open();
            OleDbConnection Conn_smmd = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "sm_md.mdb");
            Conn_smmd.Open();
            h_subj_sisu_jd(dbpath,hakgi, savefilename, Conn_smmd, Conn_y);
            Conn_y.Close();
            Conn_smmd.Close();
        }
        /// <summary>
        /// hakgi "1" or "2" processes that semester alone, and any other value processes both
        /// semesters in order. Each semester adds one entry to dbnaelist, hul_txtlist and
        /// hul_hnaelist.
        /// </summary>
        public void h_subj_sisu_jd(string dbpath, string hakgi, string savefilename, OleDbConnection Connmd, OleDbConnection Conny)
        {
            string folder_name = "ssij\\";
            List<string> tglist = new List<string>();
            if(hakgi=="1")
            {
                tglist.Add("1");
            }
            else if(hakgi=="2")
            {
                tglist.Add("2");
            }
            else
            {
                tglist.Add("1");tglist.Add("2");
            }
            List<int> is_total_is0or1 = new List<int>();
            is_total_is0or1.Add(0);
            List<int> jd_myone = new List<int>();
            jd_myone.Add(1);jd_myone.Add(4);

            List<List<string>> dbnaelist = new List<List<string>>();
            List<List<string>> hul_txtlist = new List<List<string>>();
            List<List<string>> hul_hnaelist = new List<List<string>>();
            // Each semester overwrites idx_sul with its subject count, so the last semester
            // processed picks the template subfolder, such as ssij\5.
            int idx_sul = 1;
            foreach(string tgidx in tglist)
            {
                List<string> dbnae;
                List<int> hnae,hnae_y,sp_sisu,sp_sisu_jg;
                List<string> subjname;

                // The semester is passed as a string, and the class name is left empty.
                hml_subj_sisu_jd(dbpath,tgidx, "", out dbnae, out hnae, out hnae_y, out sp_sisu, out sp_sisu_jg, out idx_sul, out subjname, Connmd, Conny);
                dbnaelist.Add(dbnae);

                List<string> hul_txt = new List<string>();
                List<string> hnaet_txt = new List<string>();
                for (int i = 0; i < subjname.Count; i++)
                {
                    // Each subject label is paired with its key, made of レ plus the index
                    // formatted by conv_2num, and the two are joined by ヲ.
                    hul_txt.Add("レ"+conv_2num(i)+"ヲ"+subjname[i]);
                }
                for (int i = 0; i < hnae.Count; i++)
                {
                    // The semester totals are keyed with け in the same way, and the last key holds
                    // the grand total.
                    hnaet_txt.Add("け" + conv_2num(i) + "ヲ" + hnae[i].ToString());
                }
                // A first-semester run adds extra label pairs that turn the semester placeholder
                // into "1학기" and relabel the total.
                if (tgidx == "1") {//1학기인 경우
                    hnaet_txt.Add("2학기 계ヲ1학기 계");
                    hul_txt.Add("○학기ヲ1학기");
                }else if (tgidx == "2")
                {
                    hul_txt.Add("○학기ヲ2학기");
                }
                // The teacher name from usd.ini replaces the grade-and-class placeholder.
                string panum = IniControl.getIni(".\\usd.ini", "login", "aname");
                hul_txt.Add("○학년 ○반ヲ전담: " + panum);
                // Annual totals, plan values and differences are added only on the second pass of
                // a two-semester run. hml_subj_sisu_jd fills them only for semester "2".
                if(tglist.Count==2 && tgidx=="2")
                {
                    for (int i = 0; i < hnae_y.Count; i++)
                    {
                        hnaet_txt.Add("げ" + conv_2num(i) + "ヲ" + hnae_y[i].ToString());
                    }
                    for (int i = 0; i < sp_sisu.Count; i++)
                    {
                        hnaet_txt.Add("せ" + conv_2num(i) + "ヲ" + sp_sisu[i].ToString());
                    }
                    for (int i = 0; i < sp_sisu_jg.Count; i++)
                    {
                        hnaet_txt.Add("ぜ" + conv_2num(i) + "ヲ" + sp_sisu_jg[i].ToString());
                    }
                }
                
                hul_txtlist.Add(hul_txt);
                hul_hnaelist.Add(hnaet_txt);
            }
            folder_name+=idx_sul.ToString();
            // One list per semester is passed for rows, labels and totals, together with the
            // template folder chosen from the subject count.
            hml_maker(folder_name, dbnaelist, null, null, null, hul_txtlist, hul_hnaelist, savefilename, is_total_is0or1, true, false, true, "010", 0, "11111111", 3, jd_myone, "t3a", null, null, null, true, null, 0,0,null,false,1,"", "", "","","", "5_4",null,null,null,0,true,null, null);
        }
        /// <summary>
        /// Builds the specialist-teacher version. The calendar arrays are indexed by semester and
        /// then by week, while the hour arrays are indexed by week and then by subject. The second
        /// semester uses the yp hour data.
        /// </summary>
        private void hml_subj_sisu_jd(string dbpath, string hakgi, string savefilename, out List<string> dbnae, out List<int> hnae, out List<int> hnae_y, out List<int> sp_sisu, out List<int> sp_sisu_jg, out int subjnum, out List<string> subjname, OleDbConnection Conn_smmd, OleDbConnection Conn_y)
        {
            subjnum = 1;
            dbnae = new List<string>(); subjname = new List<string>(); hnae = new List<int>(); hnae_y = new List<int>(); sp_sisu = new List<int>(); sp_sisu_jg = new List<int>();
            Cursor.Current = Cursors.WaitCursor;
            int hakgi_idx = int.Parse(hakgi);
            int idx = hakgi_idx - 1;
            dravalio.schoolmaster.g_siilsu_get.Form1 g_siilsu_get = new dravalio.schoolmaster.g_siilsu_get.Form1(1);
            //수업시수 정보를 출력한다.
            List<string>[] calenda_ddata, calenda_ydata, calenda_mgubun, calenda_mname;
            List<int>[] chss_mdata, jg_ywdata;
            List<int>[] s_subjsisu_ywdata, yp_subjsisu_ywdata;
            List<string> subjlist = g_siilsu_get.jundam_week_sisu(dbpath, out calenda_ddata, out calenda_ydata, out calenda_mgubun, out calenda_mname, out s_subjsisu_ywdata, out chss_mdata, out yp_subjsisu_ywdata, out jg_ywdata, Conn_smmd, Conn_y);
            // jsubjlist holds display labels in the same order as subjlist.
            List<string> jsubjlist = jfix_subjlist_sisu(subjlist);
            subjnum = subjlist.Count;
            List<string>[] big_m = g_siilsu_get.bigo_week("0", false, false, false, "", false, false, false, true, Conn_smmd);
            List<int>[] s_subjsisu_m = s_subjsisu_ywdata;
            if(hakgi=="2")
            {
                s_subjsisu_m = yp_subjsisu_ywdata;
            }
            // On a mismatch, a popup asks the user to download the school calendar again. The
            // method then returns, and the out lists stay empty.
            if (big_m[idx].Count != calenda_ydata[idx].Count || calenda_ydata[idx].Count != s_subjsisu_m.Length)
            {
                show_popup_message("주별 데이터 수가 일치하지 않아서 수업시수 책정표 한글 변환 작업을 진행할 수가 없습니다.\r\n\r\n담임자료 가져오기에서 학사일정을 다시 내려받아보시기 바랍니다.", kjuclass.Form1.image_selection.사용자오류);
                return;
            }
            List<int> yp_p = new List<int>();
            List<int> yp_jg_p = new List<int>();
            List<int> gijun_p = new List<int>();
            // The lists are filled with zeros, one per subject, so the weekly loop can add into
            // hnae by index and the difference loop can assign sp_sisu_jg by index.
            for (int i = 0; i < jsubjlist.Count; i++)
            {
                hnae.Add(0);hnae_y.Add(0);sp_sisu.Add(0);sp_sisu_jg.Add(0);
            }
            if (hakgi == "2")
            {
                List<string> temp_schsubj = new List<string>();
                foreach (string ss in subjlist)
                {
                    string[] tk = ss.Split(new char[] { '-'});
                    // Each subject key becomes the first character of the grade piece, a dash, and
                    // the class and subject joined together. For example, "3-2-과학" becomes
                    // "3-2과학".
                    temp_schsubj.Add((tk[0][0]).ToString() + "-" + tk[1] + tk[2]);
                }
                // These calls replace the zero-filled hnae_y and sp_sisu lists. sp_sisu_jg keeps
                // its zero-filled length, so hnae_y must not have more entries than there are
                // subjects.
                g_siilsu_get.jundam_p_sisu_nu("2", dbpath, temp_schsubj, out hnae_y, out yp_p, "y", Conn_y);
                g_siilsu_get.jd_gijunsisu(dbpath, subjlist, out yp_jg_p, out gijun_p, out sp_sisu);

                int int_hnaeysum = 0, int_sp_sisu_sum = 0,int_sp_jg_sisu_sum=0;
                for(int i=0;i<hnae_y.Count;i++)
                {
                    // Each difference is the annual hours minus the standard. For example, 68
                    // against 64 gives 4.
                    sp_sisu_jg[i] = hnae_y[i] - sp_sisu[i];
                    int_hnaeysum += hnae_y[i];
                    int_sp_sisu_sum += sp_sisu[i];
                    int_sp_jg_sisu_sum+= sp_sisu_jg[i];
                }
                hnae_y.Add(int_hnaeysum);sp_sisu.Add(int_sp_sisu_sum);sp_sisu_jg.Add(int_sp_jg_sisu_sum);//합을 여기서 구함
            }
            foreach(string s in jsubjlist)
            {
                subjname.Add(s);
            }
            //데이터 입력
            int calendar_allsum = 0;
            // Each row holds the date, weekday and week type, then one field per subject, the week
            // total and the week's remark.
            for (int i = 0; i < calenda_mname[idx].Count; i++)
            {
                int m_daycnt = 0;
                string a_4 = calenda_ddata[idx][i]+"も"+ calenda_ydata[idx][i] + "も"+ calenda_mgubun[idx][i];
                string a__a = "";
                for (int j = 0; j < s_subjsisu_m[i].Count; j++) {
                    a__a += "も"+s_subjsisu_m[i][j];
                    // Each subject total is summed over the weeks, so each week needs no more
                    // subjects than jsubjlist. For example, weeks {2,3} and {1,3} give hnae 3, 6
                    // and then a grand total of 9.
                    hnae[j] += s_subjsisu_m[i][j];
                    m_daycnt += s_subjsisu_m[i][j];
                }
                string a_ab = "も" + m_daycnt.ToString()+ "も" + big_m[idx][i];
                string a = a_4 + a__a + a_ab;
                dbnae.Add(a);
                calendar_allsum += m_daycnt;
            }
            hnae.Add(calendar_allsum);
            //합계(일수, 시수)
            List<string> db_inf = new List<string>();
            List<string> db_name = new List<string>();
            db_inf.Add("20○○학년도"); db_name.Add(IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
            db_inf.Add("○학기"); if (hakgi == "0") { db_name.Add(""); } else { db_name.Add(hakgi + "학기"); }
            if (hakgi == "1") { db_inf.Add("증감 현황"); db_name.Add("1학기 계"); }
            string panum = IniControl.getIni(".\\usd.ini", "login", "aname");
            db_inf.Add("○학년 ○반"); db_name.Add("전담: " + panum);
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Entries are expected as grade-class-subject joined by '-'. If the longest subject name
        /// has at most two characters, each label is grade(class-subject), so "3-2-과학" becomes
        /// "3(2-과학)".
        /// </summary>
        private List<string> jfix_subjlist_sisu(List<string> subjlist)
        {
            List<string> retn = new List<string>();
            int max_subjname_length = 1;
            List<string> hak_data = new List<string>();
            List<string> ban_data = new List<string>();
            List<string> subj_data = new List<string>();
            List<string> short3_subj_data = new List<string>();
            foreach (string s in subjlist)
            {
                string[] ts = s.Split(new char[] { '-' });
                hak_data.Add(ts[0]);
                ban_data.Add(ts[1]);
                subj_data.Add(ts[2]);
                int l_sum = ts[2].Length;
                if (max_subjname_length < l_sum) { max_subjname_length = l_sum; }
                if (l_sum > 3)
                {
                    short3_subj_data.Add(ts[2].Substring(0, 3));
                }
                else short3_subj_data.Add(ts[2]);
            }
            // One subject name longer than two characters switches every label to grade, class and
            // the first three characters of the subject, so "3-2-도덕과학" becomes "32도덕과".
            if (max_subjname_length <= 2)
            {
                for (int i = 0; i < hak_data.Count; i++)
                {
                    retn.Add(hak_data[i] + "(" + ban_data[i] + "-" + subj_data[i] + ")");
                }
            }
            else
            {
                for (int i = 0; i < hak_data.Count; i++)
                {
                    retn.Add(hak_data[i] + ban_data[i] + short3_subj_data[i]);
                }
            }
            return retn;
        }
    }
}
