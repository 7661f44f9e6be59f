/*
 * Helpers for the HWP control: they restyle named fields and table cells, run a style pass driven
 * by marker field names and ini values, build timetable and weekly-plan documents from templates,
 * open template copies and flatten a DataGridView into 'も'-separated rows. Most style helpers move
 * the caret with MoveToField (an empty name keeps the current caret) and select cells. They then
 * read CharShape, change only the requested items and assign the set back. The builders prepare
 * template copies, header/data rows and placeholder pairs, then pass them to the shared
 * make_line_set_field_load_db3m routines on axHwpCtrl1 and save when a file name is given.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace dravalio.schoolmaster.school_schedule
{
    public partial class Form_hwp : Form
    {
        // function ----------------------------------------
        private void set_fieldsell_fontsize(string fieldname,int fontsize,bool block_row,AxHWPCONTROLLib.AxHwpCtrl hwpctrl)
        {
            // Applies a font height to the cell at a field. The sequence is: move to the field,
            // select the cell, optionally widen the selection to the whole row, then write Height.
            // An empty fieldname skips the move, so the current caret cell is used.
            if (fieldname!="")
            {
                hwpctrl.MoveToField(fieldname);
            }
            // Selecting the cell first makes the CharShape assignment below act on the whole cell
            // rather than only at the caret.
            hwpctrl.Run("TableCellBlock");
            if (block_row)
            {
                // With block_row the selection is widened to the row, so every cell in that row
                // gets the same height.
                hwpctrl.Run("TableCellBlockRow");
            }

            HWPCONTROLLib.DHwpParameterSet p;
            // CharShape is read, only Height is changed and the set is assigned back, so other
            // character attributes keep the values that were read.
            p = (HWPCONTROLLib.DHwpParameterSet)hwpctrl.CharShape;
            p.SetItem("Height",fontsize);
            hwpctrl.CharShape = p;

        }
        private void set_firstline_fontsize(string fieldname, int fontsize, AxHWPCONTROLLib.AxHwpCtrl hwpctrl)
        {
            // Same read-modify-write as set_fieldsell_fontsize, but the selection runs from where
            // MoveToField leaves the caret to the end of that line instead of covering the cell.
            if (fieldname != "")
            {
                hwpctrl.MoveToField(fieldname);
            }
            // MoveSelLineEnd extends a selection to the line end, and that selection is what
            // receives the new Height.
            hwpctrl.Run("MoveSelLineEnd");

            HWPCONTROLLib.DHwpParameterSet p;
            p = (HWPCONTROLLib.DHwpParameterSet)hwpctrl.CharShape;
            p.SetItem("Height", fontsize);
            hwpctrl.CharShape = p;

        }
        private int get_fieldfont_size(string fieldname,AxHWPCONTROLLib.AxHwpCtrl hwpctrl)
        {
            // Returns the Height reported for the selected cell. The result is 0 when the set has
            // no Height item or its value is not an integer.
            if (fieldname != "")
            {
                hwpctrl.MoveToField(fieldname);
            }
            hwpctrl.Run("TableCellBlock");
            int rv = 0;
            HWPCONTROLLib.DHwpParameterSet p;
            p = (HWPCONTROLLib.DHwpParameterSet)hwpctrl.CharShape;
            if (p.ItemExist("Height"))
            {
                // TryParse writes 0 into rv on failure, so an unparsable value returns 0 rather
                // than throwing.
                int.TryParse(p.Item("Height").ToString(), out rv);
            }

            return rv;
        }
        private void set_char_shape_umyoung(List<string> st_old, List<string> st_new, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Runs one AllReplace per index, pairing st_old[i] with st_new[i]. Each replaced
            // occurrence gets bold plus fixed text and shade colour values. st_new must have at
            // least as many entries as st_old.
            HWPCONTROLLib.DHwpAction pAct;

            HWPCONTROLLib.DHwpParameterSet p;

            // A single action and a single parameter set serve every pair, so each loop pass
            // overwrites the items set by the previous one.
            pAct = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("AllReplace");

            p = (HWPCONTROLLib.DHwpParameterSet)pAct.CreateSet();
            for (int i = 0; i < st_old.Count; i++)
            {
                p.SetItem("FindString", st_old[i]);
                p.SetItem("ReplaceString", st_new[i]);
                p.SetItem("Direction", 2);
                p.SetItem("IgnoreMessage", 1);
                // 바꿀 글자 모양을 설정한다.
                HWPCONTROLLib.DHwpParameterSet pReplace;
                // A fresh ReplaceCharShape item set is created on each pass, holding the character
                // shape given to the replaced text.
                pReplace = (HWPCONTROLLib.DHwpParameterSet)p.CreateItemSet("ReplaceCharShape", "CharShape");
                pReplace.SetItem("Bold", 1);
                pReplace.SetItem("TextColor", 16777215);
                pReplace.SetItem("ShadeColor", 4473923);
                // 치환 실행
                pAct.Execute(p);
            }
        }
        private void set_field_font(string fn,string fontname,string fontsize,bool set_font,bool set_size, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Sets font faces and/or height at a field without the cell-block step used elsewhere.
            // It therefore acts on whatever caret position or selection MoveToField leaves.
            if (fn != "")
            {
                axHwpCtrl.MoveToField(fn);
            }
            HWPCONTROLLib.DHwpParameterSet p;
            p = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl.CharShape;
            if (set_font)
            {
                // All seven face-name slots get the same font, so Hangul, Latin, Hanja and other
                // scripts in the text end up in one typeface.
                p.SetItem("FaceNameHangul", fontname);
                p.SetItem("FaceNameLatin", fontname);
                p.SetItem("FaceNameHanja", fontname);
                p.SetItem("FaceNameJapanese", fontname);
                p.SetItem("FaceNameOther", fontname);
                p.SetItem("FaceNameSymbol", fontname);
                p.SetItem("FaceNameUser", fontname);
            }
            if (set_size)
            {
                // A non-numeric fontsize throws inside Parse and is swallowed. Height is then left
                // as read while any font change still gets applied.
                try
                {
                    p.SetItem("Height", int.Parse(fontsize));
                }
                catch
                {

                }
            }
            axHwpCtrl.CharShape = p;
        }
        private void set_table_cell_margin(string fn,int mleft,int mright,int mtop,int mbottom)
        {
            // Convenience overload that always targets the form's axHwpCtrl1.
            set_table_cell_margin(fn, mleft, mright, mtop, mbottom, axHwpCtrl1);
        }
        private void set_table_cell_margin(string fn, int mleft, int mright, int mtop, int mbottom, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Sets table cell margins at a field. A value of -1 means that side's margin item is
            // not set, so that margin is left as it was; any other value is written as given.
            if (fn != "")
            {
                axHwpCtrl.MoveToField(fn);
            }
            HWPCONTROLLib.DHwpParameterSet pSet;

            // The margins go into a Cell item set nested in a Table set, and assigning that Table
            // set to CellShape applies them.
            pSet = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl.CreateSet("Table");
            HWPCONTROLLib.DHwpParameterSet p;
            p = (HWPCONTROLLib.DHwpParameterSet)pSet.CreateItemSet("Cell", "Cell");
            if (mleft!=-1)
            {
                p.SetItem("MarginLeft", mleft);
            }
            if (mright != -1)
            {
                p.SetItem("MarginRight", mright);
            }
            if (mtop != -1)
            {
                p.SetItem("MarginTop", mtop);
            }
            if (mbottom != -1)
            {
                p.SetItem("MarginBottom", mbottom);
            }
            axHwpCtrl.CellShape = pSet;
        }
        private void set_printhml_font(bool set_font, bool set_size, bool set_bcolor, bool set_align,AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Defaults used by most callers: checkapply true, so the ini opt-out is honoured, and
            // calendar false, so group-5 cell fill is not suppressed by that flag.
            set_printhml_font(set_font, set_size, set_bcolor, set_align, true, false, axHwpCtrl);
        }
        private void set_printhml_font(bool set_font, bool set_size, bool set_bcolor, bool set_align, bool checkapply,bool calendar, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // When checkapply is true and notgibon in print_monp.ini is "1", the whole style pass
            // is skipped.
            if (checkapply&& inicls.IniControl.getIni(".\\print_monp.ini", "set", "notgibon") == "1")
            {
                return;
            }
            // Per-group settings for groups 0–4. foint_tab_num holds row counts, defaulting to
            // {1,1,1,2,2}. bcolor_tab_num is passed as linerow, the number of cells to step right,
            // and defaults to 0.
            int[] foint_tab_num = { 1, 1, 1, 2, 2 };
            int[] bcolor_tab_num = new int[5];

            bool lineall_first_two = false;
            List<string> first_field1 = new List<string>();
            List<string> first_field2 = new List<string>();
            List<string> first_field3 = new List<string>();
            List<string> bfirst_field1 = new List<string>();
            List<string> bfirst_field2 = new List<string>();
            List<string> tab_to_line = new List<string>();
            List<string> btab_to_line = new List<string>();
            bool set1_open = true;
            bool set2_open = true;
            bool set3_open = true;
            bool set4_open = true;
            bool set5_open = true;
            bool m2_mod = false;
            bool m3_mod = false;
            bool m4_mod = false;
            // The field list is split on character code 2. Each field name may hold several
            // '&'-joined tokens, and names shorter than 3 characters are skipped.
            foreach (string f in axHwpCtrl.GetFieldList().Split((char)2))
            {
                if (f.Length >= 3)
                {
                    foreach (string c_cc in f.Split('&'))
                    {
                        // Tokens are sorted by their two-character prefix: "#$" and "$$" feed the
                        // b-lists, "##" feeds first_field1–3, and "%%" carries directives.
                        string c_cc_f2 = c_cc.Substring(0, 2);
                        if (c_cc_f2== "#$")
                        {
                            // A "#$" token with third character '0' goes to bfirst_field2, and any
                            // other third character goes to bfirst_field1. For example "#$0a" goes
                            // to group 5 and "#$7" to group 4.
                            if (c_cc[2].ToString() == "0")
                            {
                                bfirst_field2.Add(c_cc);
                            }
                            else
                            {
                                bfirst_field1.Add(c_cc);
                            }
                        }
                        else if (c_cc_f2 == "##")
                        {
                            // "##0", "##1" and "##2" tokens go to groups 1, 2 and 3; other third
                            // characters are dropped.
                            string cc2 = c_cc[2].ToString();
                            if (cc2 == "0")
                            {
                                first_field1.Add(c_cc);
                            }
                            else if (cc2 == "1")
                            {
                                first_field2.Add(c_cc);
                            }
                            else if (cc2 == "2")
                            {
                                first_field3.Add(c_cc);
                            }
                        }
                        else if (c_cc_f2== "$$")
                        {
                            // For "$$", only third characters '0' and '1' are used, mapped like
                            // the "#$" case.
                            string cc2 = c_cc[2].ToString();
                            if (cc2=="0")
                            {
                                bfirst_field2.Add(c_cc);
                            }
                            else if (cc2 == "1")
                            {
                                bfirst_field1.Add(c_cc);
                            }

                        }

                        else if (c_cc_f2== "%%")
                        {
                            // "%%0_0" sets lineall_first_two; "%%i" is recognised and does
                            // nothing.
                            if (c_cc=="%%0_0")
                            {
                                lineall_first_two = true;
                            }
                            else if (c_cc == "%%i")
                            {
                            }
                            else if (c_cc[2].ToString()=="n")
                            {
                                // "%%n" tokens override a row count: the fourth character is the
                                // group index and the rest is the count. For example "%%n35" sets
                                // foint_tab_num[3] to 5. Any parse failure or index above 4 is
                                // caught and ignored.
                                try
                                {
                                    int idx123 = int.Parse(c_cc[3].ToString());
                                    foint_tab_num[idx123] = int.Parse(c_cc.Substring(4));
                                }
                                catch
                                {
 
                                }
                            }
                            else if (c_cc[2].ToString() == "x")
                            {
                                // "%%x" tokens name groups to leave alone, and "%%y" tokens name
                                // groups whose cell fill is suppressed. The text after the prefix
                                // is kept as is.
                                tab_to_line.Add(c_cc.Substring(3));
                            }
                            else if (c_cc[2].ToString() == "y")
                            {
                                btab_to_line.Add(c_cc.Substring(3));
                            }
                            else if (c_cc=="%%m2")
                            {
                                m2_mod = true;
                            }
                            else if (c_cc == "%%m3")
                            {
                                m3_mod = true;
                            }
                            else if (c_cc == "%%m4")
                            {
                                m4_mod = true;
                            }
                            else if (c_cc[2].ToString() == "e")
                            {
                                try
                                {
                                    int idx123 = int.Parse(c_cc[3].ToString());
                                    // "%%e" tokens work like "%%n" but set the linerow step for a
                                    // group. For example "%%e02" makes group 1 step two cells
                                    // right.
                                    bcolor_tab_num[idx123] = int.Parse(c_cc.Substring(4));
                                }
                                catch
                                {

                                }
                            }

                        }
                    }
                }
            }
            // An "a" in the %%x list ends the pass at once, including the final MovePos call.
            if (tab_to_line.Contains("a"))
            {
                return;
            }
            // Digit codes close groups: "0"–"4" close groups 1–5 one each, "8" closes groups 4 and
            // 5, and "9" closes groups 3, 4 and 5.
            if (tab_to_line.Contains("0"))
            {
                set1_open = false;
            }
            if (tab_to_line.Contains("1"))
            {
                set2_open = false;
            }
            if (tab_to_line.Contains("2")||tab_to_line.Contains("9"))
            {
                set3_open = false;
            }
            if (tab_to_line.Contains("3") || tab_to_line.Contains("8") || tab_to_line.Contains("9"))
            {
                set4_open = false;
            }
            if (tab_to_line.Contains("4") || tab_to_line.Contains("8") || tab_to_line.Contains("9"))
            {
                set5_open = false;
            }
            // Without any group-4 field, lineall_first_two is forced on, so group 4 falls back to
            // the "0_0" field and group 5 does not add "0_0".
            if (bfirst_field1.Count == 0)
            {
                lineall_first_two = true;
            }
            // Both ini values are 'ロ'-separated lists. Indexes 0–4 give each group's font and
            // height. gfont[5] and gfont[6] are the fill colours for groups 3 and 5, and
            // gheight[5] is the alignment code for group 4.
            string[] gfont = inicls.IniControl.getIni(".\\print_monp.ini", "gyangsic", "gfont").Split('ロ');
            string[] gheight = inicls.IniControl.getIni(".\\print_monp.ini", "gyangsic", "gheight").Split('ロ');

            // Styling only runs when both lists have at least two entries. The steps below also
            // read gfont up to index 6 and gheight up to index 5.
            if (gfont.Length > 1 && gheight.Length > 1)
            {
                // In title_oneline mode both title groups hang off the "##0" field: group 1 styles
                // the cell right of it, and group 2 styles the field itself plus the cell two to
                // its right.
                if (title_oneline)
                {
                    if (set1_open)
                    {
                        axHwpCtrl.MoveToField("##0");
                        axHwpCtrl.Run("TableRightCell");
                        // The empty field name makes ff_font_and_size act at the caret, which the
                        // previous line placed one cell right of "##0".
                        ff_font_and_size("", set_font, set_size, 0, false, gfont[0], gheight[0] + "00", false, "", false, "", 0, axHwpCtrl);
                    }
                    if (set2_open)
                    {
                        set_field_font("##0", gfont[1], gheight[1] + "00", set_font, set_size, axHwpCtrl);
                        axHwpCtrl.MoveToField("##0");
                        axHwpCtrl.Run("TableRightCell");
                        axHwpCtrl.Run("TableRightCell");
                        set_field_font("", gfont[1], gheight[1] + "00", set_font, set_size, axHwpCtrl);
                    }

                }
                else
                {
                    if (set1_open)
                    {
                        // Group 1 styles every "##0" field over foint_tab_num[0] rows, without
                        // whole-line extension or cell fill.
                        ff_font_and_size(first_field1, set_font, set_size, foint_tab_num[0], false, gfont[0], gheight[0] + "00", false, "", false, "", bcolor_tab_num[0], axHwpCtrl);
                    }
                    if (set2_open)
                    {
                        // Group 2 uses the fixed "##1" field and extends across the line, because
                        // lineall is true.
                        ff_font_and_size("##1", set_font, set_size, foint_tab_num[1], true, gfont[1], gheight[1] + "00", false, "", false, "", bcolor_tab_num[1], axHwpCtrl);
                    }
                }
                if (set3_open)
                {
                    // Group 3 extends across the line only when there is at most one "##2" field,
                    // or when "%%m2" forces it. Its cell fill uses gfont[5] unless "%%y2" is
                    // present.
                    bool ai123 = true;
                    if (first_field3.Count > 1)
                    {
                        ai123 = false;
                    }
                    if (m2_mod)
                    {
                        ai123 = true;
                    }
                    bool ai123b = true;
                    if (btab_to_line.Contains("2"))
                    {
                        ai123b = false;
                    }
                    ff_font_and_size(first_field3, set_font, set_size, foint_tab_num[2], ai123, gfont[2], gheight[2] + "00", ai123b, gfont[5], false, "", bcolor_tab_num[2], axHwpCtrl);
                }
                if (set4_open)
                {
                    // Group 4 row count example: with defaults and one field it is 2. With several
                    // fields it is 1 and lineall is turned off. A "%%n3" value other than 2
                    // replaces either result.
                    bool ai123 = true;
                    int ai1231 = 2;
                    if (bfirst_field1.Count > 1)
                    {
                        ai123 = false;
                        ai1231 = 1;
                    }
                    if (foint_tab_num[3] != 2)
                    {
                        // Because 2 is also the default in foint_tab_num[3], a "%%n32" override
                        // cannot be told apart from no override; the field-count value then stays
                        // in force.
                        ai1231 = foint_tab_num[3];
                    }
                    // "%%m3" restores whole-line extension even when several group-4 fields exist.
                    if (m3_mod)
                    {
                        ai123 = true;
                    }
                    if (lineall_first_two && bfirst_field1.Count==0)
                    {
                        // With no group-4 fields, the "0_0" field is styled instead, using
                        // gheight[5] as the alignment code.
                        ff_font_and_size("0_0", set_font, set_size, ai1231, ai123, gfont[3], gheight[3] + "00", false, "", set_align, gheight[5], bcolor_tab_num[3], axHwpCtrl);
                    }
                    else if (lineall_first_two && bfirst_field1.Count > 0)
                    {
                        ff_font_and_size(bfirst_field1, set_font, set_size, ai1231, ai123, gfont[3], gheight[3] + "00", false, "", set_align, gheight[5], bcolor_tab_num[3], axHwpCtrl);
                        // When "%%0_0" is given alongside group-4 fields, "0_0" is styled too, but
                        // with lineall off and linerow 0 so it gets no right steps.
                        ff_font_and_size("0_0", set_font, set_size, ai1231, false, gfont[3], gheight[3] + "00", false, "", set_align, gheight[5], 0, axHwpCtrl);
                    }
                    else
                    {
                        ff_font_and_size(bfirst_field1, set_font, set_size, ai1231, ai123, gfont[3], gheight[3] + "00", false, "", set_align, gheight[5], bcolor_tab_num[3], axHwpCtrl);
                    }
                }
                if (set5_open)
                {
                    bool sfada = false;
                    if (!lineall_first_two)
                    {
                        // Unless lineall_first_two is set, "0_0" joins group 5, so it is styled
                        // with group 5's settings instead of group 4's.
                        bfirst_field2.Add("0_0");
                    }
                    int aa123 = 2;
                    // Group 5 row count is 2 for one field and 1 for several; a "%%n4" value other
                    // than 2 overrides it. Whole-line extension happens only with "%%m4".
                    if (bfirst_field2.Count>1)
                    {
                        aa123 = 1;
                    }
                    if (foint_tab_num[4] != 2)
                    {
                        aa123 = foint_tab_num[4];
                    }
                    if (m4_mod)
                    {
                        sfada = true;
                    }
                    bool sfada1 = set_bcolor;
                    // Group 5 cell fill needs set_bcolor, and is cancelled by "%%y4" or by the
                    // calendar flag. The fill colour comes from gfont[6].
                    if (btab_to_line.Contains("4")|| calendar)
                    {
                        sfada1 = false;
                    }
                    ff_font_and_size(bfirst_field2, set_font, set_size, aa123, sfada, gfont[4], gheight[4] + "00", sfada1, gfont[6], false, "", bcolor_tab_num[4], axHwpCtrl);

                }
            }
            // Reached on every path that does not return early, after all groups are styled.
            axHwpCtrl.MovePos();
            
        }
        private void ff_font_and_size( string field_name, bool set_font, bool set_size, int linenum, bool lineall, string fontname, string fontsize,bool set_bcolor,string bbcolor,bool set_align,string aligionj, int linerow, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            List<string> q = new List<string>();
            q.Add(field_name);
            // Wraps a single field name in a list so the list overload does the work.
            ff_font_and_size(q, set_font, set_size, linenum, lineall, fontname, fontsize, set_bcolor, bbcolor, set_align, aligionj, linerow,axHwpCtrl);

        }
        private void ff_font_and_size(List<string> field_name, bool set_font, bool set_size, int linenum, bool lineall, string fontname, string fontsize, bool set_bcolor, string bbcolor, bool set_align, string aligionj, int linerow,  AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Each name is handled on its own. An empty name means the current caret position, and
            // names that do not exist in the document are skipped.
            foreach (string w in field_name)
            {
                if (w == "" || axHwpCtrl.FieldExist(w))
                {
                    if (w != "")
                    {
                        axHwpCtrl.MoveToField(w);
                    }
                    // Starts a cell block at the field's cell; the moves below extend that block
                    // before the shape is applied.
                    axHwpCtrl.Run("TableCellBlockExtendAbs");
                    
                    HWPCONTROLLib.DHwpParameterSet p;
                    if (linenum > 1)
                    {
                        
                        // The block is extended down linenum - 1 rows. For example, linenum 3
                        // makes two TableLowerCell moves and covers three rows; 0 or 1 leaves one
                        // row.
                        for (int xa = 0; xa < linenum - 1; xa++)
                        {
                            axHwpCtrl.Run("TableLowerCell");
                        }
                    }
                    // A positive linerow extends right by that many cells, and then lineall is
                    // ignored. Only with linerow 0 does lineall trigger the MovePos extension.
                    if (linerow > 0)
                    {
                        for (int xa = 0; xa < linerow; xa++)
                        {
                            axHwpCtrl.Run("TableRightCell");
                        }
                    }
                    else
                    {
                        if (lineall)
                        {
                            axHwpCtrl.MovePos("105", "", "");
                        }
                    }
                    // Font and height are written over the extended block with the same
                    // read-modify-write as set_field_font, and a bad size string is ignored the
                    // same way.
                    p = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl.CharShape;
                    if (set_font)
                    {
                        p.SetItem("FaceNameHangul", fontname);
                        p.SetItem("FaceNameLatin", fontname);
                        p.SetItem("FaceNameHanja", fontname);
                        p.SetItem("FaceNameJapanese", fontname);
                        p.SetItem("FaceNameOther", fontname);
                        p.SetItem("FaceNameSymbol", fontname);
                        p.SetItem("FaceNameUser", fontname);
                    }
                    if (set_size)
                    {
                        try
                        {
                            p.SetItem("Height", int.Parse(fontsize));
                        }
                        catch
                        {

                        }
                    }
                    axHwpCtrl.CharShape = p;
                    if (set_bcolor)
                    {
                        try
                        {
                            // bbcolor must parse as an integer; otherwise the exception is caught
                            // and no fill is applied.
                            int x15 = int.Parse(bbcolor);
                            
                            // The values 0 and 16777215 get fill type 0 with no colour items. Any
                            // other value gets type 1, using the value as both face and hatch
                            // colour.
                            if (x15 == 0 || x15 == 16777215)
                            {
                                HWPCONTROLLib.DHwpAction pAct3;
                                pAct3 = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("CellFill");
                                // The p variable is reused here for the CellFill set. This is safe
                                // only because CharShape was already assigned above.
                                p = (HWPCONTROLLib.DHwpParameterSet)pAct3.CreateSet();
                                HWPCONTROLLib.DHwpParameterSet p5;
                                p5 = (HWPCONTROLLib.DHwpParameterSet)p.CreateItemSet("FillAttr", "DrawFillAttr");
                                p5.SetItem("Type", 0);
                                // 셀 채우기를 실행한다.
                                pAct3.Execute(p);
                            }
                            else
                            {
                                HWPCONTROLLib.DHwpAction pAct3;
                                pAct3 = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("CellFill");
                                p = (HWPCONTROLLib.DHwpParameterSet)pAct3.CreateSet();
                                HWPCONTROLLib.DHwpParameterSet p5;
                                p5 = (HWPCONTROLLib.DHwpParameterSet)p.CreateItemSet("FillAttr", "DrawFillAttr");
                                p5.SetItem("Type", 1);
                                p5.SetItem("WinBrushFaceColor", x15);
                                p5.SetItem("WinBrushHatchColor", x15);
                                p5.SetItem("WinBrushFaceStyle", 6);
                                // 셀 채우기를 실행한다.
                                pAct3.Execute(p);
                            }
                            
                        }
                        catch
                        {
                            
 
                        }
                    }

                    if (set_align)
                    {
                        // The alignment code "1", "2" or "3" selects left, centre or right; any
                        // other value, including empty, gives justified.
                        string stj = "ParagraphShapeAlignJustify";
                        if (aligionj=="1")
                        {
                            stj = "ParagraphShapeAlignLeft";
                        }
                        else if (aligionj == "2")
                        {
                            stj = "ParagraphShapeAlignCenter";
                        }
                        else if (aligionj == "3")
                        {
                            stj = "ParagraphShapeAlignRight";
                        }
                        axHwpCtrl.Run(stj);
                    }
                }
            }
        }
        public void sample_makeyangic(string syear, string hakgi, string savefilename)
        {
            // Builds the yearly timetable form for a term. It copies the "ytime" template into hdb
            // if needed, then passes the header row and the four placeholder pairs to
            // make_line_set_field_load_db3m. It saves when savefilename is non-empty. syear is not
            // read here.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            string sfob = "";
            string sfsb = "";
            string sftl = "";
            Graphics gg = null;
            // The progress text is drawn on the panel only when no edit file is set; in edit mode
            // gg stays null and every draw and dispose is skipped.
            if (edit_filename == "")
            {
                gg = panel_progress.CreateGraphics();
            }
            
            
            if (sfob == "")
            {
                sfob = "$ggg";
                sfsb = "ytime";
                // savefilenameonly keeps the bare title, while sftl then grows into the progress
                // message that is drawn and later shown as the form text.
                sftl = savefilenameonly = "연간시간표 - " + hakgi + "학기";
                progressBar1.Value = 0;
                panel_progress.Visible = true;
                sftl = "《 " + sftl + " 》양식을 작성하고 있습니다.";
                if (gg != null)
                {
                    gg.DrawString(sftl, this.Font, Brushes.Black, 5, 8);
                }
            }
            
            // The working template lives in hdb. It is copied from hdb2 only when missing, so an
            // existing hdb copy is kept as it is.
            string sfhp = "hdb\\" + sfsb;
            if (!System.IO.File.Exists(sfhp))
            {
                System.IO.File.Copy("hdb2\\" + sfsb, sfhp,true);
            }
            //데이타
            List<string> sfda = new List<string>();
            // The header row is one string with 'も' between cells; each further entry in sfda
            // would be one data row in the same format.
            sfda.Add("달も주も월も화も수も목も금も토も휴も교も행も계も1も2も3も4も5も6も월일수も행사も휴업일");
            List<string> sfmb = new List<string>();
            List<string> sfmc = new List<string>();
            //필드의 단순치환자
            sfmb.Add("20○○학년도");
            sfmc.Add(inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
            sfmb.Add("○학기");
            sfmc.Add(hakgi + "학기");
            sfmb.Add("○학년");
            sfmc.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "ayear") + "학년");
            sfmb.Add("○반");
            sfmc.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "aban") + "반");
            
            List<string> sfmf = new List<string>();
            List<string> sfmg = new List<string>();
            List<string> sfmh = new List<string>();
            int mmaxnum = 7;
            // An edit_adjmaxnum of -1 means no override, and the default of 7 is used.
            if (edit_adjmaxnum != -1)
            {
                mmaxnum = edit_adjmaxnum;
            }
            bool adjheight = true;
            if (edit_filename != "")
            {
                adjheight = edit_adjheight;
            }
            // vhgrow counts data rows after the header. Here it is 0, so the progress maximum is
            // 10 + 0 + 7 = 17.
            int vhgrow = sfda.Count - 1;
            progressBar1.Maximum = 10 + vhgrow + mmaxnum;
            int vkpp = progressBar1.Maximum - progressBar1.Value;
            // With Value reset to 0 just above, vkpp equals Maximum and this integer division
            // yields 1.
            proplusvalue = vkpp / progressBar1.Maximum;
            if (edit_filename != "")
            {
                // In edit mode the maximum is also sent through FormSendEvent_max.
                FormSendEvent_max.Invoke(progressBar1.Maximum);
            }
            make_line_set_field_load_db3m(sfda,
            sfsb,
            "",
            sfmb,
            sfmc,
            adjheight,
            mmaxnum + 0,
            "달^월일수",
            "달","8","",null,null, edit_past_clipboard, edit_dell_clipboard, "", true, sfob, "", sfmf, sfmg, 0,axHwpCtrl1, sftl,gg,sfmh);

            if (gg != null)
            {
                gg.Dispose();
            }
            if (savefilename!="")
            {
                axHwpCtrl1.SaveAs(savefilename);
            }
            // The form title takes the progress message held in sftl, not the bare title.
            this.Text = sftl;
            progressBar1.Value = progressBar1.Maximum;
            panel_progress.Visible = false;
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
        public void sample_makeyangic2(string syear,string  savefilename)
        {
            // Builds the shortened/extended class plan form for one grade. The value "0" for syear
            // means all grades and switches to the "dana" template with per-grade columns.
            // Otherwise it uses "dan" with a shorter header.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            string sfob = "";
            string sfsb = "";
            string sftl = "";
            if (sfob == "")
            {
                sfob = "$ggg";
            }
            
            if (sfsb == "")
            {
                sfsb = "dan";
                if (syear == "0")
                {
                    sfsb = "dana";
                }
            }
            if (sftl == "")
            {
                if (syear=="0")
                {
                    sftl = savefilenameonly = "단축연장수업 운영계획 - 전학년";
                }
                else
                {
                    sftl = savefilenameonly = "단축연장수업 운영계획 - " + syear + "학년";
                }
            }
            string sf1 = sftl;
            
            progressBar1.Maximum = 100;
            Graphics gg = null;
            // In edit mode the panel is hidden and sftl is cleared, so an empty progress text is
            // passed on.
            if (edit_filename=="")
            {
                progressBar1.Value = 0;
                panel_progress.Visible = true;
                sftl = "《 " + sf1 + " 》양식을 작성하고 있습니다.";
                
                gg = panel_progress.CreateGraphics();
                gg.DrawString(sftl, this.Font, Brushes.Black, 5, 8);
            }
            else
            {
                panel_progress.Visible = false;
                sftl = "";
            }
            string sfhp = "hdb\\" + sfsb;
            // The template copy into hdb only happens when no edit save file is set.
            if (edit_savefilename == "")
            {
                if (!System.IO.File.Exists(sfhp))
                {
                    System.IO.File.Copy("hdb2\\" + sfsb, sfhp, true);
                }
            }
            //데이타
            List<string> sfda = new List<string>();
            // The all-grades header has 12 cells, six of them grade columns. Other grades use the
            // 6-cell header without those columns.
            string vvhh = "이름も요일も1학기も2학기も1학년も2학년も3학년も4학년も5학년も6학년も수업시간も비고";
            if (syear != "0")
            {
                vvhh = "이름も요일も1학기も2학기も수업시간も비고";
            }
            sfda.Add(vvhh);
            List<string> sfrg = new List<string>();
            
            foreach (string dgline in sfrg)
            {
                sfda.Add(dgline);
            }
            List<string> sfmb = new List<string>();
            List<string> sfmc = new List<string>();
            //필드의 단순치환자
            sfmb.Add("20○○학년도");
            sfmc.Add(inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
            sfmb.Add("○학년");
            // The grade placeholder is filled straight from syear, so for all grades it becomes
            // "0학년".
            sfmc.Add(syear + "학년");
            sfmb.Add("○반");
            sfmc.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "aban") + "반");
            List<string> sfmf = new List<string>();
            List<string> sfmg = new List<string>();
            int mmaxnum = 5;
            bool adjheight = true;
            if(edit_filename!="")
            {
                adjheight = edit_adjheight;
            }
            int vhgrow = sfda.Count - 1;
            // Only the header row is in sfda, so vhgrow is 0 and the maximum becomes 10 + 0 + 5 =
            // 15.
            progressBar1.Maximum = 10 + vhgrow + mmaxnum;
            int vkpp = progressBar1.Maximum - progressBar1.Value;
            proplusvalue = vkpp / progressBar1.Maximum;
            if (edit_filename != "")
            {
                FormSendEvent_max.Invoke(progressBar1.Maximum);
            }
            int sfql = 1;
            make_line_set_field_load_db3m(sfda,
            sfsb,
            "",
            sfmb,
            sfmc,
            adjheight,
            mmaxnum + 0,
            "이름", "","1","",null,null, edit_past_clipboard, edit_dell_clipboard, "", false, sfob, "", sfmf, sfmg, sfql, axHwpCtrl1, sftl,gg,null);

            if (gg != null)
            {
                gg.Dispose();
            }
            if (savefilename != "")
            {
                axHwpCtrl1.SaveAs(savefilename);
            }
            progressBar1.Value = progressBar1.Maximum;
            panel_progress.Visible = false;
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
        public void hfile_hapchigi(List<string> syear_hakgi_sub_cy, string savefilename)
        {
            // Merging needs more than one entry; a single-item list returns at once. The list
            // contents are not read beyond Count.
            if (syear_hakgi_sub_cy.Count == 1)
            {
                return;
            }
            string hapdir = make_hap_dir();
            // make_hap_dir returning an empty string stops the merge before hapchigi_hfile runs.
            if (hapdir == "")
            {
                return;
            }
            hapchigi_hfile(hapdir, savefilename, "", true, false,true);
        }
        public void hfile_hapchigi2(List<string> bno, string hakgi, string jj, string savefilename)
        {

        }
        private void open_file_pre(string hwpfile, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Opens the document to work on. testfile, when set, is opened directly. Otherwise a
            // fresh copy of the template is opened, or edit_filename when editing. pre_openfile is
            // set afterwards.
            string tfile2 = "";
            string tfile = "";
            if (testfile!="")
            {
                tfile = testfile;
                axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                axHwpCtrl.Open(tfile);
            }
            else
            {
                if (edit_filename == "")
                {
                    string nhwpname = System.IO.Path.GetFileName(hwpfile);
                    string othdir = "";
                    // A bare file name with no directory part is taken from hdb; a name with a
                    // path is copied from where it points.
                    if (nhwpname == hwpfile)
                    {
                        othdir = "hdb\\";
                    }
                    string ehhf = "bin2\\";



                    // Copies go into bin2 under the name plus the first free numeric suffix. For
                    // example "a.hwp" becomes bin2\a.hwp0, or bin2\a.hwp1 if that exists. At most
                    // 200 suffixes are tried.
                    for (int pi = 0; pi < 200; pi++)
                    {
                        tfile = ehhf + nhwpname + pi.ToString();
                        if (!System.IO.File.Exists(tfile))
                        {
                            System.IO.File.Copy(othdir + hwpfile, tfile, true);
                            break;
                        }
                    }
                    // Page margins from user settings are applied to the copied file before it is
                    // opened.
                    set_page_margine_usersetting(tfile);
                }
                else
                {
                    tfile = edit_filename;
                }
                if (tfile == "")
                {
                    return;
                }

                if (tfile2 != "")
                {
                    set_tablewidth_to_pagewidth_allcell_usingxml(false, tfile, tfile, true);
                }
                else
                {
                    // FilePathCheckDLL is registered on the control before each Open call in this
                    // method.
                    axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                    axHwpCtrl.Open(tfile);

                }
            }
            pre_openfile = true;
        }

        public List<string> get_datagridview_list(DataGridView dg, bool addfirst_row)
        {
            // Same as the three-argument overload, without the row-header column.
            return get_datagridview_list(dg, addfirst_row, false);
        }
        public List<string> get_datagridview_list(DataGridView dg,bool addfirst_row,bool addfirst_rowhead)
        {
            // When the grid shows its blank new-row line, that row is left out of the count.
            int v1 = dg.Rows.Count;
            if (dg.AllowUserToAddRows)
            {
                v1 = v1 - 1;
            }
            List<string> nn = new List<string>();
            if (addfirst_row)
            {
                // The optional first row holds column indexes, so three columns give "0も1も2".
                string bh = "";
                for (int i = 0; i < dg.ColumnCount; i++)
                {
                    bh = bh + i.ToString() + "も";
                }
                bh = bh.Substring(0, bh.Length - 1);
                nn.Add(bh.TrimEnd('も'));
            }
            for (int i = 0; i < v1; i++)
            {
                string bh = "";
                if (addfirst_rowhead)
                {
                    // With addfirst_rowhead, each row starts with its header cell text as an extra
                    // first cell.
                    bh = bh + dg.Rows[i].HeaderCell.FormattedValue.ToString() + "も";
                }
                for (int j = 0; j < dg.ColumnCount; j++)
                {
                    string sc = "";
                    try
                    {
                        // A cell whose formatted value cannot be read contributes an empty string
                        // instead of aborting the export.
                        sc = dg[j, i].FormattedValue.ToString();
                    }
                    catch
                    {

                    }
                    bh = bh + sc + "も";

                }
                // Removing the trailing 'も' means a one-column row with an empty cell becomes ""
                // and is not added. Wider rows always keep separators, so they are always added.
                bh = bh.Substring(0, bh.Length - 1);
                if (bh != "")
                {
                    nn.Add(bh);
                }
            }
            return nn;
        }
        public void sms_week1(string savefilename, int cd_weeknum, List<string> cd_ymd, System.Collections.Generic.List<string>[][] cd_naearr, System.Collections.Generic.List<string>[][] cd_replyarr, string gongji, string jj, string headtitle, string butitle)
        {
            // Builds the weekly plan table. It writes a header of weekday names, then for each
            // week a date row followed by plan rows from cd_naearr, optionally hiding Sunday
            // and/or Saturday. The rows and the title/notice pairs then go to
            // make_line_set_field_load_db3m_haprow1.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            string headtitlej = headtitle;
            string sfob = "";
            string sfsb = "";
            string sftl = "";
            if (sfob == "")
            {
                sfob = "$sms_week1";
            }
            if (sfsb == "")
            {
                sfsb = "sms_week1";
            }
            if (sftl == "")
            {
                sftl = savefilenameonly = headtitle;
            }
            string sf1 = sftl;
            
            progressBar1.Maximum = 100;
            Graphics gg = null;
            if (edit_filename == "")
            {
                progressBar1.Value = 0;
                panel_progress.Visible = true;
                sftl = "《 " + sf1 + " 》양식을 작성하고 있습니다.";
                
                gg = panel_progress.CreateGraphics();
                gg.DrawString(sftl, this.Font, Brushes.Black, 5, 8);
            }
            else
            {
                panel_progress.Visible = false;
                sftl = "";
            }
            string sfhp = "hdb\\" + sfsb;
            if (edit_savefilename == "")
            {
                if (!System.IO.File.Exists(sfhp))
                {
                    System.IO.File.Copy("hdb2\\" + sfsb, sfhp, true);
                }
            }
            
            //데이타
            List<string> sfda = new List<string>();
            string vvhh ="일も월も화も수も목も금も토";
            string nnnn = "もももも";
            bool gostart = false;
            bool goend = false;
            int goi = 0;
            int gopp = 7;
            // jj "1" reads the hide flags from ssj.ini; jj "0" reads them from print_monp.ini. Any
            // other jj value shows all seven days.
            if (jj=="1")
            {
                if(inicls.IniControl.getIni(".\\ssj.ini", "ssset", "hide_sunday")=="1")
                {
                    gostart = true;
                    // Removing "일も" drops the first header cell, and removing "も토" drops the last;
                    // goi and gopp limit the day loop to match.
                    vvhh = vvhh.Replace("일も", "");
                    goi = 1;
                }
                else
                {
                    // nnnn starts with five empty cells and gains one per weekend day kept, so it
                    // matches the header width.
                    nnnn = nnnn + "も";
                }
                if (inicls.IniControl.getIni(".\\ssj.ini", "ssset", "hide_satuday") == "1")
                {
                    goend = true;
                    vvhh = vvhh.Replace("も토", "");
                    gopp = 6;
                }
                else
                {
                    nnnn = nnnn + "も";
                }
            }
            else if (jj == "0")
            {
                string vva = inicls.IniControl.getIni(".\\print_monp.ini", "ssmonth", "week1");
                // The week1 string is used only when longer than 7 characters. Character 0
                // controls Sunday and character 6 controls Saturday, and "0" hides the day.
                if (vva.Length>7)
                {
                    if (vva[0].ToString()=="0")
                    {
                        gostart = true;
                        vvhh = vvhh.Replace("일も", "");
                        goi = 1;
                    }
                    else
                    {
                        nnnn = nnnn + "も";
                    }
                    if (vva[6].ToString() == "0")
                    {
                        goend = true;
                        vvhh = vvhh.Replace("も토", "");
                        gopp = 6;
                    }
                    else
                    {
                        nnnn = nnnn + "も";
                    }
                }
            }
            sfda.Add(vvhh);
            sfda.Add(nnnn);
            // sms_week1_ymd_rowidx is rebuilt on every call and records where each date row lands.
            sms_week1_ymd_rowidx.Clear();
            int sscount = 0;
            int cd_ymdt = -1;
            for (int j=0;j < cd_weeknum; j ++)
            {
                string vvhha = "";
                for (int ij = 0; ij < 7; ij ++)
                {
                    // cd_ymdt advances for all seven days, hidden ones included, so cd_ymd must
                    // hold 7 entries per week with hidden days in place.
                    cd_ymdt++;
                    
                    if (!(ij==0 && gostart) && !(ij==6 && goend))
                    {
                        // Each visible date is padded with three spaces on each side before the
                        // separator.
                        vvhha = vvhha + "   " + cd_ymd[cd_ymdt] + "   も";
                    }
                }
                vvhha = vvhha.Substring(0, vvhha.Length - 1);
                sfda.Add(vvhha);
                sscount++;
                // The counter reaches 1 at the first date row and rises once per added row. With
                // three plan rows per week, the date rows are recorded as 1, 5, 9 and so on.
                sms_week1_ymd_rowidx.Add(sscount);
                // The plan row count for a week comes from day 0's list, so each visible day's
                // list must have at least that many entries.
                for (int ij = 0; ij < cd_naearr[j][0].Count; ij++)
                {
                    string vvhhn = "";
                    for (int ik = goi; ik < gopp; ik ++)
                    {
                        vvhhn = vvhhn + cd_naearr[j][ik][ij] + "も";
                    }
                    vvhhn = vvhhn.Substring(0, vvhhn.Length - 1);
                    sfda.Add(vvhhn);
                    sscount++;
                }

            }
            
            List<string> sfmb = new List<string>();
            List<string> sfmc = new List<string>();
            //필드의 단순치환자
            sfmb.Add("20○○학년도");
            // In this form the year placeholder takes butitle, and the plan and notice
            // placeholders take headtitle and gongji.
            sfmc.Add(butitle);
            sfmb.Add("レ주간계획");
            sfmc.Add(headtitlej);
            sfmb.Add("レ주간공지");
            sfmc.Add(gongji);
            
            List<string> sfmf = new List<string>();
            List<string> sfmg = new List<string>();
            int mmaxnum = 0;
            
            bool adjheight = true;
            if (edit_filename != "")
            {
                adjheight = edit_adjheight;
            }
            int vhgrow = sfda.Count - 1;
            // mmaxnum is 0, so the maximum is 10 plus the number of rows after the header, which
            // includes the blank row.
            progressBar1.Maximum = 10 + vhgrow + mmaxnum;
            int vkpp = progressBar1.Maximum - progressBar1.Value;
            proplusvalue = vkpp / progressBar1.Maximum;
            if (edit_filename != "")
            {
                FormSendEvent_max.Invoke(progressBar1.Maximum);
            }
            int sfql = 1;
            string tt = "";
            // The haprow1 variant is used here, with an empty tt in the slot where the other
            // builders pass a header key.
            make_line_set_field_load_db3m_haprow1(sfda,
            sfsb,
            "",
            sfmb,
            sfmc,
            adjheight,
            mmaxnum + 0,
            tt,
            "","0", "", null, null, edit_past_clipboard, edit_dell_clipboard, "", false, sfob, "", sfmf, sfmg, sfql, axHwpCtrl1, sftl, gg, null, true,true);


            if (gg != null)
            {
                gg.Dispose();
            }
            if (savefilename != "")
            {
                axHwpCtrl1.SaveAs(savefilename);
            }
            progressBar1.Value = progressBar1.Maximum;
            panel_progress.Visible = false;
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
        
    }
}
