/*
 * Checks whether a date may hold an event for given grades, copies a selected event and its
 * per-period subject rows to dates picked in a calendar dialog, and maintains the `dan` table of
 * shortened-class periods. The `dan` helpers work as a pair: rows that list several grades in `y0`
 * are split into one row per grade (guarded by the shared `separated_danchuck` flag), changed per
 * grade, then merged back into one row per date and period. Other helpers copy a grade's rows
 * between two connections or compare the two databases. `create_command` builds every
 * parameterised command, so values must be passed in placeholder order.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using dravalio.schoolmaster.kjuclass;
using Microsoft.Win32;
using System.Net.Cache;
using System.Net.NetworkInformation;
using System.Data.OleDb;

namespace sm_main
{
    public partial class Form_haksa : Form
    {
        // 졸업식, 입학식 관련
        private bool search_jol_jong(string mmdd, List<string> yearlist, bool smessage)
        {
            // Convenience overload that opens its own connection from `ConStr` for one check and
            // closes it afterwards. It returns true when the date is not allowed for the grades,
            // false when it is.
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();

            // The four-argument overload does the actual work. This wrapper only owns the
            // connection's lifetime.
            bool singgo = search_jol_jong(mmdd, yearlist, smessage, Conn);

            Conn.Close();

            return singgo;
        }
        private bool search_jol_jong(string mmdd, string ayearr, bool smessage, OleDbConnection Conn)
        {
            // A grade list such as "1,6" becomes ["1","6"]. Each grade is later matched as a whole
            // list element, so spacing around commas matters.
            List<string> yearlist = new List<string>(ayearr.Split(','));
            return search_jol_jong(mmdd, yearlist, smessage, Conn);
        }
        private bool search_jol_jong(string mmdd, List<string> yearlist, bool smessage, OleDbConnection Conn)
        {
            try
            {
                // Each bound stays -1 when its row is missing. With -1, any real day number is
                // "after" it, so a missing graduation row rejects every grade-6 date.
                int mmarr = -1;
                int jolarr = -1;
                int jongarr = -1;
                int sday = -1;

                // `basesmmd` holds the day numbers of the key school dates. `abase` '8' gives the
                // lower bound used for grade 1, '9' the upper bound for grade 6, and '7' the upper
                // bound for grades 1 to 5.
                OleDbCommand sOleCmd = new OleDbCommand("Select baseno, abase From basesmmd where abase in ('7', '8', '9')", Conn);
                OleDbDataReader reader = sOleCmd.ExecuteReader();

                while (reader.Read())
                {
                    string abase = reader[1].ToString();
                    if (abase == "8")
                    {
                        // If several rows share the same `abase`, the last one read wins. A
                        // non-numeric `baseno` throws and is handled by the catch below.
                        mmarr = int.Parse(reader[0].ToString());
                    }
                    else if (abase == "9")
                    {
                        jolarr = int.Parse(reader[0].ToString());
                    }
                    else if (abase == "7")
                    {
                        jongarr = int.Parse(reader[0].ToString());
                    }
                }
                reader.Close();

                // Turns the date text into its day number `mdno` from `sm_md`, so the comparisons
                // below work on day numbers rather than text dates. If the date has no row, `sday`
                // stays -1.
                OleDbCommand bOleCmd = create_command("Select mdno From sm_md where amd = ?", Conn, mmdd);
                reader = bOleCmd.ExecuteReader();

                while (reader.Read())
                {
                    sday = int.Parse(reader[0].ToString());
                }

                reader.Close();

                // Grade 6 may not be placed after graduation. For example, `jolarr`=200 and
                // `sday`=205 returns true (not allowed).
                if (yearlist.Contains("6"))
                {
                    if (sday > jolarr)
                    {
                        if (smessage)
                        {
                            show_popup_message(mmdd + "일은 졸업식보다 뒤에 있는 날이여서 6학년의 행사일로 지정할 수 없습니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.Warning);
                        }
                        return true;
                    }
                }

                // Grade 1 may not be placed before entrance. For example, `mmarr`=30 and `sday`=25
                // returns true. An unknown date (`sday` -1) is therefore rejected for grade 1
                // whenever `mmarr` was found.
                if (yearlist.Contains("1"))
                {
                    if (sday < mmarr)
                    {
                        if (smessage)
                        {
                            show_popup_message(mmdd + "일은 입학일보다 앞에 있는 날이여서 1학년의 행사일로 지정할 수 없습니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.Warning);
                        }
                        return true;
                    }
                }

                // Grades 1 to 5 end at the closing day. The three checks run in this order, and
                // the first one that fails decides the result and the single message shown.
                if (yearlist.Contains("1") || yearlist.Contains("2") || yearlist.Contains("3") || yearlist.Contains("4") || yearlist.Contains("5"))
                {
                    if (sday > jongarr)
                    {
                        if (smessage)
                        {
                            show_popup_message(mmdd + "일은 종업일보다 뒤에 있는 날이여서 (1,2,3,4,5학년) 행사일로 지정할 수 없습니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.Warning);
                        }
                        return true;
                    }
                }

                // False is the only "allowed" outcome; every failed check and every exception
                // returns true.
                return false;
            }
            catch
            {
                if (smessage)
                {
                    MessageBox.Show("학사일정이 올바르게 설정되지 않았습니다. 학사일정을 확인하시기 바랍니다.");
                }
                // Any error while reading or parsing the schedule is treated as "not allowed", so
                // callers never copy onto a date whose schedule could not be read.
                return true;
            }
        }
        private static OleDbCommand create_command(string strq, OleDbConnection Conn, params object[] values)
        {
            // OleDb uses positional placeholders, so every parameter is named "?" and only the
            // order of `values` matters: it must match the order of "?" marks in `strq`.
            OleDbCommand cmd = new OleDbCommand(strq, Conn);
            foreach (object v in values)
            {
                // A null value is sent as `DBNull.Value`.
                cmd.Parameters.AddWithValue("?", v ?? DBNull.Value);
            }
            return cmd;
        }
        private string conv_mmdd(string n)
        {
            // For example, "3.15" becomes "3월 15일". Text without exactly one dot is returned
            // unchanged.
            string[] narr = n.Split('.');
            if (narr.Length == 2)
            {
                return narr[0] + "월 " + narr[1] + "일";
            }
            return n;
        }
        private List<string> rev_chasi(string cc)
        {
            // Returns the periods 0 to 9 that are not in `cc`. For example, "1,3" gives
            // [0,2,4,5,6,7,8,9]. An empty `cc` splits into [""] and so yields all ten periods.
            List<string> rslt = new List<string>();
            List<string> ccilsu = new List<string>("0,1,2,3,4,5,6,7,8,9".Split(','));

            List<string> cc_list = new List<string>(cc.Split(','));

            foreach (string s in ccilsu)
            {
                if (!cc_list.Contains(s))
                {
                    rslt.Add(s);
                }
            }

            return rslt;
        }
        private void 다른날로복사하기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Menu handler that copies the event selected in `listView2` to other days.
            copy_select_hangsa();
        }

        private void copy_select_hangsa()
        {
            // Only the first selected row is copied. Columns 0 to 3 are expected to hold the date,
            // event name, grade list and period list.
            if (listView2.SelectedItems.Count < 1) { return; }

            string mmdd = listView2.SelectedItems[0].Text;
            string hangsaname = listView2.SelectedItems[0].SubItems[1].Text;
            string huyear = listView2.SelectedItems[0].SubItems[2].Text;
            string da_huchasi = fix_chasi_m1(listView2.SelectedItems[0].SubItems[3].Text);
            string huchasi = da_huchasi;
            // An empty period list means the whole day. The check below needs the explicit list of
            // all ten periods, but `da_huchasi` keeps the empty value, because it is the value
            // stored in `huhangsa` and is needed to find and write the rows.
            if (da_huchasi == "") { huchasi = "0,1,2,3,4,5,6,7,8,9"; }

            // `error_nammal` holds "date<sep>reason" strings split later on 'レ'.
            // `copy_hangsa_days` holds the dates that passed every check.
            List<string> copy_to_hangsa = new List<string>();
            List<string> error_nammal = new List<string>();
            List<string> copy_hangsa_days = new List<string>();

            // The school year falls back to the `ayear` entry of the ini file when it is not set
            // yet. A non-numeric entry throws.
            if (yundo == 0)
            {
                yundo = int.Parse(dravalio.schoolmaster.inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear"));
            }

            // The calendar dialog opens on the source date. Cancelling it ends the copy with
            // nothing written.
            pop_daycalender pp1 = new pop_daycalender();
            pp1.Select_yun = yundo;
            pp1.Yundo = yundo.ToString();
            pp1.Click_hangsai_mmdd = mmdd;
            if (pp1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                copy_to_hangsa = pp1.Select_days;
            }
            else
            {
                return;
            }

            // A single connection is shared by all checks and inserts that follow.
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();

            // Each picked day is sorted by the code that `can_set_hangsail` returns: "0" means
            // free, "1" to "5" are the listed conflicts. A day with any other code ends up in
            // neither list and is skipped without a message.
            foreach (string s in copy_to_hangsa)
            {
                string true_false = can_set_hangsail(s, huyear, huchasi, Conn);
                if (true_false == "1")
                {
                    error_nammal.Add(s + "レ행사일과 겹침");
                }
                else if (true_false == "2")
                {
                    error_nammal.Add(s + "レ휴업일이나 공휴일 등과 겹침");
                }
                else if (true_false == "3")
                {
                    error_nammal.Add(s + "レ단축수업 차시와 겹침");
                }
                else if (true_false == "4")
                {
                    error_nammal.Add(s + "レ반별행사와 겹침");
                }
                else if (true_false == "5")
                {
                    error_nammal.Add(s + "レ입학식,졸업식,종업식 날짜와 맞지 않음");
                }
                else if (true_false == "0")
                {
                    copy_hangsa_days.Add(s);
                }
            }
            // `totalnaop` is filled only on the early-return path, so it is still empty when the
            // success message below appends it.
            string totalnaop = "";
            // When no day passed, the reasons are listed and nothing is written.
            if (copy_hangsa_days.Count == 0)
            {
                foreach (string s in error_nammal)
                {
                    string[] ss = s.Split('レ');
                    totalnaop += "▶" + conv_mmdd_mal(ss[0]) + ": " + ss[1] + "\r\n";
                }
                if (totalnaop != "")
                {
                    // Removes the final "\r\n" so the popup does not end with an empty line.
                    totalnaop = totalnaop.TrimEnd('\n').TrimEnd('\r');
                }

                show_popup_message("선택하신 날짜에는 행사일정이 맞지 않아서 모든 행사를 복사할 수가 없습니다.\r\n\r\n" + totalnaop, dravalio.schoolmaster.kjuclass.Form1.image_selection.Stop);

                return;
            }

            foreach (string s in copy_hangsa_days)
            {
                // `set_toolnae` is false so the day totals are recomputed once after all copies
                // instead of after each insert. A false result, for a missing source row or
                // missing target date, becomes a "데이터 오류" entry.
                if (!copy_hangsa(mmdd, hangsaname, da_huchasi, huyear, s, false, Conn))
                {
                    error_nammal.Add(s + "レ데이터 오류");
                }
            }

            // Refreshes the day totals after all inserts.
            set_all_ilsu_nae_sm_md(Conn);

            // Days rejected by the checks and days whose copy failed are reported together in one
            // warning.
            if (error_nammal.Count > 0)
            {
                foreach (string s in error_nammal)
                {
                    string[] ss = s.Split('レ');
                    totalnaop += "▶" + conv_mmdd_mal(ss[0]) + ": " + ss[1] + "\r\n";
                }
                if (totalnaop != "")
                {
                    totalnaop = totalnaop.TrimEnd('\n').TrimEnd('\r');
                }

                show_popup_message("아래의 날짜는 선택한 행사와 일정이 맞지 않아 행사를 복사하지 못했습니다.\r\n\r\n" + totalnaop, dravalio.schoolmaster.kjuclass.Form1.image_selection.Warning);
            }
            if (error_nammal.Count == 0)
            {
                // Shown only when every picked day passed and copied. `totalnaop` is empty here.
                show_popup_message("선택한 날짜로 행사를 모두 복사했습니다." + totalnaop, dravalio.schoolmaster.kjuclass.Form1.image_selection.Information);
            }
            Conn.Close();

            // Reloads the view, marks the events as changed and backs up the database after the
            // connection is closed.
            load_all();
            hangsa_changed = true;
            backup_db();
        }
        private bool copy_hangsa(string mmdd, string hangsaname, string huchasi, string huyear, string to_mmdd, bool set_toolnae, OleDbConnection Conn)
        {
            // `nammal` records whether the source `huhangsa` row was found. If several rows match,
            // the last one read supplies the copied values.
            bool nammal = false;
            string sha = "";
            string husubj = "";
            string y1 = "";
            string y2 = "";
            string y3 = "";
            string y4 = "";
            string y5 = "";
            string y6 = "";
            string banh = "";
            string spi = "";
            string spt = "";
            object spi_value = DBNull.Value;

            // The source row is identified by date, event name, period list and grade list. The
            // period list must be the stored form (empty for the whole day), not the expanded one.
            string strq = "Select huha, husubj, y1, y2, y3, y4, y5, y6, banh, spi, spt From huhangsa Where shmd = ? and nayoung = ? and huchasi = ? and huyear = ?";
            OleDbCommand sOleCmd = create_command(strq, Conn, mmdd, hangsaname, huchasi, huyear);
            OleDbDataReader reader = sOleCmd.ExecuteReader();

            while (reader.Read())
            {
                sha = reader[0].ToString();
                husubj = reader[1].ToString();
                y1 = reader[2].ToString();
                y2 = reader[3].ToString();
                y3 = reader[4].ToString();
                y4 = reader[5].ToString();
                y5 = reader[6].ToString();
                y6 = reader[7].ToString();
                banh = reader[8].ToString();
                spi = reader[9].ToString();
                spi_value = reader[9];
                spt = reader[10].ToString();
                nammal = true;
            }
            reader.Close();

            // Without a source row nothing is inserted and false is returned.
            if (!nammal)
            {
                return false;
            }

            // Returns `mdno`, `atweek` and `ay` of the target date. An empty first element means
            // the date is not in `sm_md`.
            string[] huno_huweek_yuil = get_huno_huweek_yuil_bymmdd(to_mmdd, Conn);

            if (huno_huweek_yuil[0] == "")
            {
                return false;
            }

            // Copies the event with the target date's day number, week and weekday. `int.Parse`
            // requires `mdno` to be numeric.
            strq = "insert into huhangsa (huno, huweek, shmd, nayoung, huha, husubj, huchasi, huyear, y1, y2, y3, y4, y5, y6, yuil, banh, spt) "
            + "values(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
            OleDbCommand sCmd = create_command(strq, Conn, int.Parse(huno_huweek_yuil[0]), huno_huweek_yuil[1], to_mmdd, hangsaname,
                sha, husubj, huchasi, huyear, y1, y2, y3, y4, y5, y6, huno_huweek_yuil[2], banh, spt);
            // `spi` is written only when the source had a value. It is passed as the raw reader
            // object rather than its text, so the column gets the original value.
            if (spi != "")
            {
                strq = "insert into huhangsa (huno, huweek, shmd, nayoung, huha, husubj, huchasi, huyear, y1, y2, y3, y4, y5, y6, yuil, banh, spi, spt) "
                + "values(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
                sCmd = create_command(strq, Conn, int.Parse(huno_huweek_yuil[0]), huno_huweek_yuil[1], to_mmdd, hangsaname,
                    sha, husubj, huchasi, huyear, y1, y2, y3, y4, y5, y6, huno_huweek_yuil[2], banh, spi_value, spt);
            }
            sCmd.ExecuteNonQuery();

            // Lets single-copy callers refresh the day totals right away.
            if (set_toolnae)
            {
                set_all_ilsu_nae_sm_md(Conn);
            }

            // Only events whose `huha` is "4" carry per-period subject rows in `hangsasubj`. Other
            // kinds are complete after the `huhangsa` insert.
            if (sha != "4")
            {
                return true;
            }

            // Reads the source event's subject rows in period order. Each one is re-inserted under
            // the target date.
            string strb = "Select ahchasi, ahsubj, ahsubjcon, ahname, sp_t, spi, spt, ayoung, exx From hangsasubj Where ahmd = ? and ahname = ? and huchasi = ? and huyear = ? order by ahchasi";
            OleDbCommand sOleCmdb = create_command(strb, Conn, mmdd, hangsaname, huchasi, huyear);
            reader = sOleCmdb.ExecuteReader();

            while (reader.Read())
            {
                // `ano` is computed for the target date and period by `set_ano`. It is placed into
                // the SQL text rather than passed as a parameter, so it is not counted among the
                // "?" values.
                string ano = set_ano(to_mmdd, reader[0].ToString());

                string subj_spi = reader[5].ToString();
                // Parameter order: date, period, subject, subject content, name, then the six
                // grade flags, periods, grades, target `mdno` and `sp_t`. The grade flags come
                // from the `huhangsa` row, not from `hangsasubj`.
                List<object> values = new List<object> { to_mmdd, reader[0].ToString(), reader[1].ToString(), reader[2].ToString(), reader[3].ToString(),
                    y1, y2, y3, y4, y5, y6, huchasi, huyear, int.Parse(huno_huweek_yuil[0]), reader[4].ToString() };
                string strc = "insert into hangsasubj (ahmd, ahchasi, ahsubj, ahsubjcon, ahname, y1, y2, y3, y4, y5, y6, huchasi, huyear, ano, mdno, sp_t, spt, ayoung, exx) "
                + "values(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " + ano + ", ?, ?, ?, ?, ?)";
                // As with `huhangsa`, the `spi` column and its raw value are added only when the
                // source row has one. It goes before `spt`, `ayoung` and `exx`, which are appended
                // after it.
                if (subj_spi != "")
                {
                    strc = "insert into hangsasubj (ahmd, ahchasi, ahsubj, ahsubjcon, ahname, y1, y2, y3, y4, y5, y6, huchasi, huyear, ano, mdno, sp_t, spi, spt, ayoung, exx) "
                + "values(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " + ano + ", ?, ?, ?, ?, ?, ?)";
                    values.Add(reader[5]);
                }
                values.Add(reader[6].ToString());
                values.Add(reader[7].ToString());
                values.Add(reader[8].ToString());
                OleDbCommand sOleCmdc = create_command(strc, Conn, values.ToArray());
                sOleCmdc.ExecuteNonQuery();
            }
            reader.Close();

            return true;
        }
        private string conv_mmdd_mal(string mmdd)
        {
            // Like `conv_mmdd` but without the space: "3.15" becomes "3월15일". Used in error lists.
            string[] x = mmdd.Split('.');
            if (x.Length == 2)
            {
                return x[0] + "월" + x[1] + "일";
            }
            return mmdd;
        }
        private string[] get_huno_huweek_yuil_bymmdd(string mmdd, OleDbConnection Conn)
        {
            // All three values stay empty when the date has no `sm_md` row. With duplicate rows
            // the last one wins.
            string dds = "";
            string awk = "";
            string ayr = "";

            OleDbCommand sOleCmd = create_command("Select mdno, atweek, ay From sm_md Where amd = ?", Conn, mmdd);
            OleDbDataReader reader = sOleCmd.ExecuteReader();

            while (reader.Read())
            {
                dds = reader[0].ToString();
                awk = reader[1].ToString();
                ayr = reader[2].ToString();
            }
            reader.Close();

            // Order is `mdno`, `atweek`, `ay`, as read by `copy_hangsa`.
            return new string[] { dds, awk, ayr };
        }

        private string conv_chasi_toall(string chasii)
        {
            // Empty stands for "all periods". This function and `conv_allchasi_to` convert between
            // that stored form and the explicit ten-period list.
            if (chasii == "") { return "0,1,2,3,4,5,6,7,8,9"; }
            return chasii;
        }
        private string conv_allchasi_to(string chasii)
        {
            // Only the exact text "0,1,2,3,4,5,6,7,8,9" maps back to empty. The same periods in
            // another order or spacing are kept as given.
            if(chasii == "0,1,2,3,4,5,6,7,8,9") { return ""; }
            return chasii;
        }
        private void saparate_danchukchasi2(OleDbConnection Conn_t, string ayearr)
        {
            // Runs at most once until `add_danchukchasi2` resets the flag, so repeated calls do
            // not split already split rows again.
            if (separated_danchuck) {
                return;
            }

            separated_danchuck = true;

            // With an empty `ayearr` every `dan` row is considered. Otherwise only rows flagged
            // for that grade are.
            string strq = "Select mdno, md, mdlong, chasi, y0, sno From dan";
            if (ayearr != "")
            {
                strq = "Select mdno, md, mdlong, chasi, y0, sno From dan where y" + ayearr + " = '1'";
            }

            OleDbCommand dOleCmd = new OleDbCommand(strq, Conn_t);
            OleDbDataReader reader = dOleCmd.ExecuteReader();

            while(reader.Read())
            {
                string yearlis = reader[4].ToString();

                // A `y0` of one character is already a single-grade row. For example, a row with
                // `y0` "1,3" is deleted and reinserted as two rows with `y0` "1" and `y0` "3". An
                // empty `y0` also differs from length one, so such a row is reinserted once with
                // an empty `y0`.
                if(yearlis.Length != 1)
                {
                    create_command("delete from dan where sno = ?", Conn_t, reader[5]).ExecuteNonQuery();

                    foreach(string s in yearlis.Split(','))
                    {
                        string yyds = conv_yyd(s);
                        // The text from `conv_yyd` is spliced into the VALUES list in place of the
                        // `y1`..`y6` values. Only `mdno`, `md`, `mdlong`, `chasi` and `y0` are
                        // passed as parameters.
                        create_command("insert into dan (mdno, md, mdlong, chasi, y0, y1, y2, y3, y4, y5, y6) " +
                            "values(?, ?, ?, ?, ?, " + yyds + ")", Conn_t,
                            reader[0], reader[1].ToString(), reader[2].ToString(), reader[3].ToString(), s).ExecuteNonQuery();
                    }
                }
            }

            reader.Close();
        }
        private void fix_danchukchasi2(OleDbConnection Conn_t, OleDbConnection Conn_f, List<string> jungbok_arr, string ayearr)
        {
            // Only the first entry of jungbok_arr is used. Its first '_' field is the date, its
            // second the grades ("1,3") that are fixed one by one.
            string mmdd = jungbok_arr[0].Split('_')[0];

            // Grades are taken from the second '_' field, so an entry like "3.15_1,3" fixes grade
            // 1 and then grade 3 for that date.
            string[] thei = jungbok_arr[0].Split('_')[1].Split(',');

            foreach (string s in thei)
            {
                // y1을 y0에서 제거하고 이 값들이 유일 경우에는 아예 삭제
                OleDbCommand tOleCmd = create_command("Select y0, sno From dan where md = ? and y" + s + " = '1'", Conn_t, mmdd);
                OleDbDataReader reader = tOleCmd.ExecuteReader();
                while (reader.Read())
                {
                    // A row that belongs to this grade only is removed. A shared row instead loses
                    // the grade: for example, `y0` "1,3,5" without "3" becomes "1,,5", then "1,5".
                    if (reader[0].ToString() == s)
                    {
                        create_command("delete from dan where sno = ?", Conn_t, reader[1]).ExecuteNonQuery();
                    }
                    else
                    {
                        create_command("update dan set y" + s + " = '0', y0 = ? where sno = ?", Conn_t, reader[0].ToString().Replace(s, "").Replace(",,", ",").Trim(','), reader[1]).ExecuteNonQuery();
                    }
                }
                reader.Close();

                // 새로 만들어진 y1 = 1인 항목에 대한 처리
                string y1 = "y" + s + " = '1'";
                OleDbCommand uOleCmd = create_command("Select mdno, md, mdlong, chasi From dan Where md = ? and " + y1, Conn_f, mmdd);
                reader = uOleCmd.ExecuteReader();

                // For each source-side row of this grade on the date, a target row with the same
                // date and period takes on the grade. If there is none, a new single-grade row is
                // added.
                while (reader.Read())
                {
                    OleDbCommand vCmd = create_command("Select y0, sno From dan where md = ? and chasi = ?", Conn_t, reader[1].ToString(), reader[3].ToString());
                    OleDbDataReader rdr = vCmd.ExecuteReader();
                    if (rdr.HasRows)
                    {
                        rdr.Read();
                        string old_y0 = rdr[0].ToString();
                        create_command("update dan set " + y1 + ", y0 = ? where sno = ?", Conn_t, conv_huyearlist(old_y0, ayearr), rdr[1]).ExecuteNonQuery();
                    }
                    else
                    {
                        create_command("insert into dan (mdno, md, mdlong, chasi, y0, y1, y2, y3, y4, y5, y6) " +
                            "values(?, ?, ?, ?, ?, " + conv_yyd(s) + ")", Conn_t,
                            reader[0], reader[1].ToString(), reader[2].ToString(), reader[3].ToString(), s).ExecuteNonQuery();
                    }
                    rdr.Close();
                }
                reader.Close();
            }

            // Merges rows of this date that now share a period back into one multi-grade row.
            add_danchukchasi(Conn_t, mmdd);

            return;
        }
        private void fix_danchukchasi(OleDbConnection Conn_t, List<string> jungbok_arr, string ayearr)
        {
            // Splits multi-grade rows first so that `md` and a single `y0` identify one grade's
            // row.
            saparate_danchukchasi2(Conn_t, ayearr);

            foreach (string ss in jungbok_arr)
            {
                // Each entry is "date_grade_periods", for example "3.15_2_5".
                string[] md_y0_chasi = ss.Split('_');

                OleDbCommand tOleCmd = create_command("Select chasi From dan where md = ? and y0 = ?", Conn_t, md_y0_chasi[0], md_y0_chasi[1]);
                OleDbDataReader reader = tOleCmd.ExecuteReader();

                while (reader.Read())
                {
                    string old_chasi = reader[0].ToString();
                    // Appends the new periods to the existing list. For example, "1,2" with "5"
                    // becomes "1,2,5". No duplicate check is made.
                    create_command("update dan set chasi = ? where md = ? and y0 = ?", Conn_t, old_chasi + "," + md_y0_chasi[2], md_y0_chasi[0], md_y0_chasi[1]).ExecuteNonQuery();
                }
                reader.Close();
            }
        }
        private void fix_danchukchasi_yearcopy(OleDbConnection Conn_t, OleDbConnection Conn_f, string ayearr)
        {
            // Conn_f에서 해당년도 연도값이 "1"인 항목만 가져옴.
            // 그리고 그 연도가 굵게 표시여부도 d1구분하여 가져옴.
            string strq;
            // An empty `ayearr` means all grades: the target `dan` table is emptied and replaced
            // by every source row with all 17 columns.
            if (ayearr == "")
            {
                // All target rows are removed before the source rows are inserted.
                strq = "delete from dan";
                new OleDbCommand(strq, Conn_t).ExecuteNonQuery();

                strq = "Select mdno, md, mdlong, chasi, y0, y1, y2, y3, y4, y5, y6, bd1, bd2, bd3, bd4, bd5, bd6 From dan order by mdno";
                if (ee_dan2)
                {
                    strq = "Select mdno, md, mdlong, chasi, y0, y1, y2, y3, y4, y5, y6, bd1, bd2, bd3, bd4, bd5, bd6 From dan2 order by mdno";
                }
                OleDbCommand uOleCmd = new OleDbCommand(strq, Conn_f);
                OleDbDataReader reader = uOleCmd.ExecuteReader();

                while (reader.Read())
                {
                    create_command("insert into dan (mdno, md, mdlong, chasi, y0, y1, y2, y3, y4, y5, y6, bd1, bd2, bd3, bd4, bd5, bd6) " +
                        "values(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", Conn_t,
                        reader[0], reader[1].ToString(), reader[2].ToString(), reader[3].ToString(),
                        reader[4].ToString(), reader[5].ToString(), reader[6].ToString(), reader[7].ToString(), reader[8].ToString(), reader[9].ToString(), reader[10].ToString(),
                        reader[11].ToString(), reader[12].ToString(), reader[13].ToString(), reader[14].ToString(), reader[15].ToString(), reader[16].ToString()).ExecuteNonQuery();
                }

                reader.Close();

                return;
            }

            // Removes this grade from the target first, so the source rows below fully define the
            // grade's shortened periods.
            delete_danchuk(Conn_t, ayearr);

            // `y1` and `bd` are built from the grade, for example "y3 = '1'" and "bd3". Only that
            // grade's bold-display column is carried over.
            string y1 = "y" + ayearr + " = '1'";
            string bd = "bd" + ayearr;
            strq = "Select mdno, md, mdlong, chasi, " + bd + " From dan Where " + y1;
            if (ee_dan2)
            {
                strq = "Select mdno, md, mdlong, chasi, " + bd + " From dan2 Where " + y1;
            }
            OleDbCommand uOleCmd2 = new OleDbCommand(strq, Conn_f);
            OleDbDataReader reader2 = uOleCmd2.ExecuteReader();

            // A target row matches only when `mdno`, `md`, `mdlong` and `chasi` are all equal.
            while (reader2.Read())
            {
                OleDbCommand intCmd = create_command("Select y0, sno, " + bd + " From dan where mdno = ? and md = ? and mdlong = ? and chasi = ?", Conn_t,
                    reader2[0], reader2[1].ToString(), reader2[2].ToString(), reader2[3].ToString());
                OleDbDataReader dr = intCmd.ExecuteReader();
                // A matching row, which may belong to other grades, gets this grade added through
                // `conv_huyearlist` and takes its `bd` value from the source.
                if (dr.HasRows)
                {
                    dr.Read();
                    string old_y0 = dr[0].ToString();

                    create_command("update dan set " + y1 + ", y0 = ?, " + bd + " = ? where sno = ?", Conn_t, conv_huyearlist(old_y0, ayearr), reader2[4].ToString(), dr[1]).ExecuteNonQuery();
                }
                else
                {
                    // With no match, a new row is inserted for this grade only. Its flag columns
                    // come from `conv_yyd` and its `bd` value from the source.
                    create_command("insert into dan (mdno, md, mdlong, chasi, y0, y1, y2, y3, y4, y5, y6, " + bd + ") " +
                        "values(?, ?, ?, ?, ?, " + conv_yyd(ayearr) + ", ?)", Conn_t,
                        reader2[0], reader2[1].ToString(), reader2[2].ToString(), reader2[3].ToString(), ayearr, reader2[4].ToString()).ExecuteNonQuery();

                }
                dr.Close();
            }
            reader2.Close();
        }
        private void add_danchukchasi2(OleDbConnection Conn_t)
        {
            // Pairs with `saparate_danchukchasi2`: merging happens only when a split was done, and
            // the flag is cleared afterwards so the next split runs again.
            if (!separated_danchuck)
            {
                return;
            }

            add_danchukchasi(Conn_t);
            separated_danchuck = false;
        }
        public void add_danchukchasi(OleDbConnection Conn_t)
        {
            // An empty date means the merge covers every date in `dan`.
            add_danchukchasi(Conn_t, "");
        }
        public void add_danchukchasi(OleDbConnection Conn_t, string mmdd)
        {
            // Holds distinct "date_period" keys that have at least one single-grade row, the rows
            // that may need merging.
            List<string> md_chasi = new List<string>();

            // The parameterised form is built first and replaced by the unfiltered form when no
            // date is given.
            string strq = "Select md, chasi From dan where y0 in ('1', '2', '3', '4', '5', '6') and md = ?";
            OleDbCommand aOleCmd = create_command(strq, Conn_t, mmdd);
            if (mmdd == "")
            {
                strq = "Select md, chasi From dan where y0 in ('1', '2', '3', '4', '5', '6')";
                aOleCmd = new OleDbCommand(strq, Conn_t);
            }
            OleDbDataReader reader = aOleCmd.ExecuteReader();

            while (reader.Read())
            {
                string key = reader[0].ToString() + "_" + reader[1].ToString();
                if (!md_chasi.Contains(key))
                {
                    md_chasi.Add(key);
                }
            }
            reader.Close();

            bool merged = false;
            // For each key, the first row in `y0` order is kept and every later row with the same
            // date and period is deleted. Their grades are joined into the kept row.
            foreach (string key in md_chasi)
            {
                string[] kk = key.Split('_');
                string y0list = "";
                object keep_sno = null;

                // This query has no `y0` filter, so rows already listing several grades are merged
                // too.
                strq = "Select sno, y0 From dan where md = ? and chasi = ? order by y0";
                OleDbCommand bOleCmd = create_command(strq, Conn_t, kk[0], kk[1]);
                reader = bOleCmd.ExecuteReader();

                while (reader.Read())
                {
                    if (y0list == "")
                    {
                        keep_sno = reader[0];
                    }
                    else
                    {
                        create_command("delete from dan where sno = ?", Conn_t, reader[0]).ExecuteNonQuery();
                        merged = true;
                    }
                    // For example, rows with `y0` "1" and "3" give `y0list` "1,3".
                    y0list += reader[1].ToString() + ",";
                }
                reader.Close();

                y0list = y0list.TrimEnd(',');

                // The kept row gets the joined `y0` and a full set of `y1`..`y6` flags built from
                // it.
                if (merged)
                {
                    create_command("update dan set " + get_yearlist(y0list) + ", y0 = ? where sno = ?", Conn_t, y0list, keep_sno).ExecuteNonQuery();
                }
            }
        }
        private string get_yearlist(string year_arr)
        {
            // Builds the SET text for all six flags from a grade list. For example, "1,3" gives
            // "y1 = '1', y2 = '0', y3 = '1', y4 = '0', y5 = '0', y6 = '0'".
            string rslt = "";
            for (int i = 1; i < 7; i++)
            {
                // The test looks for the digit character anywhere in the text, which works for the
                // single-digit grades 1 to 6.
                if (year_arr.Contains(i.ToString()))
                {
                    rslt += "y" + i.ToString() + " = '1', ";
                }
                else
                {
                    rslt += "y" + i.ToString() + " = '0', ";
                }
            }
            // Drops the trailing ", " so the text can be followed by more SET items.
            return rslt.TrimEnd().TrimEnd(',');
        }
        private void delete_danchuk(OleDbConnection Conn_t, string ayearr)
        {
            // Removes one grade from every `dan` row flagged for it.
            string y1 = "y" + ayearr + " = '1'";
            OleDbCommand aOleCmd = new OleDbCommand("Select y0, md, chasi, sno From dan Where " + y1, Conn_t);
            OleDbDataReader reader = aOleCmd.ExecuteReader();

            while (reader.Read())
            {
                // A row belonging to this grade only is deleted. Rows whose `y0` is a different
                // single value, with no comma, are left unchanged.
                if (reader[0].ToString() == ayearr)
                {
                    create_command("delete from dan where sno = ?", Conn_t, reader[3]).ExecuteNonQuery();
                }
                else if (reader[0].ToString().Contains(","))
                {
                    // For example, removing "4" from "2,4" gives "2,", then "2". The flag column
                    // of that grade is set to '0'.
                    string new_y0 = reader[0].ToString().Replace(ayearr, "").Replace(",,", ",").Trim(',');
                    create_command("update dan set y0 = ?, y" + ayearr + " ='0' where sno = ?", Conn_t, new_y0, reader[3]).ExecuteNonQuery();
                }
            }
            reader.Close();
        }

        private void year_hangsanae_select(string ayearr, OleDbConnection Conn_f, ref List<string> huhangsa_nae, ref List<string> huhangsasubj_nae, ref List<string> hangsasun_nae)
        {
            year_hangsanae_select(ayearr, Conn_f, ref huhangsa_nae, ref huhangsasubj_nae, ref hangsasun_nae, "", "");
        }
        private void year_hangsanae_select(string ayearr, OleDbConnection Conn_f, ref List<string> huhangsa_nae, ref List<string> huhangsasubj_nae, ref List<string> hangsasun_nae, string mmdd, string hangsaname)
        {
            // `yyds` names the grade flag column, for example "y2". The optional date and name
            // filters add "?" placeholders in that order, so one `values` list serves both queries
            // below.
            string yyds = "y" + ayearr;

            List<object> values = new List<object>();
            string att = "";
            if (mmdd != "")
            {
                att = " and shmd = ?";
                values.Add(mmdd);
            }
            string atth = "";
            if (hangsaname != "")
            {
                atth = " and nayoung = ?";
                values.Add(hangsaname);
            }

            // huhangsa 데이터 입력
            string strq = "Select huno, huweek, shmd, nayoung, huha, husubj, huchasi, huyear, y1, y2, y3, y4, y5, y6, yuil, sno"
                + " From huhangsa Where huha in ('4', '6') and " + yyds + " = '1'" + att + atth;
            // An empty `ayearr` drops the grade filter and takes events of every grade.
            if (ayearr == "")
            {
                strq = "Select huno, huweek, shmd, nayoung, huha, husubj, huchasi, huyear, y1, y2, y3, y4, y5, y6, yuil, sno"
                + " From huhangsa Where huha in ('4', '6')" + att + atth;
            }
            OleDbCommand uOleCmd = create_command(strq, Conn_f, values.ToArray());
            OleDbDataReader reader = uOleCmd.ExecuteReader();
            while (reader.Read())
            {
                string nae = "";
                // Each `huhangsa` row becomes its 16 fields joined with 'レ'. Rows are appended to
                // the caller's list, which is not cleared first.
                for (int i = 0; i < 16; i++)
                {
                    nae += reader[i].ToString() + "レ";
                }
                huhangsa_nae.Add(nae.TrimEnd('レ'));
            }
            reader.Close();


            // hangsasubj 데이터 입력
            if (mmdd != "")
            {
                // The same filters are renamed for `hangsasubj` columns. The values in `values`
                // stay the same.
                att = " and ahmd = ?";
            }
            if (hangsaname != "")
            {
                atth = " and ahname = ?";
            }
            strq = "Select ahmd, ahchasi, ahsubj, ahsubjcon, ahname, y1, y2, y3, y4, y5, y6, huchasi, huyear, ano, mdno, sno, sp_t, ayoung, w_nae, sp3, sp2, exx From hangsasubj"
                + " Where " + yyds + " = '1'" + att + atth;
            if (ayearr == "")
            {
                // For all grades, `hangsasubj` rows are filtered only by `y1` not being '9'.
                strq = "Select ahmd, ahchasi, ahsubj, ahsubjcon, ahname, y1, y2, y3, y4, y5, y6, huchasi, huyear, ano, mdno, sno, sp_t, ayoung, w_nae, sp3, sp2, exx From hangsasubj where y1 <> '9'" + att + atth;
            }
            OleDbCommand aOleCmd = create_command(strq, Conn_f, values.ToArray());
            reader = aOleCmd.ExecuteReader();
            while (reader.Read())
            {
                string nae = "";
                // The first 20 fields are joined as read. The last two, `sp2` and `exx`, have any
                // 'レ' replaced with 'よ' so their text cannot add extra fields when the string is
                // split on 'レ'.
                for (int i = 0; i < 20; i++)
                {
                    nae += reader[i].ToString() + "レ";
                }
                nae += reader[20].ToString().Replace("レ", "よ") + "レ";
                nae += reader[21].ToString().Replace("レ", "よ") + "レ";
                // Removes the final separator.
                huhangsasubj_nae.Add(nae.Substring(0, nae.Length - 1));
            }
            reader.Close();
        }
        private bool issame_jungbok_danchuk(string ayearr, OleDbConnection Conn_f, OleDbConnection Conn_t)
        {
            // Returns true when every source `dan` row, for the grade or for all grades, has a
            // target row with the same date and period. Extra rows in the target do not make it
            // false.
            bool nammal = true;

            string yyds = "y" + ayearr + " = '1'";
            string strq = "Select md, chasi, y0 From dan Where " + yyds;
            if (ayearr == "")
            {
                strq = "Select md, chasi, y0 From dan";
            }
            OleDbCommand aOleCmd = new OleDbCommand(strq, Conn_f);
            OleDbDataReader readerMD = aOleCmd.ExecuteReader();
            while (readerMD.Read())
            {
                strq = "Select md From dan Where md = ? and chasi = ?";
                OleDbCommand bOleCmd = create_command(strq, Conn_t, readerMD[0].ToString(), readerMD[1].ToString());
                // When all grades are compared, `y0` must match as well.
                if (ayearr == "")
                {
                    strq = "Select md From dan Where md = ? and chasi = ? and y0 = ?";
                    bOleCmd = create_command(strq, Conn_t, readerMD[0].ToString(), readerMD[1].ToString(), readerMD[2].ToString());
                }
                OleDbDataReader reader = bOleCmd.ExecuteReader();
                // The first source row with no counterpart ends the comparison with false.
                if (!reader.HasRows)
                {
                    return false;
                }
            }
            readerMD.Close();
            return nammal;
        }
        private bool issame_haksa(OleDbConnection Conn_f, OleDbConnection Conn_t)
        {
            // Collects the source dates and colours in `mdno` order, leaving out rows whose
            // `bcolor` is in the excluded set. The same set is left out of the target below.
            List<string> amd = new List<string>(100);
            List<string> bcolor = new List<string>(100);
            OleDbCommand aOleCmd = new OleDbCommand("Select amd, bcolor From sm_md_haksa Where bcolor not in ('1', '2', '12', '13', '30') order by mdno", Conn_f);
            OleDbDataReader reader = aOleCmd.ExecuteReader();
            while (reader.Read())
            {
                amd.Add(reader[0].ToString());
                bcolor.Add(reader[1].ToString());
            }
            reader.Close();

            // `i` counts the target rows compared so far. Two empty lists count as equal.
            int i = 0;
            OleDbCommand sOleCmd = new OleDbCommand("Select amd, bcolor From sm_md_haksa Where bcolor not in ('1', '2', '12', '13', '30') order by mdno", Conn_t);
            reader = sOleCmd.ExecuteReader();
            while (reader.Read())
            {
                // Every target row must equal the source row at the same position. A target with
                // more or fewer rows than the source is unequal.
                if (i >= amd.Count || reader[0].ToString() != amd[i] || reader[1].ToString() != bcolor[i])
                {
                    return false;
                }
                i++;
            }
            reader.Close();
            // True only if the target ran out at exactly the source's row count.
            return i == amd.Count;
        }
    }
}
