/*
 * Sends form-encoded POST requests to PHP scripts on a server whose base address comes from an ini
 * entry, and works out other server addresses from .uuu files, ini settings and a three-file
 * fallback chain. Each public do_ss_ or do_sstb_ method reads its inputs from the form's dir to
 * dir8 fields and URL-encodes them. It posts them through a get_php_post overload, stores the
 * trimmed reply in filetext and sets DialogResult to OK. The fields must be filled before a call,
 * and filetext holds the result afterwards. The result is "0" when the request failed.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Net;
using System.Windows.Forms;
using Ionic.Zip;
using System.Web;
using dravalio.schoolmaster.inicls;

namespace dravalio.web_hamsu_ss
{
    public sealed partial class popup_load_filenamelist_from_web : Form
    {
        //select suhap replyall
        public void do_ss_select_suhap_reply_allnae()
        {
            // The script name is built from parts joined by "_", giving
            // "select_suhap_replyall.php" under the get_cafe_dbsv path. dir is sent as "n6", dir2
            // as "n1" and dir3 as "yundo".
            string m = "_";
            string d = "select";
            string s = "suhap";
            string r = "replyall";
            string dsv = get_cafe_dbsv();
            string sfile = d + m + s + m + r + ".php";
            // Encoding.Default sets which bytes get percent-escaped, so non-ASCII text reaches the
            // server in that encoding. Each value must be escaped here because get_php_post adds
            // no escaping of its own.
            string enc_saun_xml = HttpUtility.UrlEncode(dir, Encoding.Default);
            string enc_dbsv = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string enc_yundo = HttpUtility.UrlEncode(dir3, Encoding.Default);
            string s10 = get_php_post(dsv + sfile, "yundo", enc_yundo, "n1", enc_dbsv, "n6", enc_saun_xml);
            // Trim runs before TrimEnd, so a reply such as "abcヲヲ\r\n" first loses the line break
            // and then every trailing "ヲ", leaving "abc". A failed post's "0" passes through
            // unchanged.
            filetext = s10.Trim().TrimEnd('ヲ');
            // Setting DialogResult on a form shown with ShowDialog closes it, and the caller then
            // reads filetext. OK is set whether or not the post succeeded, so callers must look at
            // filetext to tell a failure ("0") from a reply.
            DialogResult = DialogResult.OK;
        }
                //select suhap hak_dbsno
        public void do_ss_select_suhap_hak_dbsno()
        {
            // Posts only dir, as "n1", to "select_suhap_reply_hak.php".
            string m = "_";
            string d = "select";
            string s = "suhap";
            string r = "reply_hak";
            string dsv = get_cafe_dbsv();
            string sfile = d + m + s + m + r + ".php";
            string enc_saun_xml = HttpUtility.UrlEncode(dir, Encoding.Default);
            string s10 = get_php_post(dsv + sfile, "n1", enc_saun_xml);
            filetext = s10.Trim().TrimEnd('ヲ');
            DialogResult = DialogResult.OK;
        }
        public void do_ss_select_suhap_hak_dbsno_jj()
        {
            // Posts dir as "n1" and dir2 as "sno" to "select_suhap_reply_hak_jj.php".
            string m = "_";
            string d = "select";
            string s = "suhap";
            string r = "reply_hak_jj";
            string dsv = get_cafe_dbsv();
            string sfile = d + m + s + m + r + ".php";
            string enc_saun_xml = HttpUtility.UrlEncode(dir, Encoding.Default);
            string enc_sno = HttpUtility.UrlEncode(dir2, Encoding.Default);
            // Here TrimEnd runs before Trim, the reverse of most sibling methods. "abcヲ\r\n" keeps
            // its "ヲ", because the line break hides it from TrimEnd, and the later Trim then
            // removes only the whitespace, giving "abcヲ".
            string s10 = get_php_post(dsv + sfile, "n1", enc_saun_xml,"sno",enc_sno).TrimEnd('ヲ');
            filetext = s10.Trim();
            DialogResult = DialogResult.OK;
        }
        //select suhap hak_dbsno
        public void do_ss_select_suhap_hak_dbsno2()
        {
            // Posts dir as "n1" and dir2 as "n6" to "select_suhap_reply_hak2.php".
            string m = "_";
            string d = "select";
            string s = "suhap";
            string r = "reply_hak2";
            string dsv = get_cafe_dbsv();
            string sfile = d + m + s + m + r + ".php";
            string enc_saun_xml = HttpUtility.UrlEncode(dir, Encoding.Default);
            string enc_dbsv = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string s10 = get_php_post(dsv + sfile, "n1", enc_saun_xml,"n6",enc_dbsv);
            // Only whitespace is trimmed here, so any trailing "ヲ" in the reply stays in filetext.
            filetext = s10.Trim();
            DialogResult = DialogResult.OK;
        }
        public void do_ss_insert_suhap()
        {
            // Sends seven values to "insert_suhap2.php". The mapping as written is dir to n6, dir2
            // to n1, dir3 to yundo, dir4 to n2, dir5 to n5, dir6 to n3 and dir7 to n8; the key
            // order in the body follows the get_php_post call, not the field numbers.
            string m = "_";
            string ins = "insert";//insert
            string sta = "suhap2";
            string dsv = get_cafe_dbsv();
            string sfile = ins + m + sta + ".php";
            string enc_saun_xml = HttpUtility.UrlEncode(dir, Encoding.Default);
            string enc_sunang_nae = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string enc_hschul = HttpUtility.UrlEncode(dir3, Encoding.Default);
            string enc_ss_xml = HttpUtility.UrlEncode(dir4, Encoding.Default);
            string enc_sdo = HttpUtility.UrlEncode(dir5, Encoding.Default);
            string enc_ushbun = HttpUtility.UrlEncode(dir6, Encoding.Default);
            string enc_yundo = HttpUtility.UrlEncode(dir7, Encoding.Default);
            string s10 = get_php_post(dsv + sfile, "yundo", enc_hschul, "n1", enc_sunang_nae, "n2", enc_ss_xml, "n3", enc_ushbun, "n5", enc_sdo, "n6", enc_saun_xml, "n8", enc_yundo);
            filetext = s10.Trim().TrimEnd('ヲ');
            DialogResult = DialogResult.OK;
        }
        public void do_ss_insert_suhap_dell()
        {
            // Sends the same seven values as do_ss_insert_suhap, under the same keys, plus dir8 as
            // "dsno", to "insert_suhap2_dell.php".
            string m = "_";
            string ins = "insert";//insert
            string sta = "suhap2_dell";
            string dsv = get_cafe_dbsv();
            string sfile = ins + m + sta + ".php";
            string enc_saun_xml = HttpUtility.UrlEncode(dir, Encoding.Default);
            string enc_sunang_nae = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string enc_hschul = HttpUtility.UrlEncode(dir3, Encoding.Default);
            string enc_ss_xml = HttpUtility.UrlEncode(dir4, Encoding.Default);
            string enc_sdo = HttpUtility.UrlEncode(dir5, Encoding.Default);
            string enc_ushbun = HttpUtility.UrlEncode(dir6, Encoding.Default);
            string enc_yundo = HttpUtility.UrlEncode(dir7, Encoding.Default);
            string enc_dsno = HttpUtility.UrlEncode(dir8, Encoding.Default);
            string s10 = get_php_post(dsv + sfile, "yundo", enc_hschul, "n1", enc_sunang_nae, "n2", enc_ss_xml, "n3", enc_ushbun, "n5", enc_sdo, "n6", enc_saun_xml, "n8", enc_yundo, "dsno", enc_dsno);
            filetext = s10.Trim().TrimEnd('ヲ');
            DialogResult = DialogResult.OK;
        }

        public void do_ss_update_suhap_webdb()
        {
            // Posts to "update_suhap.php" with dir as "sno", dir3 as "n2" and dir4 as "n5".
            string m = "_";
            string upd = "update";
            string sta = "suhap";
            string dsv = get_cafe_dbsv();
            string sfile = upd + m + sta + ".php";
            string enc_dbsn = HttpUtility.UrlEncode(dir, Encoding.Default);
            string enc_ssmemo = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string enc_dbxml = HttpUtility.UrlEncode(dir3, Encoding.Default);
            string enc_sscolor = HttpUtility.UrlEncode(dir4, Encoding.Default);
            string s10 = get_php_post(dsv + sfile, "sno", enc_dbsn, "n2", enc_dbxml, "n5", enc_sscolor);
            filetext = s10.Trim().TrimEnd('ヲ');
            DialogResult = DialogResult.OK;
        }
        public void do_ss_update_suhap_webdb2()
        {
            // Posts to "update_suhap2.php" with dir as "n1", dir3 as "n2" and dir2 as "n6".
            string m = "_";
            string upd = "update";
            string sta = "suhap2";
            string dsv = get_cafe_dbsv();
            string sfile = upd + m + sta + ".php";
            string enc_saun_xml = HttpUtility.UrlEncode(dir, Encoding.Default);
            string enc_dbsv = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string enc_dbxml = HttpUtility.UrlEncode(dir3, Encoding.Default);
            string s10 = get_php_post(dsv + sfile, "n1", enc_saun_xml, "n2", enc_dbxml, "n6", enc_dbsv);
            filetext = s10.Trim().TrimEnd('ヲ');
            DialogResult = DialogResult.OK;
        }
        public void do_ss_del_suhap_webdb()
        {
            // Posts to "dell_suhap_many.php"; the value sent under "sno" is dir.
            string m = "_";
            string dele = "dell";
            string sta = "suhap";
            string s = "many";
            string dsv = get_cafe_dbsv();
            string sfile = dele + m + sta + m + s + ".php";
            string enc_dbxml = HttpUtility.UrlEncode(dir, Encoding.Default);
            string enc_dbsv = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string s10 = get_php_post(dsv + sfile, "sno", enc_dbxml);
            filetext = s10.Trim().TrimEnd('ヲ');
            DialogResult = DialogResult.OK;
        }
        public void do_ss_del_suhap_all_webdb()
        {
            // Posts to "dell_suhap_all.php" with dir2 under "n1" and dir under "n6".
            string m = "_";
            string dele = "dell";
            string sta = "suhap";
            string dsv = get_cafe_dbsv();
            string a = "all";
            string sfile = dele + m + sta + m + a + ".php";
            string enc_saun_xml = HttpUtility.UrlEncode(dir, Encoding.Default);
            string enc_dbsv = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string s10 = get_php_post(dsv + sfile, "n1", enc_dbsv,"n6",enc_saun_xml);
            filetext = s10.Trim().TrimEnd('ヲ');
            DialogResult = DialogResult.OK;
        }
        public void do_ss_del_suhap_all_webdb2()
        {
            // Posts to "dell_suhap_all2.php" with dir2 under "n1" and dir under "n6", the same
            // layout as do_ss_del_suhap_all_webdb but a different script.
            string m = "_";
            string dele = "dell";
            string sta = "suhap";
            string dsv = get_cafe_dbsv();
            string a = "all2";
            string sfile = dele + m + sta + m + a + ".php";
            string enc_dbsv = HttpUtility.UrlEncode(dir, Encoding.Default);
            string enc_not = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string s10 = get_php_post(dsv + sfile, "n1", enc_not, "n6", enc_dbsv);
            filetext = s10.Trim().TrimEnd('ヲ');
            DialogResult = DialogResult.OK;
        }
        
        //select sstb_all
       public void do_ss_select_all_tb()
        {
            // Posts to "select_sstb_by_ymd.php" with dir as "s6", dir3 as "tn" and dir2 as "s7".
            string m = "_";
            string d = "select";
            string s = "sstb";
            string r = "by_ymd";
            string dsv = get_cafe_dbsv();
            string sfile = d + m + s + m + r + ".php";
            string enc_saun_xml = HttpUtility.UrlEncode(dir, Encoding.Default);
            string enc_dbsv = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string enc_yundo = HttpUtility.UrlEncode(dir3, Encoding.Default);
            string s10 = get_php_post(dsv + sfile, "s6", enc_saun_xml, "tn",enc_yundo,"s7",enc_dbsv);
            filetext = s10.Trim().TrimEnd('ヲ');
            DialogResult = DialogResult.OK;
        }
        public void do_sstb_select_name()
        {
            // Posts to "select_sstb_name.php" with dir as "s6" and dir2 as "tn".
            string m = "_";
            string d = "select";
            string s = "sstb";
            string r = "name";
            string dsv = get_cafe_dbsv();
            string sfile = d + m + s + m + r + ".php";
            string enc_saun_xml = HttpUtility.UrlEncode(dir, Encoding.Default);
            string enc_dbsv = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string s10 = get_php_post(dsv + sfile, "s6", enc_saun_xml, "tn", enc_dbsv);
            filetext = s10.Trim().TrimEnd('ヲ');
            DialogResult = DialogResult.OK;
        }
        //del sstb_all
        public void do_sstb_del_a()
        {
            // Posts to "dell_sstb.php" with dir as "s6", dir2 as "tn", dir3 as "s4" and dir4 as
            // "s7". The reply is only whitespace-trimmed.
            string m = "_";
            string dele = "dell";
            string sta = "sstb";
            string dsv = get_cafe_dbsv();
            string sfile = dele + m + sta + ".php";
            string enc_saun_xml = HttpUtility.UrlEncode(dir, Encoding.Default);
            string enc_dbsv = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string enc_sunang_nae = HttpUtility.UrlEncode(dir3, Encoding.Default);
            string enc_dbyymmdd = HttpUtility.UrlEncode(dir4, Encoding.Default);
            string s10 = get_php_post(dsv + sfile, "s6", enc_saun_xml,"tn",enc_dbsv, "s4", enc_sunang_nae,"s7",enc_dbyymmdd);
            filetext = s10.Trim();
            DialogResult = DialogResult.OK;
        }

        //update sstb_all
        public void do_sstb_update_tb_name()
        {
            // Posts to "update_sstb_name.php" with dir as "s6", dir2 as "tn", dir3 as "sno" and
            // dir4 as "s2"; the reply is only whitespace-trimmed.
            string m = "_";
            string dele = "update";
            string sta = "sstb";
            string r = "name";
            string dsv = get_cafe_dbsv();
            string sfile = dele + m + sta + m + r + ".php";
            string enc_saun_xml = HttpUtility.UrlEncode(dir, Encoding.Default);
            string enc_db = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string enc_sno = HttpUtility.UrlEncode(dir3, Encoding.Default);
            string enc_s2 = HttpUtility.UrlEncode(dir4, Encoding.Default);
            string s10 = get_php_post(dsv + sfile, "s6", enc_saun_xml,"tn",enc_db,"sno",enc_sno,"s2", enc_s2);
            filetext = s10.Trim();
            DialogResult = DialogResult.OK;
        }
        //insert sstb_all
        public void do_sstb_insert()
        {
            // Posts to "insert_sstb.php": dir goes out as "tn", and dir2 is split into ten values
            // sent as s1 through s10.
            string m = "_";
            string insert = "insert";
            string sta = "sstb";
            string dsv = get_cafe_dbsv();
            string sfile = insert + m + sta + ".php";
            string[] sin1arr;
            string enc_saun_xml = HttpUtility.UrlEncode(dir, Encoding.Default);
            // dir2 must hold at least ten parts separated by "レ". With fewer, the indexing below
            // throws IndexOutOfRangeException before any request is sent, and parts after the
            // tenth are dropped. "p1レp2レ…レp10" gives s1="p1" through s10="p10".
            sin1arr = dir2.Split('レ');
            string enc_chul1 = HttpUtility.UrlEncode(sin1arr[0], Encoding.Default);
            string enc_chul2 = HttpUtility.UrlEncode(sin1arr[1], Encoding.Default);
            string enc_chul3 = HttpUtility.UrlEncode(sin1arr[2], Encoding.Default);
            string enc_chul4 = HttpUtility.UrlEncode(sin1arr[3], Encoding.Default);
            string enc_chul5 = HttpUtility.UrlEncode(sin1arr[4], Encoding.Default);
            string enc_chul6 = HttpUtility.UrlEncode(sin1arr[5], Encoding.Default);
            string enc_chul7 = HttpUtility.UrlEncode(sin1arr[6], Encoding.Default);
            string enc_chul8 = HttpUtility.UrlEncode(sin1arr[7], Encoding.Default);
            string enc_chul9 = HttpUtility.UrlEncode(sin1arr[8], Encoding.Default);
            string enc_chul10 = HttpUtility.UrlEncode(sin1arr[9], Encoding.Default);
            
            // "s6" here carries the sixth part of dir2, whereas the other sstb methods send dir
            // under "s6".
            string s10 = get_php_post(dsv + sfile, "tn", enc_saun_xml, "s1", enc_chul1, "s2", enc_chul2,"s3", enc_chul3,"s4", enc_chul4,"s5", enc_chul5,"s6", enc_chul6,"s7", enc_chul7,"s8", enc_chul8,"s9", enc_chul9,"s10", enc_chul10);
            filetext = s10.Trim();
            DialogResult = DialogResult.OK;
        }
        public void do_sstb_insert_name()
        {
            // Posts to "insert_sstb_name.php" with dir as "tn", dir4 as "s2", dir3 as "s4" and
            // dir2 as "s6".
            string m = "_";
            string insert = "insert";
            string sta = "sstb";
            string r = "name";
            string dsv = get_cafe_dbsv();
            string sfile = insert + m + sta + m + r + ".php";
            string enc_saun_xml = HttpUtility.UrlEncode(dir, Encoding.Default);
            string enc_dbsv = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string enc_a = HttpUtility.UrlEncode(dir3, Encoding.Default);
            string enc_v = HttpUtility.UrlEncode(dir4, Encoding.Default);
            string s10 = get_php_post(dsv + sfile, "tn", enc_saun_xml, "s2", enc_v, "s4", enc_a, "s6", enc_dbsv);
            filetext = s10.Trim();
            DialogResult = DialogResult.OK;
        }




        private string get_last2_yundo(string yundo)
        {
            // Only a four-character value is shortened, to its last two characters: "1234" gives
            // "34", while "123" or "12345" comes back unchanged. A null argument throws
            // NullReferenceException at the Length check.
            if (yundo.Length == 4)
            {
                return yundo.Substring(2, 2);
            }
            return yundo;
        }
        //inifile
        private string get_cafe_dbsv()
        {
            return "http://" + IniControl.getIni(".\\liju", "serv", "s1") + "schoolschedule/data/";
        }
        private string get_miree_dbsv()
        {
            // Follows the same pattern with the "w2" entry and without the "data/" segment.
            return "http://" + IniControl.getIni(".\\liju", "serv", "w2") + "schoolschedule/";
        }
        private string get_main_server_url1()
        {
            return "http://" + get_amfromfile("lijuso1.uuu");
        }
        private string get_main_server_url2()
        {
            return "http://" + get_amfromfile("lijuso2.uuu");
        }
        private string get_main_server_url3()
        {
            return "http://" + get_amfromfile("lijuso3.uuu");
        }
        private string get_hak_server_url()
        {
            // The order of precedence is the orid.ini switch, then nojiyuk, then the jiyuk_com
            // field. With get_server equal to "1", the direct route decides and the branches below
            // are skipped.
            if (IniControl.getIni(".\\orid.ini", "server", "get_server") == "1")
            {
                return get_hak_server_url_direct();
            }
            // When nojiyuk is true, jiyuk and ahak come from the login section of usd.ini instead
            // of the jiyuk_com and ahak_com fields.
            if (nojiyuk)
            {
                string u_jiyuk = IniControl.getIni(".\\usd.ini", "login", "jiyuk");
                // The "개인" value bypasses the per-server lookup and uses the fixed folder built by
                // get_gaein_url.
                if (u_jiyuk == "개인")
                {
                    return get_gaein_url();
                }
                return get_hak_server_url(u_jiyuk, IniControl.getIni(".\\usd.ini", "login", "ahak"));
            }
            if (jiyuk_com == "개인")
            {
                return get_gaein_url();
            }
            return get_hak_server_url(jiyuk_com, ahak_com);
        }
        private string get_hak_server_url(string jiyuk, string hak)
        {
            // Tries lijuso1.uuu, then lijuso2.uuu, then lijuso3.uuu. A result is accepted when it
            // is shorter than 200 characters and contains no "ロ", which get_hak_serve returns on
            // failure. The third result is returned unchecked, so callers can still receive "ロ".
            string url;
            url = get_hak_serve(jiyuk, hak, "lijuso1.uuu");
            if (url.Length < 200 && !url.Contains("ロ"))
            {
                return url;
            }
            url = get_hak_serve(jiyuk, hak, "lijuso2.uuu");
            if (url.Length < 200 && !url.Contains("ロ"))
            {
                return url;
            }
            url = get_hak_serve(jiyuk, hak, "lijuso3.uuu");
            return url;
        }
        private string get_hak_serve(string jiyuk, string hak, string lijuso)
        {
            string main_server_url = "http://" + get_amfromfile(lijuso);
            string jiyuk_chosung = get_jiyuk_chosung(jiyuk, hak);
            // This start value is always overwritten by the download, because any exception
            // returns "ロ" directly from the catch.
            string url2 = "ロ";
            try
            {
                string full_url = main_server_url + jiyuk_chosung + "suf";
                WebClient webClient = new WebClient();
                using (Stream stream = webClient.OpenRead(full_url))
                {
                    // The body is decoded with Encoding.Default, as are the replies in get_php and
                    // get_php_post.
                    using (StreamReader streamReader = new StreamReader(stream, Encoding.Default))
                    {
                        url2 = streamReader.ReadToEnd();
                    }
                }
            }
            catch
            {
                return "ロ";
            }
            return "http://" + url2.Trim() + get_jiyuk_chosung_hak(jiyuk, hak);
        }
        private string get_hak_server_url_direct()
        {
            string ss_sv;
            try
            {
                // lijuso_old.uuu replaces lijuso.uuu when ee_lastyear is set.
                string l_ss_sv = "lijuso.uuu";
                if (ee_lastyear)
                {
                    l_ss_sv = "lijuso_old.uuu";
                }
                ss_sv = "http://" + get_amfromfile(l_ss_sv);
                if (ss_sv.Length < 10)
                {
                    throw new Exception();
                }
            }
            catch
            {
                // The fallback makes the same choice between usd.ini and the fields as
                // get_hak_server_url.
                if (nojiyuk)
                {
                    return get_hak_server_url(IniControl.getIni(".\\usd.ini", "login", "jiyuk"), IniControl.getIni(".\\usd.ini", "login", "ahak"));
                }
                return get_hak_server_url(jiyuk_com, ahak_com);
            }
            // The "개인" check looks at both the field and usd.ini, whatever nojiyuk is. It runs
            // only once a usable direct address has been found.
            if (jiyuk_com == "개인" || IniControl.getIni(".\\usd.ini", "login", "jiyuk") == "개인")
            {
                return get_gaein_url();
            }
            if (nojiyuk)
            {
                // When nojiyuk is set, the parameterless get_jiyuk_chosung_hak overload supplies
                // the suffix instead of the two-argument one.
                return ss_sv + get_jiyuk_chosung_hak();
            }
            return ss_sv + get_jiyuk_chosung_hak(jiyuk_com, ahak_com);
        }
        private string get_gaein_url()
        {
            // Picks the same file as the direct route, lijuso_old.uuu under ee_lastyear, and
            // appends the folder "개인/" to its address.
            string lijuso = "lijuso.uuu";
            if (ee_lastyear)
            {
                lijuso = "lijuso_old.uuu";
            }
            string hak_server_url = "http://" + get_amfromfile(lijuso);
            return hak_server_url + "개인/";
        }

        private string get_hak_server_url_root()
        {
            // Uses the same switch as get_hak_server_url, but here the nojiyuk choice between
            // usd.ini and the fields applies on both branches.
            if (IniControl.getIni(".\\orid.ini", "server", "get_server") == "1")
            {
                if (nojiyuk)
                {
                    return get_hak_serve_root_direct(IniControl.getIni(".\\usd.ini", "login", "jiyuk"), IniControl.getIni(".\\usd.ini", "login", "ahak"));
                }
                return get_hak_serve_root_direct(jiyuk_com, ahak_com);
            }
            if (nojiyuk)
            {
                return get_hak_server_url_root(IniControl.getIni(".\\usd.ini", "login", "jiyuk"), IniControl.getIni(".\\usd.ini", "login", "ahak"));
            }
            return get_hak_server_url_root(jiyuk_com, ahak_com);
        }

        private string get_hak_server_url_root(string jiyuk, string hak)
        {
            // Uses the same three-file chain and acceptance rule as get_hak_server_url(string,
            // string), but each candidate is a root address without the per-hak suffix.
            string url;
            url = get_hak_serve_root(jiyuk, hak, "lijuso1.uuu");
            if (url.Length < 200 && !url.Contains("ロ"))
            {
                return url;
            }
            url = get_hak_serve_root(jiyuk, hak, "lijuso2.uuu");
            if (url.Length < 200 && !url.Contains("ロ"))
            {
                return url;
            }
            url = get_hak_serve_root(jiyuk, hak, "lijuso3.uuu");
            return url;
        }
        private string get_hak_serve_root(string jiyuk, string hak, string lijuso)
        {
            // Follows the same download steps as get_hak_serve, returning "ロ" on any exception.
            string main_server_url = "http://" + get_amfromfile(lijuso);
            string jiyuk_chosung = get_jiyuk_chosung(jiyuk, hak);
            string url2 = "ロ";
            try
            {
                string full_url = main_server_url + jiyuk_chosung + "suf";
                WebClient webClient = new WebClient();
                using (Stream stream = webClient.OpenRead(full_url))
                {
                    using (StreamReader streamReader = new StreamReader(stream, Encoding.Default))
                    {
                        url2 = streamReader.ReadToEnd();
                    }
                }
            }
            catch
            {
                return "ロ";
            }
            return "http://" + url2.Trim();
        }
        private string get_hak_serve_root_direct(string jiyuk, string hak)
        {
            try
            {
                // Always reads lijuso.uuu; ee_lastyear is not consulted here. Addresses under
                // three characters fall through to the catch, as in get_hak_server_url_direct.
                string ss_sv = "http://" + get_amfromfile("lijuso.uuu");
                if (ss_sv.Length < 10)
                {
                    throw new Exception();
                }
                return ss_sv;
            }
            catch
            {
                // The catch repeats the chain of get_hak_server_url_root(string, string),
                // including its unchecked third result.
                string url;
                url = get_hak_serve_root(jiyuk, hak, "lijuso1.uuu");
                if (url.Length < 200 && !url.Contains("ロ"))
                {
                    return url;
                }
                url = get_hak_serve_root(jiyuk, hak, "lijuso2.uuu");
                if (url.Length < 200 && !url.Contains("ロ"))
                {
                    return url;
                }
                url = get_hak_serve_root(jiyuk, hak, "lijuso3.uuu");
                return url;
            }
        }
        private string get_data_server_url_direct()
        {
            // Appends "data/" to the lijuso_down.uuu value; get_data_server_url_direct_main
            // returns the same address without it.
            return "http://" + get_amfromfile("lijuso_down.uuu") + "data/";
        }
        private string get_data_server_url_direct_main()
        {
            return "http://" + get_amfromfile("lijuso_down.uuu");
        }

        private string get_php(string url)
        {
            // These are declared outside try so that finally can close whatever was opened before
            // a failure.
            HttpWebResponse response = null;
            Stream stream = null;
            StreamReader sr = null;
            string s = "";
            try
            {
                // Sends a plain GET. GetResponse throws WebException for HTTP error statuses as
                // well as connection failures, and the catch turns every such case into "ロ".
                response = (HttpWebResponse)WebRequest.Create(url).GetResponse();
                stream = response.GetResponseStream();
                sr = new StreamReader(stream, Encoding.Default);
                s = sr.ReadToEnd();
            }
            catch
            {
                s = "ロ";
            }
            finally
            {
                // Closes in reverse order of opening, which is reader, stream, response, skipping
                // any that were never created.
                if (sr != null) sr.Close();
                if (stream != null) stream.Close();
                if (response != null) response.Close();
            }
            return s;
        }
        private string get_php_encoding(string url,Encoding enc)
        {
            // Works like get_php, except that the caller chooses the Encoding used to decode the
            // reply; failures still return "ロ".
            HttpWebResponse response = null;
            Stream stream = null;
            StreamReader sr = null;
            string s = "";
            try
            {
                response = (HttpWebResponse)WebRequest.Create(url).GetResponse();
                stream = response.GetResponseStream();
                sr = new StreamReader(stream, enc);
                s = sr.ReadToEnd();
            }
            catch
            {
                s = "ロ";
            }
            finally
            {
                if (sr != null) sr.Close();
                if (stream != null) stream.Close();
                if (response != null) response.Close();
            }
            return s;
        }
        /// <summary>
        /// Sends one name=value pair as a form-encoded POST body and returns the reply decoded with
        /// Encoding.Default, or "0" if any step throws.
        /// </summary>
        private string get_php_post(string url,string byunsu1,string nae1)
        {
            HttpWebResponse webResponse = null;
            Stream requestStream = null;
            Stream stream = null;
            StreamReader streamReader = null;
            // "0" is the failure result, because the empty catch leaves it unchanged. A timeout,
            // connection error, HTTP error status or failure while reading the reply all return
            // "0".
            string text = "0";
            try
            {
                // Name and value are joined without escaping, so values must already have been
                // through HttpUtility.UrlEncode. An encoded "a&b" becomes "a%26b" and stays a
                // single value.
                string text2 = byunsu1 + "=" + nae1;
                WebRequest webRequest = WebRequest.Create(url);
                // After URL-encoding the body is plain ASCII, so UTF-8 yields the same bytes. The
                // character set of the original text was fixed by Encoding.Default when the caller
                // encoded it.
                byte[] bytes = Encoding.UTF8.GetBytes(text2);
                // The timeout is 60000 ms (60 seconds) and applies to getting the request stream
                // and the response.
                webRequest.Timeout = 60000;
                webRequest.ContentType = "application/x-www-form-urlencoded";
                webRequest.Method = "POST";
                // ContentLength must be set before GetRequestStream and must equal the number of
                // bytes written next.
                webRequest.ContentLength = (long)bytes.Length;
                requestStream = webRequest.GetRequestStream();
                requestStream.Write(bytes, 0, bytes.Length);
                // Closing the request stream completes the body before GetResponse is called. The
                // finally block closes it as well, which covers a failure during Write.
                requestStream.Close();
                webResponse = (HttpWebResponse)webRequest.GetResponse();
                stream = webResponse.GetResponseStream();
                streamReader = new StreamReader(stream, Encoding.Default);
                text = streamReader.ReadToEnd();

            }
            catch
            {
                
            }
            finally
            {
                // Closes the reader, response stream, response and request stream in that order;
                // each null check skips an object that was never created.
                if (streamReader != null)
                {
                    streamReader.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
                if (webResponse != null)
                {
                    webResponse.Close();
                }
                if (requestStream != null)
                {
                    requestStream.Close();
                }


            }
            return text;
        }

        /// <summary>
        /// Sends two pairs joined by "&amp;" in argument order, so get_php_post(url, "n1", "a",
        /// "sno", "b") sends "n1=a&amp;sno=b". Timeout, encoding, cleanup and the "0" failure
        /// result match the one-pair version.
        /// </summary>
        private string get_php_post(string url, string byunsu1, string nae1,string byunsu2,string nae2)
        {
            HttpWebResponse webResponse = null;
            Stream requestStream = null;
            Stream stream = null;
            StreamReader streamReader = null;
            string text = "0";
            try
            {
                // Neither pair is escaped here, so both values must arrive already URL-encoded.
                string text2 = byunsu1 + "=" + nae1+ "&" +byunsu2+ "=" + nae2;
                WebRequest webRequest = WebRequest.Create(url);
                byte[] bytes = Encoding.UTF8.GetBytes(text2);
                webRequest.Timeout = 60000;
                webRequest.ContentType = "application/x-www-form-urlencoded";
                webRequest.Method = "POST";
                webRequest.ContentLength = (long)bytes.Length;
                requestStream = webRequest.GetRequestStream();
                requestStream.Write(bytes, 0, bytes.Length);
                requestStream.Close();
                webResponse = (HttpWebResponse)webRequest.GetResponse();
                stream = webResponse.GetResponseStream();
                streamReader = new StreamReader(stream, Encoding.Default);
                text = streamReader.ReadToEnd();

            }
            catch
            {

            }
            finally
            {
                if (streamReader != null)
                {
                    streamReader.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
                if (webResponse != null)
                {
                    webResponse.Close();
                }
                if (requestStream != null)
                {
                    requestStream.Close();
                }


            }
            return text;
        }
        /// <summary>
        /// Sends three pairs in argument order and is used by do_ss_select_suhap_reply_allnae,
        /// do_ss_select_all_tb and do_ss_update_suhap_webdb. A failure returns "0".
        /// </summary>
        private string get_php_post(string url, string byunsu1, string nae1, string byunsu2, string nae2,string byunsu3, string nae3)
        {
            HttpWebResponse webResponse = null;
            Stream requestStream = null;
            Stream stream = null;
            StreamReader streamReader = null;
            string text = "0";
            try
            {
                // With ("yundo", "x", "n1", "y", "n6", "z"), the body is "yundo=x&n1=y&n6=z".
                string text2 = byunsu1 + "=" + nae1 + "&" + byunsu2 + "=" + nae2 + "&" + byunsu3 + "=" + nae3;
                WebRequest webRequest = WebRequest.Create(url);
                byte[] bytes = Encoding.UTF8.GetBytes(text2);
                webRequest.Timeout = 60000;
                webRequest.ContentType = "application/x-www-form-urlencoded";
                webRequest.Method = "POST";
                webRequest.ContentLength = (long)bytes.Length;
                requestStream = webRequest.GetRequestStream();
                requestStream.Write(bytes, 0, bytes.Length);
                requestStream.Close();
                webResponse = (HttpWebResponse)webRequest.GetResponse();
                stream = webResponse.GetResponseStream();
                streamReader = new StreamReader(stream, Encoding.Default);
                text = streamReader.ReadToEnd();

            }
            catch
            {

            }
            finally
            {
                if (streamReader != null)
                {
                    streamReader.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
                if (webResponse != null)
                {
                    webResponse.Close();
                }
                if (requestStream != null)
                {
                    requestStream.Close();
                }


            }
            return text;
        }
        /// <summary>
        /// Sends four pairs in argument order, as the dell_sstb, update_sstb_name and
        /// insert_sstb_name requests do, and otherwise matches the smaller overloads.
        /// </summary>
        private string get_php_post(string url, string byunsu1, string nae1, string byunsu2, string nae2,string byunsu3, string nae3,string byunsu4, string nae4)
        {
            HttpWebResponse webResponse = null;
            Stream requestStream = null;
            Stream stream = null;
            StreamReader streamReader = null;
            string text = "0";
            try
            {
                string text2 = byunsu1 + "=" + nae1 + "&" + byunsu2 + "=" + nae2 + "&" + byunsu3 + "=" + nae3 + "&" + byunsu4 + "=" + nae4;
                WebRequest webRequest = WebRequest.Create(url);
                byte[] bytes = Encoding.UTF8.GetBytes(text2);
                webRequest.Timeout = 60000;
                webRequest.ContentType = "application/x-www-form-urlencoded";
                webRequest.Method = "POST";
                webRequest.ContentLength = (long)bytes.Length;
                requestStream = webRequest.GetRequestStream();
                requestStream.Write(bytes, 0, bytes.Length);
                requestStream.Close();
                webResponse = (HttpWebResponse)webRequest.GetResponse();
                stream = webResponse.GetResponseStream();
                streamReader = new StreamReader(stream, Encoding.Default);
                text = streamReader.ReadToEnd();

            }
            catch
            {

            }
            finally
            {
                if (streamReader != null)
                {
                    streamReader.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
                if (webResponse != null)
                {
                    webResponse.Close();
                }
                if (requestStream != null)
                {
                    requestStream.Close();
                }


            }
            return text;
        }
        /// <summary>
        /// Sends five pairs in argument order; the body layout, 60-second timeout and "0" failure
        /// result are the same as in the other overloads.
        /// </summary>
        private string get_php_post(string url, string byunsu1, string nae1, string byunsu2, string nae2, string byunsu3, string nae3, string byunsu4, string nae4,string byunsu5, string nae5)
        {
            HttpWebResponse webResponse = null;
            Stream requestStream = null;
            Stream stream = null;
            StreamReader streamReader = null;
            string text = "0";
            try
            {
                string text2 = byunsu1 + "=" + nae1 + "&" + byunsu2 + "=" + nae2 + "&" + byunsu3 + "=" + nae3 + "&" + byunsu4 + "=" + nae4+"&"+byunsu5+"="+nae5;
                WebRequest webRequest = WebRequest.Create(url);
                byte[] bytes = Encoding.UTF8.GetBytes(text2);
                webRequest.Timeout = 60000;
                webRequest.ContentType = "application/x-www-form-urlencoded";
                webRequest.Method = "POST";
                webRequest.ContentLength = (long)bytes.Length;
                requestStream = webRequest.GetRequestStream();
                requestStream.Write(bytes, 0, bytes.Length);
                requestStream.Close();
                webResponse = (HttpWebResponse)webRequest.GetResponse();
                stream = webResponse.GetResponseStream();
                streamReader = new StreamReader(stream, Encoding.Default);
                text = streamReader.ReadToEnd();

            }
            catch
            {

            }
            finally
            {
                if (streamReader != null)
                {
                    streamReader.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
                if (webResponse != null)
                {
                    webResponse.Close();
                }
                if (requestStream != null)
                {
                    requestStream.Close();
                }


            }
            return text;
        }
        /// <summary>
        /// Sends six pairs in argument order, joined by "&amp;" without escaping.
        /// </summary>
        private string get_php_post(string url, string byunsu1, string nae1, string byunsu2, string nae2, string byunsu3, string nae3, string byunsu4, string nae4, string byunsu5, string nae5,string byunsu6,string nae6)
        {
            HttpWebResponse webResponse = null;
            Stream requestStream = null;
            Stream stream = null;
            StreamReader streamReader = null;
            string text = "0";
            try
            {
                string text2 = byunsu1 + "=" + nae1 + "&" + byunsu2 + "=" + nae2 + "&" + byunsu3 + "=" + nae3 + "&" + byunsu4 + "=" + nae4 + "&" + byunsu5 + "=" + nae5 + "&" + byunsu6 + "=" + nae6;
                WebRequest webRequest = WebRequest.Create(url);
                byte[] bytes = Encoding.UTF8.GetBytes(text2);
                webRequest.Timeout = 60000;
                webRequest.ContentType = "application/x-www-form-urlencoded";
                webRequest.Method = "POST";
                webRequest.ContentLength = (long)bytes.Length;
                requestStream = webRequest.GetRequestStream();
                requestStream.Write(bytes, 0, bytes.Length);
                requestStream.Close();
                webResponse = (HttpWebResponse)webRequest.GetResponse();
                stream = webResponse.GetResponseStream();
                streamReader = new StreamReader(stream, Encoding.Default);
                text = streamReader.ReadToEnd();

            }
            catch
            {

            }
            finally
            {
                if (streamReader != null)
                {
                    streamReader.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
                if (webResponse != null)
                {
                    webResponse.Close();
                }
                if (requestStream != null)
                {
                    requestStream.Close();
                }


            }
            return text;
        }
        /// <summary>
        /// Sends seven pairs in argument order, as do_ss_insert_suhap does. A failure anywhere
        /// returns "0", which that caller stores in filetext.
        /// </summary>
        private string get_php_post(string url, string byunsu1, string nae1, string byunsu2, string nae2, string byunsu3, string nae3, string byunsu4, string nae4, string byunsu5, string nae5,string byunsu6,string nae6,string byunsu7,string nae7)
        {
            HttpWebResponse webResponse = null;
            Stream requestStream = null;
            Stream stream = null;
            StreamReader streamReader = null;
            string text = "0";
            try
            {
                // The body follows argument order, not key names. do_ss_insert_suhap's call yields
                // "yundo=…&n1=…&n2=…&n3=…&n5=…&n6=…&n8=…".
                string text2 = byunsu1 + "=" + nae1 + "&" + byunsu2 + "=" + nae2 + "&" + byunsu3 + "=" + nae3 + "&" + byunsu4 + "=" + nae4 + "&" + byunsu5 + "=" + nae5 + "&" + byunsu6 + "=" + nae6 + "&" + byunsu7 + "=" + nae7;
                
                WebRequest webRequest = WebRequest.Create(url);
                byte[] bytes = Encoding.UTF8.GetBytes(text2);
                webRequest.Timeout = 60000;
                webRequest.ContentType = "application/x-www-form-urlencoded";
                webRequest.Method = "POST";
                webRequest.ContentLength = (long)bytes.Length;
                requestStream = webRequest.GetRequestStream();
                requestStream.Write(bytes, 0, bytes.Length);
                requestStream.Close();
                webResponse = (HttpWebResponse)webRequest.GetResponse();
                stream = webResponse.GetResponseStream();
                streamReader = new StreamReader(stream, Encoding.Default);
                text = streamReader.ReadToEnd();

            }
            catch
            {

            }
            finally
            {
                if (streamReader != null)
                {
                    streamReader.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
                if (webResponse != null)
                {
                    webResponse.Close();
                }
                if (requestStream != null)
                {
                    requestStream.Close();
                }


            }
            return text;
        }
    }
}
