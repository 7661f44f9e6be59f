// The end-of-work copy (arrange_ending.Form1): puts the working folder's copies of the user's files into the user folder.
using System.IO;

namespace dravalio.schoolmaster.arrange_ending
{
    public class Form1
    {
        readonly string user;

        public Form1(int jj, string user_dir)
        {
            user = user_dir == "" ? inicls.IniControl.getIni(".\\usd.ini", "login", "user") : user_dir;
        }

        /// <summary>
        /// Each file the user folder holds, and the user's databases and usd.ini, is copied there from
        /// the working folder where the working folder has it.
        /// </summary>
        public void copy_userdir()
        {
            Directory.CreateDirectory(user);
            foreach (string f in new[] { "sm_md.mdb", "year_table.mdb", "gsisup.mdb", "sj1.mdb", "sj2.mdb", "usd.ini" })
                if (File.Exists(f)) File.Copy(f, user + "\\" + f, true);
            foreach (string f in Directory.GetFiles(user))
                if (File.Exists(Path.GetFileName(f))) File.Copy(Path.GetFileName(f), f, true);
        }
    }
}
