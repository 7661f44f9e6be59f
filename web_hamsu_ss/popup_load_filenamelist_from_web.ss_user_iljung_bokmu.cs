/*
 * Sends strings held in form fields to server-side PHP scripts by POST and hands the reply back to
 * the caller. Each public method joins a script file name from parts separated by underscores and
 * ending in ".php", and appends it to the base from get_cafe_dbsv. It URL-encodes values from the
 * fields dir to dir6, some first split on 'レ' or ',', and passes the URL with alternating
 * parameter names and values to get_php_post. The trimmed reply goes into filetext and
 * DialogResult becomes OK, so a caller sets the dir fields, calls one method, then reads filetext.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Ionic.Zip;

namespace dravalio.web_hamsu_ss
{
    public sealed partial class popup_load_filenamelist_from_web : Form
    {


        /// <summary>
        /// Posts the 'レ'-separated record in dir to insert_ss.php, or to insert_sss.php when part 0
        /// contains 'る'. Indices 1 to 20 are read, so dir must split into at least 21 parts. With
        /// fewer, an IndexOutOfRangeException is thrown before any request is sent. Part 0 only
        /// chooses the script and part 15 is not read.
        /// </summary>
        public void do_ss_insert_iljung_webdb()
        {





            // Script names are built from parts joined by this underscore. For example "insert" +
            // "_" + "ss" + ".php" gives "insert_ss.php".
            string php_cmt = "_";
           

            string php_head1 = "insert";

            string php_head2 = "ss";

            // The script name is appended straight onto this value, so it must already end with
            // any path separator the URL needs.
            string serverdb_location = get_cafe_dbsv();

            string php1 = php_head1 + php_cmt + php_head2 + ".php";
            
            // Adjacent 'レ' separators give empty parts, which still count toward the indices and
            // are posted as empty values.
            string[] da = dir.Split('レ');

            // tn is the last character of part 1 alone: for a part 1 of "abc7" it is "7". An empty
            // part 1 makes the index -1, which throws IndexOutOfRangeException.
            string tn = da[1][(da[1].Length-1)].ToString();
            // The percent escapes encode the bytes of Encoding.Default, so the server side must
            // decode with that same encoding. Spaces become '+'.
            tn = System.Web.HttpUtility.UrlEncode(tn, Encoding.Default);

            // Matching 'る' adds an "s" to the name, giving insert_sss.php. The check reads part 0,
            // while every posted field comes from index 1 or higher.
            if(da[0].Contains("る"))
            {
                php1 = php_head1 + php_cmt + php_head2 + "s.php";
            }


            string s1 = System.Web.HttpUtility.UrlEncode(da[1], Encoding.Default);
            string s2 = System.Web.HttpUtility.UrlEncode(da[2], Encoding.Default);

            string s3 = System.Web.HttpUtility.UrlEncode(da[3], Encoding.Default);



            string s4 = System.Web.HttpUtility.UrlEncode(da[4], Encoding.Default);
            string s5 = System.Web.HttpUtility.UrlEncode(da[5], Encoding.Default);

            string s6 = System.Web.HttpUtility.UrlEncode(da[6], Encoding.Default);
            string s7 = System.Web.HttpUtility.UrlEncode(da[7], Encoding.Default);


            string s8 = System.Web.HttpUtility.UrlEncode(da[8], Encoding.Default);
            string s9 = System.Web.HttpUtility.UrlEncode(da[9], Encoding.Default);
            string s10 = System.Web.HttpUtility.UrlEncode(da[10], Encoding.Default);
            string s11 = System.Web.HttpUtility.UrlEncode(da[11], Encoding.Default);
            string s12 = System.Web.HttpUtility.UrlEncode(da[12], Encoding.Default);
            string s13 = System.Web.HttpUtility.UrlEncode(da[13], Encoding.Default);
            string s14 = System.Web.HttpUtility.UrlEncode(da[14], Encoding.Default);
            string s16 = System.Web.HttpUtility.UrlEncode(da[16], Encoding.Default);
            string s17 = System.Web.HttpUtility.UrlEncode(da[17], Encoding.Default);
            string s18 = System.Web.HttpUtility.UrlEncode(da[18], Encoding.Default);
            string s19 = System.Web.HttpUtility.UrlEncode(da[19], Encoding.Default);
            string s20 = System.Web.HttpUtility.UrlEncode(da[20], Encoding.Default);

            
            // Names and values alternate in this call, and the quoted names are what the server
            // receives. Fields s16 to s20 keep the index they were read from, and no s15 is sent.
            string str = get_php_post(serverdb_location + php1, "tn", tn, "s1",s1,"s2",s2,"s3", s3,"s4",s4,"s5",s5,"s6",s6,"s7",s7,"s8",s8,"s9",s9,"s10",s10,"s11",s11,"s12",s12,"s13",s13,"s14",s14,"s16",s16,"s17",s17,"s18",s18,"s19",s19,"s20",s20);
           
            // The reply loses only leading and trailing white space. Unlike the select methods,
            // trailing 'ヲ' characters are kept.
            filetext = (str.Trim());
            // When the form is shown with ShowDialog, setting DialogResult closes it and
            // ShowDialog returns OK, after which the caller reads filetext. OK is set whatever
            // text the server returned.
            DialogResult = DialogResult.OK;
            
            return;
          


        }






        /// <summary>
        /// Posts the whole of dir, unsplit, as darr to del_files.php. Any separators inside dir are
        /// URL-encoded and arrive as part of that one value.
        /// </summary>
        public void do_ss_d_files()
        {





            string php_cmt = "_";
            
            string php_head1 = "del";

            string php_head2 = "files";

            string serverdb_location = get_cafe_dbsv();

            // "del" + "_" + "files" + ".php" gives "del_files.php".
            string php1 = php_head1 + php_cmt + php_head2 + ".php";



            string darr = System.Web.HttpUtility.UrlEncode(dir, Encoding.Default);
            

            string str = get_php_post(serverdb_location + php1, "darr", darr);
     

            filetext = (str.Trim());
            DialogResult = DialogResult.OK;
            
            return;




        }







        


        /// <summary>
        /// Posts dir as ff1 and dir2 as ff2 to file_copys.php and keeps the trimmed reply in
        /// filetext.
        /// </summary>
        public void do_ss_copy_files()
        {





            string php_cmt = "_";
            
            string php_head1 = "file";

            string php_head2 = "copys";

            string serverdb_location = get_cafe_dbsv();
            






            // "file" + "_" + "copys" + ".php" gives "file_copys.php".
            string php1 = php_head1 + php_cmt + php_head2 + ".php";
            










            string ss1 = System.Web.HttpUtility.UrlEncode(dir, Encoding.Default);

            string ss2 = System.Web.HttpUtility.UrlEncode(dir2, Encoding.Default);



            string str = get_php_post(serverdb_location + php1, "ff1", ss1, "ff2", ss2);
           

            filetext = (str.Trim());
            DialogResult = DialogResult.OK;
            
            return;




        }






        /// <summary>
        /// Posts dir as sno and dir2 as tn to dell_sss.php. Here tn is the whole of dir2, not its
        /// last character as in the select methods.
        /// </summary>
        public void do_ss_del_iljung_webdb()
        {





            string php_cmt = "_";
            
            string php_head1 = "dell";

            string php_head2 = "sss";

            string serverdb_location = get_cafe_dbsv();
            

            // "dell" + "_" + "sss" + ".php" gives "dell_sss.php".
            string php1 = php_head1 + php_cmt + php_head2 + ".php";
            
            string sno = System.Web.HttpUtility.UrlEncode(dir, Encoding.Default);

            string tn = System.Web.HttpUtility.UrlEncode(dir2, Encoding.Default);

            

            string str = get_php_post(serverdb_location + php1, "sno", sno, "tn", tn);
            
            filetext = (str.Trim());
            DialogResult = DialogResult.OK;
            
            return;

        }






        /// <summary>
        /// Posts the first two 'レ' parts of dir as sno and s1 to select_userpassonly.php, together
        /// with yundo computed from dir2. dir needs at least one 'レ' because da[1] is read, and any
        /// further parts are ignored.
        /// </summary>
        public void do_ss_select_userpass()
        {





            string php_cmt = "_";
            string php_head1 = "select";

            string php_head2 = "userpass";
            string php_head3 = "only";

            string serverdb_location = get_cafe_dbsv();
            // head2 and head3 are joined with no underscore, giving "select_userpassonly.php".
            string php1 = php_head1 + php_cmt + php_head2+php_head3 + ".php";

            string[] da = dir.Split('レ');

            string s1 = System.Web.HttpUtility.UrlEncode(da[0], Encoding.Default);
            string s2 = System.Web.HttpUtility.UrlEncode(da[1], Encoding.Default);
            // yundo is the result of get_last2_yundo on dir2, encoded like the other values.
            string yundo = System.Web.HttpUtility.UrlEncode(get_last2_yundo(dir2), Encoding.Default);
            string str = get_php_post(serverdb_location + php1, "sno", s1, "yundo", yundo, "s1",s2);
            
            // Trim runs before TrimEnd. For a reply of " x,yヲヲ\r\n", Trim gives "x,yヲヲ" and
            // TrimEnd then gives "x,y". TrimEnd drops every trailing 'ヲ', not just one, but white
            // space lying before that run stays.
            filetext = (str.Trim().TrimEnd('ヲ'));
            DialogResult = DialogResult.OK;
            
            return;
           


        }




        /// <summary>
        /// Posts to select_userpassonly2.php like do_ss_select_userpass, but with three 'レ' parts
        /// of dir, so dir needs at least two separators.
        /// </summary>
        public void do_ss_select_userpass2()
        {





            string php_cmt = "_";
            string php_head1 = "select";

            string php_head2 = "userpass";
            string php_head3 = "only2";

            string serverdb_location = get_cafe_dbsv();
            string php1 = php_head1 + php_cmt + php_head2+php_head3 + ".php";

            string[] da = dir.Split('レ');

            string s1 = System.Web.HttpUtility.UrlEncode(da[0], Encoding.Default);
            string s2 = System.Web.HttpUtility.UrlEncode(da[1], Encoding.Default);
            string s3 = System.Web.HttpUtility.UrlEncode(da[2], Encoding.Default);
            string yundo = System.Web.HttpUtility.UrlEncode(get_last2_yundo(dir2), Encoding.Default);
            // Part 1 of dir is posted as s2 and part 2 as s1. The crossed order is what the server
            // receives.
            string str = get_php_post(serverdb_location + php1, "sno", s1, "yundo", yundo, "s2", s2, "s1", s3);
            
            filetext = (str.Trim().TrimEnd('ヲ'));
            DialogResult = DialogResult.OK;
            
            return;
           


        }




        /// <summary>
        /// Posts to insert_user.php: yundo from dir3, dir2 whole as s1, and the first three 'レ'
        /// parts of dir as s2, s3 and s4. Fewer than three parts throws IndexOutOfRangeException.
        /// </summary>
        public void do_ss_insert_user()
        {





            string php_cmt = "_";
           

            string php_head1 = "insert";

            string php_head2 = "user";

            string serverdb_location = get_cafe_dbsv();

            string php1 = php_head1 + php_cmt + php_head2 + ".php";
            
            string[] da = dir.Split('レ');


            // yundo is derived from dir3 here, not from dir2 as in most other methods.
            string yundo = get_last2_yundo(dir3);
            yundo = System.Web.HttpUtility.UrlEncode(yundo, Encoding.Default);
            
            
            string  s1= System.Web.HttpUtility.UrlEncode(dir2, Encoding.Default);
            
            
            
            string s2 = System.Web.HttpUtility.UrlEncode(da[0], Encoding.Default);
            string s3 = System.Web.HttpUtility.UrlEncode(da[1], Encoding.Default);
            string s4 = System.Web.HttpUtility.UrlEncode(da[2], Encoding.Default);
            
            string str = get_php_post(serverdb_location + php1, "yundo", yundo, "s1",s1,"s2",s2,"s3",s3 ,"s4", s4);
          
            filetext = (str.Trim());
            DialogResult = DialogResult.OK;
            
            return;
          


        }

        /// <summary>
        /// Posts dir as s1 and yundo from dir2 to select_userlist_pass.php. The reply is trimmed of
        /// white space and trailing 'ヲ'.
        /// </summary>
        public void do_ss_select_userlist()
        {





            string php_cmt = "_";
            string php_head1 = "select";

            string php_head2 = "userlist";
            string php_head3 = "pass";

            string serverdb_location = get_cafe_dbsv();
            // Two underscores give "select" + "_" + "userlist" + "_" + "pass" + ".php", that is
            // "select_userlist_pass.php".
            string php1 = php_head1 + php_cmt + php_head2+php_cmt + php_head3+ ".php";

            string s1=System.Web.HttpUtility.UrlEncode(dir, Encoding.Default);
           
            string yundo = System.Web.HttpUtility.UrlEncode(get_last2_yundo(dir2), Encoding.Default);
           

            string str = get_php_post(serverdb_location + php1, "s1", s1, "yundo", yundo);
           
            filetext = (str.Trim().TrimEnd('ヲ'));
            DialogResult = DialogResult.OK;
            
            return;
           


        }



        /// <summary>
        /// Makes the same request as do_ss_select_userlist, but sends it to
        /// select_userlist_name.php.
        /// </summary>
        public void do_ss_select_userlist_nameonly()
        {





            string php_cmt = "_";
            string php_head1 = "select";

            string php_head2 = "userlist";
            string php_head3 = "name";

            string serverdb_location = get_cafe_dbsv();
            string php1 = php_head1 + php_cmt + php_head2+php_cmt + php_head3+ ".php";

               

            string s1=System.Web.HttpUtility.UrlEncode(dir, Encoding.Default);
           
            string yundo = System.Web.HttpUtility.UrlEncode(get_last2_yundo(dir2), Encoding.Default);
         

            string str = get_php_post(serverdb_location + php1, "s1", s1, "yundo", yundo);
            
            filetext = (str.Trim().TrimEnd('ヲ'));
            DialogResult = DialogResult.OK;
            
            return;
           


        }




        /// <summary>
        /// Posts dir as sno and yundo from dir2 to select_user_nae.php.
        /// </summary>
        public void do_ss_select_user_naeyoung()
        {





            string php_cmt = "_";
            string php_head1 = "select";

            string php_head2 = "user";
            string php_head3 = "nae";

            string serverdb_location = get_cafe_dbsv();
            string php1 = php_head1 + php_cmt + php_head2 + php_cmt + php_head3 + ".php";

            string sno = System.Web.HttpUtility.UrlEncode(dir, Encoding.Default);

            string yundo = System.Web.HttpUtility.UrlEncode(get_last2_yundo(dir2), Encoding.Default);
            
            string str = get_php_post(serverdb_location + php1, "sno", sno,"yundo",yundo);
            
            filetext = (str.Trim().TrimEnd('ヲ'));
            DialogResult = DialogResult.OK;
            
            return;
           


        }



        /// <summary>
        /// Posts to update_user_nae.php: dir as sno, yundo from dir2, dir3 as jj, and dir4 to dir6
        /// as s5 to s7. The reply keeps any trailing 'ヲ'.
        /// </summary>
        public void do_ss_update_user_naeyoung()
        {





            string php_cmt = "_";
           
            string php_head1 = "update";

            string php_head2 = "user";
            string php_head3 = "nae";

            

            string serverdb_location = get_cafe_dbsv();
            string php1 = php_head1 + php_cmt + php_head2+php_cmt + php_head3+ ".php";
            

            string sno = System.Web.HttpUtility.UrlEncode(dir, Encoding.Default);

            string yundo = System.Web.HttpUtility.UrlEncode(get_last2_yundo(dir2), Encoding.Default);
            

            string jj = System.Web.HttpUtility.UrlEncode(dir3, Encoding.Default);

            string s5 = System.Web.HttpUtility.UrlEncode(dir4, Encoding.Default);
            string s6 = System.Web.HttpUtility.UrlEncode(dir5, Encoding.Default);
            string s7 = System.Web.HttpUtility.UrlEncode(dir6, Encoding.Default);
           


            string str = get_php_post(serverdb_location + php1, "sno", sno, "yundo", yundo, "jj", jj, "s5",s5 ,"s6",s6 ,"s7",s7);
            
            filetext = (str.Trim());
            DialogResult = DialogResult.OK;
            
            return;
          


        }


        /// <summary>
        /// Posts dir as sno, yundo from dir2 and dir3 as s8 to update_user_naes8.php.
        /// </summary>
        public void do_ss_update_user_s8()
        {





            string php_cmt = "_";
           

            string php_head1 = "update";

            string php_head2 = "user";
            string php_head3 = "naes8";


            

            string serverdb_location = get_cafe_dbsv();
            // head3 already holds "naes8", so the name is "update_user_naes8.php".
            string php1 = php_head1 + php_cmt + php_head2 + php_cmt + php_head3 + ".php";
           
            string sno = System.Web.HttpUtility.UrlEncode(dir, Encoding.Default);

            string yundo = System.Web.HttpUtility.UrlEncode(get_last2_yundo(dir2), Encoding.Default);
            
            string s8 = System.Web.HttpUtility.UrlEncode(dir3, Encoding.Default);
            

            string str = get_php_post(serverdb_location + php1, "sno", sno, "yundo", yundo, "s8",s8 );
            
            filetext = (str.Trim());
            DialogResult = DialogResult.OK;
            
            return;
          


        }



        /// <summary>
        /// Posts dir as s14 and the last character of dir2 as tn to select_ssall_reply.php. dir2
        /// itself is not sent, so for dir2 "ab4" only "4" reaches the server.
        /// </summary>
        public void do_ss_select_reply_allnae()
        {





            string php_cmt = "_";
            string php_head1 = "select";

            string php_head2 = "ssall";
            string php_head3 = "reply";

            string serverdb_location = get_cafe_dbsv();
            string php1 = php_head1 + php_cmt + php_head2+php_cmt + php_head3+ ".php";
          
            string s14 = System.Web.HttpUtility.UrlEncode(dir, Encoding.Default);

            // An empty dir2 gives index -1, which throws IndexOutOfRangeException before any
            // request is made.
            string tn = dir2[(dir2.Length-1)].ToString();
            tn = System.Web.HttpUtility.UrlEncode(tn, Encoding.Default);

            


            string str = get_php_post(serverdb_location + php1,"s14", s14, "tn", tn);
            
            filetext = (str.Trim().TrimEnd('ヲ'));
            DialogResult = DialogResult.OK;
            
            return;
           


        }




        /// <summary>
        /// Posts to select_ssall_byymd2.php: dir as ymd, dir2 both whole as s1 and as its last
        /// character tn, dir3 as s11 and dir4 as hakyundo. hakyundo here is dir4 as is, not passed
        /// through get_last2_yundo.
        /// </summary>
        public void do_ss_select_all_yymmdd()
        {





            string php_cmt = "_";
            string php_head1 = "select";

            string php_head2 = "ssall";
            string php_head3 = "byymd2";

            string serverdb_location = get_cafe_dbsv();
            string php1 = php_head1 + php_cmt + php_head2+php_cmt + php_head3+ ".php";
          
            string ymd = System.Web.HttpUtility.UrlEncode(dir, Encoding.Default);

            string s1 = System.Web.HttpUtility.UrlEncode(dir2, Encoding.Default);

            // tn repeats the last character of the s1 value, so the server gets both the full dir2
            // and its final character.
            string tn = dir2[(dir2.Length-1)].ToString();
            tn = System.Web.HttpUtility.UrlEncode(tn, Encoding.Default);

            string s11 = System.Web.HttpUtility.UrlEncode(dir3, Encoding.Default);
            string hakyundo = System.Web.HttpUtility.UrlEncode(dir4, Encoding.Default);
            
            string str = get_php_post(serverdb_location + php1,"s1", s1, "tn", tn, "ymd", ymd,"s11",s11, "hakyundo", hakyundo);
          
            filetext = (str.Trim().TrimEnd('ヲ'));
            DialogResult = DialogResult.OK;
            
            return;
           


        }




        /// <summary>
        /// Reads a comma-separated pair from dir into h1 and h2, each "1" unless its part is
        /// present and non-empty. Then posts to select_ssall_byhakyundo.php with s1 and tn from
        /// dir2, s11 from dir3 and hakyundo from dir4.
        /// </summary>
        public void do_ss_select_all_hakyundo()
        {





            string php_cmt = "_";
            string php_head1 = "select";

            string php_head2 = "ssall";
            string php_head3 = "byhakyundo";

            string serverdb_location = get_cafe_dbsv();
            string php1 = php_head1 + php_cmt + php_head2+php_cmt + php_head3+ ".php";
          
            // Split on a non-null string always returns at least one element, so ss[0] can be read
            // without a length check. An empty dir gives one empty part, and both values stay "1".
            string[] ss= dir.Split(',');

            string h1="1";
            string h2="1";
            string hakyundo = System.Web.HttpUtility.UrlEncode(dir4, Encoding.Default);

            // Worked cases: "3,8" sets h1 "3" and h2 "8"; "3" or "3," leaves h2 "1"; ",8" leaves
            // h1 "1". Parts after the second are ignored.
            if(ss[0]!="")
            {
                h1 = System.Web.HttpUtility.UrlEncode(ss[0], Encoding.Default);
            }

            // Without this length check, a dir with no comma would throw on ss[1].
            if (ss.Length > 1)
            {
                if (ss[1] != "")
                {
                    h2 = System.Web.HttpUtility.UrlEncode(ss[1], Encoding.Default);
                }
            }


            string s1 = System.Web.HttpUtility.UrlEncode(dir2, Encoding.Default);

            string tn = dir2[(dir2.Length-1)].ToString();
            tn = System.Web.HttpUtility.UrlEncode(tn, Encoding.Default);

            string s11 = System.Web.HttpUtility.UrlEncode(dir3, Encoding.Default);
           
            
            string str = get_php_post(serverdb_location + php1,"s1", s1, "tn", tn, "h1", h1,"h2",h2,"s11",s11,"hakyundo", hakyundo);
         
            filetext = (str.Trim().TrimEnd('ヲ'));
            DialogResult = DialogResult.OK;
            
            return;
           


        }



        /// <summary>
        /// Parses h1 and h2 like do_ss_select_all_hakyundo, but posts to
        /// select_ssall_byhakyundo_title.php, adds dir4 as nn and takes hakyundo from dir5 instead
        /// of dir4.
        /// </summary>
        public void do_ss_select_all_hakyundo_title()
        {



            string php_cmt = "_";
            string php_head1 = "select";

            string php_head2 = "ssall";
            string php_head3 = "byhakyundo_title";

            string serverdb_location = get_cafe_dbsv();
            string php1 = php_head1 + php_cmt + php_head2+php_cmt + php_head3+ ".php";
          
            string[] ss= dir.Split(',');

            string h1="1";
            string h2="1";
            // dir4 is taken by nn in this method, which is why hakyundo is read from dir5.
            string hakyundo = System.Web.HttpUtility.UrlEncode(dir5, Encoding.Default);

            if(ss[0]!="")
            {
                h1 = System.Web.HttpUtility.UrlEncode(ss[0], Encoding.Default);
            }

            if (ss.Length > 1)
            {
                if (ss[1] != "")
                {
                    h2 = System.Web.HttpUtility.UrlEncode(ss[1], Encoding.Default);
                }
            }


            string s1 = System.Web.HttpUtility.UrlEncode(dir2, Encoding.Default);

            string tn = dir2[(dir2.Length-1)].ToString();
            tn = System.Web.HttpUtility.UrlEncode(tn, Encoding.Default);

            string s11 = System.Web.HttpUtility.UrlEncode(dir3, Encoding.Default);
            string nn = System.Web.HttpUtility.UrlEncode(dir4, Encoding.Default);
            
            
            string str = get_php_post(serverdb_location + php1,"s1", s1, "tn", tn, "h1", h1,"h2",h2,"s11",s11, "nn", nn,"hakyundo", hakyundo);
          
            filetext = (str.Trim().TrimEnd('ヲ'));
            DialogResult = DialogResult.OK;
            
            return;
           


        }




        /// <summary>
        /// Uses the same fields and parsing as do_ss_select_all_hakyundo_title; only the script
        /// differs, select_ssall_byhakyundo_nae.php.
        /// </summary>
        public void do_ss_select_all_hakyundo_nae()
        {



            string php_cmt = "_";
            string php_head1 = "select";

            string php_head2 = "ssall";
            string php_head3 = "byhakyundo_nae";

            string serverdb_location = get_cafe_dbsv();
            string php1 = php_head1 + php_cmt + php_head2+php_cmt + php_head3+ ".php";
          
            string[] ss= dir.Split(',');

            string h1="1";
            string h2="1";
            // As in the title variant, hakyundo comes from dir5 and nn from dir4.
            string hakyundo = System.Web.HttpUtility.UrlEncode(dir5, Encoding.Default);

            if(ss[0]!="")
            {
                h1 = System.Web.HttpUtility.UrlEncode(ss[0], Encoding.Default);
            }

            if (ss.Length > 1)
            {
                if (ss[1] != "")
                {
                    h2 = System.Web.HttpUtility.UrlEncode(ss[1], Encoding.Default);
                }
            }


            string s1 = System.Web.HttpUtility.UrlEncode(dir2, Encoding.Default);

            string tn = dir2[(dir2.Length-1)].ToString();
            tn = System.Web.HttpUtility.UrlEncode(tn, Encoding.Default);

            string s11 = System.Web.HttpUtility.UrlEncode(dir3, Encoding.Default);
            string nn = System.Web.HttpUtility.UrlEncode(dir4, Encoding.Default);
            
            string str = get_php_post(serverdb_location + php1,"s1", s1, "tn", tn, "h1", h1,"h2",h2,"s11",s11, "nn", nn,"hakyundo", hakyundo);
          
            filetext = (str.Trim().TrimEnd('ヲ'));
            DialogResult = DialogResult.OK;
            
            return;
           


        }


        /// <summary>
        /// Uses the same fields and parsing as do_ss_select_all_hakyundo_title, sent to
        /// select_ssall_byhakyundo_writer.php.
        /// </summary>
        public void do_ss_select_all_hakyundo_writer()
        {



            string php_cmt = "_";
            string php_head1 = "select";

            string php_head2 = "ssall";
            string php_head3 = "byhakyundo_writer";

            string serverdb_location = get_cafe_dbsv();
            string php1 = php_head1 + php_cmt + php_head2+php_cmt + php_head3+ ".php";
          
            string[] ss= dir.Split(',');

            string h1="1";
            string h2="1";
            // hakyundo again comes from dir5 because dir4 is posted as nn.
            string hakyundo = System.Web.HttpUtility.UrlEncode(dir5, Encoding.Default);

            if(ss[0]!="")
            {
                h1 = System.Web.HttpUtility.UrlEncode(ss[0], Encoding.Default);
            }

            if (ss.Length > 1)
            {
                if (ss[1] != "")
                {
                    h2 = System.Web.HttpUtility.UrlEncode(ss[1], Encoding.Default);
                }
            }


            string s1 = System.Web.HttpUtility.UrlEncode(dir2, Encoding.Default);

            string tn = dir2[(dir2.Length-1)].ToString();
            tn = System.Web.HttpUtility.UrlEncode(tn, Encoding.Default);

            string s11 = System.Web.HttpUtility.UrlEncode(dir3, Encoding.Default);
            string nn = System.Web.HttpUtility.UrlEncode(dir4, Encoding.Default);
            
            string str = get_php_post(serverdb_location + php1,"s1", s1, "tn", tn, "h1", h1,"h2",h2,"s11",s11, "nn", nn,"hakyundo", hakyundo);
          
            filetext = (str.Trim().TrimEnd('ヲ'));
            DialogResult = DialogResult.OK;
            
            return;
           


        }





        /// <summary>
        /// Posts to select_ssall_by_ical.php: dir as s17, dir2 as s18, dir3 whole as s1 and its
        /// last character as tn, and dir4 as s2.
        /// </summary>
        public void do_ss_select_all_ical()
        {





            string php_cmt = "_";
            string php_head1 = "select";

            string php_head2 = "ssall";
            string php_head3 = "by_ical";

            string serverdb_location = get_cafe_dbsv();
            string php1 = php_head1 + php_cmt + php_head2+php_cmt + php_head3+ ".php";
          
            string s17 = System.Web.HttpUtility.UrlEncode(dir, Encoding.Default);


            string s18 = System.Web.HttpUtility.UrlEncode(dir2, Encoding.Default);



            string s1 = System.Web.HttpUtility.UrlEncode(dir3, Encoding.Default);

            // Here tn comes from dir3, not dir2, so it is dir3 that must be non-empty.
            string tn = dir3[(dir3.Length-1)].ToString();
            tn = System.Web.HttpUtility.UrlEncode(tn, Encoding.Default);

            string s2 = System.Web.HttpUtility.UrlEncode(dir4, Encoding.Default);
            

            
            string str = get_php_post(serverdb_location + php1,"s1", s1, "tn", tn, "s2", s2,"s17",s17,"s18",s18);
         
            filetext = (str.Trim().TrimEnd('ヲ'));
            DialogResult = DialogResult.OK;
            
            return;
           


        }




        /// <summary>
        /// Posts dir as s14, the last character of dir2 as tn and dir3 as ymd to
        /// update_ssymd_reply.php. The reply keeps any trailing 'ヲ'.
        /// </summary>
        public void do_ss_update_iljung_yymmdd_reply()
        {





            string php_cmt = "_";
           
            string php_head1 = "update";

            string php_head2 = "ssymd";
            string php_head3 = "reply";

            string serverdb_location = get_cafe_dbsv();
            string php1 = php_head1 + php_cmt + php_head2+php_cmt + php_head3+ ".php";
          
            string s14 = System.Web.HttpUtility.UrlEncode(dir, Encoding.Default);

            // Only the final character of dir2 is used, and an empty dir2 throws here.
            string tn = dir2[(dir2.Length-1)].ToString();
            tn = System.Web.HttpUtility.UrlEncode(tn, Encoding.Default);

            string ymd = System.Web.HttpUtility.UrlEncode(dir3, Encoding.Default);
            

            string str = get_php_post(serverdb_location + php1, "s14", s14, "tn", tn, "ymd", ymd);
            
            filetext = (str.Trim());
            DialogResult = DialogResult.OK;
            
            return;
          


        }


    


        /// <summary>
        /// Posts to select_ssall_byusername.php: dir as s16, dir2 as s1 with its last character as
        /// tn, dir3 as s2 and dir4 as s11.
        /// </summary>
        public void do_ss_select_ssall_usergul()
        {





            string php_cmt = "_";
            string php_head1 = "select";


            string php1 = "";


            string php_head2_1 = "all";
            string php_head2_2 = "ss";


            string php_head3 = "byusername";

            string serverdb_location = get_cafe_dbsv();
            // head2_2 comes before head2_1, so the middle part reads "ssall", giving
            // "select_ssall_byusername.php".
            php1 = php_head1 + php_cmt + php_head2_2+php_head2_1 + php_cmt + php_head3+ ".php";

            string s16 = System.Web.HttpUtility.UrlEncode(dir, Encoding.Default);
            string s1 = System.Web.HttpUtility.UrlEncode(dir2, Encoding.Default);

             string s2 = System.Web.HttpUtility.UrlEncode(dir3, Encoding.Default);
             string s11 = System.Web.HttpUtility.UrlEncode(dir4, Encoding.Default);

            string tn = dir2[(dir2.Length-1)].ToString();
            tn = System.Web.HttpUtility.UrlEncode(tn, Encoding.Default);


            
            string str = get_php_post(serverdb_location + php1, "s16",s16 ,"s1", s1,"s2",s2, "tn", tn, "s11", s11);
           
            filetext = (str.Trim().TrimEnd('ヲ'));
            DialogResult = DialogResult.OK;
            
            return;
           


        }



        /// <summary>
        /// Posts to update_iljung_username.php the same fields as do_ss_select_ssall_usergul plus
        /// dir5 as newnn. The reply is trimmed only of white space.
        /// </summary>
        public void do_ss_update_jljung_username()
        {





            string php_cmt = "_";
           
            string php_head1 = "update";
            string php_head2 ="iljung";
            string php_head3 ="username";


         

            string serverdb_location = get_cafe_dbsv();
            string php1 = php_head1 + php_cmt + php_head2+php_cmt + php_head3+ ".php";



            string s16 = System.Web.HttpUtility.UrlEncode(dir, Encoding.Default);
            string s1 = System.Web.HttpUtility.UrlEncode(dir2, Encoding.Default);

             string s2 = System.Web.HttpUtility.UrlEncode(dir3, Encoding.Default);

            
            string s11 = System.Web.HttpUtility.UrlEncode(dir4, Encoding.Default);

            // tn is derived from dir2, the same string posted as s1.
            string tn = dir2[(dir2.Length-1)].ToString();
            tn = System.Web.HttpUtility.UrlEncode(tn, Encoding.Default);

            string newnn = System.Web.HttpUtility.UrlEncode(dir5, Encoding.Default);


            

            string str = get_php_post(serverdb_location + php1,"s16",s16  ,"s1", s1,"s2",s2,"tn",tn , "s11", s11,"newnn",newnn);
            
            filetext = (str.Trim());
            DialogResult = DialogResult.OK;
            
            return;
          


        }






        /// <summary>
        /// Posts yundo from dir, dir2 as s1 and dir3 as s2 to dell_user_byusername.php.
        /// </summary>
        public void do_ss_dell_usertable_username()
        {





            string php_cmt = "_";
           

            string php_head1 = "dell";

            string php_head2 = "user";
            string php_head3 = "byusername";


            

            string serverdb_location = get_cafe_dbsv();
            string php1 = php_head1 + php_cmt + php_head2 + php_cmt + php_head3 + ".php";
            
                        // In this method yundo is computed from dir, not dir2.
                        string yundo = System.Web.HttpUtility.UrlEncode(get_last2_yundo(dir), Encoding.Default);

            string s1 = System.Web.HttpUtility.UrlEncode(dir2, Encoding.Default);

            string s2 = System.Web.HttpUtility.UrlEncode(dir3, Encoding.Default);



            string str = get_php_post(serverdb_location + php1, "yundo", yundo, "s1",s1, "s2",s2);
            
            filetext = (str.Trim());
            DialogResult = DialogResult.OK;
            
            return;
          


        }


        /// <summary>
        /// Posts to update_user_namebibun.php: yundo from dir, dir2 as s1, dir3 as sno, and the
        /// first three 'レ' parts of dir4 as s2 to s4.
        /// </summary>
        public void do_ss_update_usertable_usernamebibun()
        {





            string php_cmt = "_";
           

            string php_head1 = "update";

            string php_head2 = "user";
            string php_head3 = "namebibun";


            

            string serverdb_location = get_cafe_dbsv();
            string php1 = php_head1 + php_cmt + php_head2 + php_cmt + php_head3 + ".php";
            

			string yundo = System.Web.HttpUtility.UrlEncode(get_last2_yundo(dir), Encoding.Default);

            string s1 = System.Web.HttpUtility.UrlEncode(dir2, Encoding.Default);

            string sno = System.Web.HttpUtility.UrlEncode(dir3, Encoding.Default);

            // dir4 needs at least two 'レ' separators, because ss[2] is read. Further parts are
            // ignored.
            string[] ss= dir4.Split('レ');

            string s2 = System.Web.HttpUtility.UrlEncode(ss[0], Encoding.Default);
            string s3 = System.Web.HttpUtility.UrlEncode(ss[1], Encoding.Default);
            string s4 = System.Web.HttpUtility.UrlEncode(ss[2], Encoding.Default);




            string str = get_php_post(serverdb_location + php1,"yundo",yundo,  "s1", s1,"s2",s2,"s3",s3,"s4",s4, "sno",sno);
          
            filetext = (str.Trim());
            DialogResult = DialogResult.OK;
            
            return;
          


        }




        /// <summary>
        /// Posts yundo from dir3, dir2 as s1 and dir as s2 to select_user_snobyusername.php.
        /// </summary>
        public void do_ss_select_usersno_byusername()
        {





            string php_cmt = "_";
            string php_head1 = "select";

            string php_head2 = "user";
            string php_head3 = "snobyusername";

            string serverdb_location = get_cafe_dbsv();
            string php1 = php_head1 + php_cmt + php_head2+php_cmt + php_head3+ ".php";


            

            // The mapping is crossed relative to the field order: dir goes out as s2 and dir2 as
            // s1.
            string yundo = System.Web.HttpUtility.UrlEncode(get_last2_yundo(dir3), Encoding.Default);
            string s1 = System.Web.HttpUtility.UrlEncode(dir2, Encoding.Default);
            string s2 = System.Web.HttpUtility.UrlEncode(dir, Encoding.Default);

            

            string str = get_php_post(serverdb_location + php1,"yundo", yundo , "s1",s1,"s2", s2);
            
            filetext = (str.Trim().TrimEnd('ヲ'));
            DialogResult = DialogResult.OK;
            
            return;
           


        }





        /// <summary>
        /// Posts dir as ymd, dir2 as s1, dir3 as s2 and yundo from dir4 to
        /// select_bokmuall_byymd.php.
        /// </summary>
        public void do_ss_select_bokmuall_yymmdd()
        {





            string php_cmt = "_";
            string php_head1 = "select";

            string php_head2 = "bokmuall";
            string php_head3 = "byymd";

            string serverdb_location = get_cafe_dbsv();
            string php1 = php_head1 + php_cmt + php_head2+php_cmt + php_head3+ ".php";
          
            string ymd = System.Web.HttpUtility.UrlEncode(dir, Encoding.Default);

            string s1 = System.Web.HttpUtility.UrlEncode(dir2, Encoding.Default);
            string s2 = System.Web.HttpUtility.UrlEncode(dir3, Encoding.Default);

            string yundo = System.Web.HttpUtility.UrlEncode(get_last2_yundo(dir4), Encoding.Default);
            
            string str = get_php_post(serverdb_location + php1,"s1", s1, "s2", s2, "ymd", ymd,"yundo",yundo);
           
            filetext = (str.Trim().TrimEnd('ヲ'));
            DialogResult = DialogResult.OK;
            
            return;
           


        }





        /// <summary>
        /// Posts the 'レ'-separated record in dir to insert_bokmu.php, using the same s1 to s20
        /// layout as do_ss_insert_iljung_webdb but with no script switch and no tn. dir needs at
        /// least 21 parts, and parts 0 and 15 are not read.
        /// </summary>
        public void do_ss_insert_bokmu()
        {





            string php_cmt = "_";
           

            string php_head1 = "insert";

            string php_head2 = "bokmu";

            string serverdb_location = get_cafe_dbsv();

            string php1 = php_head1 + php_cmt + php_head2 + ".php";
            
            string[] da = dir.Split('レ');

            // yundo is computed from part 16, which is also posted unchanged as s16.
            string yundo = get_last2_yundo(da[16]);
            yundo = System.Web.HttpUtility.UrlEncode(yundo, Encoding.Default);
            
            
            string s1 = System.Web.HttpUtility.UrlEncode(da[1], Encoding.Default);
            string s2 = System.Web.HttpUtility.UrlEncode(da[2], Encoding.Default);

            string s3 = System.Web.HttpUtility.UrlEncode(da[3], Encoding.Default);


            string s4 = System.Web.HttpUtility.UrlEncode(da[4], Encoding.Default);
            string s5 = System.Web.HttpUtility.UrlEncode(da[5], Encoding.Default);

            string s6 = System.Web.HttpUtility.UrlEncode(da[6], Encoding.Default);
            string s7 = System.Web.HttpUtility.UrlEncode(da[7], Encoding.Default);


            string s8 = System.Web.HttpUtility.UrlEncode(da[8], Encoding.Default);
            string s9 = System.Web.HttpUtility.UrlEncode(da[9], Encoding.Default);
            string s10 = System.Web.HttpUtility.UrlEncode(da[10], Encoding.Default);
            string s11 = System.Web.HttpUtility.UrlEncode(da[11], Encoding.Default);
            string s12 = System.Web.HttpUtility.UrlEncode(da[12], Encoding.Default);
            string s13 = System.Web.HttpUtility.UrlEncode(da[13], Encoding.Default);
            string s14 = System.Web.HttpUtility.UrlEncode(da[14], Encoding.Default);
            string s16 = System.Web.HttpUtility.UrlEncode(da[16], Encoding.Default);
            string s17 = System.Web.HttpUtility.UrlEncode(da[17], Encoding.Default);
            string s18 = System.Web.HttpUtility.UrlEncode(da[18], Encoding.Default);
            string s19 = System.Web.HttpUtility.UrlEncode(da[19], Encoding.Default);
            string s20 = System.Web.HttpUtility.UrlEncode(da[20], Encoding.Default);

            
            string str = get_php_post(serverdb_location + php1, "yundo", yundo, "s1", s1,"s2",s2,"s3", s3,"s4",s4,"s5",s5,"s6",s6,"s7",s7,"s8",s8,"s9",s9,"s10",s10,"s11",s11,"s12",s12,"s13",s13,"s14",s14,"s16",s16,"s17",s17,"s18",s18,"s19",s19,"s20",s20);
           
            filetext = (str.Trim());
            DialogResult = DialogResult.OK;
            
            return;
          


        }




        /// <summary>
        /// Posts to dell_bokmu.php: dir as sno, yundo from dir2 and dir3 as s1.
        /// </summary>
        public void do_ss_gg_bokmue()
        {





            string php_cmt = "_";
           
            string php_head1 = "dell";

            string php_head2 = "bokmu";

            string serverdb_location = get_cafe_dbsv();
            

            // "dell" + "_" + "bokmu" + ".php" gives "dell_bokmu.php".
            string php1 = php_head1 + php_cmt + php_head2 + ".php";
            
            string sno = System.Web.HttpUtility.UrlEncode(dir, Encoding.Default);

            string yundo = System.Web.HttpUtility.UrlEncode(get_last2_yundo(dir2), Encoding.Default);

            string s1 = System.Web.HttpUtility.UrlEncode(dir3, Encoding.Default);


            

            string str = get_php_post(serverdb_location + php1, "yundo", yundo , "s1", s1, "sno", sno);
           
            filetext = (str.Trim());
            DialogResult = DialogResult.OK;
            
            return;

          

        }





        /// <summary>
        /// Posts the 'レ'-separated record in dir to update_bokmu_all.php: part 0 as sno, parts 1 to
        /// 13 and 17 to 20 under matching s names, and yundo from part 16. No s14, s15 or s16 is
        /// sent, yet dir still needs at least 21 parts because da[20] is read.
        /// </summary>
        public void do_ss_update_bokmu_webdb()
        {





            string php_cmt = "_";
           

            string php_head1 = "update";

            string php_head2 = "bokmu_all";

            string serverdb_location = get_cafe_dbsv();

            string php1 = php_head1 + php_cmt + php_head2 + ".php";
            
            string[] da = dir.Split('レ');

            string sno = System.Web.HttpUtility.UrlEncode(da[0], Encoding.Default);
            string s1 = System.Web.HttpUtility.UrlEncode(da[1], Encoding.Default);

            // Part 16 feeds get_last2_yundo here just as in do_ss_insert_bokmu, so both methods
            // read yundo from the same position of the record.
            string yundo = get_last2_yundo(da[16]);
            yundo = System.Web.HttpUtility.UrlEncode(yundo, Encoding.Default);

            string s2 = System.Web.HttpUtility.UrlEncode(da[2], Encoding.Default);

            string s3 = System.Web.HttpUtility.UrlEncode(da[3], Encoding.Default);


            string s4 = System.Web.HttpUtility.UrlEncode(da[4], Encoding.Default);
            string s5 = System.Web.HttpUtility.UrlEncode(da[5], Encoding.Default);

            string s6 = System.Web.HttpUtility.UrlEncode(da[6], Encoding.Default);
            string s7 = System.Web.HttpUtility.UrlEncode(da[7], Encoding.Default);


            string s8 = System.Web.HttpUtility.UrlEncode(da[8], Encoding.Default);
            string s9 = System.Web.HttpUtility.UrlEncode(da[9], Encoding.Default);
            string s10 = System.Web.HttpUtility.UrlEncode(da[10], Encoding.Default);
            string s11 = System.Web.HttpUtility.UrlEncode(da[11], Encoding.Default);
            string s12 = System.Web.HttpUtility.UrlEncode(da[12], Encoding.Default);
            string s13 = System.Web.HttpUtility.UrlEncode(da[13], Encoding.Default);
           
            string s17 = System.Web.HttpUtility.UrlEncode(da[17], Encoding.Default);
            string s18 = System.Web.HttpUtility.UrlEncode(da[18], Encoding.Default);
            string s19 = System.Web.HttpUtility.UrlEncode(da[19], Encoding.Default);
            string s20 = System.Web.HttpUtility.UrlEncode(da[20], Encoding.Default);

            
            // Unlike the insert, sno is sent here, taken from part 0, while s14 and s16 are left
            // out of the parameter list.
            string str = get_php_post(serverdb_location + php1, "yundo", yundo, "sno",sno,"s1", s1,"s2",s2,"s3", s3,"s4",s4,"s5",s5,"s6",s6,"s7",s7,"s8",s8,"s9",s9,"s10",s10,"s11",s11,"s12",s12,"s13",s13 ,"s17",s17,"s18",s18,"s19",s19,"s20",s20);
           
            filetext = (str.Trim());
            DialogResult = DialogResult.OK;
            
            return;
          


        }





    }
}
