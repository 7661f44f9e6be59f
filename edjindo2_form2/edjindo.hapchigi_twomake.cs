/*
 * Merges two rows of the 창 table shown in dataGridView1 into one, or splits one row into two, then
 * reloads the grid. A few helpers toggle an example panel and save and restore the positions of
 * rows that have an sp_i value. Both the merge and the split first look for a stored result for
 * the same input, then for a recommendation. Only when neither exists do they derive the values
 * themselves and let the user edit them in pop_makeone. Each writes rows with OleDb commands on a
 * ConStr1 connection, then calls set_jucha_jindo_new_subj with a second ConStr connection and
 * set_conchasi_fix before re_load_data. save_jujae_index must run before set_jujae_sunse_fix,
 * because the latter reads the jujae_idx and jujae_spi lists the former fills.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using Microsoft.Win32;
using dravalio.schoolmaster.kjuclass;

using dravalio.schoolmaster.smhamsu;


namespace dravalio.schoolmaster.edjindo2_form2
{
    public partial class edjindo : System.Windows.Forms.Form
    {
        /// <summary>
        /// Merges the grid rows at index1 and index2 into the first row and deletes the second.
        /// Returns true only after the database was changed and the grid reloaded; every refusal,
        /// cancel or missing key returns false.
        /// </summary>
        private bool hapchigi_selected_jindo(string subjj, int index1, int index2, bool showmessage, int max_char, string ahakgi)
        {
            // A second edjindo instance from the edjindo2_form namespace supplies the lookup,
            // text-building and save helpers used below.
            dravalio.schoolmaster.edjindo2_form.edjindo edjindo_cls = new dravalio.schoolmaster.edjindo2_form.edjindo(1, this.Location, this.Size);

            // Cells are read through FormattedValue, so these strings are what the grid displays.
            // Column1 goes into nae and Column2 into chasi.
            string nae1 = dataGridView1.Rows[index1].Cells["Column1"].FormattedValue.ToString();
            string nae2 = dataGridView1.Rows[index2].Cells["Column1"].FormattedValue.ToString();
            string chasi1 = dataGridView1.Rows[index1].Cells["Column2"].FormattedValue.ToString();
            string chasi2 = dataGridView1.Rows[index2].Cells["Column2"].FormattedValue.ToString();
            // page1, page2, sungch1 and sungch2 are never filled from the grid, so they travel
            // through the merge and the saved strings as empty fields.
            string page1 = "";
            string page2 = "";

            // The wide tilde ∼ is turned into ~ so that the range merge below, which splits on ~,
            // sees a single separator.
            string pagebb1 = dataGridView1.Rows[index1].Cells["Column16"].FormattedValue.ToString().Replace("∼", "~");
            string pagebb2 = dataGridView1.Rows[index2].Cells["Column16"].FormattedValue.ToString().Replace("∼", "~");
            string junbi1 = dataGridView1.Rows[index1].Cells["Column7"].FormattedValue.ToString();
            string junbi2 = dataGridView1.Rows[index2].Cells["Column7"].FormattedValue.ToString();
            string bigo1 = dataGridView1.Rows[index1].Cells["Column3"].FormattedValue.ToString();
            string bigo2 = dataGridView1.Rows[index2].Cells["Column3"].FormattedValue.ToString();
            string area1 = dataGridView1.Rows[index1].Cells["Column9"].FormattedValue.ToString();
            string area2 = dataGridView1.Rows[index2].Cells["Column9"].FormattedValue.ToString();
            string jujae1 = dataGridView1.Rows[index1].Cells["Column55"].FormattedValue.ToString();
            string jujae2 = dataGridView1.Rows[index2].Cells["Column55"].FormattedValue.ToString();
            string sungch1 = "";
            string sungch2 = "";
            string iu = "";

            // Rows of different areas (Column9) are never merged. The popup is shown only when
            // showmessage is set, but false is returned either way.
            if (area1 != area2)
            {
                if (showmessage)
                {
                    show_popup_message("합칠 진도의 영역이 다르기 때문에 합칠 수가 없습니다.", kjuclass.Form1.image_selection.spark);
                }
                return false;
            }

            // Different units only need a confirmation. Yes continues, No or Cancel abort with
            // false, and any other dialog result falls through as if Yes had been chosen.
            if (nae1 != nae2)
            {
                kjuclass.Form1 form1 = new kjuclass.Form1(2, true, "합칠 진도의 단원이 다른데 두 진도를 합치겠습니까?", "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.left);
                form1.kju_margin_x = 20;
                form1.kju_image_view = true;
                form1.kju_image_size = new Size(40, 40);
                form1.kju_image = kjuclass.Form1.image_selection.question;
                form1.kju_Parent_location = this.Location;
                form1.kju_Parent_size = this.Size;
                form1.kju_X_move = -10;

                DialogResult poret = form1.ShowDialog();
                if (poret == DialogResult.Yes)
                {

                }
                else if (poret == DialogResult.No)
                {
                    return false;
                }
                else if (poret == DialogResult.Cancel)
                {
                    return false;
                }
                form1.Dispose();
            }

            // Both arrays share one field order: 0 unit, 1 page, 2 pagebb, 3 junbi, 4 bigo, 5
            // jujae, 6 sungch. The derivation steps below index into them by these positions.
            string[] nummp1 = new string[] { nae1, page1, pagebb1, junbi1, bigo1, jujae1, sungch1 };
            string[] nummp2 = new string[] { nae2, page2, pagebb2, junbi2, bigo2, jujae2, sungch2 };

            string dunwon_make = "";
            // dunwon_hap defaults to the shared area. The other results stay empty until a lookup
            // or the derivation fills them.
            string dunwon_hap = area1;
            string chasi_hap = "";
            string pagesun_hap = "";
            string pagebb_hap = "";
            string junbi_hap = "";
            string bigo_hap = "";
            string jujae_hap = "";
            string sp3_hap = "";
            string sungch_hap = "";

            // One ConStr1 connection serves the lookups, the save and the row updates. Every early
            // return after this point closes it first.
            OleDbConnection Conn = new OleDbConnection(ConStr1);
            Conn.Open();

            // Looks for a result already stored for this pair. "0" means none; otherwise it is a
            // レ-separated record read as dunwon_make, dunwon_hap, chasi_hap, pagesun_hap,
            // pagebb_hap, junbi_hap and bigo_hap, with jujae_hap and sungch_hap only when there
            // are at least nine fields.
            string rr = edjindo_cls.search_nae_multify_done(nae1, chasi1, area1, nae2, chasi2, area2, "창", ahakgi, true, ref iu, Conn);

            if (rr != "0")
            {
                string[] abcde = rr.Split('レ');
                dunwon_make = abcde[0];
                dunwon_hap = abcde[1];
                chasi_hap = abcde[2];
                pagesun_hap = abcde[3];
                pagebb_hap = abcde[4];
                junbi_hap = abcde[5];
                bigo_hap = abcde[6];
                if (abcde.Length >= 9)
                {
                    jujae_hap = abcde[7];
                    sungch_hap = abcde[8];
                }
            }

            // A recommendation, when found, overwrites everything the stored result gave. It does
            // not change rr, so whether the dialog and save_sj_cut run still depends only on the
            // stored lookup.
            string dbrec = edjindo_cls.search_db_recommand_cutting_nae_one(nae1, chasi1, area1, nae2, chasi2, area2, true, "창", ayear, 0, ref iu);

            if (dbrec != "0")
            {
                string[] abcde = dbrec.Split('レ');
                dunwon_make = abcde[0];
                dunwon_hap = abcde[1];
                chasi_hap = abcde[2];
                pagesun_hap = abcde[3];
                pagebb_hap = abcde[4];
                junbi_hap = abcde[5];
                bigo_hap = abcde[6];
                if (abcde.Length >= 9)
                {
                    jujae_hap = abcde[7];
                    sungch_hap = abcde[8];
                }
            }
            

            // Only when neither lookup produced a unit text are the merged values derived from the
            // two rows themselves.
            if (dunwon_make == "")
            {
                // make_one_naeyoung builds the combined text from the two chasi values. A return
                // of ロ means the pair cannot be merged, and the merge ends with false after
                // closing the connection.
                string cutnae = edjindo_cls.make_one_naeyoung(chasi1, chasi2, 80, "창", ayear, true, true);

                if (cutnae == "ロ")
                {
                    if (showmessage)
                    {
                        show_popup_message("연속된 차시와는 합칠 수가 없습니다. 연속된 차시끼리 합치기를 해 보세요.", kjuclass.Form1.image_selection.spark);
                    }
                    Conn.Close();
                    return false;
                }

                // When a row follows index2, its chasi is split by get_continue_nae_chasi into
                // base ロ number. If that base equals cutnae and the number is 3, the merged text
                // gets the suffix -1-.
                bool mok_check = false;
                if (dataGridView1.RowCount > index2 + 1)
                {
                    string afternae = dravalio.schoolmaster.smhamsu.Class1.get_continue_nae_chasi(dataGridView1.Rows[index2 + 1].Cells["Column2"].FormattedValue.ToString());

                    if (afternae != "0")
                    {
                        string[] zz = afternae.Split('ロ');
                        if (zz[0] == cutnae && zz[1] == "3")
                        {
                            mok_check = true;
                        }
                    }
                }

                dunwon_make = cutnae;
                if (mok_check)
                {
                    dunwon_make = cutnae + " -1-";
                }

                // chasi_hap takes the first row's unit, nae1, not a chasi value.
                chasi_hap = nummp1[0];

                // Different page values are joined from the start of the first range to the end of
                // the second. For example, 12~15 and 16~19 give p_0_r 12 and p_1_r 19, so 12~19. A
                // second value without ~, such as 16, gives 12~16.
                if (nummp1[1] == nummp2[1])
                {
                    pagesun_hap = nummp1[1];
                }
                else
                {
                    string p_0_r = nummp1[1].Split('~')[0].Trim();
                    string p_1_r = "";
                    string[] arrcu = nummp2[1].Split('~');
                    if (arrcu.Length > 1)
                    {
                        p_1_r = arrcu[arrcu.Length - 1].Trim();
                    }
                    else
                    {
                        // Without ~, the text after the last space, or the whole text when there
                        // is no space, is taken as the end page.
                        int index_space = arrcu[0].Trim().LastIndexOf(" ");
                        if (index_space > 0)
                        {
                            p_1_r = arrcu[0].Substring(index_space);
                        }
                        else
                        {
                            p_1_r = arrcu[0];
                        }
                    }
                    // int.Parse only checks that the end is a whole number. A non-number is
                    // cleared to empty, and then the first row's value is kept as it is.
                    try
                    {
                        int xxy = int.Parse(p_1_r);
                    }
                    catch
                    {
                        p_1_r = "";
                    }

                    // Equal ends mean the ranges already meet, so the first value is kept. An
                    // empty start with a valid end keeps the second value, and two empty ends give
                    // an empty result.
                    if (p_0_r != p_1_r)
                    {
                        if (p_0_r != "" && p_1_r != "")
                        {
                            pagesun_hap = p_0_r + "~" + p_1_r;
                        }
                        else if (p_0_r != "" && p_1_r == "")
                        {
                            pagesun_hap = nummp1[1];
                        }
                        else if (p_0_r == "" && p_1_r != "")
                        {
                            pagesun_hap = nummp2[1];
                        }
                        else
                        {
                            pagesun_hap = "";
                        }
                    }
                    else
                    {
                        pagesun_hap = nummp1[1];
                    }

                    // When exactly one of the two values contains 국활, the range result is replaced
                    // by both values joined with a comma, so that marker is not lost.
                    if (nummp1[1].Contains("국활"))
                    {
                        if (!nummp2[1].Contains("국활"))
                        {
                            pagesun_hap = nummp1[1] + ", " + nummp2[1];
                        }
                    }
                    else
                    {
                        if (nummp2[1].Contains("국활") && !nummp1[1].Contains("국활"))
                        {
                            pagesun_hap = nummp1[1] + ", " + nummp2[1];
                        }
                    }
                }

                // pagebb goes through the same range merge as the page field, without the 국활 rule.
                if (nummp1[2] == nummp2[2])
                {
                    pagebb_hap = nummp1[2];
                }
                else
                {
                    string p_0_r = nummp1[2].Split('~')[0].Trim();
                    string p_1_r = "";
                    string[] arrcu = nummp2[2].Split('~');
                    if (arrcu.Length > 1)
                    {
                        p_1_r = arrcu[arrcu.Length - 1].Trim();
                    }
                    else
                    {
                        int index_space = arrcu[0].Trim().LastIndexOf(" ");
                        if (index_space > 0)
                        {
                            p_1_r = arrcu[0].Substring(index_space);
                        }
                        else
                        {
                            p_1_r = arrcu[0];
                        }
                    }
                    try
                    {
                        int xxy = int.Parse(p_1_r);
                    }
                    catch
                    {
                        p_1_r = "";
                    }

                    if (p_0_r != p_1_r)
                    {
                        if (p_0_r != "" && p_1_r != "")
                        {
                            pagebb_hap = p_0_r + "~" + p_1_r;
                        }
                        else if (p_0_r != "" && p_1_r == "")
                        {
                            pagebb_hap = nummp1[2];
                        }
                        else if (p_0_r == "" && p_1_r != "")
                        {
                            pagebb_hap = nummp2[2];
                        }
                        else
                        {
                            pagebb_hap = "";
                        }
                    }
                    else
                    {
                        pagebb_hap = nummp1[2];
                    }
                }

                // Preparation lists are combined as the first list plus each comma-separated item
                // of the second that is not already in it.
                string junbi_1 = nummp1[3].Trim();
                string[] arr_junbi_2 = nummp2[3].Trim().Split(',');

                if (nummp1[3] == nummp2[3])
                {
                    junbi_hap = nummp1[3];
                }
                else
                {
                    // The try covers a first value shorter than two characters, where Substring
                    // would throw. A trailing 등 is dropped so that new items can follow the list.
                    try
                    {
                        if (junbi_1.Substring(junbi_1.Length - 2) == " 등")
                        {
                            junbi_1 = junbi_1.Substring(0, junbi_1.Length - 2);
                        }
                    }
                    catch { }

                    junbi_hap = junbi_1;

                    // Matching ignores spaces and uses Contains, so an item that appears anywhere
                    // inside the first text counts as present. For example, ruler, glue 등 and
                    // glue, tape give ruler, glue, tape.
                    junbi_1 = junbi_1.Replace(" ", "");

                    foreach (string rr_junbi in arr_junbi_2)
                    {
                        string k = rr_junbi.Trim().Replace(" ", "");
                        if (!junbi_1.Contains(k))
                        {
                            junbi_hap = junbi_hap + ", " + rr_junbi.Trim();
                        }
                    }
                    // Trim(',') drops the leading comma left when the first list was empty; for
                    // example, ", tape" becomes " tape".
                    junbi_hap = junbi_hap.Trim(',');
                }

                string i3 = "";
                // The ◆재구성 tags are stripped from both notes before comparing, so the merged note
                // does not carry them.
                string i4 = nummp1[4].Replace("◆재구성(감축)", "").Replace("◆재구성(감축), ", "").Replace("◆재구성(증배)", "").Replace("◆재구성(증배), ", "").Trim(',').Trim();
                string i5 = nummp2[4].Replace("◆재구성(감축)", "").Replace("◆재구성(감축), ", "").Replace("◆재구성(증배)", "").Replace("◆재구성(증배), ", "").Trim(',').Trim();

                // Equal notes are kept once, and an empty side yields the other one. Otherwise the
                // two notes are joined with a comma.
                if (i4 == i5)
                {
                    i3 = i4;
                }
                else
                {
                    if (i4 == "")
                    {
                        i3 = i5;
                    }
                    else if (i5 == "")
                    {
                        i3 = i4;
                    }
                    else
                    {
                        i3 = i4 + ", " + i5;
                    }
                }

                // sp3_hap is still empty at this point, so bigo_hap is the combined note with a
                // trailing comma removed.
                bigo_hap = sp3_hap + i3;
                bigo_hap = bigo_hap.Trim().TrimEnd(',');
                // Merging of jujae and sungch is delegated to edjindo_cls.
                jujae_hap = edjindo_cls.make_jujae_hap_nae(jujae1, jujae2);
                sungch_hap = edjindo_cls.make_sungch_hap_nae(sungch1, sungch2);

                // Derived values are cut to 200, 50, 15, 15, 150, 50 and 100 characters.
                // sungch_hap and values that came from the lookups are not cut.
                if (dunwon_make.Length > 200)
                {
                    dunwon_make = dunwon_make.Substring(0, 200);
                }
                if (chasi_hap.Length > 50)
                {
                    chasi_hap = chasi_hap.Substring(0, 50);
                }
                if (pagesun_hap.Length > 15)
                {
                    pagesun_hap = pagesun_hap.Substring(0, 15);
                }
                if (pagebb_hap.Length > 15)
                {
                    pagebb_hap = pagebb_hap.Substring(0, 15);
                }
                if (junbi_hap.Length > 150)
                {
                    junbi_hap = junbi_hap.Substring(0, 150);
                }
                if (bigo_hap.Length > 50)
                {
                    bigo_hap = bigo_hap.Substring(0, 50);
                }
                if (jujae_hap.Length > 100)
                {
                    jujae_hap = jujae_hap.Substring(0, 100);
                }
            }

            // Without a stored result, pop_makeone shows both originals next to the proposal. OK
            // takes the edited values and iu, and anything else aborts with false. With a stored
            // result, no dialog is shown.
            if (rr == "0")
            {
                dravalio.schoolmaster.edjindo2_form.pop_makeone mm = new dravalio.schoolmaster.edjindo2_form.pop_makeone();

                mm.Ee_changche = true;

                mm.Ee_nae1 = chasi1;
                mm.Ee_nae2 = chasi2;
                mm.Ee_nae = dunwon_make;
                mm.Ee_dan1 = nae1;
                mm.Ee_dan2 = nae2;
                mm.Ee_dan = chasi_hap;
                mm.Ee_page1 = page1;
                mm.Ee_page2 = page2;
                mm.Ee_page = pagesun_hap;
                mm.Ee_pagebb1 = pagebb1;
                mm.Ee_pagebb2 = pagebb2;
                mm.Ee_pagebb = pagebb_hap;
                mm.Ee_junbi1 = junbi1;
                mm.Ee_junbi2 = junbi2;
                mm.Ee_junbi = junbi_hap;
                mm.Ee_bigo1 = bigo1;
                mm.Ee_bigo2 = bigo2;
                mm.Ee_bigo = bigo_hap;
                mm.Ee_jujae1 = jujae1;
                mm.Ee_jujae2 = jujae2;
                mm.Ee_jujae = jujae_hap;
                mm.Ee_sungch1 = sungch1;
                mm.Ee_sungch2 = sungch2;
                mm.Ee_sungch = sungch_hap;
                mm.Ee_iuu = iu;

                if (mm.ShowDialog() == DialogResult.OK)
                {
                    dunwon_make = mm.Ee_nae;
                    chasi_hap = mm.Ee_dan;
                    pagesun_hap = mm.Ee_page;
                    pagebb_hap = mm.Ee_pagebb;
                    junbi_hap = mm.Ee_junbi;
                    bigo_hap = mm.Ee_bigo;
                    jujae_hap = mm.Ee_jujae;
                    sungch_hap = mm.Ee_sungch;
                    iu = mm.Ee_iuu;
                }
                else
                {
                    Conn.Close();
                    return false;
                }
            }

            this.Cursor = Cursors.AppStarting;

            // Only a new result is saved through save_sj_cut. p1 is the merged record and p2 and
            // p3 are the two originals, each seven レ-separated fields in the same order as the
            // nummp arrays.
            if (rr == "0")
            {
                string p1 = chasi_hap + "レ" + pagesun_hap + "レ" + pagebb_hap + "レ" + junbi_hap + "レ" + bigo_hap + "レ" + jujae_hap + "レ" + sungch_hap;
                string p2 = nae1 + "レ" + page1 + "レ" + pagebb1 + "レ" + junbi1 + "レ" + bigo1 + "レ" + jujae1 + "レ" + sungch1;
                string p3 = nae2 + "レ" + page2 + "レ" + pagebb2 + "レ" + junbi2 + "レ" + bigo2 + "レ" + jujae2 + "レ" + sungch2;
                edjindo_cls.save_sj_cut(chasi_hap, dunwon_make, p1, dunwon_hap, nae1, chasi1, p2, area1, nae2, chasi2, p3, area2, index1, "창", ahakgi, iu, Conn);
            }

            int count = dataGridView1.Rows.Count;
            // The scroll position is remembered so it can be restored after re_load_data.
            int scro1 = dataGridView1.FirstDisplayedScrollingRowIndex;
            string cmpst_re = dataGridView1.Rows[rer].Cells[0].FormattedValue.ToString();
            string cmpst_re_2 = dataGridView1.Rows[rerr].Cells[0].FormattedValue.ToString();

            int count2 = dataGridView1.Rows.Count;
            // Column_sno2 is the row key. Unless both rows have one, nothing is written and false
            // is returned.
            string sno2x1 = dataGridView1.Rows[index1].Cells["Column_sno2"].FormattedValue.ToString();
            string sno2x2 = dataGridView1.Rows[index2].Cells["Column_sno2"].FormattedValue.ToString();

            if (sno2x1 == "" || sno2x2 == "")
            {
                Conn.Close();
                return false;
            }

            // OleDb binds ? placeholders by position, so the AddWithValue calls must stay in the
            // order of the SET list; their names are ignored. The first row takes the merged unit
            // text, junbi, bigo, jujae and sungch, and the second row is then deleted.
            OleDbCommand mycom3 = new OleDbCommand("update 창 set ssub = ?, sjun = ?, stjun = ?, sp_t = ?, sp3 = ? where sno2 = " + sno2x1, Conn);
            mycom3.Parameters.AddWithValue("@ssub", dunwon_make);
            mycom3.Parameters.AddWithValue("@sjun", junbi_hap);
            mycom3.Parameters.AddWithValue("@stjun", bigo_hap);
            mycom3.Parameters.AddWithValue("@sp_t", jujae_hap);
            mycom3.Parameters.AddWithValue("@sp3", sungch_hap);
            mycom3.ExecuteNonQuery();

            OleDbCommand mycom45de = new OleDbCommand("delete from 창 where sno2 = " + sno2x2, Conn);
            mycom45de.ExecuteNonQuery();

            // set_jucha_jindo_new_subj takes both the new ConStr connection and the still-open
            // ConStr1 connection, so Conn must stay open until re_load_data.
            OleDbConnection Conn2 = new OleDbConnection(ConStr);
            Conn2.Open();

            dravalio.schoolmaster.apply_alldata.Form1 appaa = new dravalio.schoolmaster.apply_alldata.Form1("1");
            appaa.set_jucha_jindo_new_subj(get_hakgi(), "창", Conn2, Conn);
            appaa.Dispose();

            Conn2.Close();

            dravalio.schoolmaster.apply_alldata.Form1 appaa2 = new dravalio.schoolmaster.apply_alldata.Form1("1");
            // set_conchasi_fix is given chasi_hap, which holds the first row's unit.
            appaa2.set_conchasi_fix("창", chasi_hap, get_hakgi(), Conn);
            appaa2.Dispose();

            // re_load_data refills the grid from Conn. Only after that is Conn closed and the
            // labels and counts refreshed.
            re_load_data(Conn);
            Conn.Close();

            set_toolstrip_label();
            set_haldongsisu();
            // The whole row at index1 is selected. The try covers an index1 that no longer exists
            // in the reloaded grid after the delete.
            dataGridView1.Rows[0].Cells[0].Selected = false;
            try
            {
                for (int re = 0; re < dataGridView1.ColumnCount; re++)
                {
                    dataGridView1.Rows[index1].Cells[re].Selected = true;
                }
            }
            catch
            {
            }

            try
            {
                // Restoring the scroll throws when the old index is gone from the reloaded grid;
                // the error is ignored.
                dataGridView1.FirstDisplayedScrollingRowIndex = scro1;
            }
            catch
            {
            }

            set_dell_rowbutton();

            data_changed = true;
            data_changed_timesave = true;
            this.Cursor = Cursors.Default;
            return true;
        }

        /// <summary>
        /// Splits the grid row at index1 in two. The first half stays in the original row and the
        /// second half is inserted right after it. Returns false when the user cancels or the row
        /// or its key is missing.
        /// </summary>
        private bool twomake_selected_jindo(string subjj, int index1, bool showmessage, string ahakgi)
        {
            dravalio.schoolmaster.edjindo2_form.edjindo edjindo_cls = new dravalio.schoolmaster.edjindo2_form.edjindo(1, this.Location, this.Size);

            string nae1 = dataGridView1.Rows[index1].Cells["Column1"].FormattedValue.ToString();
            string chasi1 = dataGridView1.Rows[index1].Cells["Column2"].FormattedValue.ToString();
            string area1 = dataGridView1.Rows[index1].Cells["Column9"].FormattedValue.ToString();
            string junbi1 = dataGridView1.Rows[index1].Cells["Column7"].FormattedValue.ToString();
            string bigo1 = dataGridView1.Rows[index1].Cells["Column3"].FormattedValue.ToString();
            string jujae1 = dataGridView1.Rows[index1].Cells["Column55"].FormattedValue.ToString();
            // ayoung is copied unchanged into the newly inserted row.
            string ayoung1 = dataGridView1.Rows[index1].Cells["Column_ayoung"].FormattedValue.ToString();
            string sungch1 = "";
            string page = "";

            string pagebb1 = dataGridView1.Rows[index1].Cells["Column16"].FormattedValue.ToString().Replace("∼", "~");

            string iu = "";

            OleDbConnection Conn = new OleDbConnection(ConStr1);
            Conn.Open();

            // The first half (nae1_2, dun1, page1, pagebb2, junbi2, bigo2, jujae2, sungch2, gs1)
            // and the second half (nae2, dun2, page2, pagebb2_2, junbi2_2, bigo2_2, jujae2_2,
            // sungch2_2, gs2) start from the original row's unit and area.
            string dun1 = nae1;
            string nae1_2 = "";
            string nae2 = "";
            string page1 = "";
            string page2 = "";
            string junbi2 = "";
            string junbi2_2 = "";
            string pagebb2 = "";
            string pagebb2_2 = "";
            string bigo2 = "";
            string bigo2_2 = "";
            string jujae2 = jujae1;
            string jujae2_2 = "";
            string sungch2 = "";
            string sungch2_2 = "";
            string gs1 = area1;
            string gs2 = area1;
            string dun2 = nae1;

            // A stored split is two レ-separated records joined by ヲ. Each record holds new name,
            // area, unit, page, pagebb, junbi and bigo, plus jujae and sungch only when it has at
            // least nine fields.
            string rr = edjindo_cls.search_dbnae_done_reduced(nae1, chasi1, area1, "창", ahakgi, true, ref iu, Conn);

            if (rr != "0")
            {
                string[] abcd = rr.Split('ヲ');

                string[] ab = abcd[0].Split('レ');
                string[] cd = abcd[1].Split('レ');

                dun1 = ab[2];
                nae1_2 = ab[0];
                page1 = ab[3];
                pagebb2 = ab[4];
                junbi2 = ab[5];
                bigo2 = ab[6];
                gs1 = ab[1];
                if (ab.Length >= 9)
                {
                    jujae2 = ab[7];
                    sungch2 = ab[8];
                }

                dun2 = cd[2];
                nae2 = cd[0];
                page2 = cd[3];
                pagebb2_2 = cd[4];
                junbi2_2 = cd[5];
                bigo2_2 = cd[6];
                gs2 = cd[1];
                if (cd.Length >= 9)
                {
                    jujae2_2 = cd[7];
                    sungch2_2 = cd[8];
                }

            }

            // A recommendation uses the same layout and overwrites the stored values. rr alone
            // still decides whether the dialog and save_sj_double run.
            string dbrec = edjindo_cls.search_db_recommand_double_nae_one(nae1, chasi1, area1, true, "창", ayear, ref iu);

            if (dbrec != "0")
            {
                string[] abcde = dbrec.Split('ヲ');
                string[] hh = abcde[0].Split('レ');
                string[] hr = abcde[1].Split('レ');
                dun1 = hh[2];
                nae1_2 = hh[0];
                page1 = hh[3];
                pagebb2 = hh[4];
                junbi2 = hh[5];
                bigo2 = hh[6];
                gs1 = hh[1];
                if (hh.Length >= 9)
                {
                    jujae2 = hh[7];
                    sungch2 = hh[8];
                }

                dun2 = hr[2];
                nae2 = hr[0];
                page2 = hr[3];
                pagebb2_2 = hr[4];
                junbi2_2 = hr[5];
                bigo2_2 = hr[6];
                gs2 = hr[1];
                if (hr.Length >= 9)
                {
                    jujae2_2 = hr[7];
                    sungch2_2 = hr[8];
                }
            }

            // With no lookup result, the names are numbered from chasi1. If get_continue_nae_chasi
            // returns 0, they become chasi1 -1- and chasi1 -2-. Otherwise it yields base ロ n,
            // giving base -n- and base -(n+1)-; for example, base with 2 becomes base -2- and base
            // -3-. int.Parse throws if the part after ロ is not a whole number.
            if (nae1_2 == "")
            {
                string np_zang1 = dravalio.schoolmaster.smhamsu.Class1.get_continue_nae_chasi(chasi1);

                if (np_zang1 == "0")
                {
                    nae1_2 = chasi1 + " -1-";
                    nae2 = chasi1 + " -2-";
                }
                else
                {
                    string[] znp_len = np_zang1.Split('ロ');
                    string np_base = znp_len[0];
                    int np_r2 = int.Parse(znp_len[1]);
                    int np_r3 = np_r2 + 1;

                    nae1_2 = np_base + " -" + np_r2.ToString() + "-";
                    nae2 = np_base + " -" + np_r3.ToString() + "-";
                }

                // Both halves get the original unit, area, junbi, jujae and sungch. The note bigo
                // stays with the first half, and the second half starts with none.
                dun1 = dun2 = nae1;
                gs1 = gs2 = area1;
                junbi2 = junbi2_2 = junbi1;
                bigo2 = bigo1;
                bigo2_2 = "";
                jujae2 = jujae2_2 = jujae1;
                sungch2 = sungch2_2 = sungch1;
            }

            // Without a stored split, pop_makeone in split mode shows the original in the single
            // fields and the two halves in the 1 and 2 fields. Anything but OK aborts with false.
            if (rr == "0")
            {
                dravalio.schoolmaster.edjindo2_form.pop_makeone mm = new dravalio.schoolmaster.edjindo2_form.pop_makeone();
                dravalio.schoolmaster.edjindo2_form.edjindo edjindo_cls2 = new dravalio.schoolmaster.edjindo2_form.edjindo(1);

                mm.Ee_changche = true;
                mm.Ee_twomake = true;

                mm.Ee_nae1 = nae1_2;
                mm.Ee_nae2 = nae2;
                mm.Ee_nae = chasi1;
                mm.Ee_dan1 = dun1;
                mm.Ee_dan2 = dun2;
                mm.Ee_dan = nae1;
                mm.Ee_page1 = page1;
                mm.Ee_page2 = page2;
                mm.Ee_page = page;
                mm.Ee_pagebb1 = pagebb2;
                mm.Ee_pagebb2 = pagebb2_2;
                mm.Ee_pagebb = pagebb1;
                mm.Ee_junbi1 = junbi2;
                mm.Ee_junbi2 = junbi2_2;
                mm.Ee_junbi = junbi1;
                mm.Ee_bigo1 = bigo2;
                mm.Ee_bigo2 = bigo2_2;
                mm.Ee_bigo = bigo1;
                mm.Ee_jujae1 = jujae2;
                mm.Ee_jujae2 = jujae2_2;
                mm.Ee_jujae = jujae1;
                mm.Ee_sungch1 = sungch2;
                mm.Ee_sungch2 = sungch2_2;
                mm.Ee_sungch = sungch1;
                mm.Ee_iuu = iu;

                if (mm.ShowDialog() == DialogResult.OK)
                {
                    // conv_yunchasi_arrange reworks the two edited names into the pair that is
                    // then stored.
                    string[] bbb = edjindo_cls2.conv_yunchasi_arrange(mm.Ee_nae1, mm.Ee_nae2);
                    nae1_2 = bbb[0];
                    nae2 = bbb[1];
                    nae1_2 = bbb[0];
                    nae2 = bbb[1];
                    dun1 = mm.Ee_dan1;
                    dun2 = mm.Ee_dan2;
                    page1 = mm.Ee_page1;
                    page2 = mm.Ee_page2;
                    pagebb2 = mm.Ee_pagebb1;
                    pagebb2_2 = mm.Ee_pagebb2;
                    junbi2 = mm.Ee_junbi1;
                    junbi2_2 = mm.Ee_junbi2;
                    bigo2 = mm.Ee_bigo1;
                    bigo2_2 = mm.Ee_bigo2;
                    jujae2 = mm.Ee_jujae1;
                    jujae2_2 = mm.Ee_jujae2;
                    sungch2 = mm.Ee_sungch1;
                    sungch2_2 = mm.Ee_sungch2;
                    iu = mm.Ee_iuu;
                }
                else
                {
                    Conn.Close();
                    return false;
                }
            }

            this.Cursor = Cursors.AppStarting;

            if (rr == "0")
            {
                // save_sj_double receives the position from get_hangsa_fix_sno minus one, the
                // original as p1 and the two halves as p2 and p3, each seven レ-separated fields.
                int index = get_hangsa_fix_sno(index1) - 1;
                string p1 = nae1 + "レ" + page + "レ" + pagebb1 + "レ" + junbi1 + "レ" + bigo1 + "レ" + jujae1 + "レ" + sungch1;
                string p2 = dun1 + "レ" + page1 + "レ" + pagebb2 + "レ" + junbi2 + "レ" + bigo2 + "レ" + jujae2 + "レ" + sungch2;
                string p3 = dun2 + "レ" + page2 + "レ" + pagebb2_2 + "レ" + junbi2_2 + "レ" + bigo2_2 + "レ" + jujae2_2 + "レ" + sungch2_2;
                edjindo_cls.save_sj_double(nae1, chasi1, p1, area1, dun1, nae1_2, p2, gs1, dun2, nae2, p3, gs2, index, "창", ahakgi, iu, Conn);
            }

            int count = dataGridView1.Rows.Count;
            int scro1 = dataGridView1.FirstDisplayedScrollingRowIndex;
            string cmpst_re = dataGridView1.Rows[rer].Cells[0].FormattedValue.ToString();
            string cmpst_re_2 = dataGridView1.Rows[rerr].Cells[0].FormattedValue.ToString();

            int count2 = dataGridView1.Rows.Count;
            // The original row is found by its sno2 key, and its sno order number is read from the
            // table. A missing key or missing row returns false.
            string sno2 = dataGridView1.Rows[index1].Cells["Column_sno2"].FormattedValue.ToString();
            string sno = "";

            if (sno2 == "")
            {
                Conn.Close();
                this.Cursor = Cursors.Default;
                return false;
            }

            OleDbCommand mycom1 = new OleDbCommand("Select sno From 창 Where sno2 =" + sno2, Conn);
            OleDbDataReader Reader = mycom1.ExecuteReader();
            while (Reader.Read())
            {
                sno = Reader[0].ToString();

                break;
            }
            Reader.Close();

            if (sno == "")
            {
                Conn.Close();
                return false;
            }

            // The original row becomes the first half. The placeholders are positional, so the
            // parameter order must follow the SET list.
            OleDbCommand mycom3 = new OleDbCommand("update 창 set ssub = ?, sgs = ?, sjun = ?, stjun = ?, sp_t = ?, sp3 = ? where sno2 = " + sno2, Conn);
            mycom3.Parameters.AddWithValue("@ssub", nae1_2);
            mycom3.Parameters.AddWithValue("@sgs", gs1);
            mycom3.Parameters.AddWithValue("@sjun", junbi2);
            mycom3.Parameters.AddWithValue("@stjun", bigo2);
            mycom3.Parameters.AddWithValue("@sp_t", jujae2);
            mycom3.Parameters.AddWithValue("@sp3", sungch2);
            mycom3.ExecuteNonQuery();

            // The new row must sit right after the original, so sno is moved into three bands:
            // rows up to the original get 5000 onward, the new row is inserted at 7000, and later
            // rows get 8000 onward. For example, sno 1, 2, 3 split at 2 become 5000, 5001, new
            // 7000, 8000. The bands stay in order only while fewer than 2000 rows lead up to the
            // original and every sno starts below 5000.
            int htm = 5000;
            OleDbCommand mycom4 = new OleDbCommand("Select sno2 From 창 Where sno <= " + sno + " order by sno", Conn);
            Reader = mycom4.ExecuteReader();
            while (Reader.Read())
            {
                OleDbCommand mycom45 = new OleDbCommand("update 창 set sno = " + htm.ToString() + " where sno2 = " + Reader[0].ToString(), Conn);
                mycom45.ExecuteNonQuery();
                htm++;
            }
            Reader.Close();

            htm = 8000;
            // The sno < 5000 bound skips the rows just moved to 5000 and above.
            OleDbCommand mycom5 = new OleDbCommand("Select sno2 From 창 Where sno > " + sno + " and sno < 5000 order by sno", Conn);
            Reader = mycom5.ExecuteReader();
            while (Reader.Read())
            {
                OleDbCommand mycom45 = new OleDbCommand("update 창 set sno = " + htm.ToString() + " where sno2 = " + Reader[0].ToString(), Conn);
                mycom45.ExecuteNonQuery();
                htm++;
            }
            Reader.Close();

            // The second-half row gets the fixed sno 7000, between the two bands, along with its
            // own sdan, name, area, junbi, bigo, ayoung, jujae and sungch.
            OleDbCommand mycom6 = new OleDbCommand("insert into 창 (sno, sdan, ssub, sgs, sjun, stjun, ayoung, sp_t, sp3) values( 7000, ?, ?, ?, ?, ?, ?, ?, ?)", Conn);
            mycom6.Parameters.AddWithValue("@sdan", dun2);
            mycom6.Parameters.AddWithValue("@ssub", nae2);
            mycom6.Parameters.AddWithValue("@sgs", gs2);
            mycom6.Parameters.AddWithValue("@sjun", junbi2_2);
            mycom6.Parameters.AddWithValue("@stjun", bigo2_2);
            mycom6.Parameters.AddWithValue("@ayoung", ayoung1);
            mycom6.Parameters.AddWithValue("@sp_t", jujae2_2);
            mycom6.Parameters.AddWithValue("@sp3", sungch2_2);
            mycom6.ExecuteNonQuery();


            OleDbConnection Conn2 = new OleDbConnection(ConStr);
            Conn2.Open();

            dravalio.schoolmaster.apply_alldata.Form1 appaa = new dravalio.schoolmaster.apply_alldata.Form1("1");
            appaa.set_jucha_jindo_new_subj(get_hakgi(), "창", Conn2, Conn);
            appaa.Dispose();

            Conn2.Close();

            dravalio.schoolmaster.apply_alldata.Form1 appaa2 = new dravalio.schoolmaster.apply_alldata.Form1("1");
            // set_conchasi_fix is given nae1, the original row's unit.
            appaa2.set_conchasi_fix("창", nae1, get_hakgi(), Conn);
            appaa2.Dispose();

            re_load_data(Conn);
            Conn.Close();

            set_toolstrip_label();
            set_haldongsisu();
            dataGridView1.Rows[0].Cells[0].Selected = false;
            try
            {
                for (int re = 0; re < dataGridView1.ColumnCount; re++)
                {
                    dataGridView1.Rows[index1].Cells[re].Selected = true;
                }
            }
            catch
            {
            }

            set_dell_rowbutton();


            data_changed = true;
            data_changed_timesave = true;
            this.Cursor = Cursors.Default;
            return true;
        }


        /// <summary>
        /// Toggles the example panel, using the button text as the current state. Stores the choice
        /// as chang_ex 1 or 0 in section setm of smm.ini; load_data2 runs only when the panel is
        /// shown.
        /// </summary>
        private void button_ex_Click(object sender, EventArgs e)
        {
            if (button_ex.Text == "예시자료보기")
            {
                button_ex.Text = "예시자료감추기";
                comboBox1.Visible = comboBox_ex.Visible = true;
                textBox_search.Visible = button_search.Visible = true;
                splitContainer1.Panel2Collapsed = false;
                inicls.IniControl.setIni(".\\smm.ini", "setm", "chang_ex", "1");
                load_data2();
            }
            else
            {
                button_ex.Text = "예시자료보기";
                comboBox1.Visible = comboBox_ex.Visible = false;
                textBox_search.Visible = button_search.Visible = false;
                splitContainer1.Panel2Collapsed = true;
                inicls.IniControl.setIni(".\\smm.ini", "setm", "chang_ex", "0");
            }
        }

        /// <summary>
        /// When stok is set and comboBox2 shows 전체, hovering commits a pending edit if the first
        /// selected cell is in column 1, so its value reaches the grid's data.
        /// </summary>
        private void dataGridView1_MouseHover(object sender, EventArgs e)
        {
            if (stok == true)
            {
                if (comboBox2.Text == "전체")
                {
                    int cellrow = 0;
                    try
                    {
                        // With no selected cell this throws, the error is ignored and cellrow
                        // stays 0, so nothing is committed.
                        cellrow = dataGridView1.SelectedCells[0].ColumnIndex;
                    }
                    catch { }

                    if (cellrow == 1)
                    {
                        dataGridView1.CommitEdit(DataGridViewDataErrorContexts.CurrentCellChange);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when ayear is 0. Otherwise it opens its own ConStr1 connection for the
        /// overload below and closes it afterwards.
        /// </summary>
        private void save_jujae_index(string sub)
        {
            if (ayear == "0")
            {
                return;
            }

            OleDbConnection Conn2 = new OleDbConnection(ConStr1);
            Conn2.Open();

            save_jujae_index(sub, Conn2);

            Conn2.Close();
        }

        /// <summary>
        /// Records each row of table sub that has a non-null sp_i, in sno order: its zero-based
        /// position (sno minus one) goes into jujae_idx and its sp_i text into jujae_spi.
        /// set_jujae_sunse_fix later uses these lists to put those rows back. GetInt32 requires sno
        /// to be stored as a 32-bit integer.
        /// </summary>
        private void save_jujae_index(string sub, OleDbConnection Connsj)
        {
            if (ayear == "0")
            {
                return;
            }

            // Both lists are cleared first, so they hold only this read.
            jujae_idx.Clear();
            jujae_spi.Clear();

            OleDbCommand mycom2 = new OleDbCommand("Select sno, sp_i From  " + sub + " Where sp_i is not null order by sno", Connsj);
            OleDbDataReader Reader = mycom2.ExecuteReader();
            while (Reader.Read())
            {
                jujae_idx.Add(Reader.GetInt32(0) - 1);
                jujae_spi.Add(Reader[1].ToString());

            }
            Reader.Close();
        }

        /// <summary>
        /// Skips the work when ayear is 0 or nothing was saved. Otherwise it runs the overload
        /// below on its own ConStr1 connection.
        /// </summary>
        private void set_jujae_sunse_fix(string sub)
        {
            if (ayear == "0")
            {
                return;
            }

            if (jujae_idx.Count == 0)
            {
                return;
            }

            OleDbConnection Conn2 = new OleDbConnection(ConStr1);
            Conn2.Open();

            set_jujae_sunse_fix(sub, Conn2);

            Conn2.Close();
        }

        /// <summary>
        /// Moves the rows that have sp_i back to the positions saved by save_jujae_index, then
        /// numbers all rows 1, 2, 3 in that order.
        /// </summary>
        private void set_jujae_sunse_fix(string sub, OleDbConnection Connsj)
        {
            if (ayear == "0")
            {
                return;
            }

            if (jujae_idx.Count == 0)
            {
                return;
            }

            // sno and sno_s are parallel lists of the keyed rows' sno and sp_i. snox holds, in
            // order, the sno of every row without sp_i.
            List<string> sno = new List<string>();
            List<string> sno_s = new List<string>();

            OleDbCommand mycom2 = new OleDbCommand("Select sno, sp_i From  " + sub + " Where sp_i is not null order by sno", Connsj);
            OleDbDataReader Reader = mycom2.ExecuteReader();
            while (Reader.Read())
            {
                sno.Add(Reader[0].ToString());
                sno_s.Add(Reader[1].ToString());
            }
            Reader.Close();

            List<string> snox = new List<string>();

            OleDbCommand mycom3 = new OleDbCommand("Select sno From  " + sub + " Where sp_i is null order by sno", Connsj);
            Reader = mycom3.ExecuteReader();
            while (Reader.Read())
            {
                snox.Add(Reader[0].ToString());
            }
            Reader.Close();

            try
            {

                // Saved positions are ascending, so inserting in this order lands each keyed row
                // at its saved index when every saved sp_i still exists. A missing sp_i is
                // skipped, and a duplicated sp_i maps to the first row that has it. For example,
                // plain rows 1 and 2 plus keyed row 3 saved at index 1 give snox 1, 3, 2.
                for (int re = 0; re < jujae_idx.Count; re++)
                {
                    if (sno_s.Contains(jujae_spi[re]))
                    {
                        snox.Insert(jujae_idx[re], sno[sno_s.IndexOf(jujae_spi[re])]);
                    }
                }

                // Renumbering goes through a 5000 band first so that no update sets a sno another
                // row still holds, which would make a later "where sno =" hit two rows. The second
                // pass numbers all rows from 1 in sno order, so 1, 3, 2 become 5000, 5001, 5002
                // and then 1, 2, 3. Keyed rows missing from the saved list stay out of snox and
                // keep their sno, so with a sno below 5000 they sort ahead of the moved rows.
                int snumber = 5000;
                for (int re = 0; re < snox.Count; re++)
                {
                    OleDbCommand mycom4 = new OleDbCommand("update " + sub + " set sno = " + snumber.ToString() + " where sno = " + snox[re], Connsj);
                    mycom4.ExecuteNonQuery();
                    snumber++;
                }

                snumber = 1;
                OleDbCommand mycom5 = new OleDbCommand("Select sno From  " + sub + " order by sno", Connsj);
                Reader = mycom5.ExecuteReader();
                while (Reader.Read())
                {
                    OleDbCommand mycom4 = new OleDbCommand("update " + sub + " set sno = " + snumber.ToString() + " where sno = " + Reader[0].ToString(), Connsj);
                    mycom4.ExecuteNonQuery();
                    snumber++;
                }
                Reader.Close();
            }
            catch
            {
                // If any step fails, for example an Insert index beyond the length of snox, the
                // rows are simply numbered from 1 in their current sno order.
                int snumber = 1;
                OleDbCommand mycom5 = new OleDbCommand("Select sno From  " + sub + " order by sno", Connsj);
                Reader = mycom5.ExecuteReader();
                while (Reader.Read())
                {
                    OleDbCommand mycom4 = new OleDbCommand("update " + sub + " set sno = " + snumber.ToString() + " where sno = " + Reader[0].ToString(), Connsj);
                    mycom4.ExecuteNonQuery();
                    snumber++;
                }
                Reader.Close();
            }
        }

        /// <summary>
        /// Fills jujae_idx2 and jujae_spi2 the same way save_jujae_index fills its lists. The sub
        /// argument is replaced by 창, so this always reads table 창.
        /// </summary>
        private void save_jujae_index2(string sub, OleDbConnection Connsj)
        {
            if (ayear == "0")
            {
                return;
            }

            sub = "창";
            jujae_idx2.Clear();
            jujae_spi2.Clear();

            OleDbCommand mycom2 = new OleDbCommand("Select sno, sp_i From  " + sub + " Where sp_i is not null order by sno", Connsj);
            OleDbDataReader Reader = mycom2.ExecuteReader();
            while (Reader.Read())
            {
                jujae_idx2.Add(Reader.GetInt32(0) - 1);
                jujae_spi2.Add(Reader[1].ToString());
            }
            Reader.Close();
        }
    }
}
