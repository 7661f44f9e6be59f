/*
 * Acts as a helper form that other parts of the program create through an argument-taking
 * constructor to call its public methods: downloading content packages and last-year cloud files,
 * a light string encoding plus Rijndael (AES) encryption of strings and files, and consistency
 * repairs on the local Jet (Access) databases. Most download methods follow one path: check
 * connectivity, compare flag or version values in local INI files with what the server advertises,
 * pass the missing names to the web helper's down_file_fromweb_update, and on success record the
 * new state in the INI files so the next call skips them. The repair side is driven by repair_db,
 * which restores damaged INI files from a bundled archive and then runs a chain of database
 * routines that each return how many rows they changed. Popups are placed either from the parent
 * geometry stored by the three-argument constructor or from this form's own bounds, depending on
 * setsize.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using Microsoft.Win32;
using System.Security.Cryptography;

namespace dravalio.schoolmaster.smhamsu
{
    public partial class Form_smhamsu : Form
    {
        /// <summary>
        /// Parent window position handed in by the three-argument constructor; show_popup_message2
        /// and download_ssm pass it to the popup dialogs so they open over the caller rather than
        /// over this hidden form.
        /// </summary>
        private Point pr_point;
        /// <summary>
        /// Parent window size, paired with pr_point for popup placement.
        /// </summary>
        private Size pr_size;
        /// <summary>
        /// True only after the three-argument constructor; show_popup_message and
        /// show_popup_message2 both branch on it, so it decides whether popups use pr_point and
        /// pr_size or this form's own Location and Size.
        /// </summary>
        private bool setsize = false;
        /// <summary>
        /// User folder name cached by copy_db_to_user and copy_db_form_user; it stays empty until
        /// first needed and is then read once from usd.ini.
        /// </summary>
        private string userdir = "";

        public Form_smhamsu()
        {
            // Only this constructor builds the designer controls; the other two leave button1 and
            // button2 null, so those instances must not touch them.
            InitializeComponent();
        }

        /// <summary>
        /// Helper-only construction: the argument is ignored and InitializeComponent is not run, so
        /// the form has no controls, and popups use this form's own bounds because setsize stays
        /// false.
        /// </summary>
        public Form_smhamsu(int anyok)
        {
            
        }

        /// <summary>
        /// Stores the caller's geometry for popup placement and sets setsize; like the one-argument
        /// form it skips InitializeComponent, and the int argument is ignored.
        /// </summary>
        public Form_smhamsu(int anyok, Point p_location, Size p_size)
        {
            pr_point = p_location;
            pr_size = p_size;
            setsize = true;
        }

        /// <summary>
        /// Queues every grade/part file the server lists as available but that suhdown.ini has not
        /// yet marked as fetched, plus any extra comma-listed files not yet recorded, downloads
        /// them in one batch from the suhang/ folder and then records them. Returns true when there
        /// is nothing to fetch or the batch succeeded, and false when offline, when the download
        /// fails, or when an exception escapes to the outer catch.
        /// </summary>
        public bool download_sushang_gi(bool isjundam, List<string> jundam_year)
        {
            if (!Class1.IsConnectedToInternet())
            {
                return false;
            }
            bool ret = false;

            try
            {
                // Names are built as grade plus part digit, e.g. grade "3" part 2 gives "32"; the
                // same string is the remote file name and the key in suhdown.ini's suh section.
                List<string> down_list = new List<string>();
                foreach (string yy in jundam_year)
                {
                    // sushYear is a per-grade flag string from suhupdate.ini in which character i
                    // set to '1' means part i+1 is available; the five sushTime values are the
                    // matching already-downloaded markers from suhdown.ini.
                    string sushYear = inicls.IniControl.getIni(".\\suhupdate.ini", "suh", yy);
                    string sushTime1 = inicls.IniControl.getIni(".\\suhdown.ini", "suh", yy + "1");
                    string sushTime2 = inicls.IniControl.getIni(".\\suhdown.ini", "suh", yy + "2");
                    string sushTime3 = inicls.IniControl.getIni(".\\suhdown.ini", "suh", yy + "3");
                    string sushTime4 = inicls.IniControl.getIni(".\\suhdown.ini", "suh", yy + "4");
                    string sushTime5 = inicls.IniControl.getIni(".\\suhdown.ini", "suh", yy + "5");

                    // Worked case: sushYear "110" with suhdown.ini holding 31=1 and nothing for 32
                    // queues only "32" for grade 3, and part 3 is off. Positions 0 and 1 are read
                    // directly, so a flag value shorter than two characters throws here and the
                    // outer catch makes the method return false.
                    if (sushYear[0].ToString() == "1" && sushTime1 != "1")
                    {
                        down_list.Add(yy + "1");
                    }

                    if (sushYear[1].ToString() == "1" && sushTime2 != "1")
                    {
                        down_list.Add(yy + "2");
                    }
                    // Parts 3 to 5 are optional: each is checked only when the flag string is long
                    // enough to hold its position.
                    if (sushYear.Length > 2)
                    {
                        if (sushYear[2].ToString() == "1" && sushTime3 != "1")
                        {
                            down_list.Add(yy + "3");
                        }
                    }

                    if (sushYear.Length > 3)
                    {
                        if (sushYear[3].ToString() == "1" && sushTime4 != "1")
                        {
                            down_list.Add(yy + "4");
                        }
                    }

                    if (sushYear.Length > 4)
                    {
                        if (sushYear[4].ToString() == "1" && sushTime5 != "1")
                        {
                            down_list.Add(yy + "5");
                        }
                    }
                }

                // One list per grade 1 to 6, indexed by grade minus one; each ends up holding the
                // extra file names known for that grade, merged from what was recorded before and
                // what the server now offers.
                List<string> down_list1 = new List<string>();
                List<string> down_list2 = new List<string>();
                List<string> down_list3 = new List<string>();
                List<string> down_list4 = new List<string>();
                List<string> down_list5 = new List<string>();
                List<string> down_list6 = new List<string>();
                List<string>[] down_listall = new List<string>[] { down_list1, down_list2, down_list3, down_list4, down_list5, down_list6 };

                foreach (string yy in jundam_year)
                {
                    try
                    {
                        // A grade that does not parse, or lies outside 1 to 6, throws here or at
                        // the array index and is skipped by the per-grade catch without affecting
                        // the other grades.
                        int yearIndex = int.Parse(yy) - 1;
                        // Values equal to "error" are skipped; otherwise suhdown.ini's suhadd
                        // entry is the comma list of extras already recorded for the grade, loaded
                        // first so they are not queued again.
                        string addedList = inicls.IniControl.getIni(".\\suhdown.ini", "suhadd", yy);
                        if (addedList != "error")
                        {
                            foreach (string fname in addedList.Split(new char[] { ',' }))
                            {
                                if (fname != "" && !down_listall[yearIndex].Contains(fname))
                                {
                                    down_listall[yearIndex].Add(fname);
                                }
                            }
                        }

                        // Extras offered in suhupdate.ini that are not yet in the grade's list are
                        // both queued for download and added to the list, so the list written back
                        // later includes them.
                        addedList = inicls.IniControl.getIni(".\\suhupdate.ini", "suhadd", yy);
                        if (addedList != "error")
                        {
                            foreach (string fname in addedList.Split(new char[] { ',' }))
                            {
                               if(!down_listall[yearIndex].Contains(fname))
                                {
                                    down_list.Add(fname);
                                    down_listall[yearIndex].Add(fname);
                                }
                            }
                        }

                    }
                    catch { }
                }

                // Nothing missing counts as success; no web helper is created and no INI file is
                // written.
                if (down_list.Count == 0)
                {
                    return true;
                }

                // The same list is given as both the remote names and the local names, so each
                // file keeps its name when saved into the working directory.
                dravalio.web_hamsu.Form1 web_hamsu_down = new dravalio.web_hamsu.Form1(1);
                if (web_hamsu_down.down_file_fromweb_update("suhang/", ".\\", down_list, down_list, true, "0"))
                {
                    ret = true;
                    // Markers are written only after the whole batch succeeded; names of one
                    // character or starting with 'a' get no suh marker, while the grade-plus-part
                    // names built above begin with a digit and are marked "1" so the next call
                    // skips them.
                    foreach (string downf in down_list)
                    {
                        if (downf.Length > 1)
                        {
                            if (downf[0].ToString() != "a")
                            {
                                inicls.IniControl.setIni(".\\suhdown.ini", "suh", downf, "1");
                            }
                        }
                    }

                    // Writes each non-empty grade list back to suhdown.ini's suhadd section under
                    // the grade number, sorted and comma-joined; for example index 2 holding "b2"
                    // and "a1" is stored under key "3" as "a1,b2". Grades with empty lists keep
                    // their old entry.
                    for (int a = 0; a < down_listall.Length; a++)
                    {
                        if (down_listall[a].Count > 0)
                        {
                            down_listall[a].Sort();
                            int b = a + 1;
                            string s = "";
                            foreach (string ann in down_listall[a])
                            {
                                if (ann != "")
                                {
                                    s = s + ann + ",";
                                }
                            }
                            s = s.TrimEnd(new char[] { ',' });
                            if (s != "")
                            {
                                inicls.IniControl.setIni(".\\suhdown.ini", "suhadd", b.ToString(), s);
                            }
                        }
                    }
                }
                else
                {
                    // On failure no marker is written, so the same files are queued again on the
                    // next call; the popup goes through show_popup_message2 and so follows
                    // setsize.
                    show_popup_message2("수행평가지를 다운받는데 실패했습니다. \r\n인터넷연결을 확인하고 『수행평가지다운』 버튼을 클릭해서 직접 다운 받아보세요.", kjuclass.Form1.image_selection.error);
                }
                web_hamsu_down.Dispose();
            }
            catch
            {

            }
            return ret;
        }



        /// <summary>
        /// Same procedure as download_sushang_gi, but every flag and marker comes from
        /// suhupdate2.ini and suhdown2.ini and the files come from the suhang2/ folder; the two
        /// sets of INI files are independent, so one series being current says nothing about the
        /// other.
        /// </summary>
        public bool download_sushang_gi2(bool isjundam, List<string> jundam_year)
        {
            if (!Class1.IsConnectedToInternet())
            {
                return false;
            }
            bool ret = false;

            try
            {
                List<string> down_list = new List<string>();
                foreach (string yy in jundam_year)
                {
                    // Flag string and per-part markers for the second series, read with the same
                    // layout as in download_sushang_gi.
                    string sushYear = inicls.IniControl.getIni(".\\suhupdate2.ini", "suh", yy);
                    string sushTime1 = inicls.IniControl.getIni(".\\suhdown2.ini", "suh", yy + "1");
                    string sushTime2 = inicls.IniControl.getIni(".\\suhdown2.ini", "suh", yy + "2");
                    string sushTime3 = inicls.IniControl.getIni(".\\suhdown2.ini", "suh", yy + "3");
                    string sushTime4 = inicls.IniControl.getIni(".\\suhdown2.ini", "suh", yy + "4");
                    string sushTime5 = inicls.IniControl.getIni(".\\suhdown2.ini", "suh", yy + "5");

                    // The first two positions are read directly; a shorter flag value throws and
                    // ends the method with false through the outer catch.
                    if (sushYear[0].ToString() == "1" && sushTime1 != "1")
                    {
                        down_list.Add(yy + "1");
                    }

                    if (sushYear[1].ToString() == "1" && sushTime2 != "1")
                    {
                        down_list.Add(yy + "2");
                    }
                    if (sushYear.Length > 2)
                    {
                        if (sushYear[2].ToString() == "1" && sushTime3 != "1")
                        {
                            down_list.Add(yy + "3");
                        }
                    }

                    if (sushYear.Length > 3)
                    {
                        if (sushYear[3].ToString() == "1" && sushTime4 != "1")
                        {
                            down_list.Add(yy + "4");
                        }
                    }

                    if (sushYear.Length > 4)
                    {
                        if (sushYear[4].ToString() == "1" && sushTime5 != "1")
                        {
                            down_list.Add(yy + "5");
                        }
                    }
                }

                List<string> down_list1 = new List<string>();
                List<string> down_list2 = new List<string>();
                List<string> down_list3 = new List<string>();
                List<string> down_list4 = new List<string>();
                List<string> down_list5 = new List<string>();
                List<string> down_list6 = new List<string>();
                List<string>[] down_listall = new List<string>[] { down_list1, down_list2, down_list3, down_list4, down_list5, down_list6 };

                foreach (string yy in jundam_year)
                {
                    try
                    {
                        // Grades outside 1 to 6 or non-numeric grades are skipped by the per-grade
                        // catch.
                        int yearIndex = int.Parse(yy) - 1;
                        string addedList = inicls.IniControl.getIni(".\\suhdown2.ini", "suhadd", yy);
                        if (addedList != "error")
                        {
                            foreach (string fname in addedList.Split(new char[] { ',' }))
                            {
                                if (fname != "" && !down_listall[yearIndex].Contains(fname))
                                {
                                    down_listall[yearIndex].Add(fname);
                                }
                            }
                        }

                        // Newly offered extras go both into the batch and into the grade list that
                        // is saved once the batch succeeds.
                        addedList = inicls.IniControl.getIni(".\\suhupdate2.ini", "suhadd", yy);
                        if (addedList != "error")
                        {
                            foreach (string fname in addedList.Split(new char[] { ',' }))
                            {
                                if (!down_listall[yearIndex].Contains(fname))
                                {
                                    down_list.Add(fname);
                                    down_listall[yearIndex].Add(fname);
                                }
                            }
                        }

                    }
                    catch { }
                }

                if (down_list.Count == 0)
                {
                    return true;
                }

                dravalio.web_hamsu.Form1 web_hamsu_down = new dravalio.web_hamsu.Form1(1);
                if (web_hamsu_down.down_file_fromweb_update("suhang2/", ".\\", down_list, down_list, true, "0"))
                {
                    ret = true;
                    // Markers go to suhdown2.ini; as in the first series, names beginning with 'a'
                    // or shorter than two characters are not marked.
                    foreach (string downf in down_list)
                    {
                        if (downf.Length > 1)
                        {
                            if (downf[0].ToString() != "a")
                            {
                                inicls.IniControl.setIni(".\\suhdown2.ini", "suh", downf, "1");
                            }
                        }
                    }

                    // Persists the sorted per-grade extra lists into suhdown2.ini so those files
                    // are not queued again.
                    for (int a = 0; a < down_listall.Length; a++)
                    {
                        if (down_listall[a].Count > 0)
                        {
                            down_listall[a].Sort();
                            int b = a + 1;
                            string s = "";
                            foreach (string ann in down_listall[a])
                            {
                                if (ann != "")
                                {
                                    s = s + ann + ",";
                                }
                            }
                            s = s.TrimEnd(new char[] { ',' });
                            if (s != "")
                            {
                                inicls.IniControl.setIni(".\\suhdown2.ini", "suhadd", b.ToString(), s);
                            }
                        }
                    }
                }
                else
                {
                    show_popup_message2("수행평가지를 다운받는데 실패했습니다. \r\n인터넷연결을 확인하고 『수행평가지다운』 버튼을 클릭해서 직접 다운 받아보세요.", kjuclass.Form1.image_selection.error);
                }
                web_hamsu_down.Dispose();
            }
            catch
            {

            }
            return ret;
        }

        /// <summary>
        /// Single-grade variant for the spbo series: only parts 1 and 2 exist, read from
        /// spboupdate.ini and spbodown.ini and downloaded from spbo/. Returns true when nothing is
        /// missing or the download succeeds.
        /// </summary>
        public bool download_spbo_gi(string ayear)
        {
            if (!Class1.IsConnectedToInternet())
            {
                return false;
            }
            bool ret = false;
            try
            {
                List<string> down_list = new List<string>();

                string yy = ayear;

                string sushYear = inicls.IniControl.getIni(".\\spboupdate.ini", "suh", yy);
                string sushTime1 = inicls.IniControl.getIni(".\\spbodown.ini", "suh", yy + "1");
                string sushTime2 = inicls.IniControl.getIni(".\\spbodown.ini", "suh", yy + "2");

                // Both flag positions are read directly, so the grade's flag value must have at
                // least two characters; otherwise the outer catch ends the method with false.
                if (sushYear[0].ToString() == "1" && sushTime1 != "1")
                {
                    down_list.Add(yy + "1");
                }

                if (sushYear[1].ToString() == "1" && sushTime2 != "1")
                {
                    down_list.Add(yy + "2");
                }


                if (down_list.Count == 0)
                {
                    return true;
                }

                dravalio.web_hamsu.Form1 web_hamsu_down = new dravalio.web_hamsu.Form1(1);
                if (web_hamsu_down.down_file_fromweb_update("spbo/", ".\\", down_list, down_list, true, "0"))
                {
                    ret = true;
                    // Every queued name here is a grade-plus-part name, so all are marked without
                    // the filtering used in the suhang methods.
                    foreach (string downf in down_list)
                    {

                        inicls.IniControl.setIni(".\\spbodown.ini", "suh", downf, "1");

                    }

                }
                else
                {
                    // No markers are written on failure, so the next call retries both parts.
                    show_popup_message2("특별보충학습자료를 다운받는데 실패했습니다. \r\n인터넷연결을 확인하고 『학습지내려받기』 버튼을 클릭해서 직접 다운 받아보세요.", kjuclass.Form1.image_selection.error);
                }
                web_hamsu_down.Dispose();
            }
            catch
            {

            }
            return ret;
        }

        /// <summary>
        /// Defaults downmust and ask to false.
        /// </summary>
        public bool download_sjall(string ahakgi)
        {
            return download_sjall(ahakgi, false, false);
        }
        /// <summary>
        /// Defaults ask to false, so load_web_gumjung_ini saves any change without asking.
        /// </summary>
        public bool download_sjall(string ahakgi, bool downmust)
        {
            return download_sjall(ahakgi, downmust, false);
        }

        /// <summary>
        /// Downloads sjall files 1 and/or 2 when the server's version for that file differs from
        /// the one stored in sj1.ini or sj2.ini, or always when downmust is set; ahakgi "1" or "2"
        /// limits the check to that file and "0" allows both. After the download step it may
        /// refresh the gumjung setting through load_web_gumjung_ini.
        /// </summary>
        public bool download_sjall(string ahakgi, bool downmust, bool ask)
        {
            if (!Class1.IsConnectedToInternet())
            {
                return false;
            }
            bool ret = false;
            try
            {
                List<string> down_list = new List<string>();
                bool hasDown1 = false;
                bool hasDown2 = false;

                dravalio.schoolmaster.web_hamsu_as.Form1 web_hamsu_as = new dravalio.schoolmaster.web_hamsu_as.Form1(1);
                // The version reply is one string of entries separated by 'レ', each holding a
                // version, then 'ヲ', then the file number; for example "v7ヲ1レv3ヲ2" yields sj1_new
                // "v7" and sj2_new "v3".
                string ver = web_hamsu_as.load_sjall_times();

                string sj1 = inicls.IniControl.getIni(".\\sj1.ini", "sj", "sj1");
                string sj2 = inicls.IniControl.getIni(".\\sj2.ini", "sj", "sj2");

                // A reply equal to the single marker character checked here, or longer than 100
                // characters, is treated as a failed lookup and nothing is downloaded.
                if (ver == "ロ" || ver.Length > 100)
                {
                    return false;
                }

                // Without any 'ヲ' the reply holds no version entries, so the method stops with
                // false.
                if (!ver.Contains("ヲ"))
                {
                    return false;
                }

                string[] down_sj = ver.Split(new char[] { 'レ' });

                string sj1_new = "";
                string sj2_new = "";

                foreach (string t in down_sj)
                {
                    // An entry is assigned to file 1 or 2 by whether it contains "ヲ1" or "ヲ2", the
                    // "ヲ1" test running first; a later matching entry overwrites an earlier one.
                    if (t.Contains("ヲ1"))
                    {
                        sj1_new = t.Split(new char[] { 'ヲ' })[0];
                        hasDown1 = true;
                    }

                    else if (t.Contains("ヲ2"))
                    {
                        sj2_new = t.Split(new char[] { 'ヲ' })[0];
                        hasDown2 = true;
                    }
                }

                // A file is queued only if the server listed it, its version differs or downmust
                // is set, and ahakgi selects it.
                if (hasDown1)
                {
                    if (downmust || sj1 != sj1_new)
                    {
                        if (ahakgi == "1" || ahakgi == "0")
                        {
                            down_list.Add("1");
                        }
                    }
                }

                if (hasDown2)
                {
                    if (downmust || sj2 != sj2_new)
                    {
                        if (ahakgi == "2" || ahakgi == "0")
                        {
                            down_list.Add("2");
                        }
                    }
                }

                // Nothing queued returns true before the download step, so load_web_gumjung_ini is
                // not reached in that case.
                if (down_list.Count == 0)
                {
                    return true;
                }

                dravalio.web_hamsu.Form1 web_hamsu_down = new dravalio.web_hamsu.Form1(1);
                if (web_hamsu_down.down_file_fromweb_update("sjall/", ".\\", down_list, down_list, true, "0"))
                {
                    ret = true;
                    // Stored versions are updated only for files in this batch and only when the
                    // batch succeeded, keeping sj1.ini and sj2.ini equal to what was actually
                    // fetched.
                    if (down_list.Contains("1"))
                    {
                        inicls.IniControl.setIni(".\\sj1.ini", "sj", "sj1", sj1_new);
                    }
                    if (down_list.Contains("2"))
                    {
                        inicls.IniControl.setIni(".\\sj2.ini", "sj", "sj2", sj2_new);
                    }
                }
                else
                {
                    ret = false;
                }
                web_hamsu_down.Dispose();

                // Runs after the download whether or not it succeeded, and is skipped when a file
                // named smmaster exists in the working directory or gset.ini's automake value is
                // "1".
                if (!File.Exists("smmaster") && inicls.IniControl.getIni(".\\gset.ini", "gset", "automake") != "1")
                {
                    load_web_gumjung_ini(ask);
                }
            }
            catch
            {
                // Any exception, including one from load_web_gumjung_ini, resets automake to "0",
                // and the method returns whatever ret held at that point.
                inicls.IniControl.setIni(".\\gset.ini", "gset", "automake", "0");
            }

            return ret;
        }

        /// <summary>
        /// Compares the gumjung subject string stored in smm.ini with the server's and stores the
        /// server's value, returning true only when a saved change differs for the user's year.
        /// Users whose ayear is "1" or "2" are never updated. When ask is true and the values
        /// differ, the change is saved only after the user confirms it in gumjungsubjinfom_Form1.
        /// </summary>
        public bool load_web_gumjung_ini(bool ask)
        {
            string ayear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
            if (ayear == "1" || ayear == "2")
            {
                return false;
            }

            bool retOk = false;

            dravalio.web_hamsu.Form1 web_hamsu = new dravalio.web_hamsu.Form1(1);
            string webnae = web_hamsu.gumjung_webnae.Trim();
            web_hamsu.Dispose();

            // The server value must consist of exactly four '_'-separated groups; anything else
            // leaves smm.ini untouched and returns false.
            if (webnae.Split(new char[] { '_' }).Length == 4)
            {
                try
                {
                    string beforeName = inicls.IniControl.getIni(".\\smm.ini", "gumjung", "subj");
                    string webhan = webnae;

                    // For ayear other than "0" only the group for that year is compared: ayear "3"
                    // selects group 0 and "6" selects group 3. A year that does not parse or lands
                    // outside the four groups throws and is swallowed, so nothing is saved.
                    if (ayear != "0")
                    {
                        int yearNum = int.Parse(ayear) - 3;
                        beforeName = beforeName.Split(new char[] { '_' })[yearNum];
                        webhan = webnae.Split(new char[] { '_' })[yearNum];
                    }

                    if (ask && beforeName != webhan)
                    {
                        // Before asking, a second value is fetched with get_gumjung_webnae(false);
                        // the dialog is shown only when it is exactly 33 characters long,
                        // otherwise nothing is saved and false is returned.
                        dravalio.web_hamsu.Form1 web_hamsu2 = new dravalio.web_hamsu.Form1(1);
                        string webnae_j = web_hamsu2.get_gumjung_webnae(false).Trim();
                        web_hamsu2.Dispose();
                        if(webnae_j.Length == 33)
                        {
                            var frms = new gumjungsubjinfom_Form1();
                            frms.Ee_hak = webhan;
                            frms.Ee_my = beforeName;
                            frms.Ee_year = ayear;
                            if (frms.ShowDialog() == DialogResult.OK)
                            {
                                // The whole four-group server string is stored, not just the
                                // compared group.
                                inicls.IniControl.setIni(".\\smm.ini", "gumjung", "subj", webnae);
                                retOk = true;
                            }
                        }                         
                    }
                    else
                    {
                        // Without ask, or when the year's group already matches, the server string
                        // is written every time; the return value still reports only whether the
                        // compared group changed.
                        inicls.IniControl.setIni(".\\smm.ini", "gumjung", "subj", webnae);
                        if (beforeName != webhan)
                        {
                            retOk = true;
                        }
                    }

                }
                catch { }
            }

            return retOk;
        }

        /// <summary>
        /// Uses the subject string currently stored in smm.ini.
        /// </summary>
        private void del_gumjung_nae(bool onlysj)
        {
            string nn = inicls.IniControl.getIni(".\\smm.ini", "gumjung", "subj");
            del_gumjung_nae(nn, onlysj);
        }


        /// <summary>
        /// Builds the set of three-character table names that the four-group subject string enables
        /// (grade digit, subject character, flag character) and, in each listed .mdb file, blanks
        /// sdan, ssub and sp3 in every other three-character table. onlysj limits the work to
        /// sjall1.mdb and sjall2.mdb.
        /// </summary>
        private void del_gumjung_nae(string nn, bool onlysj)
        {
            List<string> checkSubj = new List<string>();

            string[] nns = nn.Split(new char[] { '_' });
            // A string without exactly four groups leaves every database untouched.
            if (nns.Length != 4)
            {
                return;
            }

            try
            {
                // Groups 0 and 1 need at least seven characters and groups 2 and 3 at least eight;
                // a shorter group throws and the catch returns before any database is opened. For
                // instance, if group 0 starts with 'x', the table "3체x" is kept.
                checkSubj.Add("3" + "체" + nns[0][0].ToString());
                checkSubj.Add("3" + "음" + nns[0][1].ToString());
                checkSubj.Add("3" + "미" + nns[0][2].ToString());
                checkSubj.Add("3" + "영" + nns[0][3].ToString());
                checkSubj.Add("3" + "사" + nns[0][4].ToString());
                checkSubj.Add("3" + "수" + nns[0][5].ToString());
                checkSubj.Add("3" + "과" + nns[0][6].ToString());

                checkSubj.Add("4" + "체" + nns[1][0].ToString());
                checkSubj.Add("4" + "음" + nns[1][1].ToString());
                checkSubj.Add("4" + "미" + nns[1][2].ToString());
                checkSubj.Add("4" + "영" + nns[1][3].ToString());
                checkSubj.Add("4" + "사" + nns[1][4].ToString());
                checkSubj.Add("4" + "수" + nns[1][5].ToString());
                checkSubj.Add("4" + "과" + nns[1][6].ToString());

                checkSubj.Add("5" + "실" + nns[2][0].ToString());
                checkSubj.Add("5" + "체" + nns[2][1].ToString());
                checkSubj.Add("5" + "음" + nns[2][2].ToString());
                checkSubj.Add("5" + "미" + nns[2][3].ToString());
                checkSubj.Add("5" + "영" + nns[2][4].ToString());
                checkSubj.Add("5" + "사" + nns[2][5].ToString());
                checkSubj.Add("5" + "수" + nns[2][6].ToString());
                checkSubj.Add("5" + "과" + nns[2][7].ToString());

                checkSubj.Add("6" + "실" + nns[3][0].ToString());
                checkSubj.Add("6" + "체" + nns[3][1].ToString());
                checkSubj.Add("6" + "음" + nns[3][2].ToString());
                checkSubj.Add("6" + "미" + nns[3][3].ToString());
                checkSubj.Add("6" + "영" + nns[3][4].ToString());
                checkSubj.Add("6" + "사" + nns[3][5].ToString());
                checkSubj.Add("6" + "수" + nns[3][6].ToString());
                checkSubj.Add("6" + "과" + nns[3][7].ToString());
            }
            catch
            {
                return;
            }

            string[] mdbs = { "sjall1.mdb", "sjall2.mdb", "sjall1_j.mdb", "sjall2_j.mdb" };
            if (onlysj)
            {
                mdbs = new string[] { "sjall1.mdb", "sjall2.mdb" };
            }

            foreach (string s in mdbs)
            {
                var Conn_sj = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + s);
                Conn_sj.Open();
                List<string> yangs = new List<string>();
                // Lists user tables only; column 2 of the OLE DB Tables schema rowset is
                // TABLE_NAME.
                System.Data.DataTable schemaTable = Conn_sj.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                for (int k = 0; k < schemaTable.Rows.Count; k++)
                {
                    string tablename = schemaTable.Rows[k].ItemArray[2].ToString();
                    // Only three-character table names take part; tables with other name lengths
                    // are never changed.
                    if(tablename.Length == 3)
                    {
                        yangs.Add(tablename); 
                    }
                }

                foreach(string u in yangs)
                {
                    // Tables not in the enabled set have sdan and ssub set to a fixed placeholder
                    // value and sp3 cleared in every row.
                    if (!checkSubj.Contains(u))
                    {
                        var comm = new System.Data.OleDb.OleDbCommand("update " + u + " set sdan ='빈', ssub ='빈', sp3 = ''", Conn_sj);
                        comm.ExecuteNonQuery();
                    }
                }
                
                Conn_sj.Close();
            }
        }

        /// <summary>
        /// Defaults downmust to false.
        /// </summary>
        public bool download_jujae_all(string ahakgi)
        {
            return download_jujae_all(ahakgi, false);
        }
        /// <summary>
        /// Follows the same version comparison and sjall/ download as the three-argument
        /// download_sjall, but stops after recording versions and never calls load_web_gumjung_ini;
        /// any exception is swallowed and the result so far is returned.
        /// </summary>
        public bool download_jujae_all(string ahakgi, bool downmust)
        {
            if (!Class1.IsConnectedToInternet())
            {
                return false;
            }

            bool ret = false;
            try
            {
                List<string> down_list = new List<string>();
                bool hasDown1 = false;
                bool hasDown2 = false;

                dravalio.schoolmaster.web_hamsu_as.Form1 web_hamsu_as = new dravalio.schoolmaster.web_hamsu_as.Form1(1);
                string ver = web_hamsu_as.load_sjall_times();

                string sj1 = inicls.IniControl.getIni(".\\sj1.ini", "sj", "sj1");
                string sj2 = inicls.IniControl.getIni(".\\sj2.ini", "sj", "sj2");

                // A lone marker reply or one longer than 100 characters is treated as failure.
                if (ver == "ロ" || ver.Length > 100)
                {
                    return false;
                }

                if (!ver.Contains("ヲ"))
                {
                    return false;
                }

                string[] down_sj = ver.Split(new char[] { 'レ' });

                string sj1_new = "";
                string sj2_new = "";

                foreach (string t in down_sj)
                {
                    if (t.Contains("ヲ1"))
                    {
                        sj1_new = t.Split(new char[] { 'ヲ' })[0];
                        hasDown1 = true;
                    }
                    else if (t.Contains("ヲ2"))
                    {
                        sj2_new = t.Split(new char[] { 'ヲ' })[0];
                        hasDown2 = true;
                    }
                }

                // Queued only when listed by the server, selected by ahakgi ("0" for both) and
                // either forced or at a different version.
                if (hasDown1)
                {
                    if (downmust || sj1 != sj1_new)
                    {
                        if (ahakgi == "1" || ahakgi == "0")
                        {
                            down_list.Add("1");
                        }
                    }
                }

                if (hasDown2)
                {
                    if (downmust || sj2 != sj2_new)
                    {
                        if (ahakgi == "2" || ahakgi == "0")
                        {
                            down_list.Add("2");
                        }
                    }
                }

                if (down_list.Count == 0)
                {
                    return true;
                }

                dravalio.web_hamsu.Form1 web_hamsu_down = new dravalio.web_hamsu.Form1(1);
                if (web_hamsu_down.down_file_fromweb_update("sjall/", ".\\", down_list, down_list, true, "0"))
                {
                    ret = true;
                    // Versions are stored only for the files actually fetched in a successful
                    // batch.
                    if (down_list.Contains("1"))
                    {
                        inicls.IniControl.setIni(".\\sj1.ini", "sj", "sj1", sj1_new);
                    }
                    if (down_list.Contains("2"))
                    {
                        inicls.IniControl.setIni(".\\sj2.ini", "sj", "sj2", sj2_new);
                    }
                }
                else
                {
                    ret = false;
                }
                web_hamsu_down.Dispose();

            }
            catch
            {

            }

            return ret;
        }

        /// <summary>
        /// Fetches one item named ayearr from bandb/ into the given user folder; the userdir
        /// parameter hides the field of the same name, so the cached field is neither used nor
        /// changed.
        /// </summary>
        public bool download_gaein_bandb(string ayearr, string userdir)
        {
            if (!Class1.IsConnectedToInternet())
            {
                return false;
            }
            bool ret = false;

            try
            {
                List<string> down_list = new List<string>();
                down_list.Add(ayearr);
                dravalio.web_hamsu.Form1 web_hamsu_down = new dravalio.web_hamsu.Form1(1);

                // The target path is built as .\ + userdir + \, so userdir is taken relative to
                // the working directory.
                if (web_hamsu_down.down_file_fromweb_update("bandb/", ".\\" + userdir + "\\", down_list, down_list, true, "0"))
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
                web_hamsu_down.Dispose();
            }
            catch
            {
                return false;
            }
            return ret;

        }

        /// <summary>
        /// Updates the manual in two steps: it first fetches the small version file up.t into bin\
        /// and compares its text with usercom.ini's mupdate value, and only if they differ fetches
        /// item "0" from manual/ and stores the new version. False covers being offline, already
        /// current, or any failure.
        /// </summary>
        public bool download_manual()
        {
            if (!Class1.IsConnectedToInternet())
            {
                return false;
            }
            bool ret = false;

            string before_ver = inicls.IniControl.getIni(".\\usercom.ini", "schoolm", "mupdate");
            string new_ver = "0";
            try
            {
                dravalio.web_hamsu.Form1 web_hamsu_down = new dravalio.web_hamsu.Form1(1);

                List<string> down_list = new List<string>();
                down_list.Add("up.t");
                // This first request passes false where the main request below passes true; both
                // calls share the same web helper instance.
                if (web_hamsu_down.down_file_fromweb_update("manual/", ".\\bin\\", down_list, down_list, false, "0"))
                {
                    new_ver = read_text_fromfile(".\\bin\\up.t");
                    // Equal text means the installed manual is current, and the method returns
                    // false here without fetching item "0".
                    if (before_ver == new_ver)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

                // The list is reused for the main item so only "0" is requested.
                down_list.Clear();
                down_list.Add("0");
                if (web_hamsu_down.down_file_fromweb_update("manual/", ".\\", down_list, down_list, true, "0"))
                {
                    ret = true;
                    // The new version is recorded only after the main item arrived, so a failed
                    // download is retried on the next call.
                    inicls.IniControl.setIni(".\\usercom.ini", "schoolm", "mupdate", new_ver);
                }
                else
                {
                    ret = false;
                }
                web_hamsu_down.Dispose();
            }
            catch
            {
                return false;
            }
            return ret;
        }

        /// <summary>
        /// Replaces the example data with the server's copy after a yes/no confirmation. Unlike the
        /// other download methods it tells the user when offline and reports success or failure by
        /// popup.
        /// </summary>
        public bool download_ssm()
        {
            if (!Class1.IsConnectedToInternet())
            {
                show_popup_message2("컴퓨터가 인터넷에 연결되지 않아서 업데이트를 실행할 수가 없습니다.\r\n인터넷 연결을 하신 후에 다시 시도해 보세요.", kjuclass.Form1.image_selection.lock1);
                return false;
            }

            dravalio.schoolmaster.web_hamsu_as.Form1 web_hamsu_as = new dravalio.schoolmaster.web_hamsu_as.Form1(1);
            // The update-time reply is split on 'ヲ' and its first field taken as the server's
            // time; Split always returns at least one element, so new_time is set even when the
            // reply has no separator.
            string[] uptime_read = web_hamsu_as.load_update_uptime("ssi").Split(new char[] { 'ヲ' });
            web_hamsu_as.Dispose();

            string new_time = "";
            if (uptime_read.Length >= 1)
            {
                new_time = uptime_read[0];
            }

            string showmsg = "예시자료를 최신 자료로 업데이트합니다.\r\n선생님께서 직접 수정하신 예시자료는 원래 내용으로 되돌려집니다. (내문장에 입력한 내용은 그대로 유지됩니다.)\r\n업데이트를 진행할까요?";
            // Equal times only change the wording of the prompt; the user can still choose to
            // download again.
            if (inicls.IniControl.getIni(".\\downtime.ini", "dtime", "ssi") == new_time)
            {
                showmsg = "선생님 컴퓨터의 자료는 이미 최신버전으로 업데이트된 상태입니다.\r\n업데이트를 하면 선생님께서 직접 수정하신 예시자료는 원래 내용으로 되돌려집니다. (내문장에 입력한 내용은 그대로 유지됩니다.)\r\n업데이트를 진행할까요?";
            }

            // The prompt is placed over pr_point and pr_size, which are zero unless the
            // three-argument constructor was used.
            kjuclass.Form1 qsp = new kjuclass.Form1(2, true, showmsg, "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.right);
            qsp.kju_margin_x = 20;
            qsp.kju_image_view = true;
            qsp.kju_image_size = new Size(40, 40);
            qsp.kju_image = kjuclass.Form1.image_selection.success;
            qsp.kju_Parent_location = pr_point;
            qsp.kju_Parent_size = pr_size;
            qsp.kju_X_move = -10;
            DialogResult ddr = qsp.ShowDialog();

            // Any answer other than Yes, including closing the dialog, disposes the prompt and
            // returns false.
            if (ddr == System.Windows.Forms.DialogResult.Yes)
            {
            }
            else
            {
                qsp.Dispose();
                return false;
            }
            qsp.Dispose();

            bool ret = false;
            // Connectivity is checked again because the user may have taken a while to answer.
            if (Class1.IsConnectedToInternet())
            {

                List<string> ssiList = new List<string>();
                ssiList.Add("1");
                dravalio.web_hamsu.Form1 web_hamsu_down = new dravalio.web_hamsu.Form1(1);
                if (web_hamsu_down.down_file_fromweb_update("ssi/", ".\\", ssiList, ssiList, true, "0"))
                {
                    // The time is saved only after success, so the next prompt's wording reflects
                    // what is really installed.
                    inicls.IniControl.setIni(".\\downtime.ini", "dtime", "ssi", new_time);
                    ret = true;
                    show_popup_message2("예시자료를 업데이트했습니다.", kjuclass.Form1.image_selection.success);
                }
                else
                {
                    ret = false;
                    show_popup_message2("예시자료를 다운받는데 실패했습니다. \r\n인터넷연결을 확인하신 후에 다시 시도해 보세요.", kjuclass.Form1.image_selection.error);
                }
                web_hamsu_down.Dispose();
            }
            return ret;
        }

        /// <summary>
        /// Fetches one named file from the as/ folder into the working directory through
        /// down_file_fromdata2, which also takes the progress text shown while downloading; returns
        /// false when offline or on any failure.
        /// </summary>
        public bool download_fold_file(string downfile)
        {
            if (!Class1.IsConnectedToInternet())
            {
                return false;
            }

            bool ret = false;
            try
            {
                dravalio.web_hamsu.Form1 web_hamsu_down = new dravalio.web_hamsu.Form1(1);

                if (web_hamsu_down.down_file_fromdata2("as/", ".\\", downfile, downfile, true, "0", "자료를 내려받고 있습니다."))
                {
                    ret = true;
                }
                web_hamsu_down.Dispose();
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// Writes juso to filename as text after a fixed five-character prefix; get_amfromfile
        /// recognises that prefix and returns the remainder unchanged.
        /// </summary>
        private void make_armh_withhangle(string juso, string filename)
        {

            if(File.Exists(filename))
            {
                File.Delete(filename);
            }

            string resArm = "ロヲレ98" + juso;


            // Unicode (UTF-16) encoding must match the reader in get_amfromfile.
            using (StreamWriter sw = new StreamWriter(filename, false, System.Text.Encoding.Unicode))
            {
                sw.Write(resArm);
            }
        }

        /// <summary>
        /// Writes juso hidden among random characters: a four-character header, a block of filler,
        /// and each character of juso shifted by a random offset and inserted at a position derived
        /// from earlier filler characters. get_amfromstring reads the same positions back.
        /// </summary>
        private void make_armh_withhangle_old(string juso, string filename)
        {

            int hap = juso.Length + filename.Length + 18058;
            int re_first = 0;

            StringBuilder armh = new StringBuilder(700);

            int a, b, c, d, e, f, g, h, i, j, k, l, m, n, o, p, q, r, s, t, u, v, w, x, y, z, aa, ab, ac, ad,
                ae, af, ag, ah, ai, aj, ak, al, am, an, ao, ap, aq, ar, aas, aat, aau, aav, aaw;

            switch (hap)
            {
                case 18066:
                    k = re_first - 2;
                    l = 704 + re_first;
                    c = 505 - re_first;
                    m = 201 + re_first;
                    n = c - k;
                    o = c - re_first;
                    p = m + re_first;
                    q = l - k;
                    r = c + k + m;
                    s = m + l;
                    re_first = n + o;
                    re_first += p - r;
                    re_first += q + o;
                    re_first += n - p;
                    re_first += s + k;
                    re_first += r + p + o;
                    re_first += q + n + s;
                    re_first += n + p + 1400;
                    re_first += r + p + o;
                    re_first += q + n;
                    re_first += n + p;
                    re_first += r + p + o;
                    re_first += q + n - 200;
                    re_first += n + p;
                    re_first += r + p;
                    re_first += s + r + 670;
                    break;

                case 18067:
                    t = re_first - 2;
                    u = 704 + re_first;
                    d = 505 - re_first;
                    v = 201 + re_first;
                    w = d - t;
                    x = d - re_first;
                    y = v + re_first;
                    z = u - t;
                    aa = d + t + v;
                    ab = v + u;

                    re_first = w + x;
                    re_first += y - aa;
                    re_first += z + w;
                    re_first += z + w - 100;
                    re_first += z + x;
                    re_first += w - y;
                    re_first += ab + t;
                    re_first += aa + y + x;
                    re_first += w + y;
                    re_first += w + y;
                    re_first += aa + y + x;
                    re_first += z + w + ab;
                    re_first += w + y + 1200;
                    re_first += aa + y + x;
                    re_first += aa + y;
                    re_first += ab + aa + 630;
                    break;
                case 18068:
                    ac = re_first - 2;
                    ad = 704 + re_first;
                    e = 505 - re_first;
                    ae = 201 + re_first;
                    af = e - ac;
                    ag = e - re_first;
                    ah = ae + re_first;
                    ai = ad - ac;
                    aj = e + ac + ae;
                    ak = ae + ad;

                    re_first = af + ag;
                    re_first += ah - aj;
                    re_first += ai + af;
                    re_first += af + ah + 1600;
                    re_first += aj + ah + ag;
                    re_first += ai + af - 300;
                    re_first += ai + ag;
                    re_first += af - ah;
                    re_first += ak + ac;
                    re_first += aj + ah + ag;
                    re_first += af + ah;
                    re_first += aj + ah;
                    re_first += af + ah;
                    re_first += aj + ah + ag;
                    re_first += ai + af + ak;
                    re_first += ak + aj + 680;
                    break;
                case 18069:
                    al = re_first - 2;
                    am = 704 + re_first;
                    f = 505 - re_first;
                    an = 201 + re_first;
                    ao = f - al;
                    ap = f - re_first;
                    aq = an + re_first;
                    ar = am - al;
                    aas = f + al + an;
                    aat = an + am;

                    re_first = ao + ap;
                    re_first += aq - aas;
                    re_first += ar + ao;
                    re_first += ao + aq;
                    re_first += ao - aq;
                    re_first += aat + al;
                    re_first += aas + aq + ap;
                    re_first += ao + aq;
                    re_first += aas + aq;
                    re_first += aas + aq + ap;
                    re_first += ar + ao + aat;
                    re_first += ao + aq + 1410;
                    re_first += aas + aq + ap;
                    re_first += ar + ao - 300;
                    re_first += ar + ap;
                    re_first += aat + aas + 690;
                    break;
            }

            armh = new StringBuilder(700);

            // Sixty filler characters are drawn from 9033 to 9040; once the header is inserted
            // they sit from index 4 onward, and their values minus 9030 (3 to 10) later serve as
            // step sizes between hidden characters.
            Random rr = new Random();
            for (int ii = 0; ii < 60; ii++)
            {
                re_first += 1;
                armh.Append(Convert.ToChar(rr.Next(9033, 9033 + 8)));
            }

            g = juso.Length * 5 + 60;

            // Appends juso.Length*5+61 further pairs of random characters so the buffer extends
            // well past the last insertion point; a 10-character juso gives 111 pairs.
            for (int ii = 0; ii <= g; ii++)
            {
                re_first -= 1;
                hap += 1;
                armh.Append(Convert.ToChar(rr.Next(9033, 9033 + 90)));
                armh.Append(Convert.ToChar(rr.Next(21593, 64204)));
            }

            // The first two header characters are chosen from a small set of values in the same
            // band as the filler; get_amfromstring reads them but does not use them to locate
            // characters.
            if (re_first < 9033)
            {
                re_first = 9033;
                hap = 9033 + 7;
            }
            else if (re_first < 9033 + 5)
            {
                re_first = 9033 + 2;
                hap = 9033 + 3;
            }
            else if (re_first < 9033 + 7)
            {
                re_first = 9033 + 4;
                hap = 9033 + 9;
            }
            else
            {
                re_first = 9033 + 8;
                hap = 9033 + 1;
            }
            // h is a random offset from 33 to 42 added to every hidden character and stored at
            // header position 2, where get_amfromstring reads it back to subtract it.
            h = 33 + rr.Next(0, 10);

            armh.Insert(0, Convert.ToChar(re_first));
            armh.Insert(1, Convert.ToChar(hap));
            armh.Insert(2, Convert.ToChar(h));
            // Header position 3 stores juso.Length plus 9030, which get_amfromstring turns back
            // into the number of characters to read.
            armh.Insert(3, Convert.ToChar(juso.Length + 9030));

            // The first hidden character goes at 60 plus the first filler character's value minus
            // 9030, that is at an index from 63 to 70.
            i = Convert.ToInt32(armh[4]) - 9030 + 60;
            int kk = 4;
            // Each later insertion index grows by the next filler character's value minus 9030, at
            // least 3, so every insert lands after the previous one and never shifts a hidden
            // character already placed; kk stays below i, so the filler being read is not moved
            // either.
            for (int ii = 0; ii < juso.Length; ii++)
            {
                if (kk != 4)
                {
                    i += Convert.ToInt32(armh[kk]) - 9030;
                }

                // Example: juso "A" with h 35 inserts the character with code 65+35=100 at the
                // first insertion index.
                g = Convert.ToInt32(juso[ii]) + h;
                armh.Insert(i, Convert.ToChar(g));
                re_first = hap + g;
                kk++;
            }

            string outArm = armh.ToString();


            // An existing file is deleted first; a failed delete is ignored and the writer below
            // then overwrites the file.
            if (File.Exists(filename))
            {
                try
                {
                    File.Delete(filename);
                }
                catch { }
            }
            using (StreamWriter sw2 = new StreamWriter(filename, false, System.Text.Encoding.Unicode))
            {
                sw2.Write(outArm);
            }

            hap = juso.Length + filename.Length + 18059;
            switch (hap)
            {
                case 18066:
                    aav = re_first - 2;
                    aaw = 704 + re_first;
                    int cn = 505 - re_first;
                    int ba1 = 201 + re_first;
                    int ba2 = cn - aav;
                    int ba3 = cn - re_first;
                    int ba4 = ba1 + re_first;
                    int ba5 = aaw - aav;
                    int ba6 = cn + aav + ba1;
                    int ba7 = ba1 + aaw;
                    re_first = ba2 + ba3;
                    re_first += ba4 - ba6;
                    re_first += ba5 + ba3;
                    re_first += ba2 - ba4;
                    re_first += ba7 + aav;
                    re_first += ba6 + ba4 + ba3;
                    re_first += ba5 + ba2 + ba7;
                    re_first += ba2 + ba4 + 1400;
                    re_first += ba6 + ba4 + ba3;
                    re_first += ba5 + ba2;
                    re_first += ba2 + ba4;
                    re_first += ba6 + ba4 + ba3;
                    re_first += ba5 + ba2 - 200;
                    re_first += ba2 + ba4;
                    re_first += ba6 + ba4;
                    re_first += ba7 + ba6 + 670;
                    break;

                case 18067:
                    int bh0 = re_first - 2;
                    int bh1 = 704 + re_first;
                    int co = 505 - re_first;
                    int bh2 = 201 + re_first;
                    int bh3 = co - bh0;
                    int bh4 = co - re_first;
                    int bh5 = bh2 + re_first;
                    int bh6 = bh1 - bh0;
                    int bh7 = co + bh0 + bh2;
                    int bh8 = bh2 + bh1;

                    re_first = bh3 + bh4;
                    re_first += bh5 - bh7;
                    re_first += bh6 + bh3;
                    re_first += bh6 + bh3 - 100;
                    re_first += bh6 + bh4;
                    re_first += bh3 - bh5;
                    re_first += bh8 + bh0;
                    re_first += bh7 + bh5 + bh4;
                    re_first += bh3 + bh5;
                    re_first += bh3 + bh5;
                    re_first += bh7 + bh5 + bh4;
                    re_first += bh6 + bh3 + bh8;
                    re_first += bh3 + bh5 + 1200;
                    re_first += bh7 + bh5 + bh4;
                    re_first += bh7 + bh5;
                    re_first += bh8 + bh7 + 630;
                    break;


                case 18068:
                    int bi0 = re_first - 2;
                    int bi1 = 704 + re_first;
                    int cp = 505 - re_first;
                    int bi2 = 201 + re_first;
                    int bi3 = cp - bi0;
                    int bi4 = cp - re_first;
                    int bi5 = bi2 + re_first;
                    int bi6 = bi1 - bi0;
                    int bi7 = cp + bi0 + bi2;
                    int bi8 = bi2 + bi1;

                    re_first = bi3 + bi4;
                    re_first += bi5 - bi7;
                    re_first += bi6 + bi3;
                    re_first += bi3 + bi5 + 1600;
                    re_first += bi7 + bi5 + bi4;
                    re_first += bi6 + bi3 - 300;
                    re_first += bi6 + bi4;
                    re_first += bi3 - bi5;
                    re_first += bi8 + bi0;
                    re_first += bi7 + bi5 + bi4;
                    re_first += bi3 + bi5;
                    re_first += bi7 + bi5;
                    re_first += bi3 + bi5;
                    re_first += bi7 + bi5 + bi4;
                    re_first += bi6 + bi3 + bi8;
                    re_first += bi8 + bi7 + 680;
                    break;


                case 18069:
                    int bj0 = re_first - 2;
                    int bj1 = 704 + re_first;
                    int cq = 505 - re_first;
                    int bj2 = 201 + re_first;
                    int bj3 = cq - bj0;
                    int bj4 = cq - re_first;
                    int bj5 = bj2 + re_first;
                    int bj6 = bj1 - bj0;
                    int bj7 = cq + bj0 + bj2;
                    int bj8 = bj2 + bj1;

                    re_first = bj3 + bj4;
                    re_first += bj5 - bj7;
                    re_first += bj6 + bj3;
                    re_first += bj3 + bj5;
                    re_first += bj3 - bj5;
                    re_first += bj8 + bj0;
                    re_first += bj7 + bj5 + bj4;
                    re_first += bj3 + bj5;
                    re_first += bj7 + bj5;
                    re_first += bj7 + bj5 + bj4;
                    re_first += bj6 + bj3 + bj8;
                    re_first += bj3 + bj5 + 1410;
                    re_first += bj7 + bj5 + bj4;
                    re_first += bj6 + bj3 - 300;
                    re_first += bj6 + bj4;
                    re_first += bj8 + bj7 + 690;

                    break;
            }
        }

        /// <summary>
        /// Returns the text stored by make_armh_withhangle by stripping its five-character prefix;
        /// a file without that prefix is decoded positionally by get_amfromstring.
        /// download_lastyear_file uses the result as the Jet database password for susd.smd.
        /// </summary>
        private string get_amfromfile(string filename)
        {
            string armho = "";
            // Read as UTF-16 to match both writers.
            using (StreamReader sr = new StreamReader(filename, System.Text.Encoding.Unicode))
            {
                armho = sr.ReadToEnd();
            }
            
            if (armho.Length < 5)
            {
                return get_amfromstring(armho);
            }
            else
            {
                if (armho.Substring(0, 5) == "ロヲレ98")
                {
                    return armho.Substring(5);
                }
                else
                {
                    return get_amfromstring(armho);
                }
            }
        }
        /// <summary>
        /// Reverses the layout written by make_armh_withhangle_old: header position 2 is the
        /// character offset, position 3 minus 9030 is the character count, and position 4 together
        /// with the following filler characters gives the indexes of the hidden characters.
        /// </summary>
        private string get_amfromstring(string armho)
        {
            string amsor = armho;
            int hap = amsor.Length - 158;
            int re_first = 0, subcnt, subvalue;
            string amm = "";
            int a, b, c, d, e, f, g, h, i, j, k, l, m, n, o, p, q, r, s, t, u, v, w, x, y, z, aa, ab, ac, ad,
                ae, af, ag, ah, ai, aj, ak, al, am, an, ao, ap, aq, ar, aas, aat;
            switch (hap)
            {
                case 18066:
                    k = re_first - 2;
                    l = 704 + re_first;
                    int ch = 505 - re_first;
                    m = 201 + re_first;
                    n = ch - k;
                    o = ch - re_first;
                    p = m + re_first;
                    q = l - k;
                    r = ch + k + m;
                    s = m + l;
                    re_first = n + o;
                    re_first += p - r;
                    re_first += q + o;
                    re_first += n - p;
                    re_first += s + k;
                    re_first += r + p + o;
                    re_first += q + n + s;
                    re_first += n + p + 1400;
                    re_first += r + p + o;
                    re_first += q + n;
                    re_first += n + p;
                    re_first += r + p + o;
                    re_first += q + n - 200;
                    re_first += n + p;
                    re_first += r + p;
                    re_first += s + r + 670;
                    break;

                case 18067:
                    t = re_first - 2;
                    u = 704 + re_first;
                    int ci = 505 - re_first;
                    v = 201 + re_first;
                    w = ci - t;
                    x = ci - re_first;
                    y = v + re_first;
                    z = u - t;
                    aa = ci + t + v;
                    ab = v + u;

                    re_first = w + x;
                    re_first += y - aa;
                    re_first += z + w;
                    re_first += z + w - 100;
                    re_first += z + x;
                    re_first += w - y;
                    re_first += ab + t;
                    re_first += aa + y + x;
                    re_first += w + y;
                    re_first += w + y;
                    re_first += aa + y + x;
                    re_first += z + w + ab;
                    re_first += w + y + 1200;
                    re_first += aa + y + x;
                    re_first += aa + y;
                    re_first += ab + aa + 630;
                    break;
                case 18068:
                    ac = re_first - 2;
                    ad = 704 + re_first;
                    int cj = 505 - re_first;
                    ae = 201 + re_first;
                    af = cj - ac;
                    ag = cj - re_first;
                    ah = ae + re_first;
                    ai = ad - ac;
                    aj = cj + ac + ae;
                    ak = ae + ad;

                    re_first = af + ag;
                    re_first += ah - aj;
                    re_first += ai + af;
                    re_first += af + ah + 1600;
                    re_first += aj + ah + ag;
                    re_first += ai + af - 300;
                    re_first += ai + ag;
                    re_first += af - ah;
                    re_first += ak + ac;
                    re_first += aj + ah + ag;
                    re_first += af + ah;
                    re_first += aj + ah;
                    re_first += af + ah;
                    re_first += aj + ah + ag;
                    re_first += ai + af + ak;
                    re_first += ak + aj + 680;
                    break;
                case 18069:
                    al = re_first - 2;
                    am = 704 + re_first;
                    int ck = 505 - re_first;
                    an = 201 + re_first;
                    ao = ck - al;
                    ap = ck - re_first;
                    aq = an + re_first;
                    ar = am - al;
                    aas = ck + al + an;
                    aat = an + am;

                    re_first = ao + ap;
                    re_first += aq - aas;
                    re_first += ar + ao;
                    re_first += ao + aq;
                    re_first += ao - aq;
                    re_first += aat + al;
                    re_first += aas + aq + ap;
                    re_first += ao + aq;
                    re_first += aas + aq;
                    re_first += aas + aq + ap;
                    re_first += ar + ao + aat;
                    re_first += ao + aq + 1410;
                    re_first += aas + aq + ap;
                    re_first += ar + ao - 300;
                    re_first += ar + ap;
                    re_first += aat + aas + 690;
                    break;
            }

            // Only c (offset), d (count) and the filler values from index 4 onward determine the
            // output; re_first and b are taken from the first two header positions.
            re_first = Convert.ToInt32(amsor[0]);
            b = Convert.ToInt32(amsor[1]);
            c = Convert.ToInt32(amsor[2]);
            d = Convert.ToInt32(amsor[3]) - 9030;

            amm = "";

            // Example: position 3 holding 9032 gives d = 2; with index 4 holding 9035 the first
            // character is read at 65 and, with index 5 holding 9034, the second at 69, each minus
            // the offset from position 2.
            g = Convert.ToInt32(amsor[4]) - 9030 + 60;
            l = 4;
            for (int ii = 0; ii < d; ii++)
            {
                if (l != 4)
                {
                    g += Convert.ToInt32(amsor[l]) - 9030;
                }
                re_first += 1;
                b -= 1;
                h = Convert.ToInt32(amsor[g]) - c;
                amm += Convert.ToChar(h).ToString();
                l++;
            }

            b = re_first - 259 - amm.Length;
            switch (b)
            {
                case 18066:
                    int bu0 = re_first - 2;
                    int bu1 = 704 + re_first;
                    int cm = 505 - re_first;
                    int bu2 = 201 + re_first;
                    int bu3 = cm - bu0;
                    int bu4 = cm - re_first;
                    int bu5 = bu2 + re_first;
                    int bu6 = bu1 - bu0;
                    int bu7 = cm + bu0 + bu2;
                    int bu8 = bu2 + bu1;

                    re_first = bu3 + bu4;
                    re_first += bu5 - bu7;
                    re_first += bu6 + bu4;
                    re_first += bu3 + amm.Length;
                    re_first += bu8 + bu0;
                    re_first += bu7 + bu5 + bu4;
                    re_first += bu6 + bu3 + bu8;
                    re_first += bu3 + bu5 + 1400;
                    re_first += bu7 + bu5 + bu4;
                    re_first += bu6 + bu3;
                    re_first += bu3 + bu5;
                    re_first += bu7 + amm.Length;
                    re_first += bu6 + bu3 - 200;
                    re_first += bu3 + bu5;
                    re_first += bu7 + bu5;
                    re_first += bu8 + bu7 + 670;
                    break;

                case 18067:
                    int bv0 = re_first - 2;
                    int bv1 = 704 + re_first;
                    int cn = 505 - re_first;
                    int bv2 = 201 + re_first;
                    int bv3 = cn - bv0;
                    int bv4 = cn - re_first;
                    int bv5 = bv2 + re_first;
                    int bv6 = bv1 - bv0;
                    int bv7 = cn + bv0 + bv2;
                    int bv8 = bv2 + bv1;

                    re_first = bv3 + bv4;
                    re_first += bv5 - bv7;
                    re_first += bv6 + bv3;
                    re_first += bv6 + bv3 - 100;
                    re_first += bv6 + amm.Length;
                    re_first += bv3 - bv5;
                    re_first += bv8 + bv0;
                    re_first += bv7 + bv5 + bv4;
                    re_first += bv3 + bv5;
                    re_first += bv3 + bv5;
                    re_first += bv7 + bv5 + bv4;
                    re_first += bv6 + bv3 + bv8;
                    re_first += bv3 + amm.Length;
                    re_first += bv7 + bv5 + bv4;
                    re_first += bv7 + bv5;
                    re_first += bv8 + bv7 + 630;
                    break;
                case 18068:
                    int bw0 = re_first - 2;
                    int bw1 = 704 + re_first;
                    int co = 505 - re_first;
                    int bw2 = 201 + re_first;
                    int bw3 = co - bw0;
                    int bw4 = co - re_first;
                    int bw5 = bw2 + re_first;
                    int bw6 = bw1 - bw0;
                    int bw7 = co + bw0 + bw2;
                    int bw8 = bw2 + bw1;

                    re_first = bw3 + bw4;
                    re_first += bw5 - bw7;
                    re_first += bw6 + bw3;
                    re_first += bw3 + bw5 + 1600;
                    re_first += bw7 + bw5 + bw4;
                    re_first += bw6 + bw3 - 300;
                    re_first += bw6 + amm.Length;
                    re_first += bw3 - bw5;
                    re_first += bw8 + bw0;
                    re_first += bw7 + bw5 + bw4;
                    re_first += bw3 + bw5 + amm.Length;
                    re_first += bw7 + bw5;
                    re_first += bw3 + bw5;
                    re_first += bw7 + bw5 + bw4;
                    re_first += bw6 + bw3 + bw8;
                    re_first += bw8 + bw7 + 680;
                    break;
                case 18069:
                    int bx0 = re_first - 2;
                    int bx1 = 704 + re_first;
                    int cp = 505 - re_first;
                    int bx2 = 201 + re_first;
                    int bx3 = cp - bx0;
                    int bx4 = cp - re_first;
                    int bx5 = bx2 + re_first;
                    int bx6 = bx1 - bx0;
                    int bx7 = cp + bx0 + bx2;
                    int bx8 = bx2 + bx1;

                    re_first = bx3 + bx4;
                    re_first += bx5 - bx7;
                    re_first += bx6 + bx3;
                    re_first += bx3 + bx5;
                    re_first += bx3 - bx5;
                    re_first += bx8 + bx0;
                    re_first += bx7 + bx5 + bx4;
                    re_first += bx3 + bx5 + amm.Length;
                    re_first += bx7 + bx5;
                    re_first += bx7 + bx5 + bx4;
                    re_first += bx6 + bx3 + bx8;
                    re_first += bx3 + bx5 + 1410;
                    re_first += bx7 + bx5 + bx4;
                    re_first += bx6 + bx3 - 300;
                    re_first += bx6 + amm.Length;
                    re_first += bx8 + bx7 + 690;
                    break;
            }


            return amm;
        }

        /// <summary>
        /// Turns nae into a comma list of numbers: a four-digit header r1 r2 r3 r4, then r3 random
        /// numbers, then each character code plus r4. Next's upper bound is exclusive, so r1 and r2
        /// are 1 to 8, r3 is 1 to 5 and r4 is 2 to 8, which keeps the header exactly four digits;
        /// new_amho_hadok relies on that when it reads digits 3 and 4.
        /// </summary>
        private string new_amho_make(string nae)
        {
            string n;
            int subnum, subvalue;
            string amm;

            Random ran = new Random();
            int r1 = ran.Next(1, 9);
            int r2 = ran.Next(1, 9);
            int r3 = ran.Next(1, 6);
            int r4 = ran.Next(2, 9);
            n = r1.ToString() + r2.ToString() + r3.ToString() + r4.ToString() + ",";
            for (int ii = 0; ii < r3; ii++)
            {
                n = n + ran.Next(21, 90000).ToString() + ",";
            }
            for (int ii = 0; ii < nae.Length; ii++)
            {
                subvalue = nae[ii] + r4;
                n = n + subvalue.ToString() + ",";
            }
            n = n.TrimEnd(new char[] { ',' });
            return n;
        }

        /// <summary>
        /// Inverts new_amho_make: header digit 3 gives how many filler numbers to skip and digit 4
        /// the amount to subtract from each remaining number. Example: "3524,123,4567,101" skips
        /// two fillers and yields 101-4 = 97, the letter 'a'.
        /// </summary>
        private string new_amho_hadok(string nae)
        {
            try
            {
                // Inputs shorter than four characters, and any input whose numbers fail to parse,
                // are returned unchanged.
                if (nae.Length < 4)
                {
                    return nae;
                }

                string n = "";
                int subnum = int.Parse(nae[2].ToString());
                int subvalue = int.Parse(nae[3].ToString());
        
                string[] naes = nae.Split(new char[] { ',' });
                // Starts after the header field and the subnum filler fields.
                for (int ii = subnum + 1; ii < naes.Length; ii++)
                {
                    char xx = (char)(Convert.ToInt32(naes[ii]) - subvalue);
                    n = n + xx.ToString();
                }
                return n;

            }
            catch { 
                return nae;
            }
        }

        /// <summary>
        /// Encrypts nn with Rijndael (AES) and returns Base64 text that amho_rj_de reverses with
        /// the same pass; empty nn or pass returns nn unchanged.
        /// </summary>
        public string amho_rj(string nn, string pass)
        {
            if (nn == "" || pass == "")
            {
                return nn;
            }
            // pass is repeated or cut to exactly 16 characters; the key is those characters twice
            // (32 ASCII bytes, a 256-bit key) and the IV is the 16 characters reversed (16 bytes,
            // matching the 128-bit block). Characters outside ASCII become '?' in both.
            pass = conv_16string(pass);

            byte[] key = null;
            byte[] iv = null;
            string pa16 = pass + pass;
            key = System.Text.Encoding.ASCII.GetBytes(pa16);

            char[] charArray = pass.ToCharArray();
            Array.Reverse(charArray);
            string reversedPass = new string(charArray);
            iv = System.Text.Encoding.ASCII.GetBytes(reversedPass);

            MemoryStream ms = null;
            CryptoStream cs = null;
            StreamWriter sw = null;
            RijndaelManaged rm = null;
            rm = new RijndaelManaged();
            rm.Key = key;
            rm.IV = iv;
            ICryptoTransform encryptor = rm.CreateEncryptor(rm.Key, rm.IV);
            ms = new MemoryStream();
            cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write);
            // StreamWriter writes UTF-8 by default, and amho_rj_de's StreamReader decodes the same
            // way.
            sw = new StreamWriter(cs);
            sw.Write(nn);
            // Closing the writer first flushes it into the CryptoStream, whose close writes the
            // final padded block; MemoryStream.ToArray still works after the stream is closed.
            if (sw != null)
                sw.Close();
            if (cs != null)
                cs.Close();
            if (ms != null)
                ms.Close();
            if (rm != null)
                rm.Clear();
            return Convert.ToBase64String(ms.ToArray());


        }

        /// <summary>
        /// Decrypts Base64 text produced by amho_rj with the same pass; returns nn unchanged for
        /// empty input or pass, and "" when the text is not valid Base64 or does not decrypt with
        /// this key.
        /// </summary>
        public string amho_rj_de(string nn, string pass)
        {
            if (nn == "" || pass == "")
            {
                return nn;
            }
            pass = conv_16string(pass);

            byte[] key = null;
            byte[] iv = null;
            string pa16 = pass + pass;
            key = System.Text.Encoding.ASCII.GetBytes(pa16);

            char[] charArray = pass.ToCharArray();
            Array.Reverse(charArray);
            string reversedPass = new string(charArray);
            iv = System.Text.Encoding.ASCII.GetBytes(reversedPass);

            try
            {
                MemoryStream ms = null;
                CryptoStream cs = null;
                StreamReader sr = null;
                RijndaelManaged rm = null;
                string retVal = null;
                rm = new RijndaelManaged();
                rm.Key = key;
                rm.IV = iv;
                ICryptoTransform decryptor = rm.CreateDecryptor(rm.Key, rm.IV);
                ms = new MemoryStream(System.Convert.FromBase64String(nn));
                cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read);
                sr = new StreamReader(cs);
                retVal = sr.ReadToEnd();
                if (sr != null)
                    sr.Close();
                if (cs != null)
                    cs.Close();
                if (ms != null)
                    ms.Close();
                if (rm != null)
                    rm.Clear();
                return retVal;

            }
            catch
            { 
                return ""; 
            }
        }
        /// <summary>
        /// Builds a 16-character string by repeating pass from its start, e.g. "abc" gives
        /// "abcabcabcabcabca"; the outer loop runs 16 times so even a one-character pass reaches
        /// 16. An empty pass never enters the inner loop and yields the fixed fallback string.
        /// </summary>
        private string conv_16string(string pass)
        {
            string new_pass = "";
            for (int i = 0; i < 16; i++)
            {
                for (int j = 0; j < pass.Length; j++)
                {
                    new_pass += pass[j].ToString();
                    if (new_pass.Length == 16)
                    {
                        return new_pass;
                    }
                }
            }
            return "1234567890123456";
        }

        /// <summary>
        /// Encrypts inputFile byte by byte into outputFile with the same key and IV derivation as
        /// amho_rj and returns false on any exception; pass is not checked for empty, so an empty
        /// pass uses conv_16string's fallback.
        /// </summary>
        public bool amho_rj_file(string inputFile, string outputFile, string pass)
        {
            try
            {
                pass = conv_16string(pass);

                byte[] key = null;
                byte[] iv = null;
                string pa16 = pass + pass;
                key = System.Text.Encoding.ASCII.GetBytes(pa16);

                char[] charArray = pass.ToCharArray();
                Array.Reverse(charArray);
                string reversedPass = new string(charArray);
                iv = System.Text.Encoding.ASCII.GetBytes(reversedPass);
                UnicodeEncoding objUnicode = new UnicodeEncoding();
                // FileMode.Create replaces any existing output file before any input is read.
                FileStream outputStream = new FileStream(outputFile, FileMode.Create);
                RijndaelManaged objRMCrypto = new RijndaelManaged();
                objRMCrypto.Key = key;
                objRMCrypto.IV = iv;

                CryptoStream objCryptostream = new
                CryptoStream(outputStream, objRMCrypto.
                CreateEncryptor(objRMCrypto.Key,
                objRMCrypto.IV), CryptoStreamMode.Write);
                FileStream sourceStream = new
                FileStream(inputFile, FileMode.Open);
                int objByte;
                while ((objByte = sourceStream.ReadByte()) != -1)
                {
                    objCryptostream.WriteByte((byte)objByte);
                }
                // The CryptoStream is closed before outputStream so that the final padded block
                // reaches the file.
                sourceStream.Close();
                objCryptostream.Close();
                outputStream.Close();
            }
            catch 
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Decrypts a file written by amho_rj_file with the same pass; returns false on any
        /// exception, such as a missing input or a wrong pass that fails at the padding check.
        /// </summary>
        public bool amho_rj_file_de(string inputFile, string outputFile, string pass)
        {
            try
            {
                pass = conv_16string(pass);

                byte[] key = null;
                byte[] iv = null;
                string pa16 = pass + pass;
                key = System.Text.Encoding.ASCII.GetBytes(pa16);

                char[] charArray = pass.ToCharArray();
                Array.Reverse(charArray);
                string reversedPass = new string(charArray);
                iv = System.Text.Encoding.ASCII.GetBytes(reversedPass);
                UnicodeEncoding objUnicode = new UnicodeEncoding();
                FileStream inputStream = new FileStream(inputFile,
                FileMode.Open);
                RijndaelManaged objRMCrypto = new RijndaelManaged();
                objRMCrypto.Key = key;
                objRMCrypto.IV = iv;
                CryptoStream objCryptostream = new CryptoStream(inputStream, objRMCrypto.
                CreateDecryptor(objRMCrypto.Key,
                objRMCrypto.IV), CryptoStreamMode.Read);
                // The output file is created before decryption starts, so a failure part-way can
                // leave a partial file behind.
                FileStream destStream = new FileStream(outputFile,
                FileMode.Create);
                int objByte;
                while ((objByte = objCryptostream.ReadByte()) != -1)
                {
                    destStream.WriteByte((byte)objByte);
                }
                destStream.Close();
                objCryptostream.Close();
                inputStream.Close();

            }
            catch 
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Delegates to popup2.gaedb_amho_search_new(false) and returns its string; the popup is
        /// disposed before returning.
        /// </summary>
        public string gaedb_amho_search()
        {
            dravalio.schoolmaster.login_com.popup2 pop = new dravalio.schoolmaster.login_com.popup2(1);
            string amho = pop.gaedb_amho_search_new(false);
            pop.Dispose();
            return amho;
        }

        /// <summary>
        /// Rebuilds bname.mdb from the template sdb\ini\bname.smxz with one copy of the ban table
        /// and one of the seat table for each distinct jyear+jban pair found in jundam.mdb.
        /// </summary>
        private void gae_db_ini_jd()
        {

            List<string> jundam_year_temp = new List<string>();
            List<string> jundam_year_temp_smd = new List<string>();
            var Conn_jundam_jd = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=jundam.mdb");
            Conn_jundam_jd.Open();

            
            var Comm_jundam_jd = new System.Data.OleDb.OleDbCommand("Select jyear, jban, jsubj From jundam order by jyear, jban", Conn_jundam_jd);
            var Rd_jundam_jd = Comm_jundam_jd.ExecuteReader();
            while (Rd_jundam_jd.Read())
            {
                // The table name is jyear followed by jban, collected once each in query order.
                string tname = Rd_jundam_jd[0].ToString() + Rd_jundam_jd[1].ToString();
                if (!jundam_year_temp.Contains(tname))
                {
                    jundam_year_temp.Add(tname);
                }

                tname = Rd_jundam_jd[0].ToString() + Rd_jundam_jd[2].ToString();
                if (!jundam_year_temp_smd.Contains(tname))
                {
                    jundam_year_temp_smd.Add(tname);
                }
            }
            Rd_jundam_jd.Close();
            Conn_jundam_jd.Close();


            // Overwriting bname.mdb with the template first matters: SELECT INTO fails when the
            // target table already exists, so running on an earlier result would throw.
            System.IO.File.Copy("sdb\\ini\\bname.smxz", "bname.mdb", true);
            Conn_jundam_jd = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bname.mdb");
            Conn_jundam_jd.Open();
            foreach (string ss in jundam_year_temp)
            {
                // Each pair gets a copy of ban under its own name and a copy of seat prefixed s_,
                // both then keyed on bno, because SELECT INTO copies the rows but not the primary
                // key.
                var Comm_jundam_jd2 = new System.Data.OleDb.OleDbCommand("select * into " + ss + " from ban", Conn_jundam_jd);
                Comm_jundam_jd2.ExecuteNonQuery();
                Comm_jundam_jd2 = new System.Data.OleDb.OleDbCommand("alter table " + ss + " add primary key(bno)", Conn_jundam_jd);
                Comm_jundam_jd2.ExecuteNonQuery();

                Comm_jundam_jd2 = new System.Data.OleDb.OleDbCommand("select * into s_" + ss + " from seat", Conn_jundam_jd);
                Comm_jundam_jd2.ExecuteNonQuery();
                Comm_jundam_jd2 = new System.Data.OleDb.OleDbCommand("alter table s_" + ss + " add primary key(bno)", Conn_jundam_jd);
                Comm_jundam_jd2.ExecuteNonQuery();

            }

            Conn_jundam_jd.Close();
        }

        /// <summary>
        /// Copies dbname from the working directory into the user folder, overwriting; any failure,
        /// including a missing source, is ignored.
        /// </summary>
        private void copy_db_to_user(string dbname)
        {
            try
            {
                if (userdir == "")
                {
                    userdir = inicls.IniControl.getIni(".\\usd.ini", "login", "user");
                }
                string dbn = dbname;
                string dbno = userdir + "\\" + dbname;
                System.IO.File.Copy(dbn, dbno, true);

            }
            catch { }
        }
        /// <summary>
        /// Opposite direction: restores dbname from the user folder over the working copy, ignoring
        /// failures.
        /// </summary>
        private void copy_db_form_user(string dbname)
        {
            try
            {
                if (userdir == "")
                {
                    userdir = inicls.IniControl.getIni(".\\usd.ini", "login", "user");
                }
                string dbn = userdir + "\\" + dbname;
                string dbno =  dbname;
                System.IO.File.Copy(dbn, dbno, true);

            }
            catch { }
        }

        /// <summary>
        /// Shows a one-button message over this form's own Location and Size; when setsize is true
        /// it hands off to show_popup_message2, which uses the stored parent geometry. The two
        /// methods call each other only on opposite setsize values, so the hand-off never loops.
        /// </summary>
        private void show_popup_message(string aa, kjuclass.Form1.image_selection icon)
        {
            if (setsize)
            {
                show_popup_message2(aa, icon);
                return;
            }

            kjuclass.Form1 qsp = new kjuclass.Form1(1, true, aa, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.right)
            {
                kju_margin_x = 20,
                kju_image_view = true,
                kju_image_size = new Size(40, 40),
                kju_image = icon,
                kju_Parent_location = this.Location,
                kju_Parent_size = this.Size,
                kju_X_move = -10
            };
            DialogResult ddr = qsp.ShowDialog();
            if (ddr == System.Windows.Forms.DialogResult.Yes)
            {
               
            }
            qsp.Dispose();
        }

        /// <summary>
        /// Shows the message over pr_point and pr_size when setsize is true and otherwise defers to
        /// show_popup_message; the dialog's result is not used.
        /// </summary>
        private void show_popup_message2(string aa, kjuclass.Form1.image_selection icon)
        {
            if (setsize)
            {
                kjuclass.Form1 qsp = new kjuclass.Form1(1, true, aa, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.right)
                {
                    kju_margin_x = 20,
                    kju_image_view = true,
                    kju_image_size = new Size(40, 40),
                    kju_image = icon,
                    kju_Parent_location = pr_point,
                    kju_Parent_size = pr_size,
                    kju_X_move = -10
                };
                DialogResult ddr = qsp.ShowDialog();
                if (ddr == System.Windows.Forms.DialogResult.Yes)
                {
                    
                }
                qsp.Dispose();
                return;
            }

            show_popup_message(aa, icon);
        }

        /// <summary>
        /// Shows the same one-button message at a geometry supplied by the caller, independent of
        /// setsize.
        /// </summary>
        public void show_popup_message3(string aa, kjuclass.Form1.image_selection icon, Size p_size, Point p_location)
        {
            kjuclass.Form1 qsp = new kjuclass.Form1(1, true, aa, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.right)
            {
                kju_margin_x = 20,
                kju_image_view = true,
                kju_image_size = new Size(40, 40),
                kju_image = icon,
                kju_Parent_location = p_location,
                kju_Parent_size = p_size,
                kju_X_move = -10
            };
            DialogResult ddr = qsp.ShowDialog();
            if (ddr == System.Windows.Forms.DialogResult.Yes)
            {
                
            }
            qsp.Dispose();
        }


        /// <summary>
        /// Fetches last year's smmd file from the shared folder named by inis.ini's gong_gsisup key
        /// into lastyear\gsisup.mdb through download_lastyear_file.
        /// </summary>
        public bool download_lastyear_file_sisu(bool show_message)
        {

            string dir_fromschool = inicls.IniControl.getIni(".\\inis.ini", "server", "gong_gsisup");
            return download_lastyear_file(dir_fromschool, "smmd", "gsisup.mdb", "lastyear", true, "0", show_message);
        }

        /// <summary>
        /// Fetches last year's fixed-name changche file from the folder named by inis.ini's
        /// gong_time key into lastyear\changche.
        /// </summary>
        public bool download_lastyear_file_changche_h(bool show_message)
        {

            string dir_fromschool = inicls.IniControl.getIni(".\\inis.ini", "server", "gong_time");
            return download_lastyear_file(dir_fromschool, "0학기-0-창체", "changche", "lastyear", true, "0", show_message);
        }

        /// <summary>
        /// Brings a file uploaded last year into todir under down_dbname. An existing local copy is
        /// kept only when susd.smd's hak table has exactly one row outside the excluded jiyuk
        /// value; otherwise it is deleted and fetched again after a login check and a remote
        /// existence check. Returns true when a copy is kept or downloaded.
        /// </summary>
        public bool download_lastyear_file(string dir_fromschool, string up_filename, string down_dbname, string todir, bool decompress, string pass, bool show_success_message)
        {
            if (!Directory.Exists(todir))
            {
                Directory.CreateDirectory(todir);
            }


            string db_name = ".\\" + todir + "\\" + down_dbname;
            dravalio.schoolmaster.web_hamsu_as.Form1 web;

            if (File.Exists(db_name))
            {
                // The database password is read from logdbarm.smp through get_amfromfile.
                System.Data.OleDb.OleDbConnection Conny = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Jet OLEDB:Database Password=" + get_amfromfile("logdbarm.smp") + ";Data Source=susd.smd");
                Conny.Open();
                
                int cnt = 0;
                var Comm = new System.Data.OleDb.OleDbCommand("Select ahak From hak where jiyuk <> '테스트'", Conny);
                var rr = Comm.ExecuteReader();
                while (rr.Read())
                {
                    cnt += 1;
                }
                rr.Close();
                Conny.Close();

                // Exactly one matching row keeps the existing file and returns true at once; zero
                // or several rows lead to a fresh download.
                if (cnt == 1)
                {
                    return true;
                }
                
                // A failed delete is ignored and the download below writes over the file.
                try
                {
                    File.Delete(db_name);
                }
                catch { }

            }

            Class1 Cs = new Class1();
            // Without a valid login the method returns false silently, before the cursor is
            // changed.
            if (!Cs.loginuserok())
            {
                
                return false;
            }
            // The wait cursor is reset on every return path below.
            this.Cursor = Cursors.WaitCursor;
            web = new dravalio.schoolmaster.web_hamsu_as.Form1(1);
            if (!web.file_exist_lastyear(dir_fromschool + up_filename))
            {
                show_popup_message2("작년에 클라우드에 올린 파일이 존재하지 않습니다.", kjuclass.Form1.image_selection.error);
                this.Cursor = Cursors.Default;
                return false;
            }

            if (!web.down_one_file_fromweb_lastyear(dir_fromschool, todir + "\\", up_filename, down_dbname, decompress, pass))
            {
                show_popup_message2("작년에 사용한 파일을 다운받는데 실패했습니다. 인터넷 연결을 확인하시고 다시 시도해 보세요.", kjuclass.Form1.image_selection.error);
                this.Cursor = Cursors.Default;
                return false;
            }

            this.Cursor = Cursors.Default;
            if (show_success_message)
            {
                show_popup_message2("성공적으로 작년에 사용된 파일을 가져왔습니다.", kjuclass.Form1.image_selection.success);
            }
            return true;
        }

        /// <summary>
        /// Variant of download_lastyear_file that returns a status code instead of a bool: "0"
        /// success, "1" offline, "2" not found on the server, "3" download failed. An existing
        /// local file is deleted first only when overwrire is true, and popups appear only for the
        /// flags given.
        /// </summary>
        public string download_lastyear_file2(string dir_fromschool, string up_filename, string down_dbname, string todir, bool decompress, string pass, bool show_sucessmessage, bool overwrire, bool show_failmessage)
        {
            if (!Directory.Exists(todir))
            {
                Directory.CreateDirectory(todir);
            }


            string db_name = ".\\" + todir + "\\" + down_dbname;

            if (File.Exists(db_name))
            {
                if (overwrire)
                {
                    try
                    {
                        File.Delete(db_name);
                    }
                    catch { }
                }
            }

            // The offline check comes after the optional delete, so with overwrire true an offline
            // call still removes the existing file.
            if (!Class1.IsConnectedToInternet())
            {
                if (show_failmessage)
                {
                    show_popup_message2("컴퓨터가 인터넷에 연결되지 않았습니다. 인터넷 연결을 확인해 보세요.", kjuclass.Form1.image_selection.error);
                }
                return "1";
            }

            this.Cursor = Cursors.WaitCursor;
            dravalio.schoolmaster.web_hamsu_as.Form1 web = new dravalio.schoolmaster.web_hamsu_as.Form1(1);
            if (!web.file_exist_lastyear(dir_fromschool + up_filename))
            {
                if (show_failmessage)
                {
                    show_popup_message2("작년에 클라우드에 올린 파일이 존재하지 않습니다.", kjuclass.Form1.image_selection.error);
                }
                this.Cursor = Cursors.Default;
                return "2";
            }

            if (!web.down_one_file_fromweb_lastyear(dir_fromschool, todir + "\\", up_filename, down_dbname, decompress, pass))
            {
                if (show_failmessage)
                {
                    show_popup_message2("작년에 사용한 파일을 다운받는데 실패했습니다. 인터넷 연결을 확인하시고 다시 시도해 보세요.", kjuclass.Form1.image_selection.error);
                }
                this.Cursor = Cursors.Default;
                return "3";
            }

            this.Cursor = Cursors.Default;
            if (show_sucessmessage)
            {
                show_popup_message2("성공적으로 작년에 사용된 파일을 가져왔습니다.", kjuclass.Form1.image_selection.success);
            }
            return "0";
        }

        /// <summary>
        /// Lists last year's class files under ban/syear/ and returns entries of the form part1,
        /// 'レ', folder, 'レ', file name. Only names split by '_' into "b", a second part without
        /// "test", and either a third part "a" (jj 0 or 1) or no third part (jj 0 or 2) are kept;
        /// for example syear "5" and file "b_k1_a" with jj 1 gives "k1レban/5/レb_k1_a".
        /// </summary>
        public List<string> lastyear_bandb(string syear, int jj)
        {
            List<string> ret_list = new List<string>();
            // Offline returns an empty list, the same result as a folder with no matching files.
            if (!Class1.IsConnectedToInternet())
            {
                return ret_list;
            }

            dravalio.schoolmaster.web_hamsu_as.Form1 web = new dravalio.schoolmaster.web_hamsu_as.Form1(1);
            string web_dir = "ban/" + syear + "/";
            List<string> file_list = web.load_filename_from_web_lastyear(web_dir);
            foreach (string f in file_list)
            {
                string[] ban_info = f.Split(new char[] { '_' });
                if ((ban_info.Length >= 2) && ban_info[0] == "b" && !ban_info[1].Contains("test"))
                {
                    string rets = ban_info[1] + "レ" + web_dir + "レ" + f;

                    // Names with three or more parts whose third part is not "a" match neither
                    // branch and are dropped.
                    if( jj == 0 || jj == 1)
                    {
                        if ((ban_info.Length >= 3) && ban_info[2] == "a")
                        {
                            ret_list.Add(rets);
                        }
                    }
                    if(jj == 0 || jj == 2)
                    {
                        if ((ban_info.Length == 2))
                        {
                            ret_list.Add(rets);
                        }
                    }
                }
            }
            web.Dispose();
            return ret_list;
        }

        /// <summary>
        /// Same listing as lastyear_bandb, preceded by up to two entries from the shared folder
        /// named by inis.ini's gong_gsisup key: "smmd" and "smmd" + syear, each with "0" as its
        /// first field.
        /// </summary>
        public List<string> lastyear_bandb_gongdb(string syear, int jj)
        {
            List<string> ret_list = new List<string>();
            if (!Class1.IsConnectedToInternet())
            {
                return ret_list;
            }

            dravalio.schoolmaster.web_hamsu_as.Form1 web = new dravalio.schoolmaster.web_hamsu_as.Form1(1);

            string web_dir_sisu = inicls.IniControl.getIni(".\\inis.ini", "server", "gong_gsisup");

            List<string> file_list_sisu = web.load_filename_from_web_lastyear(web_dir_sisu);
            
            if (file_list_sisu.Contains("smmd"))
            {
                ret_list.Add("0レ" + web_dir_sisu + "レsmmd");
            }

            if (file_list_sisu.Contains("smmd" + syear))
            {
                ret_list.Add("0レ" + web_dir_sisu + "レsmmd" + syear);
            }

            string web_dir = "ban/" + syear + "/";
            List<string> file_list = web.load_filename_from_web_lastyear(web_dir);
            foreach (string f in file_list)
            {
                string[] ban_info = f.Split(new char[] { '_' });
                if ((ban_info.Length >= 2) && ban_info[0] == "b" && !ban_info[1].Contains("test"))
                {
                    string rets = ban_info[1] + "レ" + web_dir + "レ" + f;

                    if (jj == 0 || jj == 1)
                    {
                        if ((ban_info.Length >= 3) && ban_info[2] == "a")
                        {
                            ret_list.Add(rets);
                        }
                    }
                    if (jj == 0 || jj == 2)
                    {
                        if ((ban_info.Length == 2))
                        {
                            ret_list.Add(rets);
                        }
                    }
                }
            }
            web.Dispose();
            return ret_list;
        }

        /// <summary>
        /// Downloads into the working directory.
        /// </summary>
        public bool download_clouddb(List<string> web_down_files, List<string> down_filename, bool showmessage, bool search_exits)
        {
            return download_clouddb(web_down_files, down_filename, "", showmessage, search_exits);
        }

        /// <summary>
        /// Downloads web_down_files into the working directory or a subfolder, saving each under
        /// the name at the same index in down_filename. With search_exits, pairs whose remote file
        /// does not exist are dropped before the download, keeping both lists aligned;
        /// down_filename must then be at least as long as web_down_files. Success and failure
        /// popups go through show_popup_message when showmessage is set.
        /// </summary>
        public bool download_clouddb(List<string> web_down_files, List<string> down_filename, string downfolder, bool showmessage, bool search_exits)
        {
            dravalio.web_hamsu.Form1 web_hamsu = new dravalio.web_hamsu.Form1(1);

            List<string> new_down_list = new List<string>();
            List<string> new_kju_list = new List<string>();
            string down_folder;

            if (search_exits)
            {

                for (int i = 0; i < web_down_files.Count; i++)
                {
                    if (web_hamsu.file_exist(web_down_files[i]))
                    {
                        new_down_list.Add(web_down_files[i]);
                        new_kju_list.Add(down_filename[i]);
                    }
                }
            }
            else
            {
                // Without filtering, the caller's own list objects are passed straight to the web
                // helper.
                new_down_list = web_down_files;
                new_kju_list = down_filename;
            }

            down_folder = ".\\";
            if (downfolder != "")
            {
                // A non-empty downfolder is taken relative to the working directory.
                down_folder = ".\\" + downfolder + "\\";
            }

            if (!web_hamsu.down_filelist_fromweb(down_folder, new_down_list, new_kju_list, true, "0", "클라우드로부터 자료를 가져오고 있습니다..."))
            {
                if (showmessage)
                {
                    show_popup_message("클라우드로부터 자료를 다운받는 데 실패했습니다.   ", kjuclass.Form1.image_selection.error);
                }
                return false;
            }
            else
            {
                if (showmessage)
                {
                    show_popup_message("클라우드로부터 자료를 가져왔습니다.   ", kjuclass.Form1.image_selection.success);
                }
                return true;
            }
        }

        /// <summary>
        /// Password variant that downloads into the working directory.
        /// </summary>
        public bool download_clouddb(List<string> web_down_files, List<string> down_filename, List<string> pasword, bool showmessage, bool search_exits)
        {
            return download_clouddb(web_down_files, down_filename, pasword, "", showmessage, search_exits);
        }

        /// <summary>
        /// Same as the other download_clouddb overload but with one password per file; filtering
        /// keeps all three lists aligned by index, so pasword must be at least as long as
        /// web_down_files.
        /// </summary>
        public bool download_clouddb(List<string> web_down_files, List<string> down_filename, List<string> pasword, string downfolder, bool showmessage, bool search_exits)
        {
            dravalio.web_hamsu.Form1 web_hamsu = new dravalio.web_hamsu.Form1(1);

            List<string> new_down_list = new List<string>();
            List<string> new_kju_list = new List<string>();
            List<string> new_password = new List<string>();
            string down_folder;


            if (search_exits)
            {
                for (int i = 0; i < web_down_files.Count; i++)
                {
                    if (web_hamsu.file_exist(web_down_files[i]))
                    {
                        new_down_list.Add(web_down_files[i]);
                        new_kju_list.Add(down_filename[i]);
                        new_password.Add(pasword[i]);
                    }
                }
            }
            else
            {
                new_down_list = web_down_files;
                new_kju_list = down_filename;
                new_password = pasword;
            }

            down_folder = ".\\";
            if (down_folder != "")
            {
                down_folder = down_folder + downfolder + "\\";
            }

            if (!web_hamsu.down_filelist_fromweb(down_folder, new_down_list, new_kju_list, true, new_password, "클라우드로부터 자료를 가져오고 있습니다..."))
            {
                if (showmessage)
                {
                    show_popup_message("클라우드로부터 자료를 다운받는 데 실패했습니다.   ", kjuclass.Form1.image_selection.error);
                }
                return false;
            }
            else
            {
                if (showmessage)
                {
                    show_popup_message("클라우드로부터 자료를 가져왔습니다.   ", kjuclass.Form1.image_selection.success);
                }
                return true;
            }
        }

        /// <summary>
        /// Reads the shared registry text now/jundamreg from the web; returns it only if it
        /// contains the 'ヲ' separator, and "" otherwise or on any exception.
        /// </summary>
        public string jundamreg_load()
        {
            try
            {
                string reltext = "";
                string jj = "jundamreg";

                dravalio.web_hamsu.Form1 web = new dravalio.web_hamsu.Form1(1);
                reltext = web.read_web_textfile_nae("now/" + jj);
                web.Dispose();
                if (reltext.Contains("ヲ"))
                {
                    return reltext;
                }
                return "";
            }
            catch
            {
                return "";
            }

        }

        public bool jundamreg_load_and_save(string nn)
        {
            return jundamreg_load_and_save(nn, true);
        }

        /// <summary>
        /// Merges the caller's entry nn into the shared now/jundamreg text and writes it back.
        /// Records are separated by 'コ', each holding a year, 'ヲ', and items separated by 'レ'.
        /// Returns false when offline, when nn is empty, when the reply contains the marker
        /// character checked below, or when the write fails.
        /// </summary>
        public bool jundamreg_load_and_save(string nn, bool jundam)
        {
            try
            {
                if (!Class1.IsConnectedToInternet())
                {
                    return false;
                }
                if (nn == "")
                {
                    return false;
                }

                string reltext = "";
                string jj = "jundamreg";

                dravalio.web_hamsu.Form1 web = new dravalio.web_hamsu.Form1(1);
                reltext = web.read_web_textfile_nae("now/" + jj);
                // A reply containing this marker character is treated as a failed read and nothing
                // is written.
                if (reltext.Contains("ロ"))
                {
                    return false;
                }
                // A long reply mentioning HTTP404, or the value "#0", is treated as an empty
                // registry, so the caller's entry becomes the only record.
                if (reltext.Length > 200 && reltext.Contains("HTTP404"))
                {
                    reltext = "";
                }

                if (reltext == "#0")
                {
                    reltext = "";
                }

                List<string> jundam_all = new List<string>();
                // With jundam true, nn is "yearヲitemレitem…"; the caller's items replace its whole
                // year record, and any of them listed under other years are removed there.
                if(jundam)
                {
                    List<string> jundam_my = new List<string>();
                    string[] nn_arr = nn.Split(new char[] { 'ヲ' });
                    string my_year = nn_arr[0];
                    if (nn_arr.Length >= 2)
                    {
                        foreach (string nn_a in nn_arr[1].Split(new char[] { 'レ' }))
                        {
                            jundam_my.Add(nn_a);
                            string sss = my_year + "ヲ" + nn_a;
                            if (!jundam_all.Contains(sss))
                            {
                                jundam_all.Add(sss);
                            }
                        }
                    }

                    string[] all = reltext.Split(new char[] { 'コ' });
                    foreach (string all_tot in all)
                    {
                        string[] all_t_nns = all_tot.Split(new char[] { 'ヲ' });
                        string all_year = all_t_nns[0];
                        // Example: remote records "1ヲxレy" and "2ヲz" with nn "2ヲy" give entries
                        // "2ヲy" and "1ヲx"; year 2's old item z is dropped because the caller's
                        // record replaces it, and y leaves year 1 because the caller now lists it.
                        if (my_year != all_year && all_t_nns.Length >= 2)
                        {
                            foreach (string all_nn_t in all_t_nns[1].Split(new char[] { 'レ' }))
                            {
                                if (!jundam_my.Contains(all_nn_t))
                                {
                                    string sss = all_year + "ヲ" + all_nn_t;
                                    if (!jundam_all.Contains(sss))
                                    {
                                        jundam_all.Add(sss);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With jundam false each item of nn is "key_value" and is regrouped under its
                    // key: nn "7ヲ3_a" gives the entry "3ヲ7_a". Remote items containing the
                    // caller's year text anywhere are dropped, so the caller's items take their
                    // place.
                    string[] nn_arr = nn.Split(new char[] { 'ヲ' });
                    string my_year = nn_arr[0];
                    if (nn_arr.Length >= 2)
                    {
                        foreach (string nn_a in nn_arr[1].Split(new char[] { 'レ' }))
                        {
                            string[] nn_nn = nn_a.Split(new char[] { '_' });

                            if (nn_nn.Length >= 2)
                            {
                                string sss = nn_nn[0] + "ヲ" + nn_arr[0] + "_" + nn_nn[1];
                                if (!jundam_all.Contains(sss))
                                {
                                    jundam_all.Add(sss);
                                }
                            }
                        }
                    }

                    string[] all = reltext.Split(new char[] { 'コ' });
                    foreach (string all_tot in all)
                    {
                        string[] all_t_nns = all_tot.Split(new char[] { 'ヲ' });
                        string all_year = all_t_nns[0];
                        if (all_t_nns.Length >= 2)
                        {
                            foreach (string all_nn_t in all_t_nns[1].Split(new char[] { 'レ' }))
                            {
                                if (!all_nn_t.Contains(my_year))
                                {
                                    string sss = all_year + "ヲ" + all_nn_t;
                                    if (!jundam_all.Contains(sss))
                                    {
                                        jundam_all.Add(sss);
                                    }
                                }
                            }
                        }
                    }
                }


                // Sorting places entries of the same year next to each other so the loop below can
                // fold them into one record.
                jundam_all.Sort();

                List<string> year_select_list = new List<string>();
                string reret = "";

                // The first entry of a year opens a record "コyearヲitem" and later entries of that
                // year append "レitem"; the example above becomes "1ヲxコ2ヲy" once the leading 'コ' is
                // trimmed.
                foreach (string aa in jundam_all)
                {
                    string[] r2s = aa.Split(new char[] { 'ヲ' });
                    if (r2s.Length >= 2)
                    {
                        if (!year_select_list.Contains(r2s[0]))
                        {
                            year_select_list.Add(r2s[0]);
                            reret = reret + "コ" + aa;
                        }
                        else
                        {
                            reret = reret + "レ" + r2s[1];
                        }
                    }
                }

                reret = reret.TrimStart(new char[] { 'コ' });

                bool okk = web.edit_web_textfile("now/" + jj, reret);
                web.Dispose();

                return okk;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Merges nn into now/jundamreg in a simpler way: nn is placed first as given, then every
        /// remote record follows with the items whose text occurs in nn removed, and a remote
        /// record of the caller's own year keeps only its year and separator. Failure cases match
        /// jundamreg_load_and_save.
        /// </summary>
        public bool jundamreg_load_and_save_old(string nn)
        {
            try
            {
                if (!Class1.IsConnectedToInternet())
                {
                    return false;
                }
                if (nn == "")
                {
                    return false;
                }

                string reltext = "";
                string jj = "jundamreg";

                dravalio.web_hamsu.Form1 web = new dravalio.web_hamsu.Form1(1);
                reltext = web.read_web_textfile_nae("now/" + jj);
                if (reltext.Contains("ロ"))
                {
                    return false;
                }
                if (reltext.Length > 200 && reltext.Contains("HTTP404"))
                {
                    reltext = "";
                }

                if (reltext == "#0")
                {
                    reltext = "";
                }

                // nns is the caller's year, the text before the first 'ヲ' in nn.
                string nns = nn.Split(new char[] { 'ヲ' })[0];
                string sss = "";

                sss = nn + "コ";
                foreach (string aa in reltext.Split(new char[] { 'コ' }))
                {
                    string[] r2s = aa.Split(new char[] { 'ヲ' });
                    string t_tot = r2s[0] + "ヲ";

                    if (r2s.Length >= 2)
                    {
                        if (r2s[0] != nns)
                        {
                            foreach (string cc in r2s[1].Split(new char[] { 'レ' }))
                            {
                                // A substring test against all of nn, so an item is dropped
                                // whenever its text occurs anywhere in nn, not only as a whole
                                // item.
                                if (!nn.Contains(cc))
                                {
                                    t_tot = t_tot + cc + "レ";
                                }
                            }
                        }
                    }

                    t_tot = t_tot.TrimEnd(new char[] { 'レ' });
                    sss = sss + t_tot + "コ";
                }

                sss = sss.TrimEnd(new char[] { 'コ' });

                bool okk = web.edit_web_textfile("now/" + jj, sss);
                web.Dispose();

                return okk;
            }
            catch
            {
                return false;
            }
        }
        
        
        public void copy_banname__to_banname()
        {
            
        }

        public void copy_banname__to_banname_b()
        {
            
        }

        public void copy_banname__to_banname_b_jd()
        {
           
        }

        public bool copy_banname_from_banname()
        {
            
            return true;
        }

        public bool copy_banname_from_banname_b()
        {
            

            return true;
        }

        public bool copy_banname_from_banname_b_jd()
        {
            return true;
        }

        /// <summary>
        /// Reads the whole file with StreamReader's default UTF-8 decoding; a missing file throws
        /// to the caller, which download_manual catches.
        /// </summary>
        public string read_text_fromfile(string urll)
        {
            System.IO.StreamReader sr = new System.IO.StreamReader(urll);
            string sor = sr.ReadToEnd();
            sr.Close();
            return sor;
        }

        /// <summary>
        /// Overwrites filename with nae as UTF-8; any exception gives false.
        /// </summary>
        public bool write_text_to_file(string filename, string nae)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(filename))
                {
                    sw.Write(nae);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The designer labels this button "test"; a click runs gaedb_amho_search and discards its
        /// result.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
           gaedb_amho_search();
        }

        /// <summary>
        /// Checks seven INI files for two expected words each and restores any that lack them from
        /// the bundled archive, then with checkall also runs the database checks and the data
        /// repair routines. Returns the total of restored files and changed records, and with
        /// checkall sets the gydbchanged flags when that total is above zero or ayear is "0".
        /// </summary>
        public int repair_db(bool checkall)
        {
            int ret = 0;
            System.Collections.Generic.List<string> copy_filelist = new System.Collections.Generic.List<string>();
            string fname = "smm.ini";
            // A missing file reads as "" and so always counts as damaged.
            string fContents = get_fromfile(fname);
            if (!fContents.Contains("jugan") || !fContents.Contains("gumjung"))
            {
                copy_filelist.Add(fname);
                ret += 1;
            }

            fname = "printform_gipil.ini";
            fContents = get_fromfile(fname);
            if (!fContents.Contains("print") || !fContents.Contains("print_ini"))
            {
                copy_filelist.Add(fname);
                ret += 1;
            }

            fname = "printhml.ini";
            fContents = get_fromfile(fname);
            if (!fContents.Contains("printform") || !fContents.Contains("gyangsic"))
            {
                copy_filelist.Add(fname);
                ret += 1;
            }

            fname = "sett.ini";
            fContents = get_fromfile(fname);
            if (!fContents.Contains("set") || !fContents.Contains("st2week"))
            {
                copy_filelist.Add(fname);
                ret += 1;
            }

            fname = "suh.ini";
            fContents = get_fromfile(fname);
            if (!fContents.Contains("suhang") || !fContents.Contains("submal"))
            {
                copy_filelist.Add(fname);
                ret += 1;
            }

            fname = "suutil.ini";
            fContents = get_fromfile(fname);
            if (!fContents.Contains("seat") || !fContents.Contains("name"))
            {
                copy_filelist.Add(fname);
                ret += 1;
            }

            fname = "weektable.ini";
            fContents = get_fromfile(fname);
            if (!fContents.Contains("weektable") || !fContents.Contains("weekset"))
            {
                copy_filelist.Add(fname);
                ret += 1;
            }
            // The archive is extracted into bin\ only when at least one file needs restoring, and
            // only the damaged files are copied back over the working copies.
            if (copy_filelist.Count > 0)
            {
                var unzip = new dravalio.schoolmaster.kju_zip_class.kju_zip();
                unzip.unzip_files("sdb\\gdb\\gdb", @"bin\");
                foreach (string fname2 in copy_filelist)
                {
                    System.IO.File.Copy("bin\\" + fname2, fname2, true);
                }
            }

            if (checkall)
            {
                var pp = new dravalio.schoolmaster.login_com.popup2(1);
                // mdb_test_repair_login returns one entry per database it had to repair; when
                // there are any, the .ldb lock files in the working directory are deleted,
                // skipping those still in use.
                System.Collections.Generic.List<string> r2 = pp.mdb_test_repair_login(false);
                if (r2.Count != 0)
                {
                    ret += r2.Count;
                    foreach (string s in System.IO.Directory.GetFiles(".\\", "*.ldb", System.IO.SearchOption.TopDirectoryOnly))
                    {
                        try
                        {
                            System.IO.File.Delete(s);
                        }
                        catch { }
                    }
                }

                string ayear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
                // ayear "0" runs only the mode-400 apply_alldata form; other years run the record
                // checks in order: duplicate fixed items, SjPage, the hangsa chain, apply_alldata,
                // then check_jindo.
                if (ayear == "0")
                {
                    var pp2 = new dravalio.schoolmaster.apply_alldata.Form1(400, true);
                    pp2.ShowDialog();
                    pp2.Dispose();
                }
                else
                {
                    
                    // r9 from fix_jujae_gojung_jungbok is added to ret only after check_jindo; the
                    // result of fix_SjPage, if any, is not counted.
                    int r9 = fix_jujae_gojung_jungbok();
                    new dravalio.schoolmaster.sm_gong_hamsu.sm_hamsu().fix_SjPage(true);
                    
                    ret += fix_damim_hangsa_error();
                    
                    this.apply_alldata();

                    int r3 = check_jindo();
                    ret += r3;
                    ret += r9;
                }

                // For ayear "0" the flags are always set, since the mode-400 form's changes are
                // not counted in ret.
                if (ret > 0 || ayear == "0")
                {
                    inicls.IniControl.setIni(".\\setschool.ini", "school", "gydbchanged", "1");
                    inicls.IniControl.setIni(".\\setschool.ini", "school", "gydbchanged2", "1");
                    
                }
            }

            return ret;
        }

        /// <summary>
        /// Runs the hangsa record checks against sm_md.mdb in a fixed order: orphaned hangsasubj
        /// rows are removed before subject names are checked, duplicates are merged before missing
        /// rows are added, and banh rows without a matching huhangsa entry are removed last.
        /// hangsa_subj_fix adds nothing to the count.
        /// </summary>
        private int fix_damim_hangsa_error()
        {
            int ret = 0;
            ret += huhangsa_validate_fix();
            hangsa_subj_fix();
            ret += fix_hangsasubj_nae_jungbok();
            ret += fix_hangsasubj_isnot();
            ret += dan_hangsa_jj_fix();
            ret += fix_banhangsa_mu();
            return ret;
        }

        //새로 연결된 데이터베이스에서 작업해야 할 경우
        public int fix_damim_hangsa_error(System.Data.OleDb.OleDbConnection Conn_smmd)
        {
            // Runs the same steps on the caller's open connection, except hangsa_subj_fix, which
            // works through Form_haksa rather than a connection; the caller keeps ownership of the
            // connection and closes it.
            int ret = 0;
            ret += huhangsa_validate_fix(Conn_smmd);
            ret += fix_hangsasubj_nae_jungbok(Conn_smmd);
            ret += fix_hangsasubj_isnot(Conn_smmd);
            ret += dan_hangsa_jj_fix(Conn_smmd);
            ret += fix_banhangsa_mu(Conn_smmd);
            return ret;
        }

        /// <summary>
        /// Delegates to apply_alldata.Form1.fix_sj_gojung_jujae and returns its count.
        /// </summary>
        private int fix_jujae_gojung_jungbok()
        {
            dravalio.schoolmaster.apply_alldata.Form1 pp = new dravalio.schoolmaster.apply_alldata.Form1("1");
            int cnt = pp.fix_sj_gojung_jujae();
            pp.Dispose();
            return cnt;
        }
        
        /// <summary>
        /// Opens apply_alldata in mode 103 when usd.ini's aban equals the role name tested here,
        /// otherwise in mode 510 followed by Form_haksa.delete_otherYear_hangsa for the current
        /// year; both dialogs are modal and placed by pr_size and pr_point.
        /// </summary>
        private void apply_alldata()
        {
            string ayear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
            bool doOne = false;
            if (inicls.IniControl.getIni(".\\usd.ini", "login", "aban") == "교육과정담당자")
            {
                doOne = true;
            }
            if (doOne)
            {
                dravalio.schoolmaster.apply_alldata.Form1 pp = new schoolmaster.apply_alldata.Form1(103, pr_size, pr_point);
                pp.ShowDialog();
                pp.Dispose();
            }
            else
            {
                dravalio.schoolmaster.apply_alldata.Form1 pp = new schoolmaster.apply_alldata.Form1(510, pr_size, pr_point);
                pp.ShowDialog();
                pp.Dispose();

                sm_main.Form_haksa pp2 = new sm_main.Form_haksa(1);
                pp2.delete_otherYear_hangsa(ayear);
                pp2.Dispose();
            }

        }

        /// <summary>
        /// Delegates subject-name validation to Form_haksa.fix_subjname_validate.
        /// </summary>
        private void hangsa_subj_fix()
        {
            sm_main.Form_haksa hhaksa = new sm_main.Form_haksa(1);
            hhaksa.fix_subjname_validate();
        }

        /// <summary>
        /// ayear "0" uses the variant that checks all years; other years check only rows flagged
        /// for that year.
        /// </summary>
        private int huhangsa_validate_fix()
        {
            int ii = 0;
            if (inicls.IniControl.getIni(".\\usd.ini", "login", "ayear") == "0")
            {
                ii = check_hangsasunj_huhangsa_jd();
            }
            else
            {
                ii = check_hangsasunj_huhangsa();
            }
            return ii;
        }

        private int huhangsa_validate_fix(System.Data.OleDb.OleDbConnection Conn_smmd)
        {
            int ii = 0;
            if (inicls.IniControl.getIni(".\\usd.ini", "login", "ayear") == "0")
            {
                ii = check_hangsasunj_huhangsa_jd(Conn_smmd);
            }
            else
            {
                ii = check_hangsasunj_huhangsa(Conn_smmd);
            }
            return ii;
        }

        /// <summary>
        /// Delegates to apply_alldata.Form1.fix_dan_hangsa_jj, which uses its own connection, and
        /// returns the count.
        /// </summary>
        private int dan_hangsa_jj_fix()
        {
            dravalio.schoolmaster.apply_alldata.Form1 pp = new dravalio.schoolmaster.apply_alldata.Form1("1");
            int cnt = pp.fix_dan_hangsa_jj();
            pp.Dispose();
            return cnt;
        }
        /// <summary>
        /// Same delegation on the caller's open connection.
        /// </summary>
        private int dan_hangsa_jj_fix(System.Data.OleDb.OleDbConnection Conn_smmd)
        {
            dravalio.schoolmaster.apply_alldata.Form1 pp = new dravalio.schoolmaster.apply_alldata.Form1("1");
            int cnt = pp.fix_dan_hangsa_jj(Conn_smmd);
            pp.Dispose();
            return cnt;
        }

        /// <summary>
        /// Renumbers the sno column of each subject table in sj1.mdb and sj2.mdb to 1..n, and for
        /// non-zero years rewrites category values in the 통 and 창 tables from year_table; returns
        /// the number of rows changed. For ayear "0" the table list comes from jundam.mdb instead
        /// of orid.ini, and users whose aban is the role name tested here are skipped with 0.
        /// </summary>
        private int check_jindo()
        {
            int cnt = 0;
            string ayear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
            // The three subjects listed together as "바,슬,즐" share one table named 통, so they are
            // replaced by that single name before splitting; tables A and B are always checked as
            // well.
            string[] subjs = inicls.IniControl.getIni(".\\orid.ini", "subj", ayear).Replace("바,슬,즐", "통").Split(new char[] { ',' });
            
            string sqlcon = "", subjyangs = "";
            string conns = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
            string conns2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
            System.Data.OleDb.OleDbDataReader Rdr;
            System.Collections.Generic.List<string> yangs = new System.Collections.Generic.List<string>(subjs);
            yangs.Add("A");
            yangs.Add("B");
            
            string ac = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
            System.Data.OleDb.OleDbConnection Conn, Conn2, Conn_y;

            if (ayear == "0")
            {
                if (inicls.IniControl.getIni(".\\usd.ini", "login", "aban") == "교육과정담당자")
                {
                    return 0;
                }

                yangs.Clear();
                
                var Conn_jd = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=jundam.mdb");
                Conn_jd.Open();
                sqlcon = "Select jyear, jban, jsubj From jundam";
                var Comm_jd = new System.Data.OleDb.OleDbCommand(sqlcon, Conn_jd);
                Rdr = Comm_jd.ExecuteReader();
                string tname = "";
                while (Rdr.Read())
                {
                    // With ayear "0" the table name is jyear plus the first character of jsubj,
                    // listed once each.
                    tname = Rdr[0].ToString() + Rdr[2].ToString()[0].ToString();
                    if (!yangs.Contains(tname))
                    {
                        yangs.Add(tname);
                    }
                }
                Rdr.Close();
                
                Conn_jd.Close();
            }

            Conn = new System.Data.OleDb.OleDbConnection(conns);
            Conn.Open();
            Conn2 = new System.Data.OleDb.OleDbConnection(conns2);
            Conn2.Open();


            Conn_y = new System.Data.OleDb.OleDbConnection(ac);
            Conn_y.Open();

            // year_table values of a single space are cleared so the lookups below see them as
            // empty.
            sqlcon = "update year_table set asubj ='' where asubj = ' '";
            var Comm_y = new System.Data.OleDb.OleDbCommand(sqlcon, Conn_y);
            Comm_y.ExecuteNonQuery();

            foreach (string s in yangs)
            {
                int j = 1;
                sqlcon = "Select sno From " + s + " order by sno";
                var Comm = new System.Data.OleDb.OleDbCommand(sqlcon, Conn);
                Rdr = Comm.ExecuteReader();
                int k;
                // Rows are read in ascending sno and given 1, 2, 3 and so on; for example sno 1,
                // 2, 5, 6 becomes 1, 2, 3, 4 with two updates counted. Because j never exceeds k
                // and earlier rows already hold 1 to j-1, no row holds j at the moment of an
                // update.
                while (Rdr.Read())
                {
                    k = Rdr.GetInt32(0);
                    if (j != k)
                    {
                        sqlcon = "update " + s + " set sno = " + j.ToString() + " where sno = " + k.ToString();
                        var Comm2 = new System.Data.OleDb.OleDbCommand(sqlcon, Conn);
                        Comm2.ExecuteNonQuery();
                        cnt += 1;
                    }
                    j += 1;
                }
                Rdr.Close();

                j = 1;
                sqlcon = "Select sno From " + s + " order by sno";
                // The same table in sj2.mdb is renumbered independently.
                var Comm3 = new System.Data.OleDb.OleDbCommand(sqlcon, Conn2);
                Rdr = Comm3.ExecuteReader();
                while (Rdr.Read())
                {
                    k = Rdr.GetInt32(0);
                    if (j != k)
                    {
                        sqlcon = "update " + s + " set sno = " + j.ToString() + " where sno = " + k.ToString();
                        var Comm4 = new System.Data.OleDb.OleDbCommand(sqlcon, Conn2);
                        Comm4.ExecuteNonQuery();
                        cnt += 1;
                    }
                    j += 1;
                }
                Rdr.Close();

            }

            // In the 통 table, rows whose ayoung is not one of the three allowed subject characters
            // take the year_table subject for their sgno, and any other lookup result, including
            // none, becomes 즐.
            if (ayear == "1" || ayear == "2")
            {
                sqlcon = "Select sno, ayoung, sgno From 통";

                var Comm = new System.Data.OleDb.OleDbCommand(sqlcon, Conn);
                Rdr = Comm.ExecuteReader();
                while (Rdr.Read())
                {
                    subjyangs = Rdr[1].ToString();
                    if (subjyangs != "바" && subjyangs != "슬" && subjyangs != "즐")
                    {
                        string new_subj = get_year_table_subj(Rdr[2].ToString(), Conn_y);
                        if (new_subj != "즐" && new_subj != "슬" && new_subj != "바")
                        {
                            new_subj = "즐";
                        }

                        var Comm2 = new System.Data.OleDb.OleDbCommand("update 통 set ayoung = '" + new_subj + "' where sno = " + Rdr[0].ToString(), Conn);
                        Comm2.ExecuteNonQuery();
                        cnt += 1;
                    }
                }
                Rdr.Close();

                var Comm3 = new System.Data.OleDb.OleDbCommand(sqlcon, Conn2);
                Rdr = Comm3.ExecuteReader();
                while (Rdr.Read())
                {
                    subjyangs = Rdr[1].ToString();
                    if (subjyangs != "바" && subjyangs != "슬" && subjyangs != "즐")
                    {
                        string new_subj = get_year_table_subj(Rdr[2].ToString(), Conn_y);
                        if (new_subj != "즐" && new_subj != "슬" && new_subj != "바")
                        {
                            new_subj = "즐";
                        }

                        var Comm2 = new System.Data.OleDb.OleDbCommand("update 통 set ayoung = '" + new_subj + "' where sno = " + Rdr[0].ToString(), Conn2);
                        Comm2.ExecuteNonQuery();
                        cnt += 1;
                    }
                }
                Rdr.Close();
            }

            // In the 창 table, rows whose sgs is not one of the five full activity names listed
            // take the year_table code for their sgno, expanded by fix_chang_long.
            if (ayear != "0")
            {
                sqlcon = "Select sno, sgs, sgno From 창";
                var Comm = new System.Data.OleDb.OleDbCommand(sqlcon, Conn);
                Rdr = Comm.ExecuteReader();
                while (Rdr.Read())
                {
                    subjyangs = Rdr[1].ToString();
                    if (subjyangs != "자율활동" && subjyangs != "동아리활동" && subjyangs != "진로활동" && subjyangs != "봉사활동" && subjyangs != "자율⋅자치활동")
                    {
                        string new_subj = get_year_table_subj(Rdr[2].ToString(), Conn_y);
                        new_subj = fix_chang_long(new_subj);

                        var Comm2 = new System.Data.OleDb.OleDbCommand("update 창 set sgs = '" + new_subj + "' where sno = " + Rdr[0].ToString(), Conn);
                        Comm2.ExecuteNonQuery();
                        cnt += 1;
                    }
                }
                Rdr.Close();

                var Comm3 = new System.Data.OleDb.OleDbCommand(sqlcon, Conn2);
                Rdr = Comm3.ExecuteReader();
                while (Rdr.Read())
                {
                    subjyangs = Rdr[1].ToString();
                    if (subjyangs != "자율활동" && subjyangs != "동아리활동" && subjyangs != "진로활동" && subjyangs != "봉사활동" && subjyangs != "자율⋅자치활동")
                    {
                        string new_subj = get_year_table_subj(Rdr[2].ToString(), Conn_y);
                        new_subj = fix_chang_long(new_subj);

                        var Comm2 = new System.Data.OleDb.OleDbCommand("update 창 set sgs = '" + new_subj + "' where sno = " + Rdr[0].ToString(), Conn2);
                        Comm2.ExecuteNonQuery();
                        cnt += 1;
                    }
                }
                Rdr.Close();

                // After both databases are rewritten, apply_alldata.Form1 receives all three open
                // connections for a further pass; the connections are closed only afterwards.
                dravalio.schoolmaster.apply_alldata.Form1 pp = new dravalio.schoolmaster.apply_alldata.Form1("1");
                pp.fix_chang_youngyuk_sj_year_time(Conn, Conn2, Conn_y);
                pp.Dispose();
            }

            Conn.Close();
            Conn2.Close();
            Conn_y.Close();
            return cnt;
        }

        /// <summary>
        /// Returns asubj of the first year_table row whose anow equals sgno, or "" for an empty
        /// sgno or no match; sgno is passed as a parameter, not built into the SQL.
        /// </summary>
        private string get_year_table_subj(string sgno, System.Data.OleDb.OleDbConnection Conny)
        {
            if (sgno == "")
            {
                return "";
            }

            string reltr = "";
            var Comm = new System.Data.OleDb.OleDbCommand("Select asubj From year_table Where anow = ?", Conny);
            Comm.Parameters.AddWithValue("@anow", sgno);
            var Rdr = Comm.ExecuteReader();
            while (Rdr.Read())
            {
                reltr = Rdr[0].ToString();
                break;
            }
            Rdr.Close();
            return reltr;
        }

        /// <summary>
        /// Expands a one-character activity code to its full name, e.g. "동" gives "동아리활동"; any
        /// other code, including "", maps to "자율활동".
        /// </summary>
        private string fix_chang_long(string a)
        {
            if (a == "자")
            {
                return "자율활동";
            }
            else if (a == "동")
            {
                return "동아리활동";
            }
            else if (a == "봉")
            {
                return "봉사활동";
            }
            else if (a == "진")
            {
                return "진로활동";
            }
            else if (a == "안")
            {
                return "안전한생활";
            }
            return "자율활동";
        }

        /// <summary>
        /// Returns the whole file with default UTF-8 decoding, or "" when the file does not exist,
        /// so repair_db treats a missing INI file as damaged.
        /// </summary>
        private string get_fromfile(string urll)
        {
            string sor = "";
            if (System.IO.File.Exists(urll))
            {
                using (var sr = new System.IO.StreamReader(urll))
                {
                    sor = sr.ReadToEnd();
                }
                return sor;
            }
            return sor;
        }

        /// <summary>
        /// Opens sm_md.mdb, runs the connection overload and closes it again.
        /// </summary>
        public int fix_banhangsa_mu()
        {
            var Conn_smmd = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Conn_smmd.Open();
            int reti = fix_banhangsa_mu(Conn_smmd);
            Conn_smmd.Close();
            return reti;
        }

        /// <summary>
        /// Deletes each banh row for which huhangsa has no row of huha '4' or '6' with the same
        /// date (shmd = mmdd), name (nayoung = hname) and period (huchasi = chasi) and with the
        /// flag column for the row's year set; returns how many were deleted.
        /// </summary>
        public int fix_banhangsa_mu(System.Data.OleDb.OleDbConnection Connsmmd)
        {
            
            int cnt = 0;
            
            System.Collections.Generic.List<string> dellist = new System.Collections.Generic.List<string>();

            var com = new System.Data.OleDb.OleDbCommand("Select ayear, mmdd, chasi, hname, sno From banh", Connsmmd);
            var rr = com.ExecuteReader();
            while (rr.Read())
            {
                string sno = rr[4].ToString();
                bool hasMan = false;
                // The flag column name y + ayear comes from the banh row itself, so rows of
                // different years are checked against different columns. OLE DB '?' placeholders
                // bind by position, so the parameters must be added in the order they appear.
                var com2 = new System.Data.OleDb.OleDbCommand(@"Select huno From huhangsa Where shmd = ? and huha in ('4', '6') and nayoung = ? and y"
                    + rr[0].ToString() + " = '1' and huchasi = ?", Connsmmd);
                com2.Parameters.AddWithValue("@shmd", rr[1].ToString());
                com2.Parameters.AddWithValue("@nayoung", rr[3].ToString());
                com2.Parameters.AddWithValue("@huchasi", rr[2].ToString());
                var rr2 = com2.ExecuteReader();
                while (rr2.Read())
                {
                    hasMan = true;
                    break;
                }
                rr2.Close();

                if (!hasMan)
                {
                    dellist.Add(sno);
                }
            }
            rr.Close();

            // Deletions run after the reader is closed, from the list collected above.
            foreach (string s in dellist)
            {
                var com2 = new System.Data.OleDb.OleDbCommand(@"delete from banh where sno = " + s, Connsmmd);
                com2.ExecuteNonQuery();
                cnt += 1;
            }

            return cnt;
        }
        /// <summary>
        /// Uses the user folder named in usd.ini.
        /// </summary>
        public void write_file_writetime()
        {
            write_file_writetime(inicls.IniControl.getIni(".\\usd.ini", "login", "user"));
        }

        /// <summary>
        /// Writes every snapshot that applies to the user.
        /// </summary>
        public void write_file_writetime(string user_dir)
        {
            write_file_writetime(user_dir, false);
        }
        
        /// <summary>
        /// Records the names and last-write times of a fixed set of working-directory files so
        /// ischanged_file can later tell whether any changed. Three files are always listed; users
        /// whose folder name lacks the role name tested here get seven more, while the role's users
        /// also get the wfiles_adm snapshot.
        /// </summary>
        public void write_file_writetime(string user_dir, bool only_admcloud)
        {
            System.Collections.Generic.List<string> noList = new System.Collections.Generic.List<string>();
            noList.Add("gsisup.mdb");
            noList.Add("sm_md.mdb");
            noList.Add("printhml.ini");
            

            bool doAdmin = false;
            if (user_dir.Contains("교육과정담당자"))
            {
                doAdmin = true;
            }
            else
            {
                noList.Add("subsammy.mdb");
                noList.Add("sj1.mdb");
                noList.Add("sj2.mdb");
                noList.Add("suh_s.mdb");
                noList.Add("year_table.mdb");
                noList.Add("weektable.ini");
                noList.Add("printform_gipil.ini");
            }

            string nn = "";
            string outTimes = "";
            foreach (string s in noList)
            {
                string fname = System.IO.Path.GetFileName(s);
                nn += fname + ",";
                // Times are joined without separators, and ischanged_file rebuilds the string the
                // same way, so only the full concatenation is compared. GetLastWriteTime does not
                // throw for a missing file but returns a fixed placeholder time.
                outTimes += System.IO.File.GetLastWriteTime(fname).ToString();
                
            }

            // only_admcloud skips the ordinary wfiles snapshot, so it matters only for the role's
            // users.
            if (!only_admcloud)
            {
                writefile(nn.TrimEnd(new char[] { ',' }) + "レ" + outTimes, "wfiles", System.Text.Encoding.Unicode);
            }

            if (doAdmin)
            {
                writefile(nn.TrimEnd(new char[] { ',' }) + "レ" + outTimes, "wfiles_adm", System.Text.Encoding.Unicode);
            }
        }

        /// <summary>
        /// Uses the user folder named in usd.ini.
        /// </summary>
        public void write_file_writetime_old()
        {
            write_file_writetime_old(inicls.IniControl.getIni(".\\usd.ini", "login", "user"));
        }

        /// <summary>
        /// Snapshot variant built from the listing of user_dir: every file there except a fixed
        /// exclusion list is recorded to wfiles, with times read for the bare file name, that is
        /// from the working directory.
        /// </summary>
        public void write_file_writetime_old(string user_dir)
        {
            System.Collections.Generic.List<string> noList = new System.Collections.Generic.List<string>();
            noList.Add("busd.ams");
            noList.Add("sj.ini");
            noList.Add("usd.ini");
            noList.Add("bname.mdb");
            noList.Add("danwonp.mdb");
            noList.Add("gipil.mdb");

            if (!user_dir.Contains("교육과정담당자"))
            {
                noList.Add("sett.ini");
            }
            string[] fns2 = System.IO.Directory.GetFiles(user_dir);
            string nn = "";
            string outTimes = "";
            System.Collections.Generic.List<string> docList = new System.Collections.Generic.List<string>(fns2.Length);
            
            foreach (string fn in fns2)
            {
                string fname = System.IO.Path.GetFileName(fn);
                if (!noList.Contains(fname))
                {
                    docList.Add(fname);
                    nn += fname + ",";
                    outTimes += System.IO.File.GetLastWriteTime(fname).ToString();
                }
            }

            writefile(nn.TrimEnd(new char[] { ',' }) + "レ" + outTimes, "wfiles", System.Text.Encoding.Unicode);
        }

        /// <summary>
        /// Overwrites the file with nae in the given encoding; ischanged_file reads snapshots back
        /// as UTF-16, matching the Unicode encoding the callers here pass.
        /// </summary>
        private void writefile(string nae, string filename_withpath, System.Text.Encoding enc)
        {
            using (StreamWriter sw = new StreamWriter(filename_withpath, false, enc))
            {
                sw.Write(nae);
            }
        }

        /// <summary>
        /// Checks the ordinary wfiles snapshot.
        /// </summary>
        public bool ischanged_file()
        {
            return ischanged_file(false);
        }

        /// <summary>
        /// Returns true when the snapshot is missing, malformed or differs from the current
        /// last-write times; for the ordinary snapshot, down.ini's db changed value "1" also counts
        /// as changed. Any exception counts as changed too, so the answer on doubt is true.
        /// </summary>
        public bool ischanged_file(bool admincloud)
        {
            string filename = "wfiles";
            if (admincloud)
            {
                filename = "wfiles_adm";
            }
            else
            {
                if (inicls.IniControl.getIni(".\\down.ini", "db", "changed") == "1")
                {
                    return true;
                }
            }

            try
            {
                string[] log_r = get_fromfile2(filename ).Split(new char[] { 'レ' });
                if (log_r.Length < 2)
                {
                    return true;
                }

                string nn = "";
                foreach (string s in log_r[0].Split(new char[] { ',' }))
                {
                    nn += System.IO.File.GetLastWriteTime(s).ToString();
                }

                // Only an exact match of the rebuilt time string counts as unchanged.
                if (nn == log_r[1])
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Reads as UTF-16 to match writefile; a missing file throws into ischanged_file's catch.
        /// </summary>
        private string get_fromfile2(string urll)
        {
            System.IO.StreamReader sr = new System.IO.StreamReader(urll, System.Text.Encoding.Unicode);
            string sor = sr.ReadToEnd();
            sr.Close();
            return sor;
        }

        /// <summary>
        /// Returns the MAC address of the first IP-enabled adapter reported by WMI's
        /// Win32_NetworkAdapterConfiguration with colons removed, optionally followed by 'ヲ' and
        /// the computer name. If no adapter is IP-enabled the address part is empty; any exception
        /// returns "0" or "0ヲ0".
        /// </summary>
        public string GetMacAddress(bool computer_name)
        {
            try
            {
                System.Management.ManagementClass mc = new System.Management.ManagementClass("Win32_NetworkAdapterConfiguration");
                System.Management.ManagementObjectCollection moc = mc.GetInstances();
                string macAddress = string.Empty;
                foreach (System.Management.ManagementObject mo in moc)
                {
                    if (macAddress == string.Empty)
                    {
                        if ((bool)mo["IPEnabled"] == true)
                        {
                            macAddress = mo["MacAddress"].ToString();
                        }
                    }
                    // Each management object is disposed whether or not it was used.
                    mo.Dispose();
                }
                if (computer_name)
                {
                    return macAddress.Replace(":", "") + "ヲ" + System.Windows.Forms.SystemInformation.ComputerName;
                }
                else
                {
                    return macAddress.Replace(":", "");
                }
            }
            catch 
            {
                if (computer_name)
                {
                    return "0ヲ0";
                }
                else
                {
                    return "0";
                }
            }
        }

        /// <summary>
        /// Builds a 14-digit local timestamp yyyyMMddHHmmss by zero-padding each part, so a time of
        /// 9:05:07 ends in "090507"; with computer_name the machine name follows after 'ヲ'.
        /// </summary>
        public string get_yymmdd(bool computer_name)
        {
            DateTime dd = DateTime.Now;
            string ee = dd.Year.ToString() + conv_2num(dd.Month.ToString()) + conv_2num(dd.Day.ToString()) + conv_2num(dd.Hour.ToString()) + conv_2num(dd.Minute.ToString()) + conv_2num(dd.Second.ToString());
            if (computer_name)
            {
                return ee + "ヲ" + System.Windows.Forms.SystemInformation.ComputerName;
            }
            else
            {
                return ee;
            }
        }

        /// <summary>
        /// Pads a one-character number with a leading zero; longer input is returned as is.
        /// </summary>
        private string conv_2num(string a)
        {
            if(a.Length == 1)
            {
                return "0" + a;
            }
            return a;
        }

        /// <summary>
        /// Opens sm_md.mdb, removes hangsasubj rows that no longer match huhangsa, and when any
        /// were removed opens apply_alldata in mode 510 modally.
        /// </summary>
        public int check_hangsasunj_huhangsa()
        {
            var Conn_smmd = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Conn_smmd.Open();
            int cnt = check_hangsasunj_huhangsa(Conn_smmd);
            Conn_smmd.Close();
            if (cnt > 0)
            {
                dravalio.schoolmaster.apply_alldata.Form1 pp = new dravalio.schoolmaster.apply_alldata.Form1(510);
                pp.ShowDialog();
            }
            return cnt;
        }

        //새로 연결된 데이터베이스에서 작업해야 할 경우
        public int check_hangsasunj_huhangsa(System.Data.OleDb.OleDbConnection Conn)
        {
            // Only rows flagged for the user's year (column y + ayear = '1') are considered on
            // both sides. A hangsasubj row survives only if "mdno_ahname_huchasi" matches some
            // huhangsa "huno_nayoung_huchasi" with huha '4'; for example huhangsa huno 12, nayoung
            // X, huchasi "3,4" keeps the row with mdno 12, ahname X and huchasi "3,4". Returns the
            // number deleted.
            string ayear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
            string havingstr = "y" + ayear + " = '1'";
            System.Collections.Generic.List<string> huranges = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> delord = new System.Collections.Generic.List<string>();

            var Comm2 = new System.Data.OleDb.OleDbCommand(@"Select huno, nayoung, huchasi From huhangsa Where huha = '4' and " + havingstr, Conn);
            var Rdr2 = Comm2.ExecuteReader();
            string re_val;
            while (Rdr2.Read())
            {
                re_val = Rdr2[0].ToString() + "_" + Rdr2[1].ToString() + "_" + Rdr2[2].ToString();
                huranges.Add(re_val);
            }
            Rdr2.Close();

            var Comm = new System.Data.OleDb.OleDbCommand(@"Select mdno, ahname, huchasi, sno From hangsasubj Where " + havingstr, Conn);
            var Rdr = Comm.ExecuteReader();
            string sunj_val;
            
            while (Rdr.Read())
            {
                sunj_val = Rdr[0].ToString() + "_" + Rdr[1].ToString() + "_" + Rdr[2].ToString();
                if (!huranges.Contains(sunj_val))
                {
                    delord.Add(Rdr[3].ToString());
                }
            }
            Rdr.Close();


            // Deletion runs after the reader is closed, one statement per collected sno.
            foreach (string s in delord)
            {
                var Comm_del = new System.Data.OleDb.OleDbCommand(@"delete from hangsasubj where sno = " + s, Conn);
                Comm_del.ExecuteNonQuery();
            }
            return delord.Count;
        }

        /// <summary>
        /// All-years variant on its own connection to sm_md.mdb; unlike check_hangsasunj_huhangsa
        /// it opens no form afterwards.
        /// </summary>
        public int check_hangsasunj_huhangsa_jd()
        {
            var Conn_smmd = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Conn_smmd.Open();
            int cnt = check_hangsasunj_huhangsa_jd(Conn_smmd);
            Conn_smmd.Close();
            return cnt;
        }

        //새로 연결된 데이터베이스에서 작업해야 할 경우
        public int check_hangsasunj_huhangsa_jd(System.Data.OleDb.OleDbConnection Conn)
        {
            // Same key matching as the year-specific version but over all rows, without the year
            // flag filter, still limited to huha '4'.
            System.Collections.Generic.List<string> huranges = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> delord = new System.Collections.Generic.List<string>();

            var Comm2 = new System.Data.OleDb.OleDbCommand(@"Select huno, nayoung, huchasi From huhangsa Where huha = '4'", Conn);
            var Rdr2 = Comm2.ExecuteReader();
            string re_val;
            while (Rdr2.Read())
            {
                re_val = Rdr2[0].ToString() + "_" + Rdr2[1].ToString() + "_" + Rdr2[2].ToString();
                huranges.Add(re_val);
            }
            Rdr2.Close();

            var Comm = new System.Data.OleDb.OleDbCommand(@"Select mdno, ahname, huchasi, sno From hangsasubj", Conn);
            var Rdr = Comm.ExecuteReader();
            string sunj_val;

            while (Rdr.Read())
            {
                sunj_val = Rdr[0].ToString() + "_" + Rdr[1].ToString() + "_" + Rdr[2].ToString();
                if (!huranges.Contains(sunj_val))
                {
                    delord.Add(Rdr[3].ToString());
                }
            }
            Rdr.Close();


            foreach (string s in delord)
            {
                var Comm_del = new System.Data.OleDb.OleDbCommand(@"delete from hangsasubj where sno = " + s, Conn);
                Comm_del.ExecuteNonQuery();
            }
            return delord.Count;
        }

        /// <summary>
        /// Opens sm_md.mdb, runs the duplicate check and closes it.
        /// </summary>
        public int fix_hangsasubj_nae_jungbok()
        {
            var Conn_smmd = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Conn_smmd.Open();
            int cnt = fix_hangsasubj_nae_jungbok(Conn_smmd);
            Conn_smmd.Close();
            return cnt;
        }

        //새로 연결된 데이터베이스에서 작업해야 할 경우
        public int fix_hangsasubj_nae_jungbok(System.Data.OleDb.OleDbConnection Conn)
        {
            // Keeps one hangsasubj row per date-and-period pair (ahmd-ahchasi) and deletes the
            // rest, then checks each kept row's subject against huhangsa. Rows are read newest sno
            // first, so the highest sno of each pair is kept. Any exception ends the method with
            // the count so far.
            int cnt = 0;
            try
            {
                System.Collections.Generic.List<string> mddd_mdd = new System.Collections.Generic.List<string>();
                System.Collections.Generic.List<string> dellist = new System.Collections.Generic.List<string>();
                System.Collections.Generic.List<string> mdhhhh = new System.Collections.Generic.List<string>();
                System.Collections.Generic.List<int> total_index_list = new System.Collections.Generic.List<int>();

                var Comm = new System.Data.OleDb.OleDbCommand("Select ahmd, ahchasi, ahsubj, ahname, huchasi, huyear, sno From hangsasubj order by sno desc", Conn);
                var Rdr_hang = Comm.ExecuteReader();
                int d_index = 0;
                while (Rdr_hang.Read())
                {
                    string hangsa_month = Rdr_hang[0].ToString() + "-" + Rdr_hang[1].ToString();

                    // mdhhhh holds the kept row's fields joined by 'レ' at the same index as its
                    // key in mddd_mdd; each duplicate records that index so the kept row can be
                    // checked below.
                    d_index = mddd_mdd.IndexOf(hangsa_month);

                    if (d_index >= 0)
                    {
                        dellist.Add(Rdr_hang[6].ToString());
                        total_index_list.Add(d_index);
                    }
                    else
                    {
                        mddd_mdd.Add(hangsa_month);
                        mdhhhh.Add(Rdr_hang[0].ToString() + "レ" + Rdr_hang[1].ToString() + "レ" + Rdr_hang[2].ToString() + "レ" + Rdr_hang[3].ToString() + "レ" + Rdr_hang[4].ToString() + "レ" + Rdr_hang[5].ToString() + "レ" + Rdr_hang[6].ToString());
                    }
                }
                Rdr_hang.Close();

                if (dellist.Count > 0)
                {
                    foreach (string s in dellist)
                    {
                        var Comm_del = new System.Data.OleDb.OleDbCommand(@"delete from hangsasubj where sno = " + s, Conn);
                        Comm_del.ExecuteNonQuery();
                        cnt += 1;
                    }

                    string ayear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
                    sm_main.Form_haksa pp = new sm_main.Form_haksa(1);

                    // An index is recorded once per deleted duplicate, so a kept row with several
                    // duplicates is checked more than once, with the same outcome each time.
                    foreach (int iii in total_index_list)
                    {
                        string[] iii_strings = mdhhhh[iii].Split(new char[] { 'レ' });
                        if (iii_strings.Length >= 6)
                        {
                            string chkrs = "";

                            // Finds the huhangsa row for the kept row's date, name, period list
                            // and year; if several match, the last one read wins.
                            var Comm_hnag = new System.Data.OleDb.OleDbCommand(@"Select husubj From huhangsa where shmd = ? and nayoung = ? and huha = '4' and huchasi = ? and huyear = ?", Conn);
                            Comm_hnag.Parameters.AddWithValue("@shmd", iii_strings[0]);
                            Comm_hnag.Parameters.AddWithValue("@nayoung", iii_strings[3]);
                            Comm_hnag.Parameters.AddWithValue("@huchasi", iii_strings[4]);
                            Comm_hnag.Parameters.AddWithValue("@huyear", iii_strings[5]);
                            Rdr_hang = Comm_hnag.ExecuteReader();
                            while (Rdr_hang.Read())
                            {
                                chkrs = Rdr_hang[0].ToString();
                            }
                            Rdr_hang.Close();

                            if (chkrs != "")
                            {
                                string[] fixsource = chkrs.Split(new char[] { ',' });
                                // The kept row's period is located in its comma-separated period
                                // list and the subject at the same position in husubj is used; for
                                // example huchasi "3,4" with ahchasi "4" picks the second husubj
                                // element. A period not in the list gives -1, the indexing throws,
                                // and the catch ends the method.
                                int idxs = Array.IndexOf(iii_strings[4].Split(new char[] { ',' }), iii_strings[1]);
                                // Only the first character of that subject is used, normalised by
                                // Class1.fix_haksubj for the year and expanded by
                                // conv_hangsubj_long; the row is updated only if the long name
                                // differs.
                                string subj_short = Class1.fix_haksubj(fixsource[idxs][0].ToString(), ayear);
                                string subj_long = pp.conv_hangsubj_long(subj_short);
                                if (subj_long != iii_strings[2])
                                {
                                    var Comm_update = new System.Data.OleDb.OleDbCommand(@"update hangsasubj set ahsubj = ? where sno = " + iii_strings[6], Conn);
                                    Comm_update.Parameters.AddWithValue("@ahsubj", subj_long);
                                    Comm_update.ExecuteNonQuery();
                                    cnt += 1;
                                }

                            }

                        }
                    }
                    pp.Dispose();
                }
            }
            catch { }
            
            return cnt;
        }

        /// <summary>
        /// Opens sm_md.mdb, runs the check and closes it.
        /// </summary>
        public int fix_hangsasubj_isnot()
        {
            var Conn_smmd = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Conn_smmd.Open();
            int cnt = fix_hangsasubj_isnot(Conn_smmd);
            Conn_smmd.Close();
            return cnt;
        }
        /// <summary>
        /// For a specific year, deletes hangsasubj rows not flagged for it and then adds a
        /// hangsasubj row for every period of each huhangsa entry (huha '4') that has none; returns
        /// deletions plus insertions. ayear "0" does nothing and returns 0.
        /// </summary>
        public int fix_hangsasubj_isnot(System.Data.OleDb.OleDbConnection Conn)
        {
            int cnt = 0;
            string ayear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
            if (ayear == "0")
            {
                return 0;
            }
            var Comm = new System.Data.OleDb.OleDbCommand("delete from hangsasubj where y" + ayear + " <> '1'", Conn);
            cnt += Comm.ExecuteNonQuery();

            sm_main.Form_haksa pp = new sm_main.Form_haksa(1);
            Comm = new System.Data.OleDb.OleDbCommand("Select huno, shmd, nayoung, husubj, huchasi From huhangsa where huha = '4' and y" + ayear + " = '1' order by huno", Conn);
            var Rdr = Comm.ExecuteReader();
            while (Rdr.Read())
            {
                string ss = Rdr[1].ToString();
                string hh = Rdr[4].ToString();
                string[] huarr = hh.Split(new char[] { ',' });
                string[] ssarr = Rdr[3].ToString().Split(new char[] { ',' });
                // Entries whose period list and subject list differ in length are skipped, since
                // each period is paired with the subject at the same position.
                if (huarr.Length == ssarr.Length)
                {
                    for (int i = 0; i < huarr.Length; i++)
                    {
                        bool cnttt = false;
                        // A row counts as present if any hangsasubj row has the same date and
                        // period, regardless of its name or year flags.
                        var Comm2 = new System.Data.OleDb.OleDbCommand(@"Select sno From hangsasubj Where ahmd = ? and ahchasi = ?", Conn);
                        Comm2.Parameters.AddWithValue("@ahmd", ss);
                        Comm2.Parameters.AddWithValue("@ahchasi", huarr[i]);
                        var Rdr2 = Comm2.ExecuteReader();
                        while (Rdr2.Read())
                        {
                            cnttt = true;
                        }
                        Rdr2.Close();
                        if (!cnttt)
                        {
                            // ano and mdno are written as literal values in the SQL text while the
                            // rest use '?' placeholders; since placeholders bind by position, the
                            // parameters below must stay in the order ahmd, ahchasi, ahsubj,
                            // ahsubjcon, ahname, huchasi, huyear.
                            Comm2 = new System.Data.OleDb.OleDbCommand(@"insert into hangsasubj (ahmd, ahchasi, ahsubj, ahsubjcon, ahname, huchasi, ano, mdno, y"
                                + ayear + ", huyear) values(?, ?, ?, ?, ?, ?, "
                                + set_ano(ss, huarr[i]) + ", " + Rdr[0].ToString() + ", '1', ? )", Conn);
                            Comm2.Parameters.AddWithValue("@ahmd", ss);
                            Comm2.Parameters.AddWithValue("@ahchasi", huarr[i]);
                            Comm2.Parameters.AddWithValue("@ahsubj", pp.conv_hangsubj_long(ssarr[i]));
                            // The huhangsa nayoung value fills both ahsubjcon and ahname, and the
                            // full period list goes into huchasi.
                            Comm2.Parameters.AddWithValue("@ahsubjcon", Rdr[2].ToString());
                            Comm2.Parameters.AddWithValue("@ahname", Rdr[2].ToString());
                            Comm2.Parameters.AddWithValue("@huchasi", hh);
                            Comm2.Parameters.AddWithValue("@huyear", ayear);
                            Comm2.ExecuteNonQuery();
                            cnt += 1;
                        }
                    }
                }
            }
            Rdr.Close();
            pp.Dispose();
            return cnt;
        }

        /// <summary>
        /// Builds the ano value from a "first.second" date string and a period: first part "1" or
        /// "2" becomes "101" or "102", the second part is padded to two digits, and the period is
        /// appended. Examples: ("3.5", "2") gives "3052" and ("1.15", "4") gives "101154"; input
        /// without a '.' throws.
        /// </summary>
        private string set_ano(string aa, string bb)
        {
            string ret;
            string[] bba = aa.Split(new char[] { '.' });
            string bba1 = bba[0];
            string bba2 = bba[1];
            if (bba1 == "1")
            {
                bba1 = "101";
            }
            if (bba1 == "2")
            {
                bba1 = "102";
            }
            if (bba2.Length == 1)
            {
                ret = bba1 + "0" + bba2 + bb;
            }
            else
            {
                ret = bba1 + bba2 + bb;
            }
            return ret;
        }

        /// <summary>
        /// True if any character is in the Unicode OtherLetter category, which covers Hangul
        /// syllables but also other caseless scripts such as CJK ideographs and kana; an empty
        /// string gives false.
        /// </summary>
        public bool is_contain_hangal(string s)
        {
            foreach (char ch in s.ToCharArray())
            {
                if (Char.GetUnicodeCategory(ch) == System.Globalization.UnicodeCategory.OtherLetter)
                    return true;
            }
            return false;

        }

        private void button2_Click(object sender, EventArgs e)
        {
        }

    }
}
