/*
 * Merges two rows of dataGridView1 into one (hapchigi_selected_jindo) and splits one row into two
 * (twomake_selected_jindo), writing the outcome to the OleDb table named by subjj. Each method
 * reads its row values from grid cells or, when outcall_hapnul is set, from caller-supplied string
 * lists. It then asks two search helpers for a stored result, and if neither supplies one it
 * builds the proposed values itself. When the first search finds nothing, a pop_makeone dialog
 * lets the user edit the proposal, and the accepted values are recorded through save_sj_cut or
 * save_sj_double before the table is changed. After the write, follow-up helpers run with the main
 * connection and a second connection to year_table.mdb, and outside outcall_hapnul mode the grid
 * is reloaded and the selection and scroll position are restored. Both methods return "1" on
 * success and "" when the operation is refused, cancelled or hits bad data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Linq;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.sj_jaegusung;

namespace dravalio.schoolmaster.edjindo2_form
{
    public sealed partial class edjindo : Form
    {
        /// <param name="sjnae1">합치기에서는 1행의 진도 정보 리스트</param>
        /// <param name="sjnae2">합치기에서는 2행의 진도 정보 리스트</param>
        public string hapchigi_selected_jindo(string subjj, int index1, int index2, bool showmessage, int max_char, string ahakgi, List<string> sjnae1, List<string> sjnae2, int oindex1, string osno21, string osno22, bool out_hap3cha)
        {
            // 창 분리라면 '창' 과목으로
            if (outcall_changche)
            {
                // Every SQL statement below uses subjj as its table name, so this switch makes all
                // reads and writes go to the "창" table.
                subjj = "창";
            }

            // Suffix 1 holds values from the first (upper) row and suffix 2 from the second. The
            // s10 pair stays "" unless subjj is "통".
            string nn11 = "", nn12 = "", dan1 = "", dan2 = "", sgs1 = "", sgs2 = "", sgt1 = "", sgt2 = "";
            string sjun1 = "", sjun2 = "", stjun1 = "", stjun2 = "", jujae1 = "", jujae2 = "", sp31 = "", sp32 = "", s10_1 = "", s10_2 = "";
            
            // 이어 합치기가 아니라면 화면에서 긁어온다.
            if (!outcall_hapnul || sjnae1 == null || sjnae1.Count == 0)
            {
                // The grid path is taken when outcall_hapnul is off or sjnae1 is null or empty.
                // Only sjnae1 is tested, so in the list path sjnae2 must already be filled.
                nn11 = dataGridView1["Column1", index1].FormattedValue.ToString();
                nn12 = dataGridView1["Column1", index2].FormattedValue.ToString();
                dan1 = dataGridView1["Column2", index1].FormattedValue.ToString();
                dan2 = dataGridView1["Column2", index2].FormattedValue.ToString();
                // "∼" is normalised to "~" because the range merging below splits on '~'. The list
                // path does not apply this replacement, so callers must pass '~' already.
                sgs1 = dataGridView1["Column3", index1].FormattedValue.ToString().Replace("∼", "~");
                sgs2 = dataGridView1["Column3", index2].FormattedValue.ToString().Replace("∼", "~");
                sgt1 = dataGridView1["Column4", index1].FormattedValue.ToString().Replace("∼", "~");
                sgt2 = dataGridView1["Column4", index2].FormattedValue.ToString().Replace("∼", "~");
                sjun1 = dataGridView1["Column7", index1].FormattedValue.ToString();
                sjun2 = dataGridView1["Column7", index2].FormattedValue.ToString();
                stjun1 = dataGridView1["Column9", index1].FormattedValue.ToString();
                stjun2 = dataGridView1["Column9", index2].FormattedValue.ToString();
                jujae1 = dataGridView1["Column55", index1].FormattedValue.ToString();
                jujae2 = dataGridView1["Column55", index2].FormattedValue.ToString();
                sp31 = dataGridView1["Column_sp3", index1].FormattedValue.ToString();
                sp32 = dataGridView1["Column_sp3", index2].FormattedValue.ToString();
                // Column10 is read only for "통". For other subjects both s10 values stay "", so
                // the area check below never triggers.
                if (subjj == "통")
                {
                    s10_1 = dataGridView1["Column10", index1].FormattedValue.ToString();
                    s10_2 = dataGridView1["Column10", index2].FormattedValue.ToString();
                }
            }
            // 이어 합치기라면 입력 정보를 가져온다.
            else
            {
                // List layout per row: 0 Column1, 1 Column2, 2 Column3, 3 Column4, 4 Column7, 5
                // Column9, 6 Column55, 7 Column_sp3, and 8 Column10 (needed only for "통"). Each
                // list therefore needs at least eight entries, or nine for "통", or indexing throws
                // ArgumentOutOfRangeException.
                nn11 = sjnae1[0];
                nn12 = sjnae2[0];
                dan1 = sjnae1[1];
                dan2 = sjnae2[1];
                sgs1 = sjnae1[2];
                sgs2 = sjnae2[2];
                sgt1 = sjnae1[3];
                sgt2 = sjnae2[3];
                sjun1 = sjnae1[4];
                sjun2 = sjnae2[4];
                stjun1 = sjnae1[5];
                stjun2 = sjnae2[5];
                jujae1 = sjnae1[6];
                jujae2 = sjnae2[6];
                sp31 = sjnae1[7];
                sp32 = sjnae2[7];
                if (subjj == "통")
                {
                    s10_1 = sjnae1[8];
                    s10_2 = sjnae2[8];
                }
            }

            // ~~~~~~~~~~~~~~~~~
            // Error Control 1-2 
            // ~~~~~~~~~~~~~~~~~
            // 창에서는 이중으로 검사한다.
            if (outcall_hapnul && outcall_changche && (sgs1 != sgs2))
            {
                // This check applies only when both outcall flags are set, and compares the
                // Column3 values. With showmessage false the refusal is silent, and "" is the
                // failure value the caller sees.
                if (showmessage) show_popup_message2("합칠 진도의 영역이 다르기 때문에 합칠 수가 없습니다.", kjuclass.Form1.image_selection.anne_g);

                return "";
            }
            
            // 영역이 다르면 통합에서는 물어보고, 그 외에는 합칠 수가 없다.
            // ~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~
            // Error Control 1-3
            // ~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~
            if (s10_1 != s10_2)
            {
                if (subjj == "통")
                {
                    // The three-button dialog is positioned relative to either pr_point/pr_size or
                    // the form's own bounds, depending on setsize.
                    kjuclass.Form1 ff1 = new kjuclass.Form1(2, true, "합칠 진도의 영역이 다른데 두 진도를 합치겠습니까?", "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.popup_left);
                    ff1.kju_margin_x = 20;
                    ff1.kju_image_view = true;
                    ff1.kju_image_size = new Size(40, 40);
                    ff1.kju_image = kjuclass.Form1.image_selection.question1;
                    if (setsize)
                    {
                        ff1.kju_Parent_location = this.pr_point;
                        ff1.kju_Parent_size = this.pr_size;
                    }
                    else
                    {
                        ff1.kju_Parent_location = this.Location;
                        ff1.kju_Parent_size = this.Size;
                    }
                    ff1.kju_X_move = -10;
                    DialogResult df1 = ff1.ShowDialog();
                    // Yes falls through and the merge continues. No and Cancel both abort before
                    // any database work.
                    if (df1 == DialogResult.Yes)
                    {
                    }
                    else if (df1 == DialogResult.No)
                    {
                        return "";
                    }
                    else if (df1 == DialogResult.Cancel)
                    {
                        return "";
                    }
                    ff1.Dispose();
                }
                else
                {
                    if (showmessage) show_popup_message2("합칠 진도의 영역이 다르기 때문에 합칠 수가 없습니다.", kjuclass.Form1.image_selection.anne_g);

                    return "";
                }
            }

            // 단원이 서로 다를 때 그래도 합칠 건지 물어본다.
            if (nn11 != nn12)
            {
                // Differing Column1 values (nn11 vs nn12) do not block the merge. The user is only
                // asked to confirm it, with the same dialog layout as the area question.
                string msgg = "합칠 진도의 단원이 다른데 두 진도를 합치겠습니까?";
                kjuclass.Form1 ff1 = new kjuclass.Form1(2, true, msgg, "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.popup_left);
                ff1.kju_margin_x = 20;
                ff1.kju_image_view = true;
                ff1.kju_image_size = new Size(40, 40);
                ff1.kju_image = kjuclass.Form1.image_selection.question1;
                if (setsize)
                {
                    ff1.kju_Parent_location = this.pr_point;
                    ff1.kju_Parent_size = this.pr_size;
                }
                else
                {
                    ff1.kju_Parent_location = this.Location;
                    ff1.kju_Parent_size = this.Size;
                }
                ff1.kju_X_move = -10;
                DialogResult df1 = ff1.ShowDialog();
                if (df1 == DialogResult.Yes)
                {
                }
                else if (df1 == DialogResult.No)
                {
                    return "";
                }
                else if (df1 == DialogResult.Cancel)
                {
                    return "";
                }

                ff1.Dispose();
            }

            // The index layout of both arrays is 0 Column1, 1 Column3, 2 Column4, 3 Column7, 4
            // Column9, 5 Column55, 6 Column_sp3. Only the built-value path below reads them.
            string[] ppp1 = { nn11, sgs1, sgt1, sjun1, stjun1, jujae1, sp31 };
            string[] ppp2 = { nn12, sgs2, sgt2, sjun2, stjun2, jujae2, sp32 };

            string nn, dan, sgs, sgt, sjun, stjun, ahakgi_1, jujae, sp3, cah;
            nn = dan = sgs = sgt = sjun = stjun = ahakgi_1 = jujae = sp3 = cah = "";
            // ahakgi_1 starts as row 1's Column10 value and is passed to save_sj_cut unless a
            // lookup result replaces it.
            ahakgi_1 = s10_1;
            // This prefix goes in front of the merged stjun on the built path, and is left out in
            // outcall_changche mode.
            string jjpp = "◆재구성(감축), ";
            if (outcall_changche)
            {
                jjpp = "";
            }

            // From here on, every return closes ccon2dbn explicitly before leaving.
            OleDbConnection ccon2dbn = new OleDbConnection(this.ConStr1);
            ccon2dbn.Open();
            // The helper returns "0" for no stored result, otherwise one 'レ'-separated record, and
            // also fills cah by reference. The record's field order is 0 nn, 1 ahakgi_1, 2 dan, 3
            // sgs, 4 sgt, 5 sjun, 6 stjun, and optionally 7 jujae, 8 sp3. A non-"0" result also
            // skips the dialog and save_sj_cut below, so the stored values are applied without
            // asking.
            string rrss1 = search_nae_multify_done(nn11, dan1, s10_1, nn12, dan2, s10_2, subjj, ahakgi, true, ref cah, ccon2dbn);

            if (rrss1 != "0")
            {
                string[] rrss2 = rrss1.Split(new char[] { 'レ' });
                nn = rrss2[0];
                ahakgi_1 = rrss2[1];
                dan = rrss2[2];
                sgs = rrss2[3];
                sgt = rrss2[4];
                sjun = rrss2[5];
                stjun = rrss2[6];
                // Records with fewer than nine fields leave jujae and sp3 empty.
                if (rrss2.Length >= 9)
                {
                    jujae = rrss2[7];
                    sp3 = rrss2[8];
                }
            }

            // ㅡㅡㅡㅡㅡㅡㅡ >>  합치기 도움말 비법 사용   ㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡ
            // 합치기 도움 비법을 적용한다.
            string saverrr1 = search_db_recommand_cutting_nae_one(nn11, dan1, s10_1, nn12, dan2, s10_2
                , true, subjj, ayear, 0, ref cah);
            // The second lookup uses the same record layout and overrides the first one's fields
            // when it hits. The dialog is still controlled by rrss1, so a hit here alone pre-fills
            // the dialog instead of bypassing it.
            if (saverrr1 != "0")
            {
                string[] saverrr2 = saverrr1.Split(new char[] { 'レ' });
                nn = saverrr2[0];
                ahakgi_1 = saverrr2[1];
                dan = saverrr2[2];
                sgs = saverrr2[3];
                sgt = saverrr2[4];
                sjun = saverrr2[5];
                stjun = saverrr2[6];
                if (saverrr2.Length >= 9)
                {
                    jujae = saverrr2[7];
                    sp3 = saverrr2[8];
                }
            }

            // Values are built from the two rows only when neither lookup supplied a non-empty nn.
            // Here nn, which is written to ssub, comes from the Column2 values, and dan comes from
            // row 1's Column1 value.
            if (nn == "")
            {
                string make1 = make_one_naeyoung(dan1, dan2, 80, subjj, ayear, true, true);
                // "ロ" is the refusal value of make_one_naeyoung. It aborts the merge with the
                // consecutive-lessons message.
                if (make1 == "ロ")
                {
                    if (showmessage) show_popup_message2("연속된 차시와는 합칠 수가 없습니다. 연속된 차시끼리 합치기를 해 보세요.", kjuclass.Form1.image_selection.anne_g);
                    ccon2dbn.Close();
                    return "";
                }
                
                if (outcall_hapnul)
                {
                    nn = make1;
                    // In list mode the caller decides through out_hap3cha whether the " -1-"
                    // suffix is added.
                    if (out_hap3cha) nn = make1 + " -1-";
                }
                else
                {
                    bool check1 = false;
                    int index3 = index2 + 1;
                    // The row after index2 is consulted only if it exists. get_continue_nae_chasi
                    // returns "0" or a base and a number joined by 'ロ'. For example, if make1 is
                    // "A" and the next row yields "Aロ3", check1 becomes true and nn becomes "A
                    // -1-".
                    if (dataGridView1.RowCount > index3)
                    {
                        string chk = smhamsu.SubjectNameHelper.get_continue_nae_chasi(dataGridView1["Column2", index3].FormattedValue.ToString());
                        if (chk != "0")
                        {
                            string[] chk1 = chk.Split(new char[] { 'ロ' });
                            if (chk1[0] == make1 && chk1[1] == "3")
                            {
                                check1 = true;
                            }
                        }
                    }
                    nn = make1;
                    if (check1) nn = make1 + " -1-";
                }
                dan = ppp1[0];
                // Example of the range merge: "10~12" and "13~15" give g1 "10" and g2 "15", so sgs
                // becomes "10~15". If row 2 is "13" with no '~' or space, g2 is "13" and the
                // result is "10~13".
                if (ppp1[1] == ppp2[1])
                {
                    sgs = ppp1[1];
                }
                else
                {
                    string g1 = ppp1[1].Split(new char[] { '~' })[0].Trim();
                    string g2 = "";
                    string[] g2_2 = ppp2[1].Split(new char[] { '~' });
                    if (g2_2.Length > 1)
                    {
                        g2 = g2_2[g2_2.Length - 1].Trim();
                    }
                    else
                    {
                        // With no '~', the text after the last space is taken as the end page. The
                        // space itself stays in g2, which Int32.Parse tolerates as surrounding
                        // whitespace.
                        int lastindex1 = g2_2[0].Trim().LastIndexOf(" ");
                        if (lastindex1 > 0)
                        {
                            g2 = g2_2[0].Substring(lastindex1);
                        }
                        else
                        {
                            g2 = g2_2[0];
                        }
                    }
                    try
                    {
                        // This is only a numeric check. A non-numeric end such as a word blanks
                        // g2, and the rules below then keep row 1's text unchanged.
                        Int32 xx = Int32.Parse(g2);
                    }
                    catch
                    {
                        g2 = "";
                    }
                    // Equal ends, or an empty g2, keep row 1's range. An empty g1 with a numeric
                    // g2 takes row 2's range, and two empty parts give "".
                    if (g1 != g2)
                    {
                        if (g1 != "" && g2 != "")
                        {
                            sgs = g1 + "~" + g2;
                        }
                        else if (g1 != "" && g2 == "")
                        {
                            sgs = ppp1[1];
                        }
                        else if (g1 == "" && g2 != "")
                        {
                            sgs = ppp2[1];
                        }
                        else
                        {
                            sgs = "";
                        }
                    }
                    else
                    {
                        sgs = ppp1[1];
                    }

                    // When exactly one of the two values contains "국활", the ranges are not joined
                    // with '~'. Both texts are listed with ", " instead, replacing the result
                    // computed above.
                    if (ppp1[1].Contains("국활"))
                    {
                        if (!ppp2[1].Contains("국활"))
                        {
                            sgs = ppp1[1] + ", " + ppp2[1];
                        }
                    }
                    else if (ppp2[1].Contains("국활"))
                    {
                        if (!ppp1[1].Contains("국활"))
                        {
                            sgs = ppp1[1] + ", " + ppp2[1];
                        }
                    }
                }
                // The Column4 pair uses the same '~' range rules as Column3, but without the "국활"
                // exception.
                if (ppp1[2] == ppp2[2])
                {
                    sgt = ppp1[2];
                }
                else
                {
                    string g1 = ppp1[2].Split(new char[] { '~' })[0].Trim();
                    string g2 = "";
                    string[] g2_2 = ppp2[2].Split(new char[] { '~' });
                    if (g2_2.Length > 1)
                    {
                        g2 = g2_2[g2_2.Length - 1].Trim();
                    }
                    else
                    {
                        int lastindex1 = g2_2[0].Trim().LastIndexOf(" ");
                        if (lastindex1 > 0)
                        {
                            g2 = g2_2[0].Substring(lastindex1);
                        }
                        else
                        {
                            g2 = g2_2[0];
                        }
                    }
                    try
                    {
                        Int32 xx = Int32.Parse(g2);
                    }
                    catch
                    {
                        g2 = "";
                    }
                    if (g1 != g2)
                    {
                        if (g1 != "" && g2 != "")
                        {
                            sgt = g1 + "~" + g2;
                        }
                        else if (g1 != "" && g2 == "")
                        {
                            sgt = ppp1[2];
                        }
                        else if (g1 == "" && g2 != "")
                        {
                            sgt = ppp2[2];
                        }
                        else
                        {
                            sgt = "";
                        }
                    }
                    else
                    {
                        sgt = ppp1[2];
                    }
                }
                string j1 = ppp1[3].Trim();
                string[] j2 = ppp2[3].Trim().Split(new char[] { ',' });
                // Example: row 1 "A, B 등" and row 2 "B, C". First the trailing " 등" is removed,
                // giving "A, B". Then B is found and skipped, and C is appended, so sjun is "A, B,
                // C". The test is a substring check with spaces removed, so any item contained
                // anywhere in row 1's text is dropped.
                if (ppp1[3] == ppp2[3])
                {
                    sjun = ppp1[3];
                }
                else
                {
                    try
                    {
                        // Substring throws when j1 has fewer than two characters. The catch then
                        // keeps j1 as it was.
                        if (j1.Substring(j1.Length - 2) == " 등")
                        {
                            j1 = j1.Substring(0, j1.Length - 2);
                        }
                    }
                    catch { }
                    sjun = j1;
                    j1 = j1.Replace(" ", "");
                    foreach (string aa44 in j2)
                    {
                        string aa0 = aa44.Trim().Replace(" ", "");
                        if (!j1.Contains(aa0))
                        {
                            sjun += ", " + aa44.Trim();
                        }
                    }
                    sjun = sjun.Trim(new char[] { ',' });
                }
                string tmpp1 = "";
                // Both reconstruction markers are stripped from each Column9 value first, so the
                // merged text carries at most the single jjpp prefix.
                string tmpp11 = ppp1[4].Replace("◆재구성(감축)", "").Replace("◆재구성(감축), ", "").Replace("◆재구성(증배)", "").Replace("◆재구성(증배), ", "").Trim(new char[] { ',' }).Trim();
                string tmpp22 = ppp2[4].Replace("◆재구성(감축)", "").Replace("◆재구성(감축), ", "").Replace("◆재구성(증배)", "").Replace("◆재구성(증배), ", "").Trim(new char[] { ',' }).Trim();
                // Equal values are kept once, an empty side takes the other side's value, and
                // otherwise the two are joined with ", ".
                if (tmpp11 == tmpp22)
                {
                    tmpp1 = tmpp11;
                }
                else if (tmpp11 == "")
                {
                    tmpp1 = tmpp22;
                }
                else if (tmpp22 == "")
                {
                    tmpp1 = tmpp11;
                }
                else {
                    tmpp1 = tmpp11 + ", " + tmpp22;
                }
                stjun = jjpp + tmpp1;
                // Example: with jjpp set and both notes empty, stjun is "◆재구성(감축), ". The trim
                // turns it into "◆재구성(감축)," and TrimEnd then removes the trailing comma.
                stjun = stjun.Trim().TrimEnd(new char[] { ',' });
                
                // The Column55 and Column_sp3 pairs are combined by their own helpers rather than
                // by the rules above.
                jujae = make_jujae_hap_nae(jujae1, jujae2);
                sp3 = make_sungch_hap_nae(sp31, sp32);
                        
                // These caps apply only to built values. Lookup results and dialog edits are not
                // shortened here, and sp3 has no cap.
                if (nn.Length > 200) nn = nn.Substring(0, 200);
                if (dan.Length > 50) dan = dan.Substring(0, 50);
                if (sgs.Length > 15) sgs = sgs.Substring(0, 15);
                if (sgt.Length > 15) sgt = sgt.Substring(0, 15);
                if (sjun.Length > 150) sjun = sjun.Substring(0, 150);
                if (stjun.Length > 50) stjun = stjun.Substring(0, 50);
                if (jujae.Length > 100) jujae = jujae.Substring(0, 100);
            }

            // The dialog appears only when the first lookup missed. It receives both originals
            // (the 1 and 2 properties) and the proposed merged values.
            if (rrss1 == "0")
            {
                pop_makeone vv1 = new pop_makeone();
                
                if (subjj == "A" || subjj == "B")
                {
                    vv1.Ee_bigo_disable = true;
                }
                else if (isjundam)  // 영역이 A/B로 나누어졌을 때
                {
                    // Under isjundam this reads the second character of subjj, so subjj must then
                    // be at least two characters long.
                    if (subjj[1].ToString() == "A" || subjj[1].ToString() == "B")
                    {
                        vv1.Ee_bigo_disable = true;
                    }
                }

                // Ee_changche is also set when subjj contains '_' and the second character of its
                // first '_' part is one of 창, 자, 동, 봉, 진 or 안. The catch covers a first part
                // shorter than two characters.
                if (outcall_changche)
                    vv1.Ee_changche = outcall_changche;
                else
                {
                    string[] ci1 = subjj.Split(new char[] { '_' });
                    if (ci1.Length >= 2)
                    {
                        try
                        {
                            string ci2 = ci1[0][1].ToString();
                            if (ci2 == "창" || ci2 == "자" || ci2 == "동" || ci2 == "봉" || ci2 == "진" || ci2 == "안")
                            {
                                vv1.Ee_changche = true;
                            }
                        }
                        catch { }
                    }
                }

                vv1.Ee_nae1 = dan1;
                vv1.Ee_nae2 = dan2;
                vv1.Ee_nae = nn;
                vv1.Ee_dan1 = nn11;
                vv1.Ee_dan2 = nn12;
                vv1.Ee_dan = dan;
                vv1.Ee_page1 = sgs1;
                vv1.Ee_page2 = sgs2;
                vv1.Ee_page = sgs;
                vv1.Ee_pagebb1 = sgt1;
                vv1.Ee_pagebb2 = sgt2;
                vv1.Ee_pagebb = sgt;
                vv1.Ee_junbi1 = sjun1;
                vv1.Ee_junbi2 = sjun2;
                vv1.Ee_junbi = sjun;
                vv1.Ee_bigo1 = stjun1;
                vv1.Ee_bigo2 = stjun2;
                vv1.Ee_bigo = stjun;
                vv1.Ee_jujae1 = jujae1;
                vv1.Ee_jujae2 = jujae2;
                vv1.Ee_jujae = jujae;
                vv1.Ee_sungch1 = sp31;
                vv1.Ee_sungch2 = sp32;
                vv1.Ee_sungch = sp3;
                vv1.Ee_iuu = cah;

                // On OK, the edited values and cah replace the proposal. Any other result closes
                // the connection and returns "" before save_sj_cut and the table update run.
                if (vv1.ShowDialog() == DialogResult.OK)
                {
                    nn = vv1.Ee_nae;
                    dan = vv1.Ee_dan;
                    sgs = vv1.Ee_page;
                    sgt = vv1.Ee_pagebb;
                    sjun = vv1.Ee_junbi;
                    stjun = vv1.Ee_bigo;
                    jujae = vv1.Ee_jujae;
                    sp3 = vv1.Ee_sungch;
                    cah = vv1.Ee_iuu;
                }
                else
                {
                    ccon2dbn.Close();
                    return "";
                }
            }

            this.Cursor = Cursors.AppStarting;

            // 원래 행 차시 변경
            if (rrss1 == "0")
            {
                // The index given to save_sj_cut is oindex1 in list mode and
                // get_hangsa_fix_sno(index1) - 1 otherwise.
                int hangsa_lastrow_index = 0;
                if (outcall_hapnul)
                {
                    hangsa_lastrow_index = oindex1;
                }
                else
                {
                    hangsa_lastrow_index = get_hangsa_fix_sno(index1) - 1;
                }
                
                // The merged and both original field sets are joined with 'レ' in the same order:
                // first field, sgs, sgt, sjun, stjun, jujae, sp3.
                string srbb = dan + "レ" + sgs + "レ" + sgt + "レ" + sjun + "レ" + stjun + "レ" + jujae + "レ" + sp3;
                string save_sj1 = nn11 + "レ" + sgs1 + "レ" + sgt1 + "レ" + sjun1 + "レ" + stjun1 + "レ" + jujae1 + "レ" + sp31;
                string save_sj2 = nn12 + "レ" + sgs2 + "レ" + sgt2 + "レ" + sjun2 + "レ" + stjun2 + "レ" + jujae2 + "レ" + sp32;
                save_sj_cut(dan, nn, srbb, ahakgi_1, nn11, dan1, save_sj1
                    , s10_1, nn12, dan2, save_sj2, s10_2, hangsa_lastrow_index, subjj, ahakgi, cah, ccon2dbn);
            }

            // -------------------------------
            // >> Table - update; row select
            // -------------------------------
            string lnn1 = "-1";
            // lnn1 and lnn2 are the sno2 keys of the row to keep and the row to delete.
            string lnn2 = "-1";
            if (outcall_hapnul)
            {
                lnn1 = osno21;
                lnn2 = osno22;
            }
            else
            {
                lnn1 = dataGridView1["Column_sno2", index1].FormattedValue.ToString();
                lnn2 = dataGridView1["Column_sno2", index2].FormattedValue.ToString();
            }

            // A missing key aborts with a message box, which is shown even when showmessage is
            // false.
            if (lnn1 == "" || lnn2 == "")
            {
                ccon2dbn.Close();
                MessageBox.Show("진도 데이터에 오류가 발생했습니다.");
                return "";
            }

            OleDbCommand dbn_command1;

            // 합쳐진 내용을 DB에 갱신
            dbn_command1 = new OleDbCommand("update " + subjj + " set ssub = ?, sgs = ?, sgt = ?, sjun = ?, stjun = ?, sp_t = ?, sp3 = ? where sno2 = " + lnn1, ccon2dbn);
            dbn_command1.Parameters.AddWithValue("@ssub", nn);
            dbn_command1.Parameters.AddWithValue("@sgs", sgs);
            dbn_command1.Parameters.AddWithValue("@sgt", sgt);
            dbn_command1.Parameters.AddWithValue("@sjun", sjun);
            dbn_command1.Parameters.AddWithValue("@stjun", stjun);
            dbn_command1.Parameters.AddWithValue("@sp_t", jujae);
            dbn_command1.Parameters.AddWithValue("@sp3", sp3);
            dbn_command1.ExecuteNonQuery();

            // 1행에 합쳐진 내용을 쓰고, 2행은 삭제
            dbn_command1 = new OleDbCommand("delete from " + subjj + " where sno2 = " + lnn2, ccon2dbn);
            // The update runs before the delete, so the merged content is stored in row 1 before
            // row 2 is removed.
            dbn_command1.ExecuteNonQuery();

            // The Jet 4.0 file path is relative, so it resolves against the process's current
            // directory.
            OleDbConnection ccon5dbn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=year_table.mdb");
            ccon5dbn.Open();

            // Both branches receive both open connections, so ccon5dbn must stay open until this
            // call returns.
            if (outcall_changche)  // 창 분리시 창 과목 없애기.
            {
                dravalio.schoolmaster.apply_alldata.Form1 ff = new dravalio.schoolmaster.apply_alldata.Form1("1");
                ff.set_jucha_jindo_new_subj(ahakgi, "창", ccon5dbn, ccon2dbn);
                ff.Dispose();
            }
            else
            {
                set_selected_subj_jucha_new(ahakgi, subjj, ccon5dbn, ccon2dbn);  // 직선 찍기
            }

            ccon5dbn.Close();

            // 성취평가 기준 업데이트
            dravalio.schoolmaster.apply_alldata.Form1 uu1 = new dravalio.schoolmaster.apply_alldata.Form1("1");
            // This call receives the merged dan value and uses only the main connection.
            uu1.set_conchasi_fix(subjj, dan, ahakgi, ccon2dbn);
            uu1.Dispose();

            // ===============>>  이어 합치기 때 여기까지

            if (outcall_hapnul)
            {
                // List mode ends here with success. The grid reload, selection and flag updates
                // below are skipped.
                ccon2dbn.Close();
                return "1";
            }

            // 맨 윗줄 행 Index 저장
            int hang1 = dataGridView1.FirstDisplayedScrollingRowIndex;
            
            // 인터페이스 갱신
            load_data(ccon2dbn);

            // The connection is closed only after load_data, which receives it.
            ccon2dbn.Close();

            // 스크롤시켜서 보여준 화면을 원상태로 돌리기
            dataGridView1.ClearSelection();
            try
            {
                // After the reload, index1 is reselected. The catch covers an index1 that no
                // longer exists in the grid.
                for (int i = 0; i < dataGridView1.ColumnCount; i++)
                {
                    dataGridView1.Rows[index1].Cells[i].Selected = true;
                }
            }
            catch { }
            
            // 맨 윗줄 스크롤 원상복귀
            try { dataGridView1.FirstDisplayedScrollingRowIndex = hang1; }
            catch { }

            // 버튼을 눌렀을 때 이벤트 처리
            set_dell_rowbutton();

            // These flags and set_tonghap_sisu run only after a successful merge in grid mode.
            data_changed = true;

            do_setchasi = true;
            data_changed_timesave = true;
            set_tonghap_sisu();

            // The AppStarting cursor is set back to Default only on this path.
            this.Cursor = Cursors.Default;
            return "1";
        }
        
        public string twomake_selected_jindo(string subjj, int index1, bool showmessage, string ahakgi)
        {
            // This overload passes a null list, so it is usable only when outcall_hapnul is off,
            // because list mode indexes sjnae directly.
            return twomake_selected_jindo(subjj, index1, showmessage, ahakgi, null, -1, "");
        }

        public string twomake_selected_jindo(string subjj, int index1, bool showmessage, string ahakgi, List<string> sjnae, int osno, string osno2)
        {
            // 창 분리라면 '창' 과목으로
            if (outcall_changche)
            {
                // As in the merge, every SQL statement below then targets the "창" table.
                subjj = "창";
            }

            // These hold the single source row, which will be split into a first part (no suffix)
            // and a second part (suffix 2).
            string nn11 = "", dan11 = "", sgs11 = "", sgt11 = "", sjun11 = "", stjun11 = "", ahakgi_1 = "", jujae1 = "", sp31 = "";
            
            // 이어 합치기가 아니라면 화면에서 긁어온다.
            if (!outcall_hapnul)
            {
                nn11 = dataGridView1["Column1", index1].FormattedValue.ToString();
                dan11 = dataGridView1["Column2", index1].FormattedValue.ToString();
                sgs11 = dataGridView1["Column3", index1].FormattedValue.ToString().Replace("∼", "~");
                sgt11 = dataGridView1["Column4", index1].FormattedValue.ToString().Replace("∼", "~");
                sjun11 = dataGridView1["Column7", index1].FormattedValue.ToString();
                stjun11 = dataGridView1["Column9", index1].FormattedValue.ToString();
                jujae1 = dataGridView1["Column55", index1].FormattedValue.ToString();
                sp31 = dataGridView1["Column_sp3", index1].FormattedValue.ToString();
                ahakgi_1 = "";
                // For "통" the Column10 value is used. Under isjundam, a qualifying subject instead
                // moves the Column_sp3 value into ahakgi_1 and clears sp31.
                if (subjj == "통")
                {
                    ahakgi_1 = dataGridView1["Column10", index1].FormattedValue.ToString();
                }
                else if (isjundam)  // 전담일 때
                {
                    string[] crsb1 = subjj.Split(new char[] { '_' });
                    if (crsb1.Length >= 2)
                    {
                        try
                        {
                            string crsb2 = crsb1[0][1].ToString();
                            if (crsb2 == "창" || crsb2 == "자" || crsb2 == "동" || crsb2 == "봉" || crsb2 == "진" || crsb2 == "안")
                            {
                                ahakgi_1 = sp31;
                                sp31 = "";
                            }
                        }
                        catch { }
                    }
                }
            }
            // 이어 합치기라면 입력 정보를 가져온다.
            else
            {
                // Same list layout as the merge, but index 8 is always read, so nine entries are
                // required. sjnae is not null-checked here.
                nn11 = sjnae[0];
                dan11 = sjnae[1];
                sgs11 = sjnae[2];
                sgt11 = sjnae[3];
                sjun11 = sjnae[4];
                stjun11 = sjnae[5];
                jujae1 = sjnae[6];
                sp31 = sjnae[7];
                ahakgi_1 = sjnae[8];
            }

            // Defaults: both parts start with the source's Column1 value and term. Only the first
            // part inherits jujae1.
            string dan = nn11;
            string nn = "";
            string sgs = "";
            string sgt = "";
            string sjun = "";
            string stjun = "";
            string ahakgi_1_value = ahakgi_1; // 학기
            string jujae = jujae1;
            string sp3 = "";

            string dan2 = nn11;
            string nn2 = "";
            string sgs2 = "";
            string sgt2 = "";
            string sjun2 = "";
            string stjun2 = "";
            string ahakgi_2 = ahakgi_1;
            string jujae2 = "";
            string sp32 = "";

            string v10 = "";
            OleDbConnection ccon2dbn = new OleDbConnection(this.ConStr1);
            ccon2dbn.Open();
            // The lookup returns "0", or two 'レ' records joined by 'ヲ', one per part, each using
            // the merge's field order. It also fills v10.
            string nm1 = search_dbnae_done_reduced(nn11, dan11, ahakgi_1, subjj, ahakgi, true, ref v10, ccon2dbn);

            if (nm1 != "0")
            {
                string[] nm2 = nm1.Split(new char[] { 'ヲ' });
                if (nm2.Length >= 2)
                {
                    string[] nm21 = nm2[0].Split(new char[] { 'レ' });
                    string[] nm22 = nm2[1].Split(new char[] { 'レ' });
                    // If either record has fewer than nine fields, the result is treated as a miss
                    // by resetting nm1 to "0", so the dialog is shown.
                    if (nm21.Length >= 9 && nm22.Length >= 9)
                    {
                        dan = nm21[2];
                        nn = nm21[0];
                        sgs = nm21[3];
                        sgt = nm21[4];
                        sjun = nm21[5];
                        stjun = nm21[6];
                        ahakgi_1_value = nm21[1];
                        if (nm21.Length >= 9)
                        {
                            jujae = nm21[7];
                            sp3 = nm21[8];
                        }
                        dan2 = nm22[2];
                        nn2 = nm22[0];
                        sgs2 = nm22[3];
                        sgt2 = nm22[4];
                        sjun2 = nm22[5];
                        stjun2 = nm22[6];
                        ahakgi_2 = nm22[1];
                        if (nm22.Length >= 9)
                        {
                            jujae2 = nm22[7];
                            sp32 = nm22[8];
                        }
                    }
                    else nm1 = "0";
                }
                else nm1 = "0";
            }

            // The second lookup overrides the first one's values when it hits. nm1 still decides
            // whether the dialog and save_sj_double run.
            string rs1 = search_db_recommand_double_nae_one(nn11, dan11, ahakgi_1, true, subjj, ayear, ref v10);
            if (rs1 != "0")
            {
                string[] rs2 = rs1.Split(new char[] { 'ヲ' });
                if (rs2.Length >= 2)
                {
                    string[] rs21 = rs2[0].Split(new char[] { 'レ' });
                    string[] rs22 = rs2[1].Split(new char[] { 'レ' });
                    if (rs21.Length >= 9 && rs22.Length >= 9)
                    {
                        dan = rs21[2];
                        nn = rs21[0];
                        sgs = rs21[3];
                        sgt = rs21[4];
                        sjun = rs21[5];
                        stjun = rs21[6];
                        ahakgi_1_value = rs21[1];
                        if (rs21.Length >= 9)
                        {
                            jujae = rs21[7];
                            sp3 = rs21[8];
                        }
                        dan2 = rs22[2];
                        nn2 = rs22[0];
                        sgs2 = rs22[3];
                        sgt2 = rs22[4];
                        sjun2 = rs22[5];
                        stjun2 = rs22[6];
                        ahakgi_2 = rs22[1];
                        if (rs22.Length >= 9)
                        {
                            jujae2 = rs22[7];
                            sp32 = rs22[8];
                        }
                    }
                    else rs1 = "0";
                }
                else rs1 = "0";
            }

            // Example: get_continue_nae_chasi returning "0" for "A" yields "A -1-" and "A -2-".
            // Returning "Aロ2" yields "A -2-" and "A -3-". int.Parse throws if the part after 'ロ'
            // is not an integer.
            if (nn == "")
            {
                string chk1 = smhamsu.SubjectNameHelper.get_continue_nae_chasi(dan11);
                if (chk1 == "0")
                {
                    nn = dan11 + " -1-";
                    nn2 = dan11 + " -2-";
                }
                else
                {
                    string[] chk2 = chk1.Split(new char[] { 'ロ' });
                    string chk3 = chk2[0];
                    int chk4 = int.Parse(chk2[1]);
                    int chk5 = chk4 + 1;
                    nn = chk3 + " -" + chk4.ToString() + "-";
                    nn2 = chk3 + " -" + chk5.ToString() + "-";
                }

                // Both parts copy the source fields. Only the first part's note goes through
                // get_bigo_double, and the second part's note is empty.
                dan = dan2 = nn11;
                ahakgi_1_value = ahakgi_2 = ahakgi_1;
                sgs = sgs2 = sgs11;
                sgt = sgt2 = sgt11;
                sjun = sjun2 = sjun11;
                stjun = get_bigo_double(stjun11);
                stjun2 = "";
                jujae = jujae2 = jujae1;
                sp3 = sp32 = sp31;
            }

            // The dialog shows the two proposed parts (the 1 and 2 properties) beside the original
            // (the unsuffixed properties), with Ee_twomake set.
            if (nm1 == "0")
            {
                pop_makeone ss1 = new pop_makeone();

                if (subjj == "A" || subjj == "B")
                {
                    ss1.Ee_bigo_disable = true;
                }
                else if (isjundam)  // 영역이 A/B로 나누어졌을 때
                {
                    if (subjj[1].ToString() == "A" || subjj[1].ToString() == "B")
                    {
                        ss1.Ee_bigo_disable = true;
                    }
                }

                if (outcall_changche)
                    ss1.Ee_changche = outcall_changche;
                else
                {
                    string[] ci1 = subjj.Split(new char[] { '_' });
                    if (ci1.Length >= 2)
                    {
                        try
                        {
                            string ci2 = ci1[0][1].ToString();
                            if (ci2 == "창" || ci2 == "자" || ci2 == "동" || ci2 == "봉" || ci2 == "진" || ci2 == "안")
                            {
                                ss1.Ee_changche = true;
                            }
                        }
                        catch { }
                    }
                }

                ss1.Ee_twomake = true;
                ss1.Ee_nae1 = nn;
                ss1.Ee_nae2 = nn2;
                ss1.Ee_nae = dan11;
                ss1.Ee_dan1 = dan;
                ss1.Ee_dan2 = dan2;
                ss1.Ee_dan = nn11;
                ss1.Ee_page1 = sgs;
                ss1.Ee_page2 = sgs2;
                ss1.Ee_page = sgs11;
                ss1.Ee_pagebb1 = sgt;
                ss1.Ee_pagebb2 = sgt2;
                ss1.Ee_pagebb = sgt11;
                ss1.Ee_junbi1 = sjun;
                ss1.Ee_junbi2 = sjun2;
                ss1.Ee_junbi = sjun11;
                ss1.Ee_bigo1 = stjun;
                ss1.Ee_bigo2 = stjun2;
                ss1.Ee_bigo = stjun11;
                ss1.Ee_jujae1 = jujae;
                ss1.Ee_jujae2 = jujae2;
                ss1.Ee_jujae = jujae1;
                ss1.Ee_sungch1 = sp3;
                ss1.Ee_sungch2 = sp32;
                ss1.Ee_sungch = sp31;
                ss1.Ee_iuu = v10;

                if (ss1.ShowDialog() == DialogResult.OK)
                {
                    
                    // The two edited names are passed through conv_yunchasi_arrange, and only
                    // elements 0 and 1 of its result are used.
                    string[] njc = conv_yunchasi_arrange(ss1.Ee_nae1, ss1.Ee_nae2);
                    nn = njc[0];
                    nn2 = njc[1];
                    dan = ss1.Ee_dan1;
                    dan2 = ss1.Ee_dan2;
                    sgs = ss1.Ee_page1;
                    sgs2 = ss1.Ee_page2;
                    sgt = ss1.Ee_pagebb1;
                    sgt2 = ss1.Ee_pagebb2;
                    sjun = ss1.Ee_junbi1;
                    sjun2 = ss1.Ee_junbi2;
                    stjun = ss1.Ee_bigo1;
                    stjun2 = ss1.Ee_bigo2;
                    jujae = ss1.Ee_jujae1;
                    jujae2 = ss1.Ee_jujae2;
                    sp3 = ss1.Ee_sungch1;
                    sp32 = ss1.Ee_sungch2;
                    v10 = ss1.Ee_iuu;

                }
                else
                {
                    // Cancelling closes the connection and returns "" before save_sj_double or any
                    // table write.
                    ccon2dbn.Close();
                    return "";
                }
            }
            
            this.Cursor = Cursors.AppStarting;

            // 원래 행 차시 변경
            if (nm1 == "0")
            {
                // List mode uses osno - 1 as the index, and grid mode uses
                // get_hangsa_fix_sno(index1) - 1.
                int hangsa_lastrow_index = 0;
                if (outcall_hapnul)
                {
                    hangsa_lastrow_index = osno - 1;
                }
                else
                {
                    hangsa_lastrow_index = get_hangsa_fix_sno(index1) - 1;
                }

                // The original row and both parts are joined with 'レ' in the order first field,
                // sgs, sgt, sjun, stjun, jujae, sp3.
                string rsrb = nn11 + "レ" + sgs11 + "レ" + sgt11 + "レ" + sjun11 + "レ" + stjun11 + "レ" + jujae1 + "レ" + sp31;
                string save_sj1 = dan + "レ" + sgs + "レ" + sgt + "レ" + sjun + "レ" + stjun + "レ" + jujae + "レ" + sp3;
                string save_sj2 = dan2 + "レ" + sgs2 + "レ" + sgt2 + "レ" + sjun2 + "レ" + stjun2 + "レ" + jujae2 + "レ" + sp32;
                save_sj_double(nn11, dan11, rsrb, ahakgi_1, dan, nn, save_sj1, ahakgi_1_value, dan2, nn2
                    , save_sj2, ahakgi_2, hangsa_lastrow_index, subjj, ahakgi, v10, ccon2dbn);
            }

            // ------------------------------
            // >> Table - update; row select
            // ------------------------------
            string lnn1 = "";
            // lnn1 is the sno2 key of the source row, and lnn2 is its sno order value, used by the
            // renumbering below.
            int lnn2 = -1;
            if (outcall_hapnul)
            {
                lnn1 = osno2;
                lnn2 = osno;
            }
            else 
            {
                lnn1 = dataGridView1["Column_sno2", index1].FormattedValue.ToString();
                lnn2 = get_hangsa_fix_sno(index1);
            }

            if (lnn2 == -1 || lnn1 == "")
            {
                ccon2dbn.Close();
                MessageBox.Show("진도 데이터에 오류가 발생했습니다.");
                return "";
            }

            OleDbCommand dbn_command1;
            OleDbDataReader dbn_reader;

            // 원 행에 수정 내용 갱신
            dbn_command1 = new OleDbCommand("update " + subjj + " set sdan = ?, ssub = ?, sgs = ?, sgt = ?, sjun = ?, stjun = ?, sp_t = ?, sp3 = ? where sno2 = " + lnn1, ccon2dbn);
            dbn_command1.Parameters.AddWithValue("@sdan", dan);
            dbn_command1.Parameters.AddWithValue("@ssub", nn);
            dbn_command1.Parameters.AddWithValue("@sgs", sgs);
            dbn_command1.Parameters.AddWithValue("@sgt", sgt);
            dbn_command1.Parameters.AddWithValue("@sjun", sjun);
            dbn_command1.Parameters.AddWithValue("@stjun", stjun);
            dbn_command1.Parameters.AddWithValue("@sp_t", jujae);
            dbn_command1.Parameters.AddWithValue("@sp3", sp3);
            dbn_command1.ExecuteNonQuery();

            // DB 순서(sno)를 변경시켜 준다.
            int sno_num = 5000;
            // Rows up to and including the source get sno values of 5000, 5001, and so on, keeping
            // their order.
            OleDbCommand dbncommand_ = new OleDbCommand("Select sno2 From " + subjj + " Where sno <= " + lnn2.ToString() + " order by sno", ccon2dbn);
            dbn_reader = dbncommand_.ExecuteReader();
            while (dbn_reader.Read())
            {
                new OleDbCommand("update " + subjj + " set sno = " + sno_num.ToString() + " where sno2 = " + dbn_reader[0].ToString(), ccon2dbn).ExecuteNonQuery();
                sno_num++;
            }
            dbn_reader.Close();
            sno_num = 8000;
            // Later rows get 8000 and up. The sno < 5000 bound excludes rows the first loop just
            // moved, so this scheme requires every sno to be below 5000 on entry. Example: with
            // sno values 1 to 4 and lnn2 = 2, rows become 5000, 5001, 8000, 8001.
            OleDbCommand dbncommand2_ = new OleDbCommand("Select sno2 From " + subjj + " Where sno > " + lnn2.ToString() + " and sno < 5000 order by sno", ccon2dbn);
            dbn_reader = dbncommand2_.ExecuteReader();
            while (dbn_reader.Read())
            {
                new OleDbCommand("update " + subjj + " set sno = " + sno_num.ToString() + " where sno2 = " + dbn_reader[0].ToString(), ccon2dbn).ExecuteNonQuery();
                sno_num++;
            }
            dbn_reader.Close();

            // DB에 신규 행 생성-진도 기입
            dbn_command1 = new OleDbCommand("insert into " + subjj + "(sno, sdan, ssub, sgs, sgt, sjun, stjun, ayoung, sp_t, sp3) values( 7000, ?, ?, ?, ?, ?, ?, ?, ?, ?)", ccon2dbn);
            dbn_command1.Parameters.AddWithValue("@sdan", dan2);
            dbn_command1.Parameters.AddWithValue("@ssub", nn2);
            dbn_command1.Parameters.AddWithValue("@sgs", sgs2);
            dbn_command1.Parameters.AddWithValue("@sgt", sgt2);
            dbn_command1.Parameters.AddWithValue("@sjun", sjun2);
            dbn_command1.Parameters.AddWithValue("@stjun", stjun2);
            dbn_command1.Parameters.AddWithValue("@ayoung", ahakgi_2);
            dbn_command1.Parameters.AddWithValue("@sp_t", jujae2);
            dbn_command1.Parameters.AddWithValue("@sp3", sp32);
            dbn_command1.ExecuteNonQuery();

            // As in the merge, the relative Jet path depends on the current directory, and both
            // connections must be open for the calls below.
            OleDbConnection ccon5dbn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=year_table.mdb");
            ccon5dbn.Open();

            if (outcall_changche)  // 창 분리시 창 과목 넣어주기.
            {
                dravalio.schoolmaster.apply_alldata.Form1 ff = new dravalio.schoolmaster.apply_alldata.Form1("1");
                ff.set_jucha_jindo_new_subj(ahakgi, "창", ccon5dbn, ccon2dbn);
                ff.Dispose();
            }
            else
            {
                set_selected_subj_jucha_new(ahakgi, subjj, ccon5dbn, ccon2dbn);  // 진도 추가 했으니 직선 찍기
            }

            ccon5dbn.Close();

            // 성취평가 기준 업데이트
            dravalio.schoolmaster.apply_alldata.Form1 uu1 = new dravalio.schoolmaster.apply_alldata.Form1("1");
            // This call receives the source row's Column1 value.
            uu1.set_conchasi_fix(subjj, nn11, ahakgi, ccon2dbn);
            uu1.Dispose();

            // ===============>>  이어 합치기 때 여기까지

            if (outcall_hapnul)
            {
                // List mode returns success here, without the grid reload or flag changes.
                ccon2dbn.Close();
                return "1";
            }

            // 맨 윗줄 행 Index 저장
            int hang1 = dataGridView1.FirstDisplayedScrollingRowIndex;
            
            // 인터페이스 갱신
            load_data(ccon2dbn);

            // The connection is closed after load_data has used it.
            ccon2dbn.Close();

            // 스크롤시켜서 보여준 화면을 원상태로 돌리기
            dataGridView1.ClearSelection();
            try
            {
                // The source row at index1 is reselected. The catch covers an index that is no
                // longer present.
                for (int i = 0; i < dataGridView1.ColumnCount; i++)
                {
                    dataGridView1.Rows[index1].Cells[i].Selected = true;
                }
            }
            catch { }
            
            // 맨 윗줄 스크롤 원상복귀
            try { dataGridView1.FirstDisplayedScrollingRowIndex = hang1; }
            catch { }

            // 버튼을 눌렀을 때 이벤트 처리
            set_dell_rowbutton();

            // These state flags and set_tonghap_sisu are updated only after a successful split in
            // grid mode.
            data_changed = true;

            do_setchasi = true;
            data_changed_timesave = true;
            set_tonghap_sisu();

            // The cursor is restored only on this successful grid-mode path.
            this.Cursor = Cursors.Default;
            return "1";
        }

    }
}
