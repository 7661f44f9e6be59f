// db_out_in.Form1's cloud members: the user folder backed up to and restored from the school's server, and the shared data for a preview.
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.kju_zip_class;

namespace dravalio.schoolmaster.db_out_in
{
    public partial class Form1
    {
        public Form1(int jj) { }

        static string login(string key)
        {
            return IniControl.getIni(".\\usd.ini", "login", key);
        }

        /// <summary>The server folder of the class's backups, as 002 lists it: ban/«grade»/, for a personal user «last digit»/«number»/.</summary>
        static string bandir()
        {
            string no = login("ano");
            return login("jiyuk") == "개인" ? no.Substring(no.Length - 1) + "/" + no + "/" : "ban/" + login("ayear") + "/";
        }

        bool up_userdir(string name)
        {
            Directory.CreateDirectory("webup");
            if (!new kju_zip().zip_files(Directory.GetFiles(login("user")), "webup\\" + name, "")) return false;
            return new web_hamsu.Form1(1).up_file_from_webup(bandir(), new List<string> { name }, "클라우드에 자료를 올리고 있습니다.", "");
        }

        /// <summary>Uploads the user folder as b_«class»; the copy it replaces stays on the server as ba_«class»_«time».</summary>
        public bool backupdb_cloud(bool showmessage)
        {
            string ban = login("aban");
            new web_hamsu.Form1(1).bakcup_cloudfile2(bandir() + "b_" + ban, bandir(), "ba_" + ban + "_", "");
            bool ok = up_userdir("b_" + ban);
            if (showmessage) MessageBox.Show(ok ? "클라우드에 저장했습니다." : "클라우드에 저장하지 못했습니다.");
            return ok;
        }

        /// <summary>Uploads the user folder as the automatic backup b_«class»_a.</summary>
        public void auto_backupdb_cloud(bool showmessage)
        {
            bool ok = up_userdir("b_" + login("aban") + "_a");
            if (showmessage) MessageBox.Show(ok ? "클라우드에 저장했습니다." : "클라우드에 저장하지 못했습니다.");
        }

        public void load_cloudbackdb_copy_ornot(bool copy)
        {
            load_cloudbackdb_copy_ornot(copy, "b_" + login("aban"));
        }

        /// <summary>Unpacks the backup «name» into the user folder, and with copy also into the working folder.</summary>
        public void load_cloudbackdb_copy_ornot(bool copy, string name)
        {
            if (!new web_hamsu.Form1(1).down_one_file_fromweb(bandir(), login("user") + "\\", name, name, true, "0"))
            {
                MessageBox.Show("클라우드 자료를 내려받지 못했습니다.");
                return;
            }
            if (copy) copydb_fromuser_toworkdir();
        }

        /// <summary>Copies every file of the user folder into the working folder.</summary>
        public void copydb_fromuser_toworkdir()
        {
            foreach (string f in Directory.GetFiles(login("user")))
                File.Copy(f, Path.GetFileName(f), true);
        }

        /// <summary>
        /// Unpacks the shared data of each code ("0": the school's smmd, a grade: smmd«grade») from
        /// the shared folder (inis.ini [server] gong_gsisup) into webdown\g«code»\.
        /// </summary>
        public bool download_cloud_gdb(List<string> codes, bool showmessage, string pw)
        {
            string g = IniControl.getIni(".\\inis.ini", "server", "gong_gsisup");
            web_hamsu.Form1 web = new web_hamsu.Form1(1);
            foreach (string c in codes)
            {
                string name = c == "0" ? "smmd" : "smmd" + c;
                if (!web.down_one_file_fromweb(g, ".\\webdown\\g" + c + "\\", name, name, true, pw == "" ? "0" : pw))
                {
                    if (showmessage) MessageBox.Show("클라우드 자료를 내려받지 못했습니다.");
                    return false;
                }
            }
            return true;
        }
    }
}
