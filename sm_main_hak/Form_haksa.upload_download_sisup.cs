using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using dravalio.schoolmaster.kjuclass;

namespace sm_main_hak
{
    public sealed partial class Form_haksa : Form
    {
        #region 학사-행사 자료 내려받기, 업로드 하기
        /// <summary>
        /// Builds the upload confirmation text from the cloud status string and calls upload_sisup
        /// only when the user answers Yes.
        /// </summary>
        private void question_upload_sisup()
        {
            string uploadable_string=new sm_main.Form_haksa(1, this.Location, this.Size).load_web_smmdtext_time();

            // The status call returns the sentinel "ロ" on failure, and the code then stops with a
            // connection warning.
            if (uploadable_string == "ロ")
            {
                show_popup_message("클라우드에서 정보를 읽어오는 데 실패했습니다. 인터넷 연결을 확인하신 후에 다시 시도해 보세요.", Form1.image_selection.i_warning);
                return;
            }

            // Splits the status into '^' fields: words[1] is later passed to upload_sisup, and
            // words[2] holds the uploader list.
            string[] words = uploadable_string.Split('^');

            string mmag = "";
            // A first field of "1", or the bare status "0", means there is nothing to warn about,
            // so only the plain question is asked; a one-field string such as "0" also skips the
            // length check below.
            if (words[0] == "1" || uploadable_string == "0")
            {
                mmag = "학사-행사 자료를 학교공유 클라우드에 올리시겠습니까?";
            }
            else
            {
                // Any other status must have exactly three '^' fields; any other count is treated
                // as a failed read.
                if (words.Length != 3)
                {
                    show_popup_message("클라우드에서 정보를 읽어오는 데 실패했습니다. 인터넷 연결을 확인하신 후에 다시 시도해 보세요.", Form1.image_selection.i_warning);
                    return;
                }

                //(7:학사-행사 일정), (서무자료:서무 버전 구분), (학년)
                if (words[2].Contains("ノ"))
                {
                    // Entries in the uploader list are split by 'コ' and their fields by 'ノ' as
                    // kind, teacher name, time. Each entry needs all three fields: kind "7" is the
                    // academic-event file, and any other kind is printed as a grade number.
                    string[] day_user = words[2].Split('コ');
                    for (int i = 0; i < day_user.Length; i++)
                    {
                        string[] su = day_user[i].Split('ノ');
                        if (su[0] == "7")
                        {
                            mmag = mmag + "▶ " + su[1] + " 선생님이 올린 학사-행사 자료 (" +
                                conv_time_from_num(su[2], false) + ")\r\n";
                        }
                        else
                        {
                            mmag = mmag + "▶ " + su[1] + " 선생님이 올린 " + su[0] + "학년 행사자료 (" +
                                conv_time_from_num(su[2], false) + ")\r\n";
                        }
                    }
                }
                else
                    mmag = "학사-행사 자료를 학교공유 클라우드에 올리시겠습니까?";

                // A non-empty uploader list is wrapped in a warning that uploading overwrites
                // those teachers' changes.
                if (mmag == "")
                {
                    mmag = "학사-행사 자료를 학교공유 클라우드에 올리시겠습니까?";
                }
                else
                {
                    mmag = "클라우드에 새로 올라온 다른 선생님들이 올린 자료가 존재합니다." +
                        "\r\n먼저 클라우드에 올라온 학사-행사 자료를 다운받은 후에 편집해서 올리기를 권장합니다." +
                    "\r\n\r\n" + mmag + "\r\n계속하시면 위의 선생님들이 변경한 자료가 덮어쓰기 됩니다. 선생님의 자료를 업로드하시겠습니까?";
                }
            }

            // Yes/No/Cancel dialog, centred on this form; only DialogResult.Yes leads to an
            // upload.
            Form1 custum_box = new Form1(2, true, mmag, "예", "아니오", "취소", Form1.poptext_aligion.가운데)
            {
                kju_margin_x = 20,
                kju_image_view = true,
                kju_image_size = new Size(40, 40),
                kju_image = Form1.image_selection.i_question,
                kju_Parent_location = this.Location,
                kju_Parent_size = this.Size,
                kju_X_move = -10
            };
            DialogResult the_result = custum_box.ShowDialog();
            if (the_result == DialogResult.Yes)
            {
                // When the status had only one field (for example "0"), there is no upload info,
                // so an empty string is passed.
                if (words.Length > 1)
                {
                    upload_sisup(words[1]);
                }
                else
                    upload_sisup("");
            }
            else
            {
            }
            // Forms shown with ShowDialog are not disposed when they close, so the dialog is
            // disposed here by hand.
            custum_box.Dispose();
        }
        /// <summary>
        /// Uploads the data file after an optional password check, then publishes the uploader
        /// record and stores the upload time locally. Every early return resets the wait cursor
        /// first.
        /// </summary>
        private void upload_sisup(string upinfo)
        {
            this.Cursor = Cursors.WaitCursor;
            dravalio.web_hamsu.Form1 mtdll = new dravalio.web_hamsu.Form1(1);//web 함수 사용 dll
            sm_main.Form_haksa sm = new sm_main.Form_haksa(1, this.Location, this.Size);

            // down_sisuhakwp returns "ヲ" when the password file exists but could not be fetched,
            // and this aborts. "ロ" means there is no password file and an empty string means a
            // blank password; both skip the prompt. Any other text is the password the dialog must
            // accept with Yes.
            string web_wp = down_sisuhakwp(mtdll);
            if (web_wp == "ヲ")
            {
                this.Cursor = Cursors.Default;
                show_popup_message("클라우드에 접속하는데 실패했습니다. 인터넷 연결을 확인 후 다시 시도해보세요.", Form1.image_selection.i_warning);
                return;
            }
            else if (web_wp != "ロ")
            {
                if (web_wp != "")
                {
                    dravalio.schoolmaster.pw_sisuhak.Form1 password = new dravalio.schoolmaster.pw_sisuhak.Form1(web_wp);
                    DialogResult the_result = password.ShowDialog();
                    if (the_result != DialogResult.Yes)
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }
            }

            save_cloud();

            // Hands the upload info from the status string, passed through sm.get_last_upinfo, to
            // the web helper before the zip upload starts.
            mtdll.bakcup_smmd2(sm.get_last_upinfo(upinfo));
            // Uploads upfilename to the g_server folder; the two strings are the progress and
            // success texts the helper shows.
            if (mtdll.up_one_file_zip(this.g_server, this.db_name, "0", upfilename,
                "학사-행사 자료를 클라우드에 올리는 중입니다.", "학사-행사 자료를 클라우드에 성공적으로 올렸습니다."))
            {
                // Uses the server's timestamp for the uploaded file. If it reads as "#0" or "ロ",
                // the local 14-digit clock value from get_nowtime_from_mycom is used instead.
                string num_time = mtdll.read_file_time_only_num(this.g_server + upfilename);
                if (num_time == "#0" || num_time == "ロ")
                {
                    num_time = get_nowtime_from_mycom();
                }
                string aa = dravalio.schoolmaster.inicls.IniControl.getIni(".\\usd.ini", "login", "aname");

                // This "7レnameレtime" record is the format that question_download_sisup and
                // download_sisupdb parse: kind "7", the login name from usd.ini, and the time as
                // the third field.
                string web_str = "7レ" + aa + "レ" + num_time;
                mtdll.edit_web_textfile(this.g_server + this.db_info, web_str);

                // Saves the same time under the webupdown key named by uptimeini, so the local
                // record matches the one just published.
                dravalio.schoolmaster.inicls.IniControl.setIni(".\\usd.ini", "webupdown", this.uptimeini, num_time);

                set_toolstatuslabel_after_updown("");
                // Sets the same mainload flag that a successful download sets.
                dravalio.schoolmaster.inicls.IniControl.setIni(".\\usd.ini", "main", "mainload", "1");
                show_popup_message("학사-행사 자료를 클라우드에 성공적으로 올렸습니다.   ", Form1.image_selection.i_Complete);
            }
            else
            {
                show_popup_message("학사-행사 자료를 클라우드에 올리는데 실패했습니다.   ", Form1.image_selection.i_warning);
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Fetches the password file hak/sihak_pw. Returns its decoded text, "ヲ" if the file exists
        /// but the download failed, or "ロ" if the file does not exist.
        /// </summary>
        private string down_sisuhakwp(dravalio.web_hamsu.Form1 webham)
        {
            // Builds the download argument from ten fixed positions of bibuk, using index 8 twice.
            string sh_web_pw = this.bibuk[1] + this.bibuk[0] + this.bibuk[5] + this.bibuk[4] + this.bibuk[2] +
                this.bibuk[7] + this.bibuk[8] + this.bibuk[8] + this.bibuk[10] + this.bibuk[11];

            // Downloads into .\webdown\, decodes the file with get_amfromfile, then deletes the
            // local copy so the file does not stay on disk after it is read.
            if (webham.down_one_file_fromweb("hak/", ".\\webdown\\", "sihak_pw", "sihak_pw", true, sh_web_pw))
            {
                string tt = get_amfromfile(".\\webdown\\sihak_pw");
                File.Delete(".\\webdown\\sihak_pw");
                return tt;
            }
            else
            {
                // A separate existence check tells a connection error apart from a password file
                // that was never set.
                if (webham.file_exist("hak/sihak_pw"))
                {
                    return "ヲ";//존재하나 접속에러
                }
                else
                {
                    return "ロ";
                }
            }
        }


        /// <summary>
        /// Menu entry for downloading; it does nothing unless loginuserok reports a logged-in user.
        /// </summary>
        private void 공유자료내려받기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dravalio.schoolmaster.smhamsu.Class1 class1 = new dravalio.schoolmaster.smhamsu.Class1();
            if (class1.loginuserok() == false)
            {
                return;
            }

            question_download_sisup();
        }

        /// <summary>
        /// The status-bar label runs the same login check and download prompt as the menu entry.
        /// </summary>
        private void toolStripStatusLabel2_Click(object sender, EventArgs e)
        {
            dravalio.schoolmaster.smhamsu.Class1 class1 = new dravalio.schoolmaster.smhamsu.Class1();
            if (class1.loginuserok() == false)
            {
                return;
            }

            question_download_sisup();
        }

        /// <summary>
        /// Reads the cloud info file, shows who uploaded last and when, and on Yes downloads and
        /// applies the data.
        /// </summary>
        private void question_download_sisup()
        {
            dravalio.web_hamsu.Form1 mtdll = new dravalio.web_hamsu.Form1(1);//web 함수 사용 dll
            string web_string = mtdll.get_web_textfile_time_withoutform(this.g_server + this.db_info);
            // A usable info string must contain '^'. Otherwise an existence check decides between
            // "nothing uploaded" and a connection problem.
            if (web_string == "ロ" || !web_string.Contains("^"))
            {
                if (!mtdll.file_exist(this.g_server + this.db_info))//ftp에 업로드할 정보가 없으면
                {
                    show_popup_message("클라우드에 올려진 학사-행사 파일이 없습니다.", Form1.image_selection.i_info);
                }
                else
                {
                    show_popup_message("인터넷 연결을 확인하신 후 다시 시도해 보세요.", Form1.image_selection.i_warning);
                }
            }
            else
            {
                string mmag = "클라우드의 학교공유방에 있는 학사-행사 자료를 다운받으시겠습니까?";
                // The first '^' field holds records split by 'ヲ', each with 'レ' fields of kind,
                // name, time, the same layout that upload_sisup writes.
                string[] filenames = web_string.Split('^')[0].Split('ヲ');
                string up_nname = "";
                string up_time = "";
                for (int i = 0; i < filenames.Length; i++)
                {
                    string[] name_time = filenames[i].Split('レ');
                    // Only the first kind-"7" record is used, because up_nname is no longer empty
                    // after a match; such a record needs three fields.
                    if (name_time[0] == "7" && up_nname == "")
                    {
                        up_nname = name_time[1];
                        up_time = name_time[2];
                    }
                }
                // conv_time_from_num returns "0" for a time that is not 12 or 14 digits long, and
                // that text is then shown as the upload time.
                if (up_nname != "")
                {
                    mmag = " 클라우드의 학교공유방에 있는 학사-행사 자료를 다운받으시겠습니까?  " +
                        "\r\n◈올린이: " + up_nname + "  ◈올린시각: " + conv_time_from_num(up_time, false);
                }
                Form1 custum_box = new Form1(2, true, mmag, "예", "아니오", "취소", Form1.poptext_aligion.가운데)
                {
                    kju_margin_x = 20,
                    kju_image_view = true,
                    kju_image_size = new Size(40, 40),
                    kju_image = Form1.image_selection.i_question,
                    kju_Parent_location = this.Location,
                    kju_Parent_size = this.Size,
                    kju_X_move = -10
                };
                DialogResult the_result = custum_box.ShowDialog();
                if (the_result == DialogResult.Yes)
                {
                    download_sisupdb();
                    // Runs after download_sisupdb whether or not it succeeded, because that method
                    // returns no status.
                    dravalio.schoolmaster.inicls.IniControl.setIni(".\\usd.ini", "webupdown", "smmd_dong", "0");
                }
                else
                {
                }
                custum_box.Dispose();
            }
        }

        /// <summary>
        /// Downloads the data file, applies it over the local copy, records the cloud time and
        /// reloads the form. Any failure ends in a warning popup.
        /// </summary>
        private void download_sisupdb()
        {
            this.Cursor = Cursors.WaitCursor;
            dravalio.web_hamsu.Form1 mtdll = new dravalio.web_hamsu.Form1(1);//web 함수 사용 dll
            sm_main.Form_haksa sm = new sm_main.Form_haksa(1, this.Location, this.Size);

            // Saves the remote upfilename locally as .\webdown\ + db_name; the final "0" stands
            // where down_sisuhakwp passes its composed string.
            if (mtdll.down_one_file_fromweb(this.g_server, ".\\webdown\\", this.upfilename, this.db_name, true,"0"))
            {
                if (File.Exists(".\\webdown\\" + this.db_name))
                {
                    // On false, apply_downdata has already shown its own message, so nothing more
                    // is done here.
                    if (apply_downdata() == true)
                    {
                        string aa = dravalio.schoolmaster.inicls.IniControl.getIni(".\\usd.ini", "login", "aname");
                        // Takes the third 'レ' field of the first 'ヲ' record as the upload time.
                        // For "7レnameレtime", ssw[2] is that time, which is stored as sm_md before
                        // the full info is saved through sm.
                        string web_string = mtdll.read_web_textfile_nae(this.g_server + this.db_info);
                        if (web_string != "ロ" && web_string != "#0")
                        {
                            string[] ssw = web_string.Split('ヲ')[0].Split('レ');
                            dravalio.schoolmaster.inicls.IniControl.setIni(".\\usd.ini", "webupdown", "sm_md", ssw[2]);
                            sm.save_sisuhaksa_webdowninfo(web_string);
                        }

                        set_toolstatuslabel_after_updown("");
                        // Backs up the new data, raises the change flags, enables button4 and
                        // reloads every view from the copied file.
                        backup_db();
                        this.hu_changed = true;
                        this.bang_changed = true;
                        this.two_reok = true;
                        this.button4.Enabled = true;
                        load_all();
                        show_popup_message("학사-행사 자료를 다운받는데 성공했습니다.", Form1.image_selection.i_Complete);
                        dravalio.schoolmaster.inicls.IniControl.setIni(".\\usd.ini", "main", "mainload", "1");
                    }
                }
                else
                {
                    show_popup_message("학사-행사 자료를 다운받는 데 실패했습니다.", Form1.image_selection.i_warning);
                }
            }
            else
            {
                // Tells a transfer failure apart from a file that is missing on the server.
                if (mtdll.file_exist(this.g_server + this.upfilename))
                {
                    show_popup_message("학사-행사 자료를 다운받는 데 실패했습니다.", Form1.image_selection.i_warning);
                }
                else
                {
                    show_popup_message("클라우드에 올라온 학사-행사 자료가 존재하지 않습니다.", Form1.image_selection.i_warning);
                }
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Copies the downloaded file over the local db_name. After a first failure, a modal popup
        /// pauses until the user clicks, then the copy is tried once more; a second failure returns
        /// false.
        /// </summary>
        private bool apply_downdata()
        {
            bool result = true;
            try
            {
                File.Copy(".\\webdown\\" + this.db_name, this.db_name, true);
            }
            catch
            {
                show_popup_message("자료를 다운받아 적용하는데 시간이 조금 지연되고 있습니다 확인을 클릭하시면 계속 진행합니다."
                    , Form1.image_selection.i_error);
                try
                {
                    File.Copy(".\\webdown\\" + this.db_name, this.db_name, true);
                }
                catch
                {
                    show_popup_message("자료를 다운받아 적용하는데 실패했습니다. " +
                        "학사편성 창을 닫은 후에 다시 시도해 보시기 바랍니다.",
                         Form1.image_selection.i_warning);
                    this.Cursor = Cursors.Default;
                    result = false;
                }
            }
            // This event-to-subject apply step runs even when the copy failed, and any exception
            // from it is swallowed.
            try
            {
                dravalio.schoolmaster.applytime_com.UserControl1 dg = new dravalio.schoolmaster.applytime_com.UserControl1(1);
                dg.apply_myhangsa_to_hangsasubj();
                dg.Dispose();
            }
            catch
            {

            }
            return result;
        }



        #endregion


        #region 에러 및 정보창 띄우기
        /// <summary>
        /// These helpers only show or hide pictureBox_cloud; the after-up/download variant always
        /// hides it.
        /// </summary>
        private void set_toolstatuslabel_unvisual()
        {
            this.pictureBox_cloud.Visible = false;
        }

        private void set_toolstatuslabel_visual()
        {
            this.pictureBox_cloud.Visible = true;
        }

        private void set_toolstatuslabel_after_updown(string aa)
        {
            this.pictureBox_cloud.Visible = false;
        }

        private void save_cloud()
        {
        }

        /// <summary>
        /// Turns "YYYYMMDDhhmmss" or "YYYYMMDDhhmm" digits into Korean year-month-day hour-minute
        /// text, with seconds only for 14 digits when show_sec is true. Other lengths return "0",
        /// the digits are not checked, and a null argument throws.
        /// </summary>
        public string conv_time_from_num(string date_num, bool show_sec)
        {
            if (date_num.Length == 14)
            {
                string w_ye = date_num.Substring(0, 4) + "년 ";
                string w_mo = date_num.Substring(4, 2) + "월 ";
                string w_da = date_num.Substring(6, 2) + "일 ";
                string w_bun = date_num.Substring(8, 2) + "시 ";
                string w_minil = date_num.Substring(10, 2) + "분 ";
                string w_sec = date_num.Substring(12, 2) + "초";

                if (show_sec)
                {
                    return w_ye + w_mo + w_da + w_bun + w_minil + w_sec;
                }
                else
                {
                    // Without seconds, TrimEnd drops the space that follows the minute unit, so
                    // the text ends cleanly.
                    return w_ye + w_mo + w_da + w_bun + w_minil.TrimEnd();
                }
            }
            else if (date_num.Length == 12)
            {
                string w_ye = date_num.Substring(0, 4) + "년 ";
                string w_mo = date_num.Substring(4, 2) + "월 ";
                string w_da = date_num.Substring(6, 2) + "일 ";
                string w_bun = date_num.Substring(8, 2) + "시 ";
                string w_minil = date_num.Substring(10, 2) + "분";
                return w_ye + w_mo + w_da + w_bun + w_minil;
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// One-button modal message with the completion icon. When setsize is true it is placed
        /// relative to pr_point/pr_size, otherwise relative to this form.
        /// </summary>
        private void show_popup_message(string aa)
        {
            Form1 custom_box = new Form1(1, true, aa, "확 인", "아니오", "취소", Form1.poptext_aligion.가운데);
            custom_box.kju_margin_x = 20; custom_box.kju_image_view = true; custom_box.kju_image_size = new System.Drawing.Size(40, 40);
            custom_box.kju_image = Form1.image_selection.i_Complete;
            if (this.setsize == true)
            {
                custom_box.kju_Parent_location = this.pr_point; custom_box.kju_Parent_size = this.pr_size;
            }
            else
            {
                custom_box.kju_Parent_location = this.Location; custom_box.kju_Parent_size = this.Size;
            }
            custom_box.kju_X_move = -10;
            DialogResult the_result = custom_box.ShowDialog();
            if (the_result == DialogResult.Yes)
            {
            }
            else
            {
            }
            custom_box.Dispose();
        }

        /// <summary>
        /// Same as the overload above, but the caller picks the icon; every status message in this
        /// file goes through this version.
        /// </summary>
        private void show_popup_message(string aa, Form1.image_selection icon)
        {
            Form1 custom_box = new Form1(1, true, aa, "확 인", "아니오",
                "취소", Form1.poptext_aligion.가운데);
            custom_box.kju_margin_x = 20; custom_box.kju_image_view = true; custom_box.kju_image_size = new System.Drawing.Size(40, 40);
            custom_box.kju_image = icon;
            if (this.setsize == true)
            {
                custom_box.kju_Parent_location = this.pr_point; custom_box.kju_Parent_size = this.pr_size;
            }
            else
            {
                custom_box.kju_Parent_location = this.Location; custom_box.kju_Parent_size = this.Size;
            }
            custom_box.kju_X_move = -10;
            DialogResult the_result = custom_box.ShowDialog();
            if (the_result == DialogResult.Yes)
            {
            }
            else
            {
            }
            custom_box.Dispose();
        }

        #endregion



        #region 상호지원 시간 및 암호화 등
        /// <summary>
        /// Returns local time as 14 digits, year first; the year is already four digits, so
        /// conv_2num leaves it unchanged.
        /// </summary>
        public string get_nowtime_from_mycom()
        {
            string year = conv_2num(DateTime.Now.Year.ToString());
            string month = conv_2num(DateTime.Now.Month.ToString());
            string day = conv_2num(DateTime.Now.Day.ToString());
            string hour = conv_2num(DateTime.Now.Hour.ToString());
            string minute = conv_2num(DateTime.Now.Minute.ToString());
            string sec = conv_2num(DateTime.Now.Second.ToString());
            return year + month + day + hour + minute + sec;
        }

        /// <summary>
        /// Pads a one-character number with a leading "0". Longer strings are returned unchanged,
        /// so "7" becomes "07" and "12" stays "12".
        /// </summary>
        private string conv_2num(string aa)
        {
            if (aa.Length == 1)
            {
                return "0" + aa;
            }
            else
            {
                return aa;
            }
        }

        /// <summary>
        /// Writes juso to filename in UTF-16 behind the five-character prefix "ロヲレ98";
        /// get_amfromfile recognises that prefix and returns only what follows it.
        /// </summary>
        private void make_armh_withhangle(string juso, string filename)
        {
            if (File.Exists(filename))
            {
                File.Delete(filename);
            }
            string up = "ロヲレ98" + juso;
            using (StreamWriter sw = new StreamWriter(filename, false, Encoding.Unicode))
            {
                sw.Write(up);
            }
        }
        /// <summary>
        /// Writes the positional layout that get_amfromstring reads: four header characters, random
        /// filler, and juso's characters inserted at offsets read from the filler.
        /// </summary>
        private void make_armh_withhangle_old(string juso, string filename)
        {
            int totalkey = juso.Length + filename.Length + 18058;
            int key2 = 0;
            StringBuilder an;
            Random rn;
            int s0, s1, s2, s3, s4, s5, s6, s7, s8, s9, s10, s11, an_year, hn, hn2, hn3, hn4, hn5,
                hn6, hn7, hn8, hn9, hn10, hn11, hn12, hn13, hn14, hn15, hn16, hn17, hn18, hn19;
            // Only combined name lengths of 8 to 11 characters change key2. Any other total leaves
            // key2 at 0, and key2 then only picks one of the four header pairs further down.
            switch (totalkey)
            {
                case 18058 + 8:
                    s4 = key2 - 2;
                    s5 = 704 + key2;
                    int d18 = 505 - key2;
                    s6 = 201 + key2;
                    s7 = d18 - s4; s8 = d18 - key2; s9 = s6 + key2; s10 = s5 - s4; s11 = d18 + s4 + s6; an_year = s6 + s5;
                    key2 = s7 + s8; key2 = key2 + s9 - s11; key2 = key2 + s10 + s8; key2 = key2 + s7 - s9; key2 = key2 + an_year + s4; key2 = key2 + s11 + s9 + s8;
                    key2 = key2 + s10 + s7 + an_year; key2 = key2 + s7 + s9 + 1400;
                    key2 = key2 + s11 + s9 + s8; key2 = key2 + s10 + s7; key2 = key2 + s7 + s9;
                    key2 = key2 + s11 + s9 + s8; key2 = key2 + s10 + s7 - 200; key2 = key2 + s7 + s9;
                    key2 = key2 + s11 + s9; key2 = key2 + an_year + s11 + 670;
                    break;
                case 18058 + 9:
                    hn = key2 - 2;
                    hn2 = 704 + key2;
                    int d = 505 - key2;
                    hn3 = 201 + key2;
                    hn4 = d - hn; hn5 = d - key2; hn6 = hn3 + key2; hn7 = hn2 - hn; hn8 = d + hn + hn3; hn9 = hn3 + hn2;
                    key2 = hn4 + hn5; key2 = key2 + hn6 - hn8; key2 = key2 + hn7 + hn4; key2 = key2 + hn7 + hn4 - 100; key2 = key2 + hn7 + hn5;
                    key2 = key2 + hn4 - hn6; key2 = key2 + hn9 + hn; key2 = key2 + hn8 + hn6 + hn5; key2 = key2 + hn4 + hn6;
                    key2 = key2 + hn4 + hn6; key2 = key2 + hn8 + hn6 + hn5;
                    key2 = key2 + hn7 + hn4 + hn9; key2 = key2 + hn4 + hn6 + 1200; key2 = key2 + hn8 + hn6 + hn5;
                    key2 = key2 + hn8 + hn6; key2 = key2 + hn9 + hn8 + 630;
                    break;
                case 18058 + 10:
                    hn10 = key2 - 2;
                    hn11 = 704 + key2;
                    int d2 = 505 - key2;
                    hn12 = 201 + key2;
                    hn13 = d2 - hn10; hn14 = d2 - key2; hn15 = hn12 + key2; hn16 = hn11 - hn10; hn17 = d2 + hn10 + hn12; hn18 = hn12 + hn11;
                    key2 = hn13 + hn14; key2 = key2 + hn15 - hn17; key2 = key2 + hn16 + hn13;
                    key2 = key2 + hn13 + hn15 + 1600; key2 = key2 + hn17 + hn15 + hn14;
                    key2 = key2 + hn16 + hn13 - 300; key2 = key2 + hn16 + hn14; key2 = key2 + hn13 - hn15;
                    key2 = key2 + hn18 + hn10; key2 = key2 + hn17 + hn15 + hn14;
                    key2 = key2 + hn13 + hn15; key2 = key2 + hn17 + hn15; key2 = key2 + hn13 + hn15;
                    key2 = key2 + hn17 + hn15 + hn14; key2 = key2 + hn16 + hn13 + hn18;
                    key2 = key2 + hn18 + hn17 + 680;
                    break;
                case 18058 + 11:
                    hn19 = key2 - 2;
                    int s12 = 704 + key2;
                    int d3 = 505 - key2;
                    int s13 = 201 + key2;
                    int s14 = d3 - hn19; int s15 = d3 - key2; int s16 = s13 + key2; int s17 = s12 - hn19; int s18 = d3 + hn19 + s13; int at_at = s13 + s12;
                    key2 = s14 + s15; key2 = key2 + s16 - s18; key2 = key2 + s17 + s14;
                    key2 = key2 + s14 + s16; key2 = key2 + s14 - s16; key2 = key2 + at_at + hn19;
                    key2 = key2 + s18 + s16 + s15; key2 = key2 + s14 + s16; key2 = key2 + s18 + s16;
                    key2 = key2 + s18 + s16 + s15; key2 = key2 + s17 + s14 + at_at;
                    key2 = key2 + s14 + s16 + 1410; key2 = key2 + s18 + s16 + s15;
                    key2 = key2 + s17 + s14 - 300; key2 = key2 + s17 + s15;
                    key2 = key2 + at_at + s18 + 690;
                    break;
            }
            an = new StringBuilder(700);
            rn = new Random();
            int at;
            // The first 60 filler characters come from a range of eight code values. Once shifted
            // by the four header inserts, they supply the offsets used to place each input
            // character.
            for (at = 0; at < 60; at++)
            {
                key2++;
                an.Append((char)rn.Next((int)9033, (int)9041));
            }
            // Appends lim + 1 pairs of random characters, so the output always has more than 5 ×
            // juso.Length characters of padding after the first block.
            int lim = (juso.Length * 5) + 60;
            for (int i = 0; i <= lim; i++)
            {
                key2 = key2 - 1;
                an.Append((char)rn.Next((int)9033, (int)9123));
                an.Append((char)rn.Next((int)21593, (int)64204));
            }

            if (key2 < 9033) { key2 = 9033; totalkey = 9040; }
            else if (key2 < 9038) { key2 = 9035; totalkey = 9036; }
            else if (key2 < 9040) { key2 = 9037; totalkey = 9042; }
            else { key2 = 9041; totalkey = 9034; }
            int code1 = rn.Next(33, 43);

            // Header: index 0 and 1 hold the selected key2/totalkey pair, index 2 holds code1 (33
            // to 42, added to every hidden character), and index 3 holds juso.Length + 9030.
            an.Insert(0, Convert.ToChar((key2)));
            an.Insert(1, Convert.ToChar((totalkey)));
            an.Insert(2, Convert.ToChar((code1)));
            an.Insert(3, Convert.ToChar((juso.Length + 9030)));
            // The first position is an[4] − 9030 + 60, so 63 to 70. Each later character moves
            // further by the next filler value minus 9030 (3 to 10); for example 65, then 65 + 7 =
            // 72 for a next filler of 9037.
            hn = Convert.ToInt32(an[4]) - 9030 + 60;
            int i2 = 4;
            for (int i = 0; i < juso.Length; i++)
            {
                if (i2 != 4)
                {
                    hn = hn + (Convert.ToInt32(an[i2]) - 9030);
                }
                hn10 = Convert.ToInt32(juso[i]) + code1;
                // Positions only increase, so each insert lands after all earlier ones and never
                // shifts them; the reader can therefore use the same sums on the finished string.
                an.Insert(hn, Convert.ToChar(hn10));
                i2 = i2 + 1;
            }

            if (File.Exists(filename))
            {
                try
                {
                    File.Delete(filename);
                }
                catch
                {
                }
            }
            using (StreamWriter sw = new StreamWriter(filename, false, Encoding.Unicode))
            {
                sw.Write(an.ToString());
            }
        }

        /// <summary>
        /// Reads a UTF-16 file and returns the text after the "ロヲレ98" prefix when it is present;
        /// any other content goes to get_amfromstring.
        /// </summary>
        private string get_amfromfile(string filename)
        {
            string ari = "";
            using (StreamReader sr = new StreamReader(filename, Encoding.Unicode))
            {
                ari = sr.ReadToEnd();
            }
            if (ari.Length >= 5)
            {
                if (ari.Substring(0, 5) == "ロヲレ98")
                {
                    return ari.Substring(5);
                }
                else
                    return get_amfromstring(ari);
            }
            else
                return get_amfromstring(ari);
        }
        /// <summary>
        /// Reverses the positional layout: reads code1 at index 2 and the length at index 3, walks
        /// the same offset sums starting from index 4, and subtracts code1 from each character
        /// found. Input shorter than the computed positions throws an index error.
        /// </summary>
        private string get_amfromstring(string armho)
        {
            string totalstring = armho;
            int i;
            string juso;
            int t;
            i = Convert.ToInt32(totalstring[2]);
            int juso_len = Convert.ToInt32(totalstring[3]) - 9030;
            juso = "";
            int fit88 = Convert.ToInt32(totalstring[4]) - 9030 + 60;
            int temp = 4;
            for (int i2 = 0; i2 < juso_len; i2++)
            {
                if (temp != 4)
                {
                    fit88 = fit88 + (Convert.ToInt32(totalstring[temp]) - 9030);
                }
                t = Convert.ToInt32(totalstring[fit88]) - i;
                juso = juso + System.Convert.ToChar(t).ToString();
                temp = temp + 1;
            }
            return juso;
        }
        #endregion
    }
}
