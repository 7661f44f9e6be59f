/*
 * Each public method on this dialog form calls one server-side script and leaves the reply on the
 * form. A method reads its inputs from the dir…dir10 fields, URL-encodes them with
 * Encoding.Default, and sends them to the script URL. Most methods send named pairs through
 * get_php_post; the rest append a query string and call get_php or get_php_encoding. None of the
 * methods here assign those fields, so they must hold values before a method runs. The reply is
 * usually trimmed, and sometimes replaced by the marker "ロ" when an expected separator is missing;
 * it is stored in filetext or Filetext, or turned into the rr flag by checking whether it equals
 * "1". Every method except the two sm_read_ ones ends by setting DialogResult, which closes the
 * form when it is shown modally, so a caller sets the fields, runs one method and then reads the
 * result.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows.Forms;


namespace dravalio.web_hamsu_ss
{
    public sealed partial class popup_load_filenamelist_from_web : Form
    {
        /// <summary>
        /// Success flag for the backup and webnae update calls: set to true only when the script's
        /// reply is "1" after trimming, and to false otherwise; the same call also sets
        /// DialogResult to OK or No to match.
        /// </summary>
        bool rr = false;
        /// <summary>
        /// Receives the result only from do_get_gumjung_webnae and do_get_gumjung_webnae_g; every
        /// other method writes the private filetext field instead, so a caller must read whichever
        /// one the method it ran fills.
        /// </summary>
        public string Filetext { get; set; }

        /// <summary>
        /// Input slots shared by all methods; each method reads its own subset and maps them to its
        /// own parameter names, so the same field can be sent as "s0" by one method and "sno" or
        /// "s1" by another.
        /// </summary>
        string dir = null;
        string dir2 = null;
        string dir3 = null;
        string dir4 = null;
        string dir5 = null;
        string dir6 = null;
        string dir7 = null;
        string dir8 = null;
        string dir9 = null;
        string dir10 = null;

        /// <summary>
        /// Starts as an empty string, so reading it before any method has run gives "" rather than
        /// null.
        /// </summary>
        string filetext = "";

        /// <summary>
        /// Builds "smjj_insert_new.php" under the get_jj_url() prefix and sends eleven values whose
        /// keys are not in field order: dir→s0, dir2…dir5→s1…s4, get_hakyundo2()→s5, dir6→s6,
        /// dir7…dir10→s8…s11, with no s7. The reply is stored without trimming.
        /// </summary>
        public void do_jj_insert_new()
        {
            string underbar = "_";

            string gye = "smjj";
            string menu = "insert";
            string sub = "new";

            string subdirectory = get_jj_url();

            string filename = gye + underbar + menu + underbar + sub + ".php";

            string dir1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string dir21 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string dir31 = HttpUtility.UrlEncode(dir3, Encoding.Default);
            string dir41 = HttpUtility.UrlEncode(dir4, Encoding.Default);
            string dir51 = HttpUtility.UrlEncode(dir5, Encoding.Default);

            // The s5 slot comes from get_hakyundo2() rather than a field, which shifts dir6 onward
            // by one parameter name relative to their variable suffixes.
            string dir61 = HttpUtility.UrlEncode(get_hakyundo2(), Encoding.Default);
            string dir71 = HttpUtility.UrlEncode(dir6, Encoding.Default);
            string dir81 = HttpUtility.UrlEncode(dir7, Encoding.Default);
            string dir91 = HttpUtility.UrlEncode(dir8, Encoding.Default);
            string dir101 = HttpUtility.UrlEncode(dir9, Encoding.Default);
            string dir111 = HttpUtility.UrlEncode(dir10, Encoding.Default);

            string fdata = get_php_post(subdirectory + filename, "s1", dir21, "s2", dir31, "s3", dir41, "s4", dir51
                , "s5", dir61, "s6", dir71, "s8", dir81, "s9", dir91, "s0", dir1, "s10", dir101, "s11", dir111);
            filetext = fdata;
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Sends dir2 as s0 and dir as s1, the reverse of the insert call, plus get_hakyundo2() as
        /// s5 to "smjj_select_all_by_jhak.php"; the reply is trimmed.
        /// </summary>
        public void do_jj_select_all()
        {
            string underbar = "_";

            string gye = "smjj_select";
            string menu = "all";
            string sub = "by_jhak";

            string subdirectory = get_jj_url();

            string filename = gye + underbar + menu + underbar + sub + ".php";

            string dir1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string dir21 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string dir61 = HttpUtility.UrlEncode(get_hakyundo2(), Encoding.Default);

            string fdata = get_php_post(subdirectory + filename, "s0", dir21, "s1", dir1, "s5", dir61);
            filetext = fdata.Trim();
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Same three parameters as do_jj_select_all, but targets the "_weekt.php" variant and also
        /// sends six pieces split out of dir3.
        /// </summary>
        public void do_jj_select_all_weekt()
        {
            string underbar = "_";

            string gye = "smjj_select";
            string menu = "all";
            string sub = "by_jhak";

            string subdirectory = get_jj_url();

            string filename = gye + underbar + menu + underbar + sub + "_weekt.php";

            string dir1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string dir21 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string dir61 = HttpUtility.UrlEncode(get_hakyundo2(), Encoding.Default);

            // dir3 must contain at least six '_'-separated pieces: "a_b_c_d_e_f" gives w0="a" …
            // w5="f", extra pieces are ignored, and fewer than six throws IndexOutOfRangeException
            // before any request is sent.
            string[] ff = dir3.Split(new char[] { '_' });
            string d0 = HttpUtility.UrlEncode(ff[0], Encoding.Default);
            string d1 = HttpUtility.UrlEncode(ff[1], Encoding.Default);
            string d2 = HttpUtility.UrlEncode(ff[2], Encoding.Default);
            string d3 = HttpUtility.UrlEncode(ff[3], Encoding.Default);
            string d4 = HttpUtility.UrlEncode(ff[4], Encoding.Default);
            string d5 = HttpUtility.UrlEncode(ff[5], Encoding.Default);

            string fdata = get_php_post(subdirectory + filename, "s0", dir21, "s1", dir1, "s5", dir61
                , "w0", d0, "w1", d1, "w2", d2, "w3", d3, "w4", d4, "w5", d5);
            filetext = fdata.Trim();
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Same three parameters as do_jj_select_all against the "_ymd.php" variant, with dir3
        /// added unsplit as s7.
        /// </summary>
        public void do_jj_select_all_ymd()
        {
            string underbar = "_";

            string gye = "smjj_select";
            string menu = "all";
            string sub = "by_jhak";

            string subdirectory = get_jj_url();

            string filename = gye + underbar + menu + underbar + sub + "_ymd.php";

            string dir1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string dir21 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string dir61 = HttpUtility.UrlEncode(get_hakyundo2(), Encoding.Default);

            string dir71 = HttpUtility.UrlEncode(dir3, Encoding.Default);

            string fdata = get_php_post(subdirectory + filename, "s0", dir21, "s1", dir1, "s5", dir61, "s7", dir71);
            filetext = fdata.Trim();
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// The file name has only two parts, "smjj_dell_bysno.php"; dir goes as sno and dir2 as s0,
        /// and the reply is trimmed before storing.
        /// </summary>
        public void do_jj_dell()
        {
            string underbar = "_";

            string gye = "smjj_dell";
            string menu = "bysno";

            string subdirectory = get_jj_url();

            string filename = gye + underbar + menu + ".php";

            string dir1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string dir21 = HttpUtility.UrlEncode(dir2, Encoding.Default);

            string fdata = get_php_post(subdirectory + filename, "sno", dir1, "s0", dir21).Trim();
            filetext = fdata;
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Sends dir as s0 and dir2 as sno, the opposite assignment to do_jj_dell, then dir3, dir4
        /// as s3, s4 and dir5, dir6 as s8, s9; the reply is stored untrimmed.
        /// </summary>
        public void do_jj_update()
        {
            string underbar = "_";

            string gye = "smjj";
            string menu = "update";
            string sub = "bysno";

            string subdirectory = get_jj_url();

            string filename = gye + underbar + menu + underbar + sub + ".php";

            string dir1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string dir21 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string dir31 = HttpUtility.UrlEncode(dir3, Encoding.Default);
            string dir41 = HttpUtility.UrlEncode(dir4, Encoding.Default);
            string dir51 = HttpUtility.UrlEncode(dir5, Encoding.Default);
            string dir61 = HttpUtility.UrlEncode(dir6, Encoding.Default);

            string fdata = get_php_post(subdirectory + filename, "s0", dir1, "sno", dir21, "s3", dir31, "s4", dir41
                , "s8", dir51, "s9", dir61);
            filetext = fdata;
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Same s0/sno mapping as do_jj_update, with dir3 as s2 and dir4 as s6, posted to
        /// "smjj_update_dap_bysno.php"; reply untrimmed.
        /// </summary>
        public void do_jj_update_dap()
        {
            string underbar = "_";

            string gye = "smjj";
            string menu = "update";
            string sub = "dap_bysno";

            string subdirectory = get_jj_url();

            string filename = gye + underbar + menu + underbar + sub + ".php";

            string dir1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string dir21 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string dir31 = HttpUtility.UrlEncode(dir3, Encoding.Default);
            string dir41 = HttpUtility.UrlEncode(dir4, Encoding.Default);

            string fdata = get_php_post(subdirectory + filename, "s0", dir1, "sno", dir21, "s2", dir31, "s6", dir41);
            filetext = fdata;
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Maps dir→sno and dir2→s0 like do_jj_dell, but targets "smjj_select_dap_by_jhak.php" and
        /// trims the reply.
        /// </summary>
        public void do_jj_select_dap()
        {
            string underbar = "_";

            string gye = "smjj_select";
            string menu = "dap";
            string sub = "by_jhak";

            string subdirectory = get_jj_url();

            string filename = gye + underbar + menu + underbar + sub + ".php";

            string dir1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string dir21 = HttpUtility.UrlEncode(dir2, Encoding.Default);

            string fdata = get_php_post(subdirectory + filename, "sno", dir1, "s0", dir21);
            filetext = fdata.Trim();
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// The middle part is "update_deadmmdd", so the script is "smjj_update_deadmmdd_bysno.php";
        /// dir3 is sent as s8, and the reply is stored untrimmed.
        /// </summary>
        public void do_jj_update_deadyymmdd()
        {
            string underbar = "_";

            string gye = "smjj";
            string menu = "update_deadmmdd";
            string sub = "bysno";

            string subdirectory = get_jj_url();

            string filename = gye + underbar + menu + underbar + sub + ".php";

            string dir1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string dir21 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string dir31 = HttpUtility.UrlEncode(dir3, Encoding.Default);

            string fdata = get_php_post(subdirectory + filename, "s0", dir1, "sno", dir21, "s8", dir31);
            filetext = fdata;
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Sends dir and dir2 as ffile1 and ffile2 in a query string on the get_hak_server_url()
        /// prefix; the "./" sits in the literal, so it precedes the encoded dir without being
        /// encoded itself.
        /// </summary>
        public void backup_cloudfile_do()
        {
            string url_main_dir = get_hak_server_url();
            string url_sub_dir = "file_backup.php?ffile1=./";

            string ff = HttpUtility.UrlEncode(dir, Encoding.Default);
            string ss = HttpUtility.UrlEncode(dir2, Encoding.Default);


            string aa = get_php(url_main_dir + url_sub_dir + ff + "&ffile2=" + ss);

            // TrimEnd with an empty char array removes trailing whitespace, so a reply of "1\r\n"
            // counts as success while " 1" does not.
            if (aa.TrimEnd(new char[] { }) == "1")
            {
                rr = true;
                DialogResult = DialogResult.OK;
            }
            else
            {
                rr = false;
                DialogResult = DialogResult.No;
            }
        }
        /// <summary>
        /// Same as backup_cloudfile_do with a third value, dir3, sent as ffile3 to
        /// "file_backup2.php"; success again means the reply is "1" after trailing whitespace is
        /// removed.
        /// </summary>
        public void backup_cloudfile2_do()
        {
            string url_main_dir = get_hak_server_url();
            string url_sub_dir = "file_backup2.php?ffile1=./";

            string ff = HttpUtility.UrlEncode(dir, Encoding.Default);
            string ss = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string aa = HttpUtility.UrlEncode(dir3, Encoding.Default);

            string rr2 = get_php(url_main_dir + url_sub_dir + ff + "&ffile2=" + ss + "&ffile3=" + aa);

            if (rr2.TrimEnd(new char[] { }) == "1")
            {
                rr = true;
                DialogResult = DialogResult.OK;
            }
            else
            {
                rr = false;
                DialogResult = DialogResult.No;
            }
        }
        /// <summary>
        /// Sends dir…dir5 as ffile1…ffile5 through get_php_encoding with Encoding.UTF8, unlike the
        /// other query-string calls. The trimmed reply goes to filetext, and DialogResult is OK
        /// whatever the reply says.
        /// </summary>
        public void file_backup_bokgu_do()
        {
            string url_main_dir = get_hak_server_url();
            string url_sub_dir = "file_backup_bokgu2.php?ffile1=./";

            string ff = HttpUtility.UrlEncode(dir, Encoding.Default);
            string ss = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string aa = HttpUtility.UrlEncode(dir3, Encoding.Default);
            string bb = HttpUtility.UrlEncode(dir4, Encoding.Default);
            string cc = HttpUtility.UrlEncode(dir5, Encoding.Default);

            string hd = get_php_encoding(url_main_dir + url_sub_dir + ff + "&ffile2=" + ss
                + "&ffile3=" + aa + "&ffile4=" + bb + "&ffile5=" + cc, Encoding.UTF8).Trim();
            filetext = hd;
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Takes no inputs. If the trimmed reply has no '*', it is replaced by "ロ", so callers see
        /// either a reply containing '*' or exactly "ロ"; an empty reply, for example, becomes "ロ".
        /// </summary>
        public void dir_all_year_ban_do()
        {
            string url_main_dir = get_hak_server_url();
            string url_sub_dir = "dir_all_year_ban.php";

            string fdata = get_php(url_main_dir + url_sub_dir).Trim();
            if (!fdata.Contains("*"))
            {
                fdata = "ロ";
            }
            filetext = fdata;
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Same rule as dir_all_year_ban_do, applied to "dir_all_year_banp.php".
        /// </summary>
        public void dir_all_year_banp_do()
        {
            string url_main_dir = get_hak_server_url();
            string url_sub_dir = "dir_all_year_banp.php";

            string fdata = get_php(url_main_dir + url_sub_dir).Trim();
            if (!fdata.Contains("*"))
            {
                fdata = "ロ";
            }
            filetext = fdata;
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Sends dir after the literal "./" as ddir. Only trailing whitespace is removed here, and
        /// a reply without '^' becomes "ロ".
        /// </summary>
        public void dir_one_year_ban_do()
        {
            string url_main_dir = get_hak_server_url();
            string url_sub_dir = "dir_one_year_ban.php?ddir=./";

            string ff = HttpUtility.UrlEncode(dir, Encoding.Default);

            string fdata = get_php(url_main_dir + url_sub_dir + ff).TrimEnd(new char[] { });

            if (!fdata.Contains("^"))
            {
                fdata = "ロ";
            }

            filetext = fdata;
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Selector for sm_read_webtext_time; each value maps to one relative path under
        /// "data/hakgo".
        /// </summary>
        public enum web_dir_file
        {
            sisupun,
            hangsagong,
            yeartable_hakgo,
            yeartable_year
        }
        /// <summary>
        /// Maps the enum to a path and returns read_file_time2 for it; a value outside the four
        /// declared members, such as one cast from an int, matches no case and passes an empty
        /// path.
        /// </summary>
        public string sm_read_webtext_time(web_dir_file webdirfile)
        {
            string dir_a = "";
            switch (webdirfile)
            {
                case web_dir_file.sisupun:
                    {
                        dir_a = @"data/hakgo/1t";
                        break;
                    }
                case web_dir_file.hangsagong:
                    {
                        dir_a = @"data/hakgo/3t";
                        break;
                    }
                case web_dir_file.yeartable_hakgo:
                    {
                        dir_a = @"data/hakgo/year1t";
                        break;
                    }
                case web_dir_file.yeartable_year:
                    {
                        dir_a = @"data/hakgo/year2t";
                        break;
                    }
            }

            return read_file_time2(dir_a);
        }
        /// <summary>
        /// Gives the same two results as sm_read_webtext_time with yeartable_hakgo and then
        /// yeartable_year, joined by "レ".
        /// </summary>
        public string sm_read_yeartable_hakgo_year()
        {
            return read_file_time2(@"data/hakgo/year1t") + "レ" + read_file_time2(@"data/hakgo/year2t");
        }
        /// <summary>
        /// Sends dir, dir2 and dir3 as yundo, s1 and s2 on the get_data_server_url_direct_main()
        /// prefix. The local rr hides the bool field, so this method leaves the success flag
        /// unchanged.
        /// </summary>
        public void do_get_gumjung_webnae()
        {
            string url_main_dir = get_data_server_url_direct_main();
            string url_sub_dir = "gumjung_select_webnae.php?yundo=";

            string ff = HttpUtility.UrlEncode(dir, Encoding.Default);
            string ss = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string aa = HttpUtility.UrlEncode(dir3, Encoding.Default);

            string rr = get_php(url_main_dir + url_sub_dir + ff + "&s1=" + ss + "&s2=" + aa);
            // A reply containing 'レ' has every CR and LF removed, is trimmed, and then loses all
            // trailing 'レ', e.g. "aレbレ\r\n" → "aレb". Any reply without 'レ' becomes "ロ".
            if (rr.Contains("レ"))
            {
                Filetext = rr.Replace("\r", "").Replace("\n", "").Trim().TrimEnd(new char[] { 'レ' });
            }
            else
            {
                Filetext = "ロ";
            }
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Same handling as do_get_gumjung_webnae, but sends only dir as yundo and dir2 as ano, to
        /// the "_g" script.
        /// </summary>
        public void do_get_gumjung_webnae_g()
        {
            string url_main_dir = get_data_server_url_direct_main();
            string url_sub_dir = "gumjung_select_webnae_g.php?yundo=";

            string ff = HttpUtility.UrlEncode(dir, Encoding.Default);
            string ss = HttpUtility.UrlEncode(dir2, Encoding.Default);

            string rr = get_php(url_main_dir + url_sub_dir + ff + "&ano=" + ss);
            if (rr.Contains("レ"))
            {
                Filetext = rr.Replace("\r", "").Replace("\n", "").Trim().TrimEnd(new char[] { 'レ' });
            }
            else
            {
                Filetext = "ロ";
            }
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Sends dir…dir4 as yundo, s1, s2 and nn. The reply is fully trimmed before comparing with
        /// "1", so leading whitespace is also ignored here, unlike the backup calls.
        /// </summary>
        public void do_gumjung_update_webnae()
        {
            string url_main_dir = get_data_server_url_direct_main();
            string url_sub_dir = "gumjung_update_webnae.php?yundo=";

            string ff = HttpUtility.UrlEncode(dir, Encoding.Default);
            string ss = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string aa = HttpUtility.UrlEncode(dir3, Encoding.Default);
            string bb = HttpUtility.UrlEncode(dir4, Encoding.Default);

            string result = get_php(url_main_dir + url_sub_dir + ff + "&s1=" + ss + "&s2=" + aa + "&nn=" + bb);
            if (result.Trim() == "1")
            {
                rr = true;
                DialogResult = DialogResult.OK;
            }
            else
            {
                rr = false;
                DialogResult = DialogResult.No;
            }
        }
        /// <summary>
        /// The "_g" form of the webnae update: dir as yundo, dir2 as ano and dir3 as nn, with the
        /// same "1" test setting rr and DialogResult.
        /// </summary>
        public void do_gumjung_update_webnae_g()
        {
            string url_main_dir = get_data_server_url_direct_main();
            string url_sub_dir = "gumjung_update_webnae_g.php?yundo=";

            string ff = HttpUtility.UrlEncode(dir, Encoding.Default);
            string ss = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string bb = HttpUtility.UrlEncode(dir3, Encoding.Default);

            string result = get_php(url_main_dir + url_sub_dir + ff + "&ano=" + ss + "&nn=" + bb);
            if (result.Trim() == "1")
            {
                rr = true;
                DialogResult = DialogResult.OK;
            }
            else
            {
                rr = false;
                DialogResult = DialogResult.No;
            }
        }
        /// <summary>
        /// Posts dir as s1 and get_last2_yundo(dir2) as yundo to "select_hak_group2.php" on the
        /// get_miree_dbsv() prefix.
        /// </summary>
        public void do_ss_select_hakgroup()
        {
            string underbar = "_";

            string gye = "select";
            string menu = "hak";
            string sub = "group2";

            string subdirectory = get_miree_dbsv();

            string filename = gye + underbar + menu + underbar + sub + ".php";

            string dir1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string dir21 = HttpUtility.UrlEncode(get_last2_yundo(dir2), Encoding.Default);

            string fdata = get_php_post(subdirectory + filename, "s1", dir1, "yundo", dir21);
            // Trim runs before TrimEnd, so a trailing 'ヲ' followed by whitespace is still removed:
            // "xヲyヲ \n" → "xヲyヲ" → "xヲy".
            filetext = fdata.Trim().TrimEnd(new char[] { 'ヲ' });
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Same request and reply handling as do_ss_select_hakgroup, against
        /// "select_hak_bunryu2.php".
        /// </summary>
        public void do_ss_select_hakbunryu()
        {
            string underbar = "_";

            string gye = "select";
            string menu = "hak";
            string sub = "bunryu2";

            string subdirectory = get_miree_dbsv();

            string filename = gye + underbar + menu + underbar + sub + ".php";

            string dir1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string dir21 = HttpUtility.UrlEncode(get_last2_yundo(dir2), Encoding.Default);

            string fdata = get_php_post(subdirectory + filename, "s1", dir1, "yundo", dir21);
            filetext = fdata.Trim().TrimEnd(new char[] { 'ヲ' });
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Same request and reply handling as do_ss_select_hakgroup, against
        /// "select_hak_port2.php".
        /// </summary>
        public void do_ss_select_hak_port()
        {
            string underbar = "_";

            string gye = "select";
            string menu = "hak";
            string sub = "port2";

            string subdirectory = get_miree_dbsv();

            string filename = gye + underbar + menu + underbar + sub + ".php";

            string dir1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string dir21 = HttpUtility.UrlEncode(get_last2_yundo(dir2), Encoding.Default);

            string fdata = get_php_post(subdirectory + filename, "s1", dir1, "yundo", dir21);
            filetext = fdata.Trim().TrimEnd(new char[] { 'ヲ' });
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Same request and reply handling as do_ss_select_hakgroup, against
        /// "select_hak_done2.php".
        /// </summary>
        public void do_ss_select_hak_done()
        {
            string underbar = "_";

            string gye = "select";
            string menu = "hak";
            string sub = "done2";

            string subdirectory = get_miree_dbsv();

            string filename = gye + underbar + menu + underbar + sub + ".php";

            string dir1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string dir21 = HttpUtility.UrlEncode(get_last2_yundo(dir2), Encoding.Default);

            string fdata = get_php_post(subdirectory + filename, "s1", dir1, "yundo", dir21);
            filetext = fdata.Trim().TrimEnd(new char[] { 'ヲ' });
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Same request and reply handling as do_ss_select_hakgroup, against
        /// "select_hak_settings2.php".
        /// </summary>
        public void do_ss_select_hak_settings()
        {
            string underbar = "_";

            string gye = "select";
            string menu = "hak";
            string sub = "settings2";

            string subdirectory = get_miree_dbsv();

            string filename = gye + underbar + menu + underbar + sub + ".php";

            string dir1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string dir21 = HttpUtility.UrlEncode(get_last2_yundo(dir2), Encoding.Default);

            string fdata = get_php_post(subdirectory + filename, "s1", dir1, "yundo", dir21);
            filetext = fdata.Trim().TrimEnd(new char[] { 'ヲ' });
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Adds dir3 as z1 to the s1/yundo pair used by the select calls. The four update_hak
        /// methods send it as z1 (bunryu), z2 (group), z3 (port) or z4 (done). Their replies are
        /// only trimmed, without stripping 'ヲ'.
        /// </summary>
        public void do_ss_update_bunryu()
        {
            string underbar = "_";

            string gye = "update";
            string menu = "hak";
            string sub = "bunryu2";

            string subdirectory = get_miree_dbsv();

            string filename = gye + underbar + menu + underbar + sub + ".php";

            string dir1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string dir21 = HttpUtility.UrlEncode(get_last2_yundo(dir2), Encoding.Default);
            string dir31 = HttpUtility.UrlEncode(dir3, Encoding.Default);

            string fdata = get_php_post(subdirectory + filename, "s1", dir1, "yundo", dir21, "z1", dir31);
            filetext = fdata.Trim();
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Same as do_ss_update_bunryu, but dir3 goes as z2 to "update_hak_group2.php".
        /// </summary>
        public void do_ss_update_group()
        {
            string underbar = "_";

            string gye = "update";
            string menu = "hak";
            string sub = "group2";

            string subdirectory = get_miree_dbsv();

            string filename = gye + underbar + menu + underbar + sub + ".php";

            string dir1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string dir21 = HttpUtility.UrlEncode(get_last2_yundo(dir2), Encoding.Default);
            string dir31 = HttpUtility.UrlEncode(dir3, Encoding.Default);

            string fdata = get_php_post(subdirectory + filename, "s1", dir1, "yundo", dir21, "z2", dir31);
            filetext = fdata.Trim();
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Same as do_ss_update_bunryu, but dir3 goes as z3 to "update_hak_port2.php".
        /// </summary>
        public void do_ss_update_port()
        {
            string underbar = "_";

            string gye = "update";
            string menu = "hak";
            string sub = "port2";

            string subdirectory = get_miree_dbsv();

            string filename = gye + underbar + menu + underbar + sub + ".php";

            string dir1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string dir21 = HttpUtility.UrlEncode(get_last2_yundo(dir2), Encoding.Default);
            string dir31 = HttpUtility.UrlEncode(dir3, Encoding.Default);

            string fdata = get_php_post(subdirectory + filename, "s1", dir1, "yundo", dir21, "z3", dir31);
            filetext = fdata.Trim();
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Same as do_ss_update_bunryu, but dir3 goes as z4 to "update_hak_done2.php".
        /// </summary>
        public void do_ss_update_done()
        {
            string underbar = "_";

            string gye = "update";
            string menu = "hak";
            string sub = "done2";

            string subdirectory = get_miree_dbsv();

            string filename = gye + underbar + menu + underbar + sub + ".php";

            string dir1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string dir21 = HttpUtility.UrlEncode(get_last2_yundo(dir2), Encoding.Default);
            string dir31 = HttpUtility.UrlEncode(dir3, Encoding.Default);

            string fdata = get_php_post(subdirectory + filename, "s1", dir1, "yundo", dir21, "z4", dir31);
            filetext = fdata.Trim();
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Uses the get_cafe_dbsv() prefix. The name joins menu2 and menu without an underscore,
        /// giving "select_ssall_by_hakjj2.php".
        /// </summary>
        public void do_ss_select_iljung_from_webdb()
        {
            string underbar = "_";

            string gye = "select";
            string menu = "all";
            string menu2 = "ss";
            string sub = "by_hakjj2";

            string subdirectory = get_cafe_dbsv();

            string filename = gye + underbar + menu2 + menu + underbar + sub + ".php";

            string dirf1 = dir;

            // dir must parse as an int or int.Parse throws FormatException. For dir "2023", s17 is
            // "20230301" and s18 is "20240229". Because the text of dir itself is reused, "02023"
            // would give "020230301" but "20240229".
            int yearplus = int.Parse(dirf1) + 1;

            string start_date = dirf1 + "0301";
            string end_date = yearplus.ToString() + "0229";

            string dir1 = HttpUtility.UrlEncode(start_date, Encoding.Default);
            string dir17 = HttpUtility.UrlEncode(end_date, Encoding.Default);


            string dir21 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string dir31 = HttpUtility.UrlEncode(dir3, Encoding.Default);

            // tn is only the last character of dir2, e.g. "ab3" → "3". An empty dir2 throws
            // IndexOutOfRangeException.
            string dir41 = dir2[dir2.Length - 1].ToString();
            dir41 = HttpUtility.UrlEncode(dir41, Encoding.Default);

            string fdata = get_php_post(subdirectory + filename, "s17", dir1, "s18", dir17, "s1", dir21, "s2", dir31, "tn", dir41);
            filetext = fdata.Trim().TrimEnd(new char[] { 'ヲ' });
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Same range, s1, s2 and tn values as do_ss_select_iljung_from_webdb, plus dir4 as s7,
        /// posted to "select_ssall_by_hakjjbun2.php".
        /// </summary>
        public void do_ss_select_iljung_from_webdb2()
        {
            string underbar = "_";

            string gye = "select";
            string menu = "all";
            string menu2 = "ss";
            string sub = "by_hakjjbun2";

            string subdirectory = get_cafe_dbsv();

            string filename = gye + underbar + menu2 + menu + underbar + sub + ".php";

            string dirf1 = dir;

            int yearplus = int.Parse(dirf1) + 1;

            string start_date = dirf1 + "0301";
            string end_date = yearplus.ToString() + "0229";

            string dir1 = HttpUtility.UrlEncode(start_date, Encoding.Default);
            string dir17 = HttpUtility.UrlEncode(end_date, Encoding.Default);


            string dir21 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string dir31 = HttpUtility.UrlEncode(dir3, Encoding.Default);

            string hd4 = HttpUtility.UrlEncode(dir4, Encoding.Default);
            string dir41 = dir2[dir2.Length - 1].ToString();
            dir41 = HttpUtility.UrlEncode(dir41, Encoding.Default);

            string fdata = get_php_post(subdirectory + filename, "s17", dir1, "s18", dir17, "s1", dir21, "s2", dir31, "tn", dir41, "s7", hd4);
            filetext = fdata.Trim().TrimEnd(new char[] { 'ヲ' });
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Sends exactly the same parameters as do_ss_select_iljung_from_webdb2; only the script
        /// differs, "select_ssall_by_hakjjbun_print2.php".
        /// </summary>
        public void do_ss_select_iljung_hangsaprint()
        {
            string underbar = "_";

            string gye = "select";
            string menu = "all";
            string menu2 = "ss";
            string sub = "by_hakjjbun_print2";

            string subdirectory = get_cafe_dbsv();

            string filename = gye + underbar + menu2 + menu + underbar + sub + ".php";

            string dirf1 = dir;

            int yearplus = int.Parse(dirf1) + 1;

            string start_date = dirf1 + "0301";
            string end_date = yearplus.ToString() + "0229";

            string dir1 = HttpUtility.UrlEncode(start_date, Encoding.Default);
            string dir17 = HttpUtility.UrlEncode(end_date, Encoding.Default);


            string dir21 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string dir31 = HttpUtility.UrlEncode(dir3, Encoding.Default);

            string hd4 = HttpUtility.UrlEncode(dir4, Encoding.Default);
            string dir41 = dir2[dir2.Length - 1].ToString();
            dir41 = HttpUtility.UrlEncode(dir41, Encoding.Default);

            string fdata = get_php_post(subdirectory + filename, "s17", dir1, "s18", dir17, "s1", dir21, "s2", dir31, "tn", dir41, "s7", hd4);
            filetext = fdata.Trim().TrimEnd(new char[] { 'ヲ' });
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// The whole record arrives packed in dir. The locals dir2…dir14 hide the fields of the
        /// same names, so inside this method those names refer to pieces of dir, not to the fields.
        /// </summary>
        public void do_ss_update_iljung_webdb()
        {
            string underbar = "_";

            string gye = "update";
            string menu = "ss";

            string subdirectory = get_cafe_dbsv();

            string filename = gye + underbar + menu + ".php";
            // A 'る' anywhere in dir switches the target from "update_ss.php" to "update_sss.php";
            // the record is split the same way in both cases.
            if (dir.Contains("る"))
            {
                filename = gye + underbar + menu + "s.php";
            }

            // Needs at least 21 'レ'-separated pieces, since index 20 is read; fewer throws
            // IndexOutOfRangeException. Piece 0 goes as sno, and pieces 2…13 go as s2…s13.
            string[] fdir = dir.Split(new char[] { 'レ' });

            string dir1 = HttpUtility.UrlEncode(fdir[0], Encoding.Default);
            // Only the last character of piece 1 is sent, as tn. An empty piece 1 throws
            // IndexOutOfRangeException.
            string dir2 = fdir[1][fdir[1].Length - 1].ToString();

            dir2 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string dir3 = HttpUtility.UrlEncode(fdir[2], Encoding.Default);
            string dir4 = HttpUtility.UrlEncode(fdir[3], Encoding.Default);
            string dir5 = HttpUtility.UrlEncode(fdir[4], Encoding.Default);
            string dir6 = HttpUtility.UrlEncode(fdir[5], Encoding.Default);
            string dir7 = HttpUtility.UrlEncode(fdir[6], Encoding.Default);
            string dir8 = HttpUtility.UrlEncode(fdir[7], Encoding.Default);
            string dir9 = HttpUtility.UrlEncode(fdir[8], Encoding.Default);
            string dir10 = HttpUtility.UrlEncode(fdir[9], Encoding.Default);
            string dir11 = HttpUtility.UrlEncode(fdir[10], Encoding.Default);
            string dir12 = HttpUtility.UrlEncode(fdir[11], Encoding.Default);
            string dir13 = HttpUtility.UrlEncode(fdir[12], Encoding.Default);
            string dir14 = HttpUtility.UrlEncode(fdir[13], Encoding.Default);

            // Pieces 14–16 and anything after 20 are not sent; pieces 17…20 map to s17…s20.
            string dir17 = HttpUtility.UrlEncode(fdir[17], Encoding.Default);
            string dir18 = HttpUtility.UrlEncode(fdir[18], Encoding.Default);
            string dir19 = HttpUtility.UrlEncode(fdir[19], Encoding.Default);
            string dir20 = HttpUtility.UrlEncode(fdir[20], Encoding.Default);

            string fdata = get_php_post(subdirectory + filename, "tn", dir2, "sno", dir1, "s2", dir3, "s3", dir4, "s4", dir5, "s5", dir6
                , "s6", dir7, "s7", dir8, "s8", dir9, "s9", dir10, "s10", dir11, "s11", dir12, "s12", dir13, "s13", dir14
                , "s17", dir17, "s18", dir18, "s19", dir19, "s20", dir20);
            filetext = fdata.Trim();
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// dir needs at least three 'レ'-separated pieces: piece 0 goes as sno, the last character
        /// of piece 1 as tn, and piece 2 as s19. The locals dir2 and dir3 hide the fields.
        /// </summary>
        public void do_ss_update_iljung_hakdone_webdb()
        {
            string underbar = "_";

            string gye = "update";
            string menu = "ss_hakdone";

            string subdirectory = get_cafe_dbsv();

            string filename = gye + underbar + menu + ".php";

            string[] fdir = dir.Split(new char[] { 'レ' });

            string dir1 = HttpUtility.UrlEncode(fdir[0], Encoding.Default);
            string dir2 = fdir[1][fdir[1].Length - 1].ToString();

            dir2 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string dir3 = HttpUtility.UrlEncode(fdir[2], Encoding.Default);

            string fdata = get_php_post(subdirectory + filename, "tn", dir2, "sno", dir1, "s19", dir3);
            filetext = fdata.Trim();
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Piece 1 is sent twice, whole as s1 and its last character as tn. For dir "AレB12レC" this
        /// gives s7a="A", s1="B12", tn="2" and s7="C".
        /// </summary>
        public void do_ss_update_iljung_bunryu_webdb()
        {
            string underbar = "_";

            string gye = "update";
            string menu = "ss_bunryu";

            string subdirectory = get_cafe_dbsv();

            string filename = gye + underbar + menu + ".php";

            string[] fdir = dir.Split(new char[] { 'レ' });

            string dir0 = HttpUtility.UrlEncode(fdir[0], Encoding.Default);
            string dir1 = fdir[1][fdir[1].Length - 1].ToString();
            dir1 = HttpUtility.UrlEncode(dir1, Encoding.Default);

            string dirs1 = HttpUtility.UrlEncode(fdir[1], Encoding.Default);
            string dir2 = HttpUtility.UrlEncode(fdir[2], Encoding.Default);

            string fdata = get_php_post(subdirectory + filename, "tn", dir1, "s7a", dir0, "s1", dirs1, "s7", dir2);
            filetext = fdata.Trim();
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Unlike do_ss_update_iljung_webdb, dir is not split: the whole string goes as sno,
        /// including the 'る' that picks "update_chumbu_sss.php" over "update_chumbu_ss.php".
        /// </summary>
        public void do_ss_update_iljung_chumbu()
        {
            string underbar = "_";

            string gye = "update";
            string menu = "chumbu";
            string menu2 = "ss";

            string subdirectory = get_cafe_dbsv();

            string filename = gye + underbar + menu + underbar + menu2 + ".php";

            if (dir.Contains("る"))
            {
                filename = gye + underbar + menu + underbar + menu2 + "s.php";
            }

            string dir1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            // The local dir2 is in scope here, so "this." is needed to read the field. tn is the
            // last character of the dir2 field, and s12 is the dir3 field.
            string dir2 = this.dir2[this.dir2.Length - 1].ToString();
            dir2 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string dir3 = HttpUtility.UrlEncode(this.dir3, Encoding.Default);

            string fdata = get_php_post(subdirectory + filename, "tn", dir2, "sno", dir1, "s12", dir3);
            filetext = fdata.Trim();
            DialogResult = DialogResult.OK;
        }


    }
}
