/*
 * Sends requests to server-side PHP scripts for one popup form and turns most replies into results
 * the caller reads afterwards. Each public do_ method takes its inputs from the form's string
 * fields dir through dir6 (or jiyuk_com and ahak_com), URL-encodes them, and appends them to a
 * base URL from one of the server-URL getters. It then calls get_php with a full query string, or
 * get_php_post with name and value pairs. Replies use レ between fields and ヲ between records, with
 * ロ as the no-data marker. Fetches store text in Filetext or filetext or split it into
 * webfile_time, while updates set rr. Every request method ends by setting DialogResult, which
 * closes the form when shown modally, so inputs must be set before the call and results read
 * after.
 */
#pragma warning disable 8618 // unassigned field warning disable

using dravalio.schoolmaster.inicls;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;                                   //HttpUtility
using System.Windows.Forms;

namespace dravalio.web_hamsu_ss
{
    public sealed partial class popup_load_filenamelist_from_web : Form
    {
        // 인터넷 학생리스트
        public void do_get_school_userg_all_by_s1()
        {
            // The endpoint string already ends in ?yundo=, so s0 lands directly as that
            // parameter's value and dir2 follows as s1.
            string url = get_data_server_url_direct_main();
            string dbget = "select_school_userg_all_bys1.php?yundo=";
            // Every value in this class is URL-encoded with Encoding.Default before going into a
            // query or post field, so the bytes produced for non-ASCII text follow the platform's
            // default encoding.
            string s0 = HttpUtility.UrlEncode(this.dir, Encoding.Default);       
            string s1 = HttpUtility.UrlEncode(this.dir2, Encoding.Default);                     

            string ret = get_php(url + dbget + s0 + "&s1=" + s1);
            // The ロ test is an exact comparison on the raw reply, made before any trimming, so a ロ
            // followed by whitespace or a line break goes through the first branch.
            if (ret != "ロ")
            {
                // Only trailing ヲ characters are stripped, and then CR and LF are removed anywhere
                // in the text, so the records stay on one line joined by their inner ヲ separators;
                // leading and trailing spaces are kept.
                Filetext = ret.TrimEnd('ヲ').Replace("\r", "").Replace("\n", "");
            }
            else
            {
                Filetext = "ロ";
            }
            // OK is set in both branches, so an empty result is told apart from data by Filetext
            // holding ロ, not by the dialog result.
            this.DialogResult = DialogResult.OK;
        }

        // 인터넷 학생리스트 IP MAC
        public void do_update_school_mac_by_ano()
        {
            string url = get_data_server_url_direct_main();
            string dbget = "update_school_userg_mac_byano.php?yundo=";
            string s0 = HttpUtility.UrlEncode(this.dir, Encoding.Default);
            string s1 = HttpUtility.UrlEncode(this.dir2, Encoding.Default);
            string s2 = HttpUtility.UrlEncode(this.dir3, Encoding.Default);         // a4
            string s3 = HttpUtility.UrlEncode(this.dir4, Encoding.Default);         // a5
            string s4 = HttpUtility.UrlEncode(this.dir5, Encoding.Default);         // a7
            string s5 = HttpUtility.UrlEncode(this.dir6, Encoding.Default);         // a8

            // dir goes out as yundo, dir2 as ano and dir3 to dir6 as s4, s5, s7 and s8; the query
            // names do not match the local variable numbering.
            string ret = get_php(url + dbget + s0 + "&ano=" + s1 + "&s4=" + s2 + "&s5=" + s3 + "&s7=" + s4 + "&s8=" + s5);
        
            // Success needs the trimmed reply to be exactly 1; anything else, including an empty
            // reply, sets rr false and DialogResult.No.
            if (ret.Trim() == "1")
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                rr = false;
                this.DialogResult = DialogResult.No;
            }
        }

        // 삭제용 맥주소
        public void do_update_school_dellmac_by_ano()
        {
            string url = get_data_server_url_direct_main();
            string dbget = "update_school_userg_dellmac_byano.php?yundo=";
            string s0 = HttpUtility.UrlEncode(this.dir, Encoding.Default);
            string s1 = HttpUtility.UrlEncode(this.dir2, Encoding.Default);
            string s2 = HttpUtility.UrlEncode(this.dir3, Encoding.Default);   
            // Only three values are sent here: dir as yundo, dir2 as ano and dir3 as s16.
            string ret = get_php(url + dbget + s0 + "&ano=" + s1 + "&s16=" + s2);
            if (ret.Trim() == "1")
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                rr = false;
                this.DialogResult = DialogResult.No;
            }
        }

        // 인터넷 학생리스트 공대 사진등록
        public void do_update_gaeuser_gonginfo()
        {
            string url = get_data_server_url_direct_main();
            string php2 = "update_gaeuser_gonginfo.php";
            string s0 = HttpUtility.UrlEncode(this.dir, Encoding.Default);
            string s1 = HttpUtility.UrlEncode(this.dir2, Encoding.Default);
            string s2 = HttpUtility.UrlEncode(this.dir3, Encoding.Default);         // a4
            string s3 = HttpUtility.UrlEncode(this.dir4, Encoding.Default);         // a5
            string s4 = HttpUtility.UrlEncode(this.dir5, Encoding.Default);         // a12

            // get_php_post receives the target URL followed by alternating field names and
            // already-encoded values; dir2 is sent as a1 and dir3 to dir5 as s4, s5 and s12.
            string ret = get_php_post(url + php2,
                 "yundo", s0, "a1", s1, "s4", s2, "s5", s3, "s12", s4);        
            // Unlike the MAC updates above, the reply is compared to 1 without trimming, so a
            // reply that carries a newline or space is treated as a failure.
            if (ret == "1")
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                rr = false;
                this.DialogResult = DialogResult.No;
            }
        }

        // 인터넷 학생리스트 공대 사진 검사
        public void do_select_gaeuser_gonginfo()
        {
            string url = get_data_server_url_direct_main();            
            string dbget = "select_gaeuser_gonginfo.php?yundo=";
            string s0 = HttpUtility.UrlEncode(this.dir, Encoding.Default);
            string s1 = HttpUtility.UrlEncode(this.dir2, Encoding.Default);
            string s2 = HttpUtility.UrlEncode(this.dir3, Encoding.Default);         // a4
            string s3 = HttpUtility.UrlEncode(this.dir4, Encoding.Default);         // a5

            // dir and dir2 go out as yundo and a1, then dir3 and dir4 as s4 and s5.
            string ret = get_php(url + dbget + s0 + "&a1=" + s1 + "&s4=" + s2 + "&s5=" + s3);
            if (ret != "ロ")
            {
                // The reply is trimmed of surrounding whitespace, but trailing ヲ characters are
                // not removed here, before CR and LF are stripped.
                Filetext = ret.Trim().Replace("\r", "").Replace("\n", "");
            }
            else
            {
                Filetext = "ロ";
            }
            this.DialogResult = DialogResult.OK;
        }

        // 인터넷 학생리스트 동일학교 체크 전송
        public void do_select_gaeuser_same_school()
        {
            string url = get_data_server_url_direct_main();
            string dbget = "select_gaeuser_same_school.php?yundo=";
            string s0 = HttpUtility.UrlEncode(this.dir, Encoding.Default);
            string s2 = HttpUtility.UrlEncode(this.dir2, Encoding.Default);         // a4

            string ret = get_php(url + dbget + s0 + "&s4=" + s2);
            if (ret != "ロ")
            {
                // Whitespace is trimmed before ヲ, so a reply of 'AヲBヲ' followed by a space and
                // newline first becomes 'AヲBヲ' and then 'AヲB'.
                Filetext = ret.Trim().TrimEnd('ヲ').Replace("\r", "").Replace("\n", "");
            }
            else
            {
                Filetext = "ロ";
            }
            this.DialogResult = DialogResult.OK;
        }

        // =============================================================================================
        //
        //                                        스마트폰 교육 용
        //
        // =============================================================================================

        // 스마트폰 양식답장 받은 것 전송
        public void do_save_user_yangsic()
        {
            // dir[0] = a1 // dir[2] = em_jaesig2_alias // dir[3] = text_name
            // dir[x] garr[4] + "레" + a3 + "レ" + garr[5] + "レ" + garr[6] + "レ" + email + "レ" + plang;
            string[] line = dir.Split('レ');
            // dir must hold at least eight レ-separated fields; line[0] to line[7] are posted as s1
            // to s8, one number above their index, and fewer fields make the indexing throw
            // IndexOutOfRangeException.
            string url = get_data_server_url_direct();
            string dbget = "insert_geditu.php";
            string s0 = HttpUtility.UrlEncode(line[0], Encoding.Default);
            string s1 = HttpUtility.UrlEncode(line[1], Encoding.Default);
            string s2 = HttpUtility.UrlEncode(line[2], Encoding.Default);
            string s3 = HttpUtility.UrlEncode(line[3], Encoding.Default);
            string s4 = HttpUtility.UrlEncode(line[4], Encoding.Default);
            string s5 = HttpUtility.UrlEncode(line[5], Encoding.Default);
            string s6 = HttpUtility.UrlEncode(line[6], Encoding.Default);
            string s7 = HttpUtility.UrlEncode(line[7], Encoding.Default);
            string ret = get_php_post(url + dbget,
                 "s1", s0, "s2", s1, "s3", s2, "s4", s3, "s5", s4, "s6", s5, "s7", s6, "s8", s7);
            // Success is judged by the trimmed reply containing 성공 anywhere, not by equality.
            if (ret.Trim().Contains("성공"))
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                rr = false;
                this.DialogResult = DialogResult.No;
            }
        }
        /// <summary>
        /// Sends the same eight fields under the same s1 to s8 names as do_save_user_yangsic, but
        /// packs them all into the query string of one get_php call instead of a get_php_post field
        /// list.
        /// </summary>
        public void do_save_user_yangsic_old()
        {
            // dir[0] = a1 // dir[2] = em_jaesig2_alias // dir[3] = text_name
            // dir[x] garr[4] + "레" + a3 + "レ" + garr[5] + "レ" + garr[6] + "レ" + email + "レ" + plang;
            string[] line = dir.Split('レ');
            string url = get_data_server_url_direct();
            string dbget = "insert_geditu.php?s1=";
            string s0 = HttpUtility.UrlEncode(line[0], Encoding.Default);
            string s1 = HttpUtility.UrlEncode(line[1], Encoding.Default);
            string s2 = HttpUtility.UrlEncode(line[2], Encoding.Default);
            string s3 = HttpUtility.UrlEncode(line[3], Encoding.Default);
            string s4 = HttpUtility.UrlEncode(line[4], Encoding.Default);
            string s5 = HttpUtility.UrlEncode(line[5], Encoding.Default);
            string s6 = HttpUtility.UrlEncode(line[6], Encoding.Default);
            string s7 = HttpUtility.UrlEncode(line[7], Encoding.Default);           
            string ret = get_php(url + dbget + s0 + "&s2=" + s1 + "&s3=" + s2 + "&s4=" + s3 + "&s5=" + s4 + "&s6=" + s5 + "&s7=" + s6 + "&s8=" + s7);
            if (ret.Trim().Contains("성공"))
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                rr = false;
                this.DialogResult = DialogResult.No;
            }
        }

        // 보도자료 리스트 가져오기
        public void do_get_hdbu_all()
        {
            // dir must split on underscores into at least three parts, sent as jj, ss and sn; a
            // part containing its own underscore shifts the rest, and fewer than three parts make
            // locals[1] or locals[2] throw.
            string[] locals = dir.Split('_');
            string major = HttpUtility.UrlEncode(locals[0], Encoding.Default);
            string b_no = HttpUtility.UrlEncode(locals[1], Encoding.Default);
            string s_file = HttpUtility.UrlEncode(locals[2], Encoding.Default);

            string url = get_data_server_url_direct();
            string dbget = "select_hdbu.php?jj=";
            string ret = get_php(url + dbget + major + "&ss=" + b_no + "&sn=" + s_file).Trim();
            
            // A reply counts as data only if it contains at least one レ field separator; otherwise
            // it is taken as empty.
            if (ret.Contains("レ"))
            {
                webfile_time.Clear();
                // Trailing ヲ characters are removed before the split so the closing separator
                // yields no empty last record: 'AレヲBレヲ' becomes ['Aレ', 'Bレ'].
                string[] garr = ret.TrimEnd('ヲ').Split('ヲ');
                // When the first dir part is the string 2 the records are stored in reverse reply
                // order, so ['Aレ', 'Bレ'] is added as 'Bレ' then 'Aレ'.
                if (locals[0] == "2")
                {
                    for (int a = garr.Length - 1; a >= 0; a--)
                    {
                        webfile_time.Add(garr[a]);
                    }
                }
                else
                {
                    // This branch assigns a new list instead of filling the one just cleared, so a
                    // reference to webfile_time taken before the call does not see these records.
                    webfile_time = new List<string>(garr);
                }
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // The list is not cleared on this path, so ロ is appended after whatever
                // webfile_time already held.
                webfile_time.Add("ロ");
                this.DialogResult = DialogResult.No;
            }
        }

        // 보도자료 리스트 가져오기
        public void do_get_hdbu_my()
        {            
            // dir carries three レ-separated values sent as s1, s2 and s3; with fewer, the method
            // returns at once with filetext set to ロ and DialogResult.No, leaving webfile_time
            // untouched.
            string[] locals = dir.Split('レ');
            if(locals.Length < 3)
            {
                filetext = "ロ";
                this.DialogResult = DialogResult.No;
                return;
            }            
            string url = get_data_server_url_direct();
            string dbget = "select_hdbu_my.php?s1=";
            string s0 = HttpUtility.UrlEncode(locals[0], Encoding.Default);
            string s1 = HttpUtility.UrlEncode(locals[1], Encoding.Default);
            string s2 = HttpUtility.UrlEncode(locals[2], Encoding.Default);

            // dir2 is the same underscore-separated jj, ss, sn triple used by do_get_hdbu_all and
            // has no length check, so it must hold at least three parts.
            string[] locals2 = dir2.Split('_');
            string s0_2 = HttpUtility.UrlEncode(locals2[0], Encoding.Default);
            string s1_2 = HttpUtility.UrlEncode(locals2[1], Encoding.Default);
            string s2_2 = HttpUtility.UrlEncode(locals2[2], Encoding.Default);
            string ret = get_php(url + dbget + s0 + "&s2=" + s1 + "&s3=" + s2 + "&jj=" + s0_2+"&ss=" + s1_2+"&sn=" + s2_2).Trim();
            if (ret.Contains("レ"))
            {
                webfile_time.Clear();
                string[] garr = ret.TrimEnd('ヲ').Split('ヲ');
                // The order is chosen by the first dir2 part here, not by dir: a value of 2
                // reverses the records.
                if (locals2[0] == "2")
                {
                    for (int a = garr.Length - 1; a >= 0; a--)
                    {
                        webfile_time.Add(garr[a]);
                    }
                }
                else
                {
                    webfile_time = new List<string>(garr);
                }
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                webfile_time.Add("ロ");
                this.DialogResult = DialogResult.No;
            }
        }

        // 개인 보도자료 하나의 작성 메일  // 중복 체크 하기
        public void do_get_hdbu_my_yid()
        {
            // Same guard as do_get_hdbu_my: fewer than three レ fields in dir ends the call with
            // filetext set to ロ.
            string[] locals = dir.Split('レ');
            if (locals.Length < 3)
            {
                filetext = "ロ";
                this.DialogResult = DialogResult.No;
                return;
            }
            string url = get_data_server_url_direct();
            string dbget = "select_hdbu_my_yid.php?s1=";
            string s0 = HttpUtility.UrlEncode(locals[0], Encoding.Default);         // a1
            string s1 = HttpUtility.UrlEncode(locals[1], Encoding.Default);         // a5
            string s2 = HttpUtility.UrlEncode(locals[2], Encoding.Default);         // a12

            // dir2 is sent whole as s4 after the three dir fields.
            string s3 = HttpUtility.UrlEncode(dir2, Encoding.Default);         // yid
            string ret = get_php(url + dbget + s0 + "&s2=" + s1 + "&s3=" + s2+"&s4="+s3).Trim();
            if (ret.Contains("レ"))
            {
                // Unlike the list fetches, the reply is kept as one string with only trailing ヲ
                // removed; it is not split into webfile_time.
                filetext = ret.TrimEnd('ヲ');
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                filetext = "ロ";
                this.DialogResult = DialogResult.No;
            }
        }

        // 보도자료 리스트 가져오기
        public void do_get_hdbu_hak()
        {
            // major + "_" + garr[0] + "_" + s15[...]
            string url = get_data_server_url_direct();
            string dbget = "select_hdbu_hak.php?s1=";
            // dir is sent whole as s1 while dir2 supplies the jj, ss, sn triple, and the reversal
            // test below reads the first dir2 part.
            string s0 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string[] locals = dir2.Split('_');
            string major = HttpUtility.UrlEncode(locals[0], Encoding.Default);
            string b_no = HttpUtility.UrlEncode(locals[1], Encoding.Default);
            string s_file = HttpUtility.UrlEncode(locals[2], Encoding.Default);
            string ret = get_php(url + dbget + s0 + "&jj=" + major + "&ss=" + b_no + "&sn=" + s_file).Trim();       
            if (ret.Contains("レ"))
            {
                webfile_time.Clear();
                string[] garr = ret.TrimEnd('ヲ').Split('ヲ');
                if (locals[0] == "2")
                {
                    for (int a = garr.Length - 1; a >= 0; a--)
                    {
                        webfile_time.Add(garr[a]);
                    }
                }
                else
                {
                    webfile_time = new List<string>(garr);
                }
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                webfile_time.Add("ロ");
                this.DialogResult = DialogResult.No;
            }
        }

        // 워드 보도자료 서버에 저장된 것 가져오기
        public void do_get_hdbu_w()
        {
            // The first レ field picks the name sent as the s1 value: 1 gives s5, 2 gives s3, 3
            // gives s11, 4 gives aa, and anything else keeps s1. For example dir '3レabc' sends
            // s1=s11 and s2=abc.
            string[] locals = dir.Split('レ');
            string s1="s1";
            if (locals[0] == "1") s1 = "s5";
            else if (locals[0] == "2") s1 = "s3";
            else if (locals[0] == "3") s1 = "s11";
            else if (locals[0] == "4") s1 = "aa";

            // Reading locals[0] before this check cannot fail, because Split on a string always
            // returns at least one element; the check only ensures the second field exists.
            if (locals.Length < 2)
            {
                filetext = "ロ";
                this.DialogResult = DialogResult.No;
                return;
            }

            string url = get_data_server_url_direct();
            string dbget = "select_hdbu_w.php?s1=";
            string s0 = HttpUtility.UrlEncode(s1, Encoding.Default);
            string s1l = HttpUtility.UrlEncode(locals[1], Encoding.Default);

            // dir2 must again have at least three underscore-separated parts; there is no length
            // check for it.
            string[] locals2 = dir2.Split('_');
            string s0_2 = HttpUtility.UrlEncode(locals2[0], Encoding.Default);
            string s1_2 = HttpUtility.UrlEncode(locals2[1], Encoding.Default);
            string s2_2 = HttpUtility.UrlEncode(locals2[2], Encoding.Default);
            // The reversal test below reads the first dir2 part, as in do_get_hdbu_my.
            string ret = get_php(url + dbget + s0 + "&s2=" + s1l + "&jj=" + s0_2 + "&ss=" + s1_2 + "&sn=" + s2_2).Trim();
            if (ret.Contains("レ"))
            {
                webfile_time.Clear();
                string[] garr = ret.TrimEnd('ヲ').Split('ヲ');
                if (locals2[0] == "2")
                {
                    for (int a = garr.Length - 1; a >= 0; a--)
                    {
                        webfile_time.Add(garr[a]);
                    }
                }
                else
                {
                    webfile_time = new List<string>(garr);
                }
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                webfile_time.Add("ロ");
                this.DialogResult = DialogResult.No;
            }
        }

        // hdbu 더보기
        public void do_get_hdbu_more()
        {
            string url = get_data_server_url_direct();
            string dbget = "select_hdbu_more.php?s0=";
            string s1l = HttpUtility.UrlEncode(dir, Encoding.Default);
            // dir is sent whole as s0.
            string ret = get_php(url + dbget + s1l).Trim();
            if (ret.Contains("レ"))
            {
                // The whole trimmed reply is stored, trailing ヲ separators included.
                filetext = ret;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                filetext = "ロ";
                this.DialogResult = DialogResult.No;
            }
        }

        // hdbu 업데이트 하기
        public void do_update_hdbu()
        {
            // At least four レ fields are needed; garr[0] to garr[3] are posted as s0 to s3 under
            // matching numbers.
            string[] garr = dir.Split('レ');                        // 2 바꾸는 값 // 독자인지, 보도자료인지 구별
            string url = get_data_server_url_direct();
            string dbget = "update_hdbu.php";
            string s0 = HttpUtility.UrlEncode(garr[0], Encoding.Default);
            string s1 = HttpUtility.UrlEncode(garr[1], Encoding.Default);
            string s2 = HttpUtility.UrlEncode(garr[2], Encoding.Default);
            string s3 = HttpUtility.UrlEncode(garr[3], Encoding.Default);
            string ret = get_php_post(url + dbget, "s0", s0, "s1", s1, "s2", s2, "s3", s3).Trim();

            if (ret.Contains("성공"))
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                rr = false;
                this.DialogResult = DialogResult.No;
            }
        }

        // hdbu 업데이트 하기
        public void do_update_hdbu2()
        {
            // Five レ fields are needed here, with garr[4] posted as s4.
            string[] garr = dir.Split('レ');                        // 2 바꾸는 값 // 독자인지, 보도자료인지 구별
            string url = get_data_server_url_direct();
            string dbget = "update_hdbu2.php";
            string s0 = HttpUtility.UrlEncode(garr[0], Encoding.Default);
            string s1 = HttpUtility.UrlEncode(garr[1], Encoding.Default);
            string s2 = HttpUtility.UrlEncode(garr[2], Encoding.Default);
            string s3 = HttpUtility.UrlEncode(garr[3], Encoding.Default);
            string s4 = HttpUtility.UrlEncode(garr[4], Encoding.Default);
            string ret = get_php_post(url + dbget, "s0", s0, "s1", s1, "s2", s2, "s3", s3, "s4", s4).Trim();
            if (ret.Contains("성공"))
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                rr = false;
                this.DialogResult = DialogResult.No;
            }
        }
        // hdbu 제거하기
        public void do_dell_hdbu()
        {
            // major + "레" + boss_no + "_" + garr[0] + "_" + s15[0]
            string url = get_data_server_url_direct();
            string dbget = "dell_hdbu.php?s0=";
            string s1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            // dir is sent unparsed as s0, whatever its format; success depends on the reply
            // containing 성공.
            string ret = get_php(url + dbget + s1).Trim();
            if (ret.Contains("성공"))
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                rr = false;
                this.DialogResult = DialogResult.No;
            }
        }

        // 지역별 전체 학교 이미지 복사
        public void do_tcopy15()
        {
            // The path comes from get_jiyuk_chosung_hak with the jiyuk_com and ahak_com fields,
            // and its trailing slashes are dropped before it is encoded as d1.
            string jjchosung_hak = get_jiyuk_chosung_hak(jiyuk_com, ahak_com);
            string url = get_hak_server_url_root();
            string dbget = "tcopy15.php?d1=";
            string s1 = HttpUtility.UrlEncode(jjchosung_hak.TrimEnd('/'), Encoding.Default);
            // The reply is read but not checked: rr is true and the dialog result OK for any
            // reply.
            string ret = get_php(url + dbget + s1).Trim();
            rr = true;
            this.DialogResult = DialogResult.OK;
        }

        // tel_thank_updatedb
        private void do_orderform_updatedb()
        {
            string url = get_hak_server_url_root();
            string dbget = "update.php?s1=";
            string jiyuk_com_u = HttpUtility.UrlEncode(this.jiyuk_com, Encoding.Default);
            string ahak_com_u = HttpUtility.UrlEncode(this.ahak_com, Encoding.Default);
            string dir_u = HttpUtility.UrlEncode(this.dir, Encoding.Default);
            // jiyuk_com, ahak_com and dir go out as s1, s2 and s12 against the root URL from
            // get_hak_server_url_root.
            string ret = get_php(url + dbget + jiyuk_com_u + "&s2=" + ahak_com_u + "&s12=" + dir_u);
            // This method needs the trimmed reply to equal 성공 exactly, where the other update
            // calls accept it anywhere in the text.
            if (ret.Trim() == "성공")
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                rr = false;
                this.DialogResult = DialogResult.No;
            }
        }

        /// <summary>
        /// dir needs at least eight レ fields, and they are not sent in order: garr[0] to garr[3] go
        /// as s1 to s4, garr[7] as s6 and garr[4] to garr[6] as s7 to s9, while dir3 fills s5 and
        /// dir2 is sent as t1.
        /// </summary>
        public void do_insert_gongi()                                      // 공지용
        {
            // dir = v1 + "レ" + v2 + "レ" + v3 + "レ" + v4 + "レ" + v8 + "レ" + v5 + "レ" + v6 + "レ" + v7;less
            // dir2 = filename + dir_end                     // 파일명
            // t1 = fmethod                                // 메쏘드
            string[] garr = dir.Split('レ');
            string url = get_data_server_url_direct();
            string dbget = "insert_scmg1.php?s1=";
            string s0 = HttpUtility.UrlEncode(garr[0], Encoding.Default);
            string s1 = HttpUtility.UrlEncode(garr[1], Encoding.Default);
            string s2 = HttpUtility.UrlEncode(garr[2], Encoding.Default);
            string s3 = HttpUtility.UrlEncode(garr[3], Encoding.Default);
            string s4 = HttpUtility.UrlEncode(garr[7], Encoding.Default);
            string s5 = HttpUtility.UrlEncode(garr[4], Encoding.Default);
            string s6 = HttpUtility.UrlEncode(garr[5], Encoding.Default);
            string s7 = HttpUtility.UrlEncode(garr[6], Encoding.Default);
            string s8 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string s9 = HttpUtility.UrlEncode(dir3, Encoding.Default);
            string ret = get_php(url + dbget + s0 + "&s2=" + s1 + "&s3=" + s2 + "&s4=" + s3 + "&s5=" + s9 + "&s6=" + s4 + "&s7=" + s5 + "&s8=" + s6+"&s9="+s7+"&t1=" + s8).Trim();
            if (ret.Contains("성공"))
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                rr = false;
                this.DialogResult = DialogResult.No;
            }
        }

        /// <summary>
        /// dir is split on ヲ into a header and a value list, so it must contain at least one ヲ; the
        /// header needs four レ fields sent as s1 to s4, s5 is always 1, and dir2 is sent as t1.
        /// </summary>
        public void do_insert_gongi10()                                      // 공지용
        {
            // dir = filename + "recno" + d2 + "ヲa1ヲa2ヲa3ヲa4...."
            // t1 = fmethod                                // 추가폴더
            string[] garr = dir.Split('ヲ');
            string[] garr0 = garr[0].Split('レ');
            string url = get_data_server_url_direct();
            string dbget = "insert_scmg10.php?s1=";
            string s0 = HttpUtility.UrlEncode(garr0[0], Encoding.Default);
            string s1 = HttpUtility.UrlEncode(garr0[1], Encoding.Default);
            string s2 = HttpUtility.UrlEncode(garr0[2], Encoding.Default);
            string s3 = HttpUtility.UrlEncode(garr0[3], Encoding.Default);
            string s4 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            // ret holds the URL being built here, not a reply; it is reused for the reply once the
            // request is made.
            string ret = url + dbget + s0 + "&s2=" + s1 + "&s3=" + s2 + "&s4=" + s3 + "&s5=1&t1=" + s4;

            string[] garr1 = garr[1].Split('レ');
            for (int jj = 0; jj < garr1.Length; jj++)
            {
                // Only the first nine value slots are used and empty ones are skipped without
                // renumbering: values ['x', '', 'y'] add &a1=x&a3=y, and a tenth value is dropped.
                if(jj<9 && garr1[jj] != "")
                {
                    ret += "&a"+(jj+1).ToString()+ "=" + HttpUtility.UrlEncode(garr1[jj], Encoding.Default);
                }
            }
            ret = get_php(ret).Trim();
            if (ret.Contains("성공"))
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                rr = false;
                this.DialogResult = DialogResult.No;
            }
        }

        public void do_insert_b_port()                                      // 공지용
        {
            string url = get_data_server_url_direct();
            string dbget = "insert_b_port.php?s1=";
            string s1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string s2 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string s3 = HttpUtility.UrlEncode(dir3, Encoding.Default);
            string s4 = HttpUtility.UrlEncode(dir4, Encoding.Default);
            // s5 is the fifth レ field of dir3, so dir3 must have at least five fields; dir3 is
            // also sent whole as s3.
            string s5 = HttpUtility.UrlEncode(dir3.Split('レ')[4], Encoding.Default);
            string ret = get_php(url + dbget + s1+"&s2="+s2+"&s3="+s3+"&s4="+s4+"&s5="+s5).Trim();          
            if (ret.Contains("성공"))
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                rr = false;
                this.DialogResult = DialogResult.No;
            }
        }

        // 공지 리스트 가져오기
        public void do_select_gongi()
        {
            string url = get_data_server_url_direct();
            string dbget = "select_gongi.php?s1=";
            // A dir4 of exactly 0 switches to select_gongi2.php; dir4 is still sent as s5 either
            // way.
            if (dir4 == "0")
            {
                dbget = "select_gongi2.php?s1=";
            }
            string s1 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string s2 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string s3 = HttpUtility.UrlEncode(dir3, Encoding.Default);      // t1
            string s4 = HttpUtility.UrlEncode(dir4, Encoding.Default);
            // dir, dir2, dir4 and dir3 go out as s1, s2, s5 and t1; the reply is trimmed of
            // whitespace and then of trailing ヲ, so the split below yields no empty last record.
            string ret = get_php(url + dbget + s1 + "&s2=" + s2 + "&s5=" + s4 + "&t1=" + s3).Trim().TrimEnd('ヲ');              // garr[0] + "レ" + a5 + "レ" + a4 + "レ" + a3 + "レ" + a2 + "レaaaa";
            if (ret.Contains("レ"))
            {
                // Records are appended without clearing webfile_time first, so anything already in
                // the list stays ahead of them.
                webfile_time.AddRange(ret.Split('ヲ'));
                rr = true;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                rr = false;
                webfile_time.Add("ロ");
                this.DialogResult = DialogResult.No;
            }
        }

        public void do_select_b_port()
        {
            string url = get_data_server_url_direct();
            string dbget = "select_badport.php?s1=";
            string s1 = HttpUtility.UrlEncode(dir, Encoding.Default);          
            // Same reply handling as do_select_gongi, with dir as the only parameter.
            string ret = get_php(url + dbget + s1).Trim().TrimEnd('ヲ');          
            if (ret.Contains("レ"))
            {
                webfile_time.AddRange(ret.Split('ヲ'));                           
                rr = true;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                rr = false;
                webfile_time.Add("ロ");
                this.DialogResult = DialogResult.No;
            }
        }

        // 공지 리스트 수정하기 // 전화번호 수정 늘어남 t1에 추가해서 처리
        public void do_edit_gongi()
        {
            string url = get_data_server_url_direct();
            string dbget = "update_gongi.php?s0=";
            string table = HttpUtility.UrlEncode(dir, Encoding.Default);  
            string a4 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string a7 = HttpUtility.UrlEncode(dir3, Encoding.Default);
            string ano = HttpUtility.UrlEncode(dir4, Encoding.Default);         // t1
            // dir, dir2, dir3 and dir4 are sent as s0, s3, s6 and t1.
            string ret = get_php(url + dbget + table + "&s3=" + a4 + "&s6=" + a7 + "&t1=" + ano).Trim();
            if (ret.Contains("성공"))
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                rr = false;
                this.DialogResult = DialogResult.No;
            }
        }

        // 수지당 급식 내용 수정 보내기 // t1에 전화번호 들어감
        public void do_edit_todaygul_mmdd()
        {
            string url = get_data_server_url_direct();
            string dbget = "update_todaygul_mmddh.php?s3=";
            string table = HttpUtility.UrlEncode(dir, Encoding.Default);
            string a4 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string a7 = HttpUtility.UrlEncode(dir3, Encoding.Default);          // todaygul_day = a8n
            string ano = HttpUtility.UrlEncode(dir4, Encoding.Default);         // t1 번호
            string ano2 = HttpUtility.UrlEncode(dir5, Encoding.Default);        // todaygul_t
            string ano3 = HttpUtility.UrlEncode(dir6, Encoding.Default);        // todaygul_dt
            // The query order differs from the field order: dir goes as s3, dir2 as s8, dir5 as
            // s1, dir6 as s7, dir3 as s8n and dir4 as t1.
            string ret = get_php(url + dbget + table + "&s8=" + a4 + "&s1=" + ano2 + "&s7=" + ano3 + "&s8n=" + a7 + "&t1=" + ano).Trim();
            if (ret.Contains("성공"))
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                rr = false;
                this.DialogResult = DialogResult.No;
            }
        }

        // 수정 자유 내용 수정 보내기 // t1에 전화번호 들어감
        public void do_edit_todaygul_nae()
        {
            //  dir = table + "_recno" + a35 + "_nae" + a8n;
            //   dir2 = a4
            //   dir3 = a7
            // dir4 = t1
            // dir5 = a1
            string url = get_data_server_url_direct();
            string dbget = "update_todaygul_nae.php?s3=";
            string table = HttpUtility.UrlEncode(this.dir, Encoding.Default);
            string a4 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string a7 = HttpUtility.UrlEncode(dir3, Encoding.Default);          // todaygul_day = a8n
            string ano = HttpUtility.UrlEncode(dir4, Encoding.Default);         // t1 번호
            string ano2 = HttpUtility.UrlEncode(dir5, Encoding.Default);        // todaygul_t
            // dir is sent as s3, dir2 as s8, dir5 as s1, dir3 as s3n and dir4 as t1;
            // do_edit_gongi_nae differs in its endpoint and in sending dir2 as s4.
            string ret = get_php(url + dbget + table + "&s8=" + a4 + "&s1=" + ano2 + "&s3n=" + a7 + "&t1=" + ano).Trim();
            if (ret.Contains("성공"))
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                rr = false;
                this.DialogResult = DialogResult.No;
            }
        }

        // 수정 자유 내용 수정 보내기
        public void do_edit_gongi_nae()
        {
            // dir2 = a4
            //   dir3 = a7
            // dir4 = t1
            // dir5 = a1
            string url = get_data_server_url_direct();
            string dbget = "update_gongi_nae.php?s3=";
            string table = HttpUtility.UrlEncode(dir, Encoding.Default);
            string a4 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string a7 = HttpUtility.UrlEncode(dir3, Encoding.Default);
            string ano = HttpUtility.UrlEncode(dir4, Encoding.Default);         // t1
            string ano2 = HttpUtility.UrlEncode(dir5, Encoding.Default);
            // dir is sent as s3, dir2 as s4, dir5 as s1, dir3 as s3n and dir4 as t1.
            string ret = get_php(url + dbget + table + "&s4=" + a4 + "&s1=" + ano2 + "&s3n=" + a7 + "&t1=" + ano).Trim();
            if (ret.Contains("성공"))
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                rr = false;
                this.DialogResult = DialogResult.No;
            }
        }

        // 공지 리스트 삭제하기
        public void do_dell_gongi()
        {
            // major + "레" + v1 + "_" + list222.Items[dy].SubItems[0].Text
            // major + "_" + v1 + "_" + alist555.Items[i].SubItems[3].TextV5 // major + "_" + list1.Items[i].SubItems[4].Text; //   V8 info
            string url = get_data_server_url_direct();
            string dbget = "dell_gongi.php?s0=";
            string table = HttpUtility.UrlEncode(dir, Encoding.Default);
            string ano = HttpUtility.UrlEncode(dir2, Encoding.Default);         // t1
            // Only dir and dir2 are sent, as s0 and t1.
            string ret = get_php(url + dbget + table + "&t1=" + ano).Trim();         
            if (ret.Contains("성공"))
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                rr = false;
                this.DialogResult = DialogResult.No;
            }
        }

        // 수지당 급식 제거
        public void do_dell_todaygul()
        {
            // major + "레" + v15 + "_" + v2n + "_" + v1;
            // dir + "_" + dir2 + "_" + dir3        // todaygul = todaygul + "レ" + bfood + "ヲ" + lunchfood;
            // dir4 = v23n = a39n // todaygul_dt = garr[a39n];              // 시간 따로 행으로 수정 만들기
            string url = get_data_server_url_direct();
            string dbget = "dell_todaygul.php?s3=";
            string s3 = HttpUtility.UrlEncode(dir, Encoding.Default);
            string s8 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string s7 = HttpUtility.UrlEncode(dir3, Encoding.Default);         
            string ano = HttpUtility.UrlEncode(dir4, Encoding.Default);         
            // dir3 is sent as t1 and dir4 as s1, so the local names s7 and ano do not match the
            // query names.
            string ret = get_php(url + dbget + s3 + "&s8=" + s8 + "&s1=" + ano + "&t1=" + s7).Trim();          
            if (ret.Contains("성공"))
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                rr = false;
                this.DialogResult = DialogResult.No;
            }
        }

        // 공지 리스트 삭제하기 using nae value
        public void do_dell_gongi_bynae()
        {
            string url = get_data_server_url_direct();
            string dbget = "dell_gongi_bynae.php?s3=";
            string major = HttpUtility.UrlEncode(dir, Encoding.Default);
            string a4 = HttpUtility.UrlEncode(dir2, Encoding.Default);
            string s1 = HttpUtility.UrlEncode(dir3, Encoding.Default);
            string ano = HttpUtility.UrlEncode(dir4, Encoding.Default);
            // Here too dir3 goes out as t1 and dir4 as s1.
            string ret = get_php(url + dbget + major + "&s4=" + a4 + "&s1=" + ano + "&t1=" + s1).Trim();
            if (ret.Contains("성공"))
            {
                rr = true;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                rr = false;
                this.DialogResult = DialogResult.No;
            }
        }

        // 초기 디렉토리 만들기
        public void do_make_monthdir()
        {
            // Uses get_hak_server_url rather than the data-server getters; the reply is discarded
            // and success is reported for any outcome.
            string url = get_hak_server_url();
            string dbget = "makedir_upfile.php";
            get_php(url + dbget);
            rr = true;
            this.DialogResult = DialogResult.OK;
        }

        // ================================================================================
        //
        //                                getter 계열
        //
        // ================================================================================
        // 지역 서버 URL get
        private string get_jj_url()
        {
            // Reads key w2 of section serv from the file .\\liju, relative to the current
            // directory, and wraps it as an http URL ending in jj/; no slash is added between the
            // stored value and jj/.
            return "http://" + IniControl.getIni(".\\liju", "serv", "w2") + "jj/";
        }
        private string get_hakyundo2()
        {
            // Drops the first two characters of the ayear value from inis.ini, so a four-character
            // value keeps its last two; a value shorter than two characters makes Substring throw
            // ArgumentOutOfRangeException.
            return IniControl.getIni(".\\inis.ini", "ayear", "ayear").Substring(2);
        }
    }
}
