// The zip helper (kju_zip_class.kju_zip): packs and unpacks files, with an optional password, through DotNetZip.
using System.Collections.Generic;
using System.Text;
using Ionic.Zip;

namespace dravalio.schoolmaster.kju_zip_class
{
    public class kju_zip
    {
        /// <summary>
        /// The single-file and list overloads pass an empty password, which the main overload takes
        /// to mean no password.
        /// </summary>
        public bool zip_files(string file, string zipname) { return zip_files(new[] { file }, zipname, ""); }
        public bool zip_files(List<string> files, string zipname) { return zip_files(files.ToArray(), zipname, ""); }
        public bool zip_files(List<string> files, string zipname, string password) { return zip_files(files.ToArray(), zipname, password); }

        /// <summary>Packs the files, without their folders, into zipname.</summary>
        public bool zip_files(string[] files, string zipname, string password)
        {
            // Any exception, such as a missing source file or an unwritable target, is swallowed,
            // so the caller only sees false.
            try
            {
                // Entry names are encoded as UTF-8, so Korean file names keep their characters in
                // the archive.
                using (var zip = new ZipFile(Encoding.UTF8))
                {
                    if (password != "") zip.Password = password;
                    // The empty directory argument stores each file at the archive root, so two
                    // files with the same name from different folders collide.
                    foreach (string f in files) zip.AddFile(f.Replace('\\', '/'), "");
                    zip.Save(zipname.Replace('\\', '/'));
                }
                return true;
            }
            catch { return false; }
        }

        public bool unzip_files(string zipname, string todir) { return unzip_files(zipname, todir, ""); }

        /// <summary>Unpacks every file of zipname into todir, over files already there.</summary>
        public bool unzip_files(string zipname, string todir, string password)
        {
            try
            {
                // The archive is read with UTF-8 names, matching how zip_files writes them.
                using (var zip = ZipFile.Read(zipname.Replace('\\', '/'), new ReadOptions { Encoding = Encoding.UTF8 }))
                {
                    if (password != "") zip.Password = password;
                    // A wrong password makes extraction throw, which returns false.
                    zip.ExtractAll(todir.Replace('\\', '/'), ExtractExistingFileAction.OverwriteSilently);
                }
                return true;
            }
            catch { return false; }
        }
    }
}
