/*
 * Builds word-processor documents in HML markup, saved with an .hwp extension, by loading template
 * fragments from disk, replacing placeholder strings in them with data drawn from several Jet
 * databases through a g_siilsu_get.Form1 helper, and writing or handing on the result. The weekly
 * progress report walks each semester's weeks in groups of four and picks a first, middle or last
 * page template for each group. It hands each group to h_sjjindo_allsubj_week, which fills one
 * page and stretches its row heights to fit the text, and joins the pages with a page-break
 * paragraph between a shared header and footer fragment. The subject-hours report collects
 * per-semester totals, per-year totals and weekly rows from the helper, encodes them as key/value
 * strings and passes them to hml_maker_h_subj_sisu. Overloads that take open connections let a
 * caller reuse them across many calls; the others open and close their own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace dravalio.schoolmaster.sm_hml_maker
{
  public partial class Form1: System.Windows.Forms.Form
  {

    /// <summary>
    /// Writes the weekly progress document for one grade to hwp\ and opens it; hakgi "1" or "2"
    /// limits it to that semester, "0" produces both, one after the other.
    /// </summary>
    public void h_sjjindo_allsubj_allweek(string syear, string hakgi)
    {
      System.Text.StringBuilder hml_pstr = new System.Text.StringBuilder(2000000);
      // Closes the current paragraph and opens a new one with PageBreak="true"; it goes before
      // every page except the first so that each four-week group starts on a new page.
      string pp = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
      // Template folder names for semester 1 (dbs1) and semester 2 (dbs2): "sjaweek" plus a
      // grade-band digit plus an "a"/"ab" suffix. For example, grade 4 with both A and B hours in
      // semester 1 gives "sjaweek3ab".
      string dbs1 = "sjaweek";
      string dbs2 = "sjaweek";
      string st1 = "";
      string st2 = "";
      string st3 = "";
      string en1 = "";
      string en2 = "";
      string en3 = "";
      // True when a semester has only B hours. That semester then uses the single-slot "a"
      // template, and B is written into the A placeholders.
      bool ab1 = false;
      bool ab2 = false;

      // Grades are paired into bands 1, 3 and 5; any other syear adds no digit, so the folder name
      // lacks the band.
      if (syear == "1" | syear == "2")
      {
        dbs1 += "1";
        dbs2 += "1";
      }
      else if (syear == "3" | syear == "4")
      {
        dbs1 += "3";
        dbs2 += "3";
      }
      else if (syear == "5" | syear == "6")
      {
        dbs1 += "5";
        dbs2 += "5";
      }
      string ss1 = inicls.IniControl.getIni(".\\orid.ini", "subj", syear);
      string ss2 = ss1;
      g_siilsu_get.Form1 g_siilsu = new g_siilsu_get.Form1(1);
      // Indices 0 and 1 are the A and B flags for semester 1, and 2 and 3 are the same flags for
      // semester 2, as the ss1/ss2 and dbs1/dbs2 branches below read them.
      int[] hakgi_hakja_ab = g_siilsu.hakgi_hakja_sisu2(syear);
      if (hakgi_hakja_ab[0] > 0)
      {
        ss1 = ss1 + ",A";
      }
      if (hakgi_hakja_ab[1] > 0)
      {
        ss1 = ss1 + ",B";
      }
      if (hakgi_hakja_ab[2] > 0)
      {
        ss2 = ss2 + ",A";
      }
      if (hakgi_hakja_ab[3] > 0)
      {
        ss2 = ss2 + ",B";
      }
      List<string> ss1_list = new List<string>(ss1.Split(','));
      List<string> ss2_list = new List<string>(ss2.Split(','));
      // Both A and B present selects the "ab" templates, exactly one selects "a", and neither
      // leaves the folder name without a suffix.
      if (hakgi_hakja_ab[0] > 0 & hakgi_hakja_ab[1] > 0)
      {
        dbs1 = dbs1 + "ab";
      }
      else
      {
        if (hakgi_hakja_ab[0] > 0 | hakgi_hakja_ab[1] > 0)
        {
          dbs1 = dbs1 + 'a';
          if (hakgi_hakja_ab[1] > 0)
          {
            ab1 = true;
          }
        }
      }
      if (hakgi_hakja_ab[2] > 0 & hakgi_hakja_ab[3] > 0)
      {
        dbs2 = dbs2 + "ab";
      }
      else
      {
        if (hakgi_hakja_ab[2] > 0 | hakgi_hakja_ab[3] > 0)
        {
          dbs2 = dbs2 + 'a';
          if (hakgi_hakja_ab[3] > 0)
          {
            ab2 = true;
          }
        }
      }

      // t0, t1 and t2 are the first-page, middle-page and last-page templates; semester 1 reads
      // from dbs1 and semester 2 from dbs2.
      st1 = get_fromfile(dbpath_hml + dbs1 + "\\t0");
      st2 = get_fromfile(dbpath_hml + dbs1 + "\\t1");
      st3 = get_fromfile(dbpath_hml + dbs1 + "\\t2");
      en1 = get_fromfile(dbpath_hml + dbs2 + "\\t0");
      en2 = get_fromfile(dbpath_hml + dbs2 + "\\t1");
      en3 = get_fromfile(dbpath_hml + dbs2 + "\\t2");
      // The document header always comes from the semester-1 folder, as the footer does further
      // down.
      hml_pstr.Append(get_fromfile(dbpath_hml + dbs1 + "\\a"));


      bool nusisu = false;
      // When set, the second pair of hour cells on each page repeats the planned hours instead of
      // being left blank.
      if (inicls.IniControl.getIni(".\\printhml.ini", "set", "nusisu") == "1")
      {
        nusisu = true;
      }
      int hml_sheets = 0;

      bool monh_sjallweek_mode = false;
      string conn_smmd = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb";
      // This mode also switches the database to the copy under bin\ and is passed on to bigo_week.
      if (inicls.IniControl.getIni(".\\printhml.ini", "printform", "monh_sjallweek") == "1")
      {
        monh_sjallweek_mode = true;
        //교사양식에서 월별 학사 일정 필요
        apply_month_hangsa();
        conn_smmd = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bin\\sm_md.mdb";
      }

      System.Data.OleDb.OleDbConnection Conn_smmd = new System.Data.OleDb.OleDbConnection(conn_smmd);
      Conn_smmd.Open();

      System.Data.OleDb.OleDbConnection Conn_y = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
      Conn_y.Open();

      List<string>[] monc, weeku, antc, weekc;
      // Each out array is indexed by semester, [0] or [1], with one entry per week. The loops
      // below read weeku, weekc, antc and weekbigo at the same week index, so the lists must have
      // matching lengths.
      g_siilsu.month_week_gigan_per_hakgi(out monc, out weeku, out antc, out weekc, Conn_smmd);

      List<string>[] weekbigo = g_siilsu.bigo_week(syear, false, false, false, "", false, monh_sjallweek_mode, false, Conn_smmd);
      ((System.ComponentModel.Component)(g_siilsu)).Dispose();

      // Expects at least one time_table row with u1 = '2'. Its st2 value is passed to every page
      // for the hours queries.
      System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conn_y);
      System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
      dr.Read();
      string st2year = dr[0].ToString();
      dr.Close();

      List<string> sublist = new List<string>();
      List<string> weeklist = new List<string>();
      List<string> bigo = new List<string>();
      List<string> giganlist = new List<string>();

      if (hakgi == "1" || hakgi == "0")
      {
        System.Data.OleDb.OleDbConnection Conn_sj = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
        Conn_sj.Open();

        // Weeks are buffered four at a time. The buffer is flushed when a fifth week is about to
        // be added, and flushed again after the last week. For example, 20 weeks give flushes at i
        // = 4 (st1), 8, 12 and 16 (st2), and a final flush at i = 19 (st3).
        for (int i = 0; i < weekc[0].Count; i++)
        {
          if (weeklist.Count >= 4)
          {
            string p1 = st2;
            string p2 = "";
            // Only the flush at i = 4 can pass this test, so it marks the first page.
            if (i <= 4)
            {
              p2 = "0";
              p1 = st1;
            }
            if (hml_sheets > 0)
            {
              hml_pstr.Append(pp);
            }
            // The arguments are matched by position, so this call passes weeku as weeklist, weekc
            // as weektlis, weekbigo as bigo and antc as gigan in the callee.
            hml_pstr.Append(h_sjjindo_allsubj_week(syear, "1", ss1_list, sublist, weeklist, giganlist, bigo, p2, st2year, nusisu, p1, ab1, Conn_sj, Conn_smmd, Conn_y));
            hml_sheets++;
            sublist.Clear();
            weeklist.Clear();
            giganlist.Clear();
            bigo.Clear();
          }
          sublist.Add(weeku[0][i]);
          weeklist.Add(weekc[0][i]);
          bigo.Add(antc[0][i]);
          giganlist.Add(weekbigo[0][i]);

          // Flushes the partial or full last group, which the loop never clears.
          if (i == weekc[0].Count - 1)
          {
            string p2 = "";
            string p1 = st2;
            // When the semester has five weeks or fewer, the last group still gets the first-page
            // template and p2 "0". Otherwise it gets the last-page template and p2 "1", which adds
            // the semester totals.
            if (i <= 4)
            {
              p2 = "0";
              p1 = st1;
            }
            else if (i == weekc[0].Count - 1)
            {
              p2 = "1";
              p1 = st3;
            }
            if (hml_sheets > 0)
            {
              hml_pstr.Append(pp);
            }
            hml_pstr.Append(h_sjjindo_allsubj_week(syear, "1", ss1_list, sublist, weeklist, giganlist, bigo, p2, st2year, nusisu, p1, ab1, Conn_sj, Conn_smmd, Conn_y));
            hml_sheets++;
          }
        }
        Conn_sj.Close();
      }
      // New lists are required here because the final semester-1 group stays in the buffers.
      // Without this reset, semester 2 would start with up to four leftover weeks.
      sublist = new System.Collections.Generic.List<string>();
      weeklist = new System.Collections.Generic.List<string>();
      bigo = new System.Collections.Generic.List<string>();
      giganlist = new System.Collections.Generic.List<string>();
      if (hakgi == "2" || hakgi == "0")
      {
        System.Data.OleDb.OleDbConnection Conn_sj = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
        Conn_sj.Open();

        // Mirrors the semester-1 loop, using sj2.mdb, the en templates, ss2_list and ab2.
        for (int i = 0; i < weekc[1].Count; i++)
        {
          if (weeklist.Count >= 4)
          {
            string p2 = "";
            string p1 = en2;
            if (i <= 4)
            {
              p2 = "0";
              p1 = en1;
            }

            if (hml_sheets > 0)
            {
              hml_pstr.Append(pp);
            }
            hml_pstr.Append(h_sjjindo_allsubj_week(syear, "2", ss2_list, sublist, weeklist, giganlist, bigo, p2, st2year, nusisu, p1, ab2, Conn_sj, Conn_smmd, Conn_y));
            hml_sheets++;
            sublist.Clear();
            weeklist.Clear();
            giganlist.Clear();
            bigo.Clear();
          }
          sublist.Add(weeku[1][i]);
          weeklist.Add(weekc[1][i]);
          bigo.Add(antc[1][i]);
          giganlist.Add(weekbigo[1][i]);

          if (i == weekc[1].Count - 1)
          {
            string p2 = "";
            string p1 = en2;
            if (i <= 4)
            {
              p2 = "0";
              p1 = en1;
            }
            else if (i == weekc[1].Count - 1)
            {
              p2 = "1";
              p1 = en3;
            }
            if (hml_sheets > 0)
            {
              hml_pstr.Append(pp);
            }
            hml_pstr.Append(h_sjjindo_allsubj_week(syear, "2", ss2_list, sublist, weeklist, giganlist, bigo, p2, st2year, nusisu, p1, ab2, Conn_sj, Conn_smmd, Conn_y));

            hml_sheets++;
          }
        }
        Conn_sj.Close();
      }

      Conn_smmd.Close();
      Conn_y.Close();

      // The closing fragment comes after all pages of both semesters.
      hml_pstr.Append(get_fromfile(dbpath_hml + dbs1 + "\\b"));

      string gfname = "hwp\\연간교육과정진도표(주별)_" + syear;
      gfname += "학년.hwp";
      System.IO.StreamWriter SW_file = new System.IO.StreamWriter(gfname);
      SW_file.Write(hml_pstr);
      SW_file.Close();
      // Opens the written file with the application registered for .hwp.
      System.Diagnostics.Process.Start(gfname);

    }

    /// <summary>
    /// Convenience overload: opens year_table, sm_md and the semester's sj database (sj2 for "2",
    /// otherwise sj1), builds the page, then closes all three connections.
    /// </summary>
    public System.Text.StringBuilder h_sjjindo_allsubj_week(string syear, string hakgi, List<string> sublist, List<string> weeklist, List<string> weektlist, List<string> bigo, List<string> gigan, string weekjj, string st2year, bool view_silsi, string nnn, bool changeab)
    {
      System.Data.OleDb.OleDbConnection Conn_y = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
      Conn_y.Open();
      System.Data.OleDb.OleDbConnection Conn_smmd = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
      Conn_smmd.Open();
      string conn_sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
      if (hakgi == "2")
      {
        conn_sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
      }
      System.Data.OleDb.OleDbConnection Conn_sj = new System.Data.OleDb.OleDbConnection(conn_sj);
      Conn_sj.Open();
      System.Text.StringBuilder h_hml_p = h_sjjindo_allsubj_week(syear, hakgi, sublist, weeklist, weektlist, bigo, gigan, weekjj, st2year, view_silsi, nnn, changeab, Conn_sj, Conn_smmd, Conn_y);
      Conn_y.Close();
      Conn_smmd.Close();
      Conn_sj.Close();
      return h_hml_p;

    }

    /// <summary>
    /// Builds one page from template nnn. It collects parallel placeholder and value lists for up
    /// to four week columns, computes a uniform subject row height from the text lengths, rewrites
    /// the template's row heights, and then substitutes every placeholder. weekjj "0" marks a first
    /// page, "1" a last page with semester totals, and "" a middle page.
    /// </summary>
    public System.Text.StringBuilder h_sjjindo_allsubj_week(string syear, string hakgi, List<string> sublist, List<string> weeklist, List<string> weektlis, List<string> bigo, List<string> gigan, string weekjj, string st2year, bool view_silsi, string nnn, bool changeab, System.Data.OleDb.OleDbConnection Conn_sj, System.Data.OleDb.OleDbConnection Conn_smmd, System.Data.OleDb.OleDbConnection Conn_y)
    {
      System.Text.StringBuilder hml_pstr = new System.Text.StringBuilder(200000);
      hml_pstr.Append(nnn);

      System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

      int ykind = int.Parse(hakgi);

      g_siilsu_get.Form1 g_siilsu = new g_siilsu_get.Form1(1);

      List<string> simulnyonglist = new List<string>();
      List<string> ilsulist = new List<string>();

      // For each real week, the unit text of each subject, in sublist order; these lists drive the
      // row-height estimate below.
      List<List<string>> p3p4p5 = new List<List<string>>();

      // Only the non-empty remarks, which are used to size the remarks row.
      List<string> bigo_molist = new List<string>();

      for (int i = 0; i < weektlis.Count; i++)
      {
        List<string> o_simul_one = new List<string>();
        // simulnyonglist and ilsulist must stay index-aligned, because the replacement loop pairs
        // them by position.
        simulnyonglist.Add("v_week" + i.ToString());
        ilsulist.Add(weeklist[i] + "주 ( " + gigan[i] + " )");
        simulnyonglist.Add("v_bigo" + i.ToString());
        ilsulist.Add(bigo[i].ToString());
        if (bigo[i] != "")
        {
          bigo_molist.Add(bigo[i]);
        }
        int tcnt = 0;
        int ncnt = 0;
        foreach (string subj in sublist)
        {
          string subj2 = subj;
          // With changeab set, B's data goes into the A placeholders, because the single-slot
          // template has only A cells; queries still use the real subject name.
          if (changeab && subj == "B")
          {
            subj2 = "A";
          }
          string ddan = g_siilsu.get_week_dan_chasi(subj, weektlis[i], "", syear, Conn_sj);
          simulnyonglist.Add("v_dan" + i.ToString() + "_" + subj2);
          ilsulist.Add(ddan);

          o_simul_one.Add(ddan);

          string[] s_n;
          // ss[0] and ss[1] are added into the week's two totals, and s_n holds the matching
          // display strings.
          int[] ss = g_siilsu.get_subj_week_sisu(subj, weektlis[i], st2year, hakgi, syear, out s_n, Conn_y);
          simulnyonglist.Add("v_s" + i.ToString() + "_" + subj2);
          ilsulist.Add(s_n[0]);
          simulnyonglist.Add("v_n" + i.ToString() + "_" + subj2);
          ilsulist.Add(s_n[1]);
          // When view_silsi is false, the second pair of cells is filled with empty strings so
          // that its placeholders are erased rather than left in the page.
          if (view_silsi == false)
          {
            simulnyonglist.Add("v_ss" + i.ToString() + "_" + subj2);
            ilsulist.Add("");
            simulnyonglist.Add("v_nn" + i.ToString() + "_" + subj2);
            ilsulist.Add("");
          }
          else
          {
            simulnyonglist.Add("v_ss" + i.ToString() + "_" + subj2);
            ilsulist.Add(s_n[0]);
            simulnyonglist.Add("v_nn" + i.ToString() + "_" + subj2);
            ilsulist.Add(s_n[1]);
          }
          tcnt += ss[0];
          ncnt += ss[1];
        }
        simulnyonglist.Add("v_t" + i.ToString());
        ilsulist.Add(tcnt.ToString());
        simulnyonglist.Add("v_tn" + i.ToString());
        ilsulist.Add(ncnt.ToString());
        if (view_silsi == false)
        {
          simulnyonglist.Add("v_tt" + i.ToString());
          ilsulist.Add("");
          simulnyonglist.Add("v_ttn" + i.ToString());
          ilsulist.Add("");
        }
        else
        {
          simulnyonglist.Add("v_tt" + i.ToString());
          ilsulist.Add(tcnt.ToString());
          simulnyonglist.Add("v_ttn" + i.ToString());
          ilsulist.Add(ncnt.ToString());
        }
        p3p4p5.Add(o_simul_one);
      }
      // Pads the page up to four week columns with empty values so that the placeholders of unused
      // columns are cleared. Nothing is padded when four or more weeks are passed.
      if (4 - weektlis.Count > 0)
      {
        for (int i = weektlis.Count; i < 4; i++)
        {
          simulnyonglist.Add("v_week" + i.ToString());
          ilsulist.Add("");
          simulnyonglist.Add("v_bigo" + i.ToString());
          ilsulist.Add("");
          foreach (string subj in sublist)
          {
            string subj2 = subj;
            if (changeab && subj == "B")
            {
              subj2 = "A";
            }
            simulnyonglist.Add("v_dan" + i.ToString() + "_" + subj2);
            ilsulist.Add("");
            simulnyonglist.Add("v_s" + i.ToString() + "_" + subj2);
            ilsulist.Add("");
            simulnyonglist.Add("v_n" + i.ToString() + "_" + subj2);
            ilsulist.Add("");
            simulnyonglist.Add("v_ss" + i.ToString() + "_" + subj2);
            ilsulist.Add("");
            simulnyonglist.Add("v_nn" + i.ToString() + "_" + subj2);
            ilsulist.Add("");
          }
          simulnyonglist.Add("v_t" + i.ToString());
          ilsulist.Add("");
          simulnyonglist.Add("v_tn" + i.ToString());
          ilsulist.Add("");
          simulnyonglist.Add("v_tt" + i.ToString());
          ilsulist.Add("");
          simulnyonglist.Add("v_ttn" + i.ToString());
          ilsulist.Add("");
        }
      }
      // Only the last page of a semester carries the two semester-total fields.
      if (weekjj == "1")
      {
        string[] hakgi_sisu = g_siilsu.get_hakgi_sisu_all_subj(sublist, st2year, hakgi, syear, Conn_y);
        simulnyonglist.Add("$$2_0");
        ilsulist.Add(hakgi_sisu[0]);
        simulnyonglist.Add("$$2_1");
        ilsulist.Add(hakgi_sisu[1]);
      }

      List<string> simulnyong = new List<string>();
      List<string> ilsu = new List<string>();
      // "20○○학년도" must be replaced before "○학년", because the latter is a substring of the former
      // and would otherwise be consumed first.
      simulnyong.Add("20○○학년도");
      ilsu.Add(inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
      simulnyong.Add("○학기");
      if (hakgi == "0")
      {
        ilsu.Add("");
      }
      else
      {
        ilsu.Add(hakgi + "학기");
      }
      simulnyong.Add("○학년");
      ilsu.Add(syear + "학년");
      simulnyong.Add("○반");
      ilsu.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "aban") + "반");

      simulnyong.Add("○○ 교육과정 진도표");
      ilsu.Add("연간 교육과정 진도표");
      if (changeab)
      {
        // The ロ marker shows which slot the page stands for: B when B data was moved into the A
        // cells, otherwise A.
        simulnyong.Add("ロ");
        ilsu.Add("B");
      }
      else
      {
        simulnyong.Add("ロ");
        ilsu.Add("A");
      }

      //
      //rr08 높이계산
      //

      int layout_width = 3209; //수직단위
      int layout_height = 1968; //수평작은단위

      // The usable table height depends on the page kind: first pages use a width of 6558, last
      // pages a height of 2952, and middle pages the defaults. One 1968 row per subject is then
      // taken off.
      int max_table_height = get_table_max_height(layout_width, layout_height, false);

      if (weekjj == "0")
      {
        max_table_height = get_table_max_height(6558, layout_height, false);
      }
      else if (weekjj == "1")
      {
        max_table_height = get_table_max_height(layout_width, 2952, false);
      }

      max_table_height = max_table_height - layout_height * sublist.Count;

      // 1367 is the subject row height written in the templates. The Replace below searches for
      // exactly this value, so the two must match.
      int min_subj_height = 1367;  //과목 기준 높이1,
      int opt_subj_height = 1367;  //옵션계산으로 확장된 과목 기준 높이
      int all_subj_height = sublist.Count * opt_subj_height; //과목총계
      int all_subj_txt_height = 0; //진도내용총계
      System.Drawing.Font f2 = new System.Drawing.Font("굴림", 8);
      // For each subject, measures all its week texts at width 149 in an 8-point font, then
      // converts the line count into a height with get_line_anurri_height.
      for (int subj_order = 0; subj_order < sublist.Count; subj_order++) //과목 기준
      {
        List<string> txt_lines = new List<string>();
        for (int week_order = 0; week_order < p3p4p5.Count; week_order++)
        {
          txt_lines.Add(p3p4p5[week_order][subj_order]); //한 열의 주별진도 문자를 하나의 리스트로 받는다.
        }
        int boxlines = get_boxlines_array(txt_lines, 149.0f, f2);


        int line_anurri_height = get_line_anurri_height(boxlines, 677, 960);


        all_subj_txt_height += line_anurri_height;
      }

      //진도표의 비고의 높이를  계산한 후 값을 받는다.
      if (bigo_molist.Count > 0)
      {
        int boxlines = get_boxlines_array(bigo_molist, 141, f2);

        int line_anurri_height = get_line_anurri_height3(boxlines, 151, 960);

        all_subj_txt_height += line_anurri_height;
      }

      all_subj_height += all_subj_txt_height;
      f2.Dispose();

      //확장해야 할 면적
      int layout_empty_height = max_table_height - all_subj_height;


      // Leftover height is shared evenly across subjects using integer division. For example,
      // 10000 spare units over 5 subjects gives 1367 + 2000 = 3367 per row. If 10 or fewer units
      // are spare, the rows keep 1367.
      if (layout_empty_height > 10)
      {
        int layout_one_height = layout_empty_height / sublist.Count;
        min_subj_height = opt_subj_height + layout_one_height;
      }
      else if (opt_subj_height != 0)
      {
        min_subj_height = opt_subj_height;
      }

      // Caps a row at 6000 units, however much space is left over.
      if (min_subj_height > 6000)
      {
        min_subj_height = 6000;
      }
      // Runs before any placeholder substitution, so it matches only the template's own Height
      // attributes. Every row of that height is changed, not just the subject rows.
      if (min_subj_height != opt_subj_height)
      {
        hml_pstr.Replace("Height=\"1367\"", "Height=\"" + min_subj_height.ToString() + "\"");
      }

      List<string> simulnyong_m = new List<string>();
      List<string> ilsu_m = new List<string>();

      // Line breaks inside a value become a paragraph close followed by a new paragraph: ParaShape
      // 9 for remarks and ParaShape 8 for other cells.
      string p3tit = "</CHAR></TEXT></P><P ParaShape=\"9\" Style=\"0\"><TEXT CharShape=\"8\"><CHAR>";
      string p4tit = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"8\"><CHAR>";


      // Header fields go first, then the per-week cells. StringBuilder.Replace changes every
      // occurrence of each placeholder.
      for (int i = 0; i < simulnyong.Count; i++)
      {
        hml_pstr.Replace(simulnyong[i], get_text(ilsu[i]));
      }
      for (int i = 0; i < simulnyonglist.Count; i++)
      {
        if (simulnyonglist[i].Contains("v_bigo"))
        {
          hml_pstr.Replace(simulnyonglist[i], get_text(ilsulist[i]).Replace("\r\n", p3tit));
        }
        else
        {
          hml_pstr.Replace(simulnyonglist[i], get_text(ilsulist[i]).Replace("\r\n", p4tit));
        }
      }

      System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
      return hml_pstr;
    }




    /// <summary>
    /// Builds the hours report for the class named in usd.ini.
    /// </summary>
    public void h_subj_sisu(string syear, string hakgi)
    {
      h_subj_sisu(syear, hakgi, "");
    }

    /// <summary>
    /// Opens the year and sm_md databases around the connection-taking overload and discards its
    /// string result.
    /// </summary>
    public void h_subj_sisu(string syear, string hakgi, string bname)
    {
      System.Data.OleDb.OleDbConnection Conn_y = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
      Conn_y.Open();
      System.Data.OleDb.OleDbConnection Conn_smmd = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
      Conn_smmd.Open();
      h_subj_sisu(syear, hakgi, bname, Conn_smmd, Conn_y);
      Conn_y.Close();
      Conn_smmd.Close();
    }

    /// <summary>
    /// Produces the hours report for semester "1", semester "2" or, for any other value, both in
    /// order. Each semester's results are packed into row and key/value lists and sent to
    /// hml_maker_h_subj_sisu together with a template path chosen by grade band and A/B suffix.
    /// </summary>
    string h_subj_sisu(string syear, string hakgi, string bname, System.Data.OleDb.OleDbConnection Connmd, System.Data.OleDb.OleDbConnection Conny)
    {
      List<string> hlist = new List<string>();
      if (hakgi == "1")
      {
        hlist.Add("1");
      }
      else if (hakgi == "2")
      {
        hlist.Add("2");
      }
      else
      {
        hlist.Add("1");
        hlist.Add("2");
      }

      List<List<string>> p2s = new List<List<string>>();
      List<List<string>> p3s = new List<List<string>>();
      List<List<string>> p5s = new List<List<string>>();
      List<int> p7_sisu_pyo = new List<int>();
      p7_sisu_pyo.Add(0);
      List<int> p7_sisu_y = new List<int>();
      p7_sisu_y.Add(1);
      p7_sisu_y.Add(5);
      string abstr = "";
      List<int> h1_sisu_1 = new List<int>();
      // Semester 1 must run before semester 2 when both are requested, because semester 2 reads
      // the totals kept in h1_sisu_1.
      foreach (string hap in hlist)
      {
        List<string> p2;
        List<int> hsisu, hsisu_y, p7_1, p7_2;
        // abstr is overwritten on each pass, so the template suffix comes from the last semester
        // processed.
        abstr = h_subj_sisu(syear, hap, bname, out p2, out hsisu, out hsisu_y, out p7_1, out p7_2, Connmd, Conny);
        p2s.Add(p2);
        List<string> p3 = new List<string>();
        List<string> p5 = new List<string>();
        for (int i = 0; i < hsisu.Count; i++)
        {
          // Each entry is a marker character plus the index through conv_2num, then ヲ, then the
          // value, the same key/value form used in p3 ("○학기ヲ1학기").
          p5.Add("レ" + conv_2num(i) + "ヲ" + hsisu[i].ToString());
        }
        if (hap == "1")
        {
          h1_sisu_1 = hsisu;
          // For semester 1, the second-semester total label is relabelled as the first-semester
          // total.
          p5.Add("2학기 계ヲ1학기 계");
          p3.Add("○학기ヲ1학기");
        }
        else if (hap == "2")
        {
          p3.Add("○학기ヲ2학기");
        }
        // The extra yearly sections are added only to a two-semester report, and hsisu_y, p7_1 and
        // p7_2 are filled only when hap is "2".
        if (hlist.Count == 2 && hap == "2")
        {
          for (int i = 0; i < h1_sisu_1.Count; i++)
          {
            p5.Add("け" + conv_2num(i) + "ヲ" + h1_sisu_1[i].ToString());
          }
          for (int i = 0; i < hsisu_y.Count; i++)
          {
            p5.Add("げ" + conv_2num(i) + "ヲ" + hsisu_y[i].ToString());
          }
          for (int i = 0; i < p7_1.Count; i++)
          {
            p5.Add("せ" + conv_2num(i) + "ヲ" + p7_1[i].ToString());
          }
          for (int i = 0; i < p7_2.Count; i++)
          {
            p5.Add("ぜ" + conv_2num(i) + "ヲ" + fix_plus_giho(p7_2[i]));
          }
        }

        p3s.Add(p3);
        p5s.Add(p5);

      }
      // Same grade banding as the weekly report, for example grade 6 with A only gives
      // "ssi\\ssi5a".
      string source_path = "ssi\\ssi";
      if (syear == "1" || syear == "2")
      {
        source_path += "1";
      }
      else if (syear == "3" || syear == "4")
      {
        source_path += "3";
      }
      else if (syear == "5" || syear == "6")
      {
        source_path += "5";
      }
      source_path += abstr;

      return hml_maker_h_subj_sisu(source_path, p2s, null, null, null,
                                   p3s, p5s,
                                   "교과_창체_시수책정표", p7_sisu_pyo, true, false, true, "000", 10, "11111111", 4, p7_sisu_y, "t4",
                                   null, null, null, true, null, 0, 0, null, false, 1, hakgi, syear, "a", bname, "", "");
    }

    /// <summary>
    /// Gathers the data for one semester, which must be "1" or "2" because i_hakgi indexes
    /// per-semester arrays. If the weekly lists differ in length, it shows a message and returns ""
    /// with every out list empty.
    /// </summary>
    string h_subj_sisu(string syear, string hakgi, string mmbname, out List<string> p2, out List<int> hsisu, out List<int> hsisu_y, out List<int> p7_1, out List<int> p7_2, System.Data.OleDb.OleDbConnection Conn_smmd, System.Data.OleDb.OleDbConnection Conn_y)
    {
      string abstr = "";
      p2 = new List<string>();
      hsisu = new List<int>();
      hsisu_y = new List<int>();
      p7_1 = new List<int>();
      p7_2 = new List<int>();
      // An empty class name falls back to the logged-in class stored in usd.ini.
      if (mmbname == "")
      {
        mmbname = inicls.IniControl.getIni(".\\usd.ini", "login", "aban");
      }
      System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
      int ykind = int.Parse(hakgi);
      int i_hakgi = ykind - 1;
      g_siilsu_get.Form1 g_siilsu = new g_siilsu_get.Form1(1);
      // Subject names without the creative-activities entry. Their count sets how many leading h7
      // and h1 columns are read as subjects.
      string[] subj_k1 = inicls.IniControl.getIni(".\\orid.ini", "subjlong", syear).Replace(",창체", "").Split(',');

      // Number of activity columns that follow the subjects: 4 for grades 5 and 6, otherwise 3.
      int cr_cnt = 3;
      if (syear == "5" || syear == "6")
      {
        cr_cnt = 4;
      }
      List<string> h3;
      List<string> h4;
      List<int> h5;
      List<int> h6;
      List<int>[] h7;
      List<string> h8;
      List<string> h9;
      List<int> sisu_mo, sisu_ja;
      List<int>[] sisu_ab, h_ab;

      List<int>[] h1 = g_siilsu.week_subjsisu(syear, ykind, out h5, out h6, out h3, out h4, out h8, out h9, out h7, out sisu_mo, out sisu_ja, out sisu_ab, out h_ab, Conn_smmd, Conn_y);
      List<int>[] p6 = g_siilsu.get_suup_ilsu_junilhangsailsu_per_week(syear, hakgi, h9, Conn_smmd);
      List<string>[] hbigo = g_siilsu.bigo_week(syear, false, false, false, "", false, false, false, Conn_smmd);
      int[] iwol = g_siilsu.get_monthilsu_hakgi(syear, ykind, Conn_smmd);
      if (hbigo[i_hakgi].Count != h4.Count || h4.Count != h1[i_hakgi].Count || h4.Count != p6[0].Count)
      {
        System.Windows.Forms.MessageBox.Show("주별 데이터 수가 일치하지 않아서 수업시수 책정표 한글 변환 작업을 진행할 수가 없습니다.");
        return "";
      }

      // The last index of sisu_mo is the position read for every semester total.
      int ii2 = sisu_mo.Count - 1;
      // hsisu layout: three day counts, each subject, subject total, each activity, activity
      // total, then A and B if present, then the grand total. For example, 7 subjects and 3
      // activities with A only give 3 + 7 + 1 + 3 + 1 + 1 + 1 = 17 values.
      hsisu.Add(p6[3][0]);
      hsisu.Add(p6[3][1]);
      hsisu.Add(p6[3][2]);
      for (int i = 0; i < subj_k1.Length; i++)
      {
        hsisu.Add(h7[i][ii2]);
      }
      int sisusum1 = sisu_mo[ii2];
      hsisu.Add(sisusum1);
      for (int i = subj_k1.Length; i < subj_k1.Length + cr_cnt; i++)
      {
        hsisu.Add(h7[i][ii2]);
      }
      int sisusum2 = sisu_ja[ii2];
      hsisu.Add(sisusum2);
      bool ab1 = false, ab2 = false;
      int abcnt = 0;
      List<int>[] ab_sisu = g_siilsu.get_school_sisu_hakja_hakgi(syear);

      int[] hakja_ab = g_siilsu.year_hakja_sisu(syear, Conn_y);
      int abssisu = sisu_ab[0][ii2];
      int bbsisu = sisu_ab[1][ii2];
      // A column is included when either the year's A hours or the school's planned A hours are
      // positive; B works the same way.
      if ((hakja_ab[0] > 0) | (ab_sisu[2][0] > 0))
      {
        hsisu.Add(abssisu);
        abcnt++;
        ab1 = true;
      }
      if ((hakja_ab[1] > 0) | (ab_sisu[2][1] > 0))
      {
        hsisu.Add(bbsisu);
        abcnt++;
        ab2 = true;
      }
      // The suffix matches the template folder naming: "ab" for both, "a" for one, "" for none.
      if (ab1 & ab2)
      {
        abstr = "ab";
      }
      else
      {
        if (ab1 | ab2)
        {
          abstr = "a";
        }
      }

      // The grand total always adds both A and B values, whether or not their columns were
      // included above.
      hsisu.Add(sisusum1 + sisusum2 + abssisu + bbsisu);

      // Yearly figures are built only on the semester-2 pass, in the same order as hsisu.
      if (hakgi == "2")
      {
        int sisu_jjj;
        int sisu_mmm;
        List<int> sisu_abj;
        List<int> subjsisu_hakgi = g_siilsu.year_subjsisu(syear, out sisu_jjj, out sisu_mmm, out sisu_abj, Conn_y);
        int[] p6_hakgi = g_siilsu.get_suup_ilsu_junilhangsailsu_per_week_year(syear, Conn_smmd);
        hsisu_y.Add(p6_hakgi[0]);
        hsisu_y.Add(p6_hakgi[1]);
        hsisu_y.Add(p6_hakgi[2]);
        for (int i = 0; i < subj_k1.Length; i++)
        {
          hsisu_y.Add(subjsisu_hakgi[i]);
        }
        hsisu_y.Add(sisu_mmm);
        for (int i = subj_k1.Length; i < subj_k1.Length + cr_cnt; i++)
        {
          hsisu_y.Add(subjsisu_hakgi[i]);
        }
        hsisu_y.Add(sisu_jjj);
        if (ab1)
        {
          hsisu_y.Add(sisu_abj[0]);
        }
        if (ab2)
        {
          hsisu_y.Add(sisu_abj[1]);
        }
        hsisu_y.Add(sisu_jjj + sisu_mmm + sisu_abj[0] + sisu_abj[1]);

        List<int> p7_2_all = g_siilsu.get_school_psisu_yaer(syear);

        int t_sisu_p = 0;

        // The last element of p7_2_all is taken as the activity total and every earlier element as
        // a subject value. p7_1 lists the subjects, their sum, the activity value, the optional
        // A/B plans and the overall total.
        for (int i = 0; i < p7_2_all.Count - 1; i++)
        {
          p7_1.Add(p7_2_all[i]);
          t_sisu_p += p7_2_all[i];
        }
        p7_1.Add(t_sisu_p);
        p7_1.Add(p7_2_all[p7_2_all.Count - 1]);

        int t_sisu_p_2 = t_sisu_p + p7_2_all[p7_2_all.Count - 1];

        if (ab1)
        {
          p7_1.Add(ab_sisu[2][0]);
        }
        if (ab2)
        {
          p7_1.Add(ab_sisu[2][1]);
        }
        p7_1.Add(t_sisu_p_2 + ab_sisu[2][0] + ab_sisu[2][1]);

        for (int i = 0; i < p7_2_all.Count - 1; i++)
        {
          int sis = subjsisu_hakgi[i] - p7_2_all[i];
          p7_2.Add(sis);
        }

        // Each entry in p7_2 is actual minus planned. For example, p7_2_all = [100, 120, 50] with
        // actual 102 and 118, a subject total of 220 and an activity total of 52 gives [2, -2, 0,
        // 2, …, 2].
        int srt = sisu_mmm - t_sisu_p;
        p7_2.Add(srt);

        int srt2 = sisu_jjj - p7_2_all[p7_2_all.Count - 1];
        p7_2.Add(srt2);

        int srt3 = 0;
        if (ab1)
        {
          int srt4 = sisu_abj[0] - ab_sisu[2][0];
          p7_2.Add(srt4);
          srt3 = srt4;
        }
        if (ab2)
        {
          int srt4 = sisu_abj[1] - ab_sisu[2][1];
          p7_2.Add(srt4);
          srt3 += srt4;
        }
        p7_2.Add(srt + srt2 + srt3);
      }
      // One row per week, with cells joined by も: the month with its day count in brackets, two
      // week fields, three day counts, the subject columns, h6, the activity columns, h5, optional
      // A/B, the week total and the remark.
      for (int i = 0; i < h9.Count; i++)
      {
        string s1 = h3[i] + "\r\n[" + iwol[idx_month(h3[i])].ToString() + "]も" + h4[i] + "も" + h8[i] + "も" + p6[0][i].ToString() + "も" + p6[1][i].ToString() + "も" + p6[2][i].ToString();
        string s2 = "";
        for (int j = 0; j < h1.Length - cr_cnt; j++)
        {
          s2 += "も" + h1[j][i].ToString();
        }
        string s3 = "も" + h6[i].ToString();
        string s4 = "";
        for (int j = h1.Length - cr_cnt; j < h1.Length; j++)
        {
          s4 += "も" + h1[j][i].ToString();
        }
        string s5 = "も" + h5[i].ToString();
        if (ab1)
        {
          s5 += "も" + h_ab[0][i].ToString();
        }
        if (ab2)
        {
          s5 += "も" + h_ab[1][i].ToString();
        }

        // The week total always includes both h_ab columns, even when their cells were not added
        // to the row.
        int week_total = h5[i] + h6[i] + h_ab[0][i] + h_ab[1][i];
        string s6 = "も" + week_total.ToString();
        string bigo1 = hbigo[i_hakgi][i];
        string s7 = "も" + bigo1;
        string s8 = s1 + s2 + s3 + s4 + s5 + s6 + s7;
        p2.Add(s8);
      }
      List<string> simulnyong_m = new List<string>();
      List<string> ilsu_m = new List<string>();
      simulnyong_m.Add("20○○학년도");
      ilsu_m.Add(inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
      simulnyong_m.Add("○학기");
      if (hakgi == "0")
      {
        ilsu_m.Add("");
      }
      else
      {
        ilsu_m.Add(hakgi + "학기");
      }
      if (hakgi == "1")
      {
        simulnyong_m.Add("증감 현황");
        ilsu_m.Add("1학기 계");
      }
      simulnyong_m.Add("○학년");
      ilsu_m.Add(syear + "학년");
      simulnyong_m.Add("○반");
      ilsu_m.Add(mmbname + "반");

      System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
      return abstr;
    }
  }
}
