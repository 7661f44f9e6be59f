// The file export/import helper (db_out_in.Form1): packs files into a password zip the user names, and unpacks one the user picks.
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using dravalio.schoolmaster.kju_zip_class;

namespace dravalio.schoolmaster.db_out_in
{
    public partial class Form1 : Form
    {
        public string Ee_save_filename { get; set; } = "";

        public Form1(int jj, Point loc, Size size) { }

        /// <summary>Asks for a file name (filter e.g. "*.smjt|*.smjt") and zips the files into it.</summary>
        public void savefile_progressbar_zip(List<string> files, string filter, string key, string msg, bool showok)
        {
            using (var d = new SaveFileDialog { Filter = filter, FileName = Ee_save_filename })
            {
                if (d.ShowDialog() != DialogResult.OK) return;
                bool ok = new kju_zip().zip_files(files.FindAll(f => File.Exists(f.Replace('\\', '/'))), d.FileName, key);
                if (showok || !ok) MessageBox.Show(ok ? "저장했습니다." : "저장하지 못했습니다.");
            }
        }

        /// <summary>Asks for a file and unzips it into the folder todir under the working folder (e.g. "\\bin").</summary>
        public bool loadfile_progressbar_unzip(string todir, string filter, string key, string msg, bool showok)
        {
            using (var d = new OpenFileDialog { Filter = filter })
            {
                if (d.ShowDialog() != DialogResult.OK) return false;
                bool ok = new kju_zip().unzip_files(d.FileName, "." + todir, key);
                if (showok || !ok) MessageBox.Show(ok ? "불러왔습니다." : "파일을 풀지 못했습니다.");
                return ok;
            }
        }
    }
}
