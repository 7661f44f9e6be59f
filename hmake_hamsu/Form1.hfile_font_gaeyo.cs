/*
 * Drives an HWP document control (AxHwpCtrl) to merge several files into one, restyle table cells
 * chosen by field-name prefix, list and split a document at paragraphs of a chosen outline style,
 * and copy the content above a table. Most public methods follow the same sequence: register the
 * "FilePathCheckDLL" module with `modulename`, open a file, move the cursor or run named actions,
 * then save. The outline methods share the form's XmlDocument `xdo` and a temp file "temphml" in
 * the working directory, and they export the open document as HWPML2X XML so styles and paragraphs
 * can be queried with XPath. Several overloads fall back to the form's own `axHwpCtrl1`.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Xml;

namespace dravalio.schoolmaster.hmake_hamsu
{
    public sealed partial class Form1 : Form
    {
        /// <summary>
        /// Deletes header rows found by the field names "##0" and "##1", chosen by `jj`, and then
        /// puts back the top, left and right border of the first row. The border type and width are
        /// read from the cell at "0_0" before any row is deleted, because deleting the row that
        /// carries the table's top line would otherwise leave the new first row with its own
        /// border. Returns false if "0_0" is missing or if any control call or int.Parse throws;
        /// returns true otherwise.
        /// </summary>
        private bool dell_headsell(string jj, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            try
            {
                if (!axHwpCtrl.FieldExist("0_0")) return false;

                string fld_owner = "##0";
                string fld_notowner = "##1";

                string hgang_btype = "1";
                string hgang_bwidth = "1";

                // The cursor must be inside the "0_0" cell before CreateAction("CellBorder"), so
                // that GetDefault reads that cell's border values rather than those of some other
                // position.
                axHwpCtrl.MoveToField("0_0");
                axHwpCtrl.MovePos(102);
                HWPCONTROLLib.DHwpAction ha_bb = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("CellBorder");
                HWPCONTROLLib.DHwpParameterSet hps_bb = (HWPCONTROLLib.DHwpParameterSet)ha_bb.CreateSet();
                ha_bb.GetDefault(hps_bb);
                hgang_btype = hps_bb.Item("BorderTypeTop").ToString();
                hgang_bwidth = hps_bb.Item("BorderWidthTop").ToString();
                // Runs the action with the unchanged defaults so that only the two Top values are
                // captured here; `hps_bb` is reused further down to write them back.
                ha_bb.Execute(hps_bb);

                // "1" deletes the "##0" row and "2" deletes the "##1" row. Any other value deletes
                // both rows.
                if (jj == "1")
                {
                    if (axHwpCtrl.FieldExist(fld_owner))
                    {
                        axHwpCtrl.MoveToField(fld_owner);
                        axHwpCtrl.Run("TableDeleteRow");
                    }

                    // When the other header row survives, the method returns here and the first
                    // row's border is not rewritten, since that row was not the one removed.
                    if (axHwpCtrl.FieldExist(fld_notowner))
                    {
                        return true;
                    }
                }
                else if (jj == "2")
                {
                    if (axHwpCtrl.FieldExist(fld_notowner))
                    {
                        axHwpCtrl.MoveToField(fld_notowner);
                        axHwpCtrl.Run("TableDeleteRow");
                    }

                    if (axHwpCtrl.FieldExist(fld_owner))
                    {
                        return true;
                    }
                }
                else
                {
                    if (axHwpCtrl.FieldExist(fld_owner))
                    {
                        axHwpCtrl.MoveToField(fld_owner);
                        axHwpCtrl.Run("TableDeleteRow");
                    }

                    if (axHwpCtrl.FieldExist(fld_notowner))
                    {
                        axHwpCtrl.MoveToField(fld_notowner);
                        axHwpCtrl.Run("TableDeleteRow");
                    }
                }

                // After the deletions, the row holding "0_0" gets the saved top type and width,
                // and the saved top width is also applied to its left and right sides. The values
                // go through int.Parse, so a non-numeric Item value throws and the catch returns
                // false.
                axHwpCtrl.MoveToField("0_0");
                axHwpCtrl.MovePos(102);
                axHwpCtrl.Run("TableCellBlockRow");
                hps_bb.SetItem("BorderTypeTop", int.Parse(hgang_btype));
                hps_bb.SetItem("BorderWidthTop", int.Parse(hgang_bwidth));
                hps_bb.SetItem("BorderWidthLeft", int.Parse(hgang_bwidth));
                hps_bb.SetItem("BorderWidthRight", int.Parse(hgang_bwidth));
                ha_bb.Execute(hps_bb);

                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Earlier row-deletion variant that locates rows by position rather than by field name: it
        /// starts at "0_0" and calls MovePos(102) a fixed number of times before each
        /// TableDeleteRow. The rows it removes therefore depend on the table layout, not on any
        /// field markers.
        /// </summary>
        private bool dell_headsell_old(string jj, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            try
            {
                if (!axHwpCtrl.FieldExist("0_0")) return false;

                // "1" moves three times and "2" moves twice before deleting a single row, and
                // neither path touches borders.
                if (jj == "1")
                {
                    axHwpCtrl.MoveToField("0_0");
                    axHwpCtrl.MovePos(102);
                    axHwpCtrl.MovePos(102);
                    axHwpCtrl.MovePos(102);
                    axHwpCtrl.Run("TableDeleteRow");
                    return true;
                }
                if (jj == "2")
                {
                    axHwpCtrl.MoveToField("0_0");
                    axHwpCtrl.MovePos(102);
                    axHwpCtrl.MovePos(102);
                    axHwpCtrl.Run("TableDeleteRow");
                    return true;
                }
                // For any other `jj`, the border of the "0_0" cell is captured first. Two rows are
                // then deleted at the same cursor position, and the captured top type and width,
                // then the right width, are written back in two separate Execute calls.
                string hgang_btype = "1";
                string hgang_bwidth = "1";
                axHwpCtrl.MoveToField("0_0");
                axHwpCtrl.MovePos(102);
                HWPCONTROLLib.DHwpAction ha_bb = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("CellBorder");
                HWPCONTROLLib.DHwpParameterSet hps_bb = (HWPCONTROLLib.DHwpParameterSet)ha_bb.CreateSet();
                ha_bb.GetDefault(hps_bb);
                hgang_btype = hps_bb.Item("BorderTypeTop").ToString();
                hgang_bwidth = hps_bb.Item("BorderWidthTop").ToString();
                ha_bb.Execute(hps_bb);

                axHwpCtrl.MovePos(102);
                axHwpCtrl.MovePos(102);
                axHwpCtrl.Run("TableDeleteRow");
                axHwpCtrl.Run("TableDeleteRow");
                axHwpCtrl.Run("TableCellBlockRow");
                hps_bb.SetItem("BorderTypeTop", int.Parse(hgang_btype));
                hps_bb.SetItem("BorderWidthTop", int.Parse(hgang_bwidth));
                ha_bb.Execute(hps_bb);
                hps_bb.SetItem("BorderWidthRight", int.Parse(hgang_bwidth));
                ha_bb.Execute(hps_bb);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The boolean parameters are taken in a different order from the overload below: this one
        /// takes (breakpage, gotoppage, breakpage_last) and passes them on as (breakpage,
        /// breakpage_last, gotoppage), always using `axHwpCtrl1`.
        /// </summary>
        public bool hapchigi_hfile(List<String> hfile, String save_filename, String format, Boolean breakpage, Boolean gotoppage, Boolean breakpage_last) 
        {
            return hapchigi_hfile(hfile, save_filename, format, breakpage, breakpage_last, gotoppage, axHwpCtrl1);
        }

        /// <summary>
        /// Merges the files in `hfile`, in list order, into `save_filename`. The first file is
        /// opened and each later file is inserted at the position reached by MovePos(3), separated
        /// either by page breaks or by a line break. Returns false on a null or empty list or on
        /// any exception.
        /// </summary>
        public bool hapchigi_hfile(List<String> hfile, String save_filename, String format, Boolean breakpage, Boolean breakpage_last, Boolean gotoppage, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            try
            {
                if (hfile == null || hfile.Count == 0) return false;
                // A single file is copied as-is (overwriting the target), so `format`, the
                // page-break flags and the control are not used in this case.
                if (hfile.Count == 1)
                {
                    File.Copy(hfile[0], save_filename, true);
                    return true;
                }
                // The old target is removed before anything else, so if a later step throws, the
                // method returns false and leaves no file at `save_filename`.
                if (File.Exists(save_filename)) File.Delete(save_filename);

                axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                axHwpCtrl.Open(hfile[0]);
                axHwpCtrl.MovePos(3);
                // With `breakpage` set, a break follows the first file here, and the loop adds the
                // breaks that follow each later file.
                if (breakpage) axHwpCtrl.Run("BreakPage");

                for (int i = 1; i < hfile.Count; i++)
                {
                    // Without page breaks, the position after MovePos(3) is compared with the one
                    // after MovePos(22), each written as "List-Para-Pos". A "\r\n" is inserted
                    // only when the two differ, so the next file does not run on into the text
                    // already there.
                    if (!breakpage)
                    {
                        axHwpCtrl.MovePos(3);
                        HWPCONTROLLib.DHwpParameterSet hps = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl.GetPosBySet();
                        string pps = hps.Item("List") + "-" + hps.Item("Para") + "-" + hps.Item("Pos");
                        axHwpCtrl.MovePos(22);
                        hps = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl.GetPosBySet();
                        string pps2 = hps.Item("List") + "-" + hps.Item("Para") + "-" + hps.Item("Pos");
                        if (pps != pps2)
                        {
                            axHwpCtrl.MovePos(3);
                            HWPCONTROLLib.DHwpAction hap = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("InsertText");
                            hps = (HWPCONTROLLib.DHwpParameterSet)hap.CreateSet();
                            hap.GetDefault(hps);
                            hps.SetItem("Text", "\r\n");
                            hap.Execute(hps);
                        }
                    }
                    axHwpCtrl.Insert(hfile[i]);
                    axHwpCtrl.MovePos(3);
                    if (breakpage)
                    {
                        // The break after the last file depends on `breakpage_last`. For example,
                        // with 3 files, `breakpage` true and `breakpage_last` false, breaks follow
                        // files 0 and 1 only; with `breakpage_last` true, a break also follows
                        // file 2.
                        if (breakpage_last || (i < (hfile.Count - 1)))
                            axHwpCtrl.Run("BreakPage");
                    }
                }

                if (gotoppage) axHwpCtrl.MovePos(2);
                // "hwp", "HWP" or an empty string saves with the control's default format; any
                // other value is passed to SaveAs as the format name together with
                // "setcurdir:false".
                if (format == "hwp" || format == "HWP" || format == "") axHwpCtrl.SaveAs(save_filename);
                else axHwpCtrl.SaveAs(save_filename, format, "setcurdir:false");
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The overloads down to the eight-argument one wrap a single file name in a list, default
        /// the control to `axHwpCtrl1`, and default `fillbin` to true.
        /// </summary>
        public bool set_font_gongtong(String filename, String fontj, String heightj, int color1, int color2, String aligionj)
        {
            List<string> fLsit = new List<string>();
            fLsit.Add(filename);

            return set_font_gongtong(fLsit, fontj, heightj, color1, color2, aligionj, axHwpCtrl1);
        }

        public bool set_font_gongtong(String filename, String fontj, String heightj, int color1, int color2, String aligionj, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            List<string> fLsit = new List<string>();
            fLsit.Add(filename);

            return set_font_gongtong(fLsit, fontj, heightj, color1, color2, aligionj, axHwpCtrl);
        }

        public bool set_font_gongtong(List<string> filename, String fontj, String heightj, int color1, int color2, String aligionj)
        {
            return set_font_gongtong(filename, fontj, heightj, color1, color2, aligionj, axHwpCtrl1);
        }

        public bool set_font_gongtong(List<string> filename, String fontj, String heightj, int color1, int color2, String aligionj, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            return set_font_gongtong(filename, fontj, heightj, color1, color2, aligionj, true, axHwpCtrl);
        }

        /// <summary>
        /// For each file, sorts every field name into groups by its prefix, applies the font and
        /// height slot for that group to each field's cell, fills cells for two of the groups, sets
        /// paragraph alignment, and saves the file in place. A failure on any file returns false,
        /// while files processed before it stay saved.
        /// </summary>
        public bool set_font_gongtong(List<string> filename, String fontj, String heightj, int color1, int color2, String aligionj, bool fillbin, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            if (filename == null || filename.Count == 0) return false;
            try
            {
                foreach (string filenamejj in filename)
                {
                    axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                    axHwpCtrl.Open(filenamejj);
                    List<string> src1 = new List<string>();
                    List<string> src2 = new List<string>();
                    List<string> src3 = new List<string>();
                    List<string> scb = new List<string>();
                    List<string> arg = new List<string>();
                    List<string> align = new List<string>();
                    // GetFieldList returns entries separated by the 0x02 character; each entry can
                    // hold several names joined by '&'. Entries shorter than 3 characters are
                    // skipped.
                    string flist = axHwpCtrl.GetFieldList();
                    string[] setj = flist.Split((char)0x02);
                    foreach (string setjj in setj)
                    {
                        if (setjj.Length < 3) continue;
                        string[] setii = setjj.Split('&');
                        foreach (string setiijj in setii)
                        {
                            string s2 = setiijj.Substring(0, 2);
                            // Each '&' part is classified by its first two characters and its
                            // third character. "#$0" goes to src1 and any other "#$" goes to scb.
                            // "##0", "##1" and "##2" go to src2, src3 and arg, and other "##"
                            // parts are dropped. "$$0" goes to src1 and "$$1" to scb. Any other
                            // prefix goes to scb.
                            if (s2 == "#$")
                            {
                                string bb = setiijj[2].ToString();
                                
                                if (bb == "0") src1.Add(setiijj);
                                else
                                {
                                    scb.Add(setiijj);
                                    // A "#$9" part also feeds `align`. If it contains "#$99", the
                                    // whole entry is added, and then the text after the first four
                                    // characters is split on '^'. For example, "#$99p^q" adds the
                                    // full entry plus "p" and "q".
                                    if (bb == "9")
                                    {
                                        if (setiijj.Contains("#$99"))
                                        {
                                            align.Add(setjj);
                                        }
                                        string[] setsu = setiijj.Substring(4).Split('^');
                                        foreach (string setsujj in setsu)
                                        {
                                            align.Add(setsujj);
                                        }

                                    }
                                    else if (bb == "3")
                                    {
                                        // A "#$3" part also puts the '^'-separated names after its
                                        // first three characters into src1. For example, "#$3x^y"
                                        // adds "x" and "y" to src1, in addition to the whole part
                                        // going to scb.
                                        string[] setsu = setiijj.Substring(3).Split('^');
                                        foreach (string setsujj in setsu)
                                        {
                                            src1.Add(setsujj);
                                        }
                                    }
                                }
                            }
                            else if (s2 == "##")
                            {
                                string bb = setiijj[2].ToString();
                                if (bb == "0") src2.Add(setiijj);
                                else if (bb == "1") src3.Add(setiijj);
                                else if (bb == "2") arg.Add(setiijj);
                            }
                            else if (s2 == "$$")
                            {
                                string bb = setiijj[2].ToString();
                                if (bb == "0") src1.Add(setiijj);
                                else if (bb == "1") scb.Add(setiijj);
                            }
                            else scb.Add(setiijj);
                        }

                    }
                    // `fontj` and `heightj` each hold five slots separated by 'ロ': slot 0 is for
                    // src2, 1 for src3, 2 for arg, 3 for scb and blank cells, and 4 for src1. An
                    // empty string turns that attribute off. When it is set, it needs a slot for
                    // every group that is not empty, otherwise the index fails and the method
                    // returns false. Heights must parse as int.
                    string[] fontjj = fontj.Split('ロ');
                    bool fontp = true;
                    if (fontj == "") fontp = false;
                    string[] height = heightj.Split('ロ');
                    bool heightp = true;
                    if (heightj == "") heightp = false;
                    if (fontp | heightp)
                    {
                        foreach (String aa in src2)
                        {
                            axHwpCtrl.MoveToField(aa);
                            axHwpCtrl.Run("TableCellBlock");

                            // Reads the selected cell's character shape, sets every face-name
                            // script to the same font, and assigns it back to apply the change to
                            // the block that TableCellBlock selected.
                            HWPCONTROLLib.DHwpParameterSet CharShape = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl.CharShape;
                            if (fontp)
                            {
                                CharShape.SetItem("FaceNameHangul", fontjj[0]);
                                CharShape.SetItem("FaceNameLatin", fontjj[0]);
                                CharShape.SetItem("FaceNameHanja", fontjj[0]);
                                CharShape.SetItem("FaceNameJapanese", fontjj[0]);
                                CharShape.SetItem("FaceNameOther", fontjj[0]);
                                CharShape.SetItem("FaceNameSymbol", fontjj[0]);
                                CharShape.SetItem("FaceNameUser", fontjj[0]);
                            }
                            if (heightp) CharShape.SetItem("Height", int.Parse(height[0]));
                            axHwpCtrl.CharShape = CharShape;
                        }
                    }
                    if (fontp | heightp)
                    {
                        foreach (String aa in src3)
                        {
                            axHwpCtrl.MoveToField(aa);
                            axHwpCtrl.Run("TableCellBlock");

                            HWPCONTROLLib.DHwpParameterSet CharShape = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl.CharShape;
                            if (fontp)
                            {
                                CharShape.SetItem("FaceNameHangul", fontjj[1]);
                                CharShape.SetItem("FaceNameLatin", fontjj[1]);
                                CharShape.SetItem("FaceNameHanja", fontjj[1]);
                                CharShape.SetItem("FaceNameJapanese", fontjj[1]);
                                CharShape.SetItem("FaceNameOther", fontjj[1]);
                                CharShape.SetItem("FaceNameSymbol", fontjj[1]);
                                CharShape.SetItem("FaceNameUser", fontjj[1]);
                            }
                            if (heightp) CharShape.SetItem("Height", int.Parse(height[1]));
                            axHwpCtrl.CharShape = CharShape;
                        }
                    }
                    // Unlike src2, src3 and scb, the arg and src1 loops run even when font and
                    // height are both off, because they also set the cell fill from `color1` or
                    // `color2`.
                    foreach (String aa in arg)
                    {
                        axHwpCtrl.MoveToField(aa);
                        axHwpCtrl.Run("TableCellBlock");

                        HWPCONTROLLib.DHwpParameterSet CharShape = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl.CharShape;
                        if (fontp)
                        {
                            CharShape.SetItem("FaceNameHangul", fontjj[2]);
                            CharShape.SetItem("FaceNameLatin", fontjj[2]);
                            CharShape.SetItem("FaceNameHanja", fontjj[2]);
                            CharShape.SetItem("FaceNameJapanese", fontjj[2]);
                            CharShape.SetItem("FaceNameOther", fontjj[2]);
                            CharShape.SetItem("FaceNameSymbol", fontjj[2]);
                            CharShape.SetItem("FaceNameUser", fontjj[2]);
                        }
                        if (heightp) CharShape.SetItem("Height", int.Parse(height[2]));
                        axHwpCtrl.CharShape = CharShape;
                        // A colour of 0 or 16777215 sets CellFill with fill Type 0. Any other
                        // value sets Type 1 with face and hatch colours equal to `color1` and face
                        // style 6. The variable `CharShape` is reused here to hold the CellFill
                        // parameter set.
                        if (color1 == 0 || color1 == 16777215)
                        {
                            HWPCONTROLLib.DHwpAction ha = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("CellFill");
                            CharShape = (HWPCONTROLLib.DHwpParameterSet)ha.CreateSet();
                            HWPCONTROLLib.DHwpParameterSet hps3 = (HWPCONTROLLib.DHwpParameterSet)CharShape.CreateItemSet("FillAttr", "DrawFillAttr");
                            hps3.SetItem("Type", 0);
                            ha.Execute(CharShape);
                        }
                        else
                        {
                            HWPCONTROLLib.DHwpAction ha = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("CellFill");
                            CharShape = (HWPCONTROLLib.DHwpParameterSet)ha.CreateSet();
                            HWPCONTROLLib.DHwpParameterSet hps3 = (HWPCONTROLLib.DHwpParameterSet)CharShape.CreateItemSet("FillAttr", "DrawFillAttr");
                            hps3.SetItem("Type", 1);
                            hps3.SetItem("WinBrushFaceColor", color1);
                            hps3.SetItem("WinBrushHatchColor", color1);
                            hps3.SetItem("WinBrushFaceStyle", 6);
                            ha.Execute(CharShape);
                        }
                    }
                    if (fontp | heightp)
                    {
                        foreach (String aa in scb)
                        {
                            axHwpCtrl.MoveToField(aa);
                            axHwpCtrl.Run("TableCellBlock");

                            HWPCONTROLLib.DHwpParameterSet CharShape = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl.CharShape;
                            if (fontp)
                            {
                                CharShape.SetItem("FaceNameHangul", fontjj[3]);
                                CharShape.SetItem("FaceNameLatin", fontjj[3]);
                                CharShape.SetItem("FaceNameHanja", fontjj[3]);
                                CharShape.SetItem("FaceNameJapanese", fontjj[3]);
                                CharShape.SetItem("FaceNameOther", fontjj[3]);
                                CharShape.SetItem("FaceNameSymbol", fontjj[3]);
                                CharShape.SetItem("FaceNameUser", fontjj[3]);
                            }
                            if (heightp) CharShape.SetItem("Height", int.Parse(height[3]));
                            axHwpCtrl.CharShape = CharShape;
                        }
                    }
                    foreach (String aa in src1)
                    {
                        axHwpCtrl.MoveToField(aa);
                        axHwpCtrl.Run("TableCellBlock");
                        HWPCONTROLLib.DHwpParameterSet CharShape = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl.CharShape;
                        if (fontp)
                        {
                            CharShape.SetItem("FaceNameHangul", fontjj[4]);
                            CharShape.SetItem("FaceNameLatin", fontjj[4]);
                            CharShape.SetItem("FaceNameHanja", fontjj[4]);
                            CharShape.SetItem("FaceNameJapanese", fontjj[4]);
                            CharShape.SetItem("FaceNameOther", fontjj[4]);
                            CharShape.SetItem("FaceNameSymbol", fontjj[4]);
                            CharShape.SetItem("FaceNameUser", fontjj[4]);
                        }
                        if (heightp) CharShape.SetItem("Height", int.Parse(height[4]));
                        axHwpCtrl.CharShape = CharShape;
                        if (color2 == 0 || color2 == 16777215)
                        {
                            HWPCONTROLLib.DHwpAction ha2 = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("CellFill");
                            CharShape = (HWPCONTROLLib.DHwpParameterSet)ha2.CreateSet();
                            HWPCONTROLLib.DHwpParameterSet hps5 = (HWPCONTROLLib.DHwpParameterSet)CharShape.CreateItemSet("FillAttr", "DrawFillAttr");
                            hps5.SetItem("Type", 0);
                            ha2.Execute(CharShape);
                        }
                        else
                        {
                            HWPCONTROLLib.DHwpAction ha2 = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("CellFill");
                            CharShape = (HWPCONTROLLib.DHwpParameterSet)ha2.CreateSet();
                            HWPCONTROLLib.DHwpParameterSet hps5 = (HWPCONTROLLib.DHwpParameterSet)CharShape.CreateItemSet("FillAttr", "DrawFillAttr");
                            hps5.SetItem("Type", 1);
                            hps5.SetItem("WinBrushFaceColor", color2);
                            hps5.SetItem("WinBrushHatchColor", color2);
                            hps5.SetItem("WinBrushFaceStyle", 6);
                            ha2.Execute(CharShape);
                        }
                    }
                    // Alignment runs at each `align` position after MoveToField, without a
                    // TableCellBlock. "1", "2" and "3" select left, center and right; any other
                    // non-empty value selects justify.
                    if (aligionj != "")
                    { 
                        foreach (string aa in align)
                        {
                            axHwpCtrl.MoveToField(aa);
                            string bbb = "ParagraphShapeAlignJustify";
                            if (aligionj == "1") bbb = "ParagraphShapeAlignLeft";
                            else if (aligionj == "2") bbb = "ParagraphShapeAlignCenter";
                            else if (aligionj == "3") bbb = "ParagraphShapeAlignRight";
                            axHwpCtrl.Run(bbb);
                        }
                    }
                    if (fontp | heightp)
                    {
                        if (fillbin)
                        {
                            // Counts the table's columns starting from "0_0" by stepping right
                            // until GetTableCellAddr(0) reports 0, with at most 500 steps. For
                            // example, reports of 1, 2, 3 and then 0 stop the loop with `colspan`
                            // at 4.
                            int colspan = 1;
                            axHwpCtrl.MoveToField("0_0");
                            for (int icc = 0; icc < 500; icc++)
                            {
                                axHwpCtrl.Run("TableRightCell");
                                if (axHwpCtrl.GetTableCellAddr(0) == 0) break;
                                colspan++;
                            }
                            try
                            {
                                // Walks the first two rows across `colspan` cells and gives slot 3
                                // to any cell that has no field name. Errors here are swallowed so
                                // that the file is still saved.
                                for (int rr = 0; rr < 2; rr++)
                                {
                                    axHwpCtrl.Run("TableColBegin");
                                    if (rr != 0) axHwpCtrl.Run("TableLowerCell");
                                    for (int icc = 0; icc < colspan; icc++)
                                    {
                                        if (icc != 0) axHwpCtrl.Run("TableRightCell");
                                        if (axHwpCtrl.GetCurFieldName() == "")
                                        {
                                            axHwpCtrl.Run("TableCellBlock");
                                            HWPCONTROLLib.DHwpParameterSet CharShape = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl.CharShape;
                                            if (fontp)
                                            {
                                                CharShape.SetItem("FaceNameHangul", fontjj[3]);
                                                CharShape.SetItem("FaceNameLatin", fontjj[3]);
                                                CharShape.SetItem("FaceNameHanja", fontjj[3]);
                                                CharShape.SetItem("FaceNameJapanese", fontjj[3]);
                                                CharShape.SetItem("FaceNameOther", fontjj[3]);
                                                CharShape.SetItem("FaceNameSymbol", fontjj[3]);
                                                CharShape.SetItem("FaceNameUser", fontjj[3]);
                                            }
                                            if (heightp) CharShape.SetItem("Height", int.Parse(height[3]));
                                            axHwpCtrl.CharShape = CharShape;
                                        }
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                    // Saves over the opened file and invokes FormSendEvent with 1 once for each
                    // file processed.
                    axHwpCtrl.Save();
                    FormSendEvent.Invoke(1);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the distinct style names that are exactly four characters long and begin with
        /// "개요", in document order. For example, "개요 1" is kept but "개요 10" is not. An empty
        /// `openfile` reads the document already loaded in the control. `gaeyou` does not affect
        /// the result.
        /// </summary>
        public List<string> get_gaeyo(string openfile, string gaeyou, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            List<string> lists = new List<string>();
            string tempfilename = "temphml";
            // 파일 삭제
            if (File.Exists(tempfilename)) File.Delete(tempfilename);
            if (openfile != "")
            {
                axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                axHwpCtrl.Open(openfile);
            }
            // Exports the document to the temp file as HWPML2X XML and loads it into `xdo`, so
            // that styles can be read with XPath instead of through the control.
            axHwpCtrl.SaveAs(tempfilename, "HWPML2X", "lock:FALSE");  //hwpml2X형식
            xdo.Load(tempfilename);

            // 스타일목록가져오기 (STYLE, 개요).
            string c1 = "STYLE";
            string c2 = "Name";
            string s = "//" + c1;
            XmlNodeList nodes = xdo.SelectNodes(s);
            foreach (XmlNode node in nodes)
            {
                // STYLE nodes without a Name attribute throw here and are skipped.
                try
                {
                    string names = node.Attributes[c2].Value;
                    if (names.Length == 4 && names.Substring(0, 2) == "개요")
                    {
                        if (!lists.Contains(names)) lists.Add(names);
                    }
                }
                catch { }
            }
            return lists;
        }

        /// <summary>
        /// Splits a document into numbered HWP files in `savedir`, with a split at each paragraph
        /// whose style is named `gaeyou`. Returns the number of files written, or -1 after a popup
        /// if that style does not exist. `savedir` is deleted and recreated first, so anything
        /// already in it is lost.
        /// </summary>
        public int seprate_gaeyo(string openfile, string gaeyou, string savedir, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            if (Directory.Exists(savedir)) Directory.Delete(savedir, true);
            Directory.CreateDirectory(savedir);
            string sravedir = savedir + "\\";

            string tempfilename = "temphml";
            // 파일 삭제
            if (File.Exists(tempfilename)) File.Delete(tempfilename);
            if (openfile != "")
            {
                axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                axHwpCtrl.Open(openfile);
            }
            axHwpCtrl.SaveAs(tempfilename, "HWPML2X", "lock:FALSE");  //hwpml2X형식
            xdo.Load(tempfilename);

            // 스타일목록가져오기 (STYLE, 개요).
            string c1 = ""; // 개요의 식별 ID
            string c2 = "STYLE";
            string c3 = "Name";
            string s = "//" + c2 + "[@" + c3 + "=\"" + gaeyou + "\"]";
            XmlNodeList nodes = xdo.SelectNodes(s);
            foreach (XmlNode node in nodes)
            {
                try
                {
                    // If several styles share the name, the last one's Id is used.
                    c1 = node.Attributes["Id"].Value;
                }
                catch { }
            }
            if (c1 == "") 
            {
                show_popup_message("해당 개요가 교육과정 파일에 존재하지 않습니다.", kjuclass.Form1.image_selection.error);
                return -1; 
            }

            // 개요 식별 ID를 가지고 있는 문단 (P, STYLE) 앞에 ム을 붙임
            c2 = "P";
            c3 = "Style";
            s = "//" + c2 + "[@" + c3 + "=\"" + c1 + "\"]";
            nodes = xdo.SelectNodes(s);
            foreach (XmlNode node in nodes)
            {
                try
                {
                    // Prefixes the first grandchild of each matching P element with the marker
                    // "ム". Paragraphs that lack that child structure are skipped silently.
                    string titles = node.ChildNodes[0].ChildNodes[0].InnerText;
                    node.ChildNodes[0].ChildNodes[0].InnerText = "ム" + titles;
                }
                catch { }
            }

            // 개요 파일 나누기
            System.IO.StreamWriter objStreamWriter = new StreamWriter(tempfilename);
            // The marked XML is written back to the temp file and reopened in the control, so the
            // markers become searchable text.
            objStreamWriter.Write(xdo.OuterXml);
            objStreamWriter.Close();
            int jjj = 0;
            axHwpCtrl.Open(tempfilename);
            axHwpCtrl.Run("MoveDocBegin");
            bool fon = true;
            // Each RepeatFind hit on "ム" deletes the marker, selects from the position reached by
            // MovePos(22) back to the document start, saves that block as the next numbered file,
            // and removes it with two DeleteBack calls, so the next search starts again from the
            // top. Any other "ム" already in the text is also treated as a split point.
            while (fon)
            {
                HWPCONTROLLib.DHwpAction actRp = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("RepeatFind");
                HWPCONTROLLib.DHwpParameterSet prmRp = (HWPCONTROLLib.DHwpParameterSet)actRp.CreateSet();
                actRp.GetDefault(prmRp);
                prmRp.SetItem("FindString", "ム");
                prmRp.SetItem("IgnoreMessage", true);
                if (actRp.Execute(prmRp) == 1)
                {
                    axHwpCtrl.Run("Delete");
                    axHwpCtrl.MovePos(22);
                    axHwpCtrl.Run("MoveSelDocBegin");
                    HWPCONTROLLib.DHwpAction actbl = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("SaveBlockAction");
                    HWPCONTROLLib.DHwpParameterSet prmbl = (HWPCONTROLLib.DHwpParameterSet)actbl.CreateSet();
                    actbl.GetDefault(prmbl);
                    prmbl.SetItem("FileName", sravedir + conv_5num(jjj.ToString()));
                    prmbl.SetItem("Format", "HWP");
                    actbl.Execute(prmbl);
                    axHwpCtrl.Run("DeleteBack");
                    axHwpCtrl.Run("DeleteBack");
                    jjj++;
                }
                else
                {
                    fon = false;
                }
            }
            // Whatever follows the last marker is saved as the final file. For example, two marked
            // paragraphs give "00000" and "00001" from the loop and "00002" here, and the method
            // returns 3.
            axHwpCtrl.SaveAs(sravedir + conv_5num(jjj.ToString()));
            return jjj + 1;
        }

        /// <summary>
        /// Left-pads a numeric string with zeros to five characters: "7" becomes "00007" and "42"
        /// becomes "00042". Strings of five or more characters, and the empty string, are returned
        /// unchanged.
        /// </summary>
        private string conv_5num(string num)
        {
            if (num == "") return num;
            int jjj = num.Length;
            if (jjj == 1) return "0000" + num;
            else if (jjj == 2) return "000" + num;
            else if (jjj == 3) return "00" + num;
            else if (jjj == 4) return "0" + num;
            return num;
        }

        /// <summary>
        /// Works on the document and cursor the caller has already set up. It selects from the
        /// cursor back to the document start, saves that block as `sdir\savefile` in HWP format,
        /// and then removes it with two DeleteBack calls. Returns false if any call throws.
        /// </summary>
        public bool saperate_to_click(string sdir, string savefile, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            try
            {
                axHwpCtrl.Run("MoveSelDocBegin");
                axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                HWPCONTROLLib.DHwpAction actbl = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("SaveBlockAction");
                HWPCONTROLLib.DHwpParameterSet prmbl = (HWPCONTROLLib.DHwpParameterSet)actbl.CreateSet();
                actbl.GetDefault(prmbl);
                prmbl.SetItem("FileName", sdir + "\\" + savefile);
                prmbl.SetItem("Format", "HWP");
                actbl.Execute(prmbl);
                axHwpCtrl.Run("DeleteBack");
                axHwpCtrl.Run("DeleteBack");
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Always works on `axHwpCtrl1`. Result codes in [0]: 0 means the field was not found; 1
        /// means the field is not inside a table, or the copy put no text on the clipboard; 2 means
        /// text was copied. For example, Height 5000 with top and bottom outside margins of 283
        /// each gives [1]=5000 and [2]=566.
        /// </summary>
        public int[] find_field_copytop(String fromfile, String findfield) // 요소를 찾아 표를 지우고 위쪽을 복사해서 [0]성공여부, [1]표높이, [2]표 외부여백높이
        {
            Clipboard.Clear();
            if (fromfile != "")
            {
                axHwpCtrl1.RegisterModule("FilePathCheckDLL", modulename);
                axHwpCtrl1.Open(fromfile);
            }
            int[] aaa = { 1, 0, 0 };
            if (axHwpCtrl1.MoveToField(findfield))
            {
                // Only a field whose parent control id is "tbl" is handled; any other parent
                // returns {1, 0, 0}.
                HWPCONTROLLib.DHwpCtrlCode o = (HWPCONTROLLib.DHwpCtrlCode)axHwpCtrl1.ParentCtrl;
                if (o != null && o.ctrlid == "tbl")
                {
                    axHwpCtrl1.MoveToField(findfield);
                    // GetDefault on "TablePropertyDialog" is used only to read the table's size
                    // and margins, and the action is never executed. Values that are not integers
                    // throw, and this method has no catch.
                    HWPCONTROLLib.DHwpAction ha = (HWPCONTROLLib.DHwpAction)axHwpCtrl1.CreateAction("TablePropertyDialog");
                    HWPCONTROLLib.DHwpParameterSet hps = (HWPCONTROLLib.DHwpParameterSet)ha.CreateSet();
                    ha.GetDefault(hps);
                    int tableheight = int.Parse(hps.Item("Height").ToString());
                    int tablemargin = int.Parse(hps.Item("OutsideMarginTop").ToString()) + int.Parse(hps.Item("OutsideMarginBottom").ToString());
                    aaa[1] = tableheight;
                    aaa[2] = tablemargin;
                    // Deletes the whole table from the open document, without saving it, before
                    // selecting one page upward from the cursor and copying that selection.
                    axHwpCtrl1.DeleteCtrl(o);
                    axHwpCtrl1.Run("MoveSelPageUp");
                    axHwpCtrl1.Run("Copy");

                    // Clipboard.GetText sees only text, so a selection holding only non-text
                    // content leaves [0] at 1.
                    if (Clipboard.GetText() != "") aaa[0] = 2;
                }
                else
                {
                    return aaa;
                }
            }
            else
            {
                aaa[0] = 0;
                return aaa;
            }
            return aaa;
        }

        /// <summary>
        /// Same lookup and result codes as find_field_copytop, but the table is left in place. The
        /// cursor is moved with MovePos(24) before the page-up selection is copied.
        /// </summary>
        public int[] find_field_copytop2(String fromfile, String findfield) // 요소를 찾아 표 위쪽을 복사해서 [0]성공여부, [1]표높이, [2]표 외부여백높이
        {
            Clipboard.Clear();
            if (fromfile != "")
            {
                axHwpCtrl1.RegisterModule("FilePathCheckDLL", modulename);
                axHwpCtrl1.Open(fromfile);
            }
            int[] aaa = { 1, 0, 0 };
            if (axHwpCtrl1.MoveToField(findfield))
            {
                HWPCONTROLLib.DHwpCtrlCode o = (HWPCONTROLLib.DHwpCtrlCode)axHwpCtrl1.ParentCtrl;
                if (o != null && o.ctrlid == "tbl")
                {
                    axHwpCtrl1.MoveToField(findfield);
                    HWPCONTROLLib.DHwpAction ha = (HWPCONTROLLib.DHwpAction)axHwpCtrl1.CreateAction("TablePropertyDialog");
                    HWPCONTROLLib.DHwpParameterSet hps = (HWPCONTROLLib.DHwpParameterSet)ha.CreateSet();
                    ha.GetDefault(hps);
                    int tableheight = int.Parse(hps.Item("Height").ToString());
                    int tablemargin = int.Parse(hps.Item("OutsideMarginTop").ToString()) + int.Parse(hps.Item("OutsideMarginBottom").ToString());
                    aaa[1] = tableheight;
                    aaa[2] = tablemargin;
                    axHwpCtrl1.MovePos(24);
                    axHwpCtrl1.Run("MoveSelPageUp");
                    axHwpCtrl1.Run("Copy");

                    if (Clipboard.GetText() != "") aaa[0] = 2;
                }
                else
                {
                    return aaa;
                }
            }
            else
            {
                aaa[0] = 0;
                return aaa;
            }
            return aaa;
        }
    }
}
