// The web helper's front: each member runs one job of the web popup and returns its result.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using dravalio.schoolmaster.inicls;
using P = dravalio.web_hamsu_ss.popup_load_filenamelist_from_web;

namespace dravalio.web_hamsu
{
    /// <summary>
    /// Each public member maps to one job name and its data for the popup type aliased P, runs it
    /// and hands back one field of the result: Ok for success, Ft or Filetext for text,
    /// webfile_time for lists.
    /// </summary>
    public class Form1 : IDisposable
    {
        /// <summary>
        /// Copied into every P built here, so it must be set before a member is called.
        /// </summary>
        public bool Ee_lastyear { get; set; }

        public Form1() { }
        public Form1(int a) { }
        public void Dispose() { }

        /// <summary>
        /// Builds a P for job with data d, runs it and returns that same P so the caller can read
        /// its result.
        /// </summary>
        P run(string job, params string[] d)
        {
            return new P(job, d) { ee_lastyear = Ee_lastyear }.run();
        }
        /// <summary>
        /// Like run, but passes jiyuk and hak as jiyuk_com and ahak_com with nojiyuk false, for the
        /// calls that name a school explicitly.
        /// </summary>
        P run_school(string job, string jiyuk, string hak, params string[] d)
        {
            return new P(job, d) { ee_lastyear = Ee_lastyear, nojiyuk = false, jiyuk_com = jiyuk, ahak_com = hak }.run();
        }
        static string yundo()
        {
            // The year sent to the server-side jobs below comes from inis.ini, section ayear, key
            // ayear.
            return IniControl.getIni(".\\inis.ini", "ayear", "ayear");
        }

        public bool file_exist(string f) { return run("search_file_exist", f).Ok; }
        public bool file_exist_data(string f) { return run("do_file_exist_data", f).Ok; }
        public bool del_file(string dir, string f) { return del_files(dir, new List<string> { f }); }
        /// <summary>
        /// dir is the only data item; the file names travel in webfile_time, the same list P
        /// returns file lists in.
        /// </summary>
        public bool del_files(string dir, List<string> files)
        {
            P p = new P("delete_files", dir) { ee_lastyear = Ee_lastyear };
            p.webfile_time.AddRange(files);
            return p.run().Ok;
        }
        public bool edit_web_textfile(string f, string nae)
        {
            // The text is URL-encoded with the ANSI code page (Encoding.Default) before it goes
            // into banname.
            return new P("edit_web_textfile", f) { ee_lastyear = Ee_lastyear, banname = HttpUtility.UrlEncode(nae, Encoding.Default) }.run().Ok;
        }
        /// <summary>
        /// Reads the file through P's read_web_textfile directly, without running any job.
        /// </summary>
        public string get_web_textfile(string f, Encoding enc) { return new P(null) { ee_lastyear = Ee_lastyear }.read_web_textfile(f, enc); }
        public string get_web_textfile_loadingform(string f, Encoding enc)
        {
            return new P("read_web_textfile_withform", f) { ee_lastyear = Ee_lastyear, encoding = enc }.run().Ft;
        }
        public string get_web_textfile_nowtimenum(string f) { return run("get_web_textfile_nowtimenum_do", f).Ft; }
        public string get_web_textfile_time_withoutform(string f) { return run("read_web_textfile_nae_nowtime_do", f).Ft; }
        public string read_web_textfile_nae(string f) { return run("read_web_textfile_nae_do", f).Ft; }
        public string read_web_textfile_nae_nogaein(string f, string jiyuk, string hak) { return run_school("read_web_textfile_nae_do", jiyuk, hak, f).Ft; }
        public string read_file_time_only_num(string f) { return run("read_file_time_only_num_do", f).Ft; }
        public string read_filetime_nae(string f, string info) { return run("read_filetime_nae_do", f, info).Ft; }
        /// <summary>
        /// Same result as read_filetime_nae.
        /// </summary>
        public string read_filetime_nae_noform(string f, string info) { return read_filetime_nae(f, info); }
        public List<string> load_filename_from_web(string dir) { return run("load_filelist_fromweb_noform", dir).webfile_time; }
        public List<string> load_filename_time_from_web3(string dir, string msg) { return run("load_file_time_fromweb3", dir).webfile_time; }
        public List<string> load_filename_time_from_web3_two(string dir, string dir2) { return run("load_file_time_fromweb3_two", dir, dir2).webfile_time; }
        public List<string> load_filename_time_from_web_nogaein(string dir, string jiyuk, string hak) { return run_school("load_file_time_fromweb3", jiyuk, hak, dir).webfile_time; }

        /// <summary>
        /// Each file comes from its server folder plus name into local folder plus local name;
        /// with zip the file is an archive unpacked there, pws[i] its password.
        /// </summary>
        bool down(bool data, List<string> dirs, string todir, List<string> files, List<string> tofiles, bool zip, List<string> pws)
        {
            // Each item is {server path, local folder, local name, password}; e.g. folder "now/"
            // and file "a.zip" give server path "now/a.zip".
            P p = new P("down_files_do") { ee_lastyear = Ee_lastyear, ee_data = data, ee_zip = zip };
            // The loop runs files.Count times, so dirs, tofiles and pws need at least that many
            // entries.
            for (int i = 0; i < files.Count; i++)
                p.items.Add(new[] { dirs[i] + files[i], todir, tofiles[i], pws[i] });
            return p.run().Ok;
        }
        /// <summary>
        /// n(3, "x") gives ["x", "x", "x"]; the overloads use it to repeat one folder or password
        /// for every file.
        /// </summary>
        static List<string> n(int count, string s) { return Enumerable.Repeat(s, count).ToList(); }
        public bool down_file_fromweb(string dir, string todir, List<string> files, List<string> tofiles, bool zip, string pw)
        {
            return down(false, n(files.Count, dir), todir, files, tofiles, zip, n(files.Count, pw));
        }
        public bool down_file_fromweb(List<string> dirs, string todir, List<string> files, List<string> tofiles, bool zip, string pw)
        {
            return down(false, dirs, todir, files, tofiles, zip, n(files.Count, pw));
        }
        public bool down_file_fromweb_update(string dir, string todir, List<string> files, List<string> tofiles, bool zip, string pw)
        {
            // data true marks the update download; down_file_fromdata sets it too.
            return down(true, n(files.Count, dir), todir, files, tofiles, zip, n(files.Count, pw));
        }
        public bool down_one_file_fromweb(string dir, string todir, string f, string tof, bool zip, string pw)
        {
            return down(false, n(1, dir), todir, n(1, f), n(1, tof), zip, n(1, pw));
        }
        public bool down_file_fromdata(string dir, string todir, string f, string tof, bool zip, string pw, string msg)
        {
            return down(true, n(1, dir), todir, n(1, f), n(1, tof), zip, n(1, pw));
        }
        public bool down_file_fromdata2(string dir, string todir, string f, string tof, bool zip, string pw, string msg)
        {
            return down_file_fromdata(dir, todir, f, tof, zip, pw, msg);
        }
        public bool down_filelist_fromweb(string todir, List<string> files, List<string> tofiles, bool zip, string pw, string msg)
        {
            // The folder part is "", so each entry of files must already be a full server path.
            return down(false, n(files.Count, ""), todir, files, tofiles, zip, n(files.Count, pw));
        }
        public bool down_filelist_fromweb(string todir, List<string> files, List<string> tofiles, bool zip, List<string> pws, string msg)
        {
            return down(false, n(files.Count, ""), todir, files, tofiles, zip, pws);
        }

        /// <summary>
        /// Each local file goes to its server folder under its server name; with zip it goes in an
        /// archive (with password pw unless "0"), and several files with one name share one.
        /// </summary>
        bool up(bool data, List<string> dirs, List<string> files, string pw, List<string> names, bool zip)
        {
            P p = new P("up_files_do") { ee_lastyear = Ee_lastyear, ee_data = data, ee_zip = zip };
            // One name with several files makes a single item {dir, name, pw, file1, file2, …},
            // e.g. name "all.zip" with files a and b; otherwise each file gets its own item and
            // names needs one entry per file.
            if (names.Count == 1 && files.Count > 1)
                p.items.Add(new[] { dirs[0], names[0], pw }.Concat(files).ToArray());
            else
                for (int i = 0; i < files.Count; i++)
                    p.items.Add(new[] { dirs[i], names[i], pw, files[i] });
            return p.run().Ok;
        }
        /// <summary>
        /// Keeps the part after the last slash of either kind, e.g. c:\x\y.txt becomes y.txt.
        /// </summary>
        static List<string> names_of(List<string> files) { return files.Select(f => f.Replace('\\', '/').Split('/').Last()).ToList(); }
        /// <summary>
        /// Prefixes each name with the relative webup folder, e.g. a.txt becomes webup\a.txt.
        /// </summary>
        static List<string> webup(List<string> names) { return names.Select(f => "webup\\" + f).ToList(); }
        public bool up_file(string dir, List<string> files, string msg, string msg2)
        {
            // Uploads without zip and with password "0", each file under its own file name.
            return up(false, n(files.Count, dir), files, "0", names_of(files), false);
        }
        public bool up_file_zip(string dir, List<string> files, string pw, List<string> names, bool b, string msg, string msg2)
        {
            return up(false, n(files.Count, dir), files, pw, names, true);
        }
        public bool up_one_file_zip(string dir, string f, string pw, string name, string msg, string msg2)
        {
            return up(false, n(1, dir), n(1, f), pw, n(1, name), true);
        }
        public bool up_file_from_webup(List<string> dirs, List<string> names, string msg, string msg2)
        {
            // The local files are read from webup under the same names they get on the server.
            return up(false, dirs, webup(names), "0", names, false);
        }
        public bool up_file_from_webup(string dir, List<string> names, string msg, string msg2)
        {
            return up(false, n(names.Count, dir), webup(names), "0", names, false);
        }
        public bool up_file_zip_from_webdup(string dir, List<string> files, string pw, List<string> names, bool b, string msg, string msg2)
        {
            // Local paths come from files under webup, while the server names come from names.
            return up(false, n(files.Count, dir), webup(files), pw, names, true);
        }
        public void up_file_zip_from_webdup_data(string dir, List<string> files, string pw, List<string> names, bool b, string msg, string msg2, bool b2)
        {
            up(true, n(files.Count, dir), webup(files), pw, names, true);
        }

        /// <summary>
        /// The folder and code are joined into one data item, e.g. "bk/" and "01" give "bk/01".
        /// </summary>
        public void bakcup_cloudfile(string f, string dir, string code) { run("backup_cloudfile_do", f, dir + code); }
        /// <summary>
        /// The copy is named head + the server's time number + tail ("*" marks the time).
        /// </summary>
        public void bakcup_cloudfile2(string f, string dir, string head, string tail) { run("backup_cloudfile2_do", f, dir, head + "*" + tail); }
        public void bakcup_smmd2(string tail)
        {
            // g is the folder from inis.ini server gong_gsisup; the copy of g+"smmd" is made in g
            // as "ysmmd_", the time number, then tail.
            string g = IniControl.getIni(".\\inis.ini", "server", "gong_gsisup");
            bakcup_cloudfile2(g + "smmd", g, "ysmmd_", tail);
        }

        public string gumjung_webnae { get { return get_gumjung_webnae(true); } }
        public string get_gumjung_webnae(bool school)
        {
            // For the school, the year and the region and school codes from usd.ini are sent;
            // otherwise the year and the login ano.
            P p = school ? run("do_get_gumjung_webnae", yundo(), IniControl.getIni(".\\usd.ini", "login", "jiyuk"), IniControl.getIni(".\\usd.ini", "login", "ahak"))
                : run("do_get_gumjung_webnae_g", yundo(), IniControl.getIni(".\\usd.ini", "login", "ano"));
            // A null Filetext comes back as "ロ".
            return p.Filetext ?? "ロ";
        }
        public string get_hdbu_my_yid(string owner, string yid) { return run("do_get_hdbu_my_yid", owner, yid).Ft; }
        public void save_user_yangsic_noform(string nae) { run("do_save_user_yangsic", nae); }
        public void save_subjmal_edit2_noform(string nae) { run("do_save_subjmal_edit2", nae); }
        public List<string> select_b_port(string hak) { return run("do_select_b_port", hak).webfile_time; }
        public string get_school_gul_reg(string jiyuk, string hak) { return run("do_get_school_gul_reg", jiyuk, hak, yundo()).Ft; }
        /// <summary>
        /// Surrounding whitespace of the reply is trimmed.
        /// </summary>
        public string get_hak_bibun(string jiyuk, string hak) { return run("do_get_school_reg_like", jiyuk, hak, yundo()).Ft.Trim(); }
    }
}
