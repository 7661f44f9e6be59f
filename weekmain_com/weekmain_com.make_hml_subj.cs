/*
 * Builds an HML document for the week shown in the control and opens it. make_hml3 works in
 * stages. It collects the WeekTables2 rows grouped by Label1_text, the matching huhangsa rows for
 * the week, and the optional panel4, gajung and weeksisu_comcs2 sections. It measures how many
 * wrapped lines each needs and shares the leftover page height among the rows. It then fills
 * template fragments from .\prt_db\weektable3 into one StringBuilder, writes it under .\hwp and
 * starts it. make_hml1_new and make_hml2_new save the same pending data, then hand generation to
 * sm_hml_maker. The helpers below keep state that other methods read, such as gijun, changche_idx,
 * changche_young_gijunsisu, hakja_a/hakja_b and yynn.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Data.OleDb;

namespace weekmain_com
{
    public sealed partial class weekmain_com : System.Windows.Forms.UserControl
    {
        private void make_hml3()
        {
            // Setting SelectedIndex to a different value raises SelectedIndexChanged, so moving
            // from tab 0 to 1 and back runs that handling twice while the first tab stays
            // selected.
            if (tabControl1.SelectedIndex == 0) { tabControl1.SelectedIndex = 1; tabControl1.SelectedIndex = 0; }
            bool xx = false;
            if (this.checkBox10.Checked) { xx = true; }

            // Pending control data is saved before anything is read for the document.
            save_junbimul_gajungtongsin(false);
            dravalio.schoolmaster.g_siilsu_get.Form1 dd = new dravalio.schoolmaster.g_siilsu_get.Form1(1);
            int scounter = 0;
            // substring collects each distinct non-empty Label1_text once, in first-seen order;
            // each entry becomes one row group.
            List<string> substring = new List<string>(15);
            for (int x = 0; x < WeekTables2.Length; x++)
            {
                if ( !substring.Contains(WeekTables2[x].Label1_text) && WeekTables2[x].Label1_text != "" && WeekTables2[x].Label1_text != null )
                {
                    substring.Add(WeekTables2[x].Label1_text);
                }
            }
            bool cmtyesno = false;
            scounter = substring.Count;
            // With no labelled rows, a single group holding a blank entry is made, so the layout
            // and template code below always has at least one group and one row.
            if ( scounter == 0 ) { cmtyesno = true; scounter = 1; substring.Add(" "); }
            // Each listed name that is present is moved to the front in turn, so the last one
            // moved ends up first. Example: [수학, X, 국어] becomes [수학, X, 국어] after 수학, then [국어,
            // 수학, X] after 국어. Unlisted names keep their relative order after the listed ones.
            string[] abc1 = { "통합", "영어", "미술", "음악", "체육", "실과", "과학", "수학", "도덕", "사회", "국어" };
            for (int x = 0; x < abc1.Length; x++)
            {
                for (int y = 0; y < substring.Count; y++)
                {
                    if (substring[y] == abc1[x])
                    {
                        substring.RemoveAt(y);
                        substring.Insert(0, abc1[x]);
                        break;
                    }
                }
            }

            // sub1, main1, comment1, qna1 and lines are parallel lists per group. Entry y of each
            // list describes the same WeekTables2 row.
            List<int> so_counters = new List<int>();
            List<string>[] sub1 = new List<string>[scounter];
            List<string>[] main1 = new List<string>[scounter];
            List<string>[] comment1 = new List<string>[scounter];
            List<string>[] qna1 = new List<string>[scounter];
            List<int>[] lines = new List<int>[scounter];

            string hstr = "";

            int h1, h2, h3, h4;
            // h1 is the per-line height for subject and panel4 rows, h2 the per-line height for
            // the huhangsa and gajung rows, h3 the minimum for those sections, and h4 the fixed
            // height added for the weeksisu section.
            h1 = 800; h2 = 960; h3 = 2082; h4 = 4622;
            // max_partlines accumulates the height the measured content needs; it is later
            // subtracted from the page total.
            int max_partlines = 0;
            int ganlines = 0;
            int banlines = 0;
            int hh2 = 0;
            int all_rowcount = 0;

            OleDbConnection Conn22 = new OleDbConnection(ConStr3);
            Conn22.Open();
            // Fetches the week's huhangsa rows with the listed huha codes in huno order. Only rows
            // whose huyear contains ayear are kept.
            OleDbCommand oCmd2 = new OleDbCommand("Select shmd, nayoung, yuil, huyear, huha, huchasi From huhangsa Where huweek = '" + weeknum.ToString() + "' and huha in ('4', '6', '3', '0', '50', '31') order by huno", Conn22);
            OleDbDataReader oRd2 = oCmd2.ExecuteReader();
            string nn22;
            while (oRd2.Read())
            {
                nn22 = oRd2[3].ToString();
                if (nn22.Contains(ayear))
                {
                    // Code "4" entries also show the huchasi value with 교시, code "6" entries use
                    // the same ◈ mark without it, and every other code gets ◉. Each entry ends
                    // with ", ".
                    if (oRd2[4].ToString() == "4")
                    { hstr = hstr + "◈" + oRd2[0].ToString() + "(" + oRd2[2].ToString() + ") " + oRd2[1].ToString() + "(" + oRd2[5].ToString() + "교시), "; }
                    else if (oRd2[4].ToString() == "6")
                    { hstr = hstr + "◈" + oRd2[0].ToString() + "(" + oRd2[2].ToString() + ") " + oRd2[1].ToString() + ", "; }
                    else
                    { hstr = hstr + "◉" + oRd2[0].ToString() + "(" + oRd2[2].ToString() + ") " + oRd2[1].ToString() + ", "; }
                }
            }
            oRd2.Close();
            Conn22.Close(); 
            // Trim removes the final space and TrimEnd then drops the trailing comma.
            if (hstr != "")
            { hstr = hstr.Trim().TrimEnd(','); }

            System.Drawing.Font fonty = new System.Drawing.Font("굴림", 8);
            // rl is the box width passed to get_boxlines for the main text; it is reassigned to
            // 122 when the panel4 texts are measured.
            float rl = 390;

            for (int tt = 0; tt < scounter; tt++)
            {
                sub1[tt] = new List<string>(60);
                main1[tt] = new List<string>(60);
                comment1[tt] = new List<string>(60);
                qna1[tt] = new List<string>(60);
                lines[tt] = new List<int>(60);
            }

            // In the blank-group case nothing is measured, so lines[0] stays empty; the row loop
            // below relies on its catch to fall back to one line.
            if (cmtyesno)
            {
                sub1[0].Add(" ");
                main1[0].Add(" ");
                comment1[0].Add(" ");
                qna1[0].Add(" ");
                so_counters.Add(1);
            }
            else
            {
                for (int x = 0; x < WeekTables2.Length; x++)
                {
                    if (WeekTables2[x].Label1_text != "" && WeekTables2[x].Label1_text != null)
                    {
                        // The index into substring is the group index, which is valid because
                        // substring was built from the same non-empty labels. The reordering only
                        // moved entries, so every label is still present.
                        int lkh = substring.IndexOf(WeekTables2[x].Label1_text);
                        sub1[lkh].Add(WeekTables2[x].Label1_text);
                        // A leading space is added and a space is put after each ☞. The measured
                        // line count multiplied by h1 is added to the needed height.
                        string nace = " " + WeekTables2[x].Textbox1_text.Replace("☞", "☞ ");
                        main1[lkh].Add(nace);
                        comment1[lkh].Add(WeekTables2[x].Label3_text);
                        qna1[lkh].Add(WeekTables2[x].Label2_text);
                        int an = dd.get_boxlines(nace, rl, fonty);
                        lines[lkh].Add(an);
                        max_partlines = max_partlines + (h1 * an);
                    }
                }
            }



            // so_counters receives each group's row count; all_rowcount is their sum and is the
            // divisor for the spare height.
            for (int y = 0; y < sub1.Length; y++)
            {
                so_counters.Add(sub1[y].Count);
            }

            
            for (int r = 0; r < so_counters.Count; r++)
            {
                all_rowcount = all_rowcount + so_counters[r];
            }
            




            if (checkBox8.Checked)
            {
                // The tallest of the five panel4 texts, measured at width 122, plus one line sets
                // the panel4 row height. Below three lines the fixed h3 is reserved instead.
                int le5 = 0;
                rl = 122;
                for (int dt = 0; dt < 5; dt++)
                {
                    le5 = dd.get_boxlines(panel4.Controls[dt].Text, rl, fonty);
                    if (le5 > banlines) { banlines = le5; }
                }
                banlines++;
                if (banlines < 3)
                { max_partlines = max_partlines + h3; }
                else
                { max_partlines = max_partlines + (banlines * h1); }
            }
            if (hstr != "")
            {
                // The huhangsa and gajung texts are measured at width 574 plus one line. Example:
                // 4 measured lines give 5, so 5 × 960 = 4800 is reserved; 1 measured line gives 2,
                // which is under 3, so h3 is used.
                hh2 = dd.get_boxlines(hstr, 574f, fonty) + 1;
                if (hh2 < 3)
                { max_partlines = max_partlines + h3; }
                else
                { max_partlines = max_partlines + (hh2 * h2); }
            }
            if (checkBox3.Checked)
            {
                ganlines = dd.get_boxlines(this.textBox_gajung2.Text, 574f, fonty) + 1;
                if (ganlines < 3)
                { max_partlines = max_partlines + h3; }
                else
                { max_partlines = max_partlines + (ganlines * h2); }
            }

            // The font is only needed for measuring and is disposed once all get_boxlines calls
            // are done.
            fonty.Dispose();

            if (checkBox4.Checked)
            { max_partlines = max_partlines + h4; }

            int headh = 2414;
            // addting is the height left for the subject rows after the 64162 total, the header
            // height and all measured content.
            int addting = 64162 - headh - max_partlines;
            int max;

            max = 0;

            // This first quotient only picks the margin mode. Example: 3748 spare over 12 rows
            // gives 312, which is under 500 but not under 300, so only he2 shrinks and 1410 is
            // added back.
            max = addting / all_rowcount;


            int he1 = 2835;
            int he2 = 2835;
            // Under 300 per row both margins drop to 1417 and the header height to 1600; under 500
            // only the footer margin drops. The extra height is added back to addting before the
            // real share is computed.
            if (max < 300)
            {
                he1 = he2 = 1417;
                headh = 1600;
                addting += 2820;
            }
            else if (max < 500)
            {
                he2 = 1417;
                addting += 1410;
            }


            // Continuing the example, 5158 / 12 = 429 is added to each row. A spare of 100 or less
            // adds nothing, and any share above 1700 is capped.
            if (addting > 100)
            {
                if (all_rowcount != 0) { max = addting / all_rowcount; }
                else { max = 800; }
            }
            else { max = 0; }
            if (max > 1700) { max = 1700; }


            // gjs picks the header fragment: "2s" by default, or "2g" plus guljae_num when
            // checkBox1 is checked.
            string gjs = "2s";
            if (checkBox1.Checked) { gjs = "2g" + this.guljae_num; }
            string wb1 = "9";
            // wb1 is the first argument to get_tag2 for the subject and panel4 cells. It is "6"
            // when weekprint_set[12] resolves to "Center", and "9" otherwise.
            if ( dd.get_real_font(weekprint_set[12]) == "Center" ) { wb1 = "6"; }


            string wkfile_st = @".\prt_db\weektable3\wt2_pfdb_";
            string djk, djk1, djk2, djk3;
            djk = @".\prt_db\weektable3\wt2_pfdb_";
            // The three row fragments are read once. djk1 is the first row of the first group,
            // djk3 the first row of every later group, and djk2 any other row.
            djk1 = dd.get_fromfile(djk + "4n11");
            djk2 = dd.get_fromfile(djk + "4n12");
            djk3 = dd.get_fromfile(djk + "4n31");
            StringBuilder sb = new StringBuilder(200000);
            sb.Append(dd.get_fromfile(djk + "1pre"));
            sb.Append(dd.get_fromfile(wkfile_st + gjs));
            // Each guljae_d marker in the header text built so far is replaced by the matching
            // guljae entry; both arrays are indexed together up to guljae.Length.
            for (int dt = 0; dt < this.guljae.Length; dt++)
            {
                sb.Replace(this.guljae_d[dt], this.guljae[dt]);
            }
            sb.Append(dd.get_fromfile(djk + "3headend"));

            // StringBuilder.Replace works on the whole buffer. Each placeholder therefore has to
            // be replaced right after the fragment holding it is appended, before the next
            // fragment brings the same placeholder again.
            sb.Replace("レ주간학습안내", dd.get_text(this.label19.Text));
            sb.Replace("レ폰트8", dd.get_real_font(weekprint_set[3]));
            sb.Replace("レ폰트9", dd.get_real_font(weekprint_set[4]));
            sb.Replace("レ폰트7", dd.get_real_font(weekprint_set[5]));
            sb.Replace("レ폰트6", dd.get_real_font(weekprint_set[6]));
            sb.Replace("レ폰트5", dd.get_real_font(weekprint_set[7]));
            sb.Replace("レ폰트10", dd.get_real_font(weekprint_set[8]));
            sb.Replace("レ배경색1", dd.get_real_font(weekprint_set[9]));
            sb.Replace("レ배경색2", dd.get_real_font(weekprint_set[10]));
            sb.Replace("レ배경색3", dd.get_real_font(weekprint_set[11]));
            sb.Replace("レ머높", headh.ToString());
            sb.Replace("レ학교명", this.label_ban2.Text);
            // The output name uses comboBox2's text and the part of label_weekday that
            // get_fix_gigan_nn extracts.
            string svFile = "주간학습_" + this.comboBox2.Text + "_" + get_fix_gigan_nn(this.label_weekday.Text) + ".hwp";
            sb.Replace("レ날짜", dd.get_text(this.label_weekday2.Text));
            // ck numbers table rows and is written into each fragment's レ로에 placeholder. Starting
            // at 2, the first subject row gets 3.
            int ck = 2;



            for (int x = 0; x < scounter; x++)
            {
                int counter = 0;
                for (int y = 0; y < so_counters[x]; y++)
                {
                    ck++;
                    counter++;
                    int xxx;
                    // Row height is the measured lines × h1 plus the shared spare. In the
                    // blank-group case lines[0] has no entry, the indexer throws, and one line is
                    // used.
                    try { xxx = lines[x][y] * h1 + max; }
                    catch { xxx = h1 + max; }
                    if (x == 0 && y == 0) { sb.Append(djk1); }
                    else if (y == 0) { sb.Append(djk3); }
                    else { sb.Append(djk2); }
                    sb.Replace("レ로에", ck.ToString());
                    sb.Replace("レ내높", xxx.ToString());
                    sb.Replace("レ날1", dd.get_text( sub1[x][y]));
                    sb.Replace("レ학", dd.get_text(main1[x][y]));
                    sb.Replace("レ차", dd.get_text(comment1[x][y]));
                    sb.Replace("レ쪽", dd.get_text(qna1[x][y]));
                    sb.Replace("レ준", dd.get_tag2(wb1, "6", ""));
                }
                // レ로스펜 is replaced only after all rows of the group are appended. Any such
                // placeholder in the group's first row therefore receives that group's row count,
                // since later groups are not in the buffer yet.
                sb.Replace("レ로스펜", counter.ToString());
            }

            int gak;
            if (hstr != "")
            {
                ck++;
                // The huhangsa row gets its measured height hh2 × h2. The h3 minimum only affected
                // the earlier layout sum, not this value.
                gak = hh2 * h2;

                sb.Append(dd.get_fromfile(wkfile_st + "5hangsa"));
                sb.Replace("レ로에", ck.ToString());
                sb.Replace("レ가높", gak.ToString());
                sb.Replace("レ행사", dd.get_tag2("8", "8", hstr));
            }
            if (checkBox8.Checked)
            {
                ck++;
                gak = banlines * h1;
                
                sb.Append(dd.get_fromfile(wkfile_st + "5bang"));

                 sb.Replace("レ로에", ck.ToString());
                 sb.Replace("レ방높", gak.ToString());
                 sb.Replace("レ방월", dd.get_tag2(wb1, "8", this.panel4.Controls[0].Text));
                 sb.Replace("レ방화", dd.get_tag2(wb1, "8", this.panel4.Controls[1].Text));
                 sb.Replace("レ방수", dd.get_tag2(wb1, "8", this.panel4.Controls[2].Text));
                 sb.Replace("レ방목", dd.get_tag2(wb1, "8", this.panel4.Controls[3].Text));
                 sb.Replace("レ방금", dd.get_tag2(wb1, "8", this.panel4.Controls[4].Text));
            }

            if (checkBox3.Checked)
            {
                ck++;
                gak = ganlines * h2;

                sb.Append(dd.get_fromfile(wkfile_st + "6ga"));

                sb.Replace("レ로에", ck.ToString());
                sb.Replace("レ가높", gak.ToString());
                sb.Replace("レ가가", dd.get_tag2("8", "8", this.textBox_gajung2.Text));
            }


            if (checkBox4.Checked)
            {
                ck++;

                string addstr_y = "";
                if (xx) { addstr_y = "y"; }

                string addstr_h = "";
                if (hakja_a == "1" && hakja_b == "1")
                { addstr_h = "ab"; }
                else
                {
                    if (hakja_a == "1" && hakja_b == "0")
                    { addstr_h = "a"; }
                    else if (hakja_a == "0" && hakja_b == "1")
                    { addstr_h = "ab"; }
                }


                string addst = "";

                if (ayear == "3" || ayear == "4") { addst = "34"; }
                else if (ayear == "5" || ayear == "6") { addst = "56"; }
                else { addst = "12"; }
                sb.Append(dd.get_fromfile(wkfile_st + "7sisu" + addst + addstr_y + addstr_h));

                sb.Replace("レ로에", ck.ToString());

                // These four placeholder sets cover 14 rows, a to n. The loops index them by
                // weeksisu_comcs2.Sa.Length, and Aa, Ab and Ac are read with the same index.
                string[] a = { "レ시a", "レ시b", "レ시c", "レ시d", "レ시e", "レ시f", "レ시g", "レ시h", "レ시i", "レ시j", "レ시k", "レ시l", "レ시m", "レ시n" };
                string[] aa = { "レ계a", "レ계b", "レ계c", "レ계d", "レ계e", "レ계f", "レ계g", "レ계h", "レ계i", "レ계j", "レ계k", "レ계l", "レ계m", "レ계n" };
                string[] aaa = { "レ실a", "レ실b", "レ실c", "レ실d", "レ실e", "レ실f", "レ실g", "レ실h", "レ실i", "レ실j", "レ실k", "レ실l", "レ실m", "レ실n" };
                string[] aaaa = { "レ누a", "レ누b", "レ누c", "レ누d", "レ누e", "レ누f", "レ누g", "レ누h", "レ누i", "レ누j", "レ누k", "レ누l", "レ누m", "レ누n" };

                if (xx)
                {
                    // The baseline string and changche_idx are refreshed before use. The row at
                    // changche_idx then shows changname, the baseline string (unless it is "-1",
                    // when Aa is kept) and Ab/Ac followed by the weekly and cumulative counts.
                    this.set_changche_schoolgijunsisu();
                    string[] ab = this.get_changche_silsi_nugae_sisu();

                    for (int z = 0; z < weeksisu_comcs2.Sa.Length; z++)
                    {
                        if (z == changche_idx)
                        {
                            sb.Replace(a[z], changname);
                            if (this.changche_young_gijunsisu == "-1")
                            {
                                sb.Replace(aa[z], weeksisu_comcs2.Aa[z]);
                            }
                            else
                            {
                                sb.Replace(aa[z], this.changche_young_gijunsisu);
                            }
                            sb.Replace(aaa[z], weeksisu_comcs2.Ab[z] + ab[0]);
                            sb.Replace(aaaa[z], weeksisu_comcs2.Ac[z] + ab[1]);
                        }
                        else
                        {
                            sb.Replace(a[z], weeksisu_comcs2.Sa[z]);
                            sb.Replace(aa[z], weeksisu_comcs2.Aa[z]);
                            sb.Replace(aaa[z], weeksisu_comcs2.Ab[z]);
                            sb.Replace(aaaa[z], weeksisu_comcs2.Ac[z]);
                        }
                    }
                    sb.Replace("レ총계", "총계");
                    sb.Replace("レ총1", weeksisu_comcs2.Tt1);
                    sb.Replace("レ총2", weeksisu_comcs2.Tt2);
                    sb.Replace("レ총3", weeksisu_comcs2.Tt3);
                }
                else
                {
                    for (int z = 0; z < weeksisu_comcs2.Sa.Length; z++)
                    {

                            sb.Replace(a[z], weeksisu_comcs2.Sa[z]);
                            sb.Replace(aa[z], weeksisu_comcs2.Aa[z]);
                            sb.Replace(aaa[z], weeksisu_comcs2.Ab[z]);
                            sb.Replace(aaaa[z], weeksisu_comcs2.Ac[z]);
                        
                    }
                    sb.Replace("レ총계", "총계");
                    sb.Replace("レ총1", weeksisu_comcs2.Tt1);
                    sb.Replace("レ총2", weeksisu_comcs2.Tt2);
                    sb.Replace("レ총3", weeksisu_comcs2.Tt3);
                }




            }
            sb.Append(dd.get_fromfile(wkfile_st + "8tail"));
            string fb="";
            // weekprint_set[2] "0" means no background. The BINDATA element is removed by exact
            // text, which only matches while its size and source placeholders are still
            // unreplaced.
            if (weekprint_set[2] == "0")
            {
                sb.Replace("レ배경", "3");
                string ixy = "<BINDATA Encoding=\"Base64\" Id=\"1\" Size=\"レ그림배경크기\">レ그림소스배경</BINDATA>";
                sb.Replace(ixy, "");
            }
            else
            {
                sb.Replace("レ배경", "4");
                // get_base64_from_image returns the encoded image and sets fb through ref, which
                // becomes the size attribute. The logo branch reuses fb the same way.
                sb.Replace("レ그림소스배경", dd.get_base64_from_image(".\\imd\\wbg" + weekprint_set[2],  ref fb));
                sb.Replace("レ그림배경크기", fb);
            }

            if (!checkBox1.Checked && weekprint_set[1] == "1")
            {
                // The logo image path is the user value from usd.ini plus \wbg. It is used only
                // when checkBox1 is unchecked and weekprint_set[1] is "1".
                string xya = dravalio.schoolmaster.inicls.IniControl.getIni(@".\usd.ini", "login", "user") + @"\wbg";
                sb.Replace("レ로고", "5");
                sb.Replace("レ그림소스로고", dd.get_base64_from_image(xya, ref fb));
                sb.Replace("レ그림로고크기",fb);
            }
            else
            {
                sb.Replace("レ로고", "3");
                string ixy = "<BINDATA Encoding=\"Base64\" Id=\"2\" Size=\"レ그림로고크기\">レ그림소스로고</BINDATA>";
                sb.Replace(ixy, "");
            }
            // lo is one past the last used row number and goes into レ로카운트.
            int lo = ck + 1;
            sb.Replace("レ로카운트", lo.ToString());

            // With any trailing section, the end value is "1" with the last row number. Otherwise
            // it is "5" with lo minus the last so_counters entry. Example: groups of 3 and 2 rows
            // give ck 7, lo 8, so 6, the first row of the last group.
            if (checkBox3.Checked || checkBox4.Checked || checkBox8.Checked || hstr != "")
            {
                sb.Replace("レ엔드콜", "1");
                sb.Replace("レ엔드로", ck.ToString());
            }
            else
            {
                sb.Replace("レ엔드콜", "5");
                int abb = lo - so_counters[so_counters.Count - 1];
                sb.Replace("レ엔드로", abb.ToString());
            }
            // The literal 2835 attributes from the template are swapped for the margins chosen
            // above. When no shrink happened, the values stay the same.
            sb.Replace("Header=\"2835\"", "Header=\"" + he1.ToString() + "\"");
            sb.Replace("Footer=\"2835\"", "Footer=\"" + he2.ToString() + "\"");
            // StreamWriter writes with its default UTF-8 encoding. Process.Start then opens the
            // file with whatever application the shell associates with .hwp.
            StreamWriter rkf = new StreamWriter(".\\hwp\\" + svFile);
            rkf.Write(sb);
            rkf.Close();
            Process.Start(".\\hwp\\" + svFile);
        }















        /// <summary>
        /// Saves pending data and passes grade, class, the first character of comboBox2's text, the
        /// week number and label_weekday to sm_hml_maker's h_weektable1.
        /// </summary>
        private void make_hml1_new()
        {
            save_junbimul_gajungtongsin(false);
            dravalio.schoolmaster.sm_hml_maker.Form1 s = new dravalio.schoolmaster.sm_hml_maker.Form1(1);
            s.h_weektable1(ayear, aban, this.comboBox2.Text[0].ToString(), weeknum.ToString(), this.label_weekday.Text, true, "", true);
        }

        private void make_hml2_new()
        {
            save_junbimul_gajungtongsin(false);
            dravalio.schoolmaster.sm_hml_maker.Form1 s = new dravalio.schoolmaster.sm_hml_maker.Form1(1);
            // checkBox5 and checkBox2 together choose one of four sm_hml_maker methods. The
            // arguments are the same for all four.
            if (this.checkBox5.Checked)
            {
                if (this.checkBox2.Checked)
                {
                    s.h_weektable2j(ayear, aban, this.comboBox2.Text[0].ToString(), weeknum.ToString(), this.label_weekday.Text, true, "", true);
                }
                else
                {
                    s.h_weektable2(ayear, aban, this.comboBox2.Text[0].ToString(), weeknum.ToString(), this.label_weekday.Text, true, "", true);
                }
            }
            else
            {
                if (this.checkBox2.Checked)
                {
                    s.h_weektable2jn(ayear, aban, this.comboBox2.Text[0].ToString(), weeknum.ToString(), this.label_weekday.Text, true, "", true);
                }
                else
                {
                    s.h_weektable2n(ayear, aban, this.comboBox2.Text[0].ToString(), weeknum.ToString(), this.label_weekday.Text, true, "", true);
                }
            }
        }

        /// <summary>
        /// Turns &gt; and 》 into one separator, strips all spaces and returns the second piece, or
        /// the whole space-free text when there is no separator. Example: "1주 &gt; 3.2~3.6" gives
        /// "3.2~3.6".
        /// </summary>
        private string get_fix_gigan_nn(string nn)
        {
            string[] aa = nn.Replace(">", "レ").Replace("》", "レ").Replace(" ", "").Split('レ');
            if (aa.Length >= 2) { return aa[1]; }
            return aa[0];
        }

        private void set_changche_schoolgijunsisu()
        {
            // gijun and changche_idx are loaded only while changche_young_gijunsisu is empty.
            // After the first call it holds a total string or "-1", so later calls reuse the
            // cached gijun.
            if (this.changche_young_gijunsisu == "")
            {
                dravalio.schoolmaster.g_siilsu_get.Form1 ijk = new dravalio.schoolmaster.g_siilsu_get.Form1(1);
                gijun = ijk.get_school_psisu_changche_yung(ayear);
                if (ayear == "1" || ayear == "2")
                {
                    changche_idx = 5;
                }
                else if (ayear == "3" || ayear == "4")
                {
                    changche_idx = 9;

                }
                else
                {
                    changche_idx = 10;
                }
            }
            // xx selects the gijun row. It is 2 by default, or 0/1 by comboBox2's first or other
            // selection when checkBox_hsisu is checked.
            int xx = 2;
            if (checkBox_hsisu.Checked)
            {
                if (comboBox2.SelectedIndex == 0)
                {
                    xx = 0;
                }
                else
                {
                    xx = 1;
                }
            }
            int s;
            // Grades 1–4 sum three gijun parts and 5–6 sum four. Example: row {10, 20, 5} gives
            // "35(10/20/5)". A -1 in gijun[0][0] stores "-1", which make_hml3 reads as "use Aa
            // instead".
            if (ayear == "1" || ayear == "2" || ayear == "3" || ayear == "4")
            {
                 s = gijun[xx][0] + gijun[xx][1] + gijun[xx][2];

                if (gijun[0][0] != -1)
                {
                    this.changche_young_gijunsisu = s.ToString() + "(" + gijun[xx][0] + "/" + gijun[xx][1] + "/" + gijun[xx][2] + ")";
                }
                else
                {
                    this.changche_young_gijunsisu = "-1";
                }
            }
            else
            {
                s = gijun[xx][0] + gijun[xx][1] + gijun[xx][2] + gijun[xx][3];
                if (gijun[0][0] != -1)
                {
                    this.changche_young_gijunsisu = s.ToString() + "(" + gijun[xx][0] + "/" + gijun[xx][1] + "/" + gijun[xx][2] + "/" + gijun[xx][3] + ")";
                }
                else
                {
                    this.changche_young_gijunsisu = "-1";
                }
            }
        }

        /// <summary>
        /// Returns two strings for the changche row: counts for the current week, and counts up to
        /// that week's wno. Both are in the form "(자/동/진)", with 봉 inserted for grades 5–6.
        /// </summary>
        private string[] get_changche_silsi_nugae_sisu()
        {
            string rzl = "(";
            string rzl2 = "(";
            string weekx = weeknum.ToString();

            System.Data.OleDb.OleDbConnection Conn2 = new OleDbConnection(ConStr2);
            Conn2.Open();
            OleDbCommand oCmd;
            OleDbDataReader oRd;
            oCmd = new OleDbCommand("Select wno From casear Where weekt = '" + weekx + "' ", Conn2);
            oRd = oCmd.ExecuteReader();
            // The first casear row for the week gives wno. Its result bounds the cumulative counts
            // by ano.
            oRd.Read();
            int banco2 = int.Parse(oRd[0].ToString());
            oRd.Close();
            // Each count covers only year_table rows whose ailsu is 1, 5 or 4.
            int ne = (int)new OleDbCommand("Select count(asubj) From year_table Where (aweekt = '" + weekx + "') and (asubj = '자') and (ailsu in ('1', '5', '4'))", Conn2).ExecuteScalar();
            rzl = rzl + ne.ToString() + "/";
            ne = (int)new OleDbCommand("Select count(asubj) From year_table Where (aweekt = '" + weekx + "') and (asubj = '동') and (ailsu in ('1', '5', '4'))", Conn2).ExecuteScalar();
            rzl = rzl + ne.ToString() + "/";
            if (ayear == "5" || ayear == "6")
            {
                ne = (int)new OleDbCommand("Select count(asubj) From year_table Where (aweekt = '" + weekx + "') and (asubj = '봉') and (ailsu in ('1', '5', '4'))", Conn2).ExecuteScalar();
                rzl = rzl + ne.ToString() + "/";
            }
            ne = (int)new OleDbCommand("Select count(asubj) From year_table Where (aweekt = '" + weekx + "') and (asubj = '진') and (ailsu in ('1', '5', '4'))", Conn2).ExecuteScalar();
            rzl = rzl + ne.ToString() + ")";

            ne = (int)new OleDbCommand("Select count(asubj) From year_table Where (ano <= " + banco2.ToString() + ") and (asubj = '자') and (ailsu in ('1', '5', '4'))", Conn2).ExecuteScalar();
            rzl2 = rzl2 + ne.ToString() + "/";
            ne = (int)new OleDbCommand("Select count(asubj) From year_table Where (ano <= " + banco2.ToString() + ") and (asubj = '동') and (ailsu in ('1', '5', '4'))", Conn2).ExecuteScalar();
            rzl2 = rzl2 + ne.ToString() + "/";
            if (ayear == "5" || ayear == "6")
            {
                ne = (int)new OleDbCommand("Select count(asubj) From year_table Where (ano <= " + banco2.ToString() + ") and (asubj = '봉') and (ailsu in ('1', '5', '4'))", Conn2).ExecuteScalar();
                rzl2 = rzl2 + ne.ToString() + "/";
            }
            ne = (int)new OleDbCommand("Select count(asubj) From year_table Where (ano <= " + banco2.ToString() + ") and (asubj = '진') and (ailsu in ('1', '5', '4'))", Conn2).ExecuteScalar();
            rzl2 = rzl2 + ne.ToString() + ")";

            Conn2.Close();

            return new string[] { rzl, rzl2 };

        }

        private void set_hakja_psisu(string syear, OleDbConnection Conny)
        {
            // The flags are computed once; a non-empty hakja_a skips the lookup on later calls.
            if (hakja_a != "") { return; }
            dravalio.schoolmaster.g_siilsu_get.Form1 xxe1 = new dravalio.schoolmaster.g_siilsu_get.Form1(1);

            int[] go = xxe1.year_hakja_sisu(syear, Conny);
            // Each flag becomes "1" when its year_hakja_sisu count is positive, and "0" otherwise.
            // make_hml3 uses the pair to pick the weeksisu fragment suffix.
            if (go[0] > 0) { hakja_a = "1"; } else { hakja_a = "0"; }
            if (go[1] > 0) { hakja_b = "1"; } else { hakja_b = "0"; }
        }

        private void checkBox_hsisu_Click(object sender, EventArgs e)
        {
            // Changing checkBox_hsisu changes which gijun row is summed, so the baseline string is
            // rebuilt right away.
            this.set_changche_schoolgijunsisu();
        }

        //윤차시

        private void fix_yunchasi(OleDbConnection Connsj)
        {
            // yunchasifix "1" in printhml.ini turns on the handling; any other value leaves yynn
            // unchanged.
            string dd = dravalio.schoolmaster.inicls.IniControl.getIni(@".\printhml.ini", "set", "yunchasifix");
            if (dd == "1") { yunchasi_fix = true; } else { yunchasi_fix = false; }
            if ( yunchasi_fix )
            { 
                // 창 in the grade's subject list is expanded and every item is mapped back through
                // fixsj_subj, with duplicates dropped. Example: grade 3 "국,창,수" becomes
                // "국,창,A,B,수", since 자, 동 and 진 all fold to 창 and A and B pass unchanged.
                string dd1 = dravalio.schoolmaster.inicls.IniControl.getIni(@".\orid.ini", "subj", ayear);
                if (ayear == "1" || ayear == "2" || ayear == "3" || ayear == "4")
                { dd1 =  dd1.Replace("창", "자,동,진,A,B"); }
                else
                { dd1 = dd1.Replace("창", "자,동,봉,진,A,B"); }

                string[] dd2 = dd1.Split(',');
                string sjstr ="";
                List<string> ddsj = new List<string>();
                foreach (string yy in dd2)
                {
                    string xx = fixsj_subj(yy);
                    if ( xx != "" &&  ! ddsj.Contains(xx)  )
                    {
                        ddsj.Add( xx );
                        sjstr = sjstr + xx + ",";
                    }
                }
                dravalio.schoolmaster.simple_hy.Form1 se = new dravalio.schoolmaster.simple_hy.Form1(1);
                // yynn receives get_yunchasiset's result for that subject list and is later passed
                // to get_yunchasi_conv.
                yynn = se.get_yunchasiset(sjstr.TrimEnd(','), Connsj);
            }
        }

        private string fixsj_subj(string ss)
        {
            // Folds the listed codes into 창 or 통; any other code is returned as is.
            if (ss == "자" || ss == "동" || ss == "봉" || ss == "진" || ss == "안") { return "창"; }
            else if (ss == "즐" || ss == "슬" || ss == "바") { return "통"; }
            return ss;
        }

        private string get_yunchasi_conv(string sub, string dan, string nn, List<string>[] yynn)
        {
            // get_continue_nae_chasi returns "0" when nothing applies, and then nn is returned
            // unchanged. Otherwise its result holds parts separated by ロ.
            string yy = dravalio.schoolmaster.smhamsu.SmHelper.get_continue_nae_chasi(nn);
            if (yy == "0") { return nn; }
            string[] aa = yy.Split('ロ');
            if (aa.Length >= 2)
            {
                // yynn[0] holds sub, dan and first part joined with レ, and yynn[1] the matching
                // value at the same index. On a hit the label is first part(second part/value). On
                // a miss the first part is returned, unless the whole converted string equals dan,
                // in which case nn is returned.
                int xx1 = yynn[0].IndexOf(sub + "レ" + dan + "レ" + aa[0]);
                if (xx1 != -1) { return aa[0] + "(" + aa[1] + "/" + yynn[1][xx1] +  ")"; }
                else
                {
                    if (yy != dan) { return aa[0]; } else { return nn; }
                }
            }
            return nn;
        }

        private void button21_Click_1(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            // With no remembered text box, the button text is appended to textBox_gajung1.
            // Otherwise it goes through the clipboard and a simulated Ctrl+V into clicktextbox,
            // replacing whatever the clipboard held.
            if (clicktextbox == null)
            {
                this.textBox_gajung1.AppendText(btn.Text);
                this.textBox_gajung1.ScrollToCaret();
                this.textBox_gajung1.Focus();
            }
            else
            {
                Clipboard.SetText(btn.Text);
                clicktextbox.Focus();
                keybd_event((byte)17, (byte)0x00, 0, 0); //Ctrl버튼누름
                keybd_event((byte)86, (byte)0x00, 0, 0); //v누름
                keybd_event((byte)86, (byte)0x00, 2, 0); //v땜
                keybd_event((byte)17, (byte)0x00, 2, 0); //Ctrl버튼땜
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }
    }
}
