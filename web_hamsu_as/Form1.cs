// The last-year and update-time front of the web helper: runs web_hamsu.Form1's jobs.
using System.Collections.Generic;
using System.Linq;
using P = dravalio.web_hamsu_ss.popup_load_filenamelist_from_web;

namespace dravalio.schoolmaster.web_hamsu_as
{
    public class Form1 : web_hamsu.Form1
    {
        public Form1(int a) : base(a) { }

        web_hamsu.Form1 lastyear() { return new web_hamsu.Form1(1) { Ee_lastyear = true }; }
        public bool file_exist_lastyear(string f) { return lastyear().file_exist(f); }
        public bool down_one_file_fromweb_lastyear(string dir, string todir, string f, string tof, bool zip, string pw)
        {
            return lastyear().down_one_file_fromweb(dir, todir, f, tof, zip, pw);
        }
        public List<string> load_filename_from_web_lastyear(string dir) { return lastyear().load_filename_from_web(dir); }

        /// <summary>
        /// The files of an update folder as "time number ヲ name", joined by レ; "ロ" on failure.
        /// </summary>
        string load_times(string dir)
        {
            List<string> l = new P("load_file_time_fromdata3", dir).run().webfile_time;
            if (l.Contains("ロ")) return "ロ";
            return string.Join("レ", l.Select(s => s.Split('ヲ')).Where(a => a.Length == 2).Select(a => a[1] + "ヲ" + a[0]).ToArray());
        }
        public string load_sjall_times() { return load_times("sjall/"); }
        public string load_update_uptime(string dir) { return load_times(dir + "/"); }
    }
}
