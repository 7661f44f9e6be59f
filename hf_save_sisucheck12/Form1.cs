/*
 * Builds yearly plan documents of school days and teaching hours from the database named by
 * ConStr2 and from settings in sett.ini, printhml.ini and inis.ini, writes each document under
 * .\hwp and opens it. Three builders share one flow: read the settings, collect each semester's
 * weeks and months, load the per-grade hour sources, measure remark heights and stretch them to a
 * fixed table height, then fill template fragments row by row. The order is semester 1, a page
 * break, semester 2, then the totals. The string constructors pick a builder by their argument and
 * run it while the object is created. The conv_uninum methods and search_borderfill_change_value
 * restyle single day cells inside the row being built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.g_siilsu_get;

namespace dravalio.schoolmaster.hf_save_sisucheck12
{
    /// <summary>
    /// Form whose string constructors produce one of the plan documents while the object is being
    /// created. Only the parameterless constructor builds the controls, so button1 exists only
    /// then.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// Backing field for Monthh. It starts false, and apart from the getter nothing in this
        /// class reads it, so its only effect comes through the setter changing ConStr2.
        /// </summary>
        private bool monthh;

        /// <summary>
        /// Container for designer components. InitializeComponent adds button1 to Controls, not to
        /// this container, and never assigns components, so it stays null and Dispose skips it.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Exists only on instances built by the parameterless constructor. Its Click handler runs
        /// the whole-school report with template set 1 and requests banh handling.
        /// </summary>
        private Button button1;

        /// <summary>
        /// Relative data source, resolved against the working directory.
        /// </summary>
        private string ConStr2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb";

        /// <summary>
        /// Indexed by day number, so unico1[5] is ⑤. Index 0 is empty, and a day above 31 is out of
        /// range.
        /// </summary>
        private string[] unico1 = new string[32]
        {
            "", "①", "②", "③", "④", "⑤", "⑥", "⑦", "⑧", "⑨",
            "⑩", "⑪", "⑫", "⑬", "⑭", "⑮", "⑯", "⑰", "⑱", "⑲",
            "⑳", "㉑", "㉒", "㉓", "㉔", "㉕", "㉖", "㉗", "㉘", "㉙",
            "㉚", "㉛"
        };

        /// <summary>
        /// Indexed 0..31 by day number, like unico1.
        /// </summary>
        private string[] unico2 = new string[32]
        {
            "", "❶", "❷", "❸", "❹", "❺", "❻", "❼", "❽", "❾",
            "\uDB80\uDE9D\uDB80\uDEA6", "\uDB80\uDE9D\uDB80\uDEA7", "\uDB80\uDE9D\uDB80\uDEA8", "\uDB80\uDE9D\uDB80\uDEA9", "\uDB80\uDE9D\uDB80\uDEAA", "\uDB80\uDE9D\uDB80\uDEAB", "\uDB80\uDE9D\uDB80\uDEAC", "\uDB80\uDE9D\uDB80\uDEAD", "\uDB80\uDE9D\uDB80\uDEAE", "\uDB80\uDE9D\uDB80\uDEAF",
            "\uDB80\uDE9E\uDB80\uDEA6", "\uDB80\uDE9E\uDB80\uDEA7", "\uDB80\uDE9E\uDB80\uDEA8", "\uDB80\uDE9E\uDB80\uDEA9", "\uDB80\uDE9E\uDB80\uDEAA", "\uDB80\uDE9E\uDB80\uDEAB", "\uDB80\uDE9E\uDB80\uDEAC", "\uDB80\uDE9E\uDB80\uDEAD", "\uDB80\uDE9E\uDB80\uDEAE", "\uDB80\uDE9E\uDB80\uDEAF",
            "\uDB80\uDE9F\uDB80\uDEA6", "\uDB80\uDE9F\uDB80\uDEA7"
        };

        /// <summary>
        /// Has the same 32-entry layout as unico1 and unico2: index 0 is empty and entries 1..31
        /// follow the day number, some entries being two-character sequences. Of the converters in
        /// this class, only conv_uninum2_old and conv_uninum3_old index unico2 and unico3. Both
        /// take the index from the date text, so a day above 31 throws IndexOutOfRangeException
        /// there.
        /// </summary>
        private string[] unico3 = new string[32]
        {
            "", "\uDB80\uDECE", "\uDB80\uDECF", "\uDB80\uDED0", "\uDB80\uDED1", "\uDB80\uDED2", "\uDB80\uDED3", "\uDB80\uDED4", "\uDB80\uDED5", "\uDB80\uDED6",
            "\uDB80\uDED7\uDB80\uDEE0", "\uDB80\uDED7\uDB80\uDEE1", "\uDB80\uDED7\uDB80\uDEE2", "\uDB80\uDED7\uDB80\uDEE3", "\uDB80\uDED7\uDB80\uDEE4", "\uDB80\uDED7\uDB80\uDEE5", "\uDB80\uDED7\uDB80\uDEE6", "\uDB80\uDED7\uDB80\uDEE7", "\uDB80\uDED7\uDB80\uDEE8", "\uDB80\uDED7\uDB80\uDEE9",
            "\uDB80\uDED8\uDB80\uDEE0", "\uDB80\uDED8\uDB80\uDEE1", "\uDB80\uDED8\uDB80\uDEE2", "\uDB80\uDED8\uDB80\uDEE3", "\uDB80\uDED8\uDB80\uDEE4", "\uDB80\uDED8\uDB80\uDEE5", "\uDB80\uDED8\uDB80\uDEE6", "\uDB80\uDED8\uDB80\uDEE7", "\uDB80\uDED8\uDB80\uDEE8", "\uDB80\uDED8\uDB80\uDEE9",
            "\uDB80\uDED9\uDB80\uDEE0", "\uDB80\uDED9\uDB80\uDEE1"
        };

        /// <summary>
        /// Setting this to true points ConStr2 at bin\sm_md.mdb; setting it to false later does not
        /// switch back. It only affects save calls made after it is set, because the string
        /// constructors run their report during construction.
        /// </summary>
        public bool Monthh
        {
            get
            {
                return monthh;
            }
            set
            {
                monthh = value;
                if (monthh)
                {
                    ConStr2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bin\\sm_md.mdb";
                }
            }
        }

        /// <summary>
        /// Designer constructor. It builds button1 and the form layout but does not touch the
        /// database, and a report is produced only when button1 is clicked.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// "00" builds the whole-school report with set 1 and "0" the one with set 2. Any other
        /// value is taken as a grade for save_sisucheck3_hml_f, which then needs "1".."6"; banh
        /// handling is off in that case.
        /// </summary>
        public Form1(string jong)
        {
            // The argument is compared as an exact string. Because "00" and "0" are tested first,
            // "0" never reaches the grade report, while values such as "3" go to the default
            // branch. No controls are created on this path, so the object has no button.
            switch (jong)
            {
                case "00":
                    save_sisucheck1_hml_f();
                    break;
                case "0":
                    save_sisucheck2_hml_f();
                    break;
                default:
                    // The grade string is passed on without parsing. The builder parses it with
                    // int.Parse only after reading settings and running the week, hour and remark
                    // queries, so a value such as "A" fails late, with a FormatException at the
                    // year_idx step.
                    save_sisucheck3_hml_f(jong);
                    break;
            }
        }

        /// <summary>
        /// Same dispatch, except that the grade report is built with banh handling on.
        /// </summary>
        public Form1(string jong, bool showbanh)
        {
            switch (jong)
            {
                case "00":
                    save_sisucheck1_hml_f();
                    break;
                case "0":
                    save_sisucheck2_hml_f();
                    break;
                default:
                    save_sisucheck3_hml_f(jong, true);
                    break;
            }
        }

        /// <summary>
        /// Shows the wait cursor while the report is built on the UI thread.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            save_sisucheck1_hml_f();
        }

        /// <summary>
        /// Parameterless wrapper for the constructors and button1. It requests banh handling, which
        /// the builder still turns off when get_banh_bigo returns no entries.
        /// </summary>
        private void save_sisucheck1_hml_f()
        {
            save_sisucheck1_hml_f(show_banh: true);
        }

        /// <summary>
        /// Builds the whole-school plan with template set 1 for both semesters, writes it to
        /// .\hwp\시수표책정표1.hwp and opens it. The order is: read settings, collect weeks and months,
        /// build remarks and row heights, load the per-grade hour sources, write one table per
        /// semester week by week, then add the totals and the grand total. show_banh lets banh
        /// entries suppress events and mark days. Needs sett.ini, printhml.ini and inis.ini in the
        /// working directory and the database named by ConStr2.
        /// </summary>
        public void save_sisucheck1_hml_f(bool show_banh)
        {
            // Every helper call of this method goes through this one instance: week labels, remark
            // building and measurement, weekly day counts, template files and markup tags. The
            // constructor argument 1 is the same one the other builders and the g1f instance below
            // pass.
            g_siilsu_get.Form1 form_inst = new g_siilsu_get.Form1(1);
            // bangsisu is a list array read by position. [0] and [1] hold the week labels of
            // semester 1 and 2, and [2] and [3] the excluded semester 1 and semester 2 week
            // numbers.
            List<string>[] bangsisu = null;
            // show_bang prints labels from bangsisu instead of pw in the week column. toy_bang
            // leaves the weeks listed in bangsisu[2] and bangsisu[3] out of the tables and out of
            // the per-month counts. The two are independent, and either one loads bangsisu.
            bool show_bang = false;
            bool toy_bang = false;
            // bangex is read character by character: [0] == '0' turns on the week exclusion and
            // [1] == '1' sets flag3, so it needs at least two characters.
            string bangex = IniControl.getIni(".\\printhml.ini", "printform", "bangex");
            if (bangex[0].ToString() == "0")
            {
                toy_bang = true;
            }
            // bangno "1" replaces the week column with the labels from bangsisu.
            if (IniControl.getIni(".\\sett.ini", "set", "bangno") == "1")
            {
                show_bang = true;
            }

            // bangsisu is only loaded here, so every later read of it must be guarded by show_bang
            // or toy_bang. The block below that replaces bangsisu[1] runs only when bangno is "1",
            // which also sets show_bang.
            if (show_bang || toy_bang)
            {
                bangsisu = form_inst.conv_bangsisu2();
            }
            // list and list2 stay empty unless toy_bang replaces them. The Contains checks in the
            // week readers then match nothing, and every pw row is kept.
            List<string> list = new List<string>();
            List<string> list2 = new List<string>();
            // These become SQL fragments appended to the count queries. They stay empty when
            // nothing is excluded or the bangex exclusion is off, and the queries then count every
            // week of a month.
            string inje1 = " and pw not in (";
            string inje2 = " and pw not in (";

            if (toy_bang)
            {
                // These lists are used in two ways: compared as text with pw.ToString() in the
                // week readers, and pasted unquoted into the SQL fragment. Both uses must agree,
                // so each entry has to be written exactly as pw prints. For example, "7" matches
                // pw 7 but "07" would not.
                list = bangsisu[2];
                list2 = bangsisu[3];
                // With nothing excluded the fragment is emptied. Appending " and pw not in (" on
                // its own would leave an unclosed list in the count query.
                if (list.Count == 0)
                {
                    inje1 = "";
                }
                else
                {
                    foreach (string item2 in list)
                    {
                        inje1 = inje1 + item2 + ", ";
                    }
                    // TrimEnd with an empty array strips trailing white space, which exposes the
                    // final comma. Example: weeks 3 and 7 build " and pw not in (3, 7, ", which
                    // becomes " and pw not in (3, 7)".
                    inje1 = inje1.TrimEnd(Array.Empty<char>()).TrimEnd(',') + ")";
                }
                // Semester 2 exclusions build inje2 the same way from list2, for the yptwo count
                // query.
                if (list2.Count == 0)
                {
                    inje2 = "";
                }
                else
                {
                    foreach (string item3 in list2)
                    {
                        inje2 = inje2 + item3 + ", ";
                    }
                    inje2 = inje2.TrimEnd(Array.Empty<char>()).TrimEnd(',') + ")";
                }
            }
            else
            {
                // Without toy_bang neither count query gets a pw filter. The week readers keep
                // every row because list and list2 are empty.
                inje1 = "";
                inje2 = "";
            }
            // Blank labels are dropped so that bangsisu[0] and bangsisu[1] hold one label per kept
            // week. The rows read them with the same index they use for list7 and list8.
            if (toy_bang & show_bang)
            {
                // The loop runs backwards so that RemoveAt never shifts an entry that has not been
                // checked yet. Example: labels "1", "", "2" become "1", "2", so index 1 now
                // addresses the week that followed the removed blank.
                for (int num5 = bangsisu[0].Count - 1; num5 >= 0; num5--)
                {
                    if (bangsisu[0][num5] == "")
                    {
                        bangsisu[0].RemoveAt(num5);
                    }
                }
                for (int num6 = bangsisu[1].Count - 1; num6 >= 0; num6--)
                {
                    if (bangsisu[1][num6] == "")
                    {
                        bangsisu[1].RemoveAt(num6);
                    }
                }
            }

            // list3 and list4 receive each semester's month values in the order they first appear
            // among the pw-sorted weeks. list5 and list6 get the kept-week count of each month at
            // the same index. The capacity 12 is only an initial size.
            List<string> list3 = new List<string>(12);
            List<string> list4 = new List<string>(12);
            List<int> list5 = new List<int>(12);
            List<int> list6 = new List<int>(12);
            // list7 and list8 hold the kept pw values of semester 1 and 2 as text, and list10 the
            // semester 2 weeks renumbered from num7. list9 is pointed at list10 or list8 further
            // down, so the list created here is replaced.
            List<string> list7 = new List<string>(30);
            List<string> list8 = new List<string>(30);
            List<string> list9 = new List<string>(30);
            List<string> list10 = new List<string>(30);
            // flag2 starts true and is cleared unless st2week is "1". It controls both the probe
            // query that sets num7 and which list list9 points to.
            bool flag2 = true;
            // st2week "1" selects the renumbered semester 2 weeks (list10) for the week column;
            // otherwise the raw pw values are shown.
            if (IniControl.getIni(".\\sett.ini", "set", "st2week") != "1")
            {
                flag2 = false;
            }

            // dec_toyoil is concatenated into both remark queries. Left empty, huha 7 events are
            // listed as well.
            string dec_toyoil = "";
            // Unless toyoil is "1", events with huha '7' are left out of the remark texts.
            if (IniControl.getIni(".\\sett.ini", "set", "toyoil") != "1")
            {
                dec_toyoil = " and huha <> '7'";
            }

            // flag3 is passed unchanged to every set_bigo_hap_subj call of this method.
            bool flag3 = false;
            char c = bangex[1];
            if (c.ToString() == "1")
            {
                flag3 = true;
            }
            // gfont fields are separated by 'ロ'. At least seven are needed because indices up to 6
            // are read, and field 3 is also the font used to measure remark lines.
            string[] array = IniControl.getIni(".\\printhml.ini", "gyangsic", "gfont").Split('ロ');
            // Per-week lists with one entry per kept week, in list7 order for the odd-numbered
            // lists and list8 order for the even ones. list11 and list12 hold the pd period text,
            // list13 and list14 the remark text, list15 and list16 the row heights, and list17 and
            // list18 the measured line counts.
            List<string> list11 = new List<string>(30);
            List<string> list12 = new List<string>(30);
            List<string> list13 = new List<string>(30);
            List<string> list14 = new List<string>(30);
            List<int> list15 = new List<int>(30);
            List<int> list16 = new List<int>(30);
            List<int> list17 = new List<int>(30);
            List<int> list18 = new List<int>(30);
            // Running totals of each semester's row heights. They are used only to compute the
            // slack num18 and num19.
            int verticalValue = 0;
            int verticalValue2 = 0;
            // One connection serves every query of this method. It is opened here and closed just
            // before the file is written, and each reader below is closed before the next command
            // is executed.
            OleDbConnection oleDbConnection = new OleDbConnection(ConStr2);
            oleDbConnection.Open();
            // When semester 2 weeks are not renumbered but labels are on, the semester 2 labels
            // come from get_weekilsu_sisu_info instead; only its [1][1] entry is used.
            if (IniControl.getIni(".\\sett.ini", "set", "st2week") != "1" && IniControl.getIni(".\\sett.ini", "set", "bangno") == "1")
            {
                // This call takes the connection that is already open and returns several results
                // through out parameters. Only bangsisu_info3_0 is read afterwards.
                g_siilsu_get.Form1 g1f = new g_siilsu_get.Form1(1);
                List<string>[][] bangsisu_info3_0;
                List<string>[][][] allshow_bang_test;
                int[][][] month_toyg_maxcount;
                int[] iilsu_chk;
                g1f.get_weekilsu_sisu_info("1", out allshow_bang_test, out month_toyg_maxcount, out bangsisu_info3_0, out iilsu_chk, oleDbConnection);
                bangsisu[1] = bangsisu_info3_0[1][1];
            }
            // Weeks are read in pw order. Weeks listed in bangsisu[2] are skipped, and each month
            // is recorded the first time it appears. The row loops later walk list7 month by month
            // using the list5 counts, so each month's weeks must be contiguous in pw order and the
            // counts must add up to list7.Count.
            OleDbCommand oleDbCommand = new OleDbCommand("Select pw, pd, pm From ypone order by pw", oleDbConnection);
            OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
            while (oleDbDataReader.Read())
            {
                // Excluded weeks are compared as text with pw.ToString(). A match skips the row,
                // so that week gets no list7 entry and no table row.
                if (!list.Contains(oleDbDataReader[0].ToString()))
                {
                    // list7 and list11 are appended together, so index n addresses the same week
                    // in both.
                    list7.Add(oleDbDataReader[0].ToString());
                    list11.Add(oleDbDataReader[1].ToString());
                    string item = oleDbDataReader[2].ToString();
                    // A month is recorded only on its first kept week. A month whose weeks are all
                    // excluded never enters list3, so it gets no count, no thick-border zone and
                    // no rows.
                    if (!list3.Contains(item))
                    {
                        list3.Add(item);
                    }
                }
            }
            oleDbDataReader.Close();
            for (int i = 0; i < list3.Count; i++)
            {
                // Uses the same pw exclusion as the week list, so the per-month counts match the
                // weeks that were kept.
                oleDbCommand = new OleDbCommand("Select count(pm) From ypone Where pm = ?" + inje1, oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@pm", list3[i]);
                // The unboxing cast requires the scalar to be an Int32. Example: month "3" has
                // weeks 9 to 13, and with inje1 " and pw not in (11)" its count is 4.
                list5.Add((int)oleDbCommand.ExecuteScalar());
            }
            // When flag2 is set, this command is executed twice: first to probe the first pw, then
            // to read all rows.
            oleDbCommand = new OleDbCommand("Select pw, pd, pm From yptwo order by pw", oleDbConnection);
            // With st2week set, semester 2 weeks are numbered from 1. num7 is one less than the
            // first pw, so pw 23, 24, 25 become 1, 2, 3. num7 is taken from the first row before
            // the exclusion check, so if that week is excluded the numbering starts at 2. yptwo
            // must have at least one row in this case, because GetInt32 needs a current row.
            int num7 = 0;
            if (flag2)
            {
                OleDbDataReader oleDbDataReader3 = oleDbCommand.ExecuteReader();
                oleDbDataReader3.Read();
                num7 = -1 + oleDbDataReader3.GetInt32(0);
                oleDbDataReader3.Close();
            }
            // A new reader reads from the first row again, because the probe reader was closed.
            oleDbDataReader = oleDbCommand.ExecuteReader();
            while (oleDbDataReader.Read())
            {
                if (!list2.Contains(oleDbDataReader[0].ToString()))
                {
                    // GetInt32 requires pw to be stored as a 32-bit integer. With flag2 off, num7
                    // is 0 and list10 repeats the raw pw values.
                    int num8 = oleDbDataReader.GetInt32(0) - num7;
                    list10.Add(num8.ToString());
                    list8.Add(oleDbDataReader[0].ToString());
                    list12.Add(oleDbDataReader[1].ToString());
                    string item2 = oleDbDataReader[2].ToString();
                    if (!list4.Contains(item2))
                    {
                        list4.Add(item2);
                    }
                }
            }
            oleDbDataReader.Close();
            for (int j = 0; j < list4.Count; j++)
            {
                // The semester 2 month counts use inje2, the yptwo exclusions.
                oleDbCommand = new OleDbCommand("Select count(pm) From yptwo Where pm = ?" + inje2, oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@pm", list4[j]);
                list6.Add((int)oleDbCommand.ExecuteScalar());
            }
            // list9 only refers to one of the two lists; it does not copy it.
            if (flag2)
            {
                list9 = list10;
            }
            else
            {
                list9 = list8;
            }
            // The row loops pair array2[i] with array20[i] and array21[i], which are filled at
            // form_inst.yuilindex(weekday). For a day to land in its own cell, yuilindex has to
            // map 월 to 토 onto 0..5 in this order.
            string[] array2 = new string[6] { "월", "화", "수", "목", "금", "토" };
            // baseno of basesmmd row '4' is the huno at which semester 2 starts for events and
            // banh entries in this method. The row must exist and hold an integer.
            oleDbCommand = new OleDbCommand("Select baseno From basesmmd where abase = '4'", oleDbConnection);
            OleDbDataReader oleDbDataReader4 = oleDbCommand.ExecuteReader();
            // The result of Read is not checked. If the row is missing, the indexer on the next
            // line throws before any file is written.
            oleDbDataReader4.Read();
            // text2 stays text for get_dangibanghak_num and is parsed further down into num10.
            string text2 = oleDbDataReader4[0].ToString();
            oleDbDataReader4.Close();
            // get_dangibanghak_num returns strings read by position. [0] and [3] are subtracted
            // from the discretionary days of semesters 1 and 2, and [1] and [4] are printed as
            // short vacation days. Each of these must parse as an integer once its semester's
            // entry is not "0".
            string[] dangibanghak_num = form_inst.get_dangibanghak_num(oleDbConnection, text2);

            List<string> banh_list;
            // The whole-school reports pass "0" here, where the per-grade report passes its grade.
            // banh_list comes back as an out value and may be null, which the test below allows
            // for.
            Dictionary<string, string> banh_week = form_inst.get_banh_bigo(oleDbConnection, "0", out banh_list);
            bool is_banh_ing = false;
            // banh handling is on only when get_banh_bigo returned entries and the caller asked
            // for it. With it off, banh_list and banh_week are never read.
            if ((banh_list != null) && (banh_list.Count > 0))
            {
                is_banh_ing = true;
            }
            // This check runs after the data check, so passing false disables banh handling
            // whatever the data hold.
            if (!show_banh)
            {
                is_banh_ing = false;
            }

            List<string> list19 = new List<string>();
            List<string> list20 = new List<string>();
            List<string> list21 = new List<string>();
            List<string> list22 = new List<string>();
            List<string> list23 = new List<string>();
            List<string> list24 = new List<string>();
            List<string>[] array3 = new List<string>[6] { list19, list20, list21, list22, list23, list24 };
            string[] array4 = new string[6] { "1", "2", "3", "4", "5", "6" };
            // array3[k] lists the huno of events with huha 3 or 6 that apply to grade k + 1; those
            // days give that grade no hours. huyear is searched with Contains for each digit, so
            // "1,3" puts the event under grades 1 and 3.
            oleDbCommand = new OleDbCommand("Select huno, huyear From huhangsa Where huha in ('3', '6')", oleDbConnection);
            // array3 stores huno as text, and the hour loops test it against the text of
            // sm_md_haksa mdno values. Both columns must therefore number days alike and print
            // them the same way.
            oleDbDataReader = oleDbCommand.ExecuteReader();
            while (oleDbDataReader.Read())
            {
                string text3 = oleDbDataReader[0].ToString();
                string text4 = oleDbDataReader[1].ToString();
                for (int k = 0; k < array4.Length; k++)
                {
                    if (text4.Contains(array4[k]))
                    {
                        array3[k].Add(text3);
                    }
                }
            }
            oleDbDataReader.Close();
            Dictionary<string, int> dangimm1 = new Dictionary<string, int>();
            Dictionary<string, int> dangimm2 = new Dictionary<string, int>();
            Dictionary<string, int> dangimm3 = new Dictionary<string, int>();
            Dictionary<string, int> dangimm4 = new Dictionary<string, int>();
            Dictionary<string, int> dangimm5 = new Dictionary<string, int>();
            Dictionary<string, int> dangimm6 = new Dictionary<string, int>();
            Dictionary<string, int>[] array5 = new Dictionary<string, int>[6] { dangimm1, dangimm2, dangimm3, dangimm4, dangimm5, dangimm6 };
            // array5[k] maps a dan mdno to the number of comma-separated entries in chasi, for
            // every grade whose digit appears in y0. Example: "1,2,3" counts 3. An empty chasi
            // still counts 1, because Split returns one empty element. Add throws if the same mdno
            // appears twice for one grade.
            oleDbCommand = new OleDbCommand("Select mdno, chasi, y0 From dan", oleDbConnection);
            oleDbDataReader = oleDbCommand.ExecuteReader();
            while (oleDbDataReader.Read())
            {
                string key = oleDbDataReader[0].ToString();
                int value2 = oleDbDataReader[1].ToString().Split(',').Length;
                string text5 = oleDbDataReader[2].ToString();
                for (int l = 0; l < array4.Length; l++)
                {
                    if (text5.Contains(array4[l]))
                    {
                        array5[l].Add(key, value2);
                    }
                }
            }
            oleDbDataReader.Close();
            Dictionary<string, int> hangno1 = new Dictionary<string, int>();
            Dictionary<string, int> hangno2 = new Dictionary<string, int>();
            Dictionary<string, int> hangno3 = new Dictionary<string, int>();
            Dictionary<string, int> hangno4 = new Dictionary<string, int>();
            Dictionary<string, int> hangno5 = new Dictionary<string, int>();
            Dictionary<string, int> hangno61 = new Dictionary<string, int>();
            Dictionary<string, int>[] array6 = new Dictionary<string, int>[6] { hangno1, hangno2, hangno3, hangno4, hangno5, hangno61 };
            // hangno1..5 and hangno61 form array6 for semester 1, and hangno62..67 form array7 for
            // semester 2. The digits in these names do not follow the grade index.
            Dictionary<string, int> hangno62 = new Dictionary<string, int>();
            Dictionary<string, int> hangno63 = new Dictionary<string, int>();
            Dictionary<string, int> hangno64 = new Dictionary<string, int>();
            Dictionary<string, int> hangno65 = new Dictionary<string, int>();
            Dictionary<string, int> hangno66 = new Dictionary<string, int>();
            Dictionary<string, int> hangno67 = new Dictionary<string, int>();
            Dictionary<string, int>[] array7 = new Dictionary<string, int>[6] { hangno62, hangno63, hangno64, hangno65, hangno66, hangno67 };
            // array6 holds the semester 1 and array7 the semester 2 regular hours per weekday for
            // each grade, keyed by the weekday names in array2. ayear must be 1..6, and a second
            // row for the same grade and semester makes Add throw.
            oleDbCommand = new OleDbCommand("Select ayear, y1, y2, y3, y4, y5, y6, hakgi From yuiltime", oleDbConnection);
            oleDbDataReader = oleDbCommand.ExecuteReader();
            while (oleDbDataReader.Read())
            {
                // GetInt32 requires ayear to be stored as a 32-bit integer. An ayear of 0 or 7
                // gives an index outside the six-entry arrays and throws.
                int index = oleDbDataReader.GetInt32(0) - 1;
                // Any hakgi other than "1", including an empty value, fills the semester 2 table.
                if (oleDbDataReader[7].ToString() == "1")
                {
                    array6[index].Add("월", oleDbDataReader.GetInt32(1));
                    array6[index].Add("화", oleDbDataReader.GetInt32(2));
                    array6[index].Add("수", oleDbDataReader.GetInt32(3));
                    array6[index].Add("목", oleDbDataReader.GetInt32(4));
                    array6[index].Add("금", oleDbDataReader.GetInt32(5));
                    array6[index].Add("토", oleDbDataReader.GetInt32(6));
                }
                else
                {
                    array7[index].Add("월", oleDbDataReader.GetInt32(1));
                    array7[index].Add("화", oleDbDataReader.GetInt32(2));
                    array7[index].Add("수", oleDbDataReader.GetInt32(3));
                    array7[index].Add("목", oleDbDataReader.GetInt32(4));
                    array7[index].Add("금", oleDbDataReader.GetInt32(5));
                    array7[index].Add("토", oleDbDataReader.GetInt32(6));
                }
            }
            oleDbDataReader.Close();
            Dictionary<string, int> hangimm1 = new Dictionary<string, int>();
            Dictionary<string, int> hangimm2 = new Dictionary<string, int>();
            Dictionary<string, int> hangimm3 = new Dictionary<string, int>();
            Dictionary<string, int> hangimm4 = new Dictionary<string, int>();
            Dictionary<string, int> hangimm5 = new Dictionary<string, int>();
            Dictionary<string, int> hangimm6 = new Dictionary<string, int>();
            Dictionary<string, int>[] array8 = new Dictionary<string, int>[6] { hangimm1, hangimm2, hangimm3, hangimm4, hangimm5, hangimm6 };
            // array8[k] holds the extra hours of event days (huha 4) per grade. The regular hours
            // passed to get_hangsa_overtime come from the semester that the huno falls in, and
            // only positive results are kept. When the weekday is missing, TryGetValue sets num9
            // to 0. A second positive entry with the same huno for one grade makes Add throw.
            oleDbCommand = new OleDbCommand("Select huno, huyear, huchasi, yuil From huhangsa Where huha = '4'", oleDbConnection);
            oleDbDataReader = oleDbCommand.ExecuteReader();
            // num9 is shared across grades and rows, but each TryGetValue overwrites it, so no
            // value carries over from a previous row.
            int num9 = 0;
            // num10 parses the same basesmmd value as text2. Here it sets which semester's regular
            // hours feed get_hangsa_overtime, and later it splits the remark queries and every
            // banh entry check between the semesters.
            int num10 = int.Parse(text2);
            while (oleDbDataReader.Read())
            {
                // Each event is tried for all six grades, and the grade digit is found with
                // Contains in its huyear text.
                for (int m = 1; m <= 6; m++)
                {
                    if (oleDbDataReader[1].ToString().Contains(m.ToString()))
                    {
                        if (int.Parse(oleDbDataReader[0].ToString()) < num10)
                        {
                            array6[m - 1].TryGetValue(oleDbDataReader[3].ToString(), out num9);
                        }
                        else
                        {
                            array7[m - 1].TryGetValue(oleDbDataReader[3].ToString(), out num9);
                        }
                        // get_hangsa_overtime receives the event's huchasi text and the regular
                        // hours of its weekday for that grade and semester.
                        int hangsa_overtime = form_inst.get_hangsa_overtime(oleDbDataReader[2].ToString(), num9);
                        if (hangsa_overtime > 0)
                        {
                            array8[m - 1].Add(oleDbDataReader[0].ToString(), hangsa_overtime);
                        }
                    }
                }
            }
            oleDbDataReader.Close();
            // One font is created for all remark measurements of both semesters and disposed after
            // them.
            Font font = new Font(array[3], 7f);
            // First pass over semester 1, which computes only the remark texts and row heights.
            // The rows are written much later in the same list7 order and read these lists by the
            // same index.
            for (int n = 0; n < list7.Count; n++)
            {
                List<string> list25 = new List<string>();
                // num10 and dec_toyoil are concatenated into the SQL, and only huweek is a
                // parameter. OLE DB binds "?" markers by position, so the name "@huweek" is not
                // used for matching. The ORDER BY sets the order of the remark entries.
                oleDbCommand = new OleDbCommand("Select huno, nayoung, shmd, yuil, huyear, husubj, huchasi From huhangsa where huno < " + num10 + " and huweek = ? " + dec_toyoil + " order by huno, nayoung, huyear", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@huweek", list7[n]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    // An event is left out of the remarks when any of its grades, combined with
                    // shmd, nayoung and huchasi in the form "grade レ shmd ヲ nayoung ヲ huchasi", is
                    // in banh_list. One match drops the event for all its grades.
                    bool flag5 = true;
                    if (is_banh_ing)
                    {
                        string[] array9 = oleDbDataReader[4].ToString().Split(',');
                        foreach (string text5 in array9)
                        {
                            string item3 = text5 + "レ" + oleDbDataReader[2].ToString() + "ヲ" + oleDbDataReader[1].ToString() + "ヲ" + oleDbDataReader[6].ToString();
                            if (banh_list.Contains(item3))
                            {
                                flag5 = false;
                                break;
                            }
                        }
                    }
                    if (flag5)
                    {
                        // Remark entry with fields joined by 'ロ': conv_3_int(huno), nayoung, shmd,
                        // yuil, huyear, husubj. The banh entries added below go into the same
                        // list, so they must follow this layout, and their field 0 must parse as
                        // an integer.
                        list25.Add(form_inst.conv_3_int(oleDbDataReader[0].ToString()) + "ロ" + oleDbDataReader[1].ToString() + "ロ" + oleDbDataReader[2].ToString() + "ロ" + oleDbDataReader[3].ToString() + "ロ" + oleDbDataReader[4].ToString() + "ロ" + oleDbDataReader[5].ToString());
                    }
                }
                oleDbDataReader.Close();

                // banh entries for this week are added only when their field 0 is below num10,
                // that is, in semester 1.
                if (is_banh_ing)
                {
                    string banh_bigo3 = "";
                    // banh_week is keyed by the same pw text as list7, and a week without banh
                    // entries is skipped.
                    if (banh_week.TryGetValue(list7[n], out banh_bigo3))
                    {
                        // Entries are split on 'レ' and their fields on 'ロ', so neither character
                        // may occur inside a field. Only field 0 is read here, and it is compared
                        // with num10.
                        string[] split_banh_bigo3 = banh_bigo3.Split('レ');
                        for (int ab = 0; ab < split_banh_bigo3.Length; ab++)
                        {
                            if (int.Parse(split_banh_bigo3[ab].Split('ロ')[0]) < num10)
                            {
                                list25.Add(split_banh_bigo3[ab]);
                            }
                        }
                    }
                }

                // The arguments true and "" are the same for both semesters of this report. The
                // per-grade report passes false and its show_banh flag instead.
                string text7 = form_inst.set_bigo_hap_subj(list25, flag3, true, "");
                list13.Add(text7);
                // get_boxlines measures how many lines the remark needs at width 200 with the
                // gfont field 3 font at 7 pt. One line gets height 800; n lines get n × 700 + 300,
                // so 3 lines give 2400. The formula alone would give 1000 for one line.
                int num11 = form_inst.get_boxlines(text7, 200f, font);
                // list17 records the measured line count next to the height.
                list17.Add(num11);
                if (num11 == 1)
                {
                    list15.Add(800);
                    verticalValue = verticalValue + 800;
                }
                else
                {
                    int num13 = (num11 * 700) + 300;
                    list15.Add(num13);
                    verticalValue = verticalValue + num13;
                }
            }
            // Height of the semester 1 total row. After the week rows are written, num48 equals
            // list7.Count and list15[num48] is read for that row, so this entry must exist. It is
            // also counted in the slack.
            list15.Add(800);
            verticalValue = verticalValue + 800;
            // Second pass, over the semester 2 weeks in list8. Events now need huno >= num10, and
            // the heights go into list16.
            for (int num14 = 0; num14 < list8.Count; num14++)
            {
                List<string> list26 = new List<string>();
                oleDbCommand = new OleDbCommand("Select huno, nayoung, shmd, yuil, huyear, husubj, huchasi From huhangsa where huno >= " + num10 + " and huweek = ? " + dec_toyoil + " order by huno, nayoung, huyear", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@huweek", list8[num14]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    bool flag7 = true;
                    if (is_banh_ing)
                    {
                        string[] array10 = oleDbDataReader[4].ToString().Split(',');
                        foreach (string text5 in array10)
                        {
                            string item4 = text5 + "レ" + oleDbDataReader[2].ToString() + "ヲ" + oleDbDataReader[1].ToString() + "ヲ" + oleDbDataReader[6].ToString();
                            if (banh_list.Contains(item4))
                            {
                                flag7 = false;
                                break;
                            }
                        }
                    }
                    if (flag7)
                    {
                        list26.Add(form_inst.conv_3_int(oleDbDataReader[0].ToString()) + "ロ" + oleDbDataReader[1].ToString() + "ロ" + oleDbDataReader[2].ToString() + "ロ" + oleDbDataReader[3].ToString() + "ロ" + oleDbDataReader[4].ToString() + "ロ" + oleDbDataReader[5].ToString());
                    }
                }
                oleDbDataReader.Close();

                if (is_banh_ing)
                {
                    string banh_bigo3 = "";
                    if (banh_week.TryGetValue(list8[num14], out banh_bigo3))
                    {
                        string[] split_banh_bigo3 = banh_bigo3.Split('レ');
                        for (int ab = 0; ab < split_banh_bigo3.Length; ab++)
                        {
                            // Only entries at or after num10 belong to the semester 2 remarks.
                            if (int.Parse(split_banh_bigo3[ab].Split('ロ')[0]) >= num10)
                            {
                                list26.Add(split_banh_bigo3[ab]);
                            }
                        }
                    }
                }

                string text9 = form_inst.set_bigo_hap_subj(list26, flag3, true, "");
                list14.Add(text9);
                int num15 = form_inst.get_boxlines(text9, 200f, font);
                list18.Add(num15);
                if (num15 == 1)
                {
                    list16.Add(800);
                    verticalValue2 = verticalValue2 + 800;
                }
                else
                {
                    int num16 = (num15 * 700) + 300;
                    list16.Add(num16);
                    verticalValue2 = verticalValue2 + num16;
                }
            }
            // Two extra entries for semester 2: one for its total row and one for the grand total
            // row. Those rows read list16 at list8.Count and at list8.Count + 1.
            for (int num17 = 0; num17 < 2; num17++)
            {
                list16.Add(800);
                verticalValue2 = verticalValue2 + 800;
            }
            font.Dispose();

            // Slack is the fixed total height (61893 for each semester here) minus the summed
            // heights of all rows in that semester's table. The steps below spread the slack over
            // the rows so the table reaches that total. If the rows are already taller, the slack
            // is negative.
            int num18 = 61893 - verticalValue;
            int num19 = 61893 - verticalValue2;
            // The distinct row heights, sorted ascending below, are the levels the shortest rows
            // are raised through.
            List<int> list27 = new List<int>();
            for (int num20 = 0; num20 < list15.Count; num20++)
            {
                if (!list27.Contains(list15[num20]))
                {
                    list27.Add(list15[num20]);
                }
            }
            // After sorting, list27[0] is the lowest height, and each step raises the rows at one
            // level to the next distinct value.
            list27.Sort();
            bool flag8 = true;
            // num21 is declared outside the loop so that the semester 2 pass can reuse the same
            // variable.
            int num21;
            // Each step raises all rows at the lowest level to the next level when the slack pays
            // for all of them. Otherwise the remaining slack is split equally among those rows and
            // the loop stops. Example: heights 800, 800, 1700 with slack 1000. The step needs 2 ×
            // 900 = 1800, which is more than 1000, so both 800 rows get 500 and become 1300,
            // leaving slack 0. With slack 2000, both rows become 1700 and 200 is left for the even
            // spread below. Rows raised in one step now equal the next level, so the next step
            // raises them together with the rows that were already there.
            for (num21 = 0; num21 < list27.Count - 1; num21++)
            {
                // num22 is the step from this level to the next one, and num23 counts the rows
                // currently at this level.
                int num22 = list27[num21 + 1] - list27[num21];
                int num23 = 0;
                int num24 = 0;
                while (num24 < list15.Count)
                {
                    if (list15[num24] == list27[num21])
                    {
                        num23++;
                    }
                    num24++;
                }
                // With negative slack this test fails at once. The else branch then divides the
                // negative slack among the lowest rows, so those rows get shorter.
                if (num23 * num22 <= num18)
                {
                    int num25 = 0;
                    while (num25 < list15.Count)
                    {
                        if (list15[num25] == list27[num21])
                        {
                            // Because num23 × num22 ≤ num18 was checked, each raise in this step
                            // still finds at least num22 of slack. With non-negative slack, every
                            // row at the level is raised.
                            if (num18 - num22 > -1)
                            {
                                list15[num25] += num22;
                                num18 -= num22;
                            }
                            else
                            {
                                flag8 = false;
                                break;
                            }
                        }
                        num25++;
                    }
                }
                else
                {
                    // Integer division drops the remainder of the slack. The slack is then set to
                    // 0, so the even spread further down does not run.
                    int num26 = num18 / num23;
                    int num27 = 0;
                    while (num27 < list15.Count)
                    {
                        if (list15[num27] == list27[num21])
                        {
                            list15[num27] += num26;
                        }
                        num27++;
                    }
                    num18 = 0;
                    flag8 = false;
                }
                if (!flag8)
                {
                    break;
                }
            }
            // list27 is cleared and refilled with the semester 2 heights, including the two extra
            // total-row entries.
            list27.Clear();
            for (int num28 = 0; num28 < list16.Count; num28++)
            {
                if (!list27.Contains(list16[num28]))
                {
                    list27.Add(list16[num28]);
                }
            }
            list27.Sort();
            flag8 = true;
            // The same levelling for semester 2, spending num19 on list16.
            for (num21 = 0; num21 < list27.Count - 1; num21++)
            {
                int num22 = list27[num21 + 1] - list27[num21];
                int num23 = 0;
                for (int num24 = 0; num24 < list16.Count; num24++)
                {
                    if (list16[num24] == list27[num21])
                    {
                        num23++;
                    }
                }
                if (num23 * num22 <= num19)
                {
                    for (int num24 = 0; num24 < list16.Count; num24++)
                    {
                        if (list16[num24] == list27[num21])
                        {
                            if (num19 - num22 > -1)
                            {
                                list16[num24] += num22;
                                num19 -= num22;
                            }
                            else
                            {
                                flag8 = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    int num25 = num19 / num23;
                    for (int num24 = 0; num24 < list16.Count; num24++)
                    {
                        if (list16[num24] == list27[num21])
                        {
                            list16[num24] += num25;
                        }
                    }
                    num19 = 0;
                    flag8 = false;
                }
                if (!flag8)
                {
                    break;
                }
            }
            // Slack of more than 100 that is still left once all rows are equal is added to every
            // row alike. Example: 200 over 3 rows adds 66 to each and drops 2. list15 always holds
            // at least the total-row entry, so Count is not 0 here.
            if (num18 > 100)
            {
                int num26 = num18 / list15.Count;
                for (int num24 = 0; num24 < list15.Count; num24++)
                {
                    list15[num24] += num26;
                }
            }
            // Example: slack 350 over 5 semester 2 entries adds 70 to each. Slack of 100 or less
            // is not spread.
            if (num19 > 100)
            {
                int num26 = num19 / list16.Count;
                for (int num24 = 0; num24 < list16.Count; num24++)
                {
                    list16[num24] += num26;
                }
            }
            // Stops with a message when a semester has no weeks, and no file is written. This
            // check must stay before the row loops, which read list5[0] and list6[0].
            if (list7.Count < 1)
            {
                MessageBox.Show("1학기에 해당되는 주가 편성되지 않았습니다. 학사일정을 올바르게 설정해주세요.");
                return;
            }
            if (list8.Count < 1)
            {
                MessageBox.Show("2학기에 해당되는 주가 편성되지 않았습니다. 학사일정을 올바르게 설정해주세요.");
                return;
            }
            // Written as EndColAddr of every CELLZONE and into レ엔드콜. The other two reports use
            // "26" and "14" for their own templates.
            string text10 = "20";
            // Template fragments are read by suffix from prt_db\sisucheck\1 relative to the
            // working directory: 1pre, 2tablehead, 3row1/3row2/3row3 for week rows, 4hap1/4hap2
            // for total rows, and 5tail.
            string text11 = ".\\prt_db\\sisucheck\\1\\sisucheck_pfdb_";
            // 2tablehead and the three row fragments are read once and reused for every row of
            // both semesters. 4hap2 and 5tail are read where they are needed.
            string text12 = form_inst.get_fromfile(text11 + "2tablehead");
            string text13 = form_inst.get_fromfile(text11 + "3row1");
            string text14 = form_inst.get_fromfile(text11 + "3row2");
            string text15 = form_inst.get_fromfile(text11 + "3row3");
            string text16 = form_inst.get_fromfile(text11 + "4hap1");
            // The capacity is only an initial size, and the builder grows as needed.
            StringBuilder stringBuilder = new StringBuilder(1000000);
            // 1pre goes in before the header, so the replacements that follow also reach any of
            // these tokens in the preamble.
            stringBuilder.Append(form_inst.get_fromfile(text11 + "1pre"));
            stringBuilder.Append(text12);
            // The ayear value from inis.ini only labels the document. The data come from the
            // database named by ConStr2.
            stringBuilder.Replace("レ날짜", IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도 1학기");
            stringBuilder.Replace("レ시수표", "연간 수업 일수 및 시수 책정표");
            // Renames this label wherever it appears in the builder so far.
            stringBuilder.Replace("전일행사일(융통성일)", "행사일");
            // Bare COMPOSE tags in the fragments are expanded to the attributed form. The same is
            // done again for the semester 2 header, which is appended after this replacement.
            string old = "<COMPOSE CharShapeSize=\"-4\" CircleType=\"0\" ComposeType=\"0\">";
            string old2 = "<COMPCHARSHAPE ShapeID=\"-1\" /></COMPOSE>";
            stringBuilder.Replace("<COMPOSE>", old);
            // Every closing "</COMPOSE>" in the builder so far gets the COMPCHARSHAPE element put
            // before it, whatever its opening tag looks like.
            stringBuilder.Replace("</COMPOSE>", old2);
            // Font and background placeholders take fields of gfont; fields 5 and 6 are the two
            // background colours.
            stringBuilder.Replace("レ폰트1", array[4]);
            stringBuilder.Replace("レ폰트2", array[0]);
            stringBuilder.Replace("レ폰트3", array[3]);
            stringBuilder.Replace("レ폰트4", array[1]);
            stringBuilder.Replace("レ폰트5", array[2]);
            // Placeholders 6 to 8 take fixed font face names instead of gfont fields.
            stringBuilder.Replace("レ폰트6", "한컴돋움");
            stringBuilder.Replace("レ폰트7", "한컴바탕");
            stringBuilder.Replace("レ폰트8", "한컴돋움");
            stringBuilder.Replace("レ배경색1", array[5]);
            stringBuilder.Replace("レ배경색2", array[6]);
            // Adds one thick-border zone per month, spanning that month's week rows, and the zone
            // count is one more than the month count. Example: months with 4 and 5 weeks give rows
            // 5 to 8 and 9 to 13.
            int num31 = list3.Count + 1;
            stringBuilder.Replace("レ셀존카운트", num31.ToString());
            // text17, the end row, text18, the start row and text19 form one CELLZONE element from
            // column 0 to column text10. The end row is written before the start row.
            string text17 = "<CELLZONE BorderFill=\"16\" EndColAddr=\"" + text10 + "\" EndRowAddr=\"";
            string text18 = "\" StartColAddr=\"0\" StartRowAddr=\"";
            string text19 = "\" />";
            // num32 tracks the first row of the current month and num33 its last. Starting them at
            // 5 and 4 makes the first month begin at row 5, the same row num49 gives the first
            // week.
            int num32 = 5;
            int num33 = 4;
            string text20 = "";
            for (int num34 = 0; num34 < list5.Count; num34++)
            {
                num33 += list5[num34];
                // Both row addresses are inclusive. A month with a list5 value of 4 spans num32 to
                // num32 + 3.
                text20 = text20 + text17 + num33 + text18 + num32 + text19;
                num32 += list5[num34];
            }
            stringBuilder.Replace("レ셀존굵은선", text20);
            string[] array11 = new string[6] { "a1", "a2", "a3", "a4", "a5", "a6" };
            string[] array12 = new string[6] { "b1", "b2", "b3", "b4", "b5", "b6" };
            // array13, array14 and array15 receive the three per-grade arrays from
            // get_weekilsu_1hak each week. array16, array17 and array19 sum them over the
            // semester, array18 holds the current week's hours and array29 the semester's hours.
            int[] array13 = new int[6];
            int[] array14 = new int[6];
            int[] array15 = new int[6];
            int[] array16 = new int[6];
            int[] array17 = new int[6];
            int[] array18 = new int[6];
            int[] array19 = new int[6];
            int[] array29 = new int[6];
            // array20 holds the date text and array21 the colour code of each weekday cell in the
            // current week, indexed 0..5 like array2.
            string[] array20 = new string[6] { "", "", "", "", "", "" };
            string[] array21 = new string[6] { "", "", "", "", "", "" };
            // search_pililsu1 returns three integers joined by '.'. num35 and num37 are the first
            // day numbers counted for grades 2 to 6 and for grade 1, and num36 is the exclusive
            // end of semester 1.
            string[] array22 = form_inst.search_pililsu1(oleDbConnection).Split('.');
            // int.Parse throws unless search_pililsu1 returns three integers separated by '.'.
            int num35 = int.Parse(array22[0]);
            int num36 = int.Parse(array22[1]);
            int num37 = int.Parse(array22[2]);
            // Counts days in sm_md_haksa by bcolor, split at num36: semester 1 below it, semester
            // 2 from num36 on. The printed notes below label num38/num39 as discretionary days
            // off, num40/num41 as holidays, num42 as summer vacation, num43 as winter vacation and
            // num44 as the end-of-year break. The code sets differ by semester: '31' is only in
            // semester 1, and '28' is used where semester 2 uses '26' and '27'.
            oleDbCommand = new OleDbCommand("Select count(mdno) From sm_md_haksa Where bcolor in ('3', '28') and mdno < " + num36, oleDbConnection);
            int num38 = (int)oleDbCommand.ExecuteScalar();
            oleDbCommand = new OleDbCommand("Select count(mdno) From sm_md_haksa Where bcolor in ('3', '27', '26') and mdno >= " + num36, oleDbConnection);
            int num39 = (int)oleDbCommand.ExecuteScalar();
            oleDbCommand = new OleDbCommand("Select count(mdno) From sm_md_haksa Where bcolor in ('0', '31', '50') and mdno < " + num36, oleDbConnection);
            int num40 = (int)oleDbCommand.ExecuteScalar();
            oleDbCommand = new OleDbCommand("Select count(mdno) From sm_md_haksa Where bcolor in ('0', '50') and mdno >= " + num36, oleDbConnection);
            int num41 = (int)oleDbCommand.ExecuteScalar();
            oleDbCommand = new OleDbCommand("Select count(mdno) From sm_md_haksa Where bcolor in ('8', '9', '12') and mdno < " + num36, oleDbConnection);
            int num42 = (int)oleDbCommand.ExecuteScalar();
            oleDbCommand = new OleDbCommand("Select count(mdno) From sm_md_haksa Where bcolor in ('10', '11', '13') and mdno >= " + num36, oleDbConnection);
            int num43 = (int)oleDbCommand.ExecuteScalar();
            oleDbCommand = new OleDbCommand("Select count(mdno) From sm_md_haksa Where bcolor = '30' and mdno >= " + num36, oleDbConnection);
            int num44 = (int)oleDbCommand.ExecuteScalar();
            // num45, num46 and num47 are the year sums used by the grand total note.
            int num45 = num38 + num39;
            int num46 = num40 + num41;
            int num47 = num42 + num43 + num44;
            // num48 indexes the current week in list7 across all months. num49 is the table row
            // address; it starts at 4 and is incremented before each row, so the first week is row
            // 5.
            StringBuilder stringBuilder2 = new StringBuilder(10000);
            int num48 = 0;
            int num49 = 4;
            // Month 0 has its own loop, so its first week uses the 3row1 fragment. The loop
            // further down writes the later months, whose first week uses 3row2.
            for (int num50 = 0; num50 < list5[0]; num50++)
            {
                num49++;
                // Fills array13, array14 and array15 per grade for this week; array13 feeds the
                // a1..a6 day counts.
                form_inst.get_weekilsu_1hak(oleDbConnection, num35, num36, num37, list7[num48], ref array13, ref array14, ref array15);
                // Only days whose bcolor is in this list add hours. The mdno range is concatenated
                // into the SQL, and atweek is the only parameter.
                oleDbCommand = new OleDbCommand("Select mdno, ay From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '14', '15', '28')) and (mdno >= " + num35 + ") and (mdno < " + num36 + ") and atweek = ?", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@atweek", list7[num48]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    string value3 = oleDbDataReader[0].ToString();
                    // This pass covers grades 2 to 6 (indices 1..5), with days from num35 up to
                    // but not including num36. Grade 1 is counted separately below, starting at
                    // num37.
                    for (int num52 = 1; num52 < 6; num52++)
                    {
                        // value4 starts at 0 for each grade, so an excluded day adds nothing, and
                        // neither does a weekday missing from array6.
                        int value4 = 0;
                        // Hours a grade gets for one day, checked in this order: none if the day
                        // is in array3 for that grade; otherwise the dan count for that day;
                        // otherwise the event overtime from array8; otherwise the regular hours
                        // for the weekday ay from array6. This order decides which source wins
                        // when a day appears in several.
                        if (!array3[num52].Contains(value3))
                        {
                            if (array5[num52].ContainsKey(value3))
                            {
                                array5[num52].TryGetValue(value3, out value4);
                            }
                            else if (array8[num52].ContainsKey(value3))
                            {
                                array8[num52].TryGetValue(value3, out value4);
                            }
                            else
                            {
                                // ay is the day's weekday name, which is the key array6 was filled
                                // with.
                                array6[num52].TryGetValue(oleDbDataReader[1].ToString(), out value4);
                            }
                        }
                        array18[num52] += value4;
                    }
                }
                oleDbDataReader.Close();
                // Grade 1 (index 0) counts days from num37 up to but not including num36, with the
                // same precedence as above.
                oleDbCommand = new OleDbCommand("Select mdno, ay From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '14', '15', '28')) and (mdno >= " + num37 + ") and (mdno < " + num36 + ") and atweek = ?", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@atweek", list7[num48]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    string value5 = oleDbDataReader[0].ToString();
                    int value6 = 0;
                    if (!array3[0].Contains(value5))
                    {
                        if (array5[0].ContainsKey(value5))
                        {
                            array5[0].TryGetValue(value5, out value6);
                        }
                        else if (array8[0].ContainsKey(value5))
                        {
                            array8[0].TryGetValue(value5, out value6);
                        }
                        else
                        {
                            array6[0].TryGetValue(oleDbDataReader[1].ToString(), out value6);
                        }
                    }
                    array18[0] += value6;
                }
                oleDbDataReader.Close();
                // Reads the date text and colour code for each weekday of the week; a later row
                // for the same weekday overwrites an earlier one. This query has no weekday
                // filter, so yuilindex receives every ay value found for the week.
                oleDbCommand = new OleDbCommand("Select amd, bcolor, ay From sm_md_haksa Where mdno < " + num36 + " and atweek = ?", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@atweek", list7[num48]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    string text21 = oleDbDataReader[2].ToString();
                    array20[form_inst.yuilindex(text21)] = oleDbDataReader[0].ToString();
                    array21[form_inst.yuilindex(text21)] = oleDbDataReader[1].ToString();
                }
                oleDbDataReader.Close();
                // Events with huha 6 or 4 replace the weekday's date text and force code "6",
                // which prints as a circled number. This must run after the sm_md_haksa pass so
                // the event wins. Sunday events are excluded.
                oleDbCommand = new OleDbCommand("Select shmd, huha, yuil From huhangsa Where huha in ('6', '4') and huno < " + num36 + " and huweek = ? and yuil <> '일'", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@huweek", list7[num48]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    string text22 = oleDbDataReader[2].ToString();
                    array20[form_inst.yuilindex(text22)] = oleDbDataReader[0].ToString();
                    array21[form_inst.yuilindex(text22)] = "6";
                }
                oleDbDataReader.Close();

                // Each banh entry for the week marks its weekday (field 3) with code "6", so that
                // day prints as a circled number. array20 is not changed, so a weekday with no
                // date text stays blank.
                if (is_banh_ing)
                {
                    string banh_bigo2 = "";
                    if (banh_week.TryGetValue(list7[num48], out banh_bigo2))
                    {
                        string[] split_banh_bigo2 = banh_bigo2.Split('レ');
                        for (int ab = 0; ab < split_banh_bigo2.Length; ab++)
                        {
                            string[] split_banh_bigo3 = split_banh_bigo2[ab].Split('ロ');
                            if (int.Parse(split_banh_bigo3[0]) < num10)
                            {
                                array21[form_inst.yuilindex(split_banh_bigo3[3])] = "6";
                            }
                        }
                    }
                }

                // The week's values are added into the semester sums before the row text is built.
                // The next get_weekilsu_1hak call receives array13..15 by ref again.
                for (int num54 = 0; num54 < array13.Length; num54++)
                {
                    array16[num54] += array13[num54];
                    array17[num54] += array14[num54];
                    array19[num54] += array15[num54];
                    array29[num54] += array18[num54];
                }
                // The first week of the table uses the 3row1 fragment and later weeks use 3row3.
                // The first week of each later month uses 3row2.
                if (num50 == 0)
                {
                    stringBuilder2.Append(text13);
                }
                else
                {
                    stringBuilder2.Append(text15);
                }
                // One index has two meanings here. It is the grade for the a/b placeholders and
                // the weekday for the day cells; this works because both sets have six entries.
                for (int num56 = 0; num56 < array11.Length; num56++)
                {
                    // a1..a6 and b1..b6 are plain text tokens, so the row fragment must not
                    // contain these letter-digit pairs anywhere else.
                    stringBuilder2.Replace(array11[num56], array13[num56].ToString());
                    stringBuilder2.Replace(array12[num56], array18[num56].ToString());
                    bool flag10 = false;
                    if (num50 == 0)
                    {
                        flag10 = true;
                    }
                    // firstt is true only on the table's first row, which takes the first-row
                    // border fill ids.
                    string text24 = conv_uninum(array20[num56], array21[num56], flag10, "10\"><CHAR>" + array2[num56] + "</CHAR>", array2[num56], stringBuilder2);
                    stringBuilder2.Replace("10\"><CHAR>" + array2[num56] + "</CHAR>", text24);
                }
                // レ높 takes this week's stretched height from list15.
                stringBuilder2.Replace("レ높", list15[num48].ToString());
                // レ로에 is the row address, which num49 advanced at the top of the iteration.
                stringBuilder2.Replace("レ로에", num49.ToString());
                // "주" and "달" are single characters that are replaced everywhere in the row
                // fragment. The week label goes in before the period, month and remark texts, so
                // those texts are not touched. Moving this below the レ기간 or レ비 replacement would
                // rewrite every 주 inside them.
                if (!show_bang)
                {
                    stringBuilder2.Replace("주", list7[num48]);
                }
                else
                {
                    stringBuilder2.Replace("주", bangsisu[0][num48]);
                }
                // レ기간 takes the pd text read with the week. Example: week n of list7 uses
                // list11[n].
                stringBuilder2.Replace("レ기간", list11[num48]);
                // Only the first week of a month fills in the month name and its row span.
                if (num50 == 0)
                {
                    // レ로스팬 is the month cell's row span. It is the month's kept-week count, the
                    // same number the CELLZONE ranges use.
                    stringBuilder2.Replace("レ로스팬", list5[0].ToString());
                    stringBuilder2.Replace("달", list3[0]);
                }
                // get_tag2 gets "6" and "5" in this template. Set 2 passes "6" and "7", and set 3
                // passes "6" and "6".
                stringBuilder2.Replace("レ비", form_inst.get_tag2("6", "5", list13[num48]));
                stringBuilder.Append(stringBuilder2);
                // The scratch builder is emptied so that the next row starts from a clean
                // fragment.
                stringBuilder2.Remove(0, stringBuilder2.Length);
                // array18 is replaced only after its values were added into array29. Resetting it
                // earlier would drop the week's hours from the total.
                array18 = new int[6];
                // Only the date texts are cleared. The codes in array21 carry over, but a code
                // only shows when the same week also sets that weekday's date text.
                array20 = new string[6] { "", "", "", "", "", "" };
                // num48 advances once per written week across month boundaries, so after the last
                // month it equals list7.Count.
                num48++;
            }
            // From month 1 onward, the first week of each month uses 3row2 and the others use
            // 3row3.
            for (int num51 = 1; num51 < list3.Count; num51++)
            {
                for (int num55 = 0; num55 < list5[num51]; num55++)
                {
                    num49++;
                    if (num55 == 0)
                    {
                        stringBuilder2.Append(text14);
                    }
                    else
                    {
                        stringBuilder2.Append(text15);
                    }
                    // The same day, hour and date passes as in the first month, for week
                    // list7[num48].
                    form_inst.get_weekilsu_1hak(oleDbConnection, num35, num36, num37, list7[num48], ref array13, ref array14, ref array15);
                    oleDbCommand = new OleDbCommand("Select mdno, ay From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '14', '15', '28')) and (mdno >= " + num35 + ") and (mdno < " + num36 + ") and atweek = ?", oleDbConnection);
                    oleDbCommand.Parameters.AddWithValue("@atweek", list7[num48]);
                    oleDbDataReader = oleDbCommand.ExecuteReader();
                    while (oleDbDataReader.Read())
                    {
                        string value7 = oleDbDataReader[0].ToString();
                        for (int num58 = 1; num58 < 6; num58++)
                        {
                            int value8 = 0;
                            if (!array3[num58].Contains(value7))
                            {
                                if (array5[num58].ContainsKey(value7))
                                {
                                    array5[num58].TryGetValue(value7, out value8);
                                }
                                else if (array8[num58].ContainsKey(value7))
                                {
                                    array8[num58].TryGetValue(value7, out value8);
                                }
                                else
                                {
                                    array6[num58].TryGetValue(oleDbDataReader[1].ToString(), out value8);
                                }
                            }
                            array18[num58] += value8;
                        }
                    }
                    oleDbDataReader.Close();
                    oleDbCommand = new OleDbCommand("Select mdno, ay From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '14', '15', '28')) and (mdno >= " + num37 + ") and (mdno < " + num36 + ") and atweek = ?", oleDbConnection);
                    oleDbCommand.Parameters.AddWithValue("@atweek", list7[num48]);
                    oleDbDataReader = oleDbCommand.ExecuteReader();
                    while (oleDbDataReader.Read())
                    {
                        string value9 = oleDbDataReader[0].ToString();
                        int value10 = 0;
                        if (!array3[0].Contains(value9))
                        {
                            if (array5[0].ContainsKey(value9))
                            {
                                array5[0].TryGetValue(value9, out value10);
                            }
                            else if (array8[0].ContainsKey(value9))
                            {
                                array8[0].TryGetValue(value9, out value10);
                            }
                            else
                            {
                                array6[0].TryGetValue(oleDbDataReader[1].ToString(), out value10);
                            }
                        }
                        array18[0] += value10;
                    }
                    oleDbDataReader.Close();
                    oleDbCommand = new OleDbCommand("Select amd, bcolor, ay From sm_md_haksa Where mdno < " + num36 + " and atweek = ?", oleDbConnection);
                    oleDbCommand.Parameters.AddWithValue("@atweek", list7[num48]);
                    oleDbDataReader = oleDbCommand.ExecuteReader();
                    while (oleDbDataReader.Read())
                    {
                        string text25 = oleDbDataReader[2].ToString();
                        array20[form_inst.yuilindex(text25)] = oleDbDataReader[0].ToString();
                        array21[form_inst.yuilindex(text25)] = oleDbDataReader[1].ToString();
                    }
                    oleDbDataReader.Close();
                    oleDbCommand = new OleDbCommand("Select shmd, huha, yuil From huhangsa Where huha in ('6', '4') and huno < " + num36 + " and huweek = ? and yuil <> '일'", oleDbConnection);
                    oleDbCommand.Parameters.AddWithValue("@huweek", list7[num48]);
                    oleDbDataReader = oleDbCommand.ExecuteReader();
                    while (oleDbDataReader.Read())
                    {
                        string text26 = oleDbDataReader[2].ToString();
                        array20[form_inst.yuilindex(text26)] = oleDbDataReader[0].ToString();
                        array21[form_inst.yuilindex(text26)] = "6";
                    }
                    oleDbDataReader.Close();

                    if (is_banh_ing)
                    {
                        string banh_bigo2 = "";
                        if (banh_week.TryGetValue(list7[num48], out banh_bigo2))
                        {
                            string[] split_banh_bigo2 = banh_bigo2.Split('レ');
                            for (int ab = 0; ab < split_banh_bigo2.Length; ab++)
                            {
                                string[] split_banh_bigo3 = split_banh_bigo2[ab].Split('ロ');
                                if (int.Parse(split_banh_bigo3[0]) < num10)
                                {
                                    array21[form_inst.yuilindex(split_banh_bigo3[3])] = "6";
                                }
                            }
                        }
                    }

                    for (int num57 = 0; num57 < array13.Length; num57++)
                    {
                        array16[num57] += array13[num57];
                        array17[num57] += array14[num57];
                        array19[num57] += array15[num57];
                        array29[num57] += array18[num57];
                    }
                    for (int num59 = 0; num59 < array11.Length; num59++)
                    {
                        stringBuilder2.Replace(array11[num59], array13[num59].ToString());
                        stringBuilder2.Replace(array12[num59], array18[num59].ToString());
                        // firstt is false on every row of these later months, so only the first
                        // week of the table gets the first-row border fills.
                        string text24 = conv_uninum(array20[num59], array21[num59], firstt: false, "10\"><CHAR>" + array2[num59] + "</CHAR>", array2[num59], stringBuilder2);
                        stringBuilder2.Replace("10\"><CHAR>" + array2[num59] + "</CHAR>", text24);
                    }
                    stringBuilder2.Replace("レ높", list15[num48].ToString());
                    stringBuilder2.Replace("レ로에", num49.ToString());
                    if (!show_bang)
                    {
                        stringBuilder2.Replace("주", list7[num48]);
                    }
                    else
                    {
                        stringBuilder2.Replace("주", bangsisu[0][num48]);
                    }
                    stringBuilder2.Replace("レ기간", list11[num48]);
                    // Only the month's first row carries the month name and its row span.
                    if (num55 == 0)
                    {
                        stringBuilder2.Replace("レ로스팬", list5[num51].ToString());
                        stringBuilder2.Replace("달", list3[num51]);
                    }
                    stringBuilder2.Replace("レ비", form_inst.get_tag2("6", "5", list13[num48]));
                    stringBuilder.Append(stringBuilder2);
                    stringBuilder2.Remove(0, stringBuilder2.Length);
                    array18 = new int[6];
                    array20 = new string[6] { "", "", "", "", "", "" };
                    num48++;
                }
            }
            // Semester 1 total row: day sums from array16 go into a1..a6 and hour sums from
            // array29 into b1..b6.
            num49++;
            // 4hap1 is the total-row template for both semesters.
            stringBuilder2.Append(text16);
            for (int num61 = 0; num61 < array11.Length; num61++)
            {
                stringBuilder2.Replace(array11[num61], array16[num61].ToString());
                stringBuilder2.Replace(array12[num61], array29[num61].ToString());
                // Removing the weekday characters from the total row must run before レ통 and レ템1
                // are filled in. Otherwise the inserted labels would lose any 월, 화, 수, 목, 금 or 토
                // they contain.
                stringBuilder2.Replace(array2[num61], "");
            }
            // num48 now equals list7.Count, so this reads the extra height entry added after the
            // week loop.
            stringBuilder2.Replace("レ높", list15[num48].ToString());
            stringBuilder2.Replace("レ로에", num49.ToString());
            stringBuilder2.Replace("レ통", "1학기 계");
            // レ합마 also takes the total row's address.
            stringBuilder2.Replace("レ합마", num49.ToString());

            // When dangibanghak_num[0] is not "0", that many days are taken out of the
            // discretionary count, and dangibanghak_num[1] is shown as the short vacation.
            // Example: 5 discretionary days with [0] = "2" and [1] = "4" print 3 discretionary
            // days and a 4-day short vacation.
            string banln = "◈(1학기) 공휴일:" + num40 + "일, 재량휴업일:" + num38 + "일\n◈여름방학: " + num42 + "일";
            if (dangibanghak_num[0] != "0")
            {
                // int.Parse throws unless dangibanghak_num[0] is an integer. When it is "0" the
                // branch is skipped, and [1] is not read.
                int juja1_gonghyuil = num38 - (int.Parse(dangibanghak_num[0]));
                banln = "◈(1학기) 공휴일:" + num40 + "일, 재량휴업일:" + juja1_gonghyuil + "일\n◈여름방학: " + num42 + "일, 단기방학: " + dangibanghak_num[1] + "일";
            }
            stringBuilder2.Replace("レ템1", form_inst.get_tag2("6", "5", banln));
            stringBuilder.Append(stringBuilder2);
            stringBuilder2.Remove(0, stringBuilder2.Length);

            // The row count is one more than the last row address. Example: 20 weeks give week
            // rows 5 to 24, the total row 25 and a count of 26.
            int num60 = num49 + 1;
            // stringBuilder.Replace only reaches text that is already appended, which here is the
            // semester 1 table. The semester 2 table, appended later, keeps its own レ로카운트, レ엔드로
            // and レ엔드콜 tokens for the second round of replacements at the end.
            stringBuilder.Replace("レ로카운트", num60.ToString());
            stringBuilder.Replace("レ엔드로", num49.ToString());
            stringBuilder.Replace("レ엔드콜", text10);
            // Closes the semester 1 table and opens a new paragraph with a page break, so semester
            // 2 starts on a new page.
            string text27 = "</TABLE><CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            stringBuilder.Append(text27);
            // The semester 2 header is filled in stringBuilder2. That way its date, zone count and
            // zone tokens are set for this table alone before it is appended.
            stringBuilder2.Append(text12);
            stringBuilder2.Replace("<COMPOSE>", old);
            stringBuilder2.Replace("</COMPOSE>", old2);
            // The semester 2 label uses the same school year from inis.ini.
            stringBuilder2.Replace("レ날짜", IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도 2학기");
            stringBuilder2.Replace("レ시수표", "연간 수업 일수 및 시수 책정표");
            stringBuilder2.Replace("전일행사일(융통성일)", "행사일");
            // The semester 2 thick-border zones follow list4 and list6.
            num31 = list4.Count + 1;
            stringBuilder2.Replace("レ셀존카운트", num31.ToString());
            num32 = 5;
            num33 = 4;
            text20 = "";
            for (int num63 = 0; num63 < list6.Count; num63++)
            {
                num33 += list6[num63];
                text20 = text20 + text17 + num33 + text18 + num32 + text19;
                num32 += list6[num63];
            }
            stringBuilder2.Replace("レ셀존굵은선", text20);
            stringBuilder.Append(stringBuilder2);
            stringBuilder2.Remove(0, stringBuilder2.Length);
            // array23..26 are semester 2's counterparts of array16, array17, array19 and array29.
            int[] array23 = new int[6];
            int[] array24 = new int[6];
            int[] array25 = new int[6];
            int[] array26 = new int[6];
            // Semester 2 bounds: num35 is the start, and num36 and num37 are the two end limits
            // used below.
            string[] array27 = form_inst.search_pililsu2(oleDbConnection).Split('.');
            num35 = int.Parse(array27[0]);
            num36 = int.Parse(array27[1]);
            num37 = int.Parse(array27[2]);
            // Both counters restart for the semester 2 table, whose week rows again start at
            // address 5.
            num48 = 0;
            num49 = 4;
            // Same per-week steps as semester 1, using list8, list12, list14 and list16, and
            // labels from bangsisu[1] or list9.
            for (int num62 = 0; num62 < list6[0]; num62++)
            {
                num49++;
                // num37 and num36 are passed in the reverse order from the get_weekilsu_1hak call.
                form_inst.get_weekilsu_2hak(oleDbConnection, num35, num37, num36, list8[num48], ref array13, ref array14, ref array15);
                // Semester 2 counts grades 1 to 5 (indices 0..4) with days from num35 through
                // num37, both ends included. Grade 6, below, uses num35 through num36, also
                // inclusive. Semester 1 excludes its upper bound instead.
                oleDbCommand = new OleDbCommand("Select mdno, ay From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '20', '21', '22', '27', '25', '26')) and (mdno >= " + num35 + ") and (mdno <= " + num37 + ") and atweek = ?", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@atweek", list8[num48]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    string value11 = oleDbDataReader[0].ToString();
                    for (int num65 = 0; num65 < 5; num65++)
                    {
                        int value12 = 0;
                        if (!array3[num65].Contains(value11))
                        {
                            if (array5[num65].ContainsKey(value11))
                            {
                                array5[num65].TryGetValue(value11, out value12);
                            }
                            else if (array8[num65].ContainsKey(value11))
                            {
                                array8[num65].TryGetValue(value11, out value12);
                            }
                            else
                            {
                                // Semester 2 regular hours come from array7.
                                array7[num65].TryGetValue(oleDbDataReader[1].ToString(), out value12);
                            }
                        }
                        array18[num65] += value12;
                    }
                }
                oleDbDataReader.Close();
                oleDbCommand = new OleDbCommand("Select mdno, ay From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '20', '21', '22', '27', '25', '26')) and (mdno >= " + num35 + ") and (mdno <= " + num36 + ") and atweek = ?", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@atweek", list8[num48]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    string value13 = oleDbDataReader[0].ToString();
                    int value14 = 0;
                    if (!array3[5].Contains(value13))
                    {
                        if (array5[5].ContainsKey(value13))
                        {
                            array5[5].TryGetValue(value13, out value14);
                        }
                        else if (array8[5].ContainsKey(value13))
                        {
                            array8[5].TryGetValue(value13, out value14);
                        }
                        else
                        {
                            array7[5].TryGetValue(oleDbDataReader[1].ToString(), out value14);
                        }
                    }
                    array18[5] += value14;
                }
                oleDbDataReader.Close();
                // Date texts for semester 2 weeks have only a lower bound, num35.
                oleDbCommand = new OleDbCommand("Select amd, bcolor, ay From sm_md_haksa Where  mdno >= " + num35 + " and atweek = ?", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@atweek", list8[num48]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    string text28 = oleDbDataReader[2].ToString();
                    array20[form_inst.yuilindex(text28)] = oleDbDataReader[0].ToString();
                    array21[form_inst.yuilindex(text28)] = oleDbDataReader[1].ToString();
                }
                oleDbDataReader.Close();
                oleDbCommand = new OleDbCommand("Select shmd, huha, yuil From huhangsa Where huha in ('6', '4') and huno >= " + num35 + " and huweek = ? and yuil <> '일'", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@huweek", list8[num48]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    string text29 = oleDbDataReader[2].ToString();
                    array20[form_inst.yuilindex(text29)] = oleDbDataReader[0].ToString();
                    array21[form_inst.yuilindex(text29)] = "6";
                }
                oleDbDataReader.Close();

                if (is_banh_ing)
                {
                    string banh_bigo2 = "";
                    if (banh_week.TryGetValue(list8[num48], out banh_bigo2))
                    {
                        string[] split_banh_bigo2 = banh_bigo2.Split('レ');
                        for (int ab = 0; ab < split_banh_bigo2.Length; ab++)
                        {
                            string[] split_banh_bigo3 = split_banh_bigo2[ab].Split('ロ');
                            // banh entries are still split by num10, while the days here are
                            // bounded by the search_pililsu2 values.
                            if (int.Parse(split_banh_bigo3[0]) >= num10)
                            {
                                array21[form_inst.yuilindex(split_banh_bigo3[3])] = "6";
                            }
                        }
                    }
                }

                for (int num66 = 0; num66 < array13.Length; num66++)
                {
                    // The week's values go into the semester 2 sums.
                    array23[num66] += array13[num66];
                    array24[num66] += array14[num66];
                    array25[num66] += array15[num66];
                    array26[num66] += array18[num66];
                }
                if (num62 == 0)
                {
                    stringBuilder2.Append(text13);
                }
                else
                {
                    stringBuilder2.Append(text15);
                }
                for (int num67 = 0; num67 < array11.Length; num67++)
                {
                    stringBuilder2.Replace(array11[num67], array13[num67].ToString());
                    stringBuilder2.Replace(array12[num67], array18[num67].ToString());
                    bool flag11 = false;
                    if (num62 == 0)
                    {
                        flag11 = true;
                    }
                    string text24 = conv_uninum(array20[num67], array21[num67], flag11, "10\"><CHAR>" + array2[num67] + "</CHAR>", array2[num67], stringBuilder2);
                    stringBuilder2.Replace("10\"><CHAR>" + array2[num67] + "</CHAR>", text24);
                }
                stringBuilder2.Replace("レ높", list16[num48].ToString());
                stringBuilder2.Replace("レ로에", num49.ToString());
                if (!show_bang)
                {
                    // Shows list9: renumbered weeks when st2week is "1", the raw pw otherwise.
                    stringBuilder2.Replace("주", list9[num48]);
                }
                else
                {
                    // bangsisu[1] may have been replaced earlier by the entry from
                    // get_weekilsu_sisu_info.
                    stringBuilder2.Replace("주", bangsisu[1][num48]);
                }
                stringBuilder2.Replace("レ기간", list12[num48]);
                if (num62 == 0)
                {
                    stringBuilder2.Replace("レ로스팬", list6[0].ToString());
                    stringBuilder2.Replace("달", list4[0]);
                }
                stringBuilder2.Replace("レ비", form_inst.get_tag2("6", "5", list14[num48]));
                stringBuilder.Append(stringBuilder2);
                stringBuilder2.Remove(0, stringBuilder2.Length);
                array18 = new int[6];
                array20 = new string[6] { "", "", "", "", "", "" };
                num48++;
            }
            for (int num64 = 1; num64 < list4.Count; num64++)
            {
                for (int num68 = 0; num68 < list6[num64]; num68++)
                {
                    num49++;
                    form_inst.get_weekilsu_2hak(oleDbConnection, num35, num37, num36, list8[num48], ref array13, ref array14, ref array15);
                    oleDbCommand = new OleDbCommand("Select mdno, ay From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '20', '21', '22', '27', '25', '26')) and (mdno >= " + num35 + ") and (mdno <= " + num37 + ") and atweek = ?", oleDbConnection);
                    oleDbCommand.Parameters.AddWithValue("@atweek", list8[num48]);
                    oleDbDataReader = oleDbCommand.ExecuteReader();
                    while (oleDbDataReader.Read())
                    {
                        string value15 = oleDbDataReader[0].ToString();
                        for (int num69 = 0; num69 < 5; num69++)
                        {
                            int value16 = 0;
                            if (!array3[num69].Contains(value15))
                            {
                                if (array5[num69].ContainsKey(value15))
                                {
                                    array5[num69].TryGetValue(value15, out value16);
                                }
                                else if (array8[num69].ContainsKey(value15))
                                {
                                    array8[num69].TryGetValue(value15, out value16);
                                }
                                else
                                {
                                    array7[num69].TryGetValue(oleDbDataReader[1].ToString(), out value16);
                                }
                            }
                            array18[num69] += value16;
                        }
                    }
                    oleDbDataReader.Close();
                    oleDbCommand = new OleDbCommand("Select mdno, ay From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '20', '21', '22', '27', '25', '26')) and (mdno >= " + num35 + ") and (mdno <= " + num36 + ") and atweek = ?", oleDbConnection);
                    oleDbCommand.Parameters.AddWithValue("@atweek", list8[num48]);
                    oleDbDataReader = oleDbCommand.ExecuteReader();
                    while (oleDbDataReader.Read())
                    {
                        string value17 = oleDbDataReader[0].ToString();
                        int value18 = 0;
                        if (!array3[5].Contains(value17))
                        {
                            if (array5[5].ContainsKey(value17))
                            {
                                array5[5].TryGetValue(value17, out value18);
                            }
                            else if (array8[5].ContainsKey(value17))
                            {
                                array8[5].TryGetValue(value17, out value18);
                            }
                            else
                            {
                                array7[5].TryGetValue(oleDbDataReader[1].ToString(), out value18);
                            }
                        }
                        array18[5] += value18;
                    }
                    oleDbDataReader.Close();
                    oleDbCommand = new OleDbCommand("Select amd, bcolor, ay From sm_md_haksa Where mdno >= " + num35 + " and atweek = ?", oleDbConnection);
                    oleDbCommand.Parameters.AddWithValue("@atweek", list8[num48]);
                    oleDbDataReader = oleDbCommand.ExecuteReader();
                    while (oleDbDataReader.Read())
                    {
                        string text30 = oleDbDataReader[2].ToString();
                        array20[form_inst.yuilindex(text30)] = oleDbDataReader[0].ToString();
                        array21[form_inst.yuilindex(text30)] = oleDbDataReader[1].ToString();
                    }
                    oleDbDataReader.Close();
                    oleDbCommand = new OleDbCommand("Select shmd, huha, yuil From huhangsa Where huha in ('6', '4') and huno >= " + num35 + " and huweek = ? and yuil <> '일'", oleDbConnection);
                    oleDbCommand.Parameters.AddWithValue("@huweek", list8[num48]);
                    oleDbDataReader = oleDbCommand.ExecuteReader();
                    while (oleDbDataReader.Read())
                    {
                        string text31 = oleDbDataReader[2].ToString();
                        array20[form_inst.yuilindex(text31)] = oleDbDataReader[0].ToString();
                        array21[form_inst.yuilindex(text31)] = "6";
                    }
                    oleDbDataReader.Close();

                    if (is_banh_ing)
                    {
                        string banh_bigo2 = "";
                        if (banh_week.TryGetValue(list8[num48], out banh_bigo2))
                        {
                            string[] split_banh_bigo2 = banh_bigo2.Split('レ');
                            for (int ab = 0; ab < split_banh_bigo2.Length; ab++)
                            {
                                string[] split_banh_bigo3 = split_banh_bigo2[ab].Split('ロ');
                                if (int.Parse(split_banh_bigo3[0]) >= num10)
                                {
                                    array21[form_inst.yuilindex(split_banh_bigo3[3])] = "6";
                                }
                            }
                        }
                    }

                    for (int num70 = 0; num70 < array13.Length; num70++)
                    {
                        array23[num70] += array13[num70];
                        array24[num70] += array14[num70];
                        array25[num70] += array15[num70];
                        array26[num70] += array18[num70];
                    }
                    if (num68 == 0)
                    {
                        stringBuilder2.Append(text14);
                    }
                    else
                    {
                        stringBuilder2.Append(text15);
                    }
                    for (int num71 = 0; num71 < array11.Length; num71++)
                    {
                        stringBuilder2.Replace(array11[num71], array13[num71].ToString());
                        stringBuilder2.Replace(array12[num71], array18[num71].ToString());
                        string text24 = conv_uninum(array20[num71], array21[num71], firstt: false, "10\"><CHAR>" + array2[num71] + "</CHAR>", array2[num71], stringBuilder2);
                        stringBuilder2.Replace("10\"><CHAR>" + array2[num71] + "</CHAR>", text24);
                    }
                    stringBuilder2.Replace("レ높", list16[num48].ToString());
                    stringBuilder2.Replace("レ로에", num49.ToString());
                    if (!show_bang)
                    {
                        stringBuilder2.Replace("주", list9[num48]);
                    }
                    else
                    {
                        stringBuilder2.Replace("주", bangsisu[1][num48]);
                    }
                    stringBuilder2.Replace("レ기간", list12[num48]);
                    if (num68 == 0)
                    {
                        stringBuilder2.Replace("レ로스팬", list6[num64].ToString());
                        stringBuilder2.Replace("달", list4[num64]);
                    }
                    stringBuilder2.Replace("レ비", form_inst.get_tag2("6", "5", list14[num48]));
                    stringBuilder.Append(stringBuilder2);
                    stringBuilder2.Remove(0, stringBuilder2.Length);
                    array18 = new int[6];
                    array20 = new string[6] { "", "", "", "", "", "" };
                    num48++;
                }
            }
            num49++;
            stringBuilder2.Append(text16);
            for (int num72 = 0; num72 < array11.Length; num72++)
            {
                stringBuilder2.Replace(array11[num72], array23[num72].ToString());
                stringBuilder2.Replace(array12[num72], array26[num72].ToString());
                stringBuilder2.Replace(array2[num72], "");
            }
            stringBuilder2.Replace("レ통", "2학기 계");
            // Here num48 equals list8.Count, the index of the semester 2 total row's height entry.
            stringBuilder2.Replace("レ높", list16[num48].ToString());
            stringBuilder2.Replace("レ로에", num49.ToString());
            stringBuilder2.Replace("レ합마", num49.ToString());
            string banln1 = "◈(2학기) 공휴일:" + num41 + "일, 재량휴업일:" + num39 + "일\n◈겨울방학: " + num43 + "일, 학년말방학: " + num44 + "일";
            if (dangibanghak_num[3] != "0")
            {
                int juja1_gonghyuil = num39 - (int.Parse(dangibanghak_num[3]));
                banln1 = "◈(2학기) 공휴일:" + num41 + "일, 재량휴업일:" + juja1_gonghyuil + "일\n◈겨울방학:" + num43 + "일, 학년말방학:" + num44 + "일, 단기방학:" + dangibanghak_num[4] + "일";
            }
            stringBuilder2.Replace("レ템1", form_inst.get_tag2("6", "5", banln1));
            stringBuilder.Append(stringBuilder2);
            stringBuilder2.Remove(0, stringBuilder2.Length);
            // Moves to the grand total row's height entry, at list8.Count + 1.
            num48++;
            // Semester 1 totals are added into the semester 2 arrays to form the grand total.
            // After this the semester 2 sums on their own are gone, so anything that needs them
            // must run before this point.
            for (int num73 = 0; num73 < array11.Length; num73++)
            {
                array23[num73] += array16[num73];
                array26[num73] += array29[num73];
            }
            num49++;
            // 4hap2 is read only here, for the grand total row.
            stringBuilder2.Append(form_inst.get_fromfile(text11 + "4hap2"));
            for (int num74 = 0; num74 < array11.Length; num74++)
            {
                stringBuilder2.Replace(array11[num74], array23[num74].ToString());
                stringBuilder2.Replace(array12[num74], array26[num74].ToString());
                stringBuilder2.Replace(array2[num74], "");
            }
            stringBuilder2.Replace("レ통", "총 계");
            // list16[list8.Count + 1] is the second extra height entry, added for this row.
            stringBuilder2.Replace("レ높", list16[num48].ToString());
            stringBuilder2.Replace("レ로에", num49.ToString());

            // Year note: discretionary days minus both [0] and [3]; vacation days plus [1] and
            // [4]. Example: 9 discretionary days with [0] = "2" and [3] = "1" give 6; 60 vacation
            // days with [1] = "4" and [4] = "3" give 67.
            string banln2 = "◈(1,2학기) 공휴일:" + num46 + "일, 재량휴업일:" + num45 + "일\n◈(여름 + 겨울 + 학년말)방학: " + num47 + "일";
            if ((dangibanghak_num[0] != "0") || (dangibanghak_num[3] != "0"))
            {
                int juja1_gonghyuil = num47 + int.Parse(dangibanghak_num[1]) + int.Parse(dangibanghak_num[4]);
                int juja2_gonghyuil = num45 - (int.Parse(dangibanghak_num[0])) - (int.Parse(dangibanghak_num[3]));
                banln2 = "◈(1,2학기) 공휴일:" + num46 + "일, 재량휴업일:" + juja2_gonghyuil + "일\n◈(여름 + 겨울 + 학년말 + 단기)방학:" + juja1_gonghyuil + "일";
            }
            stringBuilder2.Replace("レ템2", form_inst.get_tag2("6", "5", banln2));
            stringBuilder.Append(stringBuilder2);
            stringBuilder2.Remove(0, stringBuilder2.Length);
            num48++;
            num60 = num49 + 1;
            // Only the semester 2 table still holds these tokens, because the semester 1 ones were
            // replaced before it was appended.
            stringBuilder.Replace("レ로카운트", num60.ToString());
            stringBuilder.Replace("レ엔드로", num49.ToString());
            stringBuilder.Replace("レ엔드콜", text10);
            // The connection is closed before the file is written, once all queries are done.
            oleDbConnection.Close();
            // 5tail closes the document after the second table.
            stringBuilder.Append(form_inst.get_fromfile(text11 + "5tail"));
            // StreamWriter creates or overwrites the file relative to the working directory, so
            // the hwp folder must already exist. The file holds the markup built above, and
            // Process.Start opens it with the program the shell associates with .hwp.
            StreamWriter streamWriter = new StreamWriter(".\\hwp\\시수표책정표1.hwp");
            streamWriter.Write(stringBuilder);
            streamWriter.Close();
            Process.Start(".\\hwp\\시수표책정표1.hwp");
        }

        /// <summary>
        /// Wrapper the constructors call for "0". Like the first report's wrapper, it requests banh
        /// handling.
        /// </summary>
        private void save_sisucheck2_hml_f()
        {
            save_sisucheck2_hml_f(show_banh: true);
        }

        /// <summary>
        /// Same flow as save_sisucheck1_hml_f, with template set 2 from prt_db\sisucheck\2. Each
        /// week row shows three values per grade (c, a, b), and hours appear only in separate
        /// hours-total rows. Writes .\hwp\시수책정표2.hwp and opens it.
        /// </summary>
        public void save_sisucheck2_hml_f(bool show_banh)
        {
            g_siilsu_get.Form1 form_inst = new g_siilsu_get.Form1(1);
            List<string>[] bangsisu = null;
            bool show_bang = false;
            bool toy_bang = false;
            // Settings are read as in the first report. What differs is the template set, the
            // height budgets and the columns of the rows.
            string bangex = IniControl.getIni(".\\printhml.ini", "printform", "bangex");
            if (bangex[0].ToString() == "0")
            {
                toy_bang = true;
            }
            if (IniControl.getIni(".\\sett.ini", "set", "bangno") == "1")
            {
                show_bang = true;
            }
            if (show_bang || toy_bang)
            {
                bangsisu = form_inst.conv_bangsisu2();
            }
            List<string> list = new List<string>();
            List<string> list2 = new List<string>();
            string inje1 = " and pw not in (";
            string inje2 = " and pw not in (";

            if (toy_bang)
            {
                list = bangsisu[2];
                list2 = bangsisu[3];
                if (list.Count == 0)
                {
                    inje1 = "";
                }
                else
                {
                    foreach (string item2 in list)
                    {
                        inje1 = inje1 + item2 + ", ";
                    }
                    inje1 = inje1.TrimEnd(Array.Empty<char>()).TrimEnd(',') + ")";
                }
                if (list2.Count == 0)
                {
                    inje2 = "";
                }
                else
                {
                    foreach (string item3 in list2)
                    {
                        inje2 = inje2 + item3 + ", ";
                    }
                    inje2 = inje2.TrimEnd(Array.Empty<char>()).TrimEnd(',') + ")";
                }
            }
            else
            {
                inje1 = "";
                inje2 = "";
            }
            if (toy_bang & show_bang)
            {
                for (int num5 = bangsisu[0].Count - 1; num5 >= 0; num5--)
                {
                    if (bangsisu[0][num5] == "")
                    {
                        bangsisu[0].RemoveAt(num5);
                    }
                }
                for (int num6 = bangsisu[1].Count - 1; num6 >= 0; num6--)
                {
                    if (bangsisu[1][num6] == "")
                    {
                        bangsisu[1].RemoveAt(num6);
                    }
                }
            }

            List<string> list3 = new List<string>(12);
            List<string> list4 = new List<string>(12);
            List<int> list5 = new List<int>(12);
            List<int> list6 = new List<int>(12);
            List<string> list7 = new List<string>(30);
            List<string> list8 = new List<string>(30);
            List<string> list9 = new List<string>(30);
            List<string> list10 = new List<string>(30);
            bool flag2 = true;
            if (IniControl.getIni(".\\sett.ini", "set", "st2week") != "1")
            {
                flag2 = false;
            }
            string dec_toyoil = "";
            if (IniControl.getIni(".\\sett.ini", "set", "toyoil") != "1")
            {
                dec_toyoil = " and huha <> '7'";
            }
            bool flag3 = false;
            char c = bangex[1];
            if (c.ToString() == "1")
            {
                flag3 = true;
            }
            string[] array = IniControl.getIni(".\\printhml.ini", "gyangsic", "gfont").Split('ロ');
            List<string> list11 = new List<string>(30);
            List<string> list12 = new List<string>(30);
            List<string> list13 = new List<string>(30);
            List<string> list14 = new List<string>(30);
            List<int> list15 = new List<int>(30);
            List<int> list16 = new List<int>(30);
            List<int> list17 = new List<int>(30);
            List<int> list18 = new List<int>(30);
            int verticalValue = 0;
            int verticalValue2 = 0;
            OleDbConnection oleDbConnection = new OleDbConnection(ConStr2);
            oleDbConnection.Open();
            if (IniControl.getIni(".\\sett.ini", "set", "st2week") != "1" && IniControl.getIni(".\\sett.ini", "set", "bangno") == "1")
            {
                g_siilsu_get.Form1 g1f = new g_siilsu_get.Form1(1);
                List<string>[][] bangsisu_info3_0;
                List<string>[][][] allshow_bang_test;
                int[][][] month_toyg_maxcount;
                int[] iilsu_chk;
                g1f.get_weekilsu_sisu_info("1", out allshow_bang_test, out month_toyg_maxcount, out bangsisu_info3_0, out iilsu_chk, oleDbConnection);
                bangsisu[1] = bangsisu_info3_0[1][1];
            }
            OleDbCommand oleDbCommand = new OleDbCommand("Select pw, pd, pm From ypone order by pw", oleDbConnection);
            OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
            while (oleDbDataReader.Read())
            {
                if (!list.Contains(oleDbDataReader[0].ToString()))
                {
                    list7.Add(oleDbDataReader[0].ToString());
                    list11.Add(oleDbDataReader[1].ToString());
                    string item = oleDbDataReader[2].ToString();
                    if (!list3.Contains(item))
                    {
                        list3.Add(item);
                    }
                }
            }
            oleDbDataReader.Close();
            for (int i = 0; i < list3.Count; i++)
            {
                oleDbCommand = new OleDbCommand("Select count(pm) From ypone Where pm = ?" + inje1, oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@pm", list3[i]);
                list5.Add((int)oleDbCommand.ExecuteScalar());
            }
            oleDbCommand = new OleDbCommand("Select pw, pd, pm From yptwo order by pw", oleDbConnection);
            int num7 = 0;
            if (flag2)
            {
                OleDbDataReader oleDbDataReader3 = oleDbCommand.ExecuteReader();
                oleDbDataReader3.Read();
                num7 = -1 + oleDbDataReader3.GetInt32(0);
                oleDbDataReader3.Close();
            }
            oleDbDataReader = oleDbCommand.ExecuteReader();
            while (oleDbDataReader.Read())
            {
                if (!list2.Contains(oleDbDataReader[0].ToString()))
                {
                    int num8 = oleDbDataReader.GetInt32(0) - num7;
                    list10.Add(num8.ToString());
                    list8.Add(oleDbDataReader[0].ToString());
                    list12.Add(oleDbDataReader[1].ToString());
                    string item2 = oleDbDataReader[2].ToString();
                    if (!list4.Contains(item2))
                    {
                        list4.Add(item2);
                    }
                }
            }
            oleDbDataReader.Close();
            for (int j = 0; j < list4.Count; j++)
            {
                oleDbCommand = new OleDbCommand("Select count(pm) From yptwo Where pm = ?" + inje2, oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@pm", list4[j]);
                list6.Add((int)oleDbCommand.ExecuteScalar());
            }
            if (flag2)
            {
                list9 = list10;
            }
            else
            {
                list9 = list8;
            }
            string[] array2 = new string[6] { "월", "화", "수", "목", "금", "토" };
            // The semester boundary comes from get_st2_mdno, which reads the same basesmmd row
            // '4'. An empty result makes int.Parse throw.
            string st2_mdno = get_st2_mdno(oleDbConnection);
            // Here num9 is the huno that splits the semesters, the role num10 has in the first
            // report.
            int num9 = int.Parse(st2_mdno);
            List<string> list19 = new List<string>();
            List<string> list20 = new List<string>();
            List<string> list21 = new List<string>();
            List<string> list22 = new List<string>();
            List<string> list23 = new List<string>();
            List<string> list24 = new List<string>();
            List<string>[] array3 = new List<string>[6] { list19, list20, list21, list22, list23, list24 };
            string[] array4 = new string[6] { "1", "2", "3", "4", "5", "6" };
            oleDbCommand = new OleDbCommand("Select huno, huyear From huhangsa Where huha in ('3', '6')", oleDbConnection);
            oleDbDataReader = oleDbCommand.ExecuteReader();
            while (oleDbDataReader.Read())
            {
                string text2 = oleDbDataReader[0].ToString();
                string text3 = oleDbDataReader[1].ToString();
                for (int k = 0; k < array4.Length; k++)
                {
                    if (text3.Contains(array4[k]))
                    {
                        array3[k].Add(text2);
                    }
                }
            }
            oleDbDataReader.Close();
            Dictionary<string, int> dangimm1 = new Dictionary<string, int>();
            Dictionary<string, int> dangimm2 = new Dictionary<string, int>();
            Dictionary<string, int> dangimm3 = new Dictionary<string, int>();
            Dictionary<string, int> dangimm4 = new Dictionary<string, int>();
            Dictionary<string, int> dangimm5 = new Dictionary<string, int>();
            Dictionary<string, int> dangimm6 = new Dictionary<string, int>();
            Dictionary<string, int>[] array5 = new Dictionary<string, int>[6] { dangimm1, dangimm2, dangimm3, dangimm4, dangimm5, dangimm6 };
            oleDbCommand = new OleDbCommand("Select mdno, chasi, y0 From dan", oleDbConnection);
            oleDbDataReader = oleDbCommand.ExecuteReader();
            while (oleDbDataReader.Read())
            {
                string key = oleDbDataReader[0].ToString();
                int value2 = oleDbDataReader[1].ToString().Split(',').Length;
                string text4 = oleDbDataReader[2].ToString();
                for (int l = 0; l < array4.Length; l++)
                {
                    if (text4.Contains(array4[l]))
                    {
                        array5[l].Add(key, value2);
                    }
                }
            }
            oleDbDataReader.Close();
            Dictionary<string, int> hangno1 = new Dictionary<string, int>();
            Dictionary<string, int> hangno2 = new Dictionary<string, int>();
            Dictionary<string, int> hangno3 = new Dictionary<string, int>();
            Dictionary<string, int> hangno4 = new Dictionary<string, int>();
            Dictionary<string, int> hangno5 = new Dictionary<string, int>();
            Dictionary<string, int> hangno61 = new Dictionary<string, int>();
            Dictionary<string, int>[] array6 = new Dictionary<string, int>[6] { hangno1, hangno2, hangno3, hangno4, hangno5, hangno61 };
            Dictionary<string, int> hangno62 = new Dictionary<string, int>();
            Dictionary<string, int> hangno63 = new Dictionary<string, int>();
            Dictionary<string, int> hangno64 = new Dictionary<string, int>();
            Dictionary<string, int> hangno65 = new Dictionary<string, int>();
            Dictionary<string, int> hangno66 = new Dictionary<string, int>();
            Dictionary<string, int> hangno67 = new Dictionary<string, int>();
            Dictionary<string, int>[] array7 = new Dictionary<string, int>[6] { hangno62, hangno63, hangno64, hangno65, hangno66, hangno67 };
            oleDbCommand = new OleDbCommand("Select ayear, y1, y2, y3, y4, y5, y6, hakgi From yuiltime", oleDbConnection);
            oleDbDataReader = oleDbCommand.ExecuteReader();
            while (oleDbDataReader.Read())
            {
                int index = oleDbDataReader.GetInt32(0) - 1;
                if (oleDbDataReader[7].ToString() == "1")
                {
                    array6[index].Add("월", oleDbDataReader.GetInt32(1));
                    array6[index].Add("화", oleDbDataReader.GetInt32(2));
                    array6[index].Add("수", oleDbDataReader.GetInt32(3));
                    array6[index].Add("목", oleDbDataReader.GetInt32(4));
                    array6[index].Add("금", oleDbDataReader.GetInt32(5));
                    array6[index].Add("토", oleDbDataReader.GetInt32(6));
                }
                else
                {
                    array7[index].Add("월", oleDbDataReader.GetInt32(1));
                    array7[index].Add("화", oleDbDataReader.GetInt32(2));
                    array7[index].Add("수", oleDbDataReader.GetInt32(3));
                    array7[index].Add("목", oleDbDataReader.GetInt32(4));
                    array7[index].Add("금", oleDbDataReader.GetInt32(5));
                    array7[index].Add("토", oleDbDataReader.GetInt32(6));
                }
            }
            oleDbDataReader.Close();
            Dictionary<string, int> hangimm1 = new Dictionary<string, int>();
            Dictionary<string, int> hangimm2 = new Dictionary<string, int>();
            Dictionary<string, int> hangimm3 = new Dictionary<string, int>();
            Dictionary<string, int> hangimm4 = new Dictionary<string, int>();
            Dictionary<string, int> hangimm5 = new Dictionary<string, int>();
            Dictionary<string, int> hangimm6 = new Dictionary<string, int>();
            Dictionary<string, int>[] array8 = new Dictionary<string, int>[6] { hangimm1, hangimm2, hangimm3, hangimm4, hangimm5, hangimm6 };
            oleDbCommand = new OleDbCommand("Select huno, huyear, huchasi, yuil From huhangsa Where huha = '4'", oleDbConnection);
            oleDbDataReader = oleDbCommand.ExecuteReader();
            // Here num10 is the regular-hours value passed to get_hangsa_overtime.
            int num10 = 0;
            while (oleDbDataReader.Read())
            {
                for (int m = 1; m <= 6; m++)
                {
                    if (oleDbDataReader[1].ToString().Contains(m.ToString()))
                    {
                        if (int.Parse(oleDbDataReader[0].ToString()) < num9)
                        {
                            array6[m - 1].TryGetValue(oleDbDataReader[3].ToString(), out num10);
                        }
                        else
                        {
                            array7[m - 1].TryGetValue(oleDbDataReader[3].ToString(), out num10);
                        }
                        int hangsa_overtime = form_inst.get_hangsa_overtime(oleDbDataReader[2].ToString(), num10);
                        if (hangsa_overtime > 0)
                        {
                            // A second positive overtime for the same huno and grade is ignored
                            // here, so the first value stays.
                            try
                            {
                                array8[m - 1].Add(oleDbDataReader[0].ToString(), hangsa_overtime);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            oleDbDataReader.Close();

            // get_dangibanghak_num receives the same basesmmd value, read here through
            // get_st2_mdno.
            string[] dangibanghak_num = form_inst.get_dangibanghak_num(oleDbConnection, st2_mdno);

            List<string> banh_list;
            Dictionary<string, string> banh_week = form_inst.get_banh_bigo(oleDbConnection, "0", out banh_list);
            bool is_banh_ing = false;
            if ((banh_list != null) && (banh_list.Count > 0))
            {
                is_banh_ing = true;
            }
            if (!show_banh)
            {
                is_banh_ing = false;
            }
            Font font = new Font(array[3], 7f);
            // Semester 1 remark heights. Unlike the first report, no extra total-row entry is
            // added to list15 after this loop.
            for (int n = 0; n < list7.Count; n++)
            {
                List<string> list25 = new List<string>();
                oleDbCommand = new OleDbCommand("Select huno, nayoung, shmd, yuil, huyear, husubj, huchasi From huhangsa where huno < " + num9 + " and huweek = ? " + dec_toyoil + " order by huno, nayoung, huyear", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@huweek", list7[n]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    bool flag5 = true;
                    if (is_banh_ing)
                    {
                        string[] array9 = oleDbDataReader[4].ToString().Split(',');
                        foreach (string text5 in array9)
                        {
                            string item3 = text5 + "レ" + oleDbDataReader[2].ToString() + "ヲ" + oleDbDataReader[1].ToString() + "ヲ" + oleDbDataReader[6].ToString();
                            if (banh_list.Contains(item3))
                            {
                                flag5 = false;
                                break;
                            }
                        }
                    }
                    if (flag5)
                    {
                        list25.Add(form_inst.conv_3_int(oleDbDataReader[0].ToString()) + "ロ" + oleDbDataReader[1].ToString() + "ロ" + oleDbDataReader[2].ToString() + "ロ" + oleDbDataReader[3].ToString() + "ロ" + oleDbDataReader[4].ToString() + "ロ" + oleDbDataReader[5].ToString());
                    }
                }
                oleDbDataReader.Close();

                if (is_banh_ing)
                {
                    string banh_bigo3 = "";
                    if (banh_week.TryGetValue(list7[n], out banh_bigo3))
                    {
                        string[] split_banh_bigo3 = banh_bigo3.Split('レ');
                        for (int ab = 0; ab < split_banh_bigo3.Length; ab++)
                        {
                            if (int.Parse(split_banh_bigo3[ab].Split('ロ')[0]) < num9)
                            {
                                list25.Add(split_banh_bigo3[ab]);
                            }
                        }
                    }
                }

                string text6 = form_inst.set_bigo_hap_subj(list25, flag3, true, "");
                list13.Add(text6);
                int num11 = form_inst.get_boxlines(text6, 200f, font);
                list17.Add(num11);
                if (num11 == 1)
                {
                    list15.Add(800);
                    verticalValue = verticalValue + 800;
                }
                else
                {
                    int num12 = (num11 * 700) + 300;
                    list15.Add(num12);
                    verticalValue = verticalValue + num12;
                }
            }
            // Semester 2 remark heights, also without extra total-row entries.
            for (int num13 = 0; num13 < list8.Count; num13++)
            {
                List<string> list26 = new List<string>();
                oleDbCommand = new OleDbCommand("Select huno, nayoung, shmd, yuil, huyear, husubj, huchasi From huhangsa where huno >= " + num9 + " and huweek = ? " + dec_toyoil + " order by huno, nayoung, huyear", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@huweek", list8[num13]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    bool flag6 = true;
                    if (is_banh_ing)
                    {
                        string[] array10 = oleDbDataReader[4].ToString().Split(',');
                        foreach (string text5 in array10)
                        {
                            string item4 = text5 + "レ" + oleDbDataReader[2].ToString() + "ヲ" + oleDbDataReader[1].ToString() + "ヲ" + oleDbDataReader[6].ToString();
                            if (banh_list.Contains(item4))
                            {
                                flag6 = false;
                                break;
                            }
                        }
                    }
                    if (flag6)
                    {
                        list26.Add(form_inst.conv_3_int(oleDbDataReader[0].ToString()) + "ロ" + oleDbDataReader[1].ToString() + "ロ" + oleDbDataReader[2].ToString() + "ロ" + oleDbDataReader[3].ToString() + "ロ" + oleDbDataReader[4].ToString() + "ロ" + oleDbDataReader[5].ToString());
                    }
                }
                oleDbDataReader.Close();

                if (is_banh_ing)
                {
                    string banh_bigo3 = "";
                    if (banh_week.TryGetValue(list8[num13], out banh_bigo3))
                    {
                        string[] split_banh_bigo3 = banh_bigo3.Split('レ');
                        for (int ab = 0; ab < split_banh_bigo3.Length; ab++)
                        {
                            if (int.Parse(split_banh_bigo3[ab].Split('ロ')[0]) >= num9)
                            {
                                list26.Add(split_banh_bigo3[ab]);
                            }
                        }
                    }
                }

                string text7 = form_inst.set_bigo_hap_subj(list26, flag3, true, "");
                list14.Add(text7);
                int num14 = form_inst.get_boxlines(text7, 200f, font);
                list18.Add(num14);
                if (num14 == 1)
                {
                    list16.Add(800);
                    verticalValue2 = verticalValue2 + 800;
                }
                else
                {
                    int num15 = (num14 * 700) + 300;
                    list16.Add(num15);
                    verticalValue2 = verticalValue2 + num15;
                }
            }

            font.Dispose();
            // The budgets differ per semester here. No extra entries are added for total rows,
            // because those rows use the fixed height "1200".
            int num18 = 59493 - verticalValue;
            // Example: two semester 2 rows of 800 leave slack 57093 − 1600 = 55493.
            int num19 = 57093 - verticalValue2;
            List<int> list27 = new List<int>();
            for (int num20 = 0; num20 < list15.Count; num20++)
            {
                if (!list27.Contains(list15[num20]))
                {
                    list27.Add(list15[num20]);
                }
            }
            list27.Sort();
            bool flag8 = true;
            int num21;
            for (num21 = 0; num21 < list27.Count - 1; num21++)
            {
                int num22 = list27[num21 + 1] - list27[num21];
                int num23 = 0;
                int num24 = 0;
                while (num24 < list15.Count)
                {
                    if (list15[num24] == list27[num21])
                    {
                        num23++;
                    }
                    num24++;
                }
                if (num23 * num22 <= num18)
                {
                    int num25 = 0;
                    while (num25 < list15.Count)
                    {
                        if (list15[num25] == list27[num21])
                        {
                            if (num18 - num22 > -1)
                            {
                                list15[num25] += num22;
                                num18 -= num22;
                            }
                            else
                            {
                                flag8 = false;
                                break;
                            }
                        }
                        num25++;
                    }
                }
                else
                {
                    int num26 = num18 / num23;
                    int num27 = 0;
                    while (num27 < list15.Count)
                    {
                        if (list15[num27] == list27[num21])
                        {
                            list15[num27] += num26;
                        }
                        num27++;
                    }
                    num18 = 0;
                    flag8 = false;
                }
                if (!flag8)
                {
                    break;
                }
            }
            list27.Clear();
            for (int num28 = 0; num28 < list16.Count; num28++)
            {
                if (!list27.Contains(list16[num28]))
                {
                    list27.Add(list16[num28]);
                }
            }
            list27.Sort();
            flag8 = true;
            for (num21 = 0; num21 < list27.Count - 1; num21++)
            {
                int num22 = list27[num21 + 1] - list27[num21];
                int num23 = 0;
                for (int num24 = 0; num24 < list16.Count; num24++)
                {
                    if (list16[num24] == list27[num21])
                    {
                        num23++;
                    }
                }
                if (num23 * num22 <= num19)
                {
                    for (int num24 = 0; num24 < list16.Count; num24++)
                    {
                        if (list16[num24] == list27[num21])
                        {
                            if (num19 - num22 > -1)
                            {
                                list16[num24] += num22;
                                num19 -= num22;
                            }
                            else
                            {
                                flag8 = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    int num25 = num19 / num23;
                    for (int num24 = 0; num24 < list16.Count; num24++)
                    {
                        if (list16[num24] == list27[num21])
                        {
                            list16[num24] += num25;
                        }
                    }
                    num19 = 0;
                    flag8 = false;
                }
                if (!flag8)
                {
                    break;
                }
            }
            if (num18 > 100)
            {
                int num26 = num18 / list15.Count;
                for (int num24 = 0; num24 < list15.Count; num24++)
                {
                    list15[num24] += num26;
                }
            }
            if (num19 > 100)
            {
                int num26 = num19 / list16.Count;
                for (int num24 = 0; num24 < list16.Count; num24++)
                {
                    list16[num24] += num26;
                }
            }
            if (list7.Count < 1)
            {
                MessageBox.Show("1학기에 해당되는 주가 편성되지 않았습니다. 학사일정을 올바르게 설정해주세요.");
                return;
            }
            if (list8.Count < 1)
            {
                MessageBox.Show("2학기에 해당되는 주가 편성되지 않았습니다. 학사일정을 올바르게 설정해주세요.");
                return;
            }

            // End column for this template's CELLZONEs and for レ엔드콜.
            string text8 = "26";
            string text9 = ".\\prt_db\\sisucheck\\2\\sisucheck_pfdb_";
            string text10 = form_inst.get_fromfile(text9 + "2tablehead");
            string text11 = form_inst.get_fromfile(text9 + "3row1");
            string text12 = form_inst.get_fromfile(text9 + "3row2");
            string text13 = form_inst.get_fromfile(text9 + "3row3");
            string text14 = form_inst.get_fromfile(text9 + "4hap1");
            string text15 = form_inst.get_fromfile(text9 + "4hap2");
            StringBuilder stringBuilder = new StringBuilder(1000000);
            stringBuilder.Append(form_inst.get_fromfile(text9 + "1pre"));
            stringBuilder.Append(text10);
            stringBuilder.Replace("レ날짜", IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도 1학기");
            stringBuilder.Replace("レ시수표", "연간 수업 일수 및 시수 책정표");
            stringBuilder.Replace("전일행사일(융통성일)", "행사일");
            string old = "<COMPOSE CharShapeSize=\"-4\" CircleType=\"0\" ComposeType=\"0\">";
            string old2 = "<COMPCHARSHAPE ShapeID=\"-1\" /></COMPOSE>";
            stringBuilder.Replace("<COMPOSE>", old);
            stringBuilder.Replace("</COMPOSE>", old2);
            // レ폰트0 and レ배경색0 are filled only in this template set.
            stringBuilder.Replace("レ폰트0", "한컴바탕");
            stringBuilder.Replace("レ폰트1", array[4]);
            stringBuilder.Replace("レ폰트2", array[0]);
            stringBuilder.Replace("レ폰트3", array[3]);
            stringBuilder.Replace("レ폰트4", array[1]);
            stringBuilder.Replace("レ폰트5", array[2]);
            stringBuilder.Replace("レ폰트6", "한컴돋움");
            stringBuilder.Replace("レ폰트7", "한컴바탕");
            stringBuilder.Replace("レ폰트8", "한컴돋움");
            stringBuilder.Replace("レ배경색1", array[5]);
            stringBuilder.Replace("レ배경색2", array[6]);
            // A fixed colour value fills background placeholder 0 of this set.
            stringBuilder.Replace("レ배경색0", "15198183");
            int num31 = list3.Count + 1;
            stringBuilder.Replace("レ셀존카운트", num31.ToString());
            // Border fill 13 and end column "26" belong to template set 2.
            string text16 = "<CELLZONE BorderFill=\"13\" EndColAddr=\"" + text8 + "\" EndRowAddr=\"";
            string text17 = "\" StartColAddr=\"0\" StartRowAddr=\"";
            string text18 = "\" />";
            int num32 = 5;
            int num33 = 4;
            string text19 = "";
            for (int num34 = 0; num34 < list5.Count; num34++)
            {
                num33 += list5[num34];
                text19 = text19 + text16 + num33 + text17 + num32 + text18;
                num32 += list5[num34];
            }
            stringBuilder.Replace("レ셀존굵은선", text19);
            string[] array11 = new string[6] { "a1", "a2", "a3", "a4", "a5", "a6" };
            string[] array12 = new string[6] { "b1", "b2", "b3", "b4", "b5", "b6" };
            // Third placeholder set. c, a and b take the first, second and third arrays filled by
            // get_weekilsu_1hak.
            string[] array13 = new string[6] { "c1", "c2", "c3", "c4", "c5", "c6" };
            // array14..16 receive the weekly per-grade arrays from get_weekilsu_1hak and
            // array17..19 sum them over the semester. array20 holds the week's hours and array21
            // the semester's hours.
            int[] array14 = new int[6];
            int[] array15 = new int[6];
            int[] array16 = new int[6];
            int[] array17 = new int[6];
            int[] array18 = new int[6];
            int[] array19 = new int[6];
            int[] array20 = new int[6];
            int[] array21 = new int[6];
            // array22 and array23 hold each weekday's date text and colour code, the roles array20
            // and array21 have in the first report.
            string[] array22 = new string[6] { "", "", "", "", "", "" };
            string[] array23 = new string[6] { "", "", "", "", "", "" };
            string[] array24 = form_inst.search_pililsu1(oleDbConnection).Split('.');
            int num35 = int.Parse(array24[0]);
            int num36 = int.Parse(array24[1]);
            int num37 = int.Parse(array24[2]);
            oleDbCommand = new OleDbCommand("Select count(mdno) From sm_md_haksa Where bcolor in ('3', '28') and mdno < " + num36, oleDbConnection);
            int num38 = (int)oleDbCommand.ExecuteScalar();
            oleDbCommand = new OleDbCommand("Select count(mdno) From sm_md_haksa Where bcolor in ('3', '27', '26') and mdno >= " + num36, oleDbConnection);
            int num39 = (int)oleDbCommand.ExecuteScalar();
            oleDbCommand = new OleDbCommand("Select count(mdno) From sm_md_haksa Where bcolor in ('0', '31', '50') and mdno < " + num36, oleDbConnection);
            int num40 = (int)oleDbCommand.ExecuteScalar();
            oleDbCommand = new OleDbCommand("Select count(mdno) From sm_md_haksa Where bcolor in ('0', '50') and mdno >= " + num36, oleDbConnection);
            int num41 = (int)oleDbCommand.ExecuteScalar();
            oleDbCommand = new OleDbCommand("Select count(mdno) From sm_md_haksa Where bcolor in ('8', '9', '12') and mdno < " + num36, oleDbConnection);
            int num42 = (int)oleDbCommand.ExecuteScalar();
            oleDbCommand = new OleDbCommand("Select count(mdno) From sm_md_haksa Where bcolor in ('10', '11', '13') and mdno >= " + num36, oleDbConnection);
            int num43 = (int)oleDbCommand.ExecuteScalar();
            oleDbCommand = new OleDbCommand("Select count(mdno) From sm_md_haksa Where bcolor = '30' and mdno >= " + num36, oleDbConnection);
            int num44 = (int)oleDbCommand.ExecuteScalar();
            int num45 = num38 + num39;
            int num46 = num40 + num41;
            int num47 = num42 + num43 + num44;
            StringBuilder stringBuilder2 = new StringBuilder(10000);
            int num48 = 0;
            int num49 = 4;
            for (int num50 = 0; num50 < list5[0]; num50++)
            {
                num49++;
                form_inst.get_weekilsu_1hak(oleDbConnection, num35, num36, num37, list7[num48], ref array14, ref array15, ref array16);
                oleDbCommand = new OleDbCommand("Select mdno, ay From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '14', '15', '28')) and (mdno >= " + num35 + ") and (mdno < " + num36 + ") and atweek = ?", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@atweek", list7[num48]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    string value3 = oleDbDataReader[0].ToString();
                    for (int num52 = 1; num52 < 6; num52++)
                    {
                        int value4 = 0;
                        if (!array3[num52].Contains(value3))
                        {
                            if (array5[num52].ContainsKey(value3))
                            {
                                array5[num52].TryGetValue(value3, out value4);
                            }
                            else if (array8[num52].ContainsKey(value3))
                            {
                                array8[num52].TryGetValue(value3, out value4);
                            }
                            else
                            {
                                array6[num52].TryGetValue(oleDbDataReader[1].ToString(), out value4);
                            }
                        }
                        // The week's hours are summed into array21 but not printed in the week
                        // rows; they appear only in the hours-total rows.
                        array20[num52] += value4;
                    }
                }
                oleDbDataReader.Close();
                oleDbCommand = new OleDbCommand("Select mdno, ay From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '14', '15', '28')) and (mdno >= " + num37 + ") and (mdno < " + num36 + ") and atweek = ?", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@atweek", list7[num48]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    string value5 = oleDbDataReader[0].ToString();
                    int value6 = 0;
                    if (!array3[0].Contains(value5))
                    {
                        if (array5[0].ContainsKey(value5))
                        {
                            array5[0].TryGetValue(value5, out value6);
                        }
                        else if (array8[0].ContainsKey(value5))
                        {
                            array8[0].TryGetValue(value5, out value6);
                        }
                        else
                        {
                            array6[0].TryGetValue(oleDbDataReader[1].ToString(), out value6);
                        }
                    }
                    array20[0] += value6;
                }
                oleDbDataReader.Close();
                oleDbCommand = new OleDbCommand("Select amd, bcolor, ay From sm_md_haksa Where mdno < " + num36 + " and atweek = ?", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@atweek", list7[num48]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    string text20 = oleDbDataReader[2].ToString();
                    array22[form_inst.yuilindex(text20)] = oleDbDataReader[0].ToString();
                    array23[form_inst.yuilindex(text20)] = oleDbDataReader[1].ToString();
                }
                oleDbDataReader.Close();
                oleDbCommand = new OleDbCommand("Select shmd, huha, yuil From huhangsa Where huha in ('6', '4') and huno < " + num36 + " and huweek = ? and yuil <> '일'", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@huweek", list7[num48]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    string text21 = oleDbDataReader[2].ToString();
                    array22[form_inst.yuilindex(text21)] = oleDbDataReader[0].ToString();
                    array23[form_inst.yuilindex(text21)] = "6";
                }
                oleDbDataReader.Close();

                if (is_banh_ing)
                {
                    string banh_bigo2 = "";
                    if (banh_week.TryGetValue(list7[num48], out banh_bigo2))
                    {
                        string[] split_banh_bigo2 = banh_bigo2.Split('レ');
                        for (int ab = 0; ab < split_banh_bigo2.Length; ab++)
                        {
                            string[] split_banh_bigo3 = split_banh_bigo2[ab].Split('ロ');
                            if (int.Parse(split_banh_bigo3[0]) < num9)
                            {
                                array23[form_inst.yuilindex(split_banh_bigo3[3])] = "6";
                            }
                        }
                    }
                }

                for (int num54 = 0; num54 < array14.Length; num54++)
                {
                    array17[num54] += array14[num54];
                    array18[num54] += array15[num54];
                    array19[num54] += array16[num54];
                    array21[num54] += array20[num54];
                }
                if (num50 == 0)
                {
                    stringBuilder2.Append(text11);
                }
                else
                {
                    stringBuilder2.Append(text13);
                }
                for (int num56 = 0; num56 < array13.Length; num56++)
                {
                    // c, a and b receive the grade's three weekly arrays in that order.
                    stringBuilder2.Replace(array13[num56], array14[num56].ToString());
                    stringBuilder2.Replace(array11[num56], array15[num56].ToString());
                    stringBuilder2.Replace(array12[num56], array16[num56].ToString());
                    bool flag9 = false;
                    if (num50 == 0)
                    {
                        flag9 = true;
                    }
                    // Weekday markers in template set 2 start with "13\"", and conv_uninum2
                    // returns the matching replacement.
                    string text24 = conv_uninum2(array22[num56], array23[num56], flag9, "13\"><CHAR>" + array2[num56] + "</CHAR>", array2[num56], stringBuilder2);
                    stringBuilder2.Replace("13\"><CHAR>" + array2[num56] + "</CHAR>", text24);
                }
                stringBuilder2.Replace("レ높", list15[num48].ToString());
                stringBuilder2.Replace("レ로에", num49.ToString());
                if (!show_bang)
                {
                    stringBuilder2.Replace("주", list7[num48]);
                }
                else
                {
                    stringBuilder2.Replace("주", bangsisu[0][num48]);
                }
                stringBuilder2.Replace("レ기간", list11[num48]);
                if (num50 == 0)
                {
                    stringBuilder2.Replace("レ로스팬", list5[0].ToString());
                    stringBuilder2.Replace("달", list3[0]);
                }
                // get_tag2 gets "7" as its second argument in this template.
                stringBuilder2.Replace("レ비", form_inst.get_tag2("6", "7", list13[num48]));
                stringBuilder.Append(stringBuilder2);
                stringBuilder2.Remove(0, stringBuilder2.Length);
                array20 = new int[6];
                array22 = new string[6] { "", "", "", "", "", "" };
                num48++;
            }
            for (int num51 = 1; num51 < list3.Count; num51++)
            {
                for (int num55 = 0; num55 < list5[num51]; num55++)
                {
                    num49++;
                    if (num55 == 0)
                    {
                        stringBuilder2.Append(text12);
                    }
                    else
                    {
                        stringBuilder2.Append(text13);
                    }
                    form_inst.get_weekilsu_1hak(oleDbConnection, num35, num36, num37, list7[num48], ref array14, ref array15, ref array16);
                    oleDbCommand = new OleDbCommand("Select mdno, ay From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '14', '15', '28')) and (mdno >= " + num35 + ") and (mdno < " + num36 + ") and atweek = ?", oleDbConnection);
                    oleDbCommand.Parameters.AddWithValue("@atweek", list7[num48]);
                    oleDbDataReader = oleDbCommand.ExecuteReader();
                    while (oleDbDataReader.Read())
                    {
                        string value7 = oleDbDataReader[0].ToString();
                        for (int num58 = 1; num58 < 6; num58++)
                        {
                            int value8 = 0;
                            if (!array3[num58].Contains(value7))
                            {
                                if (array5[num58].ContainsKey(value7))
                                {
                                    array5[num58].TryGetValue(value7, out value8);
                                }
                                else if (array8[num58].ContainsKey(value7))
                                {
                                    array8[num58].TryGetValue(value7, out value8);
                                }
                                else
                                {
                                    array6[num58].TryGetValue(oleDbDataReader[1].ToString(), out value8);
                                }
                            }
                            array20[num58] += value8;
                        }
                    }
                    oleDbDataReader.Close();
                    oleDbCommand = new OleDbCommand("Select mdno, ay From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '14', '15', '28')) and (mdno >= " + num37 + ") and (mdno < " + num36 + ") and atweek = ?", oleDbConnection);
                    oleDbCommand.Parameters.AddWithValue("@atweek", list7[num48]);
                    oleDbDataReader = oleDbCommand.ExecuteReader();
                    while (oleDbDataReader.Read())
                    {
                        string value9 = oleDbDataReader[0].ToString();
                        int value10 = 0;
                        if (!array3[0].Contains(value9))
                        {
                            if (array5[0].ContainsKey(value9))
                            {
                                array5[0].TryGetValue(value9, out value10);
                            }
                            else if (array8[0].ContainsKey(value9))
                            {
                                array8[0].TryGetValue(value9, out value10);
                            }
                            else
                            {
                                array6[0].TryGetValue(oleDbDataReader[1].ToString(), out value10);
                            }
                        }
                        array20[0] += value10;
                    }
                    oleDbDataReader.Close();
                    oleDbCommand = new OleDbCommand("Select amd, bcolor, ay From sm_md_haksa Where mdno < " + num36 + " and atweek = ?", oleDbConnection);
                    oleDbCommand.Parameters.AddWithValue("@atweek", list7[num48]);
                    oleDbDataReader = oleDbCommand.ExecuteReader();
                    while (oleDbDataReader.Read())
                    {
                        string text25 = oleDbDataReader[2].ToString();
                        array22[form_inst.yuilindex(text25)] = oleDbDataReader[0].ToString();
                        array23[form_inst.yuilindex(text25)] = oleDbDataReader[1].ToString();
                    }
                    oleDbDataReader.Close();
                    oleDbCommand = new OleDbCommand("Select shmd, huha, yuil From huhangsa Where huha in ('6', '4') and huno < " + num36 + " and huweek = ? and yuil <> '일'", oleDbConnection);
                    oleDbCommand.Parameters.AddWithValue("@huweek", list7[num48]);
                    oleDbDataReader = oleDbCommand.ExecuteReader();
                    while (oleDbDataReader.Read())
                    {
                        string text26 = oleDbDataReader[2].ToString();
                        array22[form_inst.yuilindex(text26)] = oleDbDataReader[0].ToString();
                        array23[form_inst.yuilindex(text26)] = "6";
                    }
                    oleDbDataReader.Close();

                    if (is_banh_ing)
                    {
                        string banh_bigo2 = "";
                        if (banh_week.TryGetValue(list7[num48], out banh_bigo2))
                        {
                            string[] split_banh_bigo2 = banh_bigo2.Split('レ');
                            for (int ab = 0; ab < split_banh_bigo2.Length; ab++)
                            {
                                string[] split_banh_bigo3 = split_banh_bigo2[ab].Split('ロ');
                                if (int.Parse(split_banh_bigo3[0]) < num9)
                                {
                                    array23[form_inst.yuilindex(split_banh_bigo3[3])] = "6";
                                }
                            }
                        }
                    }

                    for (int num57 = 0; num57 < array14.Length; num57++)
                    {
                        array17[num57] += array14[num57];
                        array18[num57] += array15[num57];
                        array19[num57] += array16[num57];
                        array21[num57] += array20[num57];
                    }

                    for (int num59 = 0; num59 < array13.Length; num59++)
                    {
                        stringBuilder2.Replace(array13[num59], array14[num59].ToString());
                        stringBuilder2.Replace(array11[num59], array15[num59].ToString());
                        stringBuilder2.Replace(array12[num59], array16[num59].ToString());
                        string text24 = conv_uninum2(array22[num59], array23[num59], firstt: false, "13\"><CHAR>" + array2[num59] + "</CHAR>", array2[num59], stringBuilder2);
                        stringBuilder2.Replace("13\"><CHAR>" + array2[num59] + "</CHAR>", text24);
                    }
                    stringBuilder2.Replace("レ높", list15[num48].ToString());
                    stringBuilder2.Replace("レ로에", num49.ToString());
                    if (!show_bang)
                    {
                        stringBuilder2.Replace("주", list7[num48]);
                    }
                    else
                    {
                        stringBuilder2.Replace("주", bangsisu[0][num48]);
                    }
                    stringBuilder2.Replace("レ기간", list11[num48]);
                    if (num55 == 0)
                    {
                        stringBuilder2.Replace("レ로스팬", list5[num51].ToString());
                        stringBuilder2.Replace("달", list3[num51]);
                    }
                    stringBuilder2.Replace("レ비", form_inst.get_tag2("6", "7", list13[num48]));
                    stringBuilder.Append(stringBuilder2);
                    stringBuilder2.Remove(0, stringBuilder2.Length);
                    array20 = new int[6];
                    array22 = new string[6] { "", "", "", "", "", "" };
                    num48++;
                }
            }
            // Semester 1 closes with two rows: a day total from 4hap1 (array17..19) and an hours
            // total from 4hap2 (array21 in a1..a6).
            num49++;
            stringBuilder2.Append(text14);
            for (int num61 = 0; num61 < array13.Length; num61++)
            {
                stringBuilder2.Replace(array13[num61], array17[num61].ToString());
                stringBuilder2.Replace(array11[num61], array18[num61].ToString());
                stringBuilder2.Replace(array12[num61], array19[num61].ToString());
            }
            // Total rows in this report use the fixed height 1200 instead of an entry from list15.
            stringBuilder2.Replace("レ높", "1200");
            stringBuilder2.Replace("レ로에", num49.ToString());
            // Semester 1 holiday note for 템1 of the day-total row.
            string banln = "◈(1학기) 공휴일:" + num40 + "일, 재량휴업일:" + num38 + "일";
            if (dangibanghak_num[0] != "0")
            {
                int juja1_gonghyuil = num38 - (int.Parse(dangibanghak_num[0]));
                banln = "◈(1학기) 공휴일:" + num40 + "일, 재량휴업일:" + juja1_gonghyuil + "일";
            }
            // The total fragments here use the tokens 템1, 템2 and 템3 without the leading レ.
            stringBuilder2.Replace("템1", banln);
            stringBuilder2.Replace("レ통", "1학기 수업 일수 계");
            stringBuilder2.Replace("レ합마", num49.ToString());
            stringBuilder.Append(stringBuilder2);
            stringBuilder2.Remove(0, stringBuilder2.Length);
            num49++;
            // 4hap2 is the hours-total row, and only a1..a6 are filled, from array21.
            stringBuilder2.Append(text15);
            for (int num63 = 0; num63 < array11.Length; num63++)
            {
                stringBuilder2.Replace(array11[num63], array21[num63].ToString());
            }
            stringBuilder2.Replace("レ높", "1200");
            stringBuilder2.Replace("レ로에", num49.ToString());
            // The vacation note goes into 템2 of the hours row.
            banln = "◈여름방학: " + num42 + "일";
            if (dangibanghak_num[0] != "0")
            {
                banln = banln + ", 단기방학: " + dangibanghak_num[1] + "일";
            }
            stringBuilder2.Replace("템2", banln);
            stringBuilder2.Replace("レ통", "1학기 수업 시수 계");
            stringBuilder.Append(stringBuilder2);
            stringBuilder2.Remove(0, stringBuilder2.Length);
            // The row count is the last address + 1, counting both total rows.
            int num60 = num49 + 1;
            stringBuilder.Replace("レ로카운트", num60.ToString());
            stringBuilder.Replace("レ엔드로", num49.ToString());
            stringBuilder.Replace("レ엔드콜", text8);
            string text27 = "</TABLE><CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            stringBuilder.Append(text27);
            stringBuilder2.Append(text10);
            stringBuilder2.Replace("<COMPOSE>", old);
            stringBuilder2.Replace("</COMPOSE>", old2);
            stringBuilder2.Replace("レ날짜", IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도 2학기");
            stringBuilder2.Replace("レ시수표", "연간 수업 일수 및 시수 책정표");
            stringBuilder2.Replace("전일행사일(융통성일)", "행사일");
            num31 = list4.Count + 1;
            stringBuilder2.Replace("レ셀존카운트", num31.ToString());
            num32 = 5;
            num33 = 4;
            text19 = "";
            for (int num79 = 0; num79 < list6.Count; num79++)
            {
                num33 += list6[num79];
                text19 = text19 + text16 + num33 + text17 + num32 + text18;
                num32 += list6[num79];
            }
            stringBuilder2.Replace("レ셀존굵은선", text19);
            stringBuilder.Append(stringBuilder2);
            stringBuilder2.Remove(0, stringBuilder2.Length);
            int[] array25 = new int[6];
            int[] array26 = new int[6];
            int[] array27 = new int[6];
            int[] array28 = new int[6];
            // The semester 2 bounds replace the semester 1 ones.
            string[] array29 = form_inst.search_pililsu2(oleDbConnection).Split('.');
            num35 = int.Parse(array29[0]);
            num36 = int.Parse(array29[1]);
            num37 = int.Parse(array29[2]);
            num48 = 0;
            num49 = 4;
            for (int num62 = 0; num62 < list6[0]; num62++)
            {
                num49++;
                form_inst.get_weekilsu_2hak(oleDbConnection, num35, num37, num36, list8[num48], ref array14, ref array15, ref array16);
                oleDbCommand = new OleDbCommand("Select mdno, ay From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '20', '21', '22', '27', '25', '26')) and (mdno >= " + num35 + ") and (mdno <= " + num37 + ") and atweek = ?", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@atweek", list8[num48]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    string value11 = oleDbDataReader[0].ToString();
                    for (int num66 = 0; num66 < 5; num66++)
                    {
                        int value12 = 0;
                        if (!array3[num66].Contains(value11))
                        {
                            if (array5[num66].ContainsKey(value11))
                            {
                                array5[num66].TryGetValue(value11, out value12);
                            }
                            else if (array8[num66].ContainsKey(value11))
                            {
                                array8[num66].TryGetValue(value11, out value12);
                            }
                            else
                            {
                                array7[num66].TryGetValue(oleDbDataReader[1].ToString(), out value12);
                            }
                        }
                        array20[num66] += value12;
                    }
                }
                oleDbDataReader.Close();
                oleDbCommand = new OleDbCommand("Select mdno, ay From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '20', '21', '22', '27', '25', '26')) and (mdno >= " + num35 + ") and (mdno <= " + num36 + ") and atweek = ?", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@atweek", list8[num48]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    string value13 = oleDbDataReader[0].ToString();
                    int value14 = 0;
                    if (!array3[5].Contains(value13))
                    {
                        if (array5[5].ContainsKey(value13))
                        {
                            array5[5].TryGetValue(value13, out value14);
                        }
                        else if (array8[5].ContainsKey(value13))
                        {
                            array8[5].TryGetValue(value13, out value14);
                        }
                        else
                        {
                            array7[5].TryGetValue(oleDbDataReader[1].ToString(), out value14);
                        }
                    }
                    array20[5] += value14;
                }
                oleDbDataReader.Close();
                oleDbCommand = new OleDbCommand("Select amd, bcolor, ay From sm_md_haksa Where  mdno >= " + num35 + " and atweek = ?", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@atweek", list8[num48]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    string text28 = oleDbDataReader[2].ToString();
                    array22[form_inst.yuilindex(text28)] = oleDbDataReader[0].ToString();
                    array23[form_inst.yuilindex(text28)] = oleDbDataReader[1].ToString();
                }
                oleDbDataReader.Close();
                oleDbCommand = new OleDbCommand("Select shmd, huha, yuil From huhangsa Where huha in ('6', '4') and huno >= " + num35 + " and huweek = ? and yuil <> '일'", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@huweek", list8[num48]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    string text29 = oleDbDataReader[2].ToString();
                    array22[form_inst.yuilindex(text29)] = oleDbDataReader[0].ToString();
                    array23[form_inst.yuilindex(text29)] = "6";
                }
                oleDbDataReader.Close();

                if (is_banh_ing)
                {
                    string banh_bigo2 = "";
                    if (banh_week.TryGetValue(list8[num48], out banh_bigo2))
                    {
                        string[] split_banh_bigo2 = banh_bigo2.Split('レ');
                        for (int ab = 0; ab < split_banh_bigo2.Length; ab++)
                        {
                            string[] split_banh_bigo3 = split_banh_bigo2[ab].Split('ロ');
                            if (int.Parse(split_banh_bigo3[0]) >= num9)
                            {
                                array23[form_inst.yuilindex(split_banh_bigo3[3])] = "6";
                            }
                        }
                    }
                }

                for (int num67 = 0; num67 < array14.Length; num67++)
                {
                    // The week's values go into the semester 2 sums.
                    array25[num67] += array14[num67];
                    array26[num67] += array15[num67];
                    array27[num67] += array16[num67];
                    array28[num67] += array20[num67];
                }
                if (num62 == 0)
                {
                    stringBuilder2.Append(text11);
                }
                else
                {
                    stringBuilder2.Append(text13);
                }

                for (int num68 = 0; num68 < array13.Length; num68++)
                {
                    stringBuilder2.Replace(array13[num68], array14[num68].ToString());
                    stringBuilder2.Replace(array11[num68], array15[num68].ToString());
                    stringBuilder2.Replace(array12[num68], array16[num68].ToString());
                    bool flag11 = false;
                    if (num62 == 0)
                    {
                        flag11 = true;
                    }
                    string text24 = conv_uninum2(array22[num68], array23[num68], flag11, "13\"><CHAR>" + array2[num68] + "</CHAR>", array2[num68], stringBuilder2);
                    stringBuilder2.Replace("13\"><CHAR>" + array2[num68] + "</CHAR>", text24);
                }
                stringBuilder2.Replace("レ높", list16[num48].ToString());
                stringBuilder2.Replace("レ로에", num49.ToString());
                if (!show_bang)
                {
                    stringBuilder2.Replace("주", list9[num48]);
                }
                else
                {
                    stringBuilder2.Replace("주", bangsisu[1][num48]);
                }
                stringBuilder2.Replace("レ기간", list12[num48]);
                if (num62 == 0)
                {
                    stringBuilder2.Replace("レ로스팬", list6[0].ToString());
                    stringBuilder2.Replace("달", list4[0]);
                }
                stringBuilder2.Replace("レ비", form_inst.get_tag2("6", "7", list14[num48]));
                stringBuilder.Append(stringBuilder2);
                stringBuilder2.Remove(0, stringBuilder2.Length);
                array20 = new int[6];
                array22 = new string[6] { "", "", "", "", "", "" };
                num48++;
            }
            for (int num64 = 1; num64 < list4.Count; num64++)
            {
                for (int num69 = 0; num69 < list6[num64]; num69++)
                {
                    num49++;
                    form_inst.get_weekilsu_2hak(oleDbConnection, num35, num37, num36, list8[num48], ref array14, ref array15, ref array16);
                    oleDbCommand = new OleDbCommand("Select mdno, ay From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '20', '21', '22', '27', '25', '26')) and (mdno >= " + num35 + ") and (mdno <= " + num37 + ") and atweek = ?", oleDbConnection);
                    oleDbCommand.Parameters.AddWithValue("@atweek", list8[num48]);
                    oleDbDataReader = oleDbCommand.ExecuteReader();
                    while (oleDbDataReader.Read())
                    {
                        string value15 = oleDbDataReader[0].ToString();
                        for (int num70 = 0; num70 < 5; num70++)
                        {
                            int value16 = 0;
                            if (!array3[num70].Contains(value15))
                            {
                                if (array5[num70].ContainsKey(value15))
                                {
                                    array5[num70].TryGetValue(value15, out value16);
                                }
                                else if (array8[num70].ContainsKey(value15))
                                {
                                    array8[num70].TryGetValue(value15, out value16);
                                }
                                else
                                {
                                    array7[num70].TryGetValue(oleDbDataReader[1].ToString(), out value16);
                                }
                            }
                            array20[num70] += value16;
                        }
                    }
                    oleDbDataReader.Close();
                    oleDbCommand = new OleDbCommand("Select mdno, ay From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '20', '21', '22', '27', '25', '26')) and (mdno >= " + num35 + ") and (mdno <= " + num36 + ") and atweek = ?", oleDbConnection);
                    oleDbCommand.Parameters.AddWithValue("@atweek", list8[num48]);
                    oleDbDataReader = oleDbCommand.ExecuteReader();
                    while (oleDbDataReader.Read())
                    {
                        string value17 = oleDbDataReader[0].ToString();
                        int value18 = 0;
                        if (!array3[5].Contains(value17))
                        {
                            if (array5[5].ContainsKey(value17))
                            {
                                array5[5].TryGetValue(value17, out value18);
                            }
                            else if (array8[5].ContainsKey(value17))
                            {
                                array8[5].TryGetValue(value17, out value18);
                            }
                            else
                            {
                                array7[5].TryGetValue(oleDbDataReader[1].ToString(), out value18);
                            }
                        }
                        array20[5] += value18;
                    }
                    oleDbDataReader.Close();
                    oleDbCommand = new OleDbCommand("Select amd, bcolor, ay From sm_md_haksa Where mdno >= " + num35 + " and atweek = ?", oleDbConnection);
                    oleDbCommand.Parameters.AddWithValue("@atweek", list8[num48]);
                    oleDbDataReader = oleDbCommand.ExecuteReader();
                    while (oleDbDataReader.Read())
                    {
                        string text31 = oleDbDataReader[2].ToString();
                        array22[form_inst.yuilindex(text31)] = oleDbDataReader[0].ToString();
                        array23[form_inst.yuilindex(text31)] = oleDbDataReader[1].ToString();
                    }
                    oleDbDataReader.Close();
                    oleDbCommand = new OleDbCommand("Select shmd, huha, yuil From huhangsa Where huha in ('6', '4') and huno >= " + num35 + " and huweek = ? and yuil <> '일'", oleDbConnection);
                    oleDbCommand.Parameters.AddWithValue("@huweek", list8[num48]);
                    oleDbDataReader = oleDbCommand.ExecuteReader();
                    while (oleDbDataReader.Read())
                    {
                        string text32 = oleDbDataReader[2].ToString();
                        array22[form_inst.yuilindex(text32)] = oleDbDataReader[0].ToString();
                        array23[form_inst.yuilindex(text32)] = "6";
                    }
                    oleDbDataReader.Close();

                    if (is_banh_ing)
                    {
                        string banh_bigo2 = "";
                        if (banh_week.TryGetValue(list8[num48], out banh_bigo2))
                        {
                            string[] split_banh_bigo2 = banh_bigo2.Split('レ');
                            for (int ab = 0; ab < split_banh_bigo2.Length; ab++)
                            {
                                string[] split_banh_bigo3 = split_banh_bigo2[ab].Split('ロ');
                                if (int.Parse(split_banh_bigo3[0]) >= num9)
                                {
                                    array23[form_inst.yuilindex(split_banh_bigo3[3])] = "6";
                                }
                            }
                        }
                    }

                    for (int num71 = 0; num71 < array14.Length; num71++)
                    {
                        array25[num71] += array14[num71];
                        array26[num71] += array15[num71];
                        array27[num71] += array16[num71];
                        array28[num71] += array20[num71];
                    }
                    if (num69 == 0)
                    {
                        stringBuilder2.Append(text12);
                    }
                    else
                    {
                        stringBuilder2.Append(text13);
                    }

                    for (int num72 = 0; num72 < array13.Length; num72++)
                    {
                        stringBuilder2.Replace(array13[num72], array14[num72].ToString());
                        stringBuilder2.Replace(array11[num72], array15[num72].ToString());
                        stringBuilder2.Replace(array12[num72], array16[num72].ToString());
                        string text24 = conv_uninum2(array22[num72], array23[num72], firstt: false, "13\"><CHAR>" + array2[num72] + "</CHAR>", array2[num72], stringBuilder2);
                        stringBuilder2.Replace("13\"><CHAR>" + array2[num72] + "</CHAR>", text24);
                    }
                    stringBuilder2.Replace("レ높", list16[num48].ToString());
                    stringBuilder2.Replace("レ로에", num49.ToString());
                    if (!show_bang)
                    {
                        stringBuilder2.Replace("주", list9[num48]);
                    }
                    else
                    {
                        stringBuilder2.Replace("주", bangsisu[1][num48]);
                    }
                    stringBuilder2.Replace("レ기간", list12[num48]);
                    if (num69 == 0)
                    {
                        stringBuilder2.Replace("レ로스팬", list6[num64].ToString());
                        stringBuilder2.Replace("달", list4[num64]);
                    }
                    stringBuilder2.Replace("レ비", form_inst.get_tag2("6", "7", list14[num48]));
                    stringBuilder.Append(stringBuilder2);
                    stringBuilder2.Remove(0, stringBuilder2.Length);
                    array20 = new int[6];
                    array22 = new string[6] { "", "", "", "", "", "" };
                    num48++;
                }
            }

            num49++;
            stringBuilder2.Append(text14);
            for (int num73 = 0; num73 < array13.Length; num73++)
            {
                stringBuilder2.Replace(array13[num73], array25[num73].ToString());
                stringBuilder2.Replace(array11[num73], array26[num73].ToString());
                stringBuilder2.Replace(array12[num73], array27[num73].ToString());
            }
            stringBuilder2.Replace("レ통", "2학기 수업 일수 계");
            stringBuilder2.Replace("レ높", "1200");
            stringBuilder2.Replace("レ로에", num49.ToString());
            // Semester 2 holiday note for the day-total row.
            string banln1 = "◈(2학기) 공휴일:" + num41 + "일, 재량휴업일:" + num39 + "일";
            if (dangibanghak_num[3] != "0")
            {
                int juja1_gonghyuil = num39 - (int.Parse(dangibanghak_num[3]));
                banln1 = "◈(2학기) 공휴일:" + num41 + "일, 재량휴업일:" + juja1_gonghyuil + "일";
            }
            stringBuilder2.Replace("템1", banln1);
            stringBuilder2.Replace("レ합마", num49.ToString());
            stringBuilder.Append(stringBuilder2);
            stringBuilder2.Remove(0, stringBuilder2.Length);

            // Semester 2 hours row, filled from array28.
            num49++;
            stringBuilder2.Append(text15);
            for (int num74 = 0; num74 < array11.Length; num74++)
            {
                stringBuilder2.Replace(array11[num74], array28[num74].ToString());
            }
            stringBuilder2.Replace("レ통", "2학기 수업 시수 계");
            stringBuilder2.Replace("レ높", "1200");
            stringBuilder2.Replace("レ로에", num49.ToString());
            banln1 = "◈겨울방학: " + num43 + "일, 학년말방학: " + num44 + "일";
            if (dangibanghak_num[3] != "0")
            {
                banln1 = "◈겨울방학:" + num43 + "일, 학년말방학:" + num44 + "일, 단기방학:" + dangibanghak_num[4] + "일";
            }
            stringBuilder2.Replace("템2", banln1);
            stringBuilder2.Replace("レ합마", num49.ToString());
            stringBuilder.Append(stringBuilder2);
            stringBuilder2.Remove(0, stringBuilder2.Length);
            // Semester 1 day sums are added into the semester 2 arrays for the year day total. The
            // year hours total is built further down from array28 plus array21.
            for (int num75 = 0; num75 < array13.Length; num75++)
            {
                array25[num75] += array17[num75];
                array26[num75] += array18[num75];
                array27[num75] += array19[num75];
            }
            num49++;
            // 4hap3 is the year day-total row; the year hours row reuses 4hap2.
            stringBuilder2.Append(form_inst.get_fromfile(text9 + "4hap3"));

            for (int num76 = 0; num76 < array13.Length; num76++)
            {
                stringBuilder2.Replace(array13[num76], array25[num76].ToString());
                stringBuilder2.Replace(array11[num76], array26[num76].ToString());
                stringBuilder2.Replace(array12[num76], array27[num76].ToString());
                stringBuilder2.Replace(array2[num76], "");
            }
            stringBuilder2.Replace("レ통", "연간 수업 일수 총계");
            stringBuilder2.Replace("レ높", "1200");
            stringBuilder2.Replace("レ로에", num49.ToString());

            string banln2 = "◈(1,2학기) 공휴일:" + num46 + "일, 재량휴업일:" + num45 + "일";
            // Year note for the day-total row.
            if ((dangibanghak_num[0] != "0") || (dangibanghak_num[3] != "0"))
            {
                int juja2_gonghyuil = num45 - (int.Parse(dangibanghak_num[0])) - (int.Parse(dangibanghak_num[3]));
                banln2 = "◈(1,2학기) 공휴일:" + num46 + "일, 재량휴업일:" + juja2_gonghyuil + "일";
            }
            stringBuilder2.Replace("템3", banln2);

            stringBuilder.Append(stringBuilder2);
            stringBuilder2.Remove(0, stringBuilder2.Length);
            // array28 becomes the year's hours only after the semester 2 hours row was written.
            for (int num77 = 0; num77 < array13.Length; num77++)
            {
                array28[num77] += array21[num77];
            }
            num49++;
            stringBuilder2.Append(text15);

            for (int num78 = 0; num78 < array11.Length; num78++)
            {
                stringBuilder2.Replace(array11[num78], array28[num78].ToString());
            }

            stringBuilder2.Replace("レ통", "연간 수업 시수 총계");
            stringBuilder2.Replace("レ높", "1200");
            stringBuilder2.Replace("レ로에", num49.ToString());
            banln2 = "◈(여름 + 겨울 + 학년말)방학: " + num47 + "일";
            if ((dangibanghak_num[0] != "0") || (dangibanghak_num[3] != "0"))
            {
                int juja1_gonghyuil = num47 + int.Parse(dangibanghak_num[1]) + int.Parse(dangibanghak_num[4]);
                banln2 = "◈(여름 + 겨울 + 학년말 + 단기)방학: " + juja1_gonghyuil + "일";
            }
            stringBuilder2.Replace("템2", banln2);

            stringBuilder.Append(stringBuilder2);
            stringBuilder2.Remove(0, stringBuilder2.Length);
            num60 = num49 + 1;
            stringBuilder.Replace("レ로카운트", num60.ToString());
            stringBuilder.Replace("レ엔드로", num49.ToString());
            stringBuilder.Replace("レ엔드콜", text8);
            oleDbConnection.Close();
            stringBuilder.Append(form_inst.get_fromfile(text9 + "5tail"));
            // This report's file name differs from the first report's.
            StreamWriter streamWriter = new StreamWriter(".\\hwp\\시수책정표2.hwp");
            streamWriter.Write(stringBuilder);
            streamWriter.Close();
            Process.Start(".\\hwp\\시수책정표2.hwp");
        }

        /// <summary>
        /// Grade reports reached through the one-argument constructor leave banh handling off.
        /// </summary>
        private void save_sisucheck3_hml_f(string yyear)
        {
            save_sisucheck3_hml_f(yyear, false);
        }

        /// <summary>
        /// Builds the plan for one grade (ayear "1".."6") with template set 3, writes
        /// .\hwp\&lt;ayear&gt;학년_수업일수책정표.hwp and opens it. Only events flagged for the grade in
        /// column y&lt;ayear&gt; are used, subject names go through convert_goju_subj_name, and
        /// year_idx picks this grade from the six-entry arrays. Each week row also counts
        /// holiday-type days (a1) and huha 3 events (b1).
        /// </summary>
        public void save_sisucheck3_hml_f(string yyear, bool show_banh)
        {
            // ayear and yyear hold the same string. ayear goes into the SQL, the labels and the
            // file name, and yyear into convert_goju_subj_name.
            string ayear = yyear;
            g_siilsu_get.Form1 form_inst = new g_siilsu_get.Form1(1);

            List<string>[] bangsisu = null;
            bool show_bang = false;
            bool toy_bang = false;
            string bangex = IniControl.getIni(".\\printhml.ini", "printform", "bangex");
            if (bangex[0].ToString() == "0")
            {
                toy_bang = true;
            }
            if (IniControl.getIni(".\\sett.ini", "set", "bangno") == "1")
            {
                show_bang = true;
            }
            if (show_bang || toy_bang)
            {
                bangsisu = form_inst.conv_bangsisu2();
            }
            List<string> list = new List<string>();
            List<string> list2 = new List<string>();
            string inje1 = " and pw not in (";
            string inje2 = " and pw not in (";

            if (toy_bang)
            {
                list = bangsisu[2];
                list2 = bangsisu[3];
                if (list.Count == 0)
                {
                    inje1 = "";
                }
                else
                {
                    foreach (string item2 in list)
                    {
                        inje1 = inje1 + item2 + ", ";
                    }
                    inje1 = inje1.TrimEnd(Array.Empty<char>()).TrimEnd(',') + ")";
                }
                if (list2.Count == 0)
                {
                    inje2 = "";
                }
                else
                {
                    foreach (string item3 in list2)
                    {
                        inje2 = inje2 + item3 + ", ";
                    }
                    inje2 = inje2.TrimEnd(Array.Empty<char>()).TrimEnd(',') + ")";
                }
            }
            else
            {
                inje1 = "";
                inje2 = "";
            }
            if (toy_bang & show_bang)
            {
                for (int num5 = bangsisu[0].Count - 1; num5 >= 0; num5--)
                {
                    if (bangsisu[0][num5] == "")
                    {
                        bangsisu[0].RemoveAt(num5);
                    }
                }
                for (int num6 = bangsisu[1].Count - 1; num6 >= 0; num6--)
                {
                    if (bangsisu[1][num6] == "")
                    {
                        bangsisu[1].RemoveAt(num6);
                    }
                }
            }

            List<string> list3 = new List<string>(12);
            List<string> list4 = new List<string>(12);
            List<int> list5 = new List<int>(12);
            List<int> list6 = new List<int>(12);
            List<string> list7 = new List<string>(30);
            List<string> list8 = new List<string>(30);
            List<string> list9 = new List<string>(30);
            List<string> list10 = new List<string>(30);
            bool flag2 = true;
            if (IniControl.getIni(".\\sett.ini", "set", "st2week") != "1")
            {
                flag2 = false;
            }
            string dec_toyoil = "";
            if (IniControl.getIni(".\\sett.ini", "set", "toyoil") != "1")
            {
                dec_toyoil = " and huha <> '7'";
            }

            bool flag3 = false;
            char c = bangex[1];
            if (c.ToString() == "1")
            {
                flag3 = true;
            }
            string[] array = IniControl.getIni(".\\printhml.ini", "gyangsic", "gfont").Split('ロ');
            List<string> list11 = new List<string>(30);
            List<string> list12 = new List<string>(30);
            List<string> list13 = new List<string>(30);
            List<string> list14 = new List<string>(30);
            List<int> list15 = new List<int>(30);
            List<int> list16 = new List<int>(30);
            List<int> list17 = new List<int>(30);
            List<int> list18 = new List<int>(30);
            int verticalValue = 0;
            int verticalValue2 = 0;
            OleDbConnection oleDbConnection = new OleDbConnection(ConStr2);
            oleDbConnection.Open();
            if (IniControl.getIni(".\\sett.ini", "set", "st2week") != "1" && IniControl.getIni(".\\sett.ini", "set", "bangno") == "1")
            {
                g_siilsu_get.Form1 g1f = new g_siilsu_get.Form1(1);
                List<string>[][] bangsisu_info3_0;
                List<string>[][][] allshow_bang_test;
                int[][][] month_toyg_maxcount;
                int[] iilsu_chk;
                g1f.get_weekilsu_sisu_info("1", out allshow_bang_test, out month_toyg_maxcount, out bangsisu_info3_0, out iilsu_chk, oleDbConnection);
                bangsisu[1] = bangsisu_info3_0[1][1];
            }

            OleDbCommand oleDbCommand = new OleDbCommand("Select pw, pd, pm From ypone order by pw", oleDbConnection);
            OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
            while (oleDbDataReader.Read())
            {
                if (!list.Contains(oleDbDataReader[0].ToString()))
                {
                    list7.Add(oleDbDataReader[0].ToString());
                    list11.Add(oleDbDataReader[1].ToString());
                    string item = oleDbDataReader[2].ToString();
                    if (!list3.Contains(item))
                    {
                        list3.Add(item);
                    }
                }
            }
            oleDbDataReader.Close();
            for (int i = 0; i < list3.Count; i++)
            {
                oleDbCommand = new OleDbCommand("Select count(pm) From ypone Where pm = ?" + inje1, oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@pm", list3[i]);
                list5.Add((int)oleDbCommand.ExecuteScalar());
            }
            oleDbCommand = new OleDbCommand("Select pw, pd, pm From yptwo order by pw", oleDbConnection);
            int num7 = 0;
            if (flag2)
            {
                OleDbDataReader oleDbDataReader3 = oleDbCommand.ExecuteReader();
                oleDbDataReader3.Read();
                num7 = -1 + oleDbDataReader3.GetInt32(0);
                oleDbDataReader3.Close();
            }
            oleDbDataReader = oleDbCommand.ExecuteReader();
            while (oleDbDataReader.Read())
            {
                if (!list2.Contains(oleDbDataReader[0].ToString()))
                {
                    int num8 = oleDbDataReader.GetInt32(0) - num7;
                    list10.Add(num8.ToString());
                    list8.Add(oleDbDataReader[0].ToString());
                    list12.Add(oleDbDataReader[1].ToString());
                    string item2 = oleDbDataReader[2].ToString();
                    if (!list4.Contains(item2))
                    {
                        list4.Add(item2);
                    }
                }
            }
            oleDbDataReader.Close();
            for (int j = 0; j < list4.Count; j++)
            {
                oleDbCommand = new OleDbCommand("Select count(pm) From yptwo Where pm = ?" + inje2, oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@pm", list4[j]);
                list6.Add((int)oleDbCommand.ExecuteScalar());
            }
            if (flag2)
            {
                list9 = list10;
            }
            else
            {
                list9 = list8;
            }
            string[] array2 = new string[6] { "월", "화", "수", "목", "금", "토" };
            oleDbCommand = new OleDbCommand("Select baseno From basesmmd where abase = '4'", oleDbConnection);
            OleDbDataReader oleDbDataReader4 = oleDbCommand.ExecuteReader();
            oleDbDataReader4.Read();
            string text2 = oleDbDataReader4[0].ToString();
            oleDbDataReader4.Close();
            string[] dangibanghak_num = form_inst.get_dangibanghak_num(oleDbConnection, text2);

            List<string> banh_list;
            // banh data is read for this grade only.
            Dictionary<string, string> banh_week = form_inst.get_banh_bigo(oleDbConnection, ayear, out banh_list);
            bool is_banh_ing = false;
            if ((banh_list != null) && (banh_list.Count > 0))
            {
                is_banh_ing = true;
            }
            if (!show_banh)
            {
                is_banh_ing = false;
            }

            // num9 gets a value only for grade 6, and only the grade 6 branches below read it.
            int num9 = 0;
            // For grade 1, basesmmd row '8' must exist and hold an integer, because GetInt32 reads
            // it.
            if (ayear == "1")
            {
                oleDbCommand = new OleDbCommand("Select baseno From basesmmd Where abase = '8' ", oleDbConnection);
                OleDbDataReader oleDbDataReader5 = oleDbCommand.ExecuteReader();
                oleDbDataReader5.Read();
                oleDbDataReader5.GetInt32(0);
                oleDbDataReader5.Close();
            }
            else if (ayear == "6")
            {
                // For grade 6, row '9' gives num9, and in semester 2 the days after it get code
                // "8".
                oleDbCommand = new OleDbCommand("Select baseno From basesmmd Where abase = '9' ", oleDbConnection);
                OleDbDataReader oleDbDataReader6 = oleDbCommand.ExecuteReader();
                oleDbDataReader6.Read();
                num9 = oleDbDataReader6.GetInt32(0);
                oleDbDataReader6.Close();
            }
            List<string> list19 = new List<string>();
            List<string> list20 = new List<string>();
            List<string> list21 = new List<string>();
            List<string> list22 = new List<string>();
            List<string> list23 = new List<string>();
            List<string> list24 = new List<string>();
            List<string>[] array3 = new List<string>[6] { list19, list20, list21, list22, list23, list24 };
            string[] array4 = new string[6] { "1", "2", "3", "4", "5", "6" };
            oleDbCommand = new OleDbCommand("Select huno, huyear From huhangsa Where huha in ('3', '6')", oleDbConnection);
            oleDbDataReader = oleDbCommand.ExecuteReader();
            while (oleDbDataReader.Read())
            {
                string text3 = oleDbDataReader[0].ToString();
                string text4 = oleDbDataReader[1].ToString();
                for (int k = 0; k < array4.Length; k++)
                {
                    if (text4.Contains(array4[k]))
                    {
                        array3[k].Add(text3);
                    }
                }
            }
            oleDbDataReader.Close();
            Dictionary<string, int> dangimm1 = new Dictionary<string, int>();
            Dictionary<string, int> dangimm2 = new Dictionary<string, int>();
            Dictionary<string, int> dangimm3 = new Dictionary<string, int>();
            Dictionary<string, int> dangimm4 = new Dictionary<string, int>();
            Dictionary<string, int> dangimm5 = new Dictionary<string, int>();
            Dictionary<string, int> dangimm6 = new Dictionary<string, int>();
            Dictionary<string, int>[] array5 = new Dictionary<string, int>[6] { dangimm1, dangimm2, dangimm3, dangimm4, dangimm5, dangimm6 };
            oleDbCommand = new OleDbCommand("Select mdno, chasi, y0 From dan", oleDbConnection);
            oleDbDataReader = oleDbCommand.ExecuteReader();
            while (oleDbDataReader.Read())
            {
                string key = oleDbDataReader[0].ToString();
                int value2 = oleDbDataReader[1].ToString().Split(',').Length;
                string text5 = oleDbDataReader[2].ToString();
                for (int l = 0; l < array4.Length; l++)
                {
                    if (text5.Contains(array4[l]))
                    {
                        array5[l].Add(key, value2);
                    }
                }
            }
            oleDbDataReader.Close();
            Dictionary<string, int> hangno1 = new Dictionary<string, int>();
            Dictionary<string, int> hangno2 = new Dictionary<string, int>();
            Dictionary<string, int> hangno3 = new Dictionary<string, int>();
            Dictionary<string, int> hangno4 = new Dictionary<string, int>();
            Dictionary<string, int> hangno5 = new Dictionary<string, int>();
            Dictionary<string, int> hangno61 = new Dictionary<string, int>();
            Dictionary<string, int>[] array6 = new Dictionary<string, int>[6] { hangno1, hangno2, hangno3, hangno4, hangno5, hangno61 };
            Dictionary<string, int> hangno62 = new Dictionary<string, int>();
            Dictionary<string, int> hangno63 = new Dictionary<string, int>();
            Dictionary<string, int> hangno64 = new Dictionary<string, int>();
            Dictionary<string, int> hangno65 = new Dictionary<string, int>();
            Dictionary<string, int> hangno66 = new Dictionary<string, int>();
            Dictionary<string, int> hangno67 = new Dictionary<string, int>();
            Dictionary<string, int>[] array7 = new Dictionary<string, int>[6] { hangno62, hangno63, hangno64, hangno65, hangno66, hangno67 };
            oleDbCommand = new OleDbCommand("Select ayear, y1, y2, y3, y4, y5, y6, hakgi From yuiltime", oleDbConnection);
            oleDbDataReader = oleDbCommand.ExecuteReader();
            while (oleDbDataReader.Read())
            {
                int index = oleDbDataReader.GetInt32(0) - 1;
                if (oleDbDataReader[7].ToString() == "1")
                {
                    array6[index].Add("월", oleDbDataReader.GetInt32(1));
                    array6[index].Add("화", oleDbDataReader.GetInt32(2));
                    array6[index].Add("수", oleDbDataReader.GetInt32(3));
                    array6[index].Add("목", oleDbDataReader.GetInt32(4));
                    array6[index].Add("금", oleDbDataReader.GetInt32(5));
                    array6[index].Add("토", oleDbDataReader.GetInt32(6));
                }
                else
                {
                    array7[index].Add("월", oleDbDataReader.GetInt32(1));
                    array7[index].Add("화", oleDbDataReader.GetInt32(2));
                    array7[index].Add("수", oleDbDataReader.GetInt32(3));
                    array7[index].Add("목", oleDbDataReader.GetInt32(4));
                    array7[index].Add("금", oleDbDataReader.GetInt32(5));
                    array7[index].Add("토", oleDbDataReader.GetInt32(6));
                }
            }
            oleDbDataReader.Close();
            Dictionary<string, int> hangimm1 = new Dictionary<string, int>();
            Dictionary<string, int> hangimm2 = new Dictionary<string, int>();
            Dictionary<string, int> hangimm3 = new Dictionary<string, int>();
            Dictionary<string, int> hangimm4 = new Dictionary<string, int>();
            Dictionary<string, int> hangimm5 = new Dictionary<string, int>();
            Dictionary<string, int> hangimm6 = new Dictionary<string, int>();
            Dictionary<string, int>[] array8 = new Dictionary<string, int>[6] { hangimm1, hangimm2, hangimm3, hangimm4, hangimm5, hangimm6 };
            oleDbCommand = new OleDbCommand("Select huno, huyear, huchasi, yuil From huhangsa Where huha = '4'", oleDbConnection);
            oleDbDataReader = oleDbCommand.ExecuteReader();
            int num10 = 0;
            // num11 is the huno that splits the semesters, parsed from the same basesmmd value as
            // text2.
            int num11 = int.Parse(text2);
            while (oleDbDataReader.Read())
            {
                for (int m = 1; m <= 6; m++)
                {
                    if (oleDbDataReader[1].ToString().Contains(m.ToString()))
                    {
                        if (int.Parse(oleDbDataReader[0].ToString()) < num11)
                        {
                            array6[m - 1].TryGetValue(oleDbDataReader[3].ToString(), out num10);
                        }
                        else
                        {
                            array7[m - 1].TryGetValue(oleDbDataReader[3].ToString(), out num10);
                        }
                        int hangsa_overtime = form_inst.get_hangsa_overtime(oleDbDataReader[2].ToString(), num10);
                        if (hangsa_overtime > 0)
                        {
                            array8[m - 1].Add(oleDbDataReader[0].ToString(), hangsa_overtime);
                        }
                    }
                }
            }
            oleDbDataReader.Close();
            // year_idx selects this grade's entry from the six-entry arrays, so ayear must be
            // "1".."6".
            int year_idx = int.Parse(ayear) - 1;
            // The grade flag column y1..y6 is concatenated into the SQL text; only events with '1'
            // in it are taken.
            string text7 = "y" + ayear;
            Font font = new Font(array[3], 7f);
            for (int n = 0; n < list7.Count; n++)
            {
                List<string> list25 = new List<string>();
                // Only events with '1' in this grade's column are listed.
                oleDbCommand = new OleDbCommand("Select huno, nayoung, shmd, yuil, huyear, husubj, huchasi From huhangsa where huno < " + num11 + " and huweek = ? and " + text7 + " = '1' " + dec_toyoil + " order by huno, nayoung, huyear", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@huweek", list7[n]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    bool flag5 = true;
                    if (is_banh_ing)
                    {
                        string[] array9 = oleDbDataReader[4].ToString().Split(',');
                        foreach (string text5 in array9)
                        {
                            string item3 = text5 + "レ" + oleDbDataReader[2].ToString() + "ヲ" + oleDbDataReader[1].ToString() + "ヲ" + oleDbDataReader[6].ToString();
                            if (banh_list.Contains(item3))
                            {
                                flag5 = false;
                                break;
                            }
                        }
                    }
                    if (flag5)
                    {
                        // Subject abbreviations are translated for this grade before they go into
                        // the remark.
                        string item4 = convert_goju_subj_name(oleDbDataReader[5].ToString(), yyear);
                        list25.Add(form_inst.conv_3_int(oleDbDataReader[0].ToString()) + "ロ" + oleDbDataReader[1].ToString() + "ロ" + oleDbDataReader[2].ToString() + "ロ" + oleDbDataReader[3].ToString() + "ロ" + oleDbDataReader[4].ToString() + "ロ" + item4);
                    }
                }
                oleDbDataReader.Close();

                if (is_banh_ing)
                {
                    string banh_bigo3 = "";
                    if (banh_week.TryGetValue(list7[n], out banh_bigo3))
                    {
                        string[] split_banh_bigo3 = banh_bigo3.Split('レ');
                        for (int ab = 0; ab < split_banh_bigo3.Length; ab++)
                        {
                            if (int.Parse(split_banh_bigo3[ab].Split('ロ')[0]) < num11)
                            {
                                list25.Add(split_banh_bigo3[ab]);
                            }
                        }
                    }
                }

                // Passes false and show_banh, unlike the whole-school reports.
                string text6 = form_inst.set_bigo_hap_subj(list25, flag3, false, "", show_banh);
                list13.Add(text6);
                int num12 = form_inst.get_boxlines(text6, 200f, font);
                list17.Add(num12);
                if (num12 == 1)
                {
                    list15.Add(800);
                    verticalValue = verticalValue + 800;
                }
                else
                {
                    int num13 = (num12 * 700) + 300;
                    list15.Add(num13);
                    verticalValue = verticalValue + num13;
                }
            }
            // Height entry for the semester 1 total row, read at list15[list7.Count].
            list15.Add(800);
            verticalValue = verticalValue + 800;
            for (int num14 = 0; num14 < list8.Count; num14++)
            {
                List<string> list26 = new List<string>();
                oleDbCommand = new OleDbCommand("Select huno, nayoung, shmd, yuil, huyear, husubj, huchasi From huhangsa where huno >= " + num11 + " and huweek = ? and " + text7 + " = '1' " + dec_toyoil + " order by huno, nayoung, huyear", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@huweek", list8[num14]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    bool flag6 = true;
                    if (is_banh_ing)
                    {
                        string[] array10 = oleDbDataReader[4].ToString().Split(',');
                        foreach (string text5 in array10)
                        {
                            string item5 = text5 + "レ" + oleDbDataReader[2].ToString() + "ヲ" + oleDbDataReader[1].ToString() + "ヲ" + oleDbDataReader[6].ToString();
                            if (banh_list.Contains(item5))
                            {
                                flag6 = false;
                                break;
                            }
                        }
                    }
                    if (flag6)
                    {
                        string item6 = convert_goju_subj_name(oleDbDataReader[5].ToString(), yyear);
                        list26.Add(form_inst.conv_3_int(oleDbDataReader[0].ToString()) + "ロ" + oleDbDataReader[1].ToString() + "ロ" + oleDbDataReader[2].ToString() + "ロ" + oleDbDataReader[3].ToString() + "ロ" + oleDbDataReader[4].ToString() + "ロ" + item6);
                    }
                }
                oleDbDataReader.Close();

                if (is_banh_ing)
                {
                    string banh_bigo3 = "";
                    if (banh_week.TryGetValue(list8[num14], out banh_bigo3))
                    {
                        string[] split_banh_bigo3 = banh_bigo3.Split('レ');
                        for (int ab = 0; ab < split_banh_bigo3.Length; ab++)
                        {
                            if (int.Parse(split_banh_bigo3[ab].Split('ロ')[0]) >= num11)
                            {
                                list26.Add(split_banh_bigo3[ab]);
                            }
                        }
                    }
                }

                string text8 = form_inst.set_bigo_hap_subj(list26, flag3, false, "", show_banh);
                list14.Add(text8);
                int num15 = form_inst.get_boxlines(text8, 200f, font);
                list18.Add(num15);
                if (num15 == 1)
                {
                    list16.Add(800);
                    verticalValue2 = verticalValue2 + 800;
                }
                else
                {
                    int num16 = (num15 * 700) + 300;
                    list16.Add(num16);
                    verticalValue2 = verticalValue2 + num16;
                }
            }
            // Height entries for the semester 2 total row and the year total row.
            for (int num17 = 0; num17 < 2; num17++)
            {
                list16.Add(800);
                verticalValue2 = verticalValue2 + 800;
            }
            font.Dispose();
            // Height budget for each semester table of this template.
            int num18 = 62459 - verticalValue;
            int num19 = 62459 - verticalValue2;
            List<int> list27 = new List<int>();
            for (int num20 = 0; num20 < list15.Count; num20++)
            {
                if (!list27.Contains(list15[num20]))
                {
                    list27.Add(list15[num20]);
                }
            }
            list27.Sort();
            bool flag7 = true;
            int num21;
            for (num21 = 0; num21 < list27.Count - 1; num21++)
            {
                int num22 = list27[num21 + 1] - list27[num21];
                int num23 = 0;
                int num24 = 0;
                while (num24 < list15.Count)
                {
                    if (list15[num24] == list27[num21])
                    {
                        num23++;
                    }
                    num24++;
                }
                if (num23 * num22 <= num18)
                {
                    int num25 = 0;
                    while (num25 < list15.Count)
                    {
                        if (list15[num25] == list27[num21])
                        {
                            if (num18 - num22 > -1)
                            {
                                list15[num25] += num22;
                                num18 -= num22;
                            }
                            else
                            {
                                flag7 = false;
                                break;
                            }
                        }
                        num25++;
                    }
                }
                else
                {
                    int num26 = num18 / num23;
                    int num27 = 0;
                    while (num27 < list15.Count)
                    {
                        if (list15[num27] == list27[num21])
                        {
                            list15[num27] += num26;
                        }
                        num27++;
                    }
                    num18 = 0;
                    flag7 = false;
                }
                if (!flag7)
                {
                    break;
                }
            }
            list27.Clear();
            for (int num28 = 0; num28 < list16.Count; num28++)
            {
                if (!list27.Contains(list16[num28]))
                {
                    list27.Add(list16[num28]);
                }
            }
            list27.Sort();
            flag7 = true;
            for (num21 = 0; num21 < list27.Count - 1; num21++)
            {
                int num22 = list27[num21 + 1] - list27[num21];
                int num23 = 0;
                for (int num24 = 0; num24 < list16.Count; num24++)
                {
                    if (list16[num24] == list27[num21])
                    {
                        num23++;
                    }
                }
                if (num23 * num22 <= num19)
                {
                    for (int num24 = 0; num24 < list16.Count; num24++)
                    {
                        if (list16[num24] == list27[num21])
                        {
                            if (num19 - num22 > -1)
                            {
                                list16[num24] += num22;
                                num19 -= num22;
                            }
                            else
                            {
                                flag7 = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    int num25 = num19 / num23;
                    for (int num24 = 0; num24 < list16.Count; num24++)
                    {
                        if (list16[num24] == list27[num21])
                        {
                            list16[num24] += num25;
                        }
                    }
                    num19 = 0;
                    flag7 = false;
                }
                if (!flag7)
                {
                    break;
                }
            }
            if (num18 > 100)
            {
                int num26 = num18 / list15.Count;
                for (int num24 = 0; num24 < list15.Count; num24++)
                {
                    list15[num24] += num26;
                }
            }
            if (num19 > 100)
            {
                int num26 = num19 / list16.Count;
                for (int num24 = 0; num24 < list16.Count; num24++)
                {
                    list16[num24] += num26;
                }
            }
            if (list7.Count < 1)
            {
                MessageBox.Show("1학기에 해당되는 주가 편성되지 않았습니다. 학사일정을 올바르게 설정해주세요.");
                return;
            }
            if (list8.Count < 1)
            {
                MessageBox.Show("2학기에 해당되는 주가 편성되지 않았습니다. 학사일정을 올바르게 설정해주세요.");
                return;
            }

            // End column 14 belongs to template set 3.
            string text9 = "14";
            string text10 = ".\\prt_db\\sisucheck\\3\\sisucheck_pfdb_";
            string text11 = form_inst.get_fromfile(text10 + "2tablehead");
            string text12 = form_inst.get_fromfile(text10 + "3row1");
            string text13 = form_inst.get_fromfile(text10 + "3row2");
            string text14 = form_inst.get_fromfile(text10 + "3row3");
            string text15 = form_inst.get_fromfile(text10 + "4hap1");
            StringBuilder stringBuilder = new StringBuilder(1000000);
            stringBuilder.Append(form_inst.get_fromfile(text10 + "1pre"));
            stringBuilder.Append(text11);
            stringBuilder.Replace("レ날짜", IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도 " + ayear + "학년 1학기");
            stringBuilder.Replace("レ시수표", "연간 수업 일수 및 시수 책정표");
            stringBuilder.Replace("전일행사일(융통성일)", "행사일");
            string old = "<COMPOSE CharShapeSize=\"-4\" CircleType=\"0\" ComposeType=\"0\">";
            string old2 = "<COMPCHARSHAPE ShapeID=\"-1\" /></COMPOSE>";
            stringBuilder.Replace("<COMPOSE>", old);
            stringBuilder.Replace("</COMPOSE>", old2);
            stringBuilder.Replace("レ폰트1", array[4]);
            stringBuilder.Replace("レ폰트2", array[0]);
            stringBuilder.Replace("レ폰트3", array[3]);
            stringBuilder.Replace("レ폰트4", array[1]);
            stringBuilder.Replace("レ폰트5", array[2]);
            stringBuilder.Replace("レ폰트6", "한컴돋움");
            stringBuilder.Replace("レ폰트7", "한컴바탕");
            stringBuilder.Replace("レ폰트8", "한컴돋움");
            stringBuilder.Replace("レ배경색1", array[5]);
            stringBuilder.Replace("レ배경색2", array[6]);
            // Background placeholder 3 gets a fixed value in this set.
            stringBuilder.Replace("レ배경색3", "15987699");
            int num31 = list3.Count + 1;
            stringBuilder.Replace("レ셀존카운트", num31.ToString());
            string text16 = "<CELLZONE BorderFill=\"16\" EndColAddr=\"" + text9 + "\" EndRowAddr=\"";
            string text17 = "\" StartColAddr=\"0\" StartRowAddr=\"";
            string text18 = "\" />";
            int num32 = 5;
            int num33 = 4;
            string text19 = "";
            for (int num34 = 0; num34 < list5.Count; num34++)
            {
                num33 += list5[num34];
                text19 = text19 + text16 + num33 + text17 + num32 + text18;
                num32 += list5[num34];
            }
            stringBuilder.Replace("レ셀존굵은선", text19);
            // Here array11 only supplies the loop length of six. a1..a3, b1, b2 and c2 are
            // replaced by name.
            string[] array11 = new string[6] { "a1", "a2", "a3", "a4", "a5", "a6" };
            // array12..14 take the weekly per-grade arrays from get_weekilsu_1hak and array15..17
            // sum them. array18 sums the hours, and array19 holds the week's hours.
            int[] array12 = new int[6];
            int[] array13 = new int[6];
            int[] array14 = new int[6];
            int[] array15 = new int[6];
            int[] array16 = new int[6];
            int[] array17 = new int[6];
            int[] array18 = new int[6];
            int[] array19 = new int[6];
            string[] array20 = new string[6] { "", "", "", "", "", "" };
            string[] array21 = new string[6] { "", "", "", "", "", "" };
            int num35 = 0;
            int num36 = 0;
            int num37 = 0;
            int num38 = 0;
            int num39 = 0;
            int num40 = 0;
            // num41, num42 and num43 take the roles that num35..num37 have in the other reports.
            string[] array22 = form_inst.search_pililsu1(oleDbConnection).Split('.');
            int num41 = int.Parse(array22[0]);
            int num42 = int.Parse(array22[1]);
            int num43 = int.Parse(array22[2]);
            oleDbCommand = new OleDbCommand("Select count(mdno) From sm_md_haksa Where bcolor in ('3', '28') and mdno < " + num42, oleDbConnection);
            int num44 = (int)oleDbCommand.ExecuteScalar();
            oleDbCommand = new OleDbCommand("Select count(mdno) From sm_md_haksa Where bcolor in ('3', '27', '26') and mdno >= " + num42, oleDbConnection);
            int num45 = (int)oleDbCommand.ExecuteScalar();
            oleDbCommand = new OleDbCommand("Select count(mdno) From sm_md_haksa Where bcolor in ('0', '31', '50') and mdno < " + num42, oleDbConnection);
            int num46 = (int)oleDbCommand.ExecuteScalar();
            oleDbCommand = new OleDbCommand("Select count(mdno) From sm_md_haksa Where bcolor in ('0', '50') and mdno >= " + num42, oleDbConnection);
            int num47 = (int)oleDbCommand.ExecuteScalar();
            oleDbCommand = new OleDbCommand("Select count(mdno) From sm_md_haksa Where bcolor in ('8', '9', '12') and mdno < " + num42, oleDbConnection);
            int num48 = (int)oleDbCommand.ExecuteScalar();
            oleDbCommand = new OleDbCommand("Select count(mdno) From sm_md_haksa Where bcolor in ('10', '11', '13') and mdno >= " + num42, oleDbConnection);
            int num49 = (int)oleDbCommand.ExecuteScalar();
            oleDbCommand = new OleDbCommand("Select count(mdno) From sm_md_haksa Where bcolor = '30' and mdno >= " + num42, oleDbConnection);
            int num50 = (int)oleDbCommand.ExecuteScalar();
            // num51 is the year's vacation sum. For grade 6 it is later reduced by num50.
            int num51 = num48 + num49 + num50;
            StringBuilder stringBuilder2 = new StringBuilder(10000);
            int num52 = 0;
            // Week rows of this template start at address 4, since num53 starts at 3.
            int num53 = 3;
            for (int num54 = 0; num54 < list5[0]; num54++)
            {
                num53++;
                form_inst.get_weekilsu_1hak(oleDbConnection, num41, num42, num43, list7[num52], ref array12, ref array13, ref array14);
                oleDbCommand = new OleDbCommand("Select mdno, ay From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '14', '15', '28')) and (mdno >= " + num41 + ") and (mdno < " + num42 + ") and atweek = ?", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@atweek", list7[num52]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    string value3 = oleDbDataReader[0].ToString();
                    for (int num56 = 1; num56 < 6; num56++)
                    {
                        int value4 = 0;
                        if (!array3[num56].Contains(value3))
                        {
                            if (array5[num56].ContainsKey(value3))
                            {
                                array5[num56].TryGetValue(value3, out value4);
                            }
                            else if (array8[num56].ContainsKey(value3))
                            {
                                array8[num56].TryGetValue(value3, out value4);
                            }
                            else
                            {
                                array6[num56].TryGetValue(oleDbDataReader[1].ToString(), out value4);
                            }
                        }
                        array19[num56] += value4;
                    }
                }
                oleDbDataReader.Close();
                oleDbCommand = new OleDbCommand("Select mdno, ay From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '14', '15', '28')) and (mdno >= " + num43 + ") and (mdno < " + num42 + ") and atweek = ?", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@atweek", list7[num52]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    string value5 = oleDbDataReader[0].ToString();
                    int value6 = 0;
                    if (!array3[0].Contains(value5))
                    {
                        if (array5[0].ContainsKey(value5))
                        {
                            array5[0].TryGetValue(value5, out value6);
                        }
                        else if (array8[0].ContainsKey(value5))
                        {
                            array8[0].TryGetValue(value5, out value6);
                        }
                        else
                        {
                            array6[0].TryGetValue(oleDbDataReader[1].ToString(), out value6);
                        }
                    }
                    array19[0] += value6;
                }
                oleDbDataReader.Close();
                // num35 and num36 are per-week counts printed as a1 and b1 and are reset every
                // week. num37 and num38 keep the semester 1 running totals, and num39 and num40
                // the semester 2 ones.
                num36 = 0;
                num35 = 0;
                oleDbCommand = new OleDbCommand("Select amd, bcolor, ay, mdno From sm_md_haksa Where mdno < " + num42 + " and atweek = ?", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@atweek", list7[num52]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    string text20 = oleDbDataReader[2].ToString();
                    string text21 = oleDbDataReader[1].ToString();
                    // Codes 3, 27, 26 and 28 are shown as "1", which conv_uninum3 prints plainly,
                    // so those days are not highlighted here. Codes 0, 50 and 31 count as
                    // holiday-type days for a1.
                    if (text21 == "3" || text21 == "27" || text21 == "26" || text21 == "28")
                    {
                        text21 = "1";
                    }
                    array20[form_inst.yuilindex(text20)] = oleDbDataReader[0].ToString();
                    array21[form_inst.yuilindex(text20)] = text21;
                    if (text21 == "0" || text21 == "50" || text21 == "31")
                    {
                        // Example: a week with one day coded "0" and one coded "50" prints a1 = 2
                        // and adds 2 to num37.
                        num35++;
                        num37++;
                    }
                }
                oleDbDataReader.Close();

                // Here the banh marking runs before the event pass, so an event on the same
                // weekday overwrites the "6".
                if (is_banh_ing)
                {
                    string banh_bigo2 = "";
                    if (banh_week.TryGetValue(list7[num52], out banh_bigo2))
                    {
                        string[] split_banh_bigo2 = banh_bigo2.Split('レ');
                        for (int ab = 0; ab < split_banh_bigo2.Length; ab++)
                        {
                            string[] split_banh_bigo3 = split_banh_bigo2[ab].Split('ロ');
                            if (int.Parse(split_banh_bigo3[0]) < num11)
                            {
                                array21[form_inst.yuilindex(split_banh_bigo3[3])] = "6";
                            }
                        }
                    }
                }

                // Events here include huha 3 and keep their own code. huha 3 days get the
                // highlighted style, huha 6 or 4 days the circled number, and each huha 3 event
                // adds to b1.
                oleDbCommand = new OleDbCommand("Select shmd, huha, yuil From huhangsa Where huha in ('3', '6', '4') and huno < " + num42 + " and huweek = ? and yuil <> '일' and " + text7 + " = '1'", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@huweek", list7[num52]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    string text22 = oleDbDataReader[2].ToString();
                    array20[form_inst.yuilindex(text22)] = oleDbDataReader[0].ToString();
                    array21[form_inst.yuilindex(text22)] = oleDbDataReader[1].ToString();
                    // Only huha 3 adds to b1, and huha 6 and 4 only change the cell style.
                    // Example: two huha 3 events in the week print b1 = 2.
                    if (oleDbDataReader[1].ToString() == "3")
                    {
                        num36++;
                        num38++;
                    }
                }
                oleDbDataReader.Close();
                for (int num58 = 0; num58 < array12.Length; num58++)
                {
                    array15[num58] += array12[num58];
                    array16[num58] += array13[num58];
                    array17[num58] += array14[num58];
                    array18[num58] += array19[num58];
                }
                if (num54 == 0)
                {
                    stringBuilder2.Append(text12);
                }
                else
                {
                    stringBuilder2.Append(text14);
                }
                // a2, b2 and c2 take the second, third and first arrays from get_weekilsu_1hak for
                // this grade; a3 takes this grade's hours.
                stringBuilder2.Replace("a2", array13[year_idx].ToString());
                stringBuilder2.Replace("b2", array14[year_idx].ToString());
                stringBuilder2.Replace("c2", array12[year_idx].ToString());
                stringBuilder2.Replace("a3", array19[year_idx].ToString());
                stringBuilder2.Replace("a1", num35.ToString());
                stringBuilder2.Replace("b1", num36.ToString());
                for (int num59 = 0; num59 < array11.Length; num59++)
                {
                    bool flag8 = false;
                    if (num54 == 0)
                    {
                        flag8 = true;
                    }
                    // The weekday markers of template set 3 begin with "11\"".
                    string text23 = conv_uninum3(array20[num59], array21[num59], flag8, "11\"><CHAR>" + array2[num59] + "</CHAR>", array2[num59], stringBuilder2);
                    stringBuilder2.Replace("11\"><CHAR>" + array2[num59] + "</CHAR>", text23);
                }
                stringBuilder2.Replace("レ높", list15[num52].ToString());
                stringBuilder2.Replace("レ로에", num53.ToString());
                if (!show_bang)
                {
                    stringBuilder2.Replace("주", list7[num52]);
                }
                else
                {
                    stringBuilder2.Replace("주", bangsisu[0][num52]);
                }
                stringBuilder2.Replace("レ기간", list11[num52]);
                if (num54 == 0)
                {
                    stringBuilder2.Replace("レ로스팬", list5[0].ToString());
                    stringBuilder2.Replace("달", list3[0]);
                }
                // get_tag2 gets "6" and "6" in this template.
                stringBuilder2.Replace("レ비", form_inst.get_tag2("6", "6", list13[num52]));
                stringBuilder.Append(stringBuilder2);
                stringBuilder2.Remove(0, stringBuilder2.Length);
                array19 = new int[6];
                array20 = new string[6] { "", "", "", "", "", "" };
                num52++;
            }
            for (int num55 = 1; num55 < list3.Count; num55++)
            {
                for (int num57 = 0; num57 < list5[num55]; num57++)
                {
                    num53++;
                    if (num57 == 0)
                    {
                        stringBuilder2.Append(text13);
                    }
                    else
                    {
                        stringBuilder2.Append(text14);
                    }
                    form_inst.get_weekilsu_1hak(oleDbConnection, num41, num42, num43, list7[num52], ref array12, ref array13, ref array14);
                    oleDbCommand = new OleDbCommand("Select mdno, ay From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '14', '15', '28')) and (mdno >= " + num41 + ") and (mdno < " + num42 + ") and atweek = ?", oleDbConnection);
                    oleDbCommand.Parameters.AddWithValue("@atweek", list7[num52]);
                    oleDbDataReader = oleDbCommand.ExecuteReader();
                    while (oleDbDataReader.Read())
                    {
                        string value7 = oleDbDataReader[0].ToString();
                        for (int num60 = 1; num60 < 6; num60++)
                        {
                            int value8 = 0;
                            if (!array3[num60].Contains(value7))
                            {
                                if (array5[num60].ContainsKey(value7))
                                {
                                    array5[num60].TryGetValue(value7, out value8);
                                }
                                else if (array8[num60].ContainsKey(value7))
                                {
                                    array8[num60].TryGetValue(value7, out value8);
                                }
                                else
                                {
                                    array6[num60].TryGetValue(oleDbDataReader[1].ToString(), out value8);
                                }
                            }
                            array19[num60] += value8;
                        }
                    }
                    oleDbDataReader.Close();
                    oleDbCommand = new OleDbCommand("Select mdno, ay From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '14', '15', '28')) and (mdno >= " + num43 + ") and (mdno < " + num42 + ") and atweek = ?", oleDbConnection);
                    oleDbCommand.Parameters.AddWithValue("@atweek", list7[num52]);
                    oleDbDataReader = oleDbCommand.ExecuteReader();
                    while (oleDbDataReader.Read())
                    {
                        string value9 = oleDbDataReader[0].ToString();
                        int value10 = 0;
                        if (!array3[0].Contains(value9))
                        {
                            if (array5[0].ContainsKey(value9))
                            {
                                array5[0].TryGetValue(value9, out value10);
                            }
                            else if (array8[0].ContainsKey(value9))
                            {
                                array8[0].TryGetValue(value9, out value10);
                            }
                            else
                            {
                                array6[0].TryGetValue(oleDbDataReader[1].ToString(), out value10);
                            }
                        }
                        array19[0] += value10;
                    }
                    oleDbDataReader.Close();
                    num36 = 0;
                    num35 = 0;
                    oleDbCommand = new OleDbCommand("Select amd, bcolor, ay, mdno From sm_md_haksa Where mdno < " + num42 + " and atweek = ?", oleDbConnection);
                    oleDbCommand.Parameters.AddWithValue("@atweek", list7[num52]);
                    oleDbDataReader = oleDbCommand.ExecuteReader();
                    while (oleDbDataReader.Read())
                    {
                        string text24 = oleDbDataReader[2].ToString();
                        string text25 = oleDbDataReader[1].ToString();
                        if (text25 == "3" || text25 == "27" || text25 == "26" || text25 == "28")
                        {
                            text25 = "1";
                        }
                        array20[form_inst.yuilindex(text24)] = oleDbDataReader[0].ToString();
                        array21[form_inst.yuilindex(text24)] = text25;
                        if (text25 == "0" || text25 == "50" || text25 == "31")
                        {
                            num35++;
                            num37++;
                        }
                    }
                    oleDbDataReader.Close();
                    oleDbCommand = new OleDbCommand("Select shmd, huha, yuil From huhangsa Where huha in ('3', '6', '4') and huno < " + num42 + " and huweek = ? and yuil <> '일' and " + text7 + " = '1'", oleDbConnection);
                    oleDbCommand.Parameters.AddWithValue("@huweek", list7[num52]);
                    oleDbDataReader = oleDbCommand.ExecuteReader();
                    while (oleDbDataReader.Read())
                    {
                        string text26 = oleDbDataReader[2].ToString();
                        array20[form_inst.yuilindex(text26)] = oleDbDataReader[0].ToString();
                        array21[form_inst.yuilindex(text26)] = oleDbDataReader[1].ToString();
                        if (oleDbDataReader[1].ToString() == "3")
                        {
                            num36++;
                            num38++;
                        }
                    }
                    oleDbDataReader.Close();

                    if (is_banh_ing)
                    {
                        string banh_bigo2 = "";
                        if (banh_week.TryGetValue(list7[num52], out banh_bigo2))
                        {
                            string[] split_banh_bigo2 = banh_bigo2.Split('レ');
                            for (int ab = 0; ab < split_banh_bigo2.Length; ab++)
                            {
                                string[] split_banh_bigo3 = split_banh_bigo2[ab].Split('ロ');
                                if (int.Parse(split_banh_bigo3[0]) < num11)
                                {
                                    array21[form_inst.yuilindex(split_banh_bigo3[3])] = "6";
                                }
                            }
                        }
                    }

                    for (int num61 = 0; num61 < array12.Length; num61++)
                    {
                        array15[num61] += array12[num61];
                        array16[num61] += array13[num61];
                        array17[num61] += array14[num61];
                        array18[num61] += array19[num61];
                    }

                    stringBuilder2.Replace("a2", array13[year_idx].ToString());
                    stringBuilder2.Replace("b2", array14[year_idx].ToString());
                    stringBuilder2.Replace("c2", array12[year_idx].ToString());
                    stringBuilder2.Replace("a3", array19[year_idx].ToString());
                    stringBuilder2.Replace("a1", num35.ToString());
                    stringBuilder2.Replace("b1", num36.ToString());

                    for (int num62 = 0; num62 < array11.Length; num62++)
                    {
                        string text23 = conv_uninum3(array20[num62], array21[num62], firstt: false, "11\"><CHAR>" + array2[num62] + "</CHAR>", array2[num62], stringBuilder2);
                        stringBuilder2.Replace("11\"><CHAR>" + array2[num62] + "</CHAR>", text23);
                    }
                    stringBuilder2.Replace("レ높", list15[num52].ToString());
                    stringBuilder2.Replace("レ로에", num53.ToString());
                    if (!show_bang)
                    {
                        stringBuilder2.Replace("주", list7[num52]);
                    }
                    else
                    {
                        stringBuilder2.Replace("주", bangsisu[0][num52]);
                    }
                    stringBuilder2.Replace("レ기간", list11[num52]);
                    if (num57 == 0)
                    {
                        stringBuilder2.Replace("レ로스팬", list5[num55].ToString());
                        stringBuilder2.Replace("달", list3[num55]);
                    }
                    stringBuilder2.Replace("レ비", form_inst.get_tag2("6", "6", list13[num52]));
                    stringBuilder.Append(stringBuilder2);
                    stringBuilder2.Remove(0, stringBuilder2.Length);
                    array19 = new int[6];
                    array20 = new string[6] { "", "", "", "", "", "" };
                    num52++;
                }
            }
            num53++;
            stringBuilder2.Append(text15);
            // The semester 1 total row uses the running sums array15..18 and the counters num37
            // and num38.
            stringBuilder2.Replace("a2", array16[year_idx].ToString());
            stringBuilder2.Replace("b2", array17[year_idx].ToString());
            stringBuilder2.Replace("c2", array15[year_idx].ToString());
            stringBuilder2.Replace("a3", array18[year_idx].ToString());
            stringBuilder2.Replace("a1", num37.ToString());
            stringBuilder2.Replace("b1", num38.ToString());
            // Weekday characters are removed before the label and note are inserted.
            for (int num63 = 0; num63 < array11.Length; num63++)
            {
                stringBuilder2.Replace(array2[num63], "");
            }
            // list15[list7.Count] is the extra height entry for the total row.
            stringBuilder2.Replace("レ높", list15[num52].ToString());
            stringBuilder2.Replace("レ로에", num53.ToString());
            stringBuilder2.Replace("レ통", "1학기 계");
            stringBuilder2.Replace("レ합마", num53.ToString());
            // The semester 1 note of this report shows only vacation days.
            string banln = " ◈여름방학: " + num48 + "일";
            if (dangibanghak_num[0] != "0")
            {
                banln = "◈여름방학: " + num48 + "일, 단기방학: " + dangibanghak_num[1] + "일";
            }
            stringBuilder2.Replace("템1", banln);

            stringBuilder.Append(stringBuilder2);
            stringBuilder2.Remove(0, stringBuilder2.Length);
            // num62b is the row count.
            int num62b = num53 + 1;
            stringBuilder.Replace("レ로카운트", num62b.ToString());
            stringBuilder.Replace("レ엔드로", num53.ToString());
            stringBuilder.Replace("レ엔드콜", text9);
            string text27 = "</TABLE><CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            stringBuilder.Append(text27);
            stringBuilder2.Append(text11);
            stringBuilder2.Replace("<COMPOSE>", old);
            stringBuilder2.Replace("</COMPOSE>", old2);
            stringBuilder2.Replace("レ날짜", IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도 " + ayear + "학년 2학기");
            stringBuilder2.Replace("レ시수표", "연간 수업 일수 및 시수 책정표");
            stringBuilder2.Replace("전일행사일(융통성일)", "행사일");
            num31 = list4.Count + 1;
            stringBuilder2.Replace("レ셀존카운트", num31.ToString());
            num32 = 5;
            num33 = 4;
            text19 = "";
            for (int num66 = 0; num66 < list6.Count; num66++)
            {
                num33 += list6[num66];
                text19 = text19 + text16 + num33 + text17 + num32 + text18;
                num32 += list6[num66];
            }
            stringBuilder2.Replace("レ셀존굵은선", text19);
            stringBuilder.Append(stringBuilder2);
            stringBuilder2.Remove(0, stringBuilder2.Length);
            int[] array23 = new int[6];
            int[] array24 = new int[6];
            int[] array25 = new int[6];
            int[] array26 = new int[6];
            string[] array27 = form_inst.search_pililsu2(oleDbConnection).Split('.');
            num41 = int.Parse(array27[0]);
            num42 = int.Parse(array27[1]);
            num43 = int.Parse(array27[2]);
            num52 = 0;
            // Semester 2 week rows start at address 4 again.
            num53 = 3;
            for (int num64 = 0; num64 < list6[0]; num64++)
            {
                num53++;
                form_inst.get_weekilsu_2hak(oleDbConnection, num41, num43, num42, list8[num52], ref array12, ref array13, ref array14);
                oleDbCommand = new OleDbCommand("Select mdno, ay From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '20', '21', '22', '27', '25', '26')) and (mdno >= " + num41 + ") and (mdno <= " + num43 + ") and atweek = ?", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@atweek", list8[num52]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    string value11 = oleDbDataReader[0].ToString();
                    for (int num67 = 0; num67 < 5; num67++)
                    {
                        int value12 = 0;
                        if (!array3[num67].Contains(value11))
                        {
                            if (array5[num67].ContainsKey(value11))
                            {
                                array5[num67].TryGetValue(value11, out value12);
                            }
                            else if (array8[num67].ContainsKey(value11))
                            {
                                array8[num67].TryGetValue(value11, out value12);
                            }
                            else
                            {
                                array7[num67].TryGetValue(oleDbDataReader[1].ToString(), out value12);
                            }
                        }
                        array19[num67] += value12;
                    }
                }
                oleDbDataReader.Close();
                oleDbCommand = new OleDbCommand("Select mdno, ay From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '20', '21', '22', '27', '25', '26')) and (mdno >= " + num41 + ") and (mdno <= " + num42 + ") and atweek = ?", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@atweek", list8[num52]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    string value13 = oleDbDataReader[0].ToString();
                    int value14 = 0;
                    if (!array3[5].Contains(value13))
                    {
                        if (array5[5].ContainsKey(value13))
                        {
                            array5[5].TryGetValue(value13, out value14);
                        }
                        else if (array8[5].ContainsKey(value13))
                        {
                            array8[5].TryGetValue(value13, out value14);
                        }
                        else
                        {
                            array7[5].TryGetValue(oleDbDataReader[1].ToString(), out value14);
                        }
                    }
                    array19[5] += value14;
                }
                oleDbDataReader.Close();
                num35 = 0;
                num36 = 0;
                oleDbCommand = new OleDbCommand("Select amd, bcolor, ay, mdno From sm_md_haksa Where  mdno >= " + num41 + " and atweek = ?", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@atweek", list8[num52]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    string text28 = oleDbDataReader[2].ToString();
                    string text29 = oleDbDataReader[1].ToString();
                    if (text29 == "3" || text29 == "27" || text29 == "26" || text29 == "28")
                    {
                        text29 = "1";
                    }
                    array20[form_inst.yuilindex(text28)] = oleDbDataReader[0].ToString();
                    array21[form_inst.yuilindex(text28)] = text29;
                    if (text29 == "0" || text29 == "50" || text29 == "31")
                    {
                        num35++;
                        num39++;
                    }
                    // For grade 6, days after num9 get code "8", which conv_uninum3 styles like
                    // the vacation codes.
                    if (ayear == "6" && oleDbDataReader.GetInt32(3) > num9)
                    {
                        array21[form_inst.yuilindex(text28)] = "8";
                    }
                }
                oleDbDataReader.Close();
                oleDbCommand = new OleDbCommand("Select shmd, huha, yuil From huhangsa Where huha in ('3', '6', '4') and huno >= " + num41 + " and huweek = ? and yuil <> '일' and " + text7 + " = '1'", oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("@huweek", list8[num52]);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    string text30 = oleDbDataReader[2].ToString();
                    array20[form_inst.yuilindex(text30)] = oleDbDataReader[0].ToString();
                    array21[form_inst.yuilindex(text30)] = oleDbDataReader[1].ToString();
                    if (oleDbDataReader[1].ToString() == "3")
                    {
                        num36++;
                        num40++;
                    }
                }
                oleDbDataReader.Close();

                // In semester 2 the banh pass runs after the events, so here the "6" wins over an
                // event code on the same weekday.
                if (is_banh_ing)
                {
                    string banh_bigo2 = "";
                    if (banh_week.TryGetValue(list8[num52], out banh_bigo2))
                    {
                        string[] split_banh_bigo2 = banh_bigo2.Split('レ');
                        for (int ab = 0; ab < split_banh_bigo2.Length; ab++)
                        {
                            string[] split_banh_bigo3 = split_banh_bigo2[ab].Split('ロ');
                            if (int.Parse(split_banh_bigo3[0]) >= num11)
                            {
                                array21[form_inst.yuilindex(split_banh_bigo3[3])] = "6";
                            }
                        }
                    }
                }

                for (int num68 = 0; num68 < array12.Length; num68++)
                {
                    array23[num68] += array12[num68];
                    array24[num68] += array13[num68];
                    array25[num68] += array14[num68];
                    array26[num68] += array19[num68];
                }
                if (num64 == 0)
                {
                    stringBuilder2.Append(text12);
                }
                else
                {
                    stringBuilder2.Append(text14);
                }
                stringBuilder2.Replace("a2", array13[year_idx].ToString());
                stringBuilder2.Replace("b2", array14[year_idx].ToString());
                stringBuilder2.Replace("c2", array12[year_idx].ToString());
                stringBuilder2.Replace("a3", array19[year_idx].ToString());
                stringBuilder2.Replace("a1", num35.ToString());
                stringBuilder2.Replace("b1", num36.ToString());

                for (int num69 = 0; num69 < array11.Length; num69++)
                {
                    bool flag9 = false;
                    if (num64 == 0)
                    {
                        flag9 = true;
                    }
                    string text23 = conv_uninum3(array20[num69], array21[num69], flag9, "11\"><CHAR>" + array2[num69] + "</CHAR>", array2[num69], stringBuilder2);
                    stringBuilder2.Replace("11\"><CHAR>" + array2[num69] + "</CHAR>", text23);
                }
                stringBuilder2.Replace("レ높", list16[num52].ToString());
                stringBuilder2.Replace("レ로에", num53.ToString());
                if (!show_bang)
                {
                    stringBuilder2.Replace("주", list9[num52]);
                }
                else
                {
                    stringBuilder2.Replace("주", bangsisu[1][num52]);
                }
                stringBuilder2.Replace("レ기간", list12[num52]);
                if (num64 == 0)
                {
                    stringBuilder2.Replace("レ로스팬", list6[0].ToString());
                    stringBuilder2.Replace("달", list4[0]);
                }
                stringBuilder2.Replace("レ비", form_inst.get_tag2("6", "6", list14[num52]));
                stringBuilder.Append(stringBuilder2);
                stringBuilder2.Remove(0, stringBuilder2.Length);
                array19 = new int[6];
                array20 = new string[6] { "", "", "", "", "", "" };
                num52++;
            }
            for (int num65 = 1; num65 < list4.Count; num65++)
            {
                for (int num70 = 0; num70 < list6[num65]; num70++)
                {
                    num53++;
                    form_inst.get_weekilsu_2hak(oleDbConnection, num41, num43, num42, list8[num52], ref array12, ref array13, ref array14);
                    oleDbCommand = new OleDbCommand("Select mdno, ay From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '20', '21', '22', '27', '25', '26')) and (mdno >= " + num41 + ") and (mdno <= " + num43 + ") and atweek = ?", oleDbConnection);
                    oleDbCommand.Parameters.AddWithValue("@atweek", list8[num52]);
                    oleDbDataReader = oleDbCommand.ExecuteReader();
                    while (oleDbDataReader.Read())
                    {
                        string value15 = oleDbDataReader[0].ToString();
                        for (int num71 = 0; num71 < 5; num71++)
                        {
                            int value16 = 0;
                            if (!array3[num71].Contains(value15))
                            {
                                if (array5[num71].ContainsKey(value15))
                                {
                                    array5[num71].TryGetValue(value15, out value16);
                                }
                                else if (array8[num71].ContainsKey(value15))
                                {
                                    array8[num71].TryGetValue(value15, out value16);
                                }
                                else
                                {
                                    array7[num71].TryGetValue(oleDbDataReader[1].ToString(), out value16);
                                }
                            }
                            array19[num71] += value16;
                        }
                    }
                    oleDbDataReader.Close();
                    oleDbCommand = new OleDbCommand("Select mdno, ay From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '20', '21', '22', '27', '25', '26')) and (mdno >= " + num41 + ") and (mdno <= " + num42 + ") and atweek = ?", oleDbConnection);
                    oleDbCommand.Parameters.AddWithValue("@atweek", list8[num52]);
                    oleDbDataReader = oleDbCommand.ExecuteReader();
                    while (oleDbDataReader.Read())
                    {
                        string value17 = oleDbDataReader[0].ToString();
                        int value18 = 0;
                        if (!array3[5].Contains(value17))
                        {
                            if (array5[5].ContainsKey(value17))
                            {
                                array5[5].TryGetValue(value17, out value18);
                            }
                            else if (array8[5].ContainsKey(value17))
                            {
                                array8[5].TryGetValue(value17, out value18);
                            }
                            else
                            {
                                array7[5].TryGetValue(oleDbDataReader[1].ToString(), out value18);
                            }
                        }
                        array19[5] += value18;
                    }
                    oleDbDataReader.Close();
                    num36 = 0;
                    num35 = 0;
                    oleDbCommand = new OleDbCommand("Select amd, bcolor, ay, mdno From sm_md_haksa Where  mdno >= " + num41 + " and atweek = ?", oleDbConnection);
                    oleDbCommand.Parameters.AddWithValue("@atweek", list8[num52]);
                    oleDbDataReader = oleDbCommand.ExecuteReader();
                    while (oleDbDataReader.Read())
                    {
                        string text31 = oleDbDataReader[2].ToString();
                        string text32 = oleDbDataReader[1].ToString();
                        if (text32 == "3" || text32 == "27" || text32 == "26" || text32 == "28")
                        {
                            text32 = "1";
                        }
                        array20[form_inst.yuilindex(text31)] = oleDbDataReader[0].ToString();
                        array21[form_inst.yuilindex(text31)] = text32;
                        if (text32 == "0" || text32 == "50" || text32 == "31")
                        {
                            num35++;
                            num39++;
                        }
                        if (ayear == "6" && oleDbDataReader.GetInt32(3) > num9)
                        {
                            array21[form_inst.yuilindex(text31)] = "8";
                        }
                    }
                    oleDbDataReader.Close();
                    oleDbCommand = new OleDbCommand("Select shmd, huha, yuil From huhangsa Where huha in ('3', '6', '4') and huno >= " + num41 + " and huweek = ? and yuil <> '일' and " + text7 + " = '1'", oleDbConnection);
                    oleDbCommand.Parameters.AddWithValue("@huweek", list8[num52]);
                    oleDbDataReader = oleDbCommand.ExecuteReader();
                    while (oleDbDataReader.Read())
                    {
                        string text33 = oleDbDataReader[2].ToString();
                        array20[form_inst.yuilindex(text33)] = oleDbDataReader[0].ToString();
                        array21[form_inst.yuilindex(text33)] = oleDbDataReader[1].ToString();
                        if (oleDbDataReader[1].ToString() == "3")
                        {
                            num36++;
                            num40++;
                        }
                    }
                    oleDbDataReader.Close();

                    if (is_banh_ing)
                    {
                        string banh_bigo2 = "";
                        if (banh_week.TryGetValue(list8[num52], out banh_bigo2))
                        {
                            string[] split_banh_bigo2 = banh_bigo2.Split('レ');
                            for (int ab = 0; ab < split_banh_bigo2.Length; ab++)
                            {
                                string[] split_banh_bigo3 = split_banh_bigo2[ab].Split('ロ');
                                if (int.Parse(split_banh_bigo3[0]) >= num11)
                                {
                                    array21[form_inst.yuilindex(split_banh_bigo3[3])] = "6";
                                }
                            }
                        }
                    }

                    for (int num72 = 0; num72 < array12.Length; num72++)
                    {
                        array23[num72] += array12[num72];
                        array24[num72] += array13[num72];
                        array25[num72] += array14[num72];
                        array26[num72] += array19[num72];
                    }
                    if (num70 == 0)
                    {
                        stringBuilder2.Append(text13);
                    }
                    else
                    {
                        stringBuilder2.Append(text14);
                    }
                    stringBuilder2.Replace("a2", array13[year_idx].ToString());
                    stringBuilder2.Replace("b2", array14[year_idx].ToString());
                    stringBuilder2.Replace("c2", array12[year_idx].ToString());
                    stringBuilder2.Replace("a3", array19[year_idx].ToString());
                    stringBuilder2.Replace("a1", num35.ToString());
                    stringBuilder2.Replace("b1", num36.ToString());

                    for (int num73 = 0; num73 < array11.Length; num73++)
                    {
                        string text23 = conv_uninum3(array20[num73], array21[num73], firstt: false, "11\"><CHAR>" + array2[num73] + "</CHAR>", array2[num73], stringBuilder2);
                        stringBuilder2.Replace("11\"><CHAR>" + array2[num73] + "</CHAR>", text23);
                    }
                    stringBuilder2.Replace("レ높", list16[num52].ToString());
                    stringBuilder2.Replace("レ로에", num53.ToString());
                    if (!show_bang)
                    {
                        stringBuilder2.Replace("주", list9[num52]);
                    }
                    else
                    {
                        stringBuilder2.Replace("주", bangsisu[1][num52]);
                    }
                    stringBuilder2.Replace("レ기간", list12[num52]);
                    if (num70 == 0)
                    {
                        stringBuilder2.Replace("レ로스팬", list6[num65].ToString());
                        stringBuilder2.Replace("달", list4[num65]);
                    }
                    stringBuilder2.Replace("レ비", form_inst.get_tag2("6", "6", list14[num52]));
                    stringBuilder.Append(stringBuilder2);
                    stringBuilder2.Remove(0, stringBuilder2.Length);
                    array19 = new int[6];
                    array20 = new string[6] { "", "", "", "", "", "" };
                    num52++;
                }
            }

            num53++;
            stringBuilder2.Append(text15);
            stringBuilder2.Replace("a2", array24[year_idx].ToString());
            stringBuilder2.Replace("b2", array25[year_idx].ToString());
            stringBuilder2.Replace("c2", array23[year_idx].ToString());
            stringBuilder2.Replace("a3", array26[year_idx].ToString());
            // a1 and b1 take the semester 2 counters.
            stringBuilder2.Replace("a1", num39.ToString());
            stringBuilder2.Replace("b1", num40.ToString());
            for (int num74 = 0; num74 < array11.Length; num74++)
            {
                stringBuilder2.Replace(array2[num74], "");
            }
            stringBuilder2.Replace("レ통", "2학기 계");
            stringBuilder2.Replace("レ높", list16[num52].ToString());
            stringBuilder2.Replace("レ로에", num53.ToString());
            stringBuilder2.Replace("レ합마", num53.ToString());
            banln = " ◈겨울방학: " + num49 + "일, 학년말방학: " + num50 + "일";
            if (dangibanghak_num[3] != "0")
            {
                banln = "◈겨울방학:" + num49 + "일, 학년말방학:" + num50 + "일, 단기방학:" + dangibanghak_num[4] + "일";
            }
            // For grade 6 the semester 2 note has no end-of-year break.
            if (ayear == "6")
            {
                banln = " ◈겨울방학: " + num49 + "일";
                if (dangibanghak_num[3] != "0")
                {
                    banln = "◈겨울방학: " + num49 + "일, 단기방학: " + dangibanghak_num[4] + "일";
                }
            }
            stringBuilder2.Replace("템1", banln);

            stringBuilder.Append(stringBuilder2);
            stringBuilder2.Remove(0, stringBuilder2.Length);
            num52++;

            for (int num75 = 0; num75 < array11.Length; num75++)
            {
                array23[num75] += array15[num75];
                array24[num75] += array16[num75];
                array25[num75] += array17[num75];
                array26[num75] += array18[num75];
            }
            // Semester 1 counts are added to the semester 2 ones for the year row.
            num40 += num38;
            num39 += num37;
            num53++;
            // In this template, 4hap2 is the year total row.
            stringBuilder2.Append(form_inst.get_fromfile(text10 + "4hap2"));
            stringBuilder2.Replace("a2", array24[year_idx].ToString());
            stringBuilder2.Replace("b2", array25[year_idx].ToString());
            stringBuilder2.Replace("c2", array23[year_idx].ToString());
            stringBuilder2.Replace("a3", array26[year_idx].ToString());
            // Example: num37 = 5 in semester 1 and num39 = 4 in semester 2 print a1 = 9 in the
            // year row.
            stringBuilder2.Replace("a1", num39.ToString());
            stringBuilder2.Replace("b1", num40.ToString());
            for (int num76 = 0; num76 < array11.Length; num76++)
            {
                stringBuilder2.Replace(array2[num76], "");
            }
            stringBuilder2.Replace("レ통", "총 계");
            // list16[list8.Count + 1] is the year total row's height.
            stringBuilder2.Replace("レ높", list16[num52].ToString());
            stringBuilder2.Replace("レ로에", num53.ToString());

            banln = " ◈(여름 + 겨울 + 학년말)방학: " + num51 + "일";
            if ((dangibanghak_num[0] != "0") || (dangibanghak_num[3] != "0"))
            {
                int juja1_gonghyuil = num51 + int.Parse(dangibanghak_num[1]) + int.Parse(dangibanghak_num[4]);
                banln = "◈(여름 + 겨울 + 학년말 + 단기)방학: " + juja1_gonghyuil + "일";
            }
            // For grade 6 the end-of-year break days are taken out of the year vacation total.
            if (ayear == "6")
            {
                // num51 is changed in place, after the note for the other grades was built.
                // Example: summer 20, winter 30 and end-of-year 10 days give 60 for other grades
                // and 50 for grade 6.
                num51 -= num50;
                banln = " ◈(여름 + 겨울)방학: " + num51 + "일";
                if ((dangibanghak_num[0] != "0") || (dangibanghak_num[3] != "0"))
                {
                    int juja2_gonghyuil = num51 + int.Parse(dangibanghak_num[1]) + int.Parse(dangibanghak_num[4]);
                    banln = "◈(여름 + 겨울 + 단기)방학: " + juja2_gonghyuil + "일";
                }
            }
            stringBuilder2.Replace("템2", banln);

            stringBuilder.Append(stringBuilder2);
            stringBuilder2.Remove(0, stringBuilder2.Length);
            num52++;
            num62b = num53 + 1;
            stringBuilder.Replace("レ로카운트", num62b.ToString());
            stringBuilder.Replace("レ엔드로", num53.ToString());
            stringBuilder.Replace("レ엔드콜", text9);
            oleDbConnection.Close();
            stringBuilder.Append(form_inst.get_fromfile(text10 + "5tail"));
            // Example: grade 3 writes .\hwp\3학년_수업일수책정표.hwp.
            string text34 = ".\\hwp\\" + ayear + "학년_수업일수책정표.hwp";
            StreamWriter streamWriter = new StreamWriter(text34);
            streamWriter.Write(stringBuilder);
            streamWriter.Close();
            Process.Start(text34);
        }

        /// <summary>
        /// Maps comma-separated subject abbreviations to the names used for grades 3–4 and 1–2.
        /// Other grades, and abbreviations not listed, pass through unchanged, and the order is
        /// kept. Example: "실,국" for grade 3 gives "과,국"; "체,음" for grade 1 gives "즐,즐", with the
        /// duplicate kept.
        /// </summary>
        public string convert_goju_subj_name(string aa, string ayear)
        {
            // Split keeps empty items. An empty input gives one empty entry, and the method
            // returns "".
            string[] array = aa.Split(',');
            // ayear is compared as text, so "03" matches neither case and passes everything
            // through.
            switch (ayear)
            {
                case "3":
                case "4":
                    {
                        for (int j = 0; j < array.Length; j++)
                        {
                            switch (array[j])
                            {
                                case "실":
                                    array[j] = "과";
                                    break;
                                case "특":
                                case "재":
                                    array[j] = "창";
                                    break;
                                case "적":
                                case "행":
                                    array[j] = "자";
                                    break;
                                case "계":
                                    array[j] = "동";
                                    break;
                            }
                        }
                        break;
                    }
                case "1":
                case "2":
                    {
                        for (int i = 0; i < array.Length; i++)
                        {
                            switch (array[i])
                            {
                                case "실":
                                case "과":
                                    array[i] = "슬";
                                    break;
                                case "특":
                                case "재":
                                case "영":
                                    array[i] = "창";
                                    break;
                                case "적":
                                case "행":
                                    array[i] = "자";
                                    break;
                                case "계":
                                    array[i] = "동";
                                    break;
                                case "체":
                                case "음":
                                case "미":
                                    array[i] = "즐";
                                    break;
                                case "도":
                                case "사":
                                    array[i] = "바";
                                    break;
                            }
                        }
                        break;
                    }
            }
            // The items are joined back with commas, and TrimEnd removes the added trailing comma
            // along with any left by empty items. Example: "국," splits into "국" and "", is rebuilt
            // as "국,," and returns "국".
            string text3 = "";
            for (int l = 0; l < array.Length; l++)
            {
                text3 = text3 + array[l] + ",";
            }
            return text3.TrimEnd(',');
        }

        /// <summary>
        /// Returns baseno from basesmmd row '4'. With several rows the last one read wins; with
        /// none it returns an empty string.
        /// </summary>
        private string get_st2_mdno(OleDbConnection Conn_mmdd)
        {
            string bunge_dangi_mdno2 = "";
            OleDbCommand oleDbCommand = new OleDbCommand("Select baseno From basesmmd Where abase = '4'", Conn_mmdd);
            OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
            while (oleDbDataReader.Read())
            {
                bunge_dangi_mdno2 = oleDbDataReader[0].ToString();
            }
            oleDbDataReader.Close();
            return bunge_dangi_mdno2;
        }

        /// <summary>
        /// Builds the text that replaces a weekday marker such as
        /// "10\"&gt;&lt;CHAR&gt;월&lt;/CHAR&gt;" in a week row. The returned string begins with the
        /// new value for the attribute the marker opens with, so its leading number picks the
        /// character shape of the day number. The day is the part of smmd after its first '.'; for
        /// example "x.14" prints 14. An empty smmd gives an empty cell with the default shape "10".
        /// Codes in the first group restyle the cell border through yuil_vv and use shape "12". The
        /// second group does the same with shape "0". Codes "6" and "4" print the day as a circled
        /// number from unico1. Any other code prints the plain day with shape "10".
        /// </summary>
        private string conv_uninum(string smmd, string ilsu, bool firstt, string wn, string yuil, StringBuilder sb)
        {
            if (smmd == "")
            {
                return "10\"><CHAR></CHAR>";
            }

            // The border change has to happen here, while sb still contains the marker wn. The
            // caller replaces the marker as soon as this returns, and after that
            // search_borderfill_change_value can no longer find it.
            if (ilsu == "0" || ilsu == "3" || ilsu == "7" || ilsu == "50" || ilsu == "31" || ilsu == "23" || ilsu == "27")
            {
                string text = yuil_vv(firstt, yuil);
                search_borderfill_change_value(wn, text, sb);
                // smmd.Split('.')[1] throws when smmd has no '.'. Example: "a.14" with code "0" on
                // a Monday of a later row sets fill 36 and returns shape "12" with 14.
                return "12\"><CHAR>" + smmd.Split('.')[1] + "</CHAR>";
            }

            if (ilsu == "8" || ilsu == "9" || ilsu == "10" || ilsu == "11" || ilsu == "12" || ilsu == "13" || ilsu == "30")
            {
                string text2 = yuil_vv(firstt, yuil);
                search_borderfill_change_value(wn, text2, sb);
                return "0\"><CHAR>" + smmd.Split('.')[1] + "</CHAR>";
            }

            if (ilsu == "6" || ilsu == "4")
            {
                // The day must parse to 0..31 because unico1 has 32 entries; day 0 yields an empty
                // string.
                return "13\"><CHAR>" + unico1[int.Parse(smmd.Split('.')[1])] + "</CHAR>";
            }

            // Any other code, including "1", takes this plain path.
            return "10\"><CHAR>" + smmd.Split('.')[1] + "</CHAR>";
        }

        /// <summary>
        /// Chooses the border fill id for a highlighted day cell. The first row of a table (firstt)
        /// has its own set. Within each set, Monday and Saturday each get their own id and the
        /// other weekdays share one.
        /// </summary>
        private string yuil_vv(bool firstt, string yuil)
        {
            // The initial value equals the default for later rows. Example: a Saturday on a later
            // row gets 38.
            string result = "37";
            if (firstt)
            {
                if (yuil == "월")
                {
                    result = "39";
                }
                else if (yuil == "토")
                {
                    result = "41";
                }
                else
                {
                    result = "40";
                }
            }
            else if (yuil == "월")
            {
                result = "36";
            }
            else if (yuil == "토")
            {
                result = "38";
            }
            else
            {
                result = "37";
            }
            return result;
        }

        /// <summary>
        /// This converter has no border step. The first two code groups print the day in brackets,
        /// so "a.7" with code "0" gives "12\"&gt;&lt;CHAR&gt;[7]&lt;/CHAR&gt;".
        /// </summary>
        private string conv_uninum_old(string smmd, string ilsu)
        {
            if (smmd == "")
            {
                return "10\"><CHAR></CHAR>";
            }

            if (ilsu == "0" || ilsu == "3" || ilsu == "7" || ilsu == "50" || ilsu == "31" || ilsu == "23" || ilsu == "27")
            {
                return "12\"><CHAR>[" + smmd.Split('.')[1] + "]</CHAR>";
            }

            if (ilsu == "8" || ilsu == "9" || ilsu == "10" || ilsu == "11" || ilsu == "12" || ilsu == "13" || ilsu == "30")
            {
                return "0\"><CHAR>[" + smmd.Split('.')[1] + "]</CHAR>";
            }

            if (ilsu == "6" || ilsu == "4")
            {
                return "13\"><CHAR>" + unico1[int.Parse(smmd.Split('.')[1])] + "</CHAR>";
            }

            return "10\"><CHAR>" + smmd.Split('.')[1] + "</CHAR>";
        }

        /// <summary>
        /// Works like conv_uninum for template set 2, whose weekday markers start with "13\"". The
        /// shapes here are "15", "1", "16" and the default "13". Border fills come from yuil_vv2.
        /// </summary>
        private string conv_uninum2(string smmd, string ilsu, bool firstt, string wn, string yuil, StringBuilder sb)
        {
            if (smmd == "")
            {
                return "13\"><CHAR></CHAR>";
            }

            if (ilsu == "0" || ilsu == "3" || ilsu == "7" || ilsu == "50" || ilsu == "31" || ilsu == "23" || ilsu == "27")
            {
                string text = yuil_vv2(firstt, yuil);
                search_borderfill_change_value(wn, text, sb);
                return "15\"><CHAR>" + smmd.Split('.')[1] + "</CHAR>";
            }

            if (ilsu == "8" || ilsu == "9" || ilsu == "10" || ilsu == "11" || ilsu == "12" || ilsu == "13" || ilsu == "30")
            {
                string text2 = yuil_vv2(firstt, yuil);
                search_borderfill_change_value(wn, text2, sb);
                return "1\"><CHAR>" + smmd.Split('.')[1] + "</CHAR>";
            }

            if (ilsu == "6" || ilsu == "4")
            {
                return "16\"><CHAR>" + unico1[int.Parse(smmd.Split('.')[1])] + "</CHAR>";
            }

            return "13\"><CHAR>" + smmd.Split('.')[1] + "</CHAR>";
        }

        /// <summary>
        /// Border fill ids for conv_uninum2, split the same way as yuil_vv: first row or not, then
        /// Monday, Saturday or other.
        /// </summary>
        private string yuil_vv2(bool firstt, string yuil)
        {
            string result = "50";
            if (firstt)
            {
                if (yuil == "월")
                {
                    result = "52";
                }
                else if (yuil == "토")
                {
                    result = "54";
                }
                else
                {
                    result = "53";
                }
            }
            else if (yuil == "월")
            {
                result = "49";
            }
            else if (yuil == "토")
            {
                result = "51";
            }
            else
            {
                result = "50";
            }
            return result;
        }

        /// <summary>
        /// Instead of changing borders, this variant puts the day entry from unico2 or unico3 into
        /// a COMPOSE element. Every unico index requires the day to be 0..31.
        /// </summary>
        private string conv_uninum2_old(string smmd, string ilsu, bool firstt, string wn, StringBuilder sb)
        {
            if (smmd == "")
            {
                return "13\"><CHAR></CHAR>";
            }

            if (ilsu == "0" || ilsu == "3" || ilsu == "7" || ilsu == "50" || ilsu == "31" || ilsu == "23" || ilsu == "27")
            {
                return "15\"><COMPOSE CharShapeSize=\"-4\" CircleType=\"0\" ComposeType=\"0\">" + unico2[int.Parse(smmd.Split('.')[1])] + "<COMPCHARSHAPE ShapeID=\"-1\" /></COMPOSE>";
            }

            if (ilsu == "8" || ilsu == "9" || ilsu == "10" || ilsu == "11" || ilsu == "12" || ilsu == "13" || ilsu == "30")
            {
                return "1\"><COMPOSE CharShapeSize=\"-4\" CircleType=\"0\" ComposeType=\"0\">" + unico3[int.Parse(smmd.Split('.')[1])] + "<COMPCHARSHAPE ShapeID=\"-1\" /></COMPOSE>";
            }

            if (ilsu == "6" || ilsu == "4")
            {
                return "16\"><COMPOSE CharShapeSize=\"-4\" CircleType=\"0\" ComposeType=\"0\">" + unico1[int.Parse(smmd.Split('.')[1])] + "<COMPCHARSHAPE ShapeID=\"-1\" /></COMPOSE>";
            }

            return "13\"><CHAR>" + smmd.Split('.')[1] + "</CHAR>";
        }

        /// <summary>
        /// Per-grade version for template set 3, whose markers start with "11\"". Codes 26 and 28
        /// also belong to the first group here, and the second group's shape is written as "01".
        /// save_sisucheck3_hml_f turns the day codes 3, 26, 27 and 28 into "1" before calling, so
        /// on that path "3" only arrives from events with huha 3.
        /// </summary>
        private string conv_uninum3(string smmd, string ilsu, bool firstt, string wn, string yuil, StringBuilder sb)
        {
            if (smmd == "")
            {
                return "11\"><CHAR></CHAR>";
            }

            if (ilsu == "0" || ilsu == "3" || ilsu == "7" || ilsu == "50" || ilsu == "31" || ilsu == "23" || ilsu == "26" || ilsu == "27" || ilsu == "28")
            {
                string text = yuil_vv3(firstt, yuil);
                search_borderfill_change_value(wn, text, sb);
                return "12\"><CHAR>" + smmd.Split('.')[1] + "</CHAR>";
            }

            if (ilsu == "8" || ilsu == "9" || ilsu == "10" || ilsu == "11" || ilsu == "12" || ilsu == "13" || ilsu == "30")
            {
                string text2 = yuil_vv3(firstt, yuil);
                search_borderfill_change_value(wn, text2, sb);
                return "01\"><CHAR>" + smmd.Split('.')[1] + "</CHAR>";
            }

            if (ilsu == "6" || ilsu == "4")
            {
                return "13\"><CHAR>" + unico1[int.Parse(smmd.Split('.')[1])] + "</CHAR>";
            }

            return "11\"><CHAR>" + smmd.Split('.')[1] + "</CHAR>";
        }

        /// <summary>
        /// Border fill ids for conv_uninum3, split the same way as yuil_vv.
        /// </summary>
        private string yuil_vv3(bool firstt, string yuil)
        {
            string result = "45";
            if (firstt)
            {
                if (yuil == "월")
                {
                    result = "47";
                }
                else if (yuil == "토")
                {
                    result = "49";
                }
                else
                {
                    result = "48";
                }
            }
            else if (yuil == "월")
            {
                result = "44";
            }
            else if (yuil == "토")
            {
                result = "46";
            }
            else
            {
                result = "45";
            }
            return result;
        }

        /// <summary>
        /// The set 3 variant of the COMPOSE style. Its code groups match conv_uninum3, and it has
        /// no border step.
        /// </summary>
        private string conv_uninum3_old(string smmd, string ilsu)
        {
            if (smmd == "")
            {
                return "11\"><CHAR></CHAR>";
            }

            if (ilsu == "0" || ilsu == "3" || ilsu == "7" || ilsu == "50" || ilsu == "31" || ilsu == "23" || ilsu == "26" || ilsu == "27" || ilsu == "28")
            {
                return "12\"><COMPOSE CharShapeSize=\"-4\" CircleType=\"0\" ComposeType=\"0\">" + unico2[int.Parse(smmd.Split('.')[1])] + "<COMPCHARSHAPE ShapeID=\"-1\" /></COMPOSE>";
            }

            if (ilsu == "8" || ilsu == "9" || ilsu == "10" || ilsu == "11" || ilsu == "12" || ilsu == "13" || ilsu == "30")
            {
                return "01\"><COMPOSE CharShapeSize=\"-4\" CircleType=\"0\" ComposeType=\"0\">" + unico3[int.Parse(smmd.Split('.')[1])] + "<COMPCHARSHAPE ShapeID=\"-1\" /></COMPOSE>";
            }

            if (ilsu == "6" || ilsu == "4")
            {
                return "13\"><COMPOSE CharShapeSize=\"-4\" CircleType=\"0\" ComposeType=\"0\">" + unico1[int.Parse(smmd.Split('.')[1])] + "<COMPCHARSHAPE ShapeID=\"-1\" /></COMPOSE>";
            }

            return "11\"><CHAR>" + smmd.Split('.')[1] + "</CHAR>";
        }

        /// <summary>
        /// Gives the table cell that holds a marker a new border fill. It finds the first
        /// occurrence of find_nn, walks back to the nearest "CELL BorderFill=\"" before it, reads
        /// the id up to the closing quote (at most 10 characters), and rewrites only that one
        /// attribute. Callers pass the builder that holds a single week row, so each weekday marker
        /// occurs once and the right cell is found.
        /// </summary>
        private bool search_borderfill_change_value(string find_nn, string vv, StringBuilder sb)
        {
            string a = "CELL BorderFill=\"";
            // The search runs on a snapshot string. Offsets in text equal offsets in sb because
            // nothing changes sb before the Replace.
            string text = sb.ToString();
            // find_nn must occur in sb and must have a CELL start before it. If IndexOf returns
            // -1, the LastIndexOf call gets an invalid start index and throws.
            int num = text.IndexOf(find_nn);
            int num2 = text.LastIndexOf(a, num);
            string text2 = "";
            for (int i = 0; i < 10; i++)
            {
                // The sb indexer throws if the attribute start plus i runs past the end of the
                // builder.
                string text3 = sb[num2 + a.Length + i].ToString();
                if (text3 == "\"")
                {
                    break;
                }
                text2 += text3;
            }
            // An empty id, where the quote follows the attribute start directly, leaves the cell
            // as it is and returns false.
            if (text2 != "")
            {
                // Example: with vv "39" and the cell attribute CELL BorderFill="12", oldValue is
                // that text and newValue the same attribute with 39.
                string oldValue = a + text2 + "\"";
                string newValue = a + vv + "\"";
                // The Replace is limited to the range that starts at the found attribute. Other
                // cells with the same border fill id keep it; an unlimited Replace would restyle
                // all of them.
                sb.Replace(oldValue, newValue, num2, oldValue.Length);
                return true;
            }
            return false;
        }

        /// <summary>
        /// components stays null in this class, so only base.Dispose runs. The base disposes
        /// button1 through the Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called only from the parameterless constructor. It adds button1 to Controls and wires
        /// Click to button1_Click, and SuspendLayout with ResumeLayout(false) batches the changes
        /// without forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            button1 = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // button1
            // 
            button1.Location = new System.Drawing.Point(106, 36);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(95, 27);
            button1.TabIndex = 0;
            button1.Text = "button1";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new System.EventHandler(button1_Click);
            // 
            // Form1
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(334, 231);
            Controls.Add(button1);
            Name = "Form1";
            Text = "연간시수책정표-전학년합침";
            ResumeLayout(false);
        }
    }
}
