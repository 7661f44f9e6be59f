// Shared helpers of smhamsu (Class1, and the names SubjectNameHelper and SmHelper that parts use for it), written from their callers.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace dravalio.schoolmaster.smhamsu
{
    public class Class1
    {
        const string codes = "국수사과도음미체실영통바슬즐창자동봉진";
        static readonly string[] fulls = { "국어", "수학", "사회", "과학", "도덕", "음악", "미술", "체육", "실과", "영어", "통합", "바른생활", "슬기로운생활", "즐거운생활", "창의적체험활동", "자율활동", "동아리활동", "봉사활동", "진로활동" };

        /// <summary>When set, the copy routines also empty the copied table's mm and cc tables.</summary>
        public bool Ee_dell_jindo_mmcc { get; set; }

        public static bool IsConnectedToInternet()
        {
            return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>A personal (개인), test (테스트) or missing login region is not a registered school user.</summary>
        public static bool reg_user_not()
        {
            string j = inicls.IniControl.getIni(".\\usd.ini", "login", "jiyuk");
            return j == "개인" || j == "테스트" || j == "error" || j == "";
        }

        public static bool is_reg_user_connectinternet()
        {
            return !reg_user_not() && IsConnectedToInternet();
        }

        public bool loginuserok()
        {
            return loginuserok(true);
        }

        /// <summary>True when a user is signed in (usd.ini [login] user); otherwise a popup when show is set.</summary>
        public bool loginuserok(bool show)
        {
            string u = inicls.IniControl.getIni(".\\usd.ini", "login", "user");
            if (u != "" && u != "error") return true;
            if (show)
            {
                var f = new kjuclass.Form1(1, true, "로그인한 사용자만 사용할 수 있습니다. 스쿨마스터에 다시 로그인해 주세요.", "확 인", "아니오", "취소") { kju_image_view = true, kju_image = kjuclass.Form1.image_selection.error };
                f.ShowDialog();
                f.Dispose();
            }
            return false;
        }

        /// <summary>A continued lesson is written "name -N-": gives "nameロN", any other text "0".</summary>
        public static string get_continue_nae_chasi(string nae)
        {
            Match m = Regex.Match(nae.Trim(), @"^(.*\S)\s*-(\d+)-$");
            return m.Success ? m.Groups[1].Value + "ロ" + m.Groups[2].Value : "0";
        }

        /// <summary>The lesson name without its "-N-" continuation mark.</summary>
        public static string get_continue_nae(string nae)
        {
            string c = get_continue_nae_chasi(nae);
            return c == "0" ? nae : c.Split('ロ')[0];
        }

        /// <summary>One-letter subject code to its name, e.g. 국 to 국어; other text comes back unchanged.</summary>
        public static string convert_tolongname(string s)
        {
            int i = s.Length == 1 ? codes.IndexOf(s[0]) : -1;
            if (i < 0) return s;
            return s == "창" ? "창체" : fulls[i].Replace("활동", "");
        }

        public static string convert_to_fullname(string subj)
        {
            return convert_to_fullname(subj, inicls.IniControl.getIni(".\\usd.ini", "login", "ayear"));
        }

        /// <summary>Subject code (first letter) to the full name kept in the progress tables; 자 is 자율⋅자치활동 in grades 1 to 4.</summary>
        public static string convert_to_fullname(string subj, string ayear)
        {
            int i = codes.IndexOf(subj[0]);
            if (i < 0) return subj;
            if (subj[0] == '자' && "1234".Contains(ayear) && ayear.Length == 1) return "자율⋅자치활동";
            return fulls[i];
        }

        /// <summary>A subject code that a grade does not have, changed to the one it uses (e.g. 도 in grade 1 is 바).</summary>
        public static string fix_haksubj(string subj, string ayear)
        {
            string from = "", to = "";
            if (ayear == "5" || ayear == "6") { from = "안"; to = "자"; }
            else if (ayear == "3" || ayear == "4") { from = "실안봉"; to = "과자자"; }
            else if (ayear == "1" || ayear == "2") { from = "과실체음미도사봉영"; to = "슬슬즐즐즐바바자자"; }
            int i = subj.Length == 1 ? from.IndexOf(subj[0]) : -1;
            return i < 0 ? subj : to[i].ToString();
        }

        /// <summary>fix_haksubj on each code of a comma-separated list.</summary>
        public static string fix_haksubj_arr(string subjs, string ayear)
        {
            return string.Join(",", subjs.Split(',').Select(s => fix_haksubj(s, ayear)));
        }

        public static string fixFileName_specialchar(string s)
        {
            foreach (char c in "\\/:*?\"<>|\t") s = s.Replace(c.ToString(), "");
            return s;
        }

        /// <summary>Copies every key of [section] in one ini file into another.</summary>
        public static void load_save_ini(string fromini, string section, string toini)
        {
            bool inside = false;
            foreach (string line in File.ReadAllLines(fromini.Replace('\\', '/')))
            {
                string l = line.Trim();
                if (l.StartsWith("[")) inside = l == "[" + section + "]";
                else if (inside && l.Contains("="))
                    inicls.IniControl.setIni(toini, section, l.Substring(0, l.IndexOf('=')).Trim(), l.Substring(l.IndexOf('=') + 1).Trim());
            }
        }

        /// <summary>Keeps a copy of sj1.mdb and sj2.mdb in backup_db\&lt;user&gt;.</summary>
        public static void copy_sj_to_backupdir()
        {
            try
            {
                string dir = "backup_db/" + inicls.IniControl.getIni(".\\usd.ini", "login", "user") + "/";
                Directory.CreateDirectory(dir);
                File.Copy("sj1.mdb", dir + "sj1.mdb", true);
                File.Copy("sj2.mdb", dir + "sj2.mdb", true);
            }
            catch { }
        }

        /// <summary>"yyyyMMddHHmm[ss]" as "yyyy년 MM월 dd일 HH시[ mm분]"; other text gives "".</summary>
        public string conv_time_from_num3(string num, bool show_minute)
        {
            if (num.Length != 12 && num.Length != 14) return "";
            string s = num.Substring(0, 4) + "년 " + num.Substring(4, 2) + "월 " + num.Substring(6, 2) + "일 " + num.Substring(8, 2) + "시";
            return show_minute ? s + " " + num.Substring(10, 2) + "분" : s;
        }

        /// <summary>Publisher letter for a subject of grades 3 to 6 from smm.ini [gumjung] subj ("체음미영사수과" slots for 3-4, "실체음미영사수과" for 5-6, one '_' segment a grade); "" for other subjects.</summary>
        public static string get_gumsubj_a(string ayear, string subj, string[] gums)
        {
            string slots = ayear == "3" || ayear == "4" ? "체음미영사수과" : ayear == "5" || ayear == "6" ? "실체음미영사수과" : "";
            int i = subj.Length > 0 ? slots.IndexOf(subj[0]) : -1;
            if (i < 0 || gums.Length < 4) return "";
            string g = gums[int.Parse(ayear) - 3];
            return i < g.Length ? g[i].ToString() : "";
        }

        /// <summary>Subject code with its publisher letter: the name of its example table after the grade, e.g. 체A.</summary>
        public static string get_gumsubj_a_subj1(string ayear, string subj, string[] gums)
        {
            return subj + get_gumsubj_a(ayear, subj, gums);
        }

        public static string get_gumjungsubj(string ayear, string subj)
        {
            return get_gumsubj_a(ayear, subj, gumjung());
        }

        public static string get_gumjungsubj_asubj1(string ayear, string subj)
        {
            return subj + get_gumjungsubj(ayear, subj);
        }

        static string[] gumjung()
        {
            return inicls.IniControl.getIni(".\\smm.ini", "gumjung", "subj").Split('_');
        }

        public void copy_jindo_table(string pre, List<string> subjs, string hakgi, string ayear)
        {
            copy_jindo_table(pre, subjs, hakgi, ayear, gumjung());
        }

        /// <summary>Resets the progress tables of a homeroom teacher's subjects (e.g. 국) from the example tables (e.g. 3국, 3체a) of sjall«semester».mdb; 통 takes «grade»바, 슬 and 즐, each row marked with its subject in ayoung; hakgi "0" is both semesters.</summary>
        public void copy_jindo_table(string pre, List<string> subjs, string hakgi, string ayear, string[] gums)
        {
            copy_tables(pre, hakgi, "", subjs.SelectMany(s => s == "통" ? "바슬즐".Select(t => new[] { ayear + t, s, t.ToString() }) : new[] { new[] { ayear + get_gumsubj_a_subj1(ayear, s, gums), s, null } }), true);
        }

        public void copy_jindo_table_j(string pre, List<string> bans, string hakgi)
        {
            copy_jindo_table_j(pre, bans, hakgi, gumjung());
        }

        public void copy_jindo_table_j(string pre, List<string> bans, string hakgi, string[] gums)
        {
            copy_jindo_table_j(pre, bans, hakgi, gums, true);
        }

        /// <summary>Specialist tables: key "grade_subject_class" (5_국_2) gets table 5국_2 from sjall«semester»_j.mdb; without overwrite only missing tables are made.</summary>
        public void copy_jindo_table_j(string pre, List<string> bans, string hakgi, string[] gums, bool overwrite)
        {
            copy_tables(pre, hakgi, "_j", bans.Select(b => b.Split('_')).Select(a => new[] { a[0] + get_gumsubj_a_subj1(a[0], a[1], gums), a[0] + a[1] + "_" + a[2], null }), overwrite);
        }

        /// <summary>Copies one example table of sjall«hakgi».mdb over a progress table of sj«hakgi».mdb.</summary>
        public bool copy_directly_jindo_table(string pre, string fromtable, string totable, string hakgi)
        {
            return copy_tables(pre, hakgi, "", new[] { new[] { fromtable, totable, null } }, true);
        }

        // Each pair is {example table, progress table, ayoung or null}; a missing progress table is made, an existing one emptied (once) or kept.
        bool copy_tables(string pre, string hakgi, string j, IEnumerable<string[]> pairs, bool overwrite)
        {
            const string cols = "sno, sgs, sdan, ssub, sjun, stjun, sgt, sp_t, sp1, sp3, ayoung";
            bool ok = true;
            foreach (string h in hakgi == "0" ? new[] { "1", "2" } : new[] { hakgi })
            {
                string src = pre + "all" + h + j + ".mdb";
                using (var sc = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + src))
                using (var c = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + pre + h + ".mdb"))
                {
                    sc.Open();
                    c.Open();
                    List<string> have = tables(sc), mine = tables(c), done = new List<string>();
                    foreach (string[] p in pairs)
                    {
                        if (!have.Contains(p[0], StringComparer.OrdinalIgnoreCase)) { ok = false; continue; } // Jet's table names ignore case: 3체A is 3체a
                        if (!mine.Contains(p[1], StringComparer.OrdinalIgnoreCase))
                            new OleDbCommand("create table [" + p[1] + "] (sno2 counter primary key, sno int, sgno number, sdan text, ssub text, sgs text, sgt text, sjun text, stjun text, scs text, sct text, sil text, sp_t memo, sp1 text, sp2 memo, sp3 text, sp_i int, ayoung text, aweekt text, h text)", c).ExecuteNonQuery();
                        else if (!done.Contains(p[1]))
                        {
                            if (!overwrite) continue;
                            new OleDbCommand("delete from [" + p[1] + "]", c).ExecuteNonQuery();
                        }
                        mine.Add(p[1]);
                        done.Add(p[1]);
                        new OleDbCommand("insert into [" + p[1] + "] (" + cols + ") select " + (p[2] == null ? cols : cols.Replace("ayoung", "'" + p[2] + "'")) + " from [" + p[0] + "] in '" + src + "' order by sno", c).ExecuteNonQuery();
                        if (Ee_dell_jindo_mmcc)
                            foreach (string t in new[] { "mm", "cc" })
                                try { new OleDbCommand("delete from [" + p[1] + t + "]", c).ExecuteNonQuery(); } catch { }
                    }
                }
            }
            return ok;
        }

        static List<string> tables(OleDbConnection c)
        {
            return c.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }).Rows.Cast<DataRow>().Select(r => r[2].ToString()).ToList();
        }
    }

    public class SubjectNameHelper : Class1 { }

    public class SmHelper : Class1 { }
}
