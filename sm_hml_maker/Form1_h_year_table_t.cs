/*
 * Builds annual timetable documents in one batch for every downloaded class archive of a grade.
 * Each archive is unzipped into its own bin2 subfolder, its year_table.mdb and sm_md.mdb are
 * opened, and semester 1, semester 2 or both are generated through h_year_table_t. The resulting
 * files are then offered for copying to a folder the user picks. False is returned only when the
 * download list is null; otherwise the result is true, even when nothing was generated.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.hmake_hamsu;
using dravalio.schoolmaster.kju_zip_class;
using dravalio.schoolmaster.print_goyukgajung;
using dravalio.schoolmaster.setting_ban;
using dravalio.schoolmaster.sj_jaegusung;
using dravalio.schoolmaster.smhamsu;
using dravalio.web_hamsu;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// 연간시간표 일괄 만들기 선택된 학년-반에 대해서 한학기 연간시간표 문서 작성
        /// </summary>
        /// <param name="syear">만들 학년</param>
        /// <param name="hakgi">만들 학기</param>
        /// <param name="subj_only">선생님 시간표만 만들려면</param>
        /// <param name="savefilename">저장파일이름</param>
        public bool h_year_table_selectban_t(string syear, string hakgi, string subj_only, string savefilename)
        {
            ee_hwpopen = false;
            List<string> fff = new List<string>();
            List<string> downfilename = null;
            // Grade "0" requests the download with different flags than a specific grade, and a
            // null list ends the batch.
            if (syear == "0")
            {
                downfilename = downweb_allbandb(syear, false, true, true);
            }
            else
            {
                downfilename = downweb_allbandb(syear, true, false, true);
            }
            if (downfilename == null) return false;

            if (!Directory.Exists("bin2"))
            {
                Directory.CreateDirectory("bin2");
            }

            Cursor.Current = Cursors.WaitCursor;

            #region 일	괄	작	업

            int rr = 0;
            int ton_i = 0;

            string pppp = "ZIP_PASSWORD_PLACEHOLDER";

            kju_zip_class.kju_zip kju_zzz = new kju_zip_class.kju_zip();


            // Names without a matching file under allban are skipped.
            foreach (string kks in downfilename)
            {
                ton_i++;
                string kkd = ".\\allban\\" + kks;
                if (File.Exists(kkd))
                {
                    // Each name is split on '_' into grade and class parts. Names with grade "0"
                    // are skipped, and the rest need a '_', because the class part is read
                    // immediately.
                    string[] hwang = kks.Split(new char[] { '_' });

                    if (hwang[0] != "0")
                    {
                        string banname = conv_isnum_string(hwang[1]);

                        if (hwang.Length >= 2)
                        {
                            // rr grows by 2 after each unzipped archive, so the archives go to
                            // bin2\0, bin2\2 and so on. A failed unzip leaves rr unchanged, so the
                            // next archive reuses that folder, and a CreateDirectory failure is
                            // ignored.
                            string changgopath = ".\\bin2\\" + rr.ToString();
                            try
                            {
                                Directory.CreateDirectory(changgopath);
                            }
                            catch
                            {
                            }

                            if (kju_zzz.unzip_files(kkd, changgopath, pppp))
                            {
                                OleDbConnection Conn_y = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + changgopath + "\\year_table.mdb");
                                Conn_y.Open();

                                OleDbConnection Conn_smmd = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + changgopath + "\\sm_md.mdb");
                                Conn_smmd.Open();


                                // hakgi "0" produces both semesters for the class.
                                if (hakgi == "0" || hakgi == "1")
                                {
                                    fff.Add(h_year_table_t(hwang[0], "1", subj_only, banname, Conn_smmd, Conn_y));
                                }
                                rr++;
                                if (hakgi == "0" || hakgi == "2")
                                {
                                    fff.Add(h_year_table_t(hwang[0], "2", subj_only, banname, Conn_smmd, Conn_y));
                                }
                                rr++;

                                Conn_y.Close();
                                Conn_smmd.Close();
                            }
                        }
                    }
                }
            }

            // When no file was produced, a message is shown instead of the folder prompt.
            if (fff.Count > 0)
            {
                copy_file_ttofolder(fff, "연간시간표 파일을 저장할 폴더를 선택하세요.", "선택한 폴더에 저장시켰습니다.", "연간시간표");
            }
            else
            {
                MessageBox.Show("저장할 파일이 없습니다.");
            }

            #endregion

            return true;
        }
    }
}
