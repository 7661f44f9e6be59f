/*
 * Builds an all-grade event plan document for one semester. It reads event data through a
 * g_siilsu_get.Form1 helper over a Jet OLE DB connection and turns each event entry into a grid
 * row, with a parallel row of cell style codes. It also collects label and value text lines, then
 * hands everything to hml_maker_hangsa2. The connection must stay open until get_banh_nae2
 * returns, after which the helper is disposed and the connection closed. Cells are joined with
 * 'も', and each label is joined to its value with 'ヲ'.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;

namespace dravalio.schoolmaster.sm_hml_maker
{
    /// <summary>
    /// SM_HWP_MAKER 폼
    /// </summary>
    public partial class Form1 : Form
    {        
        /// <summary>
        /// hml 행사 2 - 전학년 학기별
        /// </summary>
        /// <param name="hakgi">학기</param>
        public void hml_hangsa2_allyear(int hakgi){
            
            Cursor.Current = Cursors.WaitCursor;

            List<List<string>> grids = new List<List<string>>();
            List<List<string>> gcols = new List<List<string>>();
            List<List<string>> ch = new List<List<string>>();
            List<List<string>> ch2 = new List<List<string>>();
            List<List<string>> grid_wides = new List<List<string>>();
            List<string> ht = new List<string>();
            List<string> body = new List<string>();
            List<string> body_wides = new List<string>();
            List<int> ch_alignments = new List<int>();
            List<int> wides = new List<int>();

            //G시일수 사용
            g_siilsu_get.Form1 gs = new g_siilsu_get.Form1(1);
            string connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb";
            // When the monh1 flag in printhml.ini is "1", apply_month_hangsa runs first and the
            // database path switches to the bin folder.
            if (inicls.IniControl.getIni(".\\printhml.ini", "printform", "monh1") == "1")
            {
                apply_month_hangsa();
                connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bin\\\\sm_md.mdb";

            }
            OleDbConnection conn = new OleDbConnection(connStr);

            conn.Open();

            Dictionary<string, string> saca, byda;
            string[][] sfjs;
            List<string> jobals;
            gs.get_hangsa_info("0", hakgi, out saca, out byda, out sfjs, out jobals, conn);
            Dictionary<string, string>[] sys = new Dictionary<string, string>[2] { saca, byda };
            int max_gysi = gs.max_gysi_hangsa("0", conn);
            // Each event value expands to max_gysi cells, with a floor of 6 columns.
            if (max_gysi < 6) max_gysi = 6;

            List<string> ln1 = new List<string>();
            for (int sy = 0; sy < sys.Length; sy++)
            {
                foreach (KeyValuePair<string, string> pair in sys[sy])
                {
                    // Key parts 1 to 3 are read, so a key needs at least four 'レ'-separated parts.
                    string[] k_splt = pair.Key.Split('レ');
                    string[] v_splt = pair.Value.Split('レ');

                    // For example, key part 2 "3.2" and part 3 "월" give the leading cells
                    // "3も3.2(월)も" followed by key part 1.
                    string ln = k_splt[2].Split('.')[0] + "も" + k_splt[2] + "(" + k_splt[3] + ")も" + k_splt[1] + "も";
                    string ln_back = "";
                    string ln_back_ar = "";

                    foreach (string v in v_splt)
                    {
                        // Value "0" yields max_gysi empty cells and no style codes.
                        if (v == "0")
                        {
                            for (int a = 0; a < max_gysi; a++) { ln_back += "も"; ln_back_ar += "も"; }
                        }
                        else if (v == "6")
                        {
                            // The leading space lands at the front of the first label cell, and
                            // each following cell gets one character of the label.
                            ln_back += " ";
                            string chrs = " 전일행사       ";
                            for (int a = 0; a < max_gysi; a++) ln_back += chrs[a] + "も";

                            string between_ar = "";
                            // Style codes mark first, middle and last cells; with max_gysi 6 this
                            // gives "26も27も27も27も27も28も".
                            for (int a = 1; a < max_gysi - 1; a++) between_ar += "27も";
                            ln_back_ar += "26も" + between_ar + "28も";
                        }
                        else if (v == "11")
                        {
                            ln_back += " ";
                            string chrs = " 월간행사       ";
                            for (int a = 0; a < max_gysi; a++) ln_back += chrs[a] + "も";

                            string between_ar = "";
                            for (int a = 1; a < max_gysi - 1; a++) between_ar += "24も";
                            ln_back_ar += "23も" + between_ar + "25も";
                        }
                        else
                        {
                            // Any other value is a comma list that needs at least max_gysi
                            // entries; "0" entries become empty cells.
                            string[] v_ar = v.Split(',');
                            for (int idx = 0; idx < max_gysi; idx++)
                            {
                                if (v_ar[idx] != "0") ln_back += v_ar[idx] + "も"; else ln_back += "も";
                                ln_back_ar += "も";
                            }
                        }
                    }

                    // Drops the trailing 'も'. Every branch appends at least one cell, so the
                    // string is never empty here.
                    ln_back = ln_back.Substring(0, ln_back.Length - 1);
                    ln_back_ar = ln_back_ar.Substring(0, ln_back_ar.Length - 1);

                    ln1.Add(ln + ln_back);
                    // Three empty style cells line up with the three leading key columns of the
                    // row.
                    body_wides.Add("ももも" + ln_back_ar);

                }

            }

            string banh_nae2 = gs.get_banh_nae2("0", conn);

            gs.Dispose();
            conn.Close();


            // An extra heading line is added only when the remark text is empty.
            if (banh_nae2 == "") body.Add("< 학급별로 날짜가 다른 행사 >ヲ< 비고 >");
            body.Add("▣비고ヲ" + banh_nae2);
            

            List<string> ht1 = new List<string>();
            List<string> dt1 = new List<string>();

            ht1.Add("○학기");
            string dt = hakgi + "학기";
            // Semester 0 shows no semester text.
            if (hakgi == 0) dt = "";
            dt1.Add(dt);

            for (int k = 0; k < ht1.Count; k++)
            {
                ht.Add(ht1[k] + "ヲ" + dt1[k]);
            }

            bool sfjs_ab_fill = false;
            bool sfjs_ba_fill = false;
            // The third-to-last and second-to-last positions of the first row are checked in every
            // row; this assumes all six rows are at least that long.
            int la_idx = sfjs[0].Length - 3;
            int la_idx2 = sfjs[0].Length - 2;

            string chrs2 = "けげせぜてで";
            for (int i = 0; i < 6; i++)
            {
                for (int k = 0; k < sfjs[i].Length; k++)
                {

                    // Each label is one character of chrs2 for the row, then conv_2num of the
                    // column index; fix_0_mu formats the value.
                    body.Add(chrs2[i] + conv_2num(k) + "ヲ" + fix_0_mu(sfjs[i][k]));
                    if (k == la_idx && sfjs[i][k] != "0") sfjs_ab_fill = true;
                    if (k == la_idx2 && sfjs[i][k] != "0") sfjs_ba_fill = true;

                }
            }

            Cursor.Current = Cursors.Default;


            grids.Add(ln1);

            string form_name = "행사운영계획[2]";
            // The form id carries the column count, for example "hangsa2_6".
            string form_id = "hangsa2_" + max_gysi;
            string filter1 = "t3s";

            // The filter gets "ab" when both checked columns hold a non-zero value in some row,
            // and "a" when only one does.
            if (sfjs_ab_fill && sfjs_ba_fill) filter1 += "ab";
            else if (sfjs_ab_fill || sfjs_ba_fill) filter1 += "a";

            gcols.Add(ht);
            ch.Add(body);
            grid_wides.Add(body_wides);

            wides.Add(3);
            ch_alignments.Add(0);

            // The first grid, the header list, the body list and the style rows are each passed as
            // single-element lists; ch2 stays empty.
            hml_maker_hangsa2(form_id, grids, null, null, ch2, gcols, ch, form_name, ch_alignments, true, false, true, "010",
                0, "11111111", 3, wides, "", grid_wides, null, null, true, null, 0, 0, null, false,
                1, "", "", "", "", "", "",
                null, null, null, filter1, banh_nae2);


            
        }

                    

}
}
