// The special-room and specialist-teacher bookings (tukbulsil.Form1): read from the school's web folder, as 019 reads them.
using System.IO;
using System.Text;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.tukbulsil
{
    public class Form1
    {
        public Form1(int a) { }

        /// <summary>
        /// The bookings text ("…ム…", sections split by ム), also kept in the local file tukbulsil
        /// that the documents read first; "" when the school has none.
        /// </summary>
        public string load_tukbulsil_webdb()
        {
            string cc = new dravalio.web_hamsu_ss.Form1(1).read_web_textfile_nae("now/tukbulsil",
                IniControl.getIni(".\\usd.ini", "login", "jiyuk"), IniControl.getIni(".\\usd.ini", "login", "ahak"));
            if (cc == null || !cc.Contains("ム")) return "";
            File.WriteAllText("tukbulsil", cc, Encoding.Unicode);
            return cc;
        }
    }
}
