/*
 * Moves school-schedule databases between this form and a cloud server: it uploads a grade's
 * events, posts a teacher's file to a grade room, and collects per-grade files into one database.
 * Files are fetched into scratch folders (bin or bin1…bin19, bin2, webdown). Zipped ones are
 * unpacked into "d"+grade subfolders. They are then merged through edit_year_hangsa_sm_md_new, or
 * copied table by table over Jet OLE DB in suhap_yearsisu, and may be zipped back to the server.
 * Upload times are kept in usd.ini under "webupdown" per grade. The form fields g_server,
 * username, ayear and gg are filled from ini files when they are empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.kju_zip_class;
using System.Drawing;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.applytime_com;
using dravalio.schoolmaster.smhamsu;
using System.Data.OleDb;
using Form1 = dravalio.schoolmaster.kjuclass.Form1;

namespace sm_main
{
    public partial class Form_haksa : Form
    {
        /// <summary>
        /// Input is records split by 'ヲ', each split by 'レ' into at least three fields. Field 2 is
        /// stored under the key "sm_md_"+field 0. Example: "3レAレT1ヲ7レBレT2" writes T1 to sm_md_3 and
        /// skips the second record.
        /// </summary>
        public void save_sisuhaksa_webdowninfo(string smmdtxt)
        {
            string[] gval;
            string[] yearfile = smmdtxt.Split('ヲ');
            foreach (string datf in yearfile)
            {
                gval = datf.Split('レ');
                // Key "7" is the record that upload_year_hangsa writes when the server gives no
                // per-grade times, so it has no grade key of its own to save.
                if (gval[0] != "7")
                {
                    IniControl.setIni(".\\usd.ini", "webupdown", "sm_md_" + gval[0], gval[2]);
                }
            }
        }



        /// <summary>
        /// Copies the downloaded webdown copy of db_name over the working file. It retries once
        /// after a popup, and returns false only when both copies throw. The optional event step
        /// runs afterwards whatever the copy result was, and it does not affect the return value.
        /// </summary>
        private bool apply_downdata(bool apply_myhangsa)
        {
            bool retrun_bool = true;
            try
            {
                File.Copy(".\\webdown\\" + db_name, db_name, true);
            }
            catch
            {
                // The modal popup is the only pause between the two attempts, so the retry happens
                // once the user dismisses it.
                show_popup_message(worknae + " 다운받아 적용하는데 시간이 조금 지연되고 있습니다 확인을 클릭하시면 계속 진행합니다.", Form1.image_selection.caution);
                try
                {
                    File.Copy(".\\webdown\\" + db_name, db_name, true);
                }
                catch
                {
                    show_popup_message(worknae + " 다운받아 적용하는데 실패했습니다. 행사설정 창을 닫은 후에 다시 시도해 보시기 바랍니다.", Form1.image_selection.error);
                    this.Cursor = Cursors.Default;
                    retrun_bool = false;
                }
            }

            if (apply_myhangsa)
            {
                // Any exception from applying the events is swallowed, so this step never changes
                // the result or stops the caller.
                try
                {

                    UserControl1 applytime1 = new UserControl1(1);
                    applytime1.apply_myhangsa_to_hangsasubj();
                    applytime1.Dispose();
                }
                catch
                {
                }
            }




            return retrun_bool;

        }

        private void set_toolstatuslabel_unvisual()
        {
            pictureBox_cloud.Visible = false;
        }

        private void set_toolstatuslabel_visual()
        {
            pictureBox_cloud.Visible = true;
        }

        /// <summary>
        /// Hides the cloud picture only while setsize is false; when setsize is true the picture
        /// keeps its current visibility.
        /// </summary>
        private void set_toolstatuslabel_after_updown(string aa)
        {
            if (!setsize)
            {
                pictureBox_cloud.Visible = false;
            }
        }

        private void save_cloud()
        {
        }




        /// <summary>
        /// Shows a modal popup with the normal icon and blocks until the user closes it, then
        /// disposes it; the overload below takes the icon as a parameter.
        /// </summary>
        private void show_popup_message(string aa)
        {
            Form1 fm_load = new Form1(1, true, aa, "확 인", "아니오", "취소", Form1.poptext_aligion.left)
            {
                kju_margin_x = 20,
                kju_image_view = true,
                kju_image_size = new System.Drawing.Size(40, 40),
                kju_image = Form1.image_selection.normal,
                kju_Parent_location = this.Location,
                kju_Parent_size = this.Size,
                kju_X_move = -10
            };
            DialogResult aaa = fm_load.ShowDialog();
            if (aaa != DialogResult.Yes)
            {
            }
            fm_load.Dispose();
        }

        private void show_popup_message(string aa, Form1.image_selection icon)
        {
            Form1 fm_load = new Form1(1, true, aa, "확 인", "아니오", "취소", Form1.poptext_aligion.left)
            {
                kju_margin_x = 20,
                kju_image_view = true,
                kju_image_size = new System.Drawing.Size(40, 40),
                kju_image = icon,
                kju_Parent_location = this.Location,
                kju_Parent_size = this.Size,
                kju_X_move = -10
            };
            DialogResult aaa = fm_load.ShowDialog();
            if (aaa != DialogResult.Yes)
            {
            }
            fm_load.Dispose();
        }


        //내 컴퓨터에서 시간가져오기(업로드에 필요)
        public string get_nowtime_from_mycom()
        {
            // Builds a 14-digit yyyyMMddHHmmss stamp from the local clock. Each part is padded to
            // two digits: month 3 becomes "03" and minute 45 stays "45". The four-digit year
            // passes through unchanged.
            return conv_2num(DateTime.Now.Year.ToString()) + conv_2num(DateTime.Now.Month.ToString()) + conv_2num(DateTime.Now.Day.ToString()) + conv_2num(DateTime.Now.Hour.ToString()) + conv_2num(DateTime.Now.Minute.ToString()) + conv_2num(DateTime.Now.Second.ToString());
        }

        /// <summary>
        /// Prefixes "0" only to one-character strings; longer strings and the empty string are
        /// returned as they are.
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
        /// Wraps a single grade in a one-element list so both entry points share the list-based
        /// upload.
        /// </summary>
        public void upload_year_hangsa(string upyear)
        {
            List<string> upyearlist = new List<string>();
            upyearlist.Add(upyear);
            this.upload_year_hangsa(upyearlist);
        }
        /// <summary>
        /// Uploads the events of the given grades. It prepares a clean scratch folder, passes an
        /// optional password check, and downloads the current shared file into the folder. It
        /// merges the local events there, lets the user approve any events that are excluded, then
        /// uploads the result and rewrites the server's per-grade upload record.
        /// </summary>
        public void upload_year_hangsa(List<string> upyear)
        {
            this.Cursor = Cursors.WaitCursor;
            string aaas = ".\\bin";
            string bbbs = aaas; bool isok = false;
            // Tries .\bin, then .\bin1 through .\bin19. A missing folder is created and an
            // existing one is deleted and recreated, so no stale files remain. The first folder
            // that succeeds is used, and if all twenty fail the upload stops with an error popup.
            for (int t = 0; t < 20; t++)
            {
                if (t != 0)
                {
                    bbbs = aaas + t.ToString();
                }

                if (Directory.Exists(bbbs) == false)
                {
                    try
                    {
                        Directory.CreateDirectory(bbbs);
                        isok = true;
                        break;
                    }
                    catch
                    {
                        continue;
                    }
                }
                else
                {
                    try
                    {

                        Directory.Delete(bbbs, true);
                        Directory.CreateDirectory(bbbs);
                        isok = true;
                        break;
                    }
                    catch
                    {
                    }
                }
            }
            if (isok == false)
            {
                show_popup_message("일시적인 오류가 발생했습니다. 행사폼을 닫은 후에 다시 시도해 보시기 바랍니다.", Form1.image_selection.error);
                this.Cursor = Cursors.Default;
                return;
            }


            // Download target with a trailing separator; the same folder is later passed to the
            // merge as bbbs and to the upload as tfiles + db_name.
            string tfiles = bbbs + "\\";          



            save_cloud();
            dravalio.web_hamsu.Form1 webfm = new dravalio.web_hamsu.Form1(1);
            // When sett.ini set/upyear is "1", the result of down_sisuhakwp decides the path. "ヲ"
            // ends with a connection error, "ロ" or an empty string needs no password, and any
            // other value opens the password form, where only Yes continues.
            if (IniControl.getIni(".\\sett.ini", "set", "upyear") == "1")
            {
                string sisu_pwtime = down_sisuhakwp(webfm);

                if (sisu_pwtime == "ヲ")
                {
                    //system error
                    show_popup_message("클라우드에 접속하는데 실패했습니다. 인터넷 연결을 확인 후 다시 시도해보세요.", Form1.image_selection.error);
                    this.Cursor = Cursors.Default;
                    return;
                }
                else if (sisu_pwtime != "ロ" && sisu_pwtime != "")
                {
                    dravalio.schoolmaster.pw_sisuhak.Form1 fm = new dravalio.schoolmaster.pw_sisuhak.Form1(sisu_pwtime);
                    DialogResult dss = fm.ShowDialog();
                    if (dss != DialogResult.Yes)
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }
            }



            // The merge needs the current server copy. If the download fails, file_exist tells a
            // missing shared file apart from a failed transfer, so the user gets the matching
            // message.
            if (webfm.down_one_file_fromweb(g_server, tfiles, upfilename, db_name, true, "0") == false)
            {
                if (webfm.file_exist(g_server + upfilename) == false)
                {
                    show_popup_message("클라우드에 올려진 학사-행사 공유파일이 없습니다. 먼저 학사-행사일정을 업로드하시기 바랍니다.", Form1.image_selection.normal);
                }
                else
                {
                    show_popup_message("행사를 클라우드에 올리는 데 실패했습니다. 인터넷 연결을 확인하시고 다시 시도해 보세요.", Form1.image_selection.error);
                }
                this.Cursor = Cursors.Default;
                return;
            }


            // A single "ロ" entry means the local course setup differs from the cloud copy, and the
            // upload stops. Any other entries are 'レ' records of at least three fields naming
            // events that cannot be uploaded.
            List<string> checklist = edit_year_hangsa_sm_md(upyear, false, bbbs);
            if (checklist.Count == 1)
            {
                if (checklist[0] == "ロ")
                {
                    show_popup_message2("학사 편성 현황이 클라우드에 있는 자료와 다릅니다.\r\n먼저 클라우드에 있는 학사편성 자료를 다운받은 후에\r\n 다시 시도해 주세요.", Form1.image_selection.warning);
                    this.Cursor = Cursors.Default;
                    return;
                }
            }
            if (checklist.Count > 0)
            {
                string messs = "다음 행사는 올릴 수가 없습니다.\r\n";
                foreach (string cha in checklist)
                {
                    string[] rr = cha.Split('レ');
                    // Example: the entry "gレxレy" becomes the line "▶ x(g) : y".
                    messs += "▶ " + rr[1] + "(" + rr[0] + ") : " + rr[2] + "\r\n";
                }
                messs += "\r\n위의 행사를 제외한 나머지 행사를 올리겠습니까?";

                Form1 fmss = new Form1(2, true, messs, "예", "아니오", "취소", Form1.poptext_aligion.left)
                {
                    kju_margin_x = 20,
                    kju_image_view = true,
                    kju_image_size = new System.Drawing.Size(40, 40),
                    kju_image = Form1.image_selection.normal,
                    kju_Parent_location = this.Location,
                    kju_Parent_size = this.Size,
                    kju_X_move = -10
                };
                DialogResult dss = fmss.ShowDialog();
                // No and Cancel both end the upload with the cursor reset; Yes continues with the
                // events that can be uploaded.
                if (dss != DialogResult.Yes)
                {
                    if (dss == DialogResult.No)
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    else if (dss == DialogResult.Cancel)
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }
                fmss.Dispose();
            }


            // The server's db_info text is read and passed through get_last_upinfo to bakcup_smmd2
            // before the upload replaces the server file.
            string serverview = webfm.read_web_textfile_nae(g_server + db_info);
            webfm.bakcup_smmd2(get_last_upinfo(serverview));

            // Uploads the merged scratch database, zipped, under the server name upfilename; the
            // two strings are the progress and success texts.
            if (webfm.up_one_file_zip(g_server, tfiles + db_name, "0", upfilename, worknae + " 클라우드에 올리는 중입니다.", worknae + " 클라우드에 성공적으로 올렸습니다."))
            {
                string upname = IniControl.getIni(".\\usd.ini", "login", "aname");
                string savetext = "";
                // A reply containing '^' gives the upload time in part 0 and the per-grade 'ヲ'/'レ'
                // records in part 1. "ロ" or a reply without '^' leads to a single record keyed "7"
                // with the local clock time.
                string my_upyearinfo = webfm.read_filetime_nae(g_server + upfilename, g_server + db_info);
                string[] my_upyarinfotime = my_upyearinfo.Split('^');

                if (my_upyearinfo == "ロ" || my_upyearinfo.Contains("^") == false)
                {
                    savetext = "7レ" + upname + "レ" + get_nowtime_from_mycom();
                }
                else
                {
                    // For each uploaded grade the record list is rebuilt. A record whose first
                    // character equals the grade is replaced with grade, uploader and time, and
                    // other records are kept. If no record matched, one is appended. sss1 is
                    // reassigned after each grade, so the next grade sees the changes. Example
                    // with reply "Tt^1レaレt1ヲ2レbレt2" and grades ["2","3"]: the result is
                    // "1レaレt1ヲ2レnameレTtヲ3レnameレTt".
                    string[] sss1 = my_upyarinfotime[1].Split('ヲ');
                    foreach (string upyeadr in upyear)
                    {
                        savetext = "";
                        bool is_error = true;
                        foreach (string iii in sss1)
                        {
                            if (upyeadr == iii[0].ToString())
                            {
                                iii.Split('レ');

                                // With exactly two '^' parts the server's time part is used; with
                                // more parts the local clock is used instead.
                                if (my_upyarinfotime.Length == 2)
                                {
                                    savetext += "ヲ" + upyeadr + "レ" + upname + "レ" + my_upyarinfotime[0];
                                }
                                else
                                {
                                    savetext += "ヲ" + iii[0].ToString() + "レ" + upname + "レ" + get_nowtime_from_mycom();
                                }
                                is_error = false;
                            }
                            else
                            {
                                savetext += "ヲ" + iii;
                            }

                        }
                        if (is_error)
                        {
                            savetext += "ヲ" + upyeadr + "レ" + upname + "レ" + my_upyarinfotime[0];
                        }
                        sss1 = savetext.TrimStart('ヲ').Split('ヲ');
                    }

                }


                // Every record was built with a leading 'ヲ', so the first one is trimmed before
                // the text replaces db_info on the server.
                savetext = savetext.TrimStart('ヲ');
                webfm.edit_web_textfile(g_server + db_info, savetext);

                // Each uploaded grade's local marker gets the same part-0 time that went into
                // db_info, so later comparisons with the server line up.
                foreach (string iii in upyear)
                {
                    IniControl.setIni(".\\usd.ini", "webupdown", "sm_md_" + iii, my_upyarinfotime[0]);
                }



                if (setsize == false)
                {
                    set_toolstatuslabel_after_updown("");
                }
                IniControl.setIni(".\\usd.ini", "main", "mainload", "1");

                // A single grade puts its number at the start of the success message; several
                // grades share one generic message.
                if (upyear.Count == 1)
                {
                    show_popup_message(upyear[0] + "학년 행사를 클라우드에 성공적으로 올렸습니다.   ", Form1.image_selection.normal);

                }
                else
                {
                    show_popup_message("학년 행사를 클라우드에 성공적으로 올렸습니다.   ", Form1.image_selection.normal);

                }

            }
            else
            {
                show_popup_message("학년 행사를 클라우드에 올리는데 실패했습니다.   ", Form1.image_selection.error);
            }

            this.Cursor = Cursors.Default;


        }

        /// <summary>
        /// Asks for confirmation and may run the password check. It can back up the existing cloud
        /// file, then uploads upfile zipped as "smmd"+grade+"_"+username. It returns true only when
        /// that upload succeeds, and popups appear only if showmessage is true.
        /// </summary>
        public bool upload_year_sm_md_new(string upyear, string upfile, string webfilename, bool webbackup, bool showmessage)
        {
            bool sucsses = false;
            Form1 fmss = new Form1(3, true, "선생님의 행사자료를 " + upyear + "학년 공유방에 올리겠습니까?", "예", "아니오", "취소", Form1.poptext_aligion.left)
            {
                kju_margin_x = 20,
                kju_image_view = true,
                kju_image_size = new System.Drawing.Size(40, 40),
                kju_image = Form1.image_selection.help,
                kju_Parent_location = this.Location,
                kju_Parent_size = this.Size,
                kju_X_move = -10
            };
            DialogResult dss = fmss.ShowDialog();
            if (dss != DialogResult.Yes)
            {
                if (dss == DialogResult.No)
                {
                    return false;
                }
                else if (dss == DialogResult.Cancel)
                {
                    return false;
                }
            }
            fmss.Dispose();



            // The wait cursor is set only after confirmation, so the dialog's early returns have
            // no cursor to reset.
            this.Cursor = Cursors.WaitCursor;
            dravalio.web_hamsu.Form1 webfm = new dravalio.web_hamsu.Form1(1);

            if (IniControl.getIni(".\\sett.ini", "set", "upyear") == "1")
            {
                string sisu_pwtime = down_sisuhakwp(webfm);

                if (sisu_pwtime == "ヲ")
                {
                    //system error
                    show_popup_message("클라우드에 접속하는데 실패했습니다. 인터넷 연결을 확인 후 다시 시도해보세요.", Form1.image_selection.error);
                    this.Cursor = Cursors.Default;
                    return false;
                }
                else if (sisu_pwtime != "ロ" && sisu_pwtime != "")
                {
                    dravalio.schoolmaster.pw_sisuhak.Form1 fm = new dravalio.schoolmaster.pw_sisuhak.Form1(sisu_pwtime);
                    DialogResult dss2 = fm.ShowDialog();
                    if (dss2 != DialogResult.Yes)
                    {
                        this.Cursor = Cursors.Default;
                        return false;
                    }
                }
            }


            // username and g_server are filled from ini files on first use, so the upload name and
            // server path are never built from empty fields when the ini holds values.
            if (username == "")
            {
                username = IniControl.getIni(".\\usd.ini", "login", "aname");
            }
            if (g_server == "")
            {
                g_server = IniControl.getIni(".\\inis.ini", "server", "gong_gsisup");
            }

            // The backup suffix is the part after the first '_' of webfilename. Example:
            // "smmd3_abc" backs up with prefix "ysmmd_" and suffix "_abc". Names without '_' skip
            // the backup.
            if (webbackup)
            {
                if (webfilename != "")
                {
                    string backname = "";
                    string[] cs = webfilename.Split('_');
                    if (cs.Length >= 2)
                    {
                        backname = cs[1];
                        webfm.bakcup_cloudfile2(g_server + webfilename, g_server, "ysmmd_", "_" + backname);
                    }
                }
            }

            // Example: grade "2" and username "abc" give the server name "smmd2_abc".
            string upnae = "smmd" + upyear + "_" + username;

            if (webfm.up_one_file_zip(g_server, upfile, "0", upnae, "학년공부방에 행사일정을 올리는 중입니다.", "학년공부방에 행사일정을 성공적으로 올렸습니다."))
            {
                if (showmessage)
                {
                    show_popup_message("선생님의 행사자료를 학년 공유방에 올리는 데 성공했습니다.   ", Form1.image_selection.normal);
                }
                sucsses = true;

            }
            else
            {
                if (showmessage)
                {
                    show_popup_message("선생님의 자료를 학년 공유방에 올리는 데 실패했습니다.   ", Form1.image_selection.error);
                }
                sucsses = false;
            }

            this.Cursor = Cursors.Default;
            return sucsses;

        }
        /// <summary>
        /// Each webyearfiles_time entry is "fileヲtime", and the grade is the character at index 4.
        /// Example: "smmd3ヲT" gives grade "3", file "smmd3" and time "T". The three lists stay
        /// index-aligned because an entry is added to all three or to none.
        /// </summary>
        public bool suhap_years_hangsa_new(List<string> webyearfiles_time, string hakcurrifile_time, string todb_smmd, string todb_sisu, bool upload, bool webbackup, bool showmessage)
        {
            bool compleat_check = true;
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            List<string> my_yeat = new List<string>();
            List<string> my_webyeatfiles = new List<string>();
            List<string> my_webyeattimes = new List<string>();

            foreach (string ccf in webyearfiles_time)
            {
                if (ccf.Length >= 4)
                {

                    string[] gfs = ccf.Split('ヲ');
                    if (gfs.Length >= 2)
                    {
                        my_yeat.Add(ccf[4].ToString());
                        my_webyeatfiles.Add(gfs[0]);
                        my_webyeattimes.Add(gfs[1]);
                    }
                }
            }


            dravalio.web_hamsu.Form1 webfm = new dravalio.web_hamsu.Form1(1);
            if (g_server == "")
            {
                g_server = IniControl.getIni(".\\inis.ini", "server", "gong_gsisup");
            }
            if (Directory.Exists("bin") == false)
            {
                Directory.CreateDirectory("bin");
            }



            string webview_smmdtime = "";
            // hakcurrifile_time must be "nameヲtime"; fewer parts abort. A failed download, or no
            // sm_md.mdb in webdown afterwards, also returns false before any grade work starts.
            if (hakcurrifile_time != "")
            {
                string[] gg = hakcurrifile_time.Split('ヲ');
                if (gg.Length < 2)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    show_popup_message("학교교육과정자료명이 잘못 전달되었습니다.", Form1.image_selection.error);
                    return false;
                }
                webview_smmdtime = gg[1];
                if (webfm.down_one_file_fromweb(g_server, ".\\webdown\\", gg[0], "smmddown", true, "0"))
                {
                    if (File.Exists("webdown\\sm_md.mdb"))
                    {
                        File.Copy("webdown\\sm_md.mdb", todb_smmd, true);
                        // gsisup.mdb is copied only when a sisu target is given and the file is
                        // present; its absence is not an error.
                        if (todb_sisu != "")
                        {
                            if (File.Exists("webdown\\gsisup.mdb"))
                            {
                                File.Copy("webdown\\gsisup.mdb", todb_sisu, true);
                            }
                        }
                    }
                    else
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        show_popup_message("학교교육과정자료를 다운받는 데 실패했습니다.", Form1.image_selection.error);
                        return false;
                    }
                }
                else
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    show_popup_message("학교교육과정자료를 다운받는 데 실패했습니다.", Form1.image_selection.error);
                    return false;
                }
            }




            if (webview_smmdtime != "")
            {
                // The downloaded curriculum time is stored only when nothing will be uploaded; the
                // upload path later stores the server's new time instead.
                if (upload == false)
                {
                    IniControl.setIni(".\\usd.ini", "webupdown", "smmd", webview_smmdtime);
                }

            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            if (my_webyeatfiles != null)
            {
                if (my_webyeatfiles.Count > 0)
                {
                    // Grade files are saved under bin\ with the grade number as the local name,
                    // which is why the unzip reads "bin\"+grade and writes to "bin\d"+grade.
                    if (webfm.down_file_fromweb(g_server, "bin\\", my_webyeatfiles, my_yeat, false, "0") == false)
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        show_popup_message2("학년 공부방에 있는 학년 행사를 다운받는 데 실패했습니다.\r\n인터넷 연결을 확인하신 후에 다시 시도해 보세요.", Form1.image_selection.error);
                        return false;
                    }

                    kju_zip myzip = new kju_zip();


                    foreach (string ccf2 in my_yeat)
                    {
                        myzip.unzip_files("bin\\" + ccf2, "bin\\d" + ccf2);
                    }

                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    List<string> yearlsit1 = new List<string>();
                    List<string> yearlsit2 = new List<string>();
                    foreach (string ccf3 in my_yeat)
                    {
                        yearlsit1.Add("bin\\d" + ccf3 + "\\sm_md.mdb");
                        yearlsit2.Add("bin\\d" + ccf3 + "\\gsisup.mdb");
                    }

                    // Merges each grade's unpacked sm_md.mdb into todb_smmd; yearlsit1 holds the
                    // paths in the same order as my_yeat.
                    edit_year_hangsa_sm_md_new(my_yeatfile: my_yeat, my_yeatfilename: yearlsit1, todb_11: todb_smmd, is_myupfix: true, is_myfix_apply: false, danchuck_fix_joung: Form_haksa.danchuck_fix_joung.year_copy, isnomessage: true,onemessage_while_subjno0: true);

                    // This loop runs over my_yeat, which like my_webyeattimes holds only the
                    // entries that passed the length and split checks, so the two lists match
                    // one to one.
                    for (int ccf2 = 0; ccf2 < my_yeat.Count; ccf2++)
                    {
                        IniControl.setIni(".\\usd.ini", "webupdown", "smmd" + my_yeat[ccf2], my_webyeattimes[ccf2]);
                    }


                    if (todb_sisu != "")
                    {
                        // Grade sisu tables are copied without replacing gmemo, since applygmemo
                        // is false here.
                        suhap_yearsisu(my_yeat, yearlsit2, todb_sisu, false);
                    }
                }
            }


            //멀티 pc 관련
            IniControl.setIni(".\\setschool.ini", "school", "gydbchanged", "1");
            IniControl.setIni(".\\setschool.ini", "school", "gydbchanged2", "1");
            IniControl.setIni(".\\tempset.ini", "set", "timem", "행사설정 작업 후");

            // Optionally backs up the server "smmd" with prefix "bsmmd_", then zips the non-empty
            // targets up as "smmd". After success the server time is stored unless it reads "#0"
            // or "ロ". A failed time read is swallowed, so it cannot turn the result into failure.
            if (upload)
            {
                if (webbackup)
                {
                    webfm.bakcup_cloudfile2(g_server + "smmd", g_server, "bsmmd_", "");
                }
                List<string> upfile = new List<string>();
                if (todb_smmd != "")
                {
                    upfile.Add(todb_smmd);
                }
                if (todb_sisu != "")
                {
                    upfile.Add(todb_sisu);
                }
                List<string> webname2 = new List<string>();
                webname2.Add("smmd");

                if (webfm.up_file_zip(g_server, upfile, "0", webname2, true, "자료를 올리고 있습니다.", "자료를 성공적으로 올렸습니다."))
                {
                    try
                    {
                        string webtime_last = webfm.read_file_time_only_num(g_server + "smmd");
                        if (webtime_last != "#0" && webtime_last != "ロ")
                        {
                            IniControl.setIni(".\\usd.ini", "webupdown", "smmd", webtime_last);
                        }
                    }
                    catch
                    { }

                    if (showmessage)
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        show_popup_message("해당 학년의 행사를 수합하여 클라우드에 성공적으로 업데이트했습니다.", Form1.image_selection.normal);
                    }
                    compleat_check = true;
                }
                else
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    show_popup_message("해당 학년의 행사를 수합하여 클라우드에 올리는데 실패했습니다.", Form1.image_selection.error);
                    compleat_check = false;
                }
            }
            else
            {
                if (showmessage)
                {
                    // Three outcomes: no curriculum was downloaded (grades applied only), only the
                    // curriculum came down, or both the curriculum and grade files came down.
                    if (webview_smmdtime == "")
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        show_popup_message("해당 학년의 행사를 성공적으로 반영하였습니다.", Form1.image_selection.normal);
                        compleat_check = true;
                    }
                    else
                    {
                        if (my_webyeatfiles == null || my_webyeatfiles.Count == 0)
                        {
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                            show_popup_message("학교 교육과정 자료를 성공적으로 내려받았습니다.", Form1.image_selection.normal);
                        }
                        else
                        {
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                            show_popup_message("학교교육과정과 학년의 교육과정을 성공적으로 내려받았습니다.", Form1.image_selection.normal);
                        }
                        compleat_check = true;
                    }

                }
            }


            webfm.Dispose();

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            return compleat_check;
        }
        /// <summary>
        /// Returns false when Class1.reg_user_not is true, when there is no internet, or when the
        /// grade download fails. It gathers grades 1–6 (server names smmd1…smmd6) into bin2, merges
        /// those whose databases could be unpacked into bin2\sm_md.mdb, and with apply_mydb copies
        /// the result to the gg folder and bin.
        /// </summary>
        public bool suhap_years_hangsa_new_gg(bool upload, bool apply_mydb)
        {
            if (Class1.reg_user_not())
            {
                return false;
            }
            if (!Class1.IsConnectedToInternet())
            {
                return false;
            }
            bool compleat_check = true;
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            List<string> my_yeat = new List<string>();
            List<string> my_yeatfile = new List<string>();
            for (int jfor = 1; jfor < 7; jfor++)
            {
                my_yeat.Add(jfor.ToString());
                my_yeatfile.Add("smmd" + jfor.ToString());
            }

            dravalio.web_hamsu.Form1 webfm = new dravalio.web_hamsu.Form1(1);
            if (g_server == "")
            {
                g_server = IniControl.getIni(".\\inis.ini", "server", "gong_gsisup");
            }
            if (Directory.Exists("bin2") == false)
            {
                Directory.CreateDirectory("bin2");
            }

            bool webdown_bool = false;
            string todb_smmd = "bin2\\sm_md.mdb";
            if (Directory.Exists("bin2") == false)
            {
                Directory.CreateDirectory("bin2");
            }
            // The folder for the user's own grade is created ahead of time, so the copy of the
            // local database at 810 has a destination even when that grade's archive is missing.
            if (Directory.Exists("bin2\\d" + ayear) == false)
            {
                Directory.CreateDirectory("bin2\\d" + ayear);
            }

            if (webfm.down_one_file_fromweb(g_server, ".\\webdown\\", "smmd", "smmddown", true, "0"))
            {
                if (File.Exists("webdown\\sm_md.mdb"))
                {
                    File.Copy("webdown\\sm_md.mdb", todb_smmd, true);
                }
            }
            if (webdown_bool == false)
            {
                File.Copy("sm_md.mdb", todb_smmd, true);

            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // Unlike suhap_years_hangsa_new, a failed download returns without a popup.
            if (webfm.down_file_fromweb(g_server, "bin2\\", my_yeatfile, my_yeat, false, "0") == false)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                return false;
            }

            kju_zip myzip = new kju_zip();
            foreach (string ccf2 in my_yeat)
            {
                // Unzip errors are ignored per grade, so one bad archive only drops that grade;
                // the existence check at 820 then leaves it out of the merge.
                try
                {
                    string ff = "bin2\\" + ccf2;
                    if (File.Exists(ff))
                    {
                        myzip.unzip_files(ff, "bin2\\d" + ccf2);
                    }
                }
                catch
                {
                }
            }

            if (apply_mydb)
            {
                // ayear is filled from usd.ini when empty; the value "0" skips replacing a grade
                // with the local database.
                if (ayear == "")
                {
                    ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
                }

                if (ayear != "0")
                {
                    File.Copy("sm_md.mdb", "bin2\\d" + ayear + "\\sm_md.mdb", true);
                }
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            List<string> yearlsit1 = new List<string>();
            List<string> yearlsit1name = new List<string>();
            List<string> yearlsit2 = new List<string>();
            // Only grades with an extracted sm_md.mdb are merged. yearlsit1 (grade numbers) and
            // yearlsit1name (paths) are appended together, so they stay index-aligned.
            foreach (string ccf3 in my_yeat)
            {
                if (File.Exists("bin2\\d" + ccf3 + "\\sm_md.mdb"))
                {
                    yearlsit1.Add(ccf3);
                    yearlsit1name.Add("bin2\\d" + ccf3 + "\\sm_md.mdb");
                }
            }
            edit_year_hangsa_sm_md_new(my_yeatfile: yearlsit1, my_yeatfilename: yearlsit1name, todb_11: todb_smmd, is_myupfix: false, is_myfix_apply: false,
                danchuck_fix_joung: Form_haksa.danchuck_fix_joung.year_copy, isnomessage: true, onemessage_while_subjno0: true);


            if (upload && webdown_bool)
            {
                List<string> upfile = new List<string>();
                if (todb_smmd != "")
                {
                    upfile.Add(todb_smmd);
                }
                // gg defaults to "gg\"+jiyuk+"_"+ahak from usd.ini. The upload goes to the server
                // name "gg", and its time is written to gg.ini inside that folder.
                if (gg == "")
                {
                    gg = "gg\\" + IniControl.getIni(".\\usd.ini", "login", "jiyuk") + "_" + IniControl.getIni(".\\usd.ini", "login", "ahak");
                }
                List<string> webname2 = new List<string>();
                webname2.Add("gg");

                if (webfm.up_file_zip(g_server, upfile, "0", webname2, true, "자료를 올리고 있습니다.", "자료를 성공적으로 올렸습니다."))
                {
                    try
                    {
                        string webtime_last = webfm.read_file_time_only_num(g_server + "gg");
                        if (webtime_last != "#0" && webtime_last != "ロ")
                        {
                            IniControl.setIni(".\\" + gg + "\\gg.ini", "time", "uptime", webtime_last);
                        }
                    }
                    catch
                    {
                    }
                    compleat_check = true;
                }
                else
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    compleat_check = true;
                }
            }
            else
            {
                compleat_check = true;
            }
            webfm.Dispose();

            // The merged result is copied out whenever apply_mydb is set, whether or not an upload
            // took place.
            if (apply_mydb)
            {
                File.Copy(todb_smmd, gg + "\\sm_md.mdb", true);
                File.Copy(todb_smmd, "bin\\sm_md.mdb", true);
            }




            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            return compleat_check;
        }

        /// <summary>
        /// Defaults applygmemo to true, so the gmemo table is replaced too.
        /// </summary>
        public bool suhap_yearsisu(string yearlist, string fromdb_sisu, string todb_sisu)
        {
            return suhap_yearsisu(yearlist, fromdb_sisu, todb_sisu, true);
        }
        /// <summary>
        /// Wraps one grade and one source path into one-element lists for the list-based overload.
        /// </summary>
        public bool suhap_yearsisu(string yearlist, string fromdb_sisu, string todb_sisu, bool applygmemo)
        {
            List<string> temp = new List<string>();
            temp.Add(yearlist); List<string> temp2 = new List<string>();
            temp2.Add(fromdb_sisu);
            return suhap_yearsisu(temp, temp2, todb_sisu, applygmemo);
        }
        public bool suhap_yearsisu(List<string> yearlist, List<string> fromdb_sisu, string todb_sisu)
        {
            return suhap_yearsisu(yearlist, fromdb_sisu, todb_sisu, true);
        }
        /// <summary>
        /// Opens the target Access database over Jet. For each grade whose source file exists, it
        /// drops and re-imports that grade's tables from the source through SELECT INTO … IN, then
        /// restores their primary keys. yearlist and fromdb_sisu are matched by index. Each drop
        /// expects the table to exist in the target, and any database error propagates to the
        /// caller.
        /// </summary>
        public bool suhap_yearsisu(List<string> yearlist, List<string> fromdb_sisu, string todb_sisu, bool applygmemo)
        {
            OleDbConnection aConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + todb_sisu);
            aConnection.Open();
            OleDbCommand aCmd;
            for (int at = 0; at < yearlist.Count; at++)
            {
                if (File.Exists(fromdb_sisu[at]))
                {
                    // The path sits inside a single-quoted IN clause, so quotes are doubled.
                    // Example: "d\o'x.mdb" becomes "d\o''x.mdb".
                    string fromdb = fromdb_sisu[at].Replace("'", "''");
                    string my_classnum = yearlist[at];
                    string mg = "gsisup" + my_classnum;
                    string mg2 = "changche_d" + my_classnum;
                    // SELECT INTO creates its target table, so the old tables are dropped first;
                    // grade "3" affects gsisup3 and changche_d3.
                    aCmd = new OleDbCommand("drop table " + mg, aConnection); aCmd.ExecuteNonQuery();
                    aCmd = new OleDbCommand("drop table " + mg2, aConnection); aCmd.ExecuteNonQuery();
                    if (applygmemo)
                    {
                        aCmd = new OleDbCommand("drop table " + "gmemo", aConnection); aCmd.ExecuteNonQuery();
                    }

                    aCmd = new OleDbCommand("select * into " + mg + " from " + mg + " in '" + fromdb + "'", aConnection); aCmd.ExecuteNonQuery();
                    aCmd = new OleDbCommand("select * into " + mg2 + " from " + mg2 + " in '" + fromdb + "'", aConnection); aCmd.ExecuteNonQuery();

                    // The copy brings rows but no primary key, so a key is added on gnum;
                    // changche_y and hakja get keys on sno2 and sno below.
                    aCmd = new OleDbCommand("alter table " + mg + " add primary key(gnum)", aConnection); aCmd.ExecuteNonQuery();

                    if (applygmemo)
                    {
                        aCmd = new OleDbCommand("select * into " + "gmemo" + " from " + "gmemo" + " in '" + fromdb + "'", aConnection); aCmd.ExecuteNonQuery();
                    }


                    string mg3 = "changche_y" + my_classnum;
                    aCmd = new OleDbCommand("drop table " + mg3, aConnection); aCmd.ExecuteNonQuery();
                    aCmd = new OleDbCommand("select * into " + mg3 + " from " + mg3 + " in '" + fromdb + "'", aConnection); aCmd.ExecuteNonQuery();
                    aCmd = new OleDbCommand("alter table " + mg3 + " add primary key(sno2)", aConnection); aCmd.ExecuteNonQuery();

                    string mg5 = "hakja" + my_classnum;
                    aCmd = new OleDbCommand("drop table " + mg5, aConnection); aCmd.ExecuteNonQuery();
                    aCmd = new OleDbCommand("select * into " + mg5 + " from " + mg5 + " in '" + fromdb + "'", aConnection); aCmd.ExecuteNonQuery();
                    aCmd = new OleDbCommand("alter table " + mg5 + " add primary key(sno)", aConnection); aCmd.ExecuteNonQuery();
                }
            }
            // After every grade, check_youngyuk_sisu runs on the still-open connection before it
            // is closed; the method then returns true.
            dravalio.schoolmaster.gsisumain.Form1 fm = new dravalio.schoolmaster.gsisumain.Form1(1, Location, Size);
            fm.check_youngyuk_sisu(aConnection);
            fm.Dispose();

            aConnection.Close();
            return true;
        }
    }



}
