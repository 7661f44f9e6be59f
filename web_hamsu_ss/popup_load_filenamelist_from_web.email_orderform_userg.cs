/*
 * Sends the form's input fields (dir through dir8, plus jiyuk_com and ahak_com) to server-side PHP
 * scripts and records each reply on the form for the code that opened it. Each method builds a URL
 * from a base address and a script name, encodes every input with HttpUtility.UrlEncode using
 * Encoding.Default, and sends it through get_php, get_php_encoding or get_php_post. It then stores
 * the outcome in filetext, rr or webfile_time and sets DialogResult, which closes a form shown
 * with ShowDialog. The result fields are always written before DialogResult, so the caller can
 * read them as soon as ShowDialog returns. Several methods unpack a single dir string split on
 * 'レ', '_' or 'ヲ', so the caller must pack those fields in the exact layout each method indexes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using Ionic.Zip;
using System.Web;
using System.Security.Cryptography;


namespace dravalio.web_hamsu_ss
{
    public sealed partial class popup_load_filenamelist_from_web : Form
    {
        
        /// <summary>
        /// Sends seven path parts to read_filenae7.php as ffile1 to ffile7 and stores the trimmed
        /// reply in filetext. The reply is decoded as UTF-8, while the query values are encoded
        /// with Encoding.Default, so the two sides use different encodings on purpose here.
        /// </summary>
        public void read_web_textfile7_nae_do()
        {/////
            String server;

            String link2;

            String ffile0_enc;
            String ffile1_enc;
            String ffile2_enc;
            String ffile3_enc;
            String ffile4_enc;
            String ffile5_enc;
            String ffile6_enc;


            server = get_hak_server_url();
            // The query string already ends in "ffile1=./", so the encoded dir is appended
            // straight after it. For example, dir "a" gives ffile1=./a, which the script receives
            // as a path relative to its own folder.
            link2 = "read_filenae7.php?ffile1=./";
            ffile0_enc = HttpUtility.UrlEncode(dir, Encoding.Default);
            ffile1_enc = HttpUtility.UrlEncode(dir2, Encoding.Default);
            ffile2_enc = HttpUtility.UrlEncode(dir3, Encoding.Default);
            ffile3_enc = HttpUtility.UrlEncode(dir4, Encoding.Default);
            ffile4_enc = HttpUtility.UrlEncode(dir5, Encoding.Default);
            ffile5_enc = HttpUtility.UrlEncode(dir6, Encoding.Default);
            ffile6_enc = HttpUtility.UrlEncode(dir7, Encoding.Default);
             

            // The parameter order is fixed: dir goes to ffile1, dir2 to ffile2, and so on up to
            // dir7 to ffile7. Changing which field feeds which parameter changes the path the
            // script reads.
            filetext = get_php_encoding(server + link2 + ffile0_enc + "&ffile2=" + ffile1_enc + "&ffile3=" + ffile2_enc + "&ffile4=" + ffile3_enc + "&ffile5=" + ffile4_enc + "&ffile6=" + ffile5_enc + "&ffile7=" + ffile6_enc, Encoding.UTF8).Trim();

            // This is set after filetext is written, because setting DialogResult closes the modal
            // form.
            this.DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// Same as the seven-part read, with one more level: dir8 is sent as ffile8 to
        /// read_filenae8.php. All eight fields must be set, because HttpUtility.UrlEncode returns
        /// null for a null string, and null concatenates as an empty value.
        /// </summary>
        public void read_web_textfile8_nae_do()
        {/////
            String server;

            String link2;

            String ffile0_enc;
            String ffile1_enc;
            String ffile2_enc;
            String ffile3_enc;
            String ffile4_enc;
            String ffile5_enc;
            String ffile6_enc;
            String ffile7_enc;


            server = get_hak_server_url();
            link2 = "read_filenae8.php?ffile1=./";
            ffile0_enc = HttpUtility.UrlEncode(dir, Encoding.Default);
            ffile1_enc = HttpUtility.UrlEncode(dir2, Encoding.Default);
            ffile2_enc = HttpUtility.UrlEncode(dir3, Encoding.Default);
            ffile3_enc = HttpUtility.UrlEncode(dir4, Encoding.Default);
            ffile4_enc = HttpUtility.UrlEncode(dir5, Encoding.Default);
            ffile5_enc = HttpUtility.UrlEncode(dir6, Encoding.Default);
            ffile6_enc = HttpUtility.UrlEncode(dir7, Encoding.Default);
            ffile7_enc = HttpUtility.UrlEncode(dir8, Encoding.Default);


            filetext = get_php_encoding(server + link2 + ffile0_enc + "&ffile2=" + ffile1_enc + "&ffile3=" + ffile2_enc + "&ffile4=" + ffile3_enc + "&ffile5=" + ffile4_enc + "&ffile6=" + ffile5_enc + "&ffile7=" + ffile6_enc + "&ffile8=" + ffile7_enc, Encoding.UTF8).Trim();

            this.DialogResult = DialogResult.OK;

        }

        
        /// <summary>
        /// Fetches a time string from get_nowtime2.php on the main server and stores the trimmed
        /// UTF-8 reply in filetext, without changing its contents.
        /// </summary>
        public void get_nowtime2_do()
        {//

            String server;

            String link2;

            server = get_main_server_url1();
            link2 = "get_nowtime2.php";

            filetext = get_php_encoding(server + link2, Encoding.UTF8).Trim();

            this.DialogResult = DialogResult.OK;

        }
        /// <summary>
        /// Like get_nowtime2_do, but it asks get_time_num.php on the hak server, so the base URL
        /// and script differ while the handling of the reply is the same.
        /// </summary>
        public void get_nowtime3_do()
        {//

            String server;

            String link2;

            server = get_hak_server_url();
            link2 = "get_time_num.php";

            filetext = get_php_encoding(server + link2, Encoding.UTF8).Trim();

            this.DialogResult = DialogResult.OK;

        }


        /// <summary>
        /// Fetches the time from get_nowtime.php and replaces the lowercase markers with Korean
        /// morning and afternoon words before storing it in filetext.
        /// </summary>
        public void get_nowtime_do()
        {
            String server;

            String link2;

            server = get_main_server_url1();
            link2 = "get_nowtime.php";

            String tm12;
            tm12 = get_php_encoding(server + link2, Encoding.UTF8).Trim();

            // Replace is case-sensitive and matches anywhere in the string. For example, "pm 3:10"
            // becomes "오후 3:10", while "PM 3:10" passes through unchanged.
            filetext = tm12.Replace("am", "오전").Replace("pm", "오후");

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Asks read_filetime_nae.php about the path made from dir (after "./") and dir2, and
        /// stores the trimmed reply in filetext.
        /// </summary>
        public void read_filetime_nae_do()
        {
            String server;

            String link2;

            String ffile0_enc;
            String ffile1_enc;


            server = get_hak_server_url();
            link2 = "read_filetime_nae.php?ffile1=./";
            ffile0_enc = HttpUtility.UrlEncode(dir, Encoding.Default);
            ffile1_enc = HttpUtility.UrlEncode(dir2, Encoding.Default);

            filetext = get_php_encoding(server + link2 + ffile0_enc + "&ffile2=" + ffile1_enc , Encoding.UTF8).Trim();

            this.DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// Identical to read_filetime_nae_do except that it calls read_filetime_nae2.php, so the
        /// same two fields feed ffile1 and ffile2.
        /// </summary>
        public void read_filetime_nae2_do()
        {
            String server;

            String link2;

            String ffile0_enc;
            String ffile1_enc;


            server = get_hak_server_url();
            link2 = "read_filetime_nae2.php?ffile1=./";
            ffile0_enc = HttpUtility.UrlEncode(dir, Encoding.Default);
            ffile1_enc = HttpUtility.UrlEncode(dir2, Encoding.Default);

            filetext = get_php_encoding(server + link2 + ffile0_enc + "&ffile2=" + ffile1_enc, Encoding.UTF8).Trim();

            this.DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// Sends an e-mail request to a fixed mail host, taking the address, body and optional
        /// subject from dir. The outcome goes to rr and DialogResult.
        /// </summary>
        private void send_email()
        {
            String subj = "문의하신 선생님 반의 패스워드입니다.";
            // The layout of dir is address レ body, with an optional third part for the subject.
            // For example, "aレbレc" gives to=a, body=b and subject=c, while "aレb" keeps the default
            // subject. If dir has no 'レ' at all, the index [1] below throws
            // IndexOutOfRangeException.
            String[] email_nbb = dir.Split('レ');
            if (email_nbb.Length > 2)
            {
                subj = email_nbb[2];
            }


            String server;

            String link2;

            String mto_enc;
            String msubj_enc;
            String mbody_enc;

            server = "http://mail-server.example/email/";////이메일 보내는 서버는
            link2 = "emsendd.php?m_to=";
            mto_enc = HttpUtility.UrlEncode(email_nbb[0], Encoding.Default);
            msubj_enc = HttpUtility.UrlEncode(subj, Encoding.Default);
            mbody_enc = HttpUtility.UrlEncode(email_nbb[1], Encoding.Default);

            // Success means the trimmed reply is exactly "ok". Any other text, including an empty
            // reply, leads to rr false and DialogResult.No.
            if (this.get_php(server + link2 + mto_enc + "&m_subj=" + msubj_enc + "&m_body=" + mbody_enc).Trim() == "ok")
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
                return;
            }


            rr = false;
            this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Same request as send_email, but the host is read from the local ini file through
        /// IniControl.getIni, with "schoolmaster/" appended to it.
        /// </summary>
        private void send_email2()
        {/////
            String subj = "문의하신 선생님 반의 패스워드입니다.";
            String[] email_nbb = dir.Split('レ');
            if (email_nbb.Length > 2)
            {
                subj = email_nbb[2];
            }

            

            String server;

            String link2;

            String mto_enc;
            String msubj_enc;
            String mbody_enc;

            // If the ini value lacks a trailing slash, "schoolmaster/" is joined straight onto the
            // host name, so the stored value must end with '/'.
            server = "http://" + IniControl.getIni(".\\liju", "serv", "w2") + "schoolmaster/";//이메일 보내는 서버는
            link2 = "emsendd.php?m_to=";
            mto_enc = HttpUtility.UrlEncode(email_nbb[0], Encoding.Default);
            msubj_enc = HttpUtility.UrlEncode(subj, Encoding.Default);
            mbody_enc = HttpUtility.UrlEncode(email_nbb[1], Encoding.Default);

            if (this.get_php(server + link2 + mto_enc + "&m_subj=" + msubj_enc + "&m_body=" + mbody_enc).Trim() == "ok")
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
                return;
            }


            rr = false;
            this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Third variant of the e-mail request, which differs from send_email only in its fixed
        /// base address. The reply check and the dir layout are the same.
        /// </summary>
        private void send_email3()
        {/////
            String subj = "문의하신 선생님 반의 패스워드입니다.";
            String[] email_nbb = dir.Split('レ');
            if (email_nbb.Length > 2)
            {
                subj = email_nbb[2];
            }


            String server;

            String link2;

            String mto_enc;
            String msubj_enc;
            String mbody_enc;

            server = "http://web-server.example/schoolmaster/";//이메일 보내는 서버는
            link2 = "emsendd.php?m_to=";
            mto_enc = HttpUtility.UrlEncode(email_nbb[0], Encoding.Default);
            msubj_enc = HttpUtility.UrlEncode(subj, Encoding.Default);
            mbody_enc = HttpUtility.UrlEncode(email_nbb[1], Encoding.Default);

            if (this.get_php(server + link2 + mto_enc + "&m_subj=" + msubj_enc + "&m_body=" + mbody_enc).Trim() == "ok")
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
                return;
            }


            rr = false;
            this.DialogResult = DialogResult.No;
        }


        /// <summary>
        /// Asks file_copy.php to copy the file named by dir (sent as ff1) to dir2 (sent as ff2).
        /// Only the trimmed reply "1" counts as success.
        /// </summary>
        public void do_copy_file()
        {
            string link2;
            string server;

            string ffile0_enc;
            string ffile1_enc;

            server = get_hak_server_url();
            link2 = "file_copy.php?ff1=";
            ffile0_enc = HttpUtility.UrlEncode(dir, Encoding.Default);
            ffile1_enc = HttpUtility.UrlEncode(dir2, Encoding.Default);

            String rtn = get_php(server + link2 + ffile0_enc + "&ff2=" + ffile1_enc).Trim();

            if (rtn == "1")
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
                return;
            }


            rr = false;
            this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Same request shape as do_copy_file, sent to file_rename.php. The old name goes in dir
        /// and the new name in dir2, and "1" again means success.
        /// </summary>
        public void do_rename_file()
        {
            string link2;
            string server;

            string ffile0_enc;
            string ffile1_enc;

            server = get_hak_server_url();
            link2 = "file_rename.php?ff1=";
            ffile0_enc = HttpUtility.UrlEncode(dir, Encoding.Default);
            ffile1_enc = HttpUtility.UrlEncode(dir2, Encoding.Default);

            String rtn = get_php(server + link2 + ffile0_enc + "&ff2=" + ffile1_enc).Trim();

            if (rtn == "1")
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
                return;
            }


            rr = false;
            this.DialogResult = DialogResult.No;
        }

        //저장된 걸재내역 읽기

        public void do_get_guljae_nae()
        {

            // Posts dir, dir2 and dir3 as b1 to b3 to select_school_gulinfo.php. The reply is
            // stored in filetext untrimmed, unlike most GET readers here.
            String server = get_data_server_url_direct();
            String link2 = "select_school_gulinfo.php";

           

            // The values are URL-encoded here before they are handed to get_php_post, which
            // receives the already encoded strings.
            String b1_enc = HttpUtility.UrlEncode(dir, Encoding.Default);
            String b2_enc = HttpUtility.UrlEncode(dir2, Encoding.Default);
            String b3_enc = HttpUtility.UrlEncode(dir3, Encoding.Default);
       
            String txt = get_php_post(server + link2, "b1", b1_enc, "b2", b2_enc, "b3", b3_enc);


            filetext = txt;


            this.DialogResult = DialogResult.OK;

        }


        //저장된 걸재내역 읽기

        public void do_get_guljae_nae2()
        {

            // Same POST as do_get_guljae_nae, aimed at select_school_gulinfo2.php. The reply is
            // again stored untrimmed.
            String server = get_data_server_url_direct();
            String link2 = "select_school_gulinfo2.php";



            String b1_enc = HttpUtility.UrlEncode(dir, Encoding.Default);
            String b2_enc = HttpUtility.UrlEncode(dir2, Encoding.Default);
            String b3_enc = HttpUtility.UrlEncode(dir3, Encoding.Default);

            String txt = get_php_post(server + link2, "b1", b1_enc, "b2", b2_enc, "b3", b3_enc);


            filetext = txt;


            this.DialogResult = DialogResult.OK;

        }

        //수행점 db document 등록
        public void do_save_suhdb_web()
        {////
            // dir2 must hold at least six '_'-separated parts, or the indexing below throws. Part
            // 0 is sent as b9, parts 1 to 4 as b2 to b5, and part 5 as b10. For example,
            // "a_b_c_d_e_f" gives b9=a, b2=b, b3=c, b4=d, b5=e and b10=f.
            String[] excs = dir2.Split('_');

            String server = get_data_server_url_direct();
            String link2 = "insert_suhdb_web.php";

            
            String b1_enc = HttpUtility.UrlEncode(dir, Encoding.Default);
            String b2_enc = HttpUtility.UrlEncode(excs[1], Encoding.Default);
            String b3_enc = HttpUtility.UrlEncode(excs[2], Encoding.Default);
            String b4_enc = HttpUtility.UrlEncode(excs[3], Encoding.Default);
            String b5_enc = HttpUtility.UrlEncode(excs[4], Encoding.Default);
            String b6_enc = HttpUtility.UrlEncode(dir3, Encoding.Default);
            String b7_enc = HttpUtility.UrlEncode(dir4, Encoding.Default);
            String b8_enc = HttpUtility.UrlEncode(dir5, Encoding.Default);
            String b9_enc = HttpUtility.UrlEncode(excs[0], Encoding.Default);
            String b10_enc = HttpUtility.UrlEncode(excs[5], Encoding.Default);
            String b11_enc = HttpUtility.UrlEncode(dir6, Encoding.Default);
            

            
            
            
            // The other fields fill the remaining slots: dir goes to b1, dir3 to dir5 go to b6 to
            // b8, and dir6 goes to b11. The raw reply goes to filetext, and DialogResult is always
            // OK, so the caller has to judge success from filetext.
            String txt = get_php_post(server + link2, "b1", b1_enc, "b2", b2_enc, "b3", b3_enc, "b4", b4_enc, "b5", b5_enc, "b6", b6_enc, "b7", b7_enc, "b8", b8_enc, "b9", b9_enc, "b10", b10_enc, "b11", b11_enc);

        
           
            filetext = txt;


            this.DialogResult = DialogResult.OK;

        }

        //수행점 db document 필요한 자료 읽기
        public void do_select_suhdb_web()
        {

            // Reads the rows for the key in dir from select_suhdb_hak.php and stores the trimmed
            // reply in filetext.
            String server = get_data_server_url_direct();
            String link2 = "select_suhdb_hak.php?s1=";

            String sh_hakno_enc = HttpUtility.UrlEncode(dir, Encoding.Default);
            
            String txt = get_php(server + link2 + sh_hakno_enc).Trim();    
         


            filetext = txt;


            this.DialogResult = DialogResult.OK;

        }



        /// <summary>
        /// Sends dir as s1 and dir2 as s2 to update_suhdb_gongyu.php. DialogResult is OK whatever
        /// the reply, so rr alone says whether the reply was "1".
        /// </summary>
        public void do_update_suhdb_gongyu()
        {
            String server = get_data_server_url_direct();
            String link2 = "update_suhdb_gongyu.php?s1=";

            String sh_hakno_enc = HttpUtility.UrlEncode(dir, Encoding.Default);
            String sh_hakno2_enc = HttpUtility.UrlEncode(dir2, Encoding.Default);

            String arf = get_php(server + link2 + sh_hakno_enc + "&s2=" + sh_hakno2_enc).Trim();


            if (arf == "1")
            {
                rr = true;
            }
            else
            {
                rr = false;
            }

            this.DialogResult = DialogResult.OK;
        }




        /// <summary>
        /// Sends dir as s1 to dell_suhdb.php. As with the update above, the form always closes with
        /// OK and rr carries the outcome.
        /// </summary>
        public void do_dell_suhdb()
        {
            String server = get_data_server_url_direct();
            String link2 = "dell_suhdb.php?s1=";

            String sh_hakno_enc = HttpUtility.UrlEncode(dir, Encoding.Default);

            String arf = get_php(server + link2 + sh_hakno_enc).Trim();


            if (arf == "1")
            {
                rr = true;
            }
            else
            {
                rr = false;
            }

            this.DialogResult = DialogResult.OK;
        }

        

        /// <summary>
        /// Sends an order request to maked1.php with the name derived from jiyuk_com and ahak_com
        /// plus the first three 'レ' parts of dir, which become user, ban and gum.
        /// </summary>
        private void do_orderform()
        {
            String[] data = dir.Split('レ');

            // TrimEnd removes every trailing '/', so "x/y/" becomes "x/y" before it is encoded as
            // d1.
            String comname = get_jiyuk_chosung_hak(jiyuk_com, ahak_com).TrimEnd('/');

            String server = get_hak_server_url_root();
            String link2 = "maked1.php?d1=";
            String comname_enc = HttpUtility.UrlEncode(comname, Encoding.Default);
            String data0_enc = HttpUtility.UrlEncode(data[0], Encoding.Default);
            String data1_enc = HttpUtility.UrlEncode(data[1], Encoding.Default);
            String data2_enc = HttpUtility.UrlEncode(data[2], Encoding.Default);

            // Success is an exact match of the trimmed reply against the literal compared here.
            // Any other reply sets rr false and DialogResult.No.
            if (get_php(server + link2 + comname_enc + "&user=" + data0_enc + "&ban=" + data1_enc + "&gum=" + data2_enc).Trim() == "ヲヲヲ")
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
                return;
            }


            rr = false;
            this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Makes three server calls in a row: maked1.php with extra maill and whak values, then a
        /// POST to insert.php, then maked_ja.php on the main data server. dir must split into at
        /// least 17 'レ' parts, because index 16 is read.
        /// </summary>
        private void do_orderform_insertdb()
        {
            String[] data = dir.Split('レ');

            String comname = get_jiyuk_chosung_hak(jiyuk_com, ahak_com).TrimEnd('/');

            String server = get_hak_server_url_root();
            String link2 = "maked1.php?d1=";
            String comname_enc = HttpUtility.UrlEncode(comname, Encoding.Default);
            String data0_enc = HttpUtility.UrlEncode(data[0], Encoding.Default);
            String data1_enc = HttpUtility.UrlEncode(data[1], Encoding.Default);
            String data2_enc = HttpUtility.UrlEncode(data[2], Encoding.Default);

            String data5_enc = HttpUtility.UrlEncode(data[5], Encoding.Default);
            // The variable is named data16_enc but holds data[13]. The same value is sent as whak
            // here and as s19 in the later POST.
            String data16_enc = HttpUtility.UrlEncode(data[13], Encoding.Default);
            
            String atf = get_php(server + link2 + comname_enc + "&user=" + data0_enc + "&ban=" + data1_enc + "&gum=" + data2_enc + "&maill=" + data5_enc + "&whak=" + data16_enc).Trim();



            /////
            String link22 = "insert.php";
            String s1_enc = HttpUtility.UrlEncode(jiyuk_com, Encoding.Default);
            String s2_enc = HttpUtility.UrlEncode(ahak_com, Encoding.Default);
            String s4_enc = data1_enc;
            String s5_enc = HttpUtility.UrlEncode(data[9], Encoding.Default);
            String s6_enc = HttpUtility.UrlEncode(data[8], Encoding.Default);
            String s7_enc = HttpUtility.UrlEncode(data[3], Encoding.Default);
            String s8_enc = HttpUtility.UrlEncode(data[4], Encoding.Default);
            String s9_enc = HttpUtility.UrlEncode(data[5], Encoding.Default);
            String s10_enc = HttpUtility.UrlEncode(data[0], Encoding.Default);
            String s11_enc = HttpUtility.UrlEncode(data[6], Encoding.Default);
            String s12_enc = HttpUtility.UrlEncode(data[7], Encoding.Default);
            String s13_enc = HttpUtility.UrlEncode(data[14], Encoding.Default);
            String s14_enc = HttpUtility.UrlEncode(data[15], Encoding.Default);
            String s15_enc = HttpUtility.UrlEncode(data[16], Encoding.Default);
            String s16_enc = HttpUtility.UrlEncode(data[12], Encoding.Default);

            // A 100 ms pause separates the maked1.php call from the insert.php POST. The POST is
            // sent only after this delay.
            System.Threading.Thread.Sleep(100);

            // The form-field names do not match the variable suffixes. s7 carries data[7], s8
            // carries data[3], s9 carries data[4], s10 carries data[5], s11 carries data[0], s12
            // carries data[6], s16 carries data[12], s14 carries data[14], s18 carries data[15],
            // s19 carries data[13] and sg carries data[16]. Keep this mapping when you edit either
            // side.
            String dfg = get_php_post(server + link22, "s1", s1_enc, "s2", s2_enc, "s4", s4_enc, "s5", s5_enc, "s6", s6_enc, "s7", s12_enc, "s8", s7_enc,
                "s9", s8_enc, "s10", s9_enc, "s11", s10_enc, "s12", s11_enc, "s16", s16_enc, "s14", s13_enc, "s18", s14_enc, "s19", data16_enc, "sg", s15_enc).Trim();
            /////
            String link3 = "maked_ja.php?d1=";
            String server2 = get_data_server_url_direct_main();
            // maked_ja.php lives under the "ja/" subfolder of the main data server, and it
            // receives only the encoded name.
            server2 = server2 + "ja/";
            String fgf = get_php(server2 + link3 + comname_enc).Trim();

            // The outcome comes from the maked1.php reply (atf) alone. The insert.php and
            // maked_ja.php replies do not change rr or DialogResult.
            if (atf == "ヲヲヲ")
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
                return;
            }


            rr = false;
            this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Sends the whole dir string, unsplit, to maked2.php as d1, and expects the reply "1".
        /// </summary>
        private void do_orderform_insertdb_gaein()
        {
            String server = get_hak_server_url_root();
            String link2 = "maked2.php?d1=";
            String data0_enc = HttpUtility.UrlEncode(dir, Encoding.Default);

            // Removing every CR and LF before Trim also clears line breaks inside the reply. For
            // example, "1\r\n" and "\n1" both become "1", while "1\n1" becomes "11" and fails the
            // check.
            String qq = get_php(server + link2 + data0_enc).Replace("\r", "").Replace("\n", "").Trim();

            if (qq == "1")
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
                return;
            }


            rr = false;
            this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Sends jiyuk_com, ahak_com and dir to update_num.php as s1, s2 and s16. Only the trimmed
        /// reply "1" counts as success.
        /// </summary>
        private void do_orderform_insert_num()
        {

            String server = get_hak_server_url_root();
            String link2 = "update_num.php?s1=";
            String s1_enc = HttpUtility.UrlEncode(jiyuk_com, Encoding.Default);
            String s2_enc = HttpUtility.UrlEncode(ahak_com, Encoding.Default);
            String s3_enc = HttpUtility.UrlEncode(dir, Encoding.Default);

            if (get_php(server + link2 + s1_enc + "&s2=" + s2_enc + "&s16=" + s3_enc).Trim() == "1")
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
                return;
            }


            rr = false;
            this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Sends the first seven 'レ' parts of dir, along with jiyuk_com and ahak_com, to
        /// insert_gae.php in one GET query.
        /// </summary>
        private void do_orderform_insertdb_gae()
        {
            String[] data = dir.Split('レ');

            // comname and comname_enc are built the same way as in the other order methods, but
            // the query below does not include them.
            String comname = get_jiyuk_chosung_hak(jiyuk_com, ahak_com).TrimEnd('/');

            String server = get_hak_server_url_root();

            String comname_enc = HttpUtility.UrlEncode(comname, Encoding.Default);
            String data0_enc = HttpUtility.UrlEncode(data[0], Encoding.Default);
            String data1_enc = HttpUtility.UrlEncode(data[1], Encoding.Default);
            String data2_enc = HttpUtility.UrlEncode(data[2], Encoding.Default);
            /////
            String link22 = "insert_gae.php?s1=";
            String s1_enc = HttpUtility.UrlEncode(jiyuk_com, Encoding.Default);
            String s2_enc = HttpUtility.UrlEncode(ahak_com, Encoding.Default);
            String s4_enc = data1_enc;
            String s5_enc = data2_enc;
            // s6 is the server root string itself, appended without UrlEncode, unlike every other
            // value in this query.
            String s6_enc = server;
            String s8_enc = HttpUtility.UrlEncode(data[3], Encoding.Default);
            String s9_enc = HttpUtility.UrlEncode(data[4], Encoding.Default);
            String s10_enc = HttpUtility.UrlEncode(data[5], Encoding.Default);
            String s11_enc = HttpUtility.UrlEncode(data[0], Encoding.Default);
            String s12_enc = HttpUtility.UrlEncode(data[6], Encoding.Default);

            String kk = get_php(server + link22 + s1_enc + "&s2=" + s2_enc + "&s4=" + s4_enc + "&s5=" + s5_enc + "&s6=" + s6_enc + "&s8=" + s8_enc + "&s9=" + s9_enc + "&s10=" + s10_enc + "&s11=" + s11_enc + "&s12=" + s12_enc);
            // Success is judged by whether the trimmed reply contains the Korean literal checked
            // here, not by an exact match. Extra text around it still counts as success.
            if (kk.Trim().Contains("성공"))
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
                return;
            }


            rr = false;
            this.DialogResult = DialogResult.No;
        }

        ////자율자격관리번호 추가등록
        public void do_save_subjmal_edit()
        {
            // dir must split on 'レ' into at least eight parts, which are sent as s1 to s8 to
            // insert_subjmal.php in order.
            String[] data = dir.Split('レ');

            String server = get_data_server_url_direct();
            String link2 = "insert_subjmal.php?s1=";
            String s1_enc = HttpUtility.UrlEncode(data[0], Encoding.Default);
            String s2_enc = HttpUtility.UrlEncode(data[1], Encoding.Default);
            String s3_enc = HttpUtility.UrlEncode(data[2], Encoding.Default);
            String s4_enc = HttpUtility.UrlEncode(data[3], Encoding.Default);
            String s5_enc = HttpUtility.UrlEncode(data[4], Encoding.Default);
            String s6_enc = HttpUtility.UrlEncode(data[5], Encoding.Default);
            String s7_enc = HttpUtility.UrlEncode(data[6], Encoding.Default);
            String s8_enc = HttpUtility.UrlEncode(data[7], Encoding.Default);

            // As in the order insert, any reply containing the literal counts as success.
            // Everything else sets rr false and DialogResult.No.
            if (get_php(server + link2 + s1_enc + "&s2=" + s2_enc + "&s3=" + s3_enc + "&s4=" + s4_enc + "&s5=" + s5_enc + "&s6=" + s6_enc + "&s7=" + s7_enc + "&s8=" + s8_enc).Trim().Contains("성공"))
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
                return;
            }


            rr = false;
            this.DialogResult = DialogResult.No;
        }
////자율자격관리번호 추가등록
        public void do_save_subjmal_edit2()
        {
            // The extended form needs at least twelve 'レ' parts. Parts 0 to 7 become s1 to s8, and
            // parts 8 to 11 become a1, a2, a3 and y1.
            String[] data = dir.Split('レ');

            String server = get_data_server_url_direct();
            String link2 = "insert_subjmal2.php?s1=";
            String s1_enc = HttpUtility.UrlEncode(data[0], Encoding.Default);
            String s2_enc = HttpUtility.UrlEncode(data[1], Encoding.Default);
            String s3_enc = HttpUtility.UrlEncode(data[2], Encoding.Default);
            String s4_enc = HttpUtility.UrlEncode(data[3], Encoding.Default);
            String s5_enc = HttpUtility.UrlEncode(data[4], Encoding.Default);
            String s6_enc = HttpUtility.UrlEncode(data[5], Encoding.Default);
            String s7_enc = HttpUtility.UrlEncode(data[6], Encoding.Default);
            String s8_enc = HttpUtility.UrlEncode(data[7], Encoding.Default);
            String s9_enc = HttpUtility.UrlEncode(data[8], Encoding.Default);
            String s10_enc = HttpUtility.UrlEncode(data[9], Encoding.Default);
            String s11_enc = HttpUtility.UrlEncode(data[10], Encoding.Default);
            String s12_enc = HttpUtility.UrlEncode(data[11], Encoding.Default);
            

            if (get_php(server + link2 + s1_enc + "&s2=" + s2_enc + "&s3=" + s3_enc + "&s4=" + s4_enc + "&s5=" + s5_enc + "&s6=" + s6_enc + "&s7=" + s7_enc + "&s8=" + s8_enc
                + "&a1=" + s9_enc + "&a2=" + s10_enc + "&a3=" + s11_enc + "&y1=" + s12_enc).Trim().Contains("성공"))
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
                return;
            }


            rr = false;
            this.DialogResult = DialogResult.No;
        }







        /// <summary>
        /// Reads entries for dir (s1) and dir2 (y1) from select_myedit.php and appends them to
        /// webfile_time.
        /// </summary>
        public void do_select_myedit()
        {
            String server = get_data_server_url_direct();
            String link2 = "select_myedit.php?s1=";

            String s1_enc = HttpUtility.UrlEncode(dir, Encoding.Default);
            String s2_enc = HttpUtility.UrlEncode(dir2, Encoding.Default);

            // Trailing 'ヲ' separators are removed first, so the split below yields no empty last
            // item. For example, "xレyヲzレwヲ" becomes ["xレy", "zレw"].
            string ft2 = get_php(server + link2 + s1_enc +"&y1="+ s2_enc).Trim().TrimEnd('ヲ');

            // A reply without any 'レ' is treated as no data. In that case the marker "ロ" is added
            // and DialogResult is No.
            if (ft2.Contains("レ"))
            {
                // AddRange appends without clearing, so entries already in webfile_time stay ahead
                // of the new ones.
                webfile_time.AddRange(ft2.Split('ヲ'));

                rr = true;
                this.DialogResult = DialogResult.OK;
                return;
            }


            rr = false;
            webfile_time.Add("ロ");
            this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Sends dir, dir2 and dir3 to select_school_name.php as j1, q1 and q2, and stores the
        /// trimmed reply in filetext.
        /// </summary>
        public void do_select_schoolname()
        {
            
            String server = get_data_server_url_direct_main();
            String link2 = "select_school_name.php?j1=";

            String j1_enc = HttpUtility.UrlEncode(dir, Encoding.Default);
            String j2_enc = HttpUtility.UrlEncode(dir2, Encoding.Default);
            String j3_enc = HttpUtility.UrlEncode(dir3, Encoding.Default);

            string ft = get_php(server + link2 + j1_enc + "&q1=" + j2_enc + "&q2=" + j3_enc).Trim();

          

            filetext = ft;

            this.DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// Looks up names matching dir (s2) and dir2 (s3). On a hit it replaces the contents of
        /// webfile_time with the sorted entries.
        /// </summary>
        public void do_select_schoolname_like()
        {
           
            String server = get_data_server_url_direct_main();
            String link2 = "select_school_name_like.php?s2=";

            String q1_enc = HttpUtility.UrlEncode(dir, Encoding.Default);
            String q2_enc = HttpUtility.UrlEncode(dir2, Encoding.Default);

            string ft2 = get_php(server + link2 + q1_enc + "&s3=" + q2_enc);

            // Unlike do_select_myedit, this method always closes with OK. A miss is signalled only
            // by the "ロ" entry.
            if (ft2.Contains("レ"))
            {
                webfile_time.Clear();
                string[] fl2 = ft2.TrimEnd('ヲ').Split('ヲ');
                for (int i = 0; i < fl2.Length; i++)
                {
                    webfile_time.Add(fl2[i]);
                }

                webfile_time.Sort();

            }
            else
            {
                // The list is not cleared on a miss, so "ロ" is appended after whatever the list
                // already held.
                webfile_time.Add("ロ");
            }

            this.DialogResult = DialogResult.OK;
        }


        /// <summary>
        /// Sends dir, dir2 and dir3 as s1, s2 and yundo, and stores the reply untrimmed in
        /// filetext.
        /// </summary>
        public void do_get_school_reg_like()
        {
            String server = get_data_server_url_direct_main();
            String link2 = "select_school_name_like_reg.php?s1=";

            String q1_enc = HttpUtility.UrlEncode(dir, Encoding.Default);
            String q2_enc = HttpUtility.UrlEncode(dir2, Encoding.Default);
            String q3_enc = HttpUtility.UrlEncode(dir3, Encoding.Default);

            string ft2 = get_php(server + link2 + q1_enc + "&s2=" + q2_enc + "&yundo=" + q3_enc);

            filetext = ft2;

            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Same parameters as do_get_school_reg_like, sent to select_school_gul_reg.php. Here the
        /// reply is trimmed before it is stored.
        /// </summary>
        public void do_get_school_gul_reg()
        {
            String server = get_data_server_url_direct_main();
            String link2 = "select_school_gul_reg.php?s1=";

            String q1_enc = HttpUtility.UrlEncode(dir, Encoding.Default);
            String q2_enc = HttpUtility.UrlEncode(dir2, Encoding.Default);
            String q3_enc = HttpUtility.UrlEncode(dir3, Encoding.Default);

            string ft2 = get_php(server + link2 + q1_enc + "&s2=" + q2_enc + "&yundo=" + q3_enc);


            filetext = ft2.Trim();

            this.DialogResult = DialogResult.OK;
        }


        /// <summary>
        /// Sends five deletion requests to del_file.php for file names built from dir and dir2. For
        /// example, dir "3" and dir2 "5" give banp/3/p_5, ban/3/b_5, ban/3/b_5_a, ban/3/mac_5 and
        /// ban/3/y_5.
        /// </summary>
        public void do_jundam_all_dell()
        {
            String server = get_hak_server_url();
            String link2 = "del_file.php?ddir=";

            String p1_enc = HttpUtility.UrlEncode(dir, Encoding.Default);
            String p2_enc = HttpUtility.UrlEncode(dir2, Encoding.Default);

            // The encoded parts are joined with literal '/' characters, so the slashes between
            // folder and file reach the script unencoded.
            String zr1_enc = "banp/" + p1_enc + "/p_" + p2_enc;
            String zr2_enc = "ban/" + p1_enc + "/b_" + p2_enc;
            String zr3_enc = "ban/" + p1_enc + "/b_" + p2_enc + "_a";
            String zr4_enc = "ban/" + p1_enc + "/mac_" + p2_enc;
            String zr5_enc = "ban/" + p1_enc + "/y_" + p2_enc;

            // Only this first reply is kept. The other four calls run whatever it returns.
            string b1 = get_php(server + link2 + zr1_enc).Trim();

            get_php(server + link2 + zr2_enc).Trim();

            get_php(server + link2 + zr3_enc).Trim();

            get_php(server + link2 + zr4_enc).Trim();

            get_php(server + link2 + zr5_enc).Trim();


            // The outcome depends only on deleting the banp file. The four ban requests do not
            // affect rr.
            if (b1 == "1")
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
                return;
            }


            rr = false;
            this.DialogResult = DialogResult.No;
        }



        /// <summary>
        /// Reads rows for the yundo value in dir from select_school_userg.php. Any reply other than
        /// exactly "ロ" replaces the contents of webfile_time.
        /// </summary>
        public void do_get_school_userg()
        {
            String server = get_data_server_url_direct_main();
            String link2 = "select_school_userg.php?yundo=";

            String q1_enc = HttpUtility.UrlEncode(dir, Encoding.Default);
            string ft2 = get_php(server + link2 + q1_enc);

            // The reply is compared untrimmed, so "ロ" followed by whitespace takes the data branch
            // and is stored as a single entry.
            if (ft2 != "ロ")
            {
                webfile_time.Clear();
                // Splitting on 'ヲ' after trimming the trailing separators turns "aヲbヲ" into the
                // entries a and b. The entries are not sorted here.
                string[] fl2 = ft2.TrimEnd('ヲ').Split('ヲ');
                for (int i = 0; i < fl2.Length; i++)
                {
                    webfile_time.Add(fl2[i]);
                }


            }
            else
            {
                webfile_time.Add("ロ");
            }


            this.DialogResult = DialogResult.OK;
        }



        /// <summary>
        /// Same handling as do_get_school_userg, with dir2 added to the query as s15.
        /// </summary>
        public void do_get_school_userg_by_jumun()
        {
            String server = get_data_server_url_direct_main();
            String link2 = "select_school_userg_bys15.php?yundo=";

            String q1_enc = HttpUtility.UrlEncode(dir, Encoding.Default);
            String q2_enc = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string ft2 = get_php(server + link2 + q1_enc + "&s15=" + q2_enc);


            if (ft2 != "ロ")
            {
                webfile_time.Clear();
                string[] fl2 = ft2.TrimEnd('ヲ').Split('ヲ');
                for (int i = 0; i < fl2.Length; i++)
                {
                    webfile_time.Add(fl2[i]);
                }


            }
            else
            {
                webfile_time.Add("ロ");
            }


            this.DialogResult = DialogResult.OK;
        }


        /// <summary>
        /// Sends dir and dir2 to dell_school_userg_bys15.php as yundo and s15.
        /// </summary>
        public void do_dell_school_userg()
        {
            String server = get_data_server_url_direct_main();
            String link2 = "dell_school_userg_bys15.php?yundo=";

            String q1_enc = HttpUtility.UrlEncode(dir, Encoding.Default);
            String q2_enc = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string ft2 = get_php(server + link2 + q1_enc + "&s15=" + q2_enc).Trim();


            // Success is any trimmed reply other than "ロ" that is shorter than 10 characters. For
            // example, "1" passes, while a reply of 10 or more characters fails.
            if (ft2 != "ロ"&& ft2.Length < 10)
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
                return;
            }


            rr = false;
            this.DialogResult = DialogResult.No;
        }
        /// <summary>
        /// Sends dir to dir4 as yundo, s15, s13 and s1. Only the trimmed reply "1" counts as
        /// success.
        /// </summary>
        public void do_insert_school_userg()
        {
            String server = get_data_server_url_direct_main();
            String link2 = "insert_school_userg.php?yundo=";

            String q1_enc = HttpUtility.UrlEncode(dir, Encoding.Default);
            String q2_enc = HttpUtility.UrlEncode(dir2, Encoding.Default);
            String q3_enc = HttpUtility.UrlEncode(dir3, Encoding.Default);
            String q4_enc = HttpUtility.UrlEncode(dir4, Encoding.Default);
            string ft2 = get_php(server + link2 + q1_enc + "&s15=" + q2_enc + "&s13=" + q3_enc + "&s1=" + q4_enc).Trim();


            if (ft2 == "1")
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
                return;
            }


            rr = false;
            this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Sends dir, dir2 and dir3 as yundo, s15 and s15n to update_school_userg_bys15.php, with
        /// "1" meaning success.
        /// </summary>
        public void do_update_school_userg()
        {
            String server = get_data_server_url_direct_main();
            String link2 = "update_school_userg_bys15.php?yundo=";

            String q1_enc = HttpUtility.UrlEncode(dir, Encoding.Default);
            String q2_enc = HttpUtility.UrlEncode(dir2, Encoding.Default);
            String q3_enc = HttpUtility.UrlEncode(dir3, Encoding.Default);
            string ft2 = get_php(server + link2 + q1_enc + "&s15=" + q2_enc + "&s15n=" + q3_enc).Trim();


            if (ft2 == "1")
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
                return;
            }


            rr = false;
            this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Sends dir, dir2 and dir3 as yundo, s1 and s11. As with the other userg writes, only the
        /// exact reply "1" sets rr true and DialogResult.OK.
        /// </summary>
        public void do_update_school_userg_g11_bys1()
        {
            String server = get_data_server_url_direct_main();
            String link2 = "update_school_userg_g11_bys1.php?yundo=";

            String q1_enc = HttpUtility.UrlEncode(dir, Encoding.Default);
            String q2_enc = HttpUtility.UrlEncode(dir2, Encoding.Default);
            String q3_enc = HttpUtility.UrlEncode(dir3, Encoding.Default);
            string ft2 = get_php(server + link2 + q1_enc + "&s1=" + q2_enc + "&s11=" + q3_enc).Trim();


            if (ft2 == "1")
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
                return;
            }


            rr = false;
            this.DialogResult = DialogResult.No;
        }


    }
}
