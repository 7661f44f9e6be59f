// The school-schedule web front: each member runs the popup's do_* job and returns its reply.
using System;

namespace dravalio.web_hamsu_ss
{
    /// <summary>
    /// Holds no fields: every member builds a fresh popup_load_filenamelist_from_web for its single
    /// job, so calls share no state and may come in any order.
    /// </summary>
    public class Form1 : IDisposable
    {
        /// <summary>
        /// The int argument is neither stored nor read, so any value gives the same object.
        /// </summary>
        public Form1(int a) { }
        /// <summary>
        /// Nothing to release here, because each job's popup object is created and used only inside
        /// the call that ran it.
        /// </summary>
        public void Dispose() { }

        /// <summary>
        /// Shared by every query member: the job name picks the do_* routine and d carries its
        /// arguments in the order the caller lists them, so argument order in each member is part
        /// of that job's contract.
        /// </summary>
        static string run(string job, params string[] d)
        {
            // Only the popup's Ft string comes back; its Ok flag is not read, so a caller sees a
            // failed job only through whatever Ft holds.
            return new popup_load_filenamelist_from_web(job, d).run().Ft;
        }

        /// <summary>
        /// ymd, haksno, user and hakyundo pass through unchanged as four separate arguments.
        /// </summary>
        public string ss_select_all_yymmdd(string ymd, string haksno, string user, string hakyundo) { return run("do_ss_select_all_yymmdd", ymd, haksno, user, hakyundo); }
        /// <summary>
        /// h1 and h2 go out as one argument joined by a comma, so h1 "3" and h2 "5" arrive as
        /// "3,5", followed by haksno, user and hakyundo; the next three members build the same pair
        /// and add st before hakyundo.
        /// </summary>
        public string ss_select_all_hakyundo(string h1, string h2, string haksno, string user, string hakyundo) { return run("do_ss_select_all_hakyundo", h1 + "," + h2, haksno, user, hakyundo); }
        public string ss_select_all_hakyundo_title(string h1, string h2, string haksno, string user, string st, string hakyundo) { return run("do_ss_select_all_hakyundo_title", h1 + "," + h2, haksno, user, st, hakyundo); }
        public string ss_select_all_hakyundo_nae(string h1, string h2, string haksno, string user, string st, string hakyundo) { return run("do_ss_select_all_hakyundo_nae", h1 + "," + h2, haksno, user, st, hakyundo); }
        public string ss_select_all_hakyundo_writer(string h1, string h2, string haksno, string user, string st, string hakyundo) { return run("do_ss_select_all_hakyundo_writer", h1 + "," + h2, haksno, user, st, hakyundo); }
        public string ss_select_bokmuall_yymmdd(string ymd, string haksno, string jj, string yundo) { return run("do_ss_select_bokmuall_yymmdd", ymd, haksno, jj, yundo); }
        public string ss_select_hak_settings(string haksno, string yundo) { return run("do_ss_select_hak_settings", haksno, yundo); }
        public string ss_select_hakbunryu(string haksno, string yundo) { return run("do_ss_select_hakbunryu", haksno, yundo); }
        public string ss_select_hakgroup(string haksno, string yundo) { return run("do_ss_select_hakgroup", haksno, yundo); }
        public string ss_select_hak_done(string haksno, string yundo) { return run("do_ss_select_hak_done", haksno, yundo); }
        /// <summary>
        /// Update jobs also return Ft, so callers read the job's reply string to learn the outcome.
        /// </summary>
        public string ss_update_done(string haksno, string yundo, string nae) { return run("do_ss_update_done", haksno, yundo, nae); }
        public string ss_select_user_naeyoung(string usersno, string yundo) { return run("do_ss_select_user_naeyoung", usersno, yundo); }
        public string ss_update_user_naeyoung(string usersno, string yundo, string jj, string hide, string done, string memo) { return run("do_ss_update_user_naeyoung", usersno, yundo, jj, hide, done, memo); }
        /// <summary>
        /// Runs the job and drops its Ft reply, so the caller gets nothing back; ss_d_files and
        /// ss_del_suhap_all_webdb do the same.
        /// </summary>
        public void ss_update_user_s8(string sno, string yundo, string color) { run("do_ss_update_user_s8", sno, yundo, color); }
        public string ss_select_userlist(string haksno, string yundo) { return run("do_ss_select_userlist", haksno, yundo); }
        public string ss_insert_user(string nae, string haksno, string yundo) { return run("do_ss_insert_user", nae, haksno, yundo); }
        public string ss_update_usertable_usernamebibun(string yundo, string haksno, string sno, string nae) { return run("do_ss_update_usertable_usernamebibun", yundo, haksno, sno, nae); }
        public string ss_update_bunryu(string haksno, string yundo, string nae) { return run("do_ss_update_bunryu", haksno, yundo, nae); }
        public string ss_update_group(string haksno, string yundo, string nae) { return run("do_ss_update_group", haksno, yundo, nae); }
        public string ss_update_port(string haksno, string yundo, string nae) { return run("do_ss_update_port", haksno, yundo, nae); }
        /// <summary>
        /// The job name ends in "_nameonly" rather than matching the method name, so a search by
        /// method name will not find the job.
        /// </summary>
        public string ss_select_userlist_name(string haksno, string yundo) { return run("do_ss_select_userlist_nameonly", haksno, yundo); }
        public string ss_select_userpass2(string userpass, string yundo) { return run("do_ss_select_userpass2", userpass, yundo); }
        public string ss_select_ssall_usergul(string hakyundo, string haksno, string jj, string user) { return run("do_ss_select_ssall_usergul", hakyundo, haksno, jj, user); }
        public string ss_select_reply_allnae(string sno, string haksno) { return run("do_ss_select_reply_allnae", sno, haksno); }
        public string ss_update_iljung_hakdone_webdb(string nae) { return run("do_ss_update_iljung_hakdone_webdb", nae); }
        public string ss_del_iljung_webdb(string snos, string tns) { return run("do_ss_del_iljung_webdb", snos, tns); }
        public void ss_d_files(string files) { run("do_ss_d_files", files); }
        public string ss_select_suhap_reply_allnae(string dbsno, string haksno, string yundo) { return run("do_ss_select_suhap_reply_allnae", dbsno, haksno, yundo); }
        /// <summary>
        /// Sends only haksno, to a job whose name differs from the method's.
        /// </summary>
        public string ss_select_suhap_reply_hak(string haksno) { return run("do_ss_select_suhap_hak_dbsno", haksno); }
        public string ss_insert_suhap(string dbsno, string haksno, string yundo, string nae, string title, string writer, string jj) { return run("do_ss_insert_suhap", dbsno, haksno, yundo, nae, title, writer, jj); }
        public string ss_insert_suhap_dell(string dbsno, string haksno, string yundo, string nae, string title, string writer, string jj, string dsno) { return run("do_ss_insert_suhap_dell", dbsno, haksno, yundo, nae, title, writer, jj, dsno); }
        public string ss_update_suhap_webdb(string dbsno, string yundo, string nae, string title) { return run("do_ss_update_suhap_webdb", dbsno, yundo, nae, title); }
        public string ss_update_suhap_webdb2(string haksno, string dbsno, string nae) { return run("do_ss_update_suhap_webdb2", haksno, dbsno, nae); }
        public void ss_del_suhap_all_webdb(string dbsnos, string haksno, string c) { run("do_ss_del_suhap_all_webdb", dbsnos, haksno, c); }
        /// <summary>
        /// Another job name that does not follow the method name.
        /// </summary>
        public string ss_gg_bokmu_webdb(string sno, string yundo, string haksno) { return run("do_ss_gg_bokmue", sno, yundo, haksno); }
        public string ss_insert_bokmu(string nae) { return run("do_ss_insert_bokmu", nae); }
        public string ss_update_bokmu_webdb(string nae) { return run("do_ss_update_bokmu_webdb", nae); }
        public string ss_select_all_ical(string ymd1, string ymd2, string haksno, string user) { return run("do_ss_select_all_ical", ymd1, ymd2, haksno, user); }
        public string sstb_insert(string yundo, string nae) { return run("do_sstb_insert", yundo, nae); }
        public string sstb_del_a(string haksno, string yundo, string hakban, string t) { return run("do_sstb_del_a", haksno, yundo, hakban, t); }
        /// <summary>
        /// This sstb member runs a do_ss_ job, with t placed between haksno and yundo.
        /// </summary>
        public string sstb_select_all_tb(string haksno, string t, string yundo) { return run("do_ss_select_all_tb", haksno, t, yundo); }
        public string sstb_insert_name(string yundo, string haksno, string user, string nae) { return run("do_sstb_insert_name", yundo, haksno, user, nae); }
        public string sstb_select_tb_name(string haksno, string yundo) { return run("do_sstb_select_name", haksno, yundo); }
        public string sstb_update_tb_name(string haksno, string yundo, string dbsno, string nae) { return run("do_sstb_update_tb_name", haksno, yundo, dbsno, nae); }
        public string ss_insert_iljung_webdb(string nae) { return run("do_ss_insert_iljung_webdb", nae); }
        public string ss_update_iljung_webdb(string nae) { return run("do_ss_update_iljung_webdb", nae); }
        // A file of the schedule's data folder on the server (dir/name) from or to a local file.
        public bool ss_up_file(string dir, string name, string file)
        {
            // Unlike the query members, this does not use the static run helper: it sets ee_ss on
            // the popup and describes the transfer with an entry in items instead of job
            // arguments.
            var p = new popup_load_filenamelist_from_web("up_files_do") { ee_ss = true };
            // The entry's slots are server folder, server name, "0", then local file; the entry
            // must be added before run is called.
            p.items.Add(new[] { dir, name, "0", file });
            // Returns the popup's Ok flag instead of Ft, so the caller learns success or failure
            // but gets no reply text.
            return p.run().Ok;
        }
        public bool ss_down_file(string path, string localdir, string name)
        {
            // Same setup as ss_up_file, but with the download job.
            var p = new popup_load_filenamelist_from_web("down_files_do") { ee_ss = true };
            // Here the order is server path, local folder, name, with "0" last, unlike the upload
            // entry where it sits third.
            p.items.Add(new[] { path, localdir, name, "0" });
            // True or false straight from Ok, as in ss_up_file.
            return p.run().Ok;
        }
        public string read_web_textfile_nae(string f, string jiyuk, string hak)
        {
            // The initializer sets nojiyuk to false and fills jiyuk_com and ahak_com from jiyuk
            // and hak before run is called; f is the only job argument, and the reply comes back
            // as Ft.
            return new popup_load_filenamelist_from_web("read_web_textfile_nae_do", f) { nojiyuk = false, jiyuk_com = jiyuk, ahak_com = hak }.run().Ft;
        }
    }
}
