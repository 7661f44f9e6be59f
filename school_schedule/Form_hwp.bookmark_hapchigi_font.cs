/*
 * Uses a Hwp document control (AxHwpCtrl) to copy template files to numbered working names and
 * open them, put files in place of bookmarks, replace strings across a document, merge several
 * files into one, and restyle table cells whose field names carry marker prefixes. Most public
 * methods come as pairs: the short form acts on the form's axHwpCtrl1 and the long form takes any
 * control. Bookmark, replace and row-deleting methods act on whatever document is open in the
 * control, so a caller opens or merges a file first and then edits it. set_font_gongtong opens and
 * saves each of its files itself. Failures are mostly caught and turned into false or an empty
 * string rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using TenTec.Windows.iGridLib;
using dravalio.schoolmaster.school_schedule;
using dravalio.schoolmaster.kjuclass;


namespace dravalio.schoolmaster.school_schedule
{
    public partial class Form_hwp : Form
    {
        /// <summary>
        /// Same as the two-argument form, acting on the form's own control axHwpCtrl1.
        /// </summary>
        public string open_hfilecopy(string hwpfile)
        {
            return open_hfilecopy(hwpfile, axHwpCtrl1);
        }
        /// <summary>
        /// Copies a template to a free numbered name and opens the copy in axHwpCtrl, returning the
        /// copy's path, or "" on empty input or any exception.
        /// </summary>
        public string open_hfilecopy(string hwpfile, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // An empty name returns at once, before any file or control work.
            if (hwpfile == "") { return ""; }
            try
            {
                // Only the file-name part of hwpfile is kept, so "C:\\any\\a.hwp" and "a.hwp" both
                // resolve to the same template in the hdb folder.
                string filename = Path.GetFileName(hwpfile);
                string dfilename = "";
                // Tries suffixes 0 to 199 in order and takes the first free name. For example,
                // with bin2\\a.hwp0 already present, the copy becomes bin2\\a.hwp1.
                for (int i = 0; i < 200; i++)
                {
                    dfilename = "bin2\\" + filename + i.ToString();
                    if (!File.Exists(dfilename))
                    {
                        // The source is read from the relative hdb folder, which resolves against
                        // the process's current directory, not the folder named in hwpfile.
                        File.Copy("hdb\\" + filename, dfilename, true);
                        break;
                    }
                }
                if (dfilename == "") { return ""; }
                // Page-margin settings go into the copy before it is opened, so the control loads
                // a file that already has them.
                set_page_margine_usersetting(dfilename);
                // Every Open in this file is preceded by registering the FilePathCheckDLL module
                // under modulename.
                axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                axHwpCtrl.Open(dfilename);
                return dfilename;
            }
            catch
            {
                // A failed copy or open gives the same "" as an empty argument, so callers cannot
                // tell these cases apart from the result.
                return "";
            }
        }
        
        /// <summary>
        /// Copies into bin2 and opens the copy in axHwpCtrl1.
        /// </summary>
        public string open_filecopy(string hwpfile)
        {
            return open_filecopy(hwpfile, "bin2", axHwpCtrl1);
        }
        /// <summary>
        /// Works like open_hfilecopy, but copies from the full hwpfile path instead of the hdb
        /// folder, and into todir instead of always bin2.
        /// </summary>
        public string open_filecopy(string hwpfile, string todir, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            if (hwpfile == "") { return ""; }
            // An empty todir falls back to bin2 without an existence check. A named todir that
            // does not exist is created here, outside the try, so a failure to create it is thrown
            // to the caller.
            if (todir == "") { todir = "bin2"; }
            else if (!Directory.Exists(todir)) { Directory.CreateDirectory(todir); }
            try
            {
                string filename = Path.GetFileName(hwpfile);
                string dfilename = "";
                for (int i = 0; i < 200; i++)
                {
                    // Same numbering scheme: todir "out" and hwpfile "x\\b.hwp" give "out\\b.hwp0"
                    // first, then "out\\b.hwp1", and so on.
                    dfilename = todir + "\\" + filename + i.ToString();
                    if (!File.Exists(dfilename))
                    {
                        File.Copy(hwpfile, dfilename, true);
                        break;
                    }
                }
                if (dfilename == "") { return ""; }
                set_page_margine_usersetting(dfilename);
                axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                axHwpCtrl.Open(dfilename);
                return dfilename;
            }
            catch
            {
                return "";
            }
        }
        
        /// <summary>
        /// Uses the default hdbbook folder and axHwpCtrl1.
        /// </summary>
        public bool insert_file_to_bookmark()
        {
            return insert_file_to_bookmark("", axHwpCtrl1);
        }
        /// <summary>
        /// Uses folder bdir with axHwpCtrl1. An empty bdir means hdbbook.
        /// </summary>
        public bool insert_file_to_bookmark(string bdir)
        {
            return insert_file_to_bookmark(bdir, axHwpCtrl1);
        }
        /// <summary>
        /// Uses the default hdbbook folder with the given control.
        /// </summary>
        public bool insert_file_to_bookmark(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            return insert_file_to_bookmark("", axHwpCtrl);
        }
        /// <summary>
        /// Replaces each bookmark whose name starts with "#ba" by the file named after the prefix,
        /// found in the book folder. Returns true once a full scan inserts nothing, and false on a
        /// missing folder or any exception.
        /// </summary>
        public bool insert_file_to_bookmark(string bdir, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {

            // The folder is checked before the document is touched, so a missing folder leaves
            // every bookmark in place and returns false.
            string db_dir = "hdbbook";
            if (bdir != "") { db_dir = bdir; }
            if (!Directory.Exists(db_dir)) { return false; }
            // The trailing backslash lets the bookmark's remainder be appended directly as a file
            // name.
            db_dir += "\\";

            // first is set when a file was inserted in this pass. It makes the while loop rescan
            // the control chain from the head, because inserting a file changes that chain.
            bool first = false;
            while (true)
            {
                try
                {
                    first = false;
                    HWPCONTROLLib.DHwpCtrlCode ctrl;
                    // Walks the document's control chain from HeadCtrl through Next until it runs
                    // out. Only bookmark controls, ctrlid "bokm", are examined.
                    for (ctrl = (HWPCONTROLLib.DHwpCtrlCode)axHwpCtrl.HeadCtrl; ctrl != null; ctrl = (HWPCONTROLLib.DHwpCtrlCode)ctrl.Next)
                    {
                        if (ctrl.ctrlid == "bokm")
                        {
                            HWPCONTROLLib.DHwpParameterSet ps = (HWPCONTROLLib.DHwpParameterSet)ctrl.Properties;
                            if (ps.ItemExist("CtrlData"))
                            {
                                string bokmName = (string)((HWPCONTROLLib.DHwpParameterSet)ps.Item("CtrlData")).Item("Name");
                                // The name must be longer than the three-character prefix. "#ba"
                                // alone is skipped, and "#bascore.hwp" selects the file score.hwp.
                                if (bokmName.Length > 3 && bokmName.Substring(0, 3) == "#ba")
                                {
                                    // The anchor position is read and the caret moved there before
                                    // the bookmark control is deleted, so the insertion lands
                                    // where the bookmark was.
                                    ps = (HWPCONTROLLib.DHwpParameterSet)ctrl.GetAnchorPos(0);
                                    axHwpCtrl.SetPosBySet(ps);
                                    axHwpCtrl.DeleteCtrl(ctrl);
                                    // With the default folder, bookmark "#bascore.hwp" maps to
                                    // hdbbook\\score.hwp.
                                    string filename = db_dir + bokmName.Substring(3);
                                    // The bookmark is deleted whether or not the file exists. Only
                                    // an actual insert sets first and restarts the scan.
                                    if (File.Exists(filename))
                                    {
                                        axHwpCtrl.Insert(filename);
                                        first = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // A pass that inserted a file starts over. A pass with no insertion ends the
                    // method with true.
                    if (first) { continue; }
                    return true;
                }
                catch
                {
                    // Any exception inside a pass stops the whole process. Files inserted in
                    // earlier passes stay in the document.
                    return false;
                }
            }
        }
        /// <summary>
        /// Handles only the first bookmark named exactly bmarkname, putting db_dir plus filename in
        /// its place. Returns true even when no bookmark matched.
        /// </summary>
        public bool insert_file_to_bookmark(string bmarkname, string filename, string bdir, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            string db_dir = "hdbbook";
            if (bdir != "") { db_dir = bdir; }
            if (!Directory.Exists(db_dir)) { return false; }
            db_dir += "\\";
            try
            {
                HWPCONTROLLib.DHwpCtrlCode ctrl;
                for (ctrl = (HWPCONTROLLib.DHwpCtrlCode)axHwpCtrl.HeadCtrl; ctrl != null; ctrl = (HWPCONTROLLib.DHwpCtrlCode)ctrl.Next)
                {
                    if (ctrl.ctrlid == "bokm")
                    {
                        HWPCONTROLLib.DHwpParameterSet ps = (HWPCONTROLLib.DHwpParameterSet)ctrl.Properties;
                        if (ps.ItemExist("CtrlData"))
                        {
                            string bokmName = (string)((HWPCONTROLLib.DHwpParameterSet)ps.Item("CtrlData")).Item("Name");
                            if (bokmName == bmarkname)
                            {
                                ps = (HWPCONTROLLib.DHwpParameterSet)ctrl.GetAnchorPos(0);
                                axHwpCtrl.SetPosBySet(ps);
                                axHwpCtrl.DeleteCtrl(ctrl);
                                // Unlike the prefix form, this path does not check that the file
                                // exists before calling Insert.
                                axHwpCtrl.Insert(db_dir + filename);
                                break;
                            }
                        }
                    }
                }
                // Reaching here means the scan finished or one replacement was made. The result
                // does not say which.
                return true;
            }
            catch
            {
                return false;
            }
        }
        
        /// <summary>
        /// Runs every replacement pair on axHwpCtrl1.
        /// </summary>
        public bool replaceall_string(List<string> st_old, List<string> st_new)
        {
            return replaceall_string(st_old, st_new, axHwpCtrl1);
        }
        /// <summary>
        /// Replaces all occurrences of each st_old[i] with st_new[i], in list order, using the
        /// control's AllReplace action. Always returns true.
        /// </summary>
        public bool replaceall_string(List<string> st_old, List<string> st_new, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // One action and one parameter set are reused for every pair. Each pass overwrites all
            // four items before Execute.
            HWPCONTROLLib.DHwpAction act = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("AllReplace");
            HWPCONTROLLib.DHwpParameterSet ps = (HWPCONTROLLib.DHwpParameterSet)act.CreateSet();
            // st_new must hold at least st_old.Count entries. A shorter list throws
            // ArgumentOutOfRangeException out of this method, which has no try. Pairs run in
            // order, so an earlier replacement can create text that a later pair then matches.
            for (int i = 0; i < st_old.Count; i++)
            {
                ps.SetItem("FindString", st_old[i]);
                ps.SetItem("ReplaceString", st_new[i]);
                ps.SetItem("Direction", 2);
                ps.SetItem("IgnoreMessage", 1);
                act.Execute(ps);
            }
            return true;
        }
        /// <summary>
        /// Removes the bookmark named del_bookmark and runs DeleteBack at its place after each
        /// removal. With dellall, every match is removed, rescanning from HeadCtrl after each one
        /// because the chain has changed. Returns true even if nothing matched.
        /// </summary>
        public bool delete_bookmark(string del_bookmark, bool dellall, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            bool first = false;
            while (true)
            {
                try
                {
                    // Cleared at the start of each pass, so a pass that finds no match ends the
                    // loop.
                    first = false;
                    HWPCONTROLLib.DHwpCtrlCode ctrl;
                    for (ctrl = (HWPCONTROLLib.DHwpCtrlCode)axHwpCtrl.HeadCtrl; ctrl != null; ctrl = (HWPCONTROLLib.DHwpCtrlCode)ctrl.Next)
                    {
                        if (ctrl.ctrlid == "bokm")
                        {
                            HWPCONTROLLib.DHwpParameterSet ps = (HWPCONTROLLib.DHwpParameterSet)ctrl.Properties;
                            if (ps.ItemExist("CtrlData"))
                            {
                                string bokmName = (string)((HWPCONTROLLib.DHwpParameterSet)ps.Item("CtrlData")).Item("Name");
                                if (bokmName == del_bookmark)
                                {
                                    ps = (HWPCONTROLLib.DHwpParameterSet)ctrl.GetAnchorPos(0);
                                    axHwpCtrl.SetPosBySet(ps);
                                    axHwpCtrl.DeleteCtrl(ctrl);
                                    axHwpCtrl.Run("DeleteBack");
                                    // In single mode the loop leaves with first still false, so
                                    // the method returns true after one removal.
                                    if (!dellall) { break; }
                                    first = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (first) { continue; }
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Left-pads a string with zeros to four characters: "" gives "0000", "7" gives "0007",
        /// "123" gives "0123", and anything of four or more characters is returned unchanged. A
        /// null argument throws at aa.Length, before the empty check.
        /// </summary>
        string conv_4num(string aa)
        {
            int e = aa.Length;
            if (aa == "") { return "0000"; }
            else if (e == 1) { return "000" + aa; }
            else if (e == 2) { return "00" + aa; }
            else if (e == 3) { return "0" + aa; }
            return aa;
        }
        /// <summary>
        /// Deletes the table rows that hold the "##0" and/or "##1" fields, chosen by jj, then
        /// restores the top border of the row holding field "0_0". Returns false if "0_0" is absent
        /// or anything throws.
        /// </summary>
        bool dell_headsell_old(string jj, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            try
            {
                // Without the anchor field "0_0" nothing is changed.
                if (!axHwpCtrl.FieldExist("0_0")) { return false; }
                string title_string1_old = "##0";
                string title_string2_old = "##1";

                // These defaults are overwritten from the CellBorder defaults read below, before
                // any use.
                string bordertype = "1";
                string borderwidth = "1";

                // The current top border type and width are read at the "0_0" cell after
                // MovePos(102), so they can be put back after rows are deleted. The same parameter
                // set is executed once here unchanged.
                axHwpCtrl.MoveToField("0_0");
                axHwpCtrl.MovePos(102);
                HWPCONTROLLib.DHwpAction act = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("CellBorder");
                HWPCONTROLLib.DHwpParameterSet ps = (HWPCONTROLLib.DHwpParameterSet)act.CreateSet();
                act.GetDefault(ps);
                bordertype = ps.Item("BorderTypeTop").ToString();
                borderwidth = ps.Item("BorderWidthTop").ToString();
                act.Execute(ps);

                // jj "1" drops the "##0" row, jj "2" drops the "##1" row, and any other value
                // drops both rows that exist.
                if (jj == "1")
                {
                    if (axHwpCtrl.FieldExist(title_string1_old))
                    {
                        axHwpCtrl.MoveToField(title_string1_old);
                        axHwpCtrl.Run("TableDeleteRow");
                    }
                    if (axHwpCtrl.FieldExist(title_string2_old))
                    {
                        // When the other title row is still present, the method returns true here
                        // and skips the border restore at the end.
                        return true;
                    }
                }
                else if (jj == "2")
                {
                    if (axHwpCtrl.FieldExist(title_string2_old))
                    {
                        axHwpCtrl.MoveToField(title_string2_old);
                        axHwpCtrl.Run("TableDeleteRow");
                    }
                    if (axHwpCtrl.FieldExist(title_string1_old))
                    {
                        return true;
                    }
                }
                else
                {
                    if (axHwpCtrl.FieldExist(title_string1_old))
                    {
                        axHwpCtrl.MoveToField(title_string1_old);
                        axHwpCtrl.Run("TableDeleteRow");
                    }
                    if (axHwpCtrl.FieldExist(title_string2_old))
                    {
                        axHwpCtrl.MoveToField(title_string2_old);
                        axHwpCtrl.Run("TableDeleteRow");
                    }
                }
                // Back at "0_0", the whole row is selected, and the saved top width is applied to
                // the top, left and right borders, together with the saved top border type.
                axHwpCtrl.MoveToField("0_0");
                axHwpCtrl.MovePos(102);
                axHwpCtrl.Run("TableCellBlockRow");
                // int.Parse of the saved values runs inside the try, so a value that does not
                // parse ends in false.
                ps.SetItem("BorderTypeTop", int.Parse(bordertype));
                ps.SetItem("BorderWidthTop", int.Parse(borderwidth));
                ps.SetItem("BorderWidthLeft", int.Parse(borderwidth));
                ps.SetItem("BorderWidthRight", int.Parse(borderwidth));
                act.Execute(ps);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Creates a bookmark named bname at the current caret position through the control's
        /// Bookmark action.
        /// </summary>
        void set_bookmark(string bname, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            HWPCONTROLLib.DHwpAction act = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("Bookmark");
            HWPCONTROLLib.DHwpParameterSet ps = (HWPCONTROLLib.DHwpParameterSet)act.CreateSet();
            ps.SetItem("Type", 0);
            ps.SetItem("Name", bname);
            ps.SetItem("Command", 0);
            act.Execute(ps);
        }
        void replace_string(List<string> olds, List<string> news)
        {
            replace_string(olds, news, axHwpCtrl1);
        }
        /// <summary>
        /// Like replaceall_string, but it checks its input: a null list, an empty list or lists of
        /// different lengths make it return without changing anything.
        /// </summary>
        void replace_string(List<string> olds, List<string> news, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            if (olds == null || news == null) { return; }
            if (olds.Count == 0 || news.Count == 0) { return; }
            if (olds.Count != news.Count) { return; }

            // One AllReplace action and set serve every pair, with all items rewritten before each
            // Execute.
            HWPCONTROLLib.DHwpAction act = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("AllReplace");
            HWPCONTROLLib.DHwpParameterSet ps = (HWPCONTROLLib.DHwpParameterSet)act.CreateSet();

            for (int i = 0; i < olds.Count; i++)
            {
                ps.SetItem("FindString", olds[i]);
                ps.SetItem("ReplaceString", news[i]);
                ps.SetItem("Direction", 2);
                ps.SetItem("IgnoreMessage", 1);
                act.Execute(ps);
            }
        }
        /// <summary>
        /// Merges all files in a folder into axHwpCtrl1.
        /// </summary>
        public bool hapchigi_hfile(string dirr_hfile, string save_filename, string format, bool breakpage, bool breakpage_last, bool gotoppage)
        {
            // Takes top-level files of every extension, sorted as strings. Character-based order
            // puts "a10.hwp" before "a2.hwp". A missing folder throws from GetFiles here, outside
            // the main overload's try.
            List<string> hfile = new List<string> (Directory.GetFiles(dirr_hfile, "*.*", SearchOption.TopDirectoryOnly));
            hfile.Sort();
            return hapchigi_hfile(hfile, save_filename, format, breakpage, breakpage_last, gotoppage, axHwpCtrl1);
        }
        /// <summary>
        /// Same listing and sorting as above, merged into the given control.
        /// </summary>
        public bool hapchigi_hfile(string dirr_hfile, string save_filename, string format, bool breakpage, bool breakpage_last, bool gotoppage, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            List<string> hfile = new List<string>(Directory.GetFiles(dirr_hfile, "*.*", SearchOption.TopDirectoryOnly));
            hfile.Sort();
            return hapchigi_hfile(hfile, save_filename, format, breakpage, breakpage_last, gotoppage, axHwpCtrl);
        }
        /// <summary>
        /// Merges an explicit file list into axHwpCtrl1.
        /// </summary>
        public bool hapchigi_hfile(List<string> hfile, string save_filename, string format, bool breakpage, bool breakpage_last, bool gotoppage)
        {
            return hapchigi_hfile(hfile, save_filename, format, breakpage, breakpage_last, gotoppage, axHwpCtrl1);
        }
        /// <summary>
        /// Merges hfile into one document in list order, with optional page breaks, and optionally
        /// saves it. Returns false for an empty list or on any exception.
        /// </summary>
        public bool hapchigi_hfile(List<string> hfile, string save_filename, string format, bool breakpage, bool breakpage_last, bool gotoppage, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            try
            {
                // A null or empty list fails before the control is touched.
                if (hfile == null || hfile.Count == 0) { return false; }
                // A single file with a target name is just copied over the target, with no merge.
                // format is ignored in this case.
                if (hfile.Count == 1 && save_filename != "")
                {
                    File.Copy(hfile[0], save_filename, true);
                    return true;
                }
                else if (hfile.Count == 1 && save_filename == "")
                {
                    // A single file with no target name is only opened. It is not resaved.
                    axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                    axHwpCtrl.Open(hfile[0]);
                    return true;
                }


                // An existing target is deleted before merging, so a failed merge leaves no target
                // file.
                if (save_filename != "" && File.Exists(save_filename)) { File.Delete(save_filename); }
                axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                // The first file becomes the base document. The caret is moved with MovePos(3)
                // before an optional page break and before each later insert.
                axHwpCtrl.Open(hfile[0]);
                axHwpCtrl.MovePos(3);
                if (breakpage) { axHwpCtrl.Run("BreakPage"); }

                // Maximum is Count + 2 and Value starts at 1, rising once per inserted file. With
                // 3 files it ends at 3 of 5, and the panel is hidden at the end either way.
                panel_progress.Visible = true;
                progressBar1.Maximum = hfile.Count + 2;
                progressBar1.Value = 1;
                
                // Index 0 is already open, so insertion starts at the second file.
                for (int i = 1; i < hfile.Count; i++)
                {
                    progressBar1.Value++;
                    // Without page breaks, the positions "List-Para-Pos" reached by MovePos(3) and
                    // by MovePos(22) are compared. When they differ, a "\\r\\n" line break is
                    // typed at the MovePos(3) position before the next file is inserted.
                    if (!breakpage)
                    {
                        axHwpCtrl.MovePos(3);
                        HWPCONTROLLib.DHwpParameterSet ps = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl.GetPosBySet();
                        string ss = ps.Item("List")?.ToString() + "-" + ps.Item("Para")?.ToString() + "-" + ps.Item("Pos")?.ToString();
                        axHwpCtrl.MovePos(22);
                        ps = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl.GetPosBySet();
                        string dd = ps.Item("List")?.ToString() + "-" + ps.Item("Para")?.ToString() + "-" + ps.Item("Pos")?.ToString();
                        if (ss != dd)
                        {
                            axHwpCtrl.MovePos(3);
                            HWPCONTROLLib.DHwpAction act = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("InsertText");
                            ps = (HWPCONTROLLib.DHwpParameterSet)act.CreateSet();
                            act.GetDefault(ps);
                            ps.SetItem("Text", "\r\n");
                            act.Execute(ps);
                        }
                    }
                    // The file is inserted at the caret, and the caret is moved again so the next
                    // break or insert follows it.
                    axHwpCtrl.Insert(hfile[i]);
                    axHwpCtrl.MovePos(3);
                    if (breakpage)
                    {
                        // A break follows every inserted file except the last, unless
                        // breakpage_last is set. With 3 files and breakpage_last false, breaks
                        // come after files 0 and 1 only.
                        if (breakpage_last || i < (hfile.Count - 1))
                        {
                            axHwpCtrl.Run("BreakPage");
                        }
                    }
                }
                // Only moves the caret with MovePos(2). It does not change the content.
                if (gotoppage) { axHwpCtrl.MovePos(2); }
                // With no target name, the merged document stays open in the control without being
                // saved.
                if (save_filename != "")
                {
                    // "hwp", "HWP" or an empty format use the one-argument SaveAs. Any other
                    // format string is passed to SaveAs along with the option "setcurdir:false".
                    if (format == "hwp" || format == "HWP" || format == "")
                    {
                        axHwpCtrl.SaveAs(save_filename);
                    }
                    else
                    {
                        axHwpCtrl.SaveAs(save_filename, format, "setcurdir:false");
                    }
                }
                panel_progress.Visible = false;
                return true;
            }
            catch
            {
                // The panel is hidden on failure too. A target deleted earlier is not restored.
                panel_progress.Visible = false;
                return false;
            }
        }
        /// <summary>
        /// Wraps one file in a list and uses axHwpCtrl1 with fillbin on.
        /// </summary>
        public bool set_font_gongtong(string filename, string fontj, string heightj, int color1, int color2, string aligionj)
        {
            List<string> flist = new List<string>();
            flist.Add(filename);
            return set_font_gongtong(flist, fontj, heightj, color1, color2, aligionj, axHwpCtrl1);
        }
        /// <summary>
        /// Wraps one file in a list for the given control, with fillbin on.
        /// </summary>
        public bool set_font_gongtong(string filename, string fontj, string heightj, int color1, int color2, string aligionj, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            List<string> flist = new List<string>();
            flist.Add(filename);
            return set_font_gongtong(flist, fontj, heightj, color1, color2, aligionj, axHwpCtrl);
        }
        public bool set_font_gongtong(List<string> filename, string fontj, string heightj, int color1, int color2, string aligionj)
        {
            return set_font_gongtong(filename, fontj, heightj, color1, color2, aligionj, axHwpCtrl1);
        }
        /// <summary>
        /// Leaves fillbin at true, so unnamed cells in the first two table rows are restyled as
        /// well.
        /// </summary>
        public bool set_font_gongtong(List<string> filename, string fontj, string heightj, int color1, int color2, string aligionj, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            return set_font_gongtong(filename, fontj, heightj, color1, color2, aligionj, true, axHwpCtrl);
        }

        /// <summary>
        /// For each file: opens it, sorts its field names by marker prefix into groups, sets the
        /// font and height of each group's cells from the matching slot of fontj and heightj, fills
        /// two groups with color1 and color2, aligns marked paragraphs, and saves. Returns false on
        /// an empty list or at the first exception.
        /// </summary>
        public bool set_font_gongtong(List<string> filename, string fontj, string heightj, int color1, int color2, string aligionj, bool fillbin, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // A null or empty list returns false without opening anything.
            if (filename == null || filename.Count == 0) { return false; }

            try
            {
                // Files are opened and saved one at a time. An exception stops the loop, leaving
                // earlier files saved and later ones untouched.
                foreach (string ff in filename)
                {
                    axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                    axHwpCtrl.Open(ff);
                    // The lists are rebuilt for each file, so field names never carry over between
                    // documents.
                    List<string> title_string1 = new List<string>();
                    List<string> title_string2 = new List<string>();
                    List<string> title_string3 = new List<string>();
                    List<string> print_cellna = new List<string>();
                    List<string> print_cellna2 = new List<string>();
                    List<string> aligionj_6b = new List<string>();


                    // The field list comes back as one string whose names are split on character
                    // 0x02.
                    string fieldList = axHwpCtrl.GetFieldList();
                    string[] flist;
                    flist = fieldList.Split((char)0x02);
                    foreach (string mm in flist)
                    {
                        // Names of three characters or fewer are skipped entirely.
                        if (mm.Length > 3)
                        {
                            // A field name may hold several markers joined by '&'. Each part is
                            // sorted on its own and later used as the target of MoveToField.
                            string[] clist = mm.Split('&');
                            foreach (string aa in clist)
                            {
                                // Parts of two characters or fewer get an empty prefix and fall to
                                // the final else, so they join print_cellna. The length check also
                                // keeps aa[2] in range.
                                string word3 = aa.Length > 2 ? aa.Substring(0, 2) : "";
                                if (word3 == "#$")
                                {
                                    // For "#$" parts, a third character of '0' goes to
                                    // print_cellna2. Any other third character goes to
                                    // print_cellna, with extra handling for '9' and '3' below.
                                    string word = aa[2].ToString();
                                    if (word == "0")
                                    {
                                        print_cellna2.Add(aa);
                                        continue;
                                    }
                                    else
                                    {
                                        print_cellna.Add(aa);
                                        if (word == "9")
                                        {
                                            // For "#$9", the whole field name is queued for
                                            // alignment when the part contains "#$99". Then the
                                            // text after the first four characters is split on '^'
                                            // and each piece is queued too. "#$99a^b" queues the
                                            // full name, then "a" and "b".
                                            if (aa.Contains("#$99")) { aligionj_6b.Add(mm); }
                                            string[] m99 = aa.Substring(4).Split('^');
                                            foreach (string mm9 in m99)
                                            {
                                                aligionj_6b.Add(mm9);
                                            }
                                            continue;
                                        }
                                        if (word == "3")
                                        {
                                            // For "#$3", the text after three characters is split
                                            // on '^' into print_cellna2. "#$3p^q" adds "p" and "q"
                                            // there, while the part itself is already in
                                            // print_cellna.
                                            string[] m99 = aa.Substring(3).Split('^');
                                            foreach (string mm9 in m99)
                                            {
                                                print_cellna2.Add(mm9);
                                            }
                                            continue;
                                        }
                                    }
                                }
                                else if (word3 == "##")
                                {
                                    // For "##", the digits 0, 1 and 2 go to title_string1, 2 and
                                    // 3. Any other digit puts the part in no group.
                                    string word = aa[2].ToString();
                                    if (word == "0")
                                    {
                                        title_string1.Add(aa);
                                        continue;
                                    }
                                    else if (word == "1")
                                    {
                                        title_string2.Add(aa);
                                        continue;
                                    }
                                    else if (word == "2")
                                    {
                                        title_string3.Add(aa);
                                        continue;
                                    }
                                }
                                else if (word3 == "$$")
                                {
                                    // For "$$", '0' goes to print_cellna2 and '1' to print_cellna.
                                    // Other characters put the part in no group.
                                    string word = aa[2].ToString();
                                    if (word == "0")
                                    {
                                        print_cellna2.Add(aa);
                                        continue;
                                    }
                                    else if (word == "1")
                                    {
                                        print_cellna.Add(aa);
                                        continue;
                                    }
                                }
                                else
                                {
                                    // A part with no known prefix is styled as an ordinary print
                                    // cell.
                                    print_cellna.Add(aa);
                                }
                            }
                        }
                    }

                    // fontj holds up to five face names separated by 'ロ'. Slot 0 is for
                    // title_string1, 1 for title_string2, 2 for title_string3, 3 for print_cellna
                    // and unnamed cells, and 4 for print_cellna2. An empty fontj turns font
                    // changes off.
                    string[] ftlist = fontj.Split('ロ');
                    bool setfont = true;
                    if (fontj == "") { setfont = false; }


                    // heightj uses the same five slots and separator. For
                    // "1200ロ1000ロ1000ロ900ロ900", print cells get 900. A missing slot or a
                    // non-numeric value throws and makes the method return false.
                    string[] hetlist = heightj.Split('ロ');
                    bool setheight = true;
                    if (heightj == "") { setheight = false; }


                    // Each cell is selected with TableCellBlock, and the control's CharShape is
                    // read, edited and written back, so only the chosen items change.
                    if (setfont | setheight)
                    {
                        foreach (string as9 in title_string1)
                        {
                            axHwpCtrl.MoveToField(as9);
                            axHwpCtrl.Run("TableCellBlock");
                            HWPCONTROLLib.DHwpParameterSet ps1 = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl.CharShape;
                            if (setfont)
                            {
                                ps1.SetItem("FaceNameHangul", ftlist[0]);
                                ps1.SetItem("FaceNameLatin", ftlist[0]);
                                ps1.SetItem("FaceNameHanja", ftlist[0]);
                                ps1.SetItem("FaceNameJapanese", ftlist[0]);
                                ps1.SetItem("FaceNameOther", ftlist[0]);
                                ps1.SetItem("FaceNameSymbol", ftlist[0]);
                                ps1.SetItem("FaceNameUser", ftlist[0]);
                            }
                            if (setheight)
                            {
                                ps1.SetItem("Height", int.Parse(hetlist[0]));
                            }
                            // Assigning CharShape back is what applies the edited shape to the
                            // selected cell.
                            axHwpCtrl.CharShape = ps1;
                        }
                    }

                    if (setfont | setheight)
                    {
                        foreach (string as1 in title_string2)
                        {
                            axHwpCtrl.MoveToField(as1);
                            axHwpCtrl.Run("TableCellBlock");
                            HWPCONTROLLib.DHwpParameterSet ps1 = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl.CharShape;
                            if (setfont)
                            {
                                ps1.SetItem("FaceNameHangul", ftlist[1]);
                                ps1.SetItem("FaceNameLatin", ftlist[1]);
                                ps1.SetItem("FaceNameHanja", ftlist[1]);
                                ps1.SetItem("FaceNameJapanese", ftlist[1]);
                                ps1.SetItem("FaceNameOther", ftlist[1]);
                                ps1.SetItem("FaceNameSymbol", ftlist[1]);
                                ps1.SetItem("FaceNameUser", ftlist[1]);
                            }
                            if (setheight)
                            {
                                ps1.SetItem("Height", int.Parse(hetlist[1]));
                            }
                            axHwpCtrl.CharShape = ps1;
                        }
                    }

                    // This group is handled even when font and height are both off, because its
                    // cells also receive the color1 fill.
                    foreach (string as2 in title_string3)
                    {
                        axHwpCtrl.MoveToField(as2);
                        axHwpCtrl.Run("TableCellBlock");
                        HWPCONTROLLib.DHwpParameterSet ps = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl.CharShape;
                        if (setfont)
                        {
                            ps.SetItem("FaceNameHangul", ftlist[2]);
                            ps.SetItem("FaceNameLatin", ftlist[2]);
                            ps.SetItem("FaceNameHanja", ftlist[2]);
                            ps.SetItem("FaceNameJapanese", ftlist[2]);
                            ps.SetItem("FaceNameOther", ftlist[2]);
                            ps.SetItem("FaceNameSymbol", ftlist[2]);
                            ps.SetItem("FaceNameUser", ftlist[2]);
                        }
                        if (setheight)
                        {
                            ps.SetItem("Height", int.Parse(hetlist[2]));
                        }
                        axHwpCtrl.CharShape = ps;
                        // A color of 0 or 16777215 sets the fill Type to 0. Any other value sets
                        // Type 1 with that WinBrushFaceColor and WinBrushFaceStyle 6.
                        if (color1 == 0 || color1 == 16777215)
                        {
                            HWPCONTROLLib.DHwpAction act = null;
                            act = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("CellFill");
                            ps = (HWPCONTROLLib.DHwpParameterSet)act.CreateSet();
                            act.GetDefault(ps);
                            HWPCONTROLLib.DHwpParameterSet FillAttr;
                            FillAttr = (HWPCONTROLLib.DHwpParameterSet)ps.CreateItemSet("FillAttr", "DrawFillAttr");
                            act.GetDefault(FillAttr);
                            FillAttr.SetItem("Type", 0);
                            act.Execute(ps);
                        }
                        else
                        {
                            HWPCONTROLLib.DHwpAction act = null;
                            act = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("CellFill");
                            ps = (HWPCONTROLLib.DHwpParameterSet)act.CreateSet();
                            act.GetDefault(ps);
                            HWPCONTROLLib.DHwpParameterSet FillAttr;
                            FillAttr = (HWPCONTROLLib.DHwpParameterSet)ps.CreateItemSet("FillAttr", "DrawFillAttr");
                            act.GetDefault(FillAttr);
                            FillAttr.SetItem("Type", 1);
                            FillAttr.SetItem("WinBrushFaceColor", color1);
                            FillAttr.SetItem("WinBrushFaceStyle", 6);
                            act.Execute(ps);
                        }
                    }

                    // Print cells take slot 3 and get no fill.
                    if (setfont | setheight)
                    {
                        foreach (string as3 in print_cellna)
                        {
                            axHwpCtrl.MoveToField(as3);
                            axHwpCtrl.Run("TableCellBlock");
                            HWPCONTROLLib.DHwpParameterSet ps1 = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl.CharShape;
                            if (setfont)
                            {
                                ps1.SetItem("FaceNameHangul", ftlist[3]);
                                ps1.SetItem("FaceNameLatin", ftlist[3]);
                                ps1.SetItem("FaceNameHanja", ftlist[3]);
                                ps1.SetItem("FaceNameJapanese", ftlist[3]);
                                ps1.SetItem("FaceNameOther", ftlist[3]);
                                ps1.SetItem("FaceNameSymbol", ftlist[3]);
                                ps1.SetItem("FaceNameUser", ftlist[3]);
                            }
                            if (setheight)
                            {
                                ps1.SetItem("Height", int.Parse(hetlist[3]));
                            }
                            axHwpCtrl.CharShape = ps1;
                        }
                    }
                    // Like title_string3, this group is always visited for the color2 fill, with
                    // slot 4 used for font and height.
                    foreach (string as4 in print_cellna2)
                    {
                        axHwpCtrl.MoveToField(as4);
                        axHwpCtrl.Run("TableCellBlock");
                        HWPCONTROLLib.DHwpParameterSet ps = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl.CharShape;
                        if (setfont)
                        {
                            ps.SetItem("FaceNameHangul", ftlist[4]);
                            ps.SetItem("FaceNameLatin", ftlist[4]);
                            ps.SetItem("FaceNameHanja", ftlist[4]);
                            ps.SetItem("FaceNameJapanese", ftlist[4]);
                            ps.SetItem("FaceNameOther", ftlist[4]);
                            ps.SetItem("FaceNameSymbol", ftlist[4]);
                            ps.SetItem("FaceNameUser", ftlist[4]);
                        }
                        if (setheight)
                        {
                            ps.SetItem("Height", int.Parse(hetlist[4]));
                        }
                        axHwpCtrl.CharShape = ps;
                        if (color2 == 0 || color2 == 16777215)
                        {
                            HWPCONTROLLib.DHwpAction act = null;
                            act = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("CellFill");
                            ps = (HWPCONTROLLib.DHwpParameterSet)act.CreateSet();
                            act.GetDefault(ps);
                            HWPCONTROLLib.DHwpParameterSet FillAttr;
                            FillAttr = (HWPCONTROLLib.DHwpParameterSet)ps.CreateItemSet("FillAttr", "DrawFillAttr");
                            act.GetDefault(FillAttr);
                            FillAttr.SetItem("Type", 0);
                            act.Execute(ps);
                        }
                        else
                        {
                            HWPCONTROLLib.DHwpAction act = null;
                            act = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("CellFill");
                            ps = (HWPCONTROLLib.DHwpParameterSet)act.CreateSet();
                            act.GetDefault(ps);
                            HWPCONTROLLib.DHwpParameterSet FillAttr;
                            FillAttr = (HWPCONTROLLib.DHwpParameterSet)ps.CreateItemSet("FillAttr", "DrawFillAttr");
                            act.GetDefault(FillAttr);
                            FillAttr.SetItem("Type", 1);
                            FillAttr.SetItem("WinBrushFaceColor", color2);
                            FillAttr.SetItem("WinBrushFaceStyle", 6);
                            act.Execute(ps);
                        }
                    }

                    // An empty aligionj skips alignment. "1", "32" and "3" choose left, center and
                    // right, and any other value chooses justify. The choice runs once per queued
                    // field after moving into it.
                    if (aligionj != "")
                    {
                        foreach (string as4 in aligionj_6b)
                        {
                            axHwpCtrl.MoveToField(as4);
                            string ac9 = "ParagraphShapeAlignJustify";
                            if (aligionj == "1") { ac9 = "ParagraphShapeAlignLeft"; }
                            else if (aligionj == "32") { ac9 = "ParagraphShapeAlignCenter"; }
                            else if (aligionj == "3") { ac9 = "ParagraphShapeAlignRight"; }
                            axHwpCtrl.Run(ac9);
                        }
                    }
                    // fillbin extends the print-cell style (slot 3) to cells without a field name
                    // in the first two rows of the table holding "0_0".
                    if (setfont | setheight)
                    {
                        if (fillbin)
                        {
                            // Counts the columns by stepping right from "0_0" until
                            // GetTableCellAddr(0) returns 0, with a cap of 500 steps. For a
                            // four-column row, three steps raise iw to 4 and the fourth step ends
                            // the loop.
                            int iw = 1;
                            axHwpCtrl.MoveToField("0_0");
                            for (int i = 0; i < 500; i++)
                            {
                                axHwpCtrl.Run("TableRightCell");
                                if (axHwpCtrl.GetTableCellAddr(0) == 0)
                                {
                                    break;
                                }
                                iw++;
                            }

                            // Errors in this pass are swallowed, so the file is still saved with
                            // the styling already applied.
                            try
                            {
                                // j is 0 for the first row. For j = 1, the caret moves down one
                                // cell from the row start before walking iw cells.
                                for (int j = 0; j < 2; j++)
                                {
                                    axHwpCtrl.Run("TableColBegin");
                                    if (j != 0) { axHwpCtrl.Run("TableLowerCell"); }
                                    for (int i = 0; i < iw; i++)
                                    {
                                        if (i != 0) { axHwpCtrl.Run("TableRightCell"); }
                                        // Only cells without a field name are restyled here, so
                                        // named cells keep the style their group gave them.
                                        if (axHwpCtrl.GetCurFieldName() == "")
                                        {
                                            axHwpCtrl.Run("TableCellBlock");
                                            HWPCONTROLLib.DHwpParameterSet ps1 = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl.CharShape;
                                            if (setfont)
                                            {
                                                ps1.SetItem("FaceNameHangul", ftlist[3]);
                                                ps1.SetItem("FaceNameLatin", ftlist[3]);
                                                ps1.SetItem("FaceNameHanja", ftlist[3]);
                                                ps1.SetItem("FaceNameJapanese", ftlist[3]);
                                                ps1.SetItem("FaceNameOther", ftlist[3]);
                                                ps1.SetItem("FaceNameSymbol", ftlist[3]);
                                                ps1.SetItem("FaceNameUser", ftlist[3]);
                                            }
                                            if (setheight)
                                            {
                                                ps1.SetItem("Height", int.Parse(hetlist[3]));
                                            }
                                            axHwpCtrl.CharShape = ps1;
                                        }
                                    }
                                }
                            }
                            catch
                            { }
                        }
                    }
                    // Saves in place under the opened name, once per file.
                    axHwpCtrl.Save();
                }
            }
            catch
            {
                // The current file stays open and unsaved, and later files in the list are not
                // processed.
                return false;
            }
            return true;
        }
        /// <summary>
        /// Deletes the "##0d" and "##1d" title rows in axHwpCtrl1.
        /// </summary>
        void dell_titelcell()
        {
            dell_titelcell(axHwpCtrl1);
        }
        /// <summary>
        /// Each row is deleted only if its field exists. Errors are ignored, so a failure on the
        /// first field also skips the second.
        /// </summary>
        void dell_titelcell(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            try
            {
                List<string> clist = new List<string>();
                clist.Add("##0d");
                clist.Add("##1d");
                foreach (string bb in clist)
                {
                    if (axHwpCtrl.FieldExist(bb))
                    {
                        axHwpCtrl.MoveToField(bb);
                        axHwpCtrl.Run("TableDeleteRow");
                    }
                }
            }
            catch
            { }
        }
    }
}
