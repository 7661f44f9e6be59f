/*
 * Builds performance-assessment documents from Jet database rows and template files. There are
 * per-item checklists filled by placeholder replacement, question sheets copied from stored files
 * or generated from a template, and semester plans handed to hml_maker. In the checklist and
 * question-sheet methods, each key in ss is paired by index with subj and selects rows from a
 * table named after that subject. One file is written under hwp\ per key, named by
 * suh_savefilename with a counter appended when the name repeats. The level labels cached in
 * suh_pungga_dangae decide both the selected columns and the checklist template.
 * copy_file_ttofolder copies generated files to a chosen folder, can merge them, then deletes
 * them.
 */
using dravalio.schoolmaster.print_goyukgajung;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using dravalio.schoolmaster.tukbulsil;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.sj_jaegusung;
using dravalio.schoolmaster.smhamsu;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// For each index i, reads the rows of subject subj[i] that match key ss[i], fills a
        /// checklist template and writes one file. It returns the written paths in order. subj must
        /// have at least as many entries as ss, and Conn_suh must already be open; the caller keeps
        /// ownership and closes it. When show_hwp is true, only the last written file is opened.
        /// </summary>
        public List<string> h_make_checklist_suh(List<string> subj, List<string> ss, bool show_hwp, OleDbConnection Conn_suh)
        {
            Cursor.Current = Cursors.WaitCursor;
            // list records every base name produced so far, so repeats can be numbered; list2
            // collects the final paths that are returned.
            List<string> list = new List<string>();
            List<string> list2 = new List<string>();
            // The level labels are loaded on the first call only and kept in the field for later
            // calls. When getIni yields "error", the default applies: "상レ중レ하" splits on 'レ' into
            // three labels, so columns d31..d33 and template ce3 are used.
            if (suh_pungga_dangae == null)
            {
                string text = "상レ중レ하";
                string ini = inicls.IniControl.getIni(".\\suh.ini", "suhang", "pgijun");
                if (ini != "error")
                {
                    text = ini;
                }
                suh_pungga_dangae = text.Split('レ');
            }
            bool flag = false;
            string ini2 = inicls.IniControl.getIni(".\\suh.ini", "suhang", "checklistname");
            string ini3 = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
            // Real student numbers and names are used only when neither the checklistname setting
            // nor the login year is "0".
            if (ini2 != "0" && ini3 != "0")
            {
                flag = true;
                get_suh_studend_list();
            }
            // These four strings close the current paragraph and open a new one. They replace each
            // CRLF inside a value, so multi-line text becomes separate paragraphs; which one is
            // used depends on the template kind and the placeholder.
            string text2 = "</CHAR></TEXT></P><P ParaShape=\"6\" Style=\"0\"><TEXT CharShape=\"7\"><CHAR>";
            string text3 = "</CHAR></TEXT></P><P ParaShape=\"10\" Style=\"0\"><TEXT CharShape=\"10\"><CHAR>";
            string text4 = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"6\"><CHAR>";
            string text5 = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"6\"><CHAR>";
            string text6 = "";
            int i = 0;
            int count = ss.Count;
            while (i < count)
            {
                List<string> list3 = new List<string>();
                List<string> list4 = new List<string>();
                if (flag)
                {
                    // Student pairs are added before the blanking pairs for slots 1..30.
                    // StringBuilder.Replace substitutes every occurrence in list order, so slots
                    // already filled by a student no longer exist when the blanking pair comes.
                    // Example: with 25 students, slots 1..25 get numbers and names, and slots
                    // 26..30 are emptied.
                    for (int j = 0; j < suh_bno_list.Count; j++)
                    {
                        list3.Add("§" + conv_2num(j + 1));
                        list4.Add(suh_bno_list[j]);
                        list3.Add("§n" + conv_2num(j + 1));
                        list4.Add(suh_bname_list[j]);
                    }
                    for (int k = 1; k < 31; k++)
                    {
                        list3.Add("§" + conv_2num(k));
                        list4.Add("");
                        list3.Add("§n" + conv_2num(k));
                        list4.Add("");
                    }
                }
                else
                {
                    // Without a student list, each number slot shows its own number (1..30) and
                    // every name slot is emptied.
                    for (int j = 1; j < 31; j++)
                    {
                        list3.Add("§" + conv_2num(j));
                        list4.Add(j.ToString());
                        list3.Add("§n" + conv_2num(j));
                        list4.Add("");
                    }
                }
                string str = " Where sp1 = ?";
                object whereValue = ss[i];
                // A key of 1 to 9 characters is treated as a row number (prim). It is sent as an
                // int when it parses, and as text when it does not. A longer or empty key matches
                // sp1, unless it starts with "m"; in that case the rest of the key
                // matches sp3.
                if (ss[i].Length < 10 && ss[i].Length > 0)
                {
                    str = " Where prim = ?";
                    int prim;
                    if (int.TryParse(ss[i], out prim))
                    {
                        whereValue = prim;
                    }
                }
                else if (ss[i].StartsWith("m", StringComparison.Ordinal))
                {
                    str = " Where sp3 = ?";
                    whereValue = ss[i].Substring(1);
                }
                // The table name is the subject in brackets (see suh_table). The column set
                // follows the level count: 4 selects d41..d44, 5 selects d51..d55, and any other
                // count keeps d31..d33. Columns 0..3 are sdan, anae, ex4 and ahak in that order,
                // which the reads below rely on.
                string commandText = "Select sdan, anae, ex4, ahak, d31, d32, d33 From " + suh_table(subj[i]) + str;
                if (suh_pungga_dangae.Length == 4)
                {
                    commandText = "Select sdan, anae, ex4, ahak, d41, d42, d43, d44 From " + suh_table(subj[i]) + str;
                }
                else if (suh_pungga_dangae.Length == 5)
                {
                    commandText = "Select sdan, anae, ex4, ahak, d51, d52, d53, d54, d55 From " + suh_table(subj[i]) + str;
                }
                string text7 = "";
                string text8 = "";
                string text9 = "";
                OleDbCommand oleDbCommand = new OleDbCommand(commandText, Conn_suh);
                oleDbCommand.Parameters.AddWithValue("@p1", whereValue);
                OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
                // Each matching row appends its own set of placeholder pairs. The first row's
                // values fill the template, and later rows' pairs find nothing left to replace.
                // text7, text8 and text9, however, end up holding the last row's values. When no
                // row matches, they stay empty and only the number and name slots are replaced.
                while (oleDbDataReader.Read())
                {
                    text8 = oleDbDataReader[0].ToString(); // sdan
                    text7 = oleDbDataReader[2].ToString(); // ex4
                    text9 = oleDbDataReader[3].ToString(); // ahak
                    string item = oleDbDataReader[1].ToString(); // anae
                    list3.Add("§평가요소");
                    list4.Add(item);
                    list3.Add("§단원");
                    list4.Add(text8);
                    list3.Add("§과목");
                    list4.Add(subj[i]);
                    int num = 1;
                    // Column l + 4 holds the criterion for level l + 1. Example with four labels:
                    // §단계1..§단계4 receive the labels and §평가기준1..§평가기준4 receive d41..d44.
                    for (int l = 0; l < suh_pungga_dangae.Length; l++)
                    {
                        list3.Add("§단계" + num.ToString());
                        list4.Add(suh_pungga_dangae[l]);
                        list3.Add("§평가기준" + num.ToString());
                        list4.Add(oleDbDataReader[l + 4].ToString());
                        num++;
                    }
                }
                oleDbDataReader.Close();
                // The template name defaults to "ce" plus the level count, e.g. ce3. A non-empty
                // ex4 switches it to "cee" plus the number of ム-separated items. Example: "a ム b ム
                // c" selects cee3 and builds "① a\n② b\n③ c\n" for §평가항목.
                string str2 = "ce" + suh_pungga_dangae.Length.ToString();
                bool flag2 = false;
                if (text7 != "")
                {
                    string[] array = text7.Split('ム');
                    str2 = "cee" + array.Length.ToString();
                    flag2 = true;
                    string[] array2 = new string[]
                    {
                        "①",
                        "②",
                        "③",
                        "④",
                        "⑤",
                        "⑥",
                        "⑦",
                        "⑧"
                    };
                    string text10 = "";
                    // Only eight circled markers exist. From the ninth item on, array2[m] throws
                    // and the empty catch drops that item from the text, but it still counts
                    // toward the "cee" template number.
                    for (int m = 0; m < array.Length; m++)
                    {
                        try
                        {
                            text10 = text10 + array2[m] + " " + array[m] + "\n";
                        }
                        catch
                        {
                        }
                    }
                    list3.Add("§평가항목");
                    list4.Add(text10);
                }
                if (list3.Count > 0)
                {
                    // The template comes from dbpath_hml + "suhdb\\" + name. Every placeholder
                    // occurrence is replaced in the order the pairs were added. Item-list
                    // templates use text2 breaks for all values. Otherwise §평가요소 uses text3, and
                    // other values use text5 for five levels or text4 for any other count.
                    StringBuilder stringBuilder = new StringBuilder(1000000);
                    string fromfile = get_fromfile(dbpath_hml + "suhdb\\" + str2);
                    stringBuilder.Append(fromfile);
                    for (int n = 0; n < list3.Count; n++)
                    {
                        if (flag2)
                        {
                            stringBuilder.Replace(list3[n], get_text(list4[n]).Replace("\r\n", text2));
                        }
                        else if (list3[n] == "§평가요소")
                        {
                            stringBuilder.Replace(list3[n], get_text(list4[n]).Replace("\r\n", text3));
                        }
                        else if (suh_pungga_dangae.Length == 5)
                        {
                            stringBuilder.Replace(list3[n], get_text(list4[n]).Replace("\r\n", text5));
                        }
                        else
                        {
                            stringBuilder.Replace(list3[n], get_text(list4[n]).Replace("\r\n", text4));
                        }
                    }
                    // The base name is built from the subject, the semester (ahak) and the unit
                    // (sdan) of the last row read. Repeats are numbered by counting earlier
                    // copies: the first gets no suffix, the second "2", the third "3", because the
                    // count is taken before the new copy is added and then incremented.
                    text6 = suh_savefilename(subj[i], text9, text8);
                    if (list.Contains(text6))
                    {
                        int num2 = 0;
                        foreach (string text11 in list)
                        {
                            if (text11 == text6)
                            {
                                num2++;
                            }
                        }
                        list.Add(text6);
                        num2++;
                        text6 += num2.ToString();
                    }
                    else
                    {
                        list.Add(text6);
                    }
                    text6 += "(체크리스트).hwp";
                    list2.Add(text6);
                    // A new StreamWriter on a path overwrites any existing file and writes UTF-8
                    // text.
                    StreamWriter streamWriter = new StreamWriter(text6);
                    streamWriter.Write(stringBuilder);
                    streamWriter.Close();
                }
                i++;
            }
            Cursor.Current = Cursors.Default;
            // text6 holds the path of the last file written, which the shell opens with its
            // associated program.
            if (show_hwp && text6 != "")
            {
                Process.Start(text6);
            }
            return list2;
        }

        /// <summary>
        /// Wraps a single subject and key into one-item lists for the list overload.
        /// </summary>
        public List<string> h_make_suh_mun_suh(string syear, string subj, string ss, bool show_hwp)
        {
            List<string> list = new List<string>();
            List<string> list2 = new List<string>();
            list.Add(subj);
            list2.Add(ss);
            return h_make_suh_mun_suh(syear, list, list2, show_hwp);
        }

        /// <summary>
        /// Picks the database file. It is suh_s.mdb unless ee_suh_pre is set. In that case it is
        /// suh plus syear, e.g. "3" gives suh3.mdb, or suh plus the first character of the first
        /// subject when syear is "0". The connection is opened only for the duration of the list
        /// overload.
        /// </summary>
        public List<string> h_make_suh_mun_suh(string syear, List<string> subj, List<string> ss, bool show_hwp)
        {
            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=suh_s.mdb";
            if (ee_suh_pre)
            {
                if (syear == "0")
                {
                    connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=suh" + subj[0][0].ToString() + ".mdb";
                }
                else
                {
                    connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=suh" + syear + ".mdb";
                }
            }
            OleDbConnection oleDbConnection = new OleDbConnection(connectionString);
            oleDbConnection.Open();
            List<string> result = h_make_suh_mun_suh(syear, subj, ss, show_hwp, oleDbConnection);
            oleDbConnection.Close();
            return result;
        }

        /// <summary>
        /// For each key, reads sp1, ahak, sdan and anae of the matching row and copies the stored
        /// sheet to an output name under hwp\. An empty sp1 means a sheet is generated from a
        /// template instead. Only paths that were actually copied are returned. A key whose source
        /// file is missing is left out, but its name still counts toward duplicate numbering.
        /// Conn_suh must be open and stays owned by the caller.
        /// </summary>
        public List<string> h_make_suh_mun_suh(string syear, List<string> subj, List<string> ss, bool show_hwp, OleDbConnection Conn_suh)
        {
            Cursor.Current = Cursors.WaitCursor;
            List<string> list = new List<string>();
            List<string> list2 = new List<string>();
            string text = "";
            int i = 0;
            int count = ss.Count;
            while (i < count)
            {
                string str = " Where sp1 = ?";
                object whereValue = ss[i];
                // Same key rules as the checklist method: 1 to 9 characters select by prim, an "m"
                // prefix selects by sp3 using the rest of the key, and anything else selects by
                // sp1.
                if (ss[i].Length < 10 && ss[i].Length > 0)
                {
                    str = " Where prim = ?";
                    int prim;
                    if (int.TryParse(ss[i], out prim))
                    {
                        whereValue = prim;
                    }
                }
                else if (ss[i].StartsWith("m", StringComparison.Ordinal))
                {
                    str = " Where sp3 = ?";
                    whereValue = ss[i].Substring(1);
                }
                string text2 = "";
                string text3 = "";
                string text4 = "";
                string text5 = "";
                OleDbCommand oleDbCommand = new OleDbCommand("Select sp1, sp3, ahak, sdan, anae From " + suh_table(subj[i]) + str, Conn_suh);
                oleDbCommand.Parameters.AddWithValue("@p1", whereValue);
                OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
                // With several matching rows, the last row's values are kept.
                while (oleDbDataReader.Read())
                {
                    text3 = oleDbDataReader[2].ToString(); // ahak
                    text4 = oleDbDataReader[3].ToString(); // sdan
                    text5 = oleDbDataReader[4].ToString(); // anae
                    text2 = oleDbDataReader[0].ToString(); // sp1
                }
                oleDbDataReader.Close();
                text = suh_savefilename(subj[i], text3, text4);
                if (list.Contains(text))
                {
                    int num = 0;
                    foreach (string text6 in list)
                    {
                        if (text6 == text)
                        {
                            num++;
                        }
                    }
                    list.Add(text);
                    num++;
                    text += num.ToString();
                }
                else
                {
                    list.Add(text);
                }
                text += "(수행평가문항지).hwp";
                // Stored sheets are looked up in suhdb2\<syear>\<sp1>, or under the subject's
                // first character when syear is "0". When no row matched, sp1 is empty and a blank
                // sheet is generated, with an empty unit and description.
                string text7 = "suhdb2\\" + syear + "\\" + text2;
                if (syear == "0")
                {
                    text7 = "suhdb2\\" + subj[i][0].ToString() + "\\" + text2;
                }
                if (text2 == "")
                {
                    text7 = make_binmunjaegi(subj[i], text4, text5, syear);
                }
                if (File.Exists(text7))
                {
                    // Overwrites an existing output file of the same name.
                    File.Copy(text7, text, true);
                    list2.Add(text);
                }
                i++;
            }
            Cursor.Current = Cursors.Default;
            // text is the last name computed, which may not have been copied, hence the
            // File.Exists check before opening it.
            if (show_hwp && text != "" && File.Exists(text))
            {
                Process.Start(text);
            }
            return list2;
        }

        /// <summary>
        /// Stripping ']' keeps the name inside a single pair of brackets; e.g. "a]b" becomes
        /// "[ab]".
        /// </summary>
        private static string suh_table(string subj)
        {
            return "[" + subj.Replace("]", "") + "]";
        }

        /// <summary>
        /// Fills the suhdb\mun template's レ과, レ제목, レ부제 and レ학년 placeholders, writes the result to
        /// hwp\ and returns that relative path, which has no extension. The name joins munserial
        /// with the day, hour, minute, second and millisecond, unpadded. Example: serial 4 at
        /// 09:05:03.120 on day 7 gives hwp\suhmun_4_7_9_5_3_120. munserial is incremented after
        /// each call, so two calls within the same millisecond still produce different names.
        /// </summary>
        private string make_binmunjaegi(string subj, string dan, string anae, string syear)
        {
            DateTime now = DateTime.Now;
            string text = string.Concat(new string[]
            {
                "_",
                now.Day.ToString(),
                "_",
                now.Hour.ToString(),
                "_",
                now.Minute.ToString(),
                "_",
                now.Second.ToString(),
                "_",
                now.Millisecond.ToString()
            });
            StringBuilder stringBuilder = new StringBuilder(10000);
            string fromfile = get_fromfile("suhdb\\mun");
            stringBuilder.Append(fromfile);
            stringBuilder.Replace("レ과", get_text(subj));
            stringBuilder.Replace("レ제목", get_text(dan));
            stringBuilder.Replace("レ부제", get_text(anae));
            stringBuilder.Replace("レ학년", get_text(syear) + "학년");
            string str = "suhmun_" + munserial.ToString() + text;
            munserial++;
            string text2 = "hwp\\" + str;
            StreamWriter streamWriter = new StreamWriter(text2);
            streamWriter.Write(stringBuilder);
            streamWriter.Close();
            return text2;
        }

        /// <summary>
        /// Example with ayear "0": subject "국어", semester "1", unit "비유" gives "hwp\국어(1학기)▶비유"
        /// before fix_hwpfilename is applied.
        /// </summary>
        private string suh_savefilename(string subj, string hakgi, string dan)
        {
            string filename = "hwp\\" + add_subjidx(subj) + "(" + hakgi + "학기)▶" + dan;
            return fix_hwpfilename(filename);
        }

        /// <summary>
        /// Prefixes the subject with its position in the year's subject order so files sort by that
        /// order. ayear is read from usd.ini only while it is empty, and a value of "0" disables
        /// the prefix. The order list comes from orid.ini's subjlong entry for that year with "A"
        /// and "B" appended. It is built once and not rebuilt if ayear changes later. Example:
        /// "국어,수학" makes "수학" index 1; an unlisted subject gets 20.
        /// </summary>
        private string add_subjidx(string subj)
        {
            if (ayear == "")
            {
                ayear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
            }
            if (ayear == "0")
            {
                return subj;
            }
            if (subjidx_list.Count == 0)
            {
                string text = inicls.IniControl.getIni(".\\orid.ini", "subjlong", ayear) + ",A,B";
                char[] separator = new char[]
                {
                    ','
                };
                string[] array = text.Split(separator);
                int i = 0;
                int num = array.Length - 1;
                while (i <= num)
                {
                    subjidx_list.Add(array[i]);
                    i++;
                }
            }
            int num2 = subjidx_list.IndexOf(subj);
            if (num2 == -1)
            {
                num2 = 20;
            }
            return conv_2num(num2) + "_" + subj;
        }

        /// <summary>
        /// Asks for a target folder, showing mal1 as the prompt. On OK, each non-empty path is
        /// copied there under its own file name, and a dialog then offers merging or opening the
        /// folder. Every non-empty path in savefname is deleted afterwards, whether the dialog was
        /// confirmed or cancelled, so callers must not use those files after this call. An empty
        /// list returns at once.
        /// </summary>
        private void copy_file_ttofolder(List<string> savefname, string mal1, string mal2, string title)
        {
            if (savefname.Count == 0)
            {
                return;
            }
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.Description = mal1;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                string selectedPath = folderBrowserDialog.SelectedPath;
                if (selectedPath != "")
                {
                    int i = 0;
                    int num = savefname.Count - 1;
                    while (i <= num)
                    {
                        if (savefname[i] != "")
                        {
                            File.Copy(savefname[i], selectedPath + "\\" + Path.GetFileName(savefname[i]), true);
                        }
                        i++;
                    }
                }
                string pop_text = mal2;
                string merge_hwp_exe = "";
                // The first of these executables that exists relative to the current directory is
                // used for merging.
                string[] array = new string[]
                {
                    "merge_hwp2018.exe",
                    "merge_hwp2007.exe",
                    "merge_hwp.exe"
                };
                string[] array2 = array;
                int j = 0;
                while (j < array2.Length)
                {
                    string text = array2[j];
                    if (File.Exists(text))
                    {
                        merge_hwp_exe = text;
                        break;
                    }
                    j++;
                }
                // With no merge program, mal2 is shown; a No result opens the selected folder and
                // any other result does nothing further.
                if (merge_hwp_exe == "")
                {
                    kjuclass.Form1 form = new kjuclass.Form1(2, true, pop_text, "확 인", "폴더열기", "취소", kjuclass.Form1.poptext_aligion.Center)
                    {
                        kju_margin_x = 20,
                        kju_image_view = true,
                        kju_image_size = new Size(40, 40),
                        kju_image = kjuclass.Form1.image_selection.신호,
                        kju_Parent_location = (parentsize ? pplocation : Location),
                        kju_Parent_size = (parentsize ? ppsize : Size),
                        kju_X_move = -10
                    };
                    DialogResult dialogResult = form.ShowDialog();
                    if (dialogResult != DialogResult.Yes)
                    {
                        if (dialogResult == DialogResult.No)
                        {
                            Process.Start(selectedPath);
                        }
                    }
                    form.Dispose();
                }
                else
                {
                    string pop_text2 = "생성된 파일을 한개로 합칠까요?";
                    kjuclass.Form1 form = new kjuclass.Form1(2, true, pop_text2, "합치기", "아니오", "폴더열기", kjuclass.Form1.poptext_aligion.Center)
                    {
                        kju_margin_x = 20,
                        kju_image_view = true,
                        kju_image_size = new Size(40, 40),
                        kju_image = kjuclass.Form1.image_selection.신호,
                        kju_Parent_location = (parentsize ? pplocation : Location),
                        kju_Parent_size = (parentsize ? ppsize : Size),
                        kju_X_move = -10
                    };
                    DialogResult dialogResult = form.ShowDialog();
                    // A Yes result rebuilds hwp2 empty, sorts the paths with
                    // StringAsNumericComparer, copies them as title_100.hwp, title_101.hwp and so
                    // on, then starts the merge program without arguments. The copies are needed
                    // because the originals are deleted right after, while the started process
                    // keeps running. A No result opens the selected folder instead.
                    if (dialogResult == DialogResult.Yes)
                    {
                        if (Directory.Exists("hwp2"))
                        {
                            Directory.Delete("hwp2", true);
                        }
                        Directory.CreateDirectory("hwp2");
                        string[] array3 = savefname.ToArray();
                        Array.Sort(array3, new StringAsNumericComparer());
                        int num2 = 100;
                        int k = 0;
                        int num3 = array3.Length - 1;
                        while (k <= num3)
                        {
                            if (array3[k] != "")
                            {
                                File.Copy(array3[k], "hwp2\\" + title + "_" + num2.ToString() + ".hwp", true);
                                num2++;
                            }
                            k++;
                        }
                        Process.Start(merge_hwp_exe);
                    }
                    else if (dialogResult == DialogResult.No)
                    {
                        Process.Start(selectedPath);
                    }
                    form.Dispose();
                }
                int l = 0;
                int num4 = savefname.Count - 1;
                while (l <= num4)
                {
                    if (savefname[l] != "")
                    {
                        File.Delete(savefname[l]);
                    }
                    l++;
                }
            }
            else
            {
                int num5 = savefname.Count - 1;
                for (int m = 0; m <= num5; m++)
                {
                    if (savefname[m] != "")
                    {
                        File.Delete(savefname[m]);
                    }
                }
            }
            folderBrowserDialog.Dispose();
        }

        /// <summary>
        /// When ee_suh_pre is set and the name is longer than two characters, all uppercase ASCII
        /// letters are removed before the abbreviation lookup. Example: "바생A" becomes "바생" and then
        /// "바른 생활". A two-character name such as "바A" is left unchanged.
        /// </summary>
        private string fix_suh_subjname(string ss)
        {
            string text = ss;
            if (ee_suh_pre && text.Length > 2)
            {
                text = text.Replace("A", "");
                text = text.Replace("B", "");
                text = text.Replace("C", "");
                text = text.Replace("D", "");
                text = text.Replace("E", "");
                text = text.Replace("F", "");
                text = text.Replace("G", "");
                text = text.Replace("H", "");
                text = text.Replace("I", "");
                text = text.Replace("J", "");
                text = text.Replace("K", "");
                text = text.Replace("L", "");
                text = text.Replace("M", "");
                text = text.Replace("N", "");
                text = text.Replace("O", "");
                text = text.Replace("P", "");
                text = text.Replace("Q", "");
                text = text.Replace("R", "");
                text = text.Replace("S", "");
                text = text.Replace("T", "");
                text = text.Replace("U", "");
                text = text.Replace("V", "");
                text = text.Replace("W", "");
                text = text.Replace("X", "");
                text = text.Replace("Y", "");
                text = text.Replace("Z", "");
            }
            if (text == "바생")
            {
                return "바른 생활";
            }
            if (text == "슬생")
            {
                return "슬기로운 생활";
            }
            if (text == "즐생")
            {
                return "즐거운 생활";
            }
            if (text == "창체")
            {
                return "창의적 체험활동";
            }
            return text;
        }

        /// <summary>
        /// Loads the student numbers and names at most once per form, guarded by
        /// set_bno_bname_list. The check through Form_smhamsu must return "2". Otherwise the method
        /// returns without setting the flag, so the check runs again on the next call. It reads ban
        /// rows whose binout is not '1', ordered by bno, and skips rows with an empty name.
        /// suh_bno_list and suh_bname_list stay index-aligned.
        /// </summary>
        private void get_suh_studend_list()
        {
            if (!set_bno_bname_list)
            {
                Form_smhamsu form_smhamsu = new Form_smhamsu(1, pplocation, ppsize);
                string text = form_smhamsu.gaedb_amho_search();
                form_smhamsu.Dispose();
                if (text != "2")
                {
                    return;
                }
                set_bno_bname_list = true;
            }
            else
            {
                return;
            }
            suh_bno_list = new List<string>();
            suh_bname_list = new List<string>();
            OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bname.mdb");
            oleDbConnection.Open();
            OleDbCommand oleDbCommand = new OleDbCommand("Select bno, bname From ban where binout <> '1' order by bno", oleDbConnection);
            OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
            while (oleDbDataReader.Read())
            {
                string text2 = oleDbDataReader[1].ToString();// bname
                if (text2 != "")
                {
                    suh_bno_list.Add(oleDbDataReader[0].ToString()); // bno
                    suh_bname_list.Add(text2);
                }
            }
            oleDbDataReader.Close();
            oleDbConnection.Close();
            set_bno_bname_list = true;
        }

        /// <summary>
        /// Builds a plan from suh_plan2 rows using template suhdb\g1 plus the level count, where
        /// the count comes from splitting get_suhdan on '-'. Each row is split on 'も': fields 0..5
        /// are kept, then 12..14 for three levels, 15..18 for four, or 19..23 for five. Example:
        /// "상-중-하" gives template g13 and fields 0..5 plus 12..14. Any other count keeps only the
        /// first six fields.
        /// </summary>
        public void p_suh_plan1(string syear, string hakgi, List<string>subj)
        {
            string filename = "suhdb\\g1";
            List<string> list = new List<string>();
            List<string> list2 = new List<string>();
            List<string> list3 = new List<string>();
            Cursor.Current = Cursors.WaitCursor;
            g_siilsu_get.Form1 form = new g_siilsu_get.Form1(1);
            string suhdan = get_suhdan();
            string[] array = suhdan.Split('-');
            int num = array.Length;
            string title = "수행평가 계획 - " + hakgi + "학기";
            filename += num.ToString();
            // A null subject list is replaced with every subject for syear; array2 below is read
            // by the same index as subj.
            if (subj == null) { 
                subj = get_allsubjlist_2string(syear); 
            }
            int[] array2;
            foreach (string t in form.suh_plan2(hakgi, subj, out array2, false))
            {
                string text2 = "";
                string[] array3 = t.Split('も');
                for (int i = 0; i < 6; i++)
                {
                    text2 = text2 + array3[i] + "も";
                }
                switch (num)
                {
                    case 3:
                        text2 = text2 + array3[12] + "も" + array3[13] + "も" + array3[14];
                        break;
                    case 4:
                        text2 = text2 + array3[15] + "も" + array3[16] + "も" + array3[17] + "も" + array3[18];
                        break;
                    case 5:
                        text2 = text2 + array3[19] + "も" + array3[20] + "も" + array3[21] + "も" + array3[22] + "も" + array3[23];
                        break;
                }
                list.Add(text2);
            }
            form.Dispose();
  
            // Placeholder and value lists are joined pairwise with 'ヲ' into list2 for the document
            // header. For syear "0" the grade slot shows "교과전담: " and the class value is used as
            // is. Otherwise the grade and class get their suffixes.
            List<string> list4 = new List<string>();
            List<string> list5 = new List<string>();
            list4.Add("20○○학년도");
            list5.Add(inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
            list4.Add("○학기");
            list5.Add(hakgi + "학기");
            if (syear == "0")
            {
                list4.Add("○학년");
                list5.Add("교과전담: ");
                list4.Add("○반");
                list5.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "aban"));
            }
            else
            {
                list4.Add("○학년");
                list5.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "ayear") + "학년");
                list4.Add("○반");
                list5.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "aban") + "반");
            }
            list4.Add("○-○-○");
            list5.Add(suhdan);
            // Adds a placeholder for each level label. With only two labels, "○c" is added but
            // array[2] throws, so list4 ends up longer than list5. The pairing loop runs over
            // list5.Count, so the unmatched placeholder is ignored.
            try
            {
                list4.Add("○a");
                list5.Add(array[0]);
                list4.Add("○b");
                list5.Add(array[1]);
                list4.Add("○c");
                list5.Add(array[2]);
                if (num >= 4)
                {
                    list4.Add("○d");
                    list5.Add(array[3]);
                }
                if (num >= 5)
                {
                    list4.Add("○e");
                    list5.Add(array[4]);
                }
            }
            catch
            {
            }
            for (int j = 0; j < list5.Count; j++)
            {
                list2.Add(list4[j] + "ヲ" + list5[j]);
            }
            // Lists only subjects with a positive item count, then trims trailing whitespace and
            // the last comma. Example: "▣ 1학기 문항수: 국어(3), 수학(2)".
            string text3 = "▣ " + hakgi + "학기 문항수: ";
            int k = 0;
            int count = subj.Count;
            while (k < count)
            {
                if (array2[k] > 0)
                {
                    text3 = text3 + subj[k] + "(" + array2[k].ToString() + "), ";
                }
                k++;
            }
            text3 = text3.TrimEnd(new char[0]).TrimEnd(new char[]
            {
                ','
            });
            list3.Add("▣ 합계ヲ" + text3);
            List<int> list6 = new List<int>();
            list6.Add(0);
            List<int> list7 = new List<int>();
            list7.Add(1);
            Cursor.Current = Cursors.Default;
            // The literal arguments go to hml_maker unchanged. This plan differs from p_suh_plan2
            // only in the template, the row source, 4 instead of 3 and "8_3" instead of "9_3".
            hml_maker(filename, list, null, null, null, list2, list3, title, list6, true, false, true, "000", 10, "11111111", 4, list7, "t4", null, null, null, true, null, 0, 0, null, false, 1, "", "a", "a", "a", "", "8_3", null, null);
        }

        /// <summary>
        /// Same header and summary as p_suh_plan1. It always uses template suhdb\g2 and passes each
        /// suh_plan row through unchanged, without picking fields.
        /// </summary>
        public void p_suh_plan2(string syear, string hakgi, List<string> subj)
        {
            string filename = "suhdb\\g2";
            List<string> list = new List<string>();
            List<string> list2 = new List<string>();
            List<string> list3 = new List<string>();
            Cursor.Current = Cursors.WaitCursor;
            g_siilsu_get.Form1 form = new g_siilsu_get.Form1(1);
            string suhdan = get_suhdan();
            string[] array = suhdan.Split('-');
            int num = array.Length;
            string title = "수행평가 계획 - " + hakgi + "학기";
            if (subj == null) { 
                subj = get_allsubjlist_2string(syear); 
            }
            int[] array2;
            foreach (string value in form.suh_plan(hakgi, subj, out array2, true))
            {
                list.Add(value);
            }
            form.Dispose();

            List<string> list4 = new List<string>();
            List<string> list5 = new List<string>();
            list4.Add("20○○학년도");
            list5.Add(inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
            list4.Add("○학기");
            list5.Add(hakgi + "학기");
            if (syear == "0")
            {
                list4.Add("○학년");
                list5.Add("교과전담: ");
                list4.Add("○반");
                list5.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "aban"));
            }
            else
            {
                list4.Add("○학년");
                list5.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "ayear") + "학년");
                list4.Add("○반");
                list5.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "aban") + "반");
            }
            list4.Add("○-○-○");
            list5.Add(suhdan);
            try
            {
                list4.Add("○a");
                list5.Add(array[0]);
                list4.Add("○b");
                list5.Add(array[1]);
                list4.Add("○c");
                list5.Add(array[2]);
                if (num >= 4)
                {
                    list4.Add("○d");
                    list5.Add(array[3]);
                }
                if (num >= 5)
                {
                    list4.Add("○e");
                    list5.Add(array[4]);
                }
            }
            catch
            {
            }
            for (int i = 0; i < list5.Count; i++)
            {
                list2.Add(list4[i] + "ヲ" + list5[i]);
            }
            string text = "▣ " + hakgi + "학기 문항수: ";
            int j = 0;
            int count = subj.Count;
            while (j < count)
            {
                if (array2[j] > 0)
                {
                    text = text + subj[j] + "(" + array2[j].ToString() + "), ";
                }
                j++;
            }
            text = text.TrimEnd(new char[0]).TrimEnd(new char[]
            {
                ','
            });
            list3.Add("▣ 합계ヲ" + text);
            List<int> list6 = new List<int>();
            list6.Add(0);
            List<int> list7 = new List<int>();
            list7.Add(1);
            Cursor.Current = Cursors.Default;
            hml_maker(filename, list, null, null, null, list2, list3, title, list6, true, false, true, "000", 10, "11111111", 3, list7, "t4", null, null, null, true, null, 0, 0, null, false, 1, "", "a", "a", "a", "", "9_3", null, null);
        }

        /// <summary>
        /// Same header and summary as the other plans, with template suhdb\g3. Only the first six
        /// 'も'-separated fields of each suh_plan row are kept, and list6 passes both 0 and 1.
        /// </summary>
        public void p_suh_plan3(string syear, string hakgi, List<string> subj)
        {
            string filename = "suhdb\\g3";
            List<string> list = new List<string>();
            List<string> list2 = new List<string>();
            List<string> list3 = new List<string>();
            Cursor.Current = Cursors.WaitCursor;
            g_siilsu_get.Form1 form = new g_siilsu_get.Form1(1);
            string suhdan = get_suhdan();
            string[] array = suhdan.Split('-');
            int num = array.Length;
            string title = "수행평가 계획 - " + hakgi + "학기";
            if (subj == null) { 
                subj = get_allsubjlist_2string(syear); 
            }
            int[] array2;
            foreach (string text in form.suh_plan(hakgi, subj, out array2, true))
            {
                string[] array3 = text.Split('も');
                list.Add(array3[0] + "も" + array3[1] + "も" + array3[2] + "も" + array3[3] + "も" + array3[4] + "も" + array3[5]);
            }
            form.Dispose();
            List<string> list4 = new List<string>();
            List<string> list5 = new List<string>();
            list4.Add("20○○학년도");
            list5.Add(inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
            list4.Add("○학기");
            list5.Add(hakgi + "학기");
            if (syear == "0")
            {
                list4.Add("○학년");
                list5.Add("교과전담: ");
                list4.Add("○반");
                list5.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "aban"));
            }
            else
            {
                list4.Add("○학년");
                list5.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "ayear") + "학년");
                list4.Add("○반");
                list5.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "aban") + "반");
            }
            list4.Add("○-○-○");
            list5.Add(suhdan);
            try
            {
                list4.Add("○a");
                list5.Add(array[0]);
                list4.Add("○b");
                list5.Add(array[1]);
                list4.Add("○c");
                list5.Add(array[2]);
                if (num >= 4)
                {
                    list4.Add("○d");
                    list5.Add(array[3]);
                }
                if (num >= 5)
                {
                    list4.Add("○e");
                    list5.Add(array[4]);
                }
            }
            catch
            {
            }
            for (int j = 0; j < list5.Count; j++)
            {
                list2.Add(list4[j] + "ヲ" + list5[j]);
            }
            string text2 = "▣ " + hakgi + "학기 문항수: ";
            int k = 0;
            int count = subj.Count;
            while (k < count)
            {
                if (array2[k] > 0)
                {
                    text2 = text2 + subj[k] + "(" + array2[k].ToString() + "), ";
                }
                k++;
            }
            text2 = text2.TrimEnd(new char[0]).TrimEnd(new char[]
            {
                ','
            });
            list3.Add("▣ 합계ヲ" + text2);
            List<int> list6 = new List<int>();
            list6.Add(0);
            list6.Add(1);
            List<int> list7 = new List<int>();
            list7.Add(1);
            Cursor.Current = Cursors.Default;
            hml_maker(filename, list, null, null, null, list2, list3, title, list6, true, false, true, "000", 10, "11111111", 3, list7, "t4", null, null, null, true, null, 0, 0, null, false, 1, "", "a", "a", "a", "", "8_3", null, null);
        }
        
    }
}
