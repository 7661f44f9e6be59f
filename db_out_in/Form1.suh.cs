// db_out_in.Form1's members for 027: results saved to and loaded from a password zip (.suhr), the automatic backup into the user folder.
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using dravalio.schoolmaster.kju_zip_class;

namespace dravalio.schoolmaster.db_out_in
{
    public partial class Form1
    {
        public void save_db_to_file(List<string> files, string savename, string title, string filter, string key, bool showok, string a, string b)
        {
            Ee_save_filename = savename;
            savefile_progressbar_zip(files, filter, key, title, showok);
        }

        /// <summary>Unpacks a picked file into the folder todir; returns it as ".\\todir" (a form Mono finds with backslashes), "ロ" when cancelled, "" when it fails.</summary>
        public string load_db_from_file(string todir, string filter, string title, string key, bool showok)
        {
            using (OpenFileDialog d = new OpenFileDialog { Filter = filter, Title = title })
            {
                if (d.ShowDialog() != DialogResult.OK) return "ロ";
                Directory.CreateDirectory(todir);
                return new kju_zip().unzip_files(d.FileName, todir, key) ? ".\\" + todir : "";
            }
        }

        /// <summary>Asks for a file name, the suggested one cut to 64 characters; "" when cancelled.</summary>
        public string save_file_dialoguebox_fix_64hangul(string filename, string filter, string title)
        {
            using (SaveFileDialog d = new SaveFileDialog { Filter = filter, Title = title, FileName = filename.Length > 64 ? filename.Substring(0, 64) : filename })
                return d.ShowDialog() == DialogResult.OK ? d.FileName : "";
        }
    }
}
