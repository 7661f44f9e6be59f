/*
 * Merges a lesson row of the popup's first grid with the row below it. It rewrites the kept row's
 * tongnae record, deletes the other record and its schedule data, and reloads both grids. It also
 * syncs every tong_h record of a schedule database against that file's 행 table and the huhangsa
 * table in sm_md.mdb: each record claims a still-unused sgno from year_table.mdb, is moved or
 * relabelled to match it, or is deleted when none is left. Several methods come in pairs, where
 * the shorter overload opens the connections and the longer one does the work on them. The
 * remaining handlers toggle grid columns, route Ctrl+Z and Ctrl+Y to undo and redo, fix or release
 * a date's progress, and shift comma lists of numbers by one.
 */
namespace dravalio.schoolmaster.subj_tong
{
    using AxHWPCONTROLLib;
    using kjuclass;
    using loading_form;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using dravalio.schoolmaster.apply_alldata;
    using dravalio.schoolmaster.apply_changche_jindo_fill;
    using dravalio.schoolmaster.db_out_in;
    using dravalio.schoolmaster.edjindo2_form;
    using dravalio.schoolmaster.g_siilsu_get;
    using dravalio.schoolmaster.smhamsu;
    using dravalio.schoolmaster.tonghap_grid;
    using dravalio.web_hamsu;

    public partial class popup_subj_edit : Form
    {
        /// <summary>
        /// Only the first selected cell counts. The dialog is filled from that row and the next
        /// one: column 2 gives the subject and column 4 the content, and the proposed merged text
        /// comes from make_one_nae with a 50-character limit. Nothing is written unless the dialog
        /// returns OK.
        /// </summary>
        private void 다음차시와합치기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedCells.Count == 0)
                return;
            int rowIndex = dataGridView1.SelectedCells[0].RowIndex;
            int columnIndex = dataGridView1.SelectedCells[0].ColumnIndex;
            // The last row has no row below it to merge with, so the handler returns without
            // showing the dialog.
            if (rowIndex < 0 || columnIndex < 0 || rowIndex + 1 >= dataGridView1.Rows.Count)
                return;
            make_subjs_jindo_one subjsJindoOne = new make_subjs_jindo_one();
            subjsJindoOne.Subj1 = dataGridView1[2, rowIndex].FormattedValue.ToString();
            subjsJindoOne.Subj2 = dataGridView1[2, rowIndex + 1].FormattedValue.ToString();
            subjsJindoOne.Selectsubj_index = 0;
            // Each chained assignment sets the dialog property and keeps a local copy, so
            // make_one_nae reads the same two texts shown in the dialog.
            string text1 = subjsJindoOne.Nae1 = dataGridView1[4, rowIndex].FormattedValue.ToString();
            string text2 = subjsJindoOne.Nae2 = dataGridView1[4, rowIndex + 1].FormattedValue.ToString();
            subjsJindoOne.Nae0 = make_one_nae(text1, text2, 50);
            if (subjsJindoOne.ShowDialog() != DialogResult.OK)
                return;
            this.Cursor = Cursors.WaitCursor;
            // The undo snapshot is taken after the user confirms and before any database write, so
            // a cancelled dialog leaves the undo history untouched.
            backup_db_undoredo();
            // The merged text and Bigo_iuu are packed into one string joined by 'レ'.
            // makedb_one_jindo_jujae splits on that character, taking element 0 as the new ssub
            // and element 1 as bigo.
            string nae = subjsJindoOne.Nae0 + "レ" + subjsJindoOne.Bigo_iuu;
            int selectedSubjIndex = subjsJindoOne.Selectsubj_index;
            int index1 = rowIndex;
            int index2 = rowIndex + 1;
            // With Selectsubj_index 1 the lower row becomes seno1, the record that is kept, and
            // the selected row becomes seno2, which is deleted. With 0 the selected row is kept.
            if (selectedSubjIndex == 1)
            {
                index1 = rowIndex + 1;
                index2 = rowIndex;
            }
            // Column 6 of the grid holds the seno keys that identify the tongnae records.
            string seno1 = dataGridView1[6, index1].FormattedValue.ToString();
            string seno2 = dataGridView1[6, index2].FormattedValue.ToString();
            makedb_one_jindo_jujae(seno1, seno2, nae, rowIndex);
        }

        /// <summary>
        /// Opens a connection from ConStr for the worker overload. The worker closes that
        /// connection itself at its end, and calling Close on an already closed OleDbConnection
        /// does nothing.
        /// </summary>
        private void makedb_one_jindo_jujae(
      string seno1,
      string seno2,
      string nae,
      int selectidx)
        {
            OleDbConnection oleDbConnection = new OleDbConnection(this.ConStr);
            oleDbConnection.Open();
            this.makedb_one_jindo_jujae(seno1, seno2, nae, selectidx, oleDbConnection);
            oleDbConnection.Close();
        }

        /// <summary>
        /// The kept record seno1 receives the merged text as ssub, the dialog note as bigo, and a
        /// wwsub that joins both records' histories. The dropped record seno2 and its rows are then
        /// deleted, and both grids are reloaded. Throughout, the table names come from fix_subjsave
        /// applied to each record's subj.
        /// </summary>
        private void makedb_one_jindo_jujae(
          string seno1,
          string seno2,
          string nae,
          int selectidx,
          OleDbConnection ConnSj)
        {
            this.Cursor = Cursors.WaitCursor;
            string nae1 = "";
            string nae2 = "";
            // The 'レ' added by the caller guarantees at least two elements after the split.
            string[] strArray1 = nae.Split('レ');
            string orginal_nae1 = strArray1[0];
            string text = strArray1[1];
            string nae_tong = "";
            string nae_ttnae = "";
            OleDbCommand oleDbCommand1 = create_param_command("Select subj, sdan, ssub, sgno From tongnae Where seno = ?", ConnSj, seno1);
            OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();
            while (oleDbDataReader1.Read())
            {
                nae1 = oleDbDataReader1[0].ToString();
                nae_tong = oleDbDataReader1[1].ToString();
                nae_ttnae = oleDbDataReader1[2].ToString();
                int int32 = oleDbDataReader1.GetInt32(3);
            }
            oleDbDataReader1.Close();
            string naep1 = "";
            string nae_hj_ = "";
            string sdan = "";
            string ssub = "";
            string youngyukp = "";
            bool flag1 = false;
            // Only the first row for seno2 is read. If its wwsub (column 12) is empty, a new
            // history string is built from ten 'レ'-joined fields: fix_subjsave(subj), w_ssub,
            // sdan, sgs, sgt, sjun, stjun, ayoung, sp_t and sp3. Then 'ロ' and sno are added.
            OleDbCommand oleDbCommand2 = create_param_command("Select subj, ssub, sdan, sgs, sgt, sjun, stjun, ayoung, sno, sgno, sp_t, sp3, wwsub, w_ssub From tongnae Where seno = ?", ConnSj, seno2);
            oleDbDataReader1 = oleDbCommand2.ExecuteReader();
            while (oleDbDataReader1.Read())
            {
                naep1 = oleDbDataReader1[12].ToString();
                nae2 = oleDbDataReader1[0].ToString();
                if (naep1 == "")
                {
                    naep1 = this.fix_subjsave(nae2) + "レ" + oleDbDataReader1[13]?.ToString() + "レ" + oleDbDataReader1[2]?.ToString() + "レ" + oleDbDataReader1[3]?.ToString() + "レ" + oleDbDataReader1[4]?.ToString() + "レ" + oleDbDataReader1[5]?.ToString() + "レ" + oleDbDataReader1[6]?.ToString() + "レ" + oleDbDataReader1[7]?.ToString() + "レ" + oleDbDataReader1[10]?.ToString() + "レ" + oleDbDataReader1[11]?.ToString() + "ロ" + oleDbDataReader1[8]?.ToString();
                    flag1 = true;
                }
                sdan = oleDbDataReader1[2].ToString();
                ssub = oleDbDataReader1[1].ToString();
                youngyukp = oleDbDataReader1[7].ToString();
                int int32 = oleDbDataReader1.GetInt32(9);
                break;
            }
            oleDbDataReader1.Close();
            // The neighbouring ssub values are appended only to a freshly built history, as
            // "…ロsnoレprevレnext". A stored wwsub is used unchanged.
            if (flag1)
            {
                string[] prenextChasi = this.get_prenext_chasi(this.fix_subjsave(nae2), sdan, ssub, youngyukp, ConnSj);
                naep1 = naep1 + "レ" + prenextChasi[0] + "レ" + prenextChasi[1];
            }
            string str1 = "";
            bool flag2 = false;
            // Does the same for seno1. A non-empty stored wwsub breaks out at once and is kept as
            // it is.
            OleDbCommand oleDbCommand3 = create_param_command("Select subj, ssub, sdan, sgs, sgt, sjun, stjun, ayoung, sno, sgno, sp_t, sp3, wwsub, w_ssub From tongnae Where seno = ?", ConnSj, seno1);
            oleDbDataReader1 = oleDbCommand3.ExecuteReader();
            while (oleDbDataReader1.Read())
            {
                str1 = oleDbDataReader1[12].ToString();
                if (!(str1 == ""))
                    break;
                str1 = this.fix_subjsave(nae1) + "レ" + oleDbDataReader1[13]?.ToString() + "レ" + oleDbDataReader1[2]?.ToString() + "レ" + oleDbDataReader1[3]?.ToString() + "レ" + oleDbDataReader1[4]?.ToString() + "レ" + oleDbDataReader1[5]?.ToString() + "レ" + oleDbDataReader1[6]?.ToString() + "レ" + oleDbDataReader1[7]?.ToString() + "レ" + oleDbDataReader1[10]?.ToString() + "レ" + oleDbDataReader1[11]?.ToString() + "ロ" + oleDbDataReader1[8]?.ToString();
                flag2 = true;
                break;
            }
            if (flag2)
            {
                // The reader is still on the row the loop broke from, because it is closed only
                // afterwards, so its sdan, ssub and ayoung can still be read here.
                string[] prenextChasi = this.get_prenext_chasi(this.fix_subjsave(nae1), oleDbDataReader1[2].ToString(), oleDbDataReader1[1].ToString(), oleDbDataReader1[7].ToString(), ConnSj);
                str1 = str1 + "レ" + prenextChasi[0] + "レ" + prenextChasi[1];
            }
            oleDbDataReader1.Close();
            string tbnm1 = this.fix_subjsave(nae1);
            string tbnm2 = this.fix_subjsave(nae2);
            // All writes and deletes are skipped when tbnm1 equals "@@" followed by tbnm2. For
            // example, tbnm2 "X" with tbnm1 "@@X" changes nothing in the database, but the reload
            // steps below still run.
            if ("@@" + tbnm2 != tbnm1)
            {
                // make_naep joins the two histories with 'コ', first record first, so the merged
                // wwsub keeps both source records.
                create_param_command("update tongnae set ssub = ?, wwsub = ?, bigo = ? where seno = ?", ConnSj, orginal_nae1, this.make_naep(str1, naep1), text, seno1).ExecuteNonQuery();
                // Rows in the subject table whose sp_i is seno1 get the same new ssub, so they
                // stay in step with tongnae.
                create_param_command("update " + tbnm1 + " set ssub = ? where sp_i = ?", ConnSj, orginal_nae1, seno1).ExecuteNonQuery();
                // Only the rows with idx -1 or -3 in the "cc" table that still hold the first
                // lesson's old ssub and sdan are renamed (a file without that table has none).
                try { create_param_command("update " + tbnm1 + "cc set nae = ? where nae = ? and dan = ? and idx in (-1, -3)", ConnSj, orginal_nae1, nae_ttnae, nae_tong).ExecuteNonQuery(); } catch (OleDbException) { }
                // The schedule rows of seno2 are removed before its tongnae record is deleted.
                this.delete_sjindo_selected_spi(seno2, tbnm2, ConnSj);
                create_param_command("delete from tongnae where seno = ?", ConnSj, seno2).ExecuteNonQuery();
            }
            // stok is false while the grids reload, so comboBox4_SelectedIndexChanged and
            // edit_jujae_jindo_nae return early on events raised by the refill. It is set back to
            // true at the end.
            this.stok = false;
            // apply_jucha_new and reload_data_sj also need a second connection, opened from
            // ConStr2. Both connections are closed right after the reload, including ConnSj, which
            // the caller opened.
            OleDbConnection ConnSj2 = new OleDbConnection(this.ConStr2);
            ConnSj2.Open();
            this.apply_jucha_new(tbnm1, tbnm2, ConnSj2, ConnSj);
            // Trim(',') drops an edge comma when one of the names is empty. For example, "A,"
            // becomes "A".
            string tbnm = tbnm1 + "," + tbnm2;
            this.setting_con_chasi_fix(tbnm.Trim(','), "", ConnSj);
            this.reload_data_sj(true, ConnSj2, ConnSj);
            ConnSj2.Close();
            ConnSj.Close();
            this.db_changed = true;
            this.printapply = true;
            this.set_selected_jujae_color_jindo_datagridview2();
            this.get_all_subj_junggam();
            this.Cursor = Cursors.Default;
            this.stok = true;
        }

        /// <summary>
        /// Works in three tiers. First both full texts: 20 and 25 characters give 20 + 2 + 25 = 47,
        /// which fits within 50, so the result is "a, b". Next each text is cut at a marker. Last,
        /// each text is halved and followed by "...". For example, 40 and 30 characters with no
        /// usable marker give 20 + 4 + 15 + 3 = 42 characters. get_continue_nae runs on both inputs
        /// before any length check.
        /// </summary>
        private string make_one_nae(string nae1, string nae2, int maxlength)
        {
            string continueNae1 = ContinueNameHelper.get_continue_nae(nae1);
            string continueNae2 = ContinueNameHelper.get_continue_nae(nae2);
            if (continueNae1.Length + continueNae2.Length + 2 <= maxlength)
                return continueNae1 + ", " + continueNae2;
            // The markers are tried in array order, not by where they occur in the text. The first
            // marker found past index 4 wins, even if another marker occurs earlier.
            string[] strArray = new string[6]
            {
        "기, ",
        "고, ",
        " 및 ",
        "고 ",
        "기 ",
        "며 "
            };
            string str1 = continueNae1;
            string str2 = continueNae2;
            for (int index = 0; index < strArray.Length; ++index)
            {
                int num = continueNae1.IndexOf(strArray[index]);
                // A match at index 0–4 is ignored, so at least five characters stay before the
                // cut. Because IndexOf returns only the first occurrence, a later occurrence of
                // the same marker is never tried. Substring(0, num + 1) keeps the marker's first
                // character. For example, "기, " found at index 10 yields the first 11 characters.
                if (num > 4)
                {
                    str1 = continueNae1.Substring(0, num + 1);
                    break;
                }
            }
            for (int index = 0; index < strArray.Length; ++index)
            {
                int num = continueNae2.IndexOf(strArray[index]);
                if (num > 4)
                {
                    str2 = continueNae2.Substring(0, num + 1);
                    break;
                }
            }
            // If the shortened pair still exceeds maxlength, both full texts are halved instead of
            // the shortened ones.
            if (str1.Length + str2.Length + 2 <= maxlength)
                return str1 + ", " + str2;
            return continueNae1.Substring(0, continueNae1.Length / 2) + "... " + continueNae2.Substring(0, continueNae2.Length / 2) + "...";
        }

        /// <summary>
        /// Joins two histories with 'コ'. TrimStart removes the separator when n1 is empty, so ("",
        /// "b") gives "b", and ("a", "") gives "a".
        /// </summary>
        private string make_naep(string n1, string n2)
        {
            string str = n1;
            if (n2 != "")
                str = str + "コ" + n2;
            return str.TrimStart('コ');
        }

        /// <summary>
        /// Finds the sno of the row in table sub2 with the given sdan and ssub (and also ayoung
        /// when the table is "통"). The last match wins, and the result is 0 when none is found. It
        /// then returns the ssub of rows sno-1 and sno+1. For example, sno 7 gives the ssub of rows
        /// 6 and 8, and a missing row gives an empty string in that slot.
        /// </summary>
        private string[] get_prenext_chasi(
          string sub2,
          string danp,
          string ssubp,
          string youngyukp,
          OleDbConnection ConnSj)
        {
            int num1 = 0;
            string str1 = "";
            string str2 = "";
            // The table name is concatenated into the SQL because OLE DB cannot bind identifiers,
            // while the values stay bound parameters.
            string cmdText1 = "Select sno From " + sub2 + " Where " + "sdan" + " = ? and " + "ssub" + " = ?";
            if (sub2 == "통")
                cmdText1 = "Select sno From " + sub2 + " Where " + "sdan" + " = ? and " + "ssub" + " = ? and " + "ayoung" + " = ?";
            OleDbCommand oleDbCommand1 = sub2 == "통" ? create_param_command(cmdText1, ConnSj, danp, ssubp, youngyukp) : create_param_command(cmdText1, ConnSj, danp, ssubp);
            OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();
            while (oleDbDataReader1.Read())
                num1 = oleDbDataReader1.GetInt32(0);
            oleDbDataReader1.Close();
            int num2 = num1 - 1;
            int num3 = num1 + 1;
            string cmdText2 = "Select ssub From " + sub2 + " Where " + "sno" + " = " + num2.ToString();
            OleDbDataReader oleDbDataReader2 = new OleDbCommand(cmdText2, ConnSj).ExecuteReader();
            while (oleDbDataReader2.Read())
                str1 = oleDbDataReader2[0].ToString();
            oleDbDataReader2.Close();
            string cmdText3 = "Select ssub From " + sub2 + " Where " + "sno" + " = " + num3.ToString();
            OleDbDataReader oleDbDataReader3 = new OleDbCommand(cmdText3, ConnSj).ExecuteReader();
            while (oleDbDataReader3.Read())
                str2 = oleDbDataReader3[0].ToString();
            oleDbDataReader3.Close();
            return new string[2] { str1, str2 };
        }

        /// <summary>
        /// Opens sm_md.mdb and year_table.mdb for the worker overload and closes them when it
        /// returns.
        /// </summary>
        private void load_tong_h_from_db(OleDbConnection Connsj_from, OleDbConnection Connsj_to)
        {
            OleDbConnection Connm = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Connm.Open();
            OleDbConnection Conny = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Conny.Open();
            this.load_tong_h_from_db(Connsj_from, Connsj_to, Connm, Conny);
            Connm.Close();
            Conny.Close();
        }

        /// <summary>
        /// Copies tong_h rows from one schedule file into another. Step 1 rewrites the source
        /// tong_h so that its ano values match the target file's tong, linked through big_title.
        /// Step 2 gathers every sgno already used in the target's tong_h and tongnae. Step 3
        /// inserts a source row only when a matching target slot has an sgno that is not in that
        /// list. Rows with sil '6' are matched through huhangsa and year_table, and all others
        /// through the target's 행 table.
        /// </summary>
        private void load_tong_h_from_db(
          OleDbConnection Connsj_from,
          OleDbConnection Connsj_to,
          OleDbConnection Connm,
          OleDbConnection Conny)
        {
            List<string> stringList1 = new List<string>();
            OleDbDataReader oleDbDataReader1 = new OleDbCommand("Select ano, big_title From tong", Connsj_from).ExecuteReader();
            while (oleDbDataReader1.Read())
            {
                // Each distinct ano/big_title pair is stored as one 'レ'-joined string, so the
                // split puts ano at [0] and big_title at [1].
                string str = oleDbDataReader1[0].ToString() + "レ" + oleDbDataReader1[1].ToString();
                if (!stringList1.Contains(str))
                    stringList1.Add(str);
            }
            oleDbDataReader1.Close();
            foreach (string str1 in stringList1)
            {
                string[] strArray = str1.Split('レ');
                // These updates go to the source file. big_title is written into source tong_h
                // first because the next loop finds rows by big_title to replace their ano.
                create_param_command("update tong_h set big_title = ? where ano = ?", Connsj_from, strArray[1], strArray[0]).ExecuteNonQuery();
            }
            foreach (string str2 in stringList1)
            {
                string[] strArray = str2.Split('レ');
                OleDbDataReader oleDbDataReader2 = create_param_command("Select ano From tong where big_title = ?", Connsj_to, strArray[1]).ExecuteReader();
                while (oleDbDataReader2.Read())
                {
                    // Only the first target tong row with that big_title supplies the new ano.
                    create_param_command("update tong_h set ano = ? where big_title = ?", Connsj_from, oleDbDataReader2[0], strArray[1]).ExecuteNonQuery();
                    break;
                }
                oleDbDataReader2.Close();
            }
            List<string> stringList2 = new List<string>();
            OleDbDataReader oleDbDataReader3 = new OleDbCommand("Select sgno From tong_h", Connsj_to).ExecuteReader();
            while (oleDbDataReader3.Read())
                stringList2.Add(oleDbDataReader3[0].ToString());
            oleDbDataReader3.Close();
            OleDbDataReader oleDbDataReader4 = new OleDbCommand("Select sgno From tongnae", Connsj_to).ExecuteReader();
            while (oleDbDataReader4.Read())
                stringList2.Add(oleDbDataReader4[0].ToString());
            oleDbDataReader4.Close();
            OleDbDataReader oleDbDataReader5 = new OleDbCommand("Select ano, sdan, ssub, sgno, subj, sp_t, mmdd, yuil, gyosi, w_ssub, sgs, sgt, stjun, sjun, sil, bigo  From tong_h where sil <> '6'", Connsj_from).ExecuteReader();
            while (oleDbDataReader5.Read())
            {
                // A row qualifies when the target 행 table has a row with the same sub (source
                // w_ssub) and subj whose sgno is unused. The 행 row only decides whether to insert:
                // every inserted value, sgno included, is copied from the source row.
                OleDbDataReader oleDbDataReader2 = create_param_command("Select sno, sgno From " + "행" + " where " + "sub" + " = ? and " + "subj" + " = ?", Connsj_to, oleDbDataReader5[9].ToString(), oleDbDataReader5[4].ToString()).ExecuteReader();
                while (oleDbDataReader2.Read())
                {
                    if (!stringList2.Contains(oleDbDataReader2[1].ToString()))
                    {
                        create_param_command("insert into tong_h (ano, sdan, ssub, sgno, subj, sp_t, mmdd, yuil, gyosi, w_ssub, sgs, sgt, stjun, sjun, sil, bigo) values(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", Connsj_to, oleDbDataReader5[0].ToString(), oleDbDataReader5[1].ToString(), oleDbDataReader5[2].ToString(), oleDbDataReader5[3], oleDbDataReader5[4].ToString(), oleDbDataReader5[5].ToString(), oleDbDataReader5[6].ToString(), oleDbDataReader5[7].ToString(), oleDbDataReader5[8].ToString(), oleDbDataReader5[9].ToString(), oleDbDataReader5[10].ToString(), oleDbDataReader5[11].ToString(), oleDbDataReader5[12].ToString(), oleDbDataReader5[13].ToString(), oleDbDataReader5[14].ToString(), oleDbDataReader5[15].ToString()).ExecuteNonQuery();
                        break;
                    }
                }
                oleDbDataReader2.Close();
            }
            oleDbDataReader5.Close();
            OleDbDataReader oleDbDataReader6 = new OleDbCommand("Select ano, sdan, ssub, sgno, subj, sp_t, mmdd, yuil, gyosi, w_ssub, sgs, sgt, stjun, sjun, sil, bigo  From tong_h where sil = '6'", Connsj_from).ExecuteReader();
            while (oleDbDataReader6.Read())
            {
                // The column name is built from ayear, and a huhangsa row counts only when that
                // "y" column holds '1'. Its shmd together with the source gyosi are turned into an
                // sgno through get_sgno.
                OleDbDataReader oleDbDataReader2 = create_param_command("Select " + "nayoung" + ", " + "shmd" + " From " + "huhangsa" + " where " + "nayoung" + " = ? and " + "y" + this.ayear + " = '1'", Connm, oleDbDataReader6[9].ToString()).ExecuteReader();
                while (oleDbDataReader2.Read())
                {
                    string sgno = this.get_sgno(oleDbDataReader2[1].ToString(), oleDbDataReader6[8].ToString(), Conny);
                    if (!stringList2.Contains(sgno))
                    {
                        create_param_command("insert into tong_h (ano, sdan, ssub, sgno, subj, sp_t, mmdd, yuil, gyosi, w_ssub, sgs, sgt, stjun, sjun, sil, bigo) values(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", Connsj_to, oleDbDataReader6[0].ToString(), oleDbDataReader6[1].ToString(), oleDbDataReader6[2].ToString(), oleDbDataReader6[3], oleDbDataReader6[4].ToString(), oleDbDataReader6[5].ToString(), oleDbDataReader6[6].ToString(), oleDbDataReader6[7].ToString(), oleDbDataReader6[8].ToString(), oleDbDataReader6[9].ToString(), oleDbDataReader6[10].ToString(), oleDbDataReader6[11].ToString(), oleDbDataReader6[12].ToString(), oleDbDataReader6[13].ToString(), oleDbDataReader6[14].ToString(), oleDbDataReader6[15].ToString()).ExecuteNonQuery();
                        break;
                    }
                }
                oleDbDataReader2.Close();
            }
            oleDbDataReader6.Close();
            // After the inserts, sdan values in the target file are copied back into 행 and
            // hangsasubj.
            this.fix_jujaetong_hdan_chasi(Connsj_to, Connm, Conny);
        }

        /// <summary>
        /// Runs the sync on sj1.mdb and then on sj2.mdb. Each run opens its own sm_md.mdb and
        /// year_table.mdb connections through the middle overload.
        /// </summary>
        private void hangsa_synk(bool load_db)
        {
            OleDbConnection hc1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
            hc1.Open();
            OleDbConnection hc2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
            hc2.Open();
            this.hangsa_synk(hc1, load_db);
            this.hangsa_synk(hc2, load_db);
            hc2.Close();
            hc1.Close();
        }

        private void hangsa_synk(OleDbConnection Connsj, bool load_db)
        {
            OleDbConnection Connm = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Connm.Open();
            OleDbConnection Conny = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Conny.Open();
            this.hangsa_synk(Connsj, load_db, Connm, Conny);
            Connm.Close();
            Conny.Close();
        }

        /// <summary>
        /// stringList starts as every tongnae sgno and grows as tong_h rows claim slots, so in this
        /// pass each sgno goes to at most one tong_h row. A row with sil other than '6' tries three
        /// searches in 행 for the same sub and subj. First it looks for the same sgno and only syncs
        /// the text. Next it looks for nae equal to its ssub and only moves the date. Last it takes
        /// any row and syncs the text and moves the date. A row that finds nothing is deleted at
        /// the end.
        /// </summary>
        private void hangsa_synk(
          OleDbConnection Connsj,
          bool load_db,
          OleDbConnection Connm,
          OleDbConnection Conny)
        {
            List<string> stringList = new List<string>();
            OleDbDataReader oleDbDataReader1 = new OleDbCommand("Select sgno From tongnae", Connsj).ExecuteReader();
            while (oleDbDataReader1.Read())
                stringList.Add(oleDbDataReader1[0].ToString());
            oleDbDataReader1.Close();
            List<string> seno_list = new List<string>();
            OleDbDataReader oleDbDataReader2 = new OleDbCommand("Select w_ssub, subj, sgno, ssub, mmdd, gyosi, seno From tong_h where sil <> '6'", Connsj).ExecuteReader();
            while (oleDbDataReader2.Read())
            {
                bool flag = false;
                OleDbDataReader oleDbDataReader3 = create_param_command("Select nae, sgno From 행 where sub = ? and subj = ? and  sgno = ?", Connsj, oleDbDataReader2[0].ToString(), oleDbDataReader2[1].ToString(), oleDbDataReader2[2].ToString()).ExecuteReader();
                while (oleDbDataReader3.Read())
                {
                    if (!stringList.Contains(oleDbDataReader3[1].ToString()))
                    {
                        // The text is synced only when it differs from 행's nae and the tong_h ssub
                        // is not empty. Both texts are passed with their single quotes doubled by
                        // Replace.
                        if (oleDbDataReader2[3].ToString() != oleDbDataReader3[0].ToString() && oleDbDataReader2[3].ToString() != "")
                            this.edit_hangsanae(Connsj, oleDbDataReader2[3].ToString().Replace("'", "''"), oleDbDataReader3[0].ToString().Replace("'", "''"), oleDbDataReader2[6].ToString(), oleDbDataReader2[2].ToString(), load_db);
                        stringList.Add(oleDbDataReader3[1].ToString());
                        flag = true;
                        break;
                    }
                }
                oleDbDataReader3.Close();
                if (!flag)
                {
                    OleDbDataReader oleDbDataReader4 = create_param_command("Select nae, sgno From 행 where sub = ? and subj = ? and nae = ?", Connsj, oleDbDataReader2[0].ToString(), oleDbDataReader2[1].ToString(), oleDbDataReader2[3].ToString()).ExecuteReader();
                    while (oleDbDataReader4.Read())
                    {
                        if (!stringList.Contains(oleDbDataReader4[1].ToString()))
                        {
                            this.edit_tong_h_mmddyuilchasi(Connsj, oleDbDataReader4[1].ToString(), oleDbDataReader2[6].ToString());
                            stringList.Add(oleDbDataReader4[1].ToString());
                            flag = true;
                            break;
                        }
                    }
                    oleDbDataReader4.Close();
                }
                if (!flag)
                {
                    OleDbDataReader oleDbDataReader4 = create_param_command("Select nae, sgno From 행 where sub = ? and subj = ?", Connsj, oleDbDataReader2[0].ToString(), oleDbDataReader2[1].ToString()).ExecuteReader();
                    while (oleDbDataReader4.Read())
                    {
                        if (!stringList.Contains(oleDbDataReader4[1].ToString()))
                        {
                            if (oleDbDataReader2[3].ToString() != "")
                                this.edit_hangsanae(Connsj, oleDbDataReader2[3].ToString().Replace("'", "''"), oleDbDataReader4[0].ToString().Replace("'", "''"), oleDbDataReader2[6].ToString(), oleDbDataReader2[2].ToString(), load_db);
                            this.edit_tong_h_mmddyuilchasi(Connsj, oleDbDataReader4[1].ToString(), oleDbDataReader2[6].ToString());
                            stringList.Add(oleDbDataReader4[1].ToString());
                            flag = true;
                            break;
                        }
                    }
                    oleDbDataReader4.Close();
                }
                if (!flag)
                    seno_list.Add(oleDbDataReader2[6].ToString());
            }
            oleDbDataReader2.Close();
            // For sil '6' rows the slots come from huhangsa entries with huha '6' that are active
            // in year ayear. A slot dated on the row's own mmdd is simply claimed. Otherwise the
            // first unused slot for that nayoung is claimed, and the row's date fields are moved
            // onto it.
            OleDbDataReader oleDbDataReader5 = new OleDbCommand("Select w_ssub, subj, sgno, ssub, mmdd, gyosi, seno From tong_h where sil = '6'", Connsj).ExecuteReader();
            while (oleDbDataReader5.Read())
            {
                bool flag = false;
                OleDbDataReader oleDbDataReader3 = create_param_command("Select shmd From huhangsa where shmd = ? and nayoung = ? and  huha = '6' and y" + this.ayear + " = '1'", Connm, oleDbDataReader5[4].ToString(), oleDbDataReader5[0].ToString()).ExecuteReader();
                while (oleDbDataReader3.Read())
                {
                    string sgno = this.get_sgno(oleDbDataReader3[0].ToString(), oleDbDataReader5[5].ToString(), Conny);
                    if (!stringList.Contains(sgno))
                    {
                        stringList.Add(sgno);
                        flag = true;
                        break;
                    }
                }
                oleDbDataReader3.Close();
                if (!flag)
                {
                    OleDbDataReader oleDbDataReader4 = create_param_command("Select shmd From huhangsa where nayoung = ? and  huha = '6' and y" + this.ayear + " = '1'", Connm, oleDbDataReader5[0].ToString()).ExecuteReader();
                    while (oleDbDataReader4.Read())
                    {
                        string sgno = this.get_sgno(oleDbDataReader4[0].ToString(), oleDbDataReader5[5].ToString(), Conny);
                        if (!stringList.Contains(sgno))
                        {
                            this.edit_tong_h_mmddyuilchasi(Connsj, sgno, oleDbDataReader5[6].ToString());
                            stringList.Add(sgno);
                            flag = true;
                            break;
                        }
                    }
                    oleDbDataReader4.Close();
                }
                if (!flag)
                    seno_list.Add(oleDbDataReader5[6].ToString());
            }
            oleDbDataReader5.Close();
            // Rows that claimed no slot are deleted only after both readers are closed, so the
            // readers never see rows being removed under them.
            for (int index = 0; index < seno_list.Count; ++index)
                create_param_command("delete from tong_h where seno = ?", Connsj, seno_list[index]).ExecuteNonQuery();
            // Copies the synced sdan values into 행 and hangsasubj as the last step.
            this.fix_jujaetong_hdan_chasi(Connsj, Connm, Conny);
        }

        /// <summary>
        /// The direction depends on load_db. When it is true, the tong_h text nae_tong is written
        /// into hangsasubj.ahsubjcon in sm_md.mdb and into 行's nae. When it is false, the 행 text
        /// nae is written into tong_h.ssub of the record whose seno arrives in sno.
        /// </summary>
        private void edit_hangsanae(
          OleDbConnection Connsj,
          string nae_tong,
          string nae,
          string sno,
          string sgnoo,
          bool load_db)
        {
            if (load_db)
            {
                string str1 = nae_tong;
                OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
                oleDbConnection.Open();
                // The hangsasubj row is found by the adate that year_table holds for anow sgnoo,
                // together with sgnoo's last character used as ahchasi. For example, sgnoo "1234"
                // gives ahchasi "4".
                OleDbDataReader oleDbDataReader1 = create_param_command("Select adate From year_table Where anow = ? ", oleDbConnection, sgnoo).ExecuteReader();
                oleDbDataReader1.Read();
                string str2 = oleDbDataReader1[0].ToString();
                oleDbDataReader1.Close();
                oleDbConnection.Close();
                string str3 = sgnoo[sgnoo.Length - 1].ToString();
                oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
                oleDbConnection.Open();
                create_param_command("update hangsasubj set ahsubjcon = ?  where ahmd = ? and ahchasi = ? and y" + this.ayear + " = '1'", oleDbConnection, str1, str2, str3).ExecuteNonQuery();
                oleDbConnection.Close();
                create_param_command("update 행 set nae = ? where sgno = ?", Connsj, str1, sgnoo).ExecuteNonQuery();
            }
            else
                create_param_command("update tong_h set ssub = ? where seno = ?", Connsj, nae, sno).ExecuteNonQuery();
        }

        /// <summary>
        /// Moves tong_h record seno onto slot sgno by copying that slot's adate, aday and achasi
        /// into mmdd, yuil and gyosi, and storing sgno.
        /// </summary>
        private void edit_tong_h_mmddyuilchasi(OleDbConnection Connsj, string sgno, string seno)
        {
            string str1 = "";
            string str2 = "";
            string str3 = "";
            OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            oleDbConnection.Open();
            OleDbDataReader oleDbDataReader = create_param_command("Select adate, aday, achasi From year_table Where anow = ? ", oleDbConnection, sgno).ExecuteReader();
            oleDbDataReader.Read();
            str1 = oleDbDataReader[0].ToString();
            str2 = oleDbDataReader[1].ToString();
            str3 = oleDbDataReader[2].ToString();
            oleDbDataReader.Close();
            oleDbConnection.Close();
            // The update is skipped when adate, aday and achasi are all empty.
            if (!(str1 + str2 + str3 != ""))
                return;
            create_param_command("update tong_h set mmdd = ?, yuil= ?, gyosi = ?, sgno = ? where seno = ?", Connsj, str1, str2, str3, sgno, seno).ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the anow of the first year_table row with that date and chasi, or an empty
        /// string when no row matches.
        /// </summary>
        private string get_sgno(string mmdd, string chasi, OleDbConnection Conny)
        {
            string str = "";
            OleDbDataReader oleDbDataReader = create_param_command("Select anow From year_table where adate = ? and achasi = ?", Conny, mmdd, chasi).ExecuteReader();
            while (oleDbDataReader.Read())
            {
                str = oleDbDataReader[0].ToString();
                break;
            }
            oleDbDataReader.Close();
            return str;
        }

        /// <summary>
        /// OLE DB binds '?' placeholders by position, not by name, so values must be passed in the
        /// order their placeholders appear in cmdText. A null value is sent as DBNull.Value.
        /// </summary>
        private static OleDbCommand create_param_command(string cmdText, OleDbConnection conn, params object[] values)
        {
            OleDbCommand oleDbCommand = new OleDbCommand(cmdText, conn);
            foreach (object value in values)
                oleDbCommand.Parameters.AddWithValue("?", value ?? (object)DBNull.Value);
            return oleDbCommand;
        }

        /// <summary>
        /// For every tong_h row, takes sdan, or w_ssub when sdan is empty. It writes that value
        /// into 행.sdan for the same sgno and into hangsasubj.sp3 in sm_md.mdb for the row's mmdd
        /// and gyosi.
        /// </summary>
        private void fix_jujaetong_hdan_chasi(OleDbConnection Connsj, OleDbConnection Connm, OleDbConnection Conny)
        {
            OleDbDataReader oleDbDataReader = new OleDbCommand("Select sdan, w_ssub, sgno, mmdd, gyosi From tong_h", Connsj).ExecuteReader();
            while (oleDbDataReader.Read())
            {
                string str = oleDbDataReader[0].ToString();
                if (str == "")
                    str = oleDbDataReader[1].ToString();
                create_param_command("update 행 set sdan = ? where sgno = ?", Connsj, str, oleDbDataReader[2].ToString()).ExecuteNonQuery();
                create_param_command("update hangsasubj set sp3 = ? where ahmd = ? and ahchasi = ?", Connm, str, oleDbDataReader[3].ToString(), oleDbDataReader[4].ToString()).ExecuteNonQuery();
            }
            oleDbDataReader.Close();
        }

        private void dataGridView2_MouseEnter(object sender, EventArgs e)
        {
        }

        private void dataGridView1_MouseEnter(object sender, EventArgs e)
        {
        }

        private void button4_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Checking the box shows Column_sc and Column_sc2 and hides Column_6. Unchecking it
        /// restores the reverse.
        /// </summary>
        private void checkBox_sc_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_sc.Checked)
            {
                this.Column_sc2.Visible = true;
                this.Column_sc.Visible = true;
                this.Column_6.Visible = false;
            }
            else
            {
                this.Column_sc2.Visible = false;
                this.Column_sc.Visible = false;
                this.Column_6.Visible = true;
            }
        }

        /// <summary>
        /// Adds one to each comma-separated number, so "3,5,9" becomes "4,6,10". An empty string
        /// returns "". An element that int.Parse cannot read, such as the empty middle of "3,,5",
        /// throws FormatException.
        /// </summary>
        private string fix_chasi_p1(string cc)
        {
            if (cc == "")
                return "";
            string str1 = "";
            string[] strArray = cc.Split(',');
            for (int index = 0; index < strArray.Length; ++index)
            {
                str1 = str1 + (int.Parse(strArray[index]) + 1).ToString() + ",";
            }
            return str1.TrimEnd(',');
        }

        /// <summary>
        /// Subtracts one from each number, so "4,6" becomes "3,5" and "1" becomes "0". The same
        /// parsing rules apply as in fix_chasi_p1.
        /// </summary>
        private string fix_chasi_m1(string cc)
        {
            if (cc == "")
                return "";
            string str1 = "";
            string[] strArray = cc.Split(',');
            for (int index = 0; index < strArray.Length; ++index)
            {
                str1 = str1 + (int.Parse(strArray[index]) - 1).ToString() + ",";
            }
            return str1.TrimEnd(',');
        }

        /// <summary>
        /// Modifiers must be exactly Control, so Ctrl+Shift+Z is ignored. Undo and redo run only
        /// when their button flags allow it, and set_undo_redo_button then refreshes the buttons.
        /// </summary>
        private void dataGridView2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.Z)
            {
                if (!this.picturebox_undo_enable)
                    return;
                this.do_undo();
                this.set_undo_redo_button();
            }
            else
            {
                if (e.Modifiers != Keys.Control || e.KeyCode != Keys.Y || !this.picturebox_redo_enable)
                    return;
                this.do_redo();
                this.set_undo_redo_button();
            }
        }

        /// <summary>
        /// Column2 and Column6 of the selected dataGridView2 row are passed to set_gojung_jindo
        /// with true, after an undo snapshot, but only when both are non-empty. The reload and
        /// refresh run either way.
        /// </summary>
        private void 날짜진도고정시키기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.dataGridView2.SelectedCells.Count == 0)
                return;
            int columnIndex = this.dataGridView2.SelectedCells[0].ColumnIndex;
            int rowIndex = this.dataGridView2.SelectedCells[0].RowIndex;
            if (columnIndex < 0 || rowIndex < 0)
                return;
            string formattedValue1 = this.dataGridView2["Column2", rowIndex].FormattedValue.ToString();
            string formattedValue2 = this.dataGridView2["Column6", rowIndex].FormattedValue.ToString();
            if (formattedValue1 != "" && formattedValue2 != "")
            {
                this.backup_db_undoredo();
                this.set_gojung_jindo(formattedValue1, formattedValue2, true);
            }
            this.reload_data_sj(false);
            this.refresh_yunchasi_form("");
        }

        /// <summary>
        /// Same path as the fixing handler, but calls set_gojung_jindo with false.
        /// </summary>
        private void 날짜진도고정해제ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.dataGridView2.SelectedCells.Count == 0)
                return;
            int columnIndex = this.dataGridView2.SelectedCells[0].ColumnIndex;
            int rowIndex = this.dataGridView2.SelectedCells[0].RowIndex;
            if (columnIndex < 0 || rowIndex < 0)
                return;
            string formattedValue1 = this.dataGridView2["Column2", rowIndex].FormattedValue.ToString();
            string formattedValue2 = this.dataGridView2["Column6", rowIndex].FormattedValue.ToString();
            if (formattedValue1 != "" && formattedValue2 != "")
            {
                this.backup_db_undoredo();
                this.set_gojung_jindo(formattedValue1, formattedValue2, false);
            }
            this.reload_data_sj(false);
            this.refresh_yunchasi_form("");
        }

        private void comboBox4_SelectedIndexChanged(object sender, EventArgs e)
        {
            // maxgysi is SelectedIndex + 6, so index 0 gives 6 and index 2 gives 8. It is stored
            // even while stok is false, but the grid reloads only when stok is true.
            this.maxgysi = this.comboBox4.SelectedIndex + 6;
            if (!this.stok)
                return;
            this.reload_data_sj(true);
        }

        /// <summary>
        /// Reacts only to edits in column 1. The column is read from the first selected cell, not
        /// from the event arguments.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (this.dataGridView1.SelectedCells.Count == 0)
                return;
            int rowIndex = this.dataGridView1.SelectedCells[0].RowIndex;
            if (this.dataGridView1.SelectedCells[0].ColumnIndex != 1)
                return;
            this.edit_jujae_jindo_nae();
        }

        /// <summary>
        /// The stok guard ignores edit events raised while the grids are being refilled. A
        /// connection from ConStr is opened for the overload and closed after it returns.
        /// </summary>
        private void edit_jujae_jindo_nae()
        {
            if (!this.stok)
                return;
            OleDbConnection oleDbConnection = new OleDbConnection(this.ConStr);
            oleDbConnection.Open();
            this.edit_jujae_jindo_nae(oleDbConnection);
            oleDbConnection.Close();
        }
    }
}
