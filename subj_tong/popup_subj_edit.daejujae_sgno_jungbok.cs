/*
 * Imports a saved topic-integration file into the working semester databases and then repairs the
 * period slots (sgno) that the copied rows occupy. button6_Click unpacks the chosen file into bin
 * and checks that its grade and semester databases fit this form. It saves an undo snapshot and
 * then calls load_tonghap_jujae_nae, which lets the user pick topics and hands them to
 * load_tonghap_jujae_nae_do. That method opens the working sjN.mdb (Conn), the imported file
 * (Connf) and ConStr2 (Conny), and runs a fixed sequence: delete old subtopic rows, update
 * periods, copy tong/tongnae rows, move clashing slots with fix_sgno_jungbok_hakgi, rebuild the
 * timetables, then sync and reload. The fields yuil_chasi, SplitAnoText, SplitSequenceText and
 * st2_sgnoint are filled lazily and shared across calls, as are hakgi and ayear.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Data.OleDb;
using System.IO;
using dravalio.schoolmaster.kjuclass;
using System.Linq;
using dravalio.schoolmaster.apply_alldata;
using dravalio.schoolmaster.db_out_in;
using dravalio.schoolmaster.smhamsu;

namespace dravalio.schoolmaster.subj_tong
{
    public partial class popup_subj_edit : Form
    {
        private void button6_Click(object sender, EventArgs e)
        {
            // The unzip call below targets the bin folder, and later steps read usd.ini, sj1.mdb
            // and sj2.mdb from there, so the folder is created before anything is loaded.
            if (!Directory.Exists("bin"))
            {
                Directory.CreateDirectory("bin");
            }

            // The key is put together as button5_Click puts it, so a file saved there opens here.
            string pz = "ok" + "scm" + "g" + "ood" + "scm" + "~!";

            // The db_out_in form is built with mode 1 and this form's position and size. When
            // loadfile_progressbar_unzip returns false, the handler stops here, before the undo
            // snapshot or any database write.
            dravalio.schoolmaster.db_out_in.Form1 fm = new dravalio.schoolmaster.db_out_in.Form1(1, this.Location, this.Size);
            if (!fm.loadfile_progressbar_unzip("\\bin", "*.smjt;*.smbd|*.smjt;*.smbd", pz, "자료를 불러오고 있습니다", false))
            {
                return;
            }

            // The unpacked usd.ini carries the grade of the saved data under login/ayear. The
            // import continues only if it equals this form's ayear. The value "error" gets a
            // message without a grade number; any other mismatch names the file's grade.
            string ayear2 = inicls.IniControl.getIni(@".\bin\usd.ini", "login", "ayear");
            if (this.ayear != ayear2)
            {
                if (ayear2 == "error")
                {
                    show_popup_message("가져올 파일에 저장된 내용과 학년이 달라서 불러올 수 없습니다.", kjuclass.Form1.image_selection.warning);
                    return;
                }
                else
                {
                    show_popup_message("가져올 파일에 저장된 내용은 " + ayear2 + "학년입니다. 학년이 달라서 불러올 수 없습니다.", kjuclass.Form1.image_selection.warning);
                    return;
                }
            }

            // ahakgi records which semester databases the file brought: "0" for both, "1" or "2"
            // for one of them. With neither present, the import stops with a message. Example:
            // only bin\sj2.mdb exists, so ahakgi becomes "2".
            string ahakgi = "0";

            bool club1ok = false, club2ok = false;
            if (File.Exists(Path.Combine("bin", "sj1.mdb"))) club1ok = true;
            if (File.Exists(Path.Combine("bin", "sj2.mdb"))) club2ok = true;
            if (club1ok & club2ok) ahakgi = "0";
            else if (club1ok) ahakgi = "1";
            else if (club2ok) ahakgi = "2";
            else
            {
                show_popup_message("자료를 불러왔지만 불러올 주제 통합 자료가 존재하지 않습니다.", kjuclass.Form1.image_selection.minus);
                return;
            }

            // When the file's semester differs from the current one, hakgi follows it. "0" (both)
            // is treated as semester 1 and leaves comboBox3 untouched, while "1" and "2" select
            // combo index 0 and 1.
            if (ahakgi != hakgi)
            {
                hakgi = ahakgi;
                if (hakgi == "0") hakgi = "1";
                else if (hakgi == "1") comboBox3.SelectedIndex = 0;
                else comboBox3.SelectedIndex = 1;
            }

            // Runs before load_tonghap_jujae_nae, so it comes ahead of every database write this
            // import makes.
            backup_db_undoredo();

            // Only a true result, meaning the user confirmed the topic dialog and the copy
            // finished, leads to the refresh below. On false, the form is left as it was.
            if (load_tonghap_jujae_nae(ahakgi, @"bin"))
            {
                Cursor.Current = Cursors.WaitCursor;

                dravalio.schoolmaster.apply_alldata.Form1 fm1 = new dravalio.schoolmaster.apply_alldata.Form1(508);
                fm1.ShowDialog();

                // stok is cleared while the combo box, bigTitleAnoList and the subject data are
                // rebuilt, and set back to true afterwards. anoc is reset so no previously
                // selected topic number carries over.
                stok = false;
                anoc = "";
                comboBox1.Items.Clear();
                bigTitleAnoList.Clear();
                // Passes the first character of comboBox2's text, so the combo must hold non-empty
                // text. load_tonghap_jujae_nae_do sets its SelectedIndex to 0 just before
                // returning.
                load_data_sj(comboBox2.Text[0].ToString(), true);
                get_all_subj_junggam();

                stok = true;
                Cursor.Current = Cursors.Default;

                dataGridView2.Focus();
            }
        }

        //주제 통합 부분으로 가져오기
        private bool load_tonghap_jujae_nae(string ahakgii, string from_dir)
        {
            // An ahakgii of "2" starts from semester 2; "0" or "1" start from semester 1.
            // pop_load_daejujae returns the selected topic info strings and the semester the user
            // chose, and that semester replaces the default and names the source file. Example:
            // from_dir "bin" and Hakgi "2" give "bin\sj2.mdb". A cancelled dialog returns false
            // before any connection is opened.
            string ahakgi = "1";
            if (ahakgii == "2") ahakgi = "2";
            string from_dbname = @"bin\sj1.mdb";
            List<string> selectlist = new List<string>();
            List<string> selectlist_info = new List<string>();

            pop_load_daejujae fm = new pop_load_daejujae(ahakgii, from_dir);
            if (fm.ShowDialog() == DialogResult.OK)
            {
                selectlist = fm.Selectitems;
                selectlist_info = fm.Selectitems_info;
                ahakgi = fm.Hakgi;
                from_dbname = from_dir + @"\sj" + ahakgi + @".mdb";
            }
            else
            {
                return false;
            }

            return load_tonghap_jujae_nae_do(ahakgi, from_dbname, selectlist, selectlist_info);
        }

        private bool load_tonghap_jujae_nae_do(string ahakgi, string from_dbname, List<string> anolist, List<string> select_daejujae_info)
        {
            // The progress caption is drawn directly on the panel with CreateGraphics, and the
            // same Graphics object is handed to edit_yeartable_jujaetime. It is disposed only near
            // the end.
            this.panel_progressbar.Visible = true;
            Graphics g = panel_progressbar.CreateGraphics();
            this.malg = "자료를 불러오고 있습니다...";
            g.DrawString(this.malg, this.Font, Brushes.Black, 7, 4);

            progressBar1.Value = 10;
            this.Cursor = Cursors.WaitCursor;

            // Conn points at the working sjN.mdb, resolved relative to the current directory.
            // Connf points at the imported file in bin. Conny (ConStr2) is the connection used for
            // every year_table and time_table query below. All three stay open for the whole
            // sequence.
            string sConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sj" + ahakgi + ".mdb";
            string sConny = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + from_dbname;

            OleDbConnection Conn = new OleDbConnection(sConn);
            Conn.Open();

            OleDbConnection Connf = new OleDbConnection(sConny);
            Connf.Open();

            OleDbConnection Conny = new OleDbConnection(ConStr2);
            Conny.Open();

            progressBar1.Value = 20;

            List<string> daejujae_info = new List<string>();
            List<string> daejujae_title = new List<string>();
            List<string> daejujae_info_inccon = new List<string>();
            // Each info string is 'レ'-separated as semester, big_title, sigi, bigo, as the tong
            // insert in insert_daejujae_chasi shows. A leading "0" marks a topic whose stored
            // subtopics are replaced. Example: "01レAレ5レx" goes to daejujae_title as "1レAレ5レx".
            // Plain entries go to daejujae_info. Both forms go to daejujae_info_inccon.
            foreach (string aando_title in select_daejujae_info)
            {
                if (aando_title[0].ToString() != "0")
                {
                    daejujae_info.Add(aando_title);
                    daejujae_info_inccon.Add(aando_title);
                }
                else
                {
                    daejujae_title.Add(aando_title.Substring(1));
                    daejujae_info_inccon.Add(aando_title.Substring(1));

                    //기존 것을 삭제
                    try
                    {
                        // The split runs on the unstripped string, so the "0" marker stays on
                        // element 0 and daeinfo[1] is still the title. The query has no semester
                        // filter, so tong_h rows are removed for every tong row with that title in
                        // either semester. Any exception is swallowed and the loop continues.
                        string[] daeinfo = aando_title.Split('レ');
                        OleDbCommand cmd = new OleDbCommand("Select ano From tong Where big_title = '" + daeinfo[1].Replace("'", "''") + "'", Conn);
                        OleDbDataReader dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            //하위주제 내용
                            new OleDbCommand(@"delete from tong_h where ano = " + dr[0].ToString(), Conn).ExecuteNonQuery();
                        }
                        dr.Close();
                    }
                    catch
                    {

                    }
                }
            }

            progressBar1.Value = 30;

            //차시만 변경된 것들 찾아 바꾸기
            if (daejujae_title.Count > 0)
            {
                outlist_chasi_daejujae(daejujae_title, Conn, Conny);
            }

            // Both lists are copied with outlist false. For the marked topics the tong row already
            // exists, so only their tongnae rows are appended under the existing ano.
            insert_daejujae_chasi(daejujae_title, false, Connf, Conn, Conny);
            insert_daejujae_chasi(daejujae_info, false, Connf, Conn, Conny);

            progressBar1.Value = 40;

            // Runs after all copies, so the rows just inserted are checked for slot clashes,
            // wrong-semester slots and non-class days together with the existing rows.
            fix_sgno_jungbok_hakgi(ahakgi, Conn, Conny);

            progressBar1.Value = 50;

            // This step and the timetable step that follows receive daejujae_info_inccon, meaning
            // every selected topic with its marker stripped, not just the newly added ones.
            del_sjindo_chasi_daejujae(daejujae_info_inccon, Conn);

            progressBar1.Value = 60;

            edit_yeartable_jujaetime(daejujae_info_inccon, ahakgi, Conn, Conny, g);

            progressBar1.Value = 70;

            fix_jindo_sunsu_to_juajae(ahakgi, "", Conn, Conny);

            //개별지도 목록에 있는 내용을 진도표에도 적용, 창의적체험활동에 적용
            syngc_subj_from_sj_to_tongnae_except_sgno(Conn, Conny, false, "창");

            progressBar1.Value = 80;

            //통합운영 내용 로딩
            OleDbConnection Connsm_hm = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Connsm_hm.Open();

            try
            {
                load_tong_h_from_db(Connf, Conn, Connsm_hm, Conny);
                hangsa_synk(Conn, true, Connsm_hm, Conny);
            }
            catch
            {

            }

            progressBar1.Value = 90;

            setting_con_chasi_fix("", "", Conn);

            // Re-aligns ayoung in 통 with tongnae for the working semester database only. Passing
            // null skips the second connection, and an ayear other than "1" or "2" makes the call
            // return without changes.
            fix_jujaetonghap_tonghao_youngyuk(ayear, Conn, null);

            Connsm_hm.Close();
            Conn.Close();
            Connf.Close();
            Conny.Close();

            progressBar1.Value = 100;
            g.Dispose();
            panel_progressbar.Visible = false;

            // The semester combo and the hakgi field are switched to the semester that was
            // imported, and comboBox2 goes back to its first item, so reload_data_sj shows the new
            // data.
            if (ahakgi == "1") comboBox3.SelectedIndex = 0;
            else comboBox3.SelectedIndex = 1;
            hakgi = ahakgi;

            comboBox2.SelectedIndex = 0;

            show_popup_message("성공적으로 주제 통합 내용을 불러왔습니다.", kjuclass.Form1.image_selection.check);

            dravalio.schoolmaster.apply_alldata.Form1 fm1 = new dravalio.schoolmaster.apply_alldata.Form1(508);
            fm1.ShowDialog();
            fm1.Dispose();

            reload_data_sj(true);
            get_all_subj_junggam();
            this.Cursor = Cursors.Default;

            return true;
        }

        //주제통합 체계를 교과서에 스스로 맞추기
        public bool fix_jujaetonghap_tonghao_youngyuk(string ssyaer)
        {
            // Returns false straight away unless ssyaer is "1" or "2". Otherwise it opens sj1.mdb
            // and sj2.mdb from the current directory and runs the overload on both.
            if (ssyaer != "1" && ssyaer != "2") return false;

            OleDbConnection Connsj1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
            Connsj1.Open();
            OleDbConnection Connsj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
            Connsj2.Open();

            bool returns = fix_jujaetonghap_tonghao_youngyuk(ssyaer, Connsj1, Connsj2);

            Connsj1.Close();
            Connsj2.Close();

            return returns;
        }

        //주제통합 체계를 교과서에 스스로 맞추기
        //만약 sj1, sj2 중 하나가 null이면 나머지 하나만 작업
        //return : 뭔가 바뀌었으면 true, 아니면 false
        public bool fix_jujaetonghap_tonghao_youngyuk(string ssyaer, OleDbConnection Connsj1, OleDbConnection Connsj2)
        {
            // For each non-null connection, every tongnae row whose subj is one of '바', '슬', '즐'
            // supplies its seno and ayoung. Each 통 row with sp_i equal to that seno and a
            // different ayoung is updated by its sno2. Example: seno 12 with ayoung "X" and a 통
            // row with sp_i 12, ayoung "Y", sno2 40 causes row 40 to be set to "X" and the method
            // to return true. ssyaer only gates entry.
            bool changeb = false;
            if (ssyaer != "1" && ssyaer != "2") return false;

            OleDbConnection[] Conns = new OleDbConnection[] { Connsj1, Connsj2 };

            for (int connnum = 0; connnum < Conns.Length; connnum++)
            {
                if (Conns[connnum] != null)
                {
                    OleDbCommand cmd1 = new OleDbCommand("Select seno, ayoung From tongnae Where subj in ('바', '슬', '즐')", Conns[connnum]);
                    OleDbDataReader dr1 = cmd1.ExecuteReader();
                    while (dr1.Read())
                    {
                        OleDbCommand cmd = new OleDbCommand("Select ayoung, sno2 From 통 Where sp_i = " + dr1[0].ToString(), Conns[connnum]);
                        OleDbDataReader dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            if (dr[0].ToString() != dr1[1].ToString())
                            {
                                new OleDbCommand("update 통 set ayoung = '" + dr1[1].ToString().Replace("'", "''") + "' where sno2 = " + dr[1].ToString(), Conns[connnum]).ExecuteNonQuery();
                                changeb = true;
                            }
                        }
                        dr.Close();
                    }
                    dr1.Close();
                }
            }


            return changeb;
        }

        /// <summary>
        /// Wraps one 'レ' info string in a list so insert_daejujae_chasi can refresh a single topic
        /// through the list overload.
        /// </summary>
        public void outlist_chasi_daejujae(string daejujae_info, OleDbConnection Conn, OleDbConnection Conny)
        {
            List<string> daejujae_infos = new List<string>();
            daejujae_infos.Add(daejujae_info);

            outlist_chasi_daejujae(daejujae_infos, Conn, Conny);
        }

        //주제통합 설정에서 기존의 내용이 보관되어 있는 것중에 학기도 주제명도 완전히 같은데 차시가 다른 경우 차시 바꾸기
        public void outlist_chasi_daejujae(List<string> daejujae_info, OleDbConnection Conn, OleDbConnection Conny)
        {
            // For each info string, only the first tong row matching both title (info[1]) and
            // semester (info[0]) is used, and its sigi and bigo are overwritten with info[2] and
            // info[3]. When no row matches, anos stays empty and the tongnae step is skipped.
            string anos = "";
            string[] info;
            foreach (string anoinfo in daejujae_info)
            {
                info = anoinfo.Split('レ');
                anos = "";
                OleDbCommand cmd1 = new OleDbCommand("Select ano From tong Where big_title = '" + info[1].Replace("'", "''") + "' and hakgi = '" + info[0].Replace("'", "''") + "'", Conn);
                OleDbDataReader dr1 = cmd1.ExecuteReader();
                if (dr1.HasRows)
                {
                    dr1.Read();
                    anos = dr1[0].ToString();
                    new OleDbCommand("update tong set sigi = '" + info[2].Replace("'", "''") + "', bigo = '" + info[3].Replace("'", "''") + "' where ano = " + anos, Conn).ExecuteNonQuery();
                }
                else
                {
                    anos = "";
                }
                dr1.Close();

                if (anos != "")
                {
                    // The seno and subj pairs are collected and the reader is closed before
                    // outlist_jujae runs on the same connection. Each pair is joined with "_" and
                    // split back, giving element 0 as seno and element 1 as subj.
                    List<string> senoes = new List<string>();
                    OleDbCommand cmd = new OleDbCommand("Select seno, subj From tongnae Where ano = " + anos, Conn);
                    OleDbDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        senoes.Add(dr[0].ToString() + "_" + dr[1].ToString());
                    }
                    dr.Close();

                    foreach (string aseno in senoes)
                    {
                        string[] aseno_info = aseno.Split('_');
                        outlist_jujae(aseno_info[1], aseno_info[0], false, false, Conn, Conny);
                    }
                }
            }
        }

        //주제가 기존에 존재하는지 찾아서 존재하면 새로 만들지 않고, 존재하지 않으면 생성해주는 함수
        private void insert_daejujae_chasi(List<string> daejujae_info, bool outlist, OleDbConnection Connf, OleDbConnection Conn, OleDbConnection Conny)
        {
            // cmds names 37 tongnae columns in a fixed order, and insert_sql has exactly 37
            // positional "?" markers, so parameters must be added in that same order. seno is not
            // in the list, so copied rows do not carry the source seno.
            const string cmds = "ano, sgno, mmdd, yuil, gyosi, w_sno, w_ssub, subj, w_nae, so_title, sno, sdan, ssub, scs, sct, sgs, sgt, stjun, sjun, ayoung, aweekt, sil, sp_t, sp_i, big_title, sigi, w_chasi, wwsub, bigo, sp1, sp2, sp3, h, idx, sp_1, sp_2, sp_3";
            string insert_sql = "insert into tongnae (" + cmds + ") values(" + string.Join(", ", Enumerable.Repeat("?", 37)) + ")";
            foreach (string aando in daejujae_info)
            {
                bool cansave = true;
                string[] info = aando.Split('レ');

                // An existing tong row with the same title and semester blocks the insert. With
                // outlist true, its sigi and bigo are also refreshed. Without a match, a new tong
                // row is added from info[0] to info[3].
                OleDbCommand cmd1 = new OleDbCommand("Select ano From tong Where big_title = '" + info[1].Replace("'", "''") + "' and hakgi = '" + info[0].Replace("'", "''") + "'", Conn);
                OleDbDataReader dr1 = cmd1.ExecuteReader();
                if (dr1.HasRows)
                {
                    cansave = false;

                    //차시만 변경됨을 대비하여 차시 정보 바꾸어 줌
                    if (outlist)
                    {
                        outlist_chasi_daejujae(aando, Conn, Conny);
                    }
                }
                dr1.Close();

                if (cansave)
                    new OleDbCommand("insert into tong (big_title, sigi, bigo, hakgi) " +
                        "values('" + info[1].Replace("'", "''") + "', '" + info[2].Replace("'", "''") + "', '" + info[3].Replace("'", "''") + "', '" + info[0].Replace("'", "''") + "')", Conn).ExecuteNonQuery();

                // ano1 is the topic's number in the imported file and ano2 its number in the
                // working file after the possible insert. Both reads assume a matching row exists,
                // since Read is not checked. The two numbers can differ, which is why ano is
                // remapped.
                OleDbCommand cmd = new OleDbCommand("Select ano From tong Where big_title = '" + info[1].Replace("'", "''") + "' and hakgi = '" + info[0].Replace("'", "''") + "'", Connf);
                OleDbDataReader dr = cmd.ExecuteReader();
                dr.Read();
                object ano1 = dr[0];
                string anoc1 = dr[0].ToString();
                dr.Close();

                OleDbCommand cmd2 = new OleDbCommand("Select ano From tong Where big_title = '" + info[1].Replace("'", "''") + "' and hakgi = '" + info[0].Replace("'", "''") + "'", Conn);
                dr = cmd2.ExecuteReader();
                dr.Read();
                object ano2 = dr[0];
                string anoc2 = dr[0].ToString();
                dr.Close();

                // Every source tongnae row under ano1 is appended under ano2. Rows already under
                // ano2 stay in place, so importing the same topic again adds a second set.
                OleDbCommand cmdy = new OleDbCommand("Select " + cmds + " From tongnae Where ano = ?", Connf);
                cmdy.Parameters.AddWithValue("?", ano1);
                dr = cmdy.ExecuteReader();
                while (dr.Read())
                {
                    using (OleDbCommand cmdi = new OleDbCommand(insert_sql, Conn))
                    {
                        cmdi.Parameters.AddWithValue("?", ano2);
                        // Column 0 is replaced by ano2. Column 1 (sgno) keeps its source value.
                        // Columns 5 (w_sno), 10 (sno) and 23 (sp_i) become DBNull when empty.
                        // Every other column is passed as its string form.
                        for (int c = 1; c < 37; c++)
                        {
                            if (c == 1)
                                cmdi.Parameters.AddWithValue("?", dr[c]);
                            else if (c == 5 || c == 10 || c == 23)
                                cmdi.Parameters.AddWithValue("?", dr[c].ToString() == "" ? (object)DBNull.Value : dr[c]);
                            else
                                cmdi.Parameters.AddWithValue("?", dr[c].ToString());
                        }
                        cmdi.ExecuteNonQuery();
                    }
                }
                dr.Close();

                // Runs only when sj.ini has subjindo/mdgijun set to "1". It then re-points every
                // tongnae row under ano2, including rows that were there before, to the sgno
                // recorded in its subject's own table.
                if (inicls.IniControl.getIni(@".\sj.ini", "subjindo", "mdgijun") == "1")
                {
                    //개별지도 목록 번호 지정
                    OleDbCommand cmde = new OleDbCommand("Select sdan, ssub, subj, seno From tongnae Where ano = " + anoc2, Conn);
                    dr = cmde.ExecuteReader();
                    while (dr.Read())
                    {
                        string sgno = "";
                        // Candidates come from the table named by fix_subjsave(subj): rows with
                        // the same sdan and a non-empty sgno. An exact ssub match is tried first,
                        // and the last matching row wins. Only when none matches are ssub values
                        // compared through ContinueNameHelper.get_continue_nae.
                        string sname0 = fix_subjsave(dr[2].ToString());
                        string sql0 = "Select sdan, ssub, sgno From " + sname0 + " Where sdan = '" + dr[0].ToString().Replace("'", "''") + "' and sgno <> '' and sgno is not null";
                        OleDbCommand cmds0 = new OleDbCommand(sql0, Conn);
                        OleDbDataReader drs = cmds0.ExecuteReader();
                        while (drs.Read())
                        {
                            if (dr[1].ToString() == drs[1].ToString())
                            {
                                sgno = drs[2].ToString();
                            }
                        }
                        drs.Close();

                        if (sgno == "")
                        {
                            OleDbCommand cmds0s = new OleDbCommand(sql0, Conn);
                            drs = cmds0s.ExecuteReader();
                            while (drs.Read())
                            {
                                if (ContinueNameHelper.get_continue_nae(dr[1].ToString()) == ContinueNameHelper.get_continue_nae(drs[1].ToString()))
                                {
                                    sgno = drs[2].ToString();
                                }
                            }
                            drs.Close();
                        }

                        // sgno is written into the SQL without quotes, so it must be numeric text.
                        // mmdd, yuil and gyosi come from the year_table row whose anow equals that
                        // sgno, and they are empty when no such row exists.
                        if (sgno != "")
                        {
                            string[] mmdd = get_mmdd_yuil_gyosi(sgno, Conny);
                            sql0 = "update tongnae set sgno = " + sgno + ", mmdd = '" + mmdd[0] + "', yuil = '" + mmdd[1] + "', gyosi = '" + mmdd[2] + "' where seno = " + dr[3].ToString();
                            new OleDbCommand(sql0, Conn).ExecuteNonQuery();
                        }
                    }
                    dr.Close();
                }
            }
        }

        /// <summary>
        /// Returns adate, aday and achasi of the first year_table row whose anow equals sgno. When
        /// there is no match, all three entries are empty strings.
        /// </summary>
        private string[] get_mmdd_yuil_gyosi(string sgno, OleDbConnection Conny)
        {
            string mmdd = "", yuil = "", gyosi = "";

            OleDbCommand cmd1 = new OleDbCommand("Select adate, aday, achasi From year_table Where anow = '" + sgno.Replace("'", "''") + "'", Conny);
            OleDbDataReader dr1 = cmd1.ExecuteReader();
            while (dr1.Read())
            {
                mmdd = dr1[0].ToString();
                yuil = dr1[1].ToString();
                gyosi = dr1[2].ToString();
                break;
            }
            dr1.Close();

            return new string[] { mmdd, yuil, gyosi };
        }

        public void fix_sgno_jungbok_hakgi(string ahakgi, OleDbConnection Conn, OleDbConnection Conny)
        {
            // yuil_chasi is filled once per form from sm_md.mdb. Later calls reuse it even if a
            // different ahakgi is passed.
            if (yuil_chasi.Count == 0) load_yuiltime(ahakgi);

            // The split point is cached in fields. st2 of the time_table row with u1 = '2' is a
            // year_table ano, and that row's anow becomes st2_sgnoint. Semester 1 slots must stay
            // below this sgno and semester 2 slots at or above it. Both reads assume the rows
            // exist and hold integers.
            if (SplitAnoText == "")
            {
                OleDbCommand cmds = new OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conny);
                OleDbDataReader drs = cmds.ExecuteReader();
                drs.Read();
                SplitAnoText = drs[0].ToString();
                drs.Close();
                SplitAno = int.Parse(SplitAnoText);
            }

            if (SplitSequenceText == "")
            {
                OleDbCommand cmds = new OleDbCommand("Select anow From year_table Where ano = " + SplitAnoText, Conny);
                OleDbDataReader drs = cmds.ExecuteReader();
                drs.Read();
                SplitSequenceText = drs[0].ToString();
                drs.Close();
                st2_sgnoint = int.Parse(SplitSequenceText);
            }

            List<string> yugs = new List<string>(100);
            List<string> nongyugs = new List<string>(100);

            // Fixed-slot year_table rows (sjg = 'g') whose del_gojungjindo_same_jujae result is
            // "0" go into nongyugs. These sgno values are never used as targets, and rows already
            // on them are queued to move.
            OleDbCommand cmd1 = new OleDbCommand("Select anow From year_table Where sjg = 'g'", Conny);
            OleDbDataReader dr1 = cmd1.ExecuteReader();
            while (dr1.Read())
            {
                yugs.Add(dr1[0].ToString());
            }
            dr1.Close();

            foreach (string au in yugs)
            {
                if (del_gojungjindo_same_jujae(au, Conny, Conn) == "0")
                    nongyugs.Add(au);
            }

            // list_no (seno) and list_noss (sgno) are filled in step and must stay parallel,
            // because the relocation loop indexes both with inum. list_ok holds the sgno values
            // already taken.
            List<string> list_ok = new List<string>(100);
            List<string> list_no = new List<string>(100);
            List<string> list_noss = new List<string>(100);
            string sql = "Select seno, sgno From tongnae order by seno";
            OleDbCommand cmd = new OleDbCommand(sql, Conn);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                string sgno = dr[1].ToString();
                // Rows are scanned in seno order, so the lowest seno keeps a shared sgno. Example:
                // seno 3 and seno 7 both on sgno 100 leaves 3 in place and queues 7.
                if (list_ok.Contains(sgno) || nongyugs.Contains(sgno))
                {
                    list_no.Add(dr[0].ToString());
                    list_noss.Add(dr[1].ToString());
                }
                else
                {
                    list_ok.Add(sgno);
                }
            }
            dr.Close();

            // Rows whose sgno lies in the other semester's range are queued too. Example: with a
            // boundary of 500 and ahakgi "1", a row on sgno 520 moves. Its sgno may already be in
            // list_ok from the first scan, and it stays there.
            sql = "Select seno, sgno From tongnae where sgno >= " + SplitSequenceText + " order by seno";
            if (ahakgi == "2") sql = "Select seno, sgno From tongnae  where sgno < " + SplitSequenceText + " order by seno";

            cmd = new OleDbCommand(sql, Conn);
            dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                string aseno = dr[0].ToString();

                if (!list_no.Contains(aseno))
                {
                    list_no.Add(aseno);
                    list_noss.Add(dr[1].ToString());
                }
            }
            dr.Close();

            sql = "Select seno, sgno From tongnae order by seno";
            if (ahakgi == "2") sql = "Select seno, sgno From tongnae order by seno";

            cmd = new OleDbCommand(sql, Conn);
            dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                string aseno = dr[0].ToString();
                string sgno = dr[1].ToString();
                // The third scan queues rows whose slot fails isok_year_table_suupil, skipping
                // rows that are already queued.
                if (!isok_year_table_suupil(sgno, Conny) && !list_no.Contains(aseno))
                {
                    list_no.Add(aseno);
                    list_noss.Add(dr[1].ToString());
                }
            }
            dr.Close();

            for (int inum = 0; inum < list_noss.Count; inum++)
            {
                bool agood = false;

                // The queued slot's year_table ano is the search origin. For -1 no search is made
                // and the row is deleted below.
                int atoday = get_year_table_ano(list_noss[inum], Conny);
                int today_pre = atoday, today_mod = atoday, today_mod_min = atoday;
                bool mod = true, mod_min = true;
                if (atoday != -1)
                {
                    // The first search alternates one step forward and one step back from the
                    // origin, for up to 1500 steps, and accepts only class slots whose weekday and
                    // period appear in yuil_chasi for this semester. Example: from origin 200, ano
                    // 201 is taken, then 199 is free and in range, so the row moves to 199's slot.
                    for (int i = 0; i < 1500; i++)
                    {
                        if (mod)
                        {
                            today_mod++;
                            // Forward stops once past ano 3130 and backward once below 0. Meeting
                            // a free slot on the wrong side of st2_sgnoint also ends that
                            // direction, because the slots beyond it belong to the other semester.
                            if (today_mod > 3130)
                            {
                                mod = false;
                            }
                            string sgno = get_year_table_anow_mmdd_yuil_chasi_suupil2(today_mod, Conny, ahakgi);
                            string[] sgno_info = sgno.Split('_');
                            // An empty first element means the ano is not a class day or fails the
                            // weekday check. Otherwise the slot must not be taken and must not be
                            // a protected fixed slot.
                            if (sgno_info[0] != "" && !list_ok.Contains(sgno_info[0]) && !nongyugs.Contains(sgno_info[0]))
                            {
                                if (ahakgi == "1")
                                {
                                    if (int.Parse(sgno_info[0]) < st2_sgnoint)
                                    {
                                        // Moves the queued row (list_no[inum]) to the found slot's
                                        // sgno, date, weekday and period. Adding the sgno to
                                        // list_ok keeps later rows off it.
                                        edit_sgno_mmdd_yuil_chasi_in_tongne(sgno_info[0], sgno_info[1], sgno_info[2], sgno_info[3], list_no[inum], Conn);
                                        list_ok.Add(sgno_info[0]);
                                        agood = true;
                                        break;
                                    }
                                    else
                                    {
                                        mod = false;
                                    }
                                }
                                else
                                {
                                    if (int.Parse(sgno_info[0]) >= st2_sgnoint)
                                    {
                                        edit_sgno_mmdd_yuil_chasi_in_tongne(sgno_info[0], sgno_info[1], sgno_info[2], sgno_info[3], list_no[inum], Conn);
                                        list_ok.Add(sgno_info[0]);
                                        agood = true;
                                        break;
                                    }
                                    else
                                    {
                                        mod = false;
                                    }
                                }
                            }
                        }

                        if (mod_min)
                        {
                            today_mod_min--;
                            if (today_mod_min < 0)
                            {
                                mod_min = false;
                            }
                            string sgno = get_year_table_anow_mmdd_yuil_chasi_suupil2(today_mod_min, Conny, ahakgi);
                            string[] sgno_info = sgno.Split('_');
                            if (sgno_info[0] != "" && !list_ok.Contains(sgno_info[0]) && !nongyugs.Contains(sgno_info[0]))
                            {
                                if (ahakgi == "1")
                                {
                                    if (int.Parse(sgno_info[0]) < st2_sgnoint)
                                    {
                                        edit_sgno_mmdd_yuil_chasi_in_tongne(sgno_info[0], sgno_info[1], sgno_info[2], sgno_info[3], list_no[inum], Conn);
                                        list_ok.Add(sgno_info[0]);
                                        agood = true;
                                        break;
                                    }
                                    else
                                    {
                                        mod_min = false;
                                    }
                                }
                                else
                                {
                                    if (int.Parse(sgno_info[0]) >= st2_sgnoint)
                                    {
                                        edit_sgno_mmdd_yuil_chasi_in_tongne(sgno_info[0], sgno_info[1], sgno_info[2], sgno_info[3], list_no[inum], Conn);
                                        list_ok.Add(sgno_info[0]);
                                        agood = true;
                                        break;
                                    }
                                    else
                                    {
                                        mod_min = false;
                                    }
                                }
                            }
                        }
                    }

                    // The second search repeats the first from the same origin but drops the
                    // yuil_chasi weekday-and-period check, keeping only the class-day filter and
                    // the semester boundary.
                    if (!agood)
                    {
                        today_mod = atoday;
                        today_mod_min = atoday;
                        mod = true;
                        mod_min = true;
                        for (int i = 0; i < 1500; i++)
                        {
                            if (mod)
                            {
                                today_mod++;
                                if (today_mod > 3130)
                                {
                                    mod = false;
                                }
                                string sgno = get_year_table_anow_mmdd_yuil_chasi_suupil(today_mod, Conny);
                                string[] sgno_info = sgno.Split('_');
                                if (sgno_info[0] != "" && !list_ok.Contains(sgno_info[0]) && !nongyugs.Contains(sgno_info[0]))
                                {
                                    if (ahakgi == "1")
                                    {
                                        if (int.Parse(sgno_info[0]) < st2_sgnoint)
                                        {
                                            edit_sgno_mmdd_yuil_chasi_in_tongne(sgno_info[0], sgno_info[1], sgno_info[2], sgno_info[3], list_no[inum], Conn);
                                            list_ok.Add(sgno_info[0]);
                                            agood = true;
                                            break;
                                        }
                                        else
                                        {
                                            mod = false;
                                        }
                                    }
                                    else
                                    {
                                        if (int.Parse(sgno_info[0]) >= st2_sgnoint)
                                        {
                                            edit_sgno_mmdd_yuil_chasi_in_tongne(sgno_info[0], sgno_info[1], sgno_info[2], sgno_info[3], list_no[inum], Conn);
                                            list_ok.Add(sgno_info[0]);
                                            agood = true;
                                            break;
                                        }
                                        else
                                        {
                                            mod = false;
                                        }
                                    }
                                }
                            }

                            if (mod_min)
                            {
                                today_mod_min--;
                                if (today_mod_min < 0)
                                {
                                    mod_min = false;
                                }
                                string sgno = get_year_table_anow_mmdd_yuil_chasi_suupil(today_mod_min, Conny);
                                string[] sgno_info = sgno.Split('_');
                                if (sgno_info[0] != "" && !list_ok.Contains(sgno_info[0]) && !nongyugs.Contains(sgno_info[0]))
                                {
                                    if (ahakgi == "1")
                                    {
                                        if (int.Parse(sgno_info[0]) < st2_sgnoint)
                                        {
                                            edit_sgno_mmdd_yuil_chasi_in_tongne(sgno_info[0], sgno_info[1], sgno_info[2], sgno_info[3], list_no[inum], Conn);
                                            list_ok.Add(sgno_info[0]);
                                            agood = true;
                                            break;
                                        }
                                        else
                                        {
                                            mod_min = false;
                                        }
                                    }
                                    else
                                    {
                                        if (int.Parse(sgno_info[0]) >= st2_sgnoint)
                                        {
                                            edit_sgno_mmdd_yuil_chasi_in_tongne(sgno_info[0], sgno_info[1], sgno_info[2], sgno_info[3], list_no[inum], Conn);
                                            list_ok.Add(sgno_info[0]);
                                            agood = true;
                                            break;
                                        }
                                        else
                                        {
                                            mod_min = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // A row for which neither search finds a slot is deleted from tongnae.
                if (!agood)
                {
                    new OleDbCommand("delete from tongnae where seno = " + list_no[inum], Conn).ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Builds yuil_chasi keys from yuiltime rows for this form's ayear. y1 to y6 give the
        /// number of periods on Monday to Saturday. Example: hakgi 1 with y1 = 5 adds "1월1" to
        /// "1월5". These keys use the same format get_year_table_anow_mmdd_yuil_chasi_suupil2
        /// builds. The columns must hold integers for GetInt32.
        /// </summary>
        private void load_yuiltime(string ahakgi)
        {
            OleDbConnection Connsm = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Connsm.Open();

            OleDbCommand cmd = new OleDbCommand("Select  hakgi, y1, y2, y3, y4, y5, y6 From yuiltime Where ayear = " + ayear, Connsm);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                for (int i = 1; i < 7; i++)
                {
                    int ax = dr.GetInt32(i);
                    for (int x = 1; x <= ax; x++)
                    {
                        yuil_chasi.Add(dr[0].ToString() + conv_num_to_yuil(i) + x.ToString());
                    }
                }
            }
            dr.Close();

            Connsm.Close();
        }

        /// <summary>
        /// Maps 1 to 6 to Monday through Saturday, and any other number to Sunday. load_yuiltime
        /// only passes 1 to 6.
        /// </summary>
        private string conv_num_to_yuil(int num)
        {
            if (num == 1) return "월";
            else if (num == 2) return "화";
            else if (num == 3) return "수";
            else if (num == 4) return "목";
            else if (num == 5) return "금";
            else if (num == 6) return "토";
            else return "일";
        }

        /// <summary>
        /// Reads anow of the year_table row with this ano without a HasRows check, so that row must
        /// exist.
        /// </summary>
        private string get_year_table_anow(int ano, OleDbConnection Conny)
        {
            OleDbCommand cmd = new OleDbCommand("Select anow From year_table Where ano = " + ano.ToString(), Conny);
            OleDbDataReader dr = cmd.ExecuteReader();
            dr.Read();
            string anow = dr[0].ToString();
            dr.Close();

            return anow;
        }

        /// <summary>
        /// Returns anow only when the slot's ailsu is '1' or '5', and an empty string otherwise.
        /// </summary>
        private string get_year_table_anow_suupil(int ano, OleDbConnection Conny)
        {
            string sgno = "";
            OleDbCommand cmd = new OleDbCommand("Select anow From year_table Where ailsu in ('1', '5') and ano = " + ano.ToString(), Conny);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                dr.Read();
                sgno = dr[0].ToString();
            }
            dr.Close();

            return sgno;
        }

        /// <summary>
        /// Returns anow, adate, aday and achasi joined with "_" for a slot whose ailsu is '1' or
        /// '5', and an empty string otherwise. Callers split on "_", and the empty case gives a
        /// single empty element.
        /// </summary>
        private string get_year_table_anow_mmdd_yuil_chasi_suupil(int ano, OleDbConnection Conny)
        {
            string sgno = "";
            OleDbCommand cmd = new OleDbCommand("Select anow, adate, aday, achasi From year_table Where ailsu in ('1', '5') and ano = " + ano.ToString(), Conny);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                dr.Read();
                sgno = dr[0].ToString() + "_" + dr[1].ToString() + "_" + dr[2].ToString() + "_" + dr[3].ToString();
            }
            dr.Close();

            return sgno;
        }

        /// <summary>
        /// Same result as get_year_table_anow_mmdd_yuil_chasi_suupil, except the slot also needs
        /// ahakgi + aday + achasi in yuil_chasi. Example: "1" + "월" + "3" must be present, so a
        /// weekday and period outside the semester's schedule gives an empty string.
        /// </summary>
        private string get_year_table_anow_mmdd_yuil_chasi_suupil2(int ano, OleDbConnection Conny, string ahakgi)
        {
            string sgno = "";
            OleDbCommand cmd = new OleDbCommand("Select anow, adate, aday, achasi From year_table Where ailsu in ('1', '5') and ano = " + ano.ToString(), Conny);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                dr.Read();
                if (yuil_chasi.Contains(ahakgi + dr[2].ToString() + dr[3].ToString()))
                    sgno = dr[0].ToString() + "_" + dr[1].ToString() + "_" + dr[2].ToString() + "_" + dr[3].ToString();
            }
            dr.Close();

            return sgno;
        }

        /// <summary>
        /// Adds two conditions to the class-day filter: the slot must not be a fixed slot (sjg
        /// &lt;&gt; 'g'), and its asubj must equal subj. Otherwise it returns an empty string.
        /// </summary>
        private string get_year_table_anow_suupil_samesubj(int ano, string subj, OleDbConnection Conny)
        {
            string sgno = "";
            OleDbCommand cmd = new OleDbCommand("Select anow From year_table Where sjg <> 'g' and ailsu in ('1', '5') and asubj = '" + subj.Replace("'", "''") + "' and ano = " + ano.ToString(), Conny);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                dr.Read();
                sgno = dr[0].ToString();
            }
            dr.Close();

            return sgno;
        }
    }
}
