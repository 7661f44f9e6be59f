/*
 * Persists the open curriculum document in three ways: a local copy through a save dialog, a
 * timestamped backup under hdb_cloud, and uploads to the cloud server as a zip. The backup and
 * upload methods do nothing and report success when webedit is false. The upload methods report
 * false when the login check fails, and all three report false on any exception. Each one reads
 * the local file named by open_gy_pathfilename, so that file must be set and saved first.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using dravalio.schoolmaster.smhamsu;

namespace dravalio.schoolmaster.hmake_hamsu
{
    public partial class Form1 : Form
    {
        void savefile(string fromfile)
        {
            // The dialog may change the current directory; it is restored in finally so relative
            // folders like bin, used elsewhere, still resolve.
            string fo = Environment.CurrentDirectory;

            try {
                SaveFileDialog fd = new SaveFileDialog();
                fd.Title = "교육과정 파일로 저장하기";
                // The suggested name is the document title with spaces turned into underscores,
                // for example "my plan" becomes "my_plan".
                fd.FileName = w_text.Replace(" ", "_");
                fd.Filter = "*.hwp|*.hwp";

                if (fd.ShowDialog() == DialogResult.OK) {
                    string tofile = fd.FileName;
                    // Overwrites an existing target; a copy error lands in the catch and shows the
                    // failure popup.
                    File.Copy(fromfile, tofile, true);

                    show_popup_message("교육과정을 파일로 저장했습니다.\r\n저장된 파일을 " + w_file_jj + "에 파일 올리기를 하시기 바랍니다.", kjuclass.Form1.image_selection.Information);
                }

                fd.Dispose();
            }
            catch {
                show_popup_message("교육과정을 파일로 저장하는 데 실패했습니다!", kjuclass.Form1.image_selection.Error);
            }
            finally {
                Environment.CurrentDirectory = fo;
            }
            
            
        }

        bool save_backup_db()
        {
            if (webedit == false)
                return true;

            try {
                
                string dir = Path.Combine("hdb_cloud", hakgyu);
                if (Directory.Exists(dir) == false)
                    Directory.CreateDirectory(dir);

                string sigak = get_nowsigak();

                string fromfile = open_gy_pathfilename;
                // The backup name is b, then w_file, then @ and the get_nowsigak stamp, so saves
                // in different seconds get separate files and saves within the same second
                // overwrite each other.
                string tofile = Path.Combine(dir, "b" + w_file + "@" + sigak);
                File.Copy(fromfile, tofile, true);
                return true;
            }
            catch {
                return false;
            }
        }

        string get_nowsigak()
        {
            DateTime dt = DateTime.Now;

            // Digits run year, month, day, hour, minute, second with no separators; every part but
            // the year goes through conv_2_num.
            string sigak = dt.Year.ToString() + conv_2_num(dt.Month.ToString()) + conv_2_num(dt.Day.ToString()) + conv_2_num(dt.Hour.ToString()) + conv_2_num(dt.Minute.ToString()) + conv_2_num(dt.Second.ToString());
            return sigak;
        }


        private bool upload_file(bool backup)
        {
            if (webedit == false)
                return true;

            try
            {
                Class1 cls1 = new Class1();
                if (cls1.loginuserok() == false)
                    return false;

                // The school key is joined from ten bibuk entries in this fixed index order;
                // reordering them gives a different key.
                string hakgyo_key = bibuk[1] + bibuk[0] + bibuk[5] + bibuk[4] + bibuk[2] + bibuk[7]  + bibuk[8]+ bibuk[8] + bibuk[10] + bibuk[11];
                // 1.	학교명        2.관할교육청
                // 3.	학교코드 6자리        4.운영학교급
                // 5.	설립구분        6.설립유형
                // 7.	지역        8.읍면지역
                // 9.	동부지역        10.학년도
                // 11.	학기

                dravalio.web_hamsu.Form1 wf = new dravalio.web_hamsu.Form1(1);

                if (backup) {
                    // A server-side backup is made only when one is asked for and a backup_code is
                    // set, and it runs before the new upload.
                    if (backup_code != "")
                        wf.bakcup_cloudfile(g_servere + w_file, g_servere, backup_code);
                }

                List<string> files = new List<string>();
                files.Add(w_file);
                List<string> localfiles = new List<string>();
                localfiles.Add(open_gy_pathfilename);

                // Uploads the local open file under the remote name w_file, and the result of
                // up_file_zip is returned as is.
                bool ok = wf.up_file_zip(g_servere, localfiles, hakgyo_key, files, true, "클라우드에 자료를 저장하고 있습니다.", "자료를 성공적으로 올렸습니다.");
                wf.Dispose();
                return ok;
            }
            catch
            {
                return false;
            }
        }

        private bool upload_file_temp()
        {
            if (webedit == false)
                return true;
            try
            {
                Class1 cls1 = new Class1();
                if (cls1.loginuserok() == false)
                    return false;

                string hakgyo_key = bibuk[1] + bibuk[0] + bibuk[5] + bibuk[4] + bibuk[2] + bibuk[7] + bibuk[8] + bibuk[8] + bibuk[10] + bibuk[11];
                // 1.	학교명        2.관할교육청
                // 3.	학교코드 6자리        4.운영학교급
                // 5.	설립구분        6.설립유형
                // 7.	지역        8.읍면지역
                // 9.	동부지역        10.학년도
                // 11.	학기

                dravalio.web_hamsu.Form1 wf = new dravalio.web_hamsu.Form1(1);

                List<string> files = new List<string>();
                // Same upload as upload_file but to the remote name w_file plus _temp, with no
                // backup step, so the main remote file is left untouched.
                files.Add(w_file + "_temp");
                List<string> localfiles = new List<string>();
                localfiles.Add(open_gy_pathfilename);

                bool ok = wf.up_file_zip(g_servere, localfiles, hakgyo_key, files, true, "클라우드에 자료를 저장하고 있습니다.", "자료를 성공적으로 올렸습니다.");
                wf.Dispose();
                return ok; 
            }
            catch
            {
                return false;
            }
        }
    }
}
