/*
 * Calls PHP scripts on the school, data and main servers through get_php, get_php_encoding and
 * get_php_post. The scripts list folders, read file times and text, check whether files exist,
 * create class folders, upload files, and edit or delete files. Most methods build the URL from a
 * server root, a script name and paths from shared fields such as dir, dir2 to dir6, banname and
 * ayear, URL-encoded with Encoding.Default. Results go back into shared state: webfile_time for
 * lists, filetext for text, rr for success, and DialogResult or Close for the hosting dialog, so
 * callers set the input fields first and read these afterwards. Most readers treat a reply
 * containing "ロ" as failure, and list replies are split on "ヲ" or "レ".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net;

using System.Web;

namespace dravalio.web_hamsu_ss
{
    /// <summary>
    /// 폴더 파일리스트 및 파일시간 구해오기
    /// </summary>
    public sealed partial class popup_load_filenamelist_from_web : Form
    {
        /// <summary>
        /// 파일목록　읽어오기 업로드할 폴더 전체 파일목록 읽어오기
        /// </summary>
        private void load_filelist_fromweb()
        {
            // The script name and encoded folder are appended to this root with no separator, so
            // the root must already end with a slash for the URL to be valid.
            string url = get_hak_server_url();
            string prog = @"dir_file.php?ddir=./";
            // UrlEncode with Encoding.Default turns non-ASCII characters in the folder name into
            // escaped bytes of the system code page, not UTF-8.
            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string a2 = get_php(url + prog + a1).Trim();
            // If the reply contains "ロ", webfile_time is left as it was and the dialog still
            // closes with OK, so the caller cannot tell failure from success by DialogResult
            // alone.
            if (!a2.Contains("ロ"))
            {
                webfile_time.Clear();
                // Entries end with a trailing "ヲ"; trimming it first keeps Split from adding an
                // empty last entry. Example: "a.txtヲb.txtヲ" gives two entries, a.txt and b.txt. An
                // empty reply still yields one empty entry.
                string[] bb = a2.TrimEnd('ヲ').Split('ヲ');
                for (int a3 = 0; a3 < bb.Length; a3++)
                {
                    webfile_time.Add(bb[a3]);
                }
                // Sort uses the default culture-sensitive string comparison on the whole entry, so
                // the order depends on how the server formats each entry.
                webfile_time.Sort();
            }
            // When the form is shown with ShowDialog, setting DialogResult closes it and returns
            // this value to the caller.
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 파일목록　읽어오기_폼없음　 업로드할 폴더 전체 파일목록 읽어오기
        /// </summary>
        public void load_filelist_fromweb_noform()
        {
            string url = get_hak_server_url();
            string prog = @"dir_file.php?ddir=./";
            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string a2 = get_php(url + prog + a1).Trim();
            // Same request and parsing as load_filelist_fromweb, but no DialogResult is set, so
            // the form need not be shown. On failure "ロ" is appended to whatever webfile_time
            // already holds, because the list is cleared only on success.
            if (!a2.Contains("ロ"))
            {
                webfile_time.Clear();
                string[] bb = a2.TrimEnd('ヲ').Split('ヲ');
                for (int a3 = 0; a3 < bb.Length; a3++)
                {
                    webfile_time.Add(bb[a3]);
                }
                webfile_time.Sort();
            }
            else { webfile_time.Add("ロ"); }
        }
        /// <summary>
        /// 파일명　시간　읽어오기　파일명 파일시간순으로 　
        /// </summary>
        public void load_filename_nowtime_from_web_do()
        {
            string url = get_hak_server_url();
            // This reply carries a leading part, one "レ", and then the "ヲ"-separated list.
            string prog = @"dir_file_nowtime.php?ddir=./";
            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string a2 = get_php(url + prog + a1).Trim();

            // The outer failure branch does not clear webfile_time, so "ロ" is appended to the
            // earlier contents. The inner branch runs after Clear and leaves only "ロ".
            if (!a2.Contains("ロ"))
            {
                webfile_time.Clear();
                // Exactly one "レ" is required. Example: "HEADレxヲyヲ" splits into HEAD and "xヲyヲ". x
                // and y are sorted, then HEAD is inserted at index 0, so sorting never moves it.
                // Zero or several "レ" make the length differ from 2.
                string[] bb = a2.Split('レ');
                if (bb.Length == 2)
                {
                    string[] cc = bb[1].TrimEnd('ヲ').Split('ヲ');
                    for (int a3 = 0; a3 < cc.Length; a3++)
                    {
                        webfile_time.Add(cc[a3]);
                    }
                    webfile_time.Sort();
                    webfile_time.Insert(0, bb[0]);
                }
                else { webfile_time.Add("ロ"); }
            }
            else { webfile_time.Add("ロ"); }
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 파일목록　읽어오기 업로드할 폴더 전체 파일목록 읽어오기
        /// </summary>
        public void load_filelist_fromdata()
        {
            // Same listing as load_filelist_fromweb_noform, but against the data server root, and
            // it sets DialogResult OK on both outcomes.
            string url = get_data_server_url_direct();
            string prog = @"dir_file.php?ddir=./";
            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string a2 = get_php(url + prog + a1).Trim();
            if (!a2.Contains("ロ"))
            {
                webfile_time.Clear();
                string[] bb = a2.TrimEnd('ヲ').Split('ヲ');
                for (int a3 = 0; a3 < bb.Length; a3++)
                {
                    webfile_time.Add(bb[a3]);
                }
                webfile_time.Sort();
            }
            else { webfile_time.Add("ロ"); }
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 시간　읽어오기 업로드할 폴더 전체 파일목록 읽어오기　
        /// </summary>
        private void load_file_time_fromweb()
        {
            string url = get_hak_server_url();
            // Time lists use "レ" as the entry separator instead of the "ヲ" used by name lists.
            string prog = @"dir_file_time.php?ddir=./";
            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string a2 = get_php(url + prog + a1).Trim();

            if (!a2.Contains("ロ"))
            {
                webfile_time.Clear();
                string[] bb = a2.TrimEnd('レ').Split('レ');
                for (int a3 = 0; a3 < bb.Length; a3++)
                {
                    // Replace converts every "am" and "pm" in the entry to 오전 and 오후, including
                    // letters inside a file name. This happens before sorting, so the order is
                    // based on the converted text.
                    webfile_time.Add(bb[a3].Replace("am", "오전").Replace("pm", "오후"));
                }
                webfile_time.Sort();
            }
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 시간　읽어오기 업로드할 폴더 전체 파일목록 읽어오기　
        /// </summary>
        public void load_file_time_fromweb_noform()
        {
            // Same request and conversion as load_file_time_fromweb, without DialogResult. On
            // failure "ロ" is appended to the uncleared list.
            string url = get_hak_server_url();
            string prog = @"dir_file_time.php?ddir=./";
            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string a2 = get_php(url + prog + a1).Trim();

            if (!a2.Contains("ロ"))
            {
                webfile_time.Clear();
                string[] bb = a2.TrimEnd('レ').Split('レ');
                for (int a3 = 0; a3 < bb.Length; a3++)
                {
                    webfile_time.Add(bb[a3].Replace("am", "오전").Replace("pm", "오후"));
                }
                webfile_time.Sort();
            }
            else { webfile_time.Add("ロ"); }
        }

        /// <summary>
        /// 파일시간읽기 최종
        /// </summary>
        public void load_file_time_fromweb3()
        {
            string url = get_hak_server_url();
            // Parses like load_file_time_fromweb_noform but keeps entries without the am/pm
            // conversion, and ends by calling Close rather than setting DialogResult.
            string prog = @"dir_file_time3.php?ddir=./";
            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string a2 = get_php(url + prog + a1).Trim();

            if (!a2.Contains("ロ"))
            {
                webfile_time.Clear();
                string[] bb = a2.TrimEnd('レ').Split('レ');
                for (int a3 = 0; a3 < bb.Length; a3++)
                {
                    webfile_time.Add(bb[a3]);
                }
                webfile_time.Sort();
            }
            else { webfile_time.Add("ロ"); }
            Close();
        }

        /// <summary>
        /// 파일시간읽기 동적바 등
        /// </summary>
        public void load_file_time_fromweb3_two()
        {
            string url = get_hak_server_url();
            string prog = @"dir2_file_time3.php?ddir1=./";
            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string a2 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            // dir and dir2 go as ddir1 and ddir2 in one request, and the reply is decoded with
            // Encoding.Default. The result is a single sorted list built from that one reply.
            string a3 = get_php_encoding(url + prog + a1 + "&ddir2=" + a2, Encoding.Default).Trim();

            if (!a3.Contains("ロ"))
            {
                webfile_time.Clear();
                string[] bb = a3.TrimEnd('レ').Split('レ');
                for (int a4 = 0; a4 < bb.Length; a4++)
                {
                    webfile_time.Add(bb[a4]);
                }
                webfile_time.Sort();
            }
            else { webfile_time.Add("ロ"); }
            Close();
        }
        /// <summary>
        /// 폴더목록　읽어오기 업로드할 폴더 전체 파일목록 읽어오기
        /// </summary>
        private void load_dir_fromweb()
        {
            string url = get_hak_server_url();
            string prog = @"dir_dir.php?ddir=./";
            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            // This reply is not trimmed before parsing. Whitespace after the last "ヲ" stops
            // TrimEnd from removing it and remains in the final entry.
            string a2 = get_php(url + prog + a1);
            if (!a2.Contains("ロ"))
            {
                webfile_time.Clear();
                string[] bb = a2.TrimEnd('ヲ').Split('ヲ');
                for (int a3 = 0; a3 < bb.Length; a3++)
                {
                    webfile_time.Add(bb[a3]);
                }
                webfile_time.Sort();
            }
            DialogResult = DialogResult.OK;
        }
        /// <summary>
		/// 반 및 파일 만들고 업로드　학교연도 폴더에 반폴더 작성
        /// </summary>
        private void make_bandir_and_upfile()
        {
            string url = get_hak_server_url();
            // ayear goes into the query as is, while only banname is URL-encoded.
            string prog = @"makedir_ban.php?d1=" + ayear + "&d2=";
            string a3 = HttpUtility.UrlEncode(banname, Encoding.Default);
            // Success requires the trimmed reply to be exactly "1". rr and DialogResult mirror the
            // outcome: true with OK, or false with No.
            if ((get_php(url + prog + a3).Trim()) == "1")
            {
                rr = true;
                DialogResult = DialogResult.OK;
            }
            else { rr = false; DialogResult = DialogResult.No; }
        }
        /// <summary>
		/// 준담 반 및 파일 만들고 업로드　학교연도 폴더에 반폴더 작성
        /// </summary>
        private void make_jundam_bandir_and_upfile()
        {
            try
            {
                string url = get_hak_server_url();
                string prog = @"makedir_jundamban.php?d1=";
                string a3 = HttpUtility.UrlEncode(banname, Encoding.Default);
                // Only an untrimmed reply of exactly "0" counts as refusal and returns with No.
                // Any other reply, including an error text, goes on to the upload step.
                if ((get_php(url + prog + a3)) == "0")
                {
                    DialogResult = DialogResult.No;
                    return;
                }
                else
                {
                    WebClient wc = new WebClient();
                    // UploadFile sends each local file by a relative name, resolved against the
                    // process's current directory.
                    wc.Headers.Add("Content-Type", "binary/octet-stream");
                    prog = @"upload_file.php?uupdir=./jundam/ban/";
                    // The upload target is the encoded class name under jundam/ban/, followed by a
                    // trailing slash.
                    Uri uri = new Uri(url + prog + a3 + "/");
                    try
                    {
                        // rr becomes true only after both uploads return. If the first throws, the
                        // second is skipped, and rr keeps the value it had before this call,
                        // because this method never sets it to false.
                        wc.UploadFile(uri, "POST", "smm.ini");
                        wc.UploadFile(uri, "POST", "sm_md.mdb");
                        rr = true;
                    }
                    catch
                    {
                    }
                    finally
                    {
                        wc.Dispose();
                    }
                }
            }
            catch
            { }
            // Reached on every path except the "0" refusal, so OK here does not mean the uploads
            // succeeded; callers must check rr.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
		/// 파일삭제하기
        /// </summary>
        public void delete_files()
        {
            // Deletes each name in webfile_time from the folder in dir with one request per file.
            // It stops at the first reply other than "1", so files handled before that stay
            // deleted. An empty list sends nothing and reports success.
            string url = get_hak_server_url();
            string prog = @"del_file.php?ddir=./";
            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            for (int i = 0; i < webfile_time.Count; i++)
            {
                string a2 = HttpUtility.UrlEncode(webfile_time[i], Encoding.Default);
                // The reply is compared untrimmed, so it must be exactly "1" with no surrounding
                // whitespace.
                if ((get_php(url + prog + a1 + "/" + a2)) != "1")
                {
                    rr = false;
                    DialogResult = DialogResult.No;
                    return;
                }
            }
            rr = true;
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 파일삭제하기　자료실
        /// </summary>
        public void delete_files_data()
        {
            // Same loop as delete_files, against the data server root.
            string url = get_data_server_url_direct();
            string prog = @"del_file.php?ddir=./";
            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            for (int i = 0; i < webfile_time.Count; i++)
            {
                string a2 = HttpUtility.UrlEncode(webfile_time[i], Encoding.Default);
                if ((get_php(url + prog + a1 + "/" + a2)) != "1")
                {
                    rr = false;
                    DialogResult = DialogResult.No;
                    return;
                }
            }
            rr = true;
            DialogResult = DialogResult.OK;
        }
        /// <summary>
		/// 파일삭제하기　지정위치파일 전체삭제
        /// </summary>
        public void delete_files2()
        {
            string url = get_hak_server_url();
            string prog = @"del_file.php?ddir=./";
            // dir_list and webfile_time are read in parallel: entry i of each forms one
            // folder/name path. dir_list needs at least as many entries as webfile_time, or
            // indexing throws.
            for (int i = 0; i < webfile_time.Count; i++)
            {
                string a1 = HttpUtility.UrlEncode(dir_list[i], Encoding.Default);
                string a2 = HttpUtility.UrlEncode(webfile_time[i], Encoding.Default);
                if ((get_php(url + prog + a1 + "/" + a2)) != "1")
                {
                    rr = false;
                    DialogResult = DialogResult.No;
                    return;
                }
            }
            rr = true;
            DialogResult = DialogResult.OK;
        }
        /// <summary>
		/// 파일삭제하기　지정위치파일 전체삭제　자료실
        /// </summary>
        public void delete_files2_data()
        {
            // Same as delete_files2, against the data server root.
            string url = url = get_data_server_url_direct();
            string prog = @"del_file.php?ddir=./";
            for (int i = 0; i < webfile_time.Count; i++)
            {
                string a1 = HttpUtility.UrlEncode(dir_list[i], Encoding.Default);
                string a2 = HttpUtility.UrlEncode(webfile_time[i], Encoding.Default);
                if ((get_php(url + prog + a1 + "/" + a2)) != "1")
                {
                    rr = false;
                    DialogResult = DialogResult.No;
                    return;
                }
            }
            rr = true;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 공지　파일시간목록　읽기
        /// </summary>
        private void load_gong_files_time()
        {
            // Three requests fill gong1, gong2 and gong3 in order: the school folder, the folder
            // for ayear, and the class folder for ayear and banname. None of these lists is
            // cleared first, so repeated calls append.
            string url = get_hak_server_url();
            string prog = @"dir_file_time2.php?ddir=./";

            // These two folder paths are sent without URL encoding; only the class name later is
            // encoded.
            string a1 = @"data/hakgo/";
            string a2 = get_php(url + prog + a1);
            if (!a2.Contains("ロ"))
            {
                string[] bb = a2.TrimEnd('レ').Split('レ');
                for (int a3 = 0; a3 < bb.Length; a3++)
                {
                    gong1.Add(bb[a3].Replace("am", "오전").Replace("pm", "오후"));
                }
                gong1.Sort();
            }
            else { DialogResult = DialogResult.No; return; }

            // Reached only if the first request succeeded. Any failure returns with No, which
            // leaves the lists filled so far and gong_file_timelist unassigned.
            a1 = @"data/year/" + ayear + "/";
            a2 = get_php(url + prog + a1);
            if (!a2.Contains("ロ"))
            {
                string[] bb = a2.TrimEnd('レ').Split('レ');
                for (int a3 = 0; a3 < bb.Length; a3++)
                {
                    gong2.Add(bb[a3].Replace("am", "오전").Replace("pm", "오후"));
                }
                gong2.Sort();
            }
            else { DialogResult = DialogResult.No; return; }

            // The class folder uses a different script, dir_time_file2.php, with the encoded class
            // name and a trailing slash.
            prog = @"dir_time_file2.php?ddir=./";
            a1 = "ban/" + ayear + "/";
            string a3b = HttpUtility.UrlEncode(banname, Encoding.Default);
            a2 = get_php(url + prog + a1 + a3b + "/");
            if (!a2.Contains("ロ"))
            {
                string[] bb = a2.TrimEnd('レ').Split('レ');
                for (int a3 = 0; a3 < bb.Length; a3++)
                {
                    gong3.Add(bb[a3].Replace("am", "오전").Replace("pm", "오후"));
                }
                gong3.Sort();
            }
            else { DialogResult = DialogResult.No; return; }

            // The array holds references to the same three list objects, so later changes to gong1
            // to gong3 show through gong_file_timelist.
            gong_file_timelist = new List<string>[] { gong1, gong2, gong3 };

            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 웹텍스트　읽어오기　cur2-1.gng 등-파일경로 폼에서 사용
        /// </summary>
        public string read_web_textfile(string dir_fromschool, Encoding enc)
        {
            // rtext starts as the failure marker, and the catch returns it too. Any exception,
            // from the network, the URL or decoding, yields "ロ" instead of propagating.
            string rtext = "ロ";
            try
            {
                string url = get_hak_server_url();
                // The caller's path is appended without URL encoding, unlike the PHP-based
                // readers.
                string prog = dir_fromschool;
                string urlprog = url + prog;

                using (WebClient wc = new WebClient())
                {
                    // The nested using blocks dispose the reader, stream and client in that order,
                    // even if ReadToEnd throws.
                    using (Stream st = wc.OpenRead(urlprog))
                    {
                        using (StreamReader sr = new StreamReader(st, enc))
                        {
                            // The caller's encoding decodes the whole response body into one
                            // string.
                            rtext = sr.ReadToEnd();
                        }
                    }
                }
            }
            catch
            {
                return "ロ";
            }
            return rtext;
        }

        /// <summary>
        /// 웹텍스트　읽어오기　cur2-1.gng 등-파일경로 폼에서 사용
        /// </summary>
        private void read_web_textfile_withform()
        {
            // These are declared outside try so that finally can dispose whatever was created
            // before a failure.
            WebClient wc = null;
            Stream st = null;
            StreamReader sr = null;
            try
            {
                string url = get_hak_server_url();
                // Reads the path in dir, decodes it with the shared encoding field, and stores the
                // text in filetext, or "ロ" on any exception.
                string prog = dir;
                string urlprog = url + prog;

                wc = new WebClient();
                st = wc.OpenRead(urlprog);
                sr = new StreamReader(st, encoding);
                filetext = sr.ReadToEnd();
            }
            catch
            { filetext = "ロ"; }
            finally
            {
                if (sr != null) sr.Dispose();
                if (st != null) st.Dispose();
                if (wc != null) wc.Dispose();
                // DialogResult is set in finally, so the dialog closes with OK on both success and
                // failure; filetext tells the two apart.
                DialogResult = DialogResult.OK;
            }
        }
        /// <summary>
        /// 웹텍스트(업데이트시간 시간) 읽어오기　업데이트서버들에서
        /// </summary>
        private void read_web_updateinfo_withform()
        {
            WebClient wc = null;
            Stream st = null;
            StreamReader sr = null;
            try
            {
                // Reads up.t from up to three main servers in order. Each attempt sits in the
                // previous one's catch, so the first read that completes without an exception
                // wins.
                string urlprog = get_main_server_url1() + "up.t";
                wc = new WebClient();
                st = wc.OpenRead(urlprog);
                sr = new StreamReader(st, encoding);
                filetext = sr.ReadToEnd();
            }
            catch
            {
                try
                {
                    string urlprog = get_main_server_url2() + "up.t";
                    wc = new WebClient();
                    st = wc.OpenRead(urlprog);
                    sr = new StreamReader(st, encoding);
                    filetext = sr.ReadToEnd();
                }
                catch
                {
                    try
                    {
                        // Reached only after both earlier servers threw. If this one also fails,
                        // filetext becomes "ロ".
                        string urlprog = get_main_server_url3() + "up.t";
                        wc = new WebClient();
                        st = wc.OpenRead(urlprog);
                        sr = new StreamReader(st, encoding);
                        filetext = sr.ReadToEnd();
                    }
                    catch { filetext = "ロ"; }
                }
            }
            finally
            {
                if (sr != null) sr.Dispose();
                if (st != null) st.Dispose();
                if (wc != null) wc.Dispose();
                DialogResult = DialogResult.OK;
            }
        }
        /// <summary>
        /// 웹텍스트(업데이트시간 시간) 읽어오기　업데이트서버들에서
        /// </summary>
        public void read_web_updateinfo_php_do()
        {
            try
            {
                //메인서버
                string url = get_main_server_url1();
                string prog = @"read_update_info.php"; //업데이트시간
                // Same three-server order, but through read_update_info.php with the reply decoded
                // as UTF-8.
                string a1 = get_php_encoding(url + prog, Encoding.UTF8).Trim();

                // A reply is accepted only when its trimmed length is 1 to 9 characters. Example:
                // 9 characters are kept, while 10 or an empty reply throw and fall through to the
                // next server.
                if (a1.Length < 10 && a1.Length > 0) filetext = a1;
                else throw new Exception();
                DialogResult = DialogResult.OK;
                return;
            }
            catch
            {
                try
                {
                    //메인서버
                    string url = get_main_server_url2();
                    string prog = @"read_update_info.php"; //업데이트시간
                    string a1 = get_php_encoding(url + prog, Encoding.UTF8).Trim();

                    if (a1.Length < 10 && a1.Length > 0) filetext = a1;
                    else throw new Exception();
                    DialogResult = DialogResult.OK;
                    return;
                }
                catch
                {
                    //메인서버
                    string url = get_main_server_url3();
                    string prog = @"read_update_info.php"; //업데이트시간
                    // The third attempt is not inside a try, so an exception from this server
                    // propagates to the caller. An unacceptable reply instead sets filetext to
                    // "ロ".
                    string a1 = get_php_encoding(url + prog, Encoding.UTF8).Trim();

                    if (a1.Length < 10 && a1.Length > 0) filetext = a1;
                    else filetext = "ロ";
                    DialogResult = DialogResult.OK;
                    return;
                }
            }
        }

        /// <summary>
        /// 웹텍스트　편집하기　curlist.gng
        /// </summary>
        public void edit_web_textfile()
        {
            string url = get_hak_server_url();

            string prog = @"edit_file.php";

            // The path is URL-encoded and prefixed with "./" before being posted as ffile. banname
            // is posted as nae and passed to get_php_post unchanged.
            string a1 = @"./" + HttpUtility.UrlEncode(dir, Encoding.Default);
            string a2 = banname;
            string a3 = get_php_post(url + prog, "ffile", a1, "nae", a2).Trim();
            // Only a trimmed reply of "1" counts as success; anything else sets rr false and
            // DialogResult No.
            if (a3 != "1")
            {
                rr = false;
                DialogResult = DialogResult.No;
                return;
            }
            rr = true;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 웹텍스트　편집하기　cur2-1.gng등
        /// </summary>
        public void edit_web_textfile2()
        {
            string url = get_hak_server_url();

            string prog = @"edit_file2.php";

            string a1 = @"./" + HttpUtility.UrlEncode(dir, Encoding.Default);
            string a2 = dir2;
            string a3 = @"./" + HttpUtility.UrlEncode(dir3, Encoding.Default);
            string a4 = dir4;
            // Two files are written in one post, ffile with nae and ffile2 with nae2.
            string a5 = get_php_post(url + prog, "ffile", a1, "nae", a2, "ffile2", a3, "nae2", a4).Trim();
            // Success requires the trimmed reply to be exactly "11".
            if (a5 != "11")
            {
                rr = false;
                DialogResult = DialogResult.No;
                return;
            }
            rr = true;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 웹텍스트　편집하기　curlist.gng
        /// </summary>
        public void edit_web_textfile_gettime()
        {
            string url = get_hak_server_url();

            string prog = @"edit_file_get_filetime.php";

            string a1 = @"./" + HttpUtility.UrlEncode(dir, Encoding.Default);
            string a2 = banname;
            string a3 = get_php_post(url + prog, "ffile", a1, "nae", a2).Trim();
            // The reply is stored with no success check, with every am/pm converted, and
            // DialogResult is always OK, so the caller must interpret filetext.
            filetext = a3.Replace("am", "오전").Replace("pm", "오후");
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 웹텍스트　편집하기　curlist.gng
        /// </summary>
        public void edit_web_textfile_gettime_old()
        {
            string url = get_hak_server_url();

            string prog = @"edit_file.php";

            string a1 = @"./" + HttpUtility.UrlEncode(dir, Encoding.Default);
            string a2 = banname;
            string a3 = get_php_post(url + prog, "ffile", a1, "nae", a2).Trim();
            // Write first, then read the time. The second request runs only after edit_file.php
            // returned "1", and it reads the path in dir2, which may differ from the file just
            // written to dir.
            if (a3 != "1")
            {
                rr = false;
                DialogResult = DialogResult.No;
                return;
            }
            //파일정보가져오기
            prog = @"read_file_timeonly.php?ffile=./";
            string a11 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            a3 = get_php(url + prog + a11).Trim();
            filetext = a3.Replace("am", "오전").Replace("pm", "오후");
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 웹텍스트　편집하기　cur5.gng 마킹,같이
        /// </summary>
        public void edit_web_textfile_gettime_num_do()
        {
            string url = get_hak_server_url();

            string prog = @"edit_file_get_filetime_num.php";

            string a1 = @"./" + HttpUtility.UrlEncode(dir, Encoding.Default);
            string a2 = dir2;
            // Here dir2 is the posted content. The whole trimmed reply goes to filetext unchecked.
            filetext = get_php_post(url + prog, "ffile", a1, "nae", a2).Trim();

            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 웹텍스트　편집하기　cur5.gng 마킹,같이
        /// </summary>
        public void edit_web_textfile_gettime_num_do_old()
        {
            string url = get_hak_server_url();

            string prog = @"edit_file.php";

            string a1 = @"./" + HttpUtility.UrlEncode(dir, Encoding.Default);
            string a2 = dir2;
            string a3 = get_php_post(url + prog, "ffile", a1, "nae", a2).Trim();
            if (a3 != "1")
            {
                rr = false;
                DialogResult = DialogResult.No;
                return;
            }
            //파일정보가져오기
            prog = @"read_file_time_only_num.php?ffile=./";
            // After a successful write to dir with content dir2, the time is read from dir3
            // through read_file_time_only_num.php and stored without conversion.
            string a11 = HttpUtility.UrlEncode(dir3, Encoding.Default);
            a3 = get_php(url + prog + a11).Trim();
            filetext = a3;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 웹텍스트　시간읽기　
        /// </summary>
        private void read_file_time()
        {
            string url = get_hak_server_url();
            string prog = @"read_file_time_utf8.php?ffile=./"; //업데이트시간
            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            // Decoded as UTF-8 with only trailing whitespace trimmed.
            string a2 = get_php_encoding(url + prog + a1, Encoding.UTF8).TrimEnd();

            // A "ロ" anywhere in the reply means failure and closes with No; otherwise the
            // converted time closes with OK.
            if (a2.Contains("ロ"))
            {
                filetext = "ロ";
                DialogResult = DialogResult.No;
            }
            else
            {
                filetext = a2.Replace("am", "오전").Replace("pm", "오후");
                DialogResult = DialogResult.OK;
            }
        }
        /// <summary>
        /// 웹 시간　읽어오기　
        /// </summary>
        public void read_file_time_withoutform()
        {
            string url = get_hak_server_url();
            string prog = @"read_file_time_utf8.php?ffile=./"; //업데이트시간
            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string a2 = get_php_encoding(url + prog + a1, Encoding.UTF8).TrimEnd();

            // This variant treats only the exact reply "0" as failure. A reply containing "ロ" is
            // converted and stored like a time.
            if (a2 == "0")
            {
                filetext = "ロ";
                return;
            }
            filetext = a2.Replace("am", "오전").Replace("pm", "오후");
        }

        /// <summary>
        /// 웹 시간　읽어오기　
        /// </summary>
        private string read_file_time2(string dirfile)
        {
            // Returns the result instead of writing filetext. Any exception, including one from
            // get_php, becomes "ロ".
            try
            {
                string url = get_hak_server_url();
                string prog = @"read_file_time.php?ffile=./"; //업데이트시간
                string a1 = HttpUtility.UrlEncode(dirfile, Encoding.Default);
                // Uses get_php with read_file_time.php, rather than the UTF-8 reader and script
                // used by read_file_time.
                string a2 = get_php(url + prog + a1).TrimEnd();

                if (a2.Contains("ロ"))
                {
                    return "ロ";
                }
                else
                {
                    return a2.Replace("am", "오전").Replace("pm", "오후");
                }
            }
            catch
            { return "ロ"; }
        }
        /// <summary>
        /// 웹텍스트[시간만]　읽어오기　
        /// </summary>
        public void read_file_timeonly()
        {
            string url = get_hak_server_url();
            string prog = @"read_file_timeonly.php?ffile=./"; //업데이트시간
            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string a2 = get_php(url + prog + a1).TrimEnd();

            if (a2.Contains("ロ"))
            {
                filetext = "ロ";
                DialogResult = DialogResult.No;
            }
            else
            {
                filetext = a2.Replace("am", "오전").Replace("pm", "오후");
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 웹텍스트[시간만]　읽어오기　2개
        /// </summary>
        public void read_file_timeonly2_s()
        {
            // dir must hold two paths joined by "レ", e.g. "aレb". Without a "レ", bb has one element
            // and bb[1] throws IndexOutOfRangeException; text after a second "レ" is ignored.
            string[] bb = dir.Split('レ');
            string url = get_hak_server_url();
            string prog = @"read_file_timeonly2_s.php?ffile1=./"; //업데이트시간
            string a1 = HttpUtility.UrlEncode(bb[0], Encoding.Default);
            string a2 = HttpUtility.UrlEncode(bb[1], Encoding.Default);
            string a3 = get_php(url + prog + a1 + "&ffile2=" + a2).TrimEnd();

            if (a3.Contains("ロ"))
            {
                filetext = "ロ";
                DialogResult = DialogResult.No;
            }
            else
            {
                filetext = a3.Replace("am", "오전").Replace("pm", "오후");
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// curlist.gng 파일위치update등 닦기　웹텍스트[시간만]　읽어오기　
        /// </summary>
        public void read_file_time_only_num_do()
        {
            string url = get_hak_server_url();
            string prog = @"read_file_time_only_num.php?ffile=./"; //업데이트시간
            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            // Stores the trimmed UTF-8 reply unchecked, and DialogResult is OK whatever the server
            // sent.
            string a2 = get_php_encoding(url + prog + a1, Encoding.UTF8).Trim();

            filetext = a2;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 웹텍스트[시간만]　읽어오기　2개 cur2-1.gng,cur3.gng
        /// </summary>
        public void read_file_time2_do()
        {
            string url = get_hak_server_url();
            string prog = @"read_file_time2.php?ffile1=./"; //업데이트시간
            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string a2 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string a3 = HttpUtility.UrlEncode(dir3, Encoding.Default);
            // dir, dir2 and dir3 go as ffile1 to ffile3 in one request. Only ffile1 gets the "./"
            // prefix from the script string. The combined reply is stored unparsed.
            string a4 = get_php_encoding(url + prog + a1 + "&ffile2=" + a2 + "&ffile3=" + a3, Encoding.UTF8).Trim();

            filetext = a4;
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 웹텍스트　시간읽기　cur5.gng 마킹만
        /// </summary>
        public void read_file_time_num_do()
        {
            string url = get_hak_server_url();
            string prog = @"read_file_time.php?ffile=./"; //업데이트시간
            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            // Same script as read_file_time2, but decoded as UTF-8, with neither the "ロ" check nor
            // the am/pm conversion.
            string a2 = get_php_encoding(url + prog + a1, Encoding.UTF8).Trim();

            filetext = a2;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 웹텍스트　읽어오기　cur5.gng 마킹만
        /// </summary>
        public void get_web_textfile_nowtimenum_do()
        {
            string url = get_hak_server_url();
            string prog = @"read_file_nowtimenum.php?ffile=./";
            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            // Stores the trimmed UTF-8 reply unchecked; the caller parses filetext.
            string a2 = get_php_encoding(url + prog + a1, Encoding.UTF8).Trim();

            filetext = a2;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 파일 존재확인 (웹)　cur3.gng,cur2-1.gng 파일
        /// </summary>
        public void search_file_exist()
        {
            string url = get_hak_server_url();

            string prog = @"file_exists.php?ffile=./";

            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string a2 = get_php(url + prog + a1).Trim();
            // Only a trimmed "1" means the file exists. Any other reply, including an error text,
            // sets rr false and DialogResult No.
            if (a2 == "1") { rr = true; DialogResult = DialogResult.OK; }
            else { rr = false; DialogResult = DialogResult.No; }
        }

        /// <summary>
        /// 파일 존재확인 (웹)　
        /// </summary>
        public void search_file_exist2()
        {
            string url = get_hak_server_url();

            string prog = @"file_exists2.php?ffile1=./";

            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string a2 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string a3 = get_php(url + prog + a1 + "&ffile2=./" + a2).Trim();

            // A reply of exactly two characters is kept. Any other length is replaced by "00", so
            // a malformed reply reads the same as a "00" reply.
            if (a3.Length == 2)
            {
                filetext = a3;
            }
            else
            {
                filetext = "00";
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 파일 존재확인 　mdb100에서 하지말것
        /// </summary>
        public void do_file_exist_data()
        {
            string url = get_data_server_url_direct();

            string prog = @"file_exists.php?ffile=./";

            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string a2 = get_php(url + prog + a1).Trim();
            // Same check as search_file_exist, against the data server root.
            if (a2 == "1") { rr = true; DialogResult = DialogResult.OK; }
            else { rr = false; DialogResult = DialogResult.No; }
        }
        /// <summary>
        /// 웹텍스트　읽어오기(시간까지) 제목　때　
        /// </summary>
        public void read_web_textfile_nae_do()
        {
            string url = get_hak_server_url();
            string prog = @"read_filenae.php?ffile=./";
            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            // Stores the trimmed UTF-8 reply from read_filenae.php unchecked and always closes
            // with OK.
            string a2 = get_php_encoding(url + prog + a1, Encoding.UTF8).Trim();

            filetext = a2;
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 웹텍스트　읽어오기(시간만)
        /// </summary>
        public void read_web_textfile_nae_nowtime_do()
        {
            string url = get_hak_server_url();
            string prog = @"read_filenae_nowtime.php?ffile=./";
            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            // Same pattern as read_web_textfile_nae_do, with read_filenae_nowtime.php.
            string a2 = get_php_encoding(url + prog + a1, Encoding.UTF8).Trim();

            filetext = a2;
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 웹텍스트　읽어오기 제목2　쪽지보관 등
        /// </summary>
        public void read_web_textfile2_nae_do()
        {
            string url = get_hak_server_url();
            string prog = @"read_filenae2.php?ffile1=./";
            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string a2 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            // The numbered read_filenae scripts differ in how many paths they take, sent as ffile1
            // onward. Each stores the trimmed UTF-8 reply in filetext unchecked, with DialogResult
            // OK.
            string a3 = get_php_encoding(url + prog + a1 + "&ffile2=" + a2, Encoding.UTF8).Trim();
            filetext = a3;
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 웹텍스트　읽어오기 제목1　쪽지보낸사람 등
        /// </summary>
        public void read_web_textfile1_nae_do()
        {
            string url = get_hak_server_url();
            string prog = @"read_filenae1.php?ffile1=./";
            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            // Sends only dir, as ffile1.
            string a2 = get_php_encoding(url + prog + a1, Encoding.UTF8).Trim();
            filetext = a2;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 웹텍스트　읽어오기 제목22　쪽지내용만　
        /// </summary>
        public void read_web_textfile22_nae_do()
        {
            string url = get_hak_server_url();
            string prog = @"read_filenae22.php?ffile1=./";
            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string a2 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string a3 = get_php_encoding(url + prog + a1 + "&ffile2=" + a2, Encoding.UTF8).Trim();
            filetext = a3;
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 웹텍스트　읽어오기 제목3　
        /// </summary>
        public void read_web_textfile3_nae_do()
        {
            string url = get_hak_server_url();
            string prog = @"read_filenae3.php?ffile1=./";
            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string a2 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string a3 = HttpUtility.UrlEncode(dir3, Encoding.Default);
            // Three paths, dir to dir3, each encoded with Encoding.Default; only ffile1 carries
            // the "./" prefix.
            string a4 = get_php_encoding(url + prog + a1 + "&ffile2=" + a2 + "&ffile3=" + a3, Encoding.UTF8).Trim();
            filetext = a4;
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 웹텍스트　읽어오기 제목4　
        /// </summary>
        public void read_web_textfile4_nae_do()
        {
            string url = get_hak_server_url();
            string prog = @"read_filenae4.php?ffile1=./";
            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string a2 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string a3 = HttpUtility.UrlEncode(dir3, Encoding.Default);
            string a4 = HttpUtility.UrlEncode(dir4, Encoding.Default);
            // Four paths, dir to dir4, combined in a single query.
            string a5 = get_php_encoding(url + prog + a1 + "&ffile2=" + a2 + "&ffile3=" + a3 + "&ffile4=" + a4, Encoding.UTF8).Trim();
            filetext = a5;
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 웹텍스트　읽어오기 제목5　
        /// </summary>
        public void read_web_textfile5_nae_do()
        {
            string url = get_hak_server_url();
            string prog = @"read_filenae5.php?ffile1=./";
            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string a2 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string a3 = HttpUtility.UrlEncode(dir3, Encoding.Default);
            string a4 = HttpUtility.UrlEncode(dir4, Encoding.Default);
            string a5 = HttpUtility.UrlEncode(dir5, Encoding.Default);
            // Five paths, dir to dir5, follow the same query pattern.
            string a6 = get_php_encoding(url + prog + a1 + "&ffile2=" + a2 + "&ffile3=" + a3 + "&ffile4=" + a4 + "&ffile5=" + a5, Encoding.UTF8).Trim();
            filetext = a6;
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 웹텍스트　읽어오기 제목6　
        /// </summary>
        public void read_web_textfile6_nae_do()
        {
            string url = get_hak_server_url();
            string prog = @"read_filenae6.php?ffile1=./";
            string a1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string a2 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string a3 = HttpUtility.UrlEncode(dir3, Encoding.Default);
            string a4 = HttpUtility.UrlEncode(dir4, Encoding.Default);
            string a5 = HttpUtility.UrlEncode(dir5, Encoding.Default);
            string a6 = HttpUtility.UrlEncode(dir6, Encoding.Default);
            // Six paths, dir to dir6, each URL-encoded, are sent as ffile1 to ffile6.
            string a7 = get_php_encoding(url + prog + a1 + "&ffile2=" + a2 + "&ffile3=" + a3 + "&ffile4=" + a4 + "&ffile5=" + a5 + "&ffile6=" + a6, Encoding.UTF8).Trim();
            filetext = a7;
            DialogResult = DialogResult.OK;
        }
    }
}
