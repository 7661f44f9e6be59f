/*
 * Drives an HWP document control to split a curriculum document into one file per outline-style
 * section, to replace tables found by field name with other files, and to format table cells by
 * splitting, merging, filling, changing fonts and resizing them to hold a page count. Most methods
 * act on the control's current caret or selection, so each depends on the MoveToField or selection
 * step just before it. Overloads without a control argument use axHwpCtrl1. get_gaeyo and
 * seprate_gaeyo both export the document as HWPML2X XML to a working-directory file named temphml
 * and read it through the shared xdo document, so each overwrites the other's temporary file.
 * Small helpers pad numbers and map months and weekdays to indexes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace dravalio.schoolmaster.school_schedule
{
    public partial class Form_hwp : Form
    {
        //교육과정 개요 가져오기
        public List<string> get_gaeyo(string openfile, string gaeyou, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Collects the distinct outline style names in the document. The document is exported
            // to XML and each STYLE element's Name is read. A name is kept only if it is exactly
            // four characters long and starts with "개요". For example "개요 1" (four characters) is
            // kept and "개요 10" (five) is not. The gaeyou argument is not read here.
            List<string> gaeyo_names = new List<string>();

            // The temporary export goes to the working directory and is deleted first, so SaveAs
            // writes a fresh file.
            string saveword = "temphml";
            if (File.Exists(saveword))
                File.Delete(saveword);

            // An empty openfile means the document already loaded in the control is exported. The
            // module is registered before Open, as in every other open in this file.
            if (openfile != "")
            {
                axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                axHwpCtrl.Open(openfile);
            }

            // HWPML2X is the XML form of the document, which lets xdo query styles with XPath.
            axHwpCtrl.SaveAs(saveword, "HWPML2X", "lock:FALSE");
            xdo.Load(saveword);

            string path = "STYLE";
            string property = "Name";
            string findstring = "//" + path;
            // A STYLE node without a Name attribute throws on .Value, and the empty catch skips
            // that node.
            foreach (XmlNode oo in xdo.SelectNodes(findstring))
            {
                try
                {
                    string aa = oo.Attributes[property].Value;
                    if (aa.Length == 4 && aa.Substring(0, 2) == "개요" && !gaeyo_names.Contains(aa))
                    {
                        gaeyo_names.Add(aa);
                    }
                }
                catch { }
            }

            return gaeyo_names;
        }


        //교육과정에서 개요 단원별로 쪼개어 별도 파일로 저장
        public int seprate_gaeyo(string openfile, string gaeyou, string savedir, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Splits the document into numbered HWP files, one per section that starts with a
            // paragraph in the gaeyou style, and returns the file count or -1 if the style is
            // absent. savedir is deleted with all its contents and then recreated, so files from
            // an earlier split never remain.
            if (Directory.Exists(savedir))
                Directory.Delete(savedir, true);

            Directory.CreateDirectory(savedir);

            string dir = savedir + "\\";

            string saveword = "temphml";
            if (File.Exists(saveword))
                File.Delete(saveword);

            if (openfile != "")
            {
                axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                axHwpCtrl.Open(openfile);
            }

            axHwpCtrl.SaveAs(saveword, "HWPML2X", "lock:FALSE");
            xdo.Load(saveword);

            // styleid stays empty unless a STYLE element has Name equal to gaeyou. If several
            // match, the last Id read wins.
            string styleid = "";
            string path = "STYLE";
            string property = "Name";
            string findstring = "//" + path + "[@" + property + "=\"" + gaeyou + "\"]";
            foreach (XmlNode oo in xdo.SelectNodes(findstring))
            {
                try
                {
                    styleid = oo.Attributes["Id"].Value;
                }
                catch { }
            }

            if (styleid == "")
            {
                show_popup_message("해당 개요가 교육과정 파일에 존재하지 않습니다.", kjuclass.Form1.image_selection.ERROR);
                return -1;
            }

            // Every paragraph using that style id gets the marker character "ム" put in front of
            // the text of its first grandchild node. Later, the HWP find action locates section
            // starts by searching for this marker.
            path = "P";
            property = "Style";
            findstring = "//" + path + "[@" + property + "=\"" + styleid + "\"]";
            foreach (XmlNode oo in xdo.SelectNodes(findstring))
            {
                // Paragraphs whose first child has no child throw, and the empty catch leaves them
                // unmarked.
                try
                {
                    string ootext = oo.ChildNodes[0].ChildNodes[0].InnerText;
                    oo.ChildNodes[0].ChildNodes[0].InnerText = "ム" + ootext;
                }
                catch { }
            }

            //xml로 바꾼 후 다시 HWPML2X으로 저장한다
            StreamWriter newOldFile = new StreamWriter(saveword);
            // The edited XML overwrites temphml and is reopened, so the control now holds the
            // marked copy and not the file in openfile.
            newOldFile.Write(xdo.OuterXml);
            newOldFile.Close();

            int sep_num = 0;

            // The search starts at the top and moves forward. Each hit cuts off everything before
            // it, so the loop runs once per marker found.
            axHwpCtrl.Open(saveword);
            axHwpCtrl.Run("MoveDocBegin");
            bool at = true;

            while (at)
            {
                HWPCONTROLLib.DHwpAction MsngAction = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("RepeatFind");
                HWPCONTROLLib.DHwpParameterSet MsngParamSet = (HWPCONTROLLib.DHwpParameterSet)MsngAction.CreateSet();
                MsngAction.GetDefault(MsngParamSet);
                // IgnoreMessage suppresses the find dialog's prompts, so the loop ends when
                // Execute returns something other than 1 and no message box appears.
                MsngParamSet.SetItem("FindString", "ム");
                MsngParamSet.SetItem("IgnoreMessage", true);

                if (MsngAction.Execute(MsngParamSet) == 1)
                {
                    //Selection Delete
                    axHwpCtrl.Run("Delete");
                    axHwpCtrl.MovePos(22);
                    axHwpCtrl.Run("MoveSelDocBegin");
                    //Selection Delete(끝)

                    //Selection 구간 개별파일 저장
                    HWPCONTROLLib.DHwpAction Action21 = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("SaveBlockAction");
                    HWPCONTROLLib.DHwpParameterSet ParamSet21 = (HWPCONTROLLib.DHwpParameterSet)Action21.CreateSet();
                    Action21.GetDefault(ParamSet21);
                    // Pieces are named with five-digit numbers from 00000 upward, with no
                    // extension. For example sep_num 12 gives savedir\00012.
                    ParamSet21.SetItem("FileName", dir + conv_5num(sep_num.ToString()));
                    ParamSet21.SetItem("Format", "HWP");
                    Action21.Execute(ParamSet21);
                    //Selection 구간 개별파일 저장(끝)

                    //Selection Delete(시작)
                    axHwpCtrl.Run("DeleteBack");
                    axHwpCtrl.Run("DeleteBack");
                    //Selection Delete(끝)

                    sep_num++;

                }
                else
                {
                    at = false;
                }
            }
            //마지막 부분 개별 저장
            axHwpCtrl.SaveAs(dir + conv_5num(sep_num.ToString()));

            return sep_num + 1;
        }

        /// <summary>
        /// Left-pads a numeric string with zeros to five characters. For example "7" becomes
        /// "00007" and "123" becomes "00123". Strings of five or more characters, and the empty
        /// string, come back unchanged.
        /// </summary>
        private string conv_5num(string num)
        {
            if (num == "")
                return num;

            int kk = num.Length;
            if (kk == 1)
            {
                return "0000" + num;
            }
            else if (kk == 2)
            {
                return "000" + num;
            }
            else if (kk == 3)
            {
                return "00" + num;
            }
            else if (kk == 4)
            {
                return "0" + num;
            }

            return num;
        }

        /// <summary>
        /// Saves everything from the caret back to the start of the document as sdir\savefile in
        /// HWP format, then deletes that block from the open document. It returns false if any
        /// control call throws.
        /// </summary>
        public bool saperate_to_click(string sdir, string savefile, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            try
            {
                // The selection is made before the module is registered, and the block save then
                // uses that selection.
                axHwpCtrl.Run("MoveSelDocBegin");
                axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);

                //Selection 구간 개별파일 저장
                HWPCONTROLLib.DHwpAction Action = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("SaveBlockAction");
                HWPCONTROLLib.DHwpParameterSet ParamSet = (HWPCONTROLLib.DHwpParameterSet)Action.CreateSet();
                Action.GetDefault(ParamSet);
                ParamSet.SetItem("FileName", sdir + "\\" + savefile);
                ParamSet.SetItem("Format", "HWP");
                Action.Execute(ParamSet);
                //Selection 구간 개별파일 저장(끝)

                //Selection Delete(시작)
                axHwpCtrl.Run("DeleteBack");
                axHwpCtrl.Run("DeleteBack");
                //Selection Delete(끝)
                return true;
            }
            catch
            {
                return false;
            }
        }

        // 페이지 만들기 가이드용
        public int[] find_field_copytop(string fromfile, string findfield)
        {
            // Locates the table holding findfield in axHwpCtrl1 and reports [status, height, outer
            // margin sum]. Status 0 means the field was not found. Status 1 means the field was
            // found but is not in a table, or nothing was copied above it. Status 2 means text was
            // copied from above the deleted table. Heights are filled in only when the field is in
            // a table.
            if (fromfile != "")
            {
                axHwpCtrl1.RegisterModule("FilePathCheckDLL", modulename);
                axHwpCtrl1.Open(fromfile);
            }

            // Default status 1 with zero sizes is returned for a field not inside a table or one
            // with no parent control.
            int[] gg_height = { 1, 0, 0 };

            if (axHwpCtrl1.MoveToField(findfield))
            {
                HWPCONTROLLib.DHwpCtrlCode ctrlcode = (HWPCONTROLLib.DHwpCtrlCode)axHwpCtrl1.ParentCtrl;
                if (ctrlcode != null)
                {
                    string aaa = ctrlcode.ctrlid;

                    if (aaa != "tbl")
                    {
                        return gg_height;
                    }
                    else
                    {
                        // TablePropertyDialog is only read for its defaults and not executed. Its
                        // Height and the top plus bottom OutsideMargin describe the table holding
                        // the caret, and int.Parse throws if an item is not numeric.
                        axHwpCtrl1.MoveToField(findfield);
                        HWPCONTROLLib.DHwpAction Action2 = (HWPCONTROLLib.DHwpAction)axHwpCtrl1.CreateAction("TablePropertyDialog");
                        HWPCONTROLLib.DHwpParameterSet ParamSet2 = (HWPCONTROLLib.DHwpParameterSet)Action2.CreateSet();
                        Action2.GetDefault(ParamSet2);
                        int hh = int.Parse(ParamSet2.Item("Height").ToString());
                        int hh2 = int.Parse(ParamSet2.Item("OutsideMarginTop").ToString()) + int.Parse(ParamSet2.Item("OutsideMarginBottom").ToString());
                        gg_height[1] = hh;
                        gg_height[2] = hh2;
                        // The table is deleted before copying, so the page-up selection takes only
                        // the content that was above it.
                        axHwpCtrl1.DeleteCtrl(ctrlcode);

                        axHwpCtrl1.Run("MoveSelPageUp");
                        // The clipboard is cleared first so that non-empty text afterwards comes
                        // from this copy and not from an earlier one.
                        Clipboard.Clear();
                        axHwpCtrl1.Run("Copy");
                        if (Clipboard.GetText() != "")
                        {
                            gg_height[0] = 2;
                        }
                    }

                }
                else
                {
                    return gg_height;
                }
            }
            else
            {
                gg_height[0] = 0;
                return gg_height;
            }

            return gg_height;
        }

        //주어진 위치의 표를 새로운 파일로 치환
        public bool find_field_insertfile(string fromfile, string findfield, string insertfile, bool saveok, bool delete_other)
        {
            // Replaces the table that holds findfield with the contents of insertfile. Defaults
            // are the form's axHwpCtrl1 and no left-margin reset.
            return find_field_insertfile(fromfile, findfield, insertfile, saveok, delete_other, axHwpCtrl1);
        }
        public bool find_field_insertfile(string fromfile, string findfield, string insertfile, bool saveok, bool delete_other, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            return find_field_insertfile(fromfile, findfield, insertfile, saveok, delete_other, false, axHwpCtrl);
        }
        /// <summary>
        /// Returns true only when the field's parent control is a table, the table has been deleted
        /// and the file has been inserted at that position. Missing fields, non-table parents and
        /// any exception give false, and the document may already be partly changed by then.
        /// </summary>
        public bool find_field_insertfile(string fromfile, string findfield, string insertfile, bool saveok, bool delete_other, bool dell_leftmargin, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            try
            {
                if (fromfile != "")
                {
                    axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                    axHwpCtrl.Open(fromfile);
                }

                // With delete_other, findfield must appear at least once in the field list, or the
                // method returns false. The list is split on the U+0002 separator that
                // GetFieldList uses.
                if (delete_other)
                {
                    string flist = axHwpCtrl.GetFieldList();
                    string[] fieldlist = flist.Split(new char[1] { '\u0002' });

                    int ff_num = 0;
                    foreach (string ff in fieldlist)
                    {
                        if (ff == findfield)
                        {
                            ff_num++;
                        }
                    }

                    if (ff_num == 0)
                    {
                        return false;
                    }
                    else
                    {
                        if (ff_num > 1)
                        {
                            // For n occurrences it moves to the field n-1 times and deletes the
                            // table found each time. The goal is to leave a single table with the
                            // field for the replacement below. Moves that land outside a table
                            // delete nothing but still count.
                            int ff_num2 = ff_num - 1;
                            for (int i = 0; i < ff_num2; i++)
                            {
                                if (axHwpCtrl.MoveToField(findfield))
                                {
                                    HWPCONTROLLib.DHwpCtrlCode ctrlcode = (HWPCONTROLLib.DHwpCtrlCode)axHwpCtrl.ParentCtrl;
                                    if (ctrlcode != null)
                                    {
                                        string aaa = ctrlcode.ctrlid;
                                        if (aaa == "tbl")
                                        {
                                            axHwpCtrl.DeleteCtrl(ctrlcode);
                                        }
                                    }
                                }
                            }
                        }
                    }

                }

                if (axHwpCtrl.MoveToField(findfield))
                {
                    HWPCONTROLLib.DHwpCtrlCode ctrlcode = (HWPCONTROLLib.DHwpCtrlCode)axHwpCtrl.ParentCtrl;

                    if (ctrlcode != null)
                    {
                        string aaa = ctrlcode.ctrlid;

                        if (aaa != "tbl")
                        {
                            return false;
                        }
                        else
                        {
                            axHwpCtrl.DeleteCtrl(ctrlcode);

                            if (dell_leftmargin)
                            {
                                delete_leftmargin(axHwpCtrl);
                            }

                            // Insert puts the file at the caret left where the table was. With
                            // dell_leftmargin, that paragraph's left margin is zeroed first.
                            axHwpCtrl.Insert(insertfile);

                            if (saveok)
                                axHwpCtrl.Save();
                        }

                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        //왼쪽여백 없애기
        private void delete_leftmargin(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // The paragraph shape is read as a parameter set, edited and assigned back. The new
            // margin applies only through that assignment.
            HWPCONTROLLib.DHwpParameterSet paraset = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl.ParaShape;
            paraset.SetItem("LeftMargin", 0);
            axHwpCtrl.ParaShape = paraset;
        }


        //파일 모두 합치기
        private void load_hapchigi()
        {
            hapchigi_hfile(ee_hapchigi_dir, "", "", true, false, true);
        }

        //가로 분리시키기
        private void seperate_col(int cnum)
        {
            seperate_col(cnum, axHwpCtrl1);
        }
        private void seperate_col(int cnum, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Splits the current cell into cnum columns without changing rows. Merge 0 keeps the
            // split from merging the cells first.
            HWPCONTROLLib.DHwpAction ac1 = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("TableSplitCell");
            HWPCONTROLLib.DHwpParameterSet ps = (HWPCONTROLLib.DHwpParameterSet)ac1.CreateSet();
            ac1.GetDefault(ps);
            ps.SetItem("Merge", 0);
            ps.SetItem("Rows", 0);
            ps.SetItem("Cols", cnum);
            ac1.Execute(ps);
        }

        //세로 분리시키기
        private void seperate_row(int cnum)
        {
            seperate_row(cnum, axHwpCtrl1);
        }
        private void seperate_row(int cnum, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Splits the current cell into cnum rows using the TableSplitCellRow2 action. The
            // parameter is named cnum even though it gives the row count.
            HWPCONTROLLib.DHwpAction ac1 = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("TableSplitCellRow2");
            HWPCONTROLLib.DHwpParameterSet ps = (HWPCONTROLLib.DHwpParameterSet)ac1.CreateSet();
            ac1.GetDefault(ps);
            ps.SetItem("Merge", 0);
            ps.SetItem("Rows", cnum);
            ac1.Execute(ps);
        }

        //가로세로 분리시키기
        private void seperate_col_row(int cnum, int rnum)
        {
            seperate_col_row(cnum, rnum, axHwpCtrl1);
        }
        private void seperate_col_row(int cnum, int rnum, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Splits the current cell into both cnum columns and rnum rows in one action.
            HWPCONTROLLib.DHwpAction ac1 = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("TableSplitCellRow2");
            HWPCONTROLLib.DHwpParameterSet ps = (HWPCONTROLLib.DHwpParameterSet)ac1.CreateSet();
            ac1.GetDefault(ps);
            ps.SetItem("Merge", 0);
            ps.SetItem("Cols", cnum);
            ps.SetItem("Rows", rnum);
            ac1.Execute(ps);
        }

        //정수를 부호를 붙여서 문자열로 돌리기
        private string junggam(int num)
        {
            // Formats a signed change. For example 3 gives "+3", while 0 gives "0" and -2 gives
            // "-2", with no plus sign.
            if (num > 0)
            {
                return "+" + num.ToString();
            }

            return num.ToString();
        }

        /// <summary>
        /// Creates a unique output folder under hdbh in the working directory and returns its
        /// relative path, or "" after a warning popup if it cannot.
        /// </summary>
        private string make_hap_dir()
        {
            try
            {
                string newhwp_folder = "hdbh";
                //폴더가 존재하지 않는 경우 폴더 생성하기
                if (!Directory.Exists(newhwp_folder))
                    Directory.CreateDirectory(newhwp_folder);

                DateTime jj = DateTime.Now;
                // The name joins month and day with underscores, then hour, minute, second and
                // millisecond with no separators or zero padding.
                string printdir = jj.Month.ToString() + "_" + jj.Day.ToString() + "_" + jj.Hour.ToString() + jj.Minute.ToString()
                    + jj.Second.ToString() + jj.Millisecond.ToString();
                string newdir = newhwp_folder + "\\" + printdir;
                //해당 이름의 폴더가 존재하지 않을 경우 폴더 만들기
                if (!Directory.Exists(newdir))
                    Directory.CreateDirectory(newdir);
                else
                {
                    // If that folder already exists, the seconds value is appended once more for a
                    // second try. If that also exists, the method gives up and returns "".
                    printdir = printdir + jj.Second.ToString();
                    newdir = newhwp_folder + "\\" + printdir;
                    if (!Directory.Exists(newdir))
                        Directory.CreateDirectory(newdir);
                    else
                    {
                        show_popup_message("한글파일 저장용 폴더를 만드는 데 실패했습니다. 스쿨마스터를 종료한 후에 다시 시도해 보세요.", kjuclass.Form1.image_selection.WARNING);
                        return "";
                    }

                }

                return newdir;
            }
            catch
            {
                show_popup_message("한글파일 저장용 폴더를 만드는 데 실패했습니다. 스쿨마스터를 종료한 후에 다시 시도해 보세요.", kjuclass.Form1.image_selection.WARNING);
                return "";
            }
        }

        //클립보드 내용을 원하는 파일 처음 부분에 붙이기
        private void paste_clipboard_top(string fieldname, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Pastes the clipboard above the table with the given field, or "0_0" when fieldname
            // is empty. A line break is inserted at the position MovePos gives, the caret moves
            // again and the paste follows. The last DeleteBack removes one character before the
            // caret after the paste.
            string fieldn = "0_0";
            if (fieldname != "")
            {
                fieldn = fieldname;
            }

            axHwpCtrl.MoveToField(fieldn);
            axHwpCtrl.MovePos(24);

            //글을 입력합니다.
            HWPCONTROLLib.DHwpAction act = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("InsertText");
            HWPCONTROLLib.DHwpParameterSet ps = (HWPCONTROLLib.DHwpParameterSet)act.CreateSet();
            ps.SetItem("Text", "\r\n");
            act.Execute(ps);
            axHwpCtrl.MovePos(21);
            axHwpCtrl.Run("Paste");
            axHwpCtrl.Run("DeleteBack");
        }

        //해당 필드가 포함된 표 위에 있는 내용 지우기
        private void dell_table_top(string fieldname, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Deletes the content above the table holding the field. From the position given by
            // MovePos(24), it selects one page upward and deletes the selection. The field
            // defaults to "0_0" when fieldname is empty.
            string fieldn = "0_0";
            if (fieldname != "")
            {
                fieldn = fieldname;
            }

            axHwpCtrl.MoveToField(fieldn);
            axHwpCtrl.MovePos(24);
            axHwpCtrl.Run("MoveSelPageUp");

            axHwpCtrl.Run("Delete");
        }

        /// <summary>
        /// Pads a one-character string with "0" only if it parses as an int. For example "7"
        /// becomes "07", "12" stays "12" and "a" stays "a".
        /// </summary>
        public string conv_2_isnum(string aa)
        {
            int a = 0;
            if (int.TryParse(aa, out a))
            {
                if (aa.Length == 1)
                {
                    return "0" + aa;
                }
                else
                {
                    return aa;
                }
            }
            else
            {
                return aa;
            }
        }

        /// <summary>
        /// Pads any one-character string with "0", numeric or not. For example "7" becomes "07" and
        /// "x" becomes "0x".
        /// </summary>
        public string conv_2num(string aa)
        {
            if (aa.Length == 1)
            {
                return "0" + aa;
            }

            return aa;
        }

        /// <summary>
        /// Normalizes an integer string through int parsing. For example "007" becomes "7". Strings
        /// that do not parse come back unchanged.
        /// </summary>
        public string conv_isnum_string(string aa)
        {
            int a = 0;
            if (int.TryParse(aa, out a))
            {
                return a.ToString();
            }
            else
            {
                return aa;
            }
        }

        /// <summary>
        /// Maps a month number to an index starting from March. Month 3 gives 0, 12 gives 9, 1
        /// gives 10 and 2 gives 11. int.Parse throws on non-numeric input.
        /// </summary>
        private int idx_month(string month)
        {
            int mm = int.Parse(month);

            if (mm == 1)
            {
                return 10;
            }
            else if (mm == 2)
            {
                return 11;
            }
            else
            {
                return mm - 3;
            }
        }

        /// <summary>
        /// Splits the current cell or selected row into num rows. find_cellbuhal uses it to make
        /// one line for each code.
        /// </summary>
        private void seperate_cellline(AxHWPCONTROLLib.AxHwpCtrl hwpctrl, int num)
        {
            HWPCONTROLLib.DHwpAction act2 = (HWPCONTROLLib.DHwpAction)hwpctrl.CreateAction("TableSplitCellRow2");
            HWPCONTROLLib.DHwpParameterSet ps2 = (HWPCONTROLLib.DHwpParameterSet)act2.CreateSet();
            act2.GetDefault(ps2);
            ps2.SetItem("Merge", 0);
            ps2.SetItem("Rows", num);
            act2.Execute(ps2);
        }

        /// <summary>
        /// Maps Korean weekday names to 0 for Monday through 5 for Saturday. Any other string,
        /// Sunday or not, gives 6.
        /// </summary>
        private int yuil_index_mon(string n)
        {
            if (n == "월")
            {
                return 0;
            }
            if (n == "화")
            {
                return 1;
            }
            if (n == "수")
            {
                return 2;
            }
            if (n == "목")
            {
                return 3;
            }
            if (n == "금")
            {
                return 4;
            }
            if (n == "토")
            {
                return 5;
            }

            return 6;
        }

        /// <summary>
        /// Reads the whole file with the given encoding. A missing file and an empty file both give
        /// "".
        /// </summary>
        private string get_fromfile(string urll, System.Text.Encoding enc)
        {
            if (File.Exists(urll))
            {
                StreamReader sr = new StreamReader(urll, enc);
                string line = sr.ReadToEnd();

                sr.Close();

                return line;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Grows table cells until the page count changes, then shrinks them back. pagenum 0 means
        /// the current page count is the target. Each of the adj_max rounds visits every field in
        /// hss and runs TableResizeDown on its cell.
        /// </summary>
        public void adjust_pagedan(int pagenum, int adj_max, List<string> hss, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            if (pagenum == 0)
            {
                pagenum = axHwpCtrl.PageCount;
            }

            List<string> pagecal_list = new List<string>();

            for (int k = 0; k < adj_max; k++)
            {
                for (int i = 0; i < hss.Count; i++)
                {
                    string bb = hss[i];
                    // pagecal_list keeps every field resized so far, with repeats across rounds.
                    // Backing off walks this whole history from newest to oldest.
                    pagecal_list.Add(bb);
                    if (axHwpCtrl.MoveToField(bb))
                    {
                        axHwpCtrl.Run("TableCellBlockExtendAbs");
                        axHwpCtrl.Run("TableResizeDown");

                        // When a resize changes the page count, TableResizeUp is applied going
                        // back through the history. Each time the count matches the target, hh is
                        // incremented, and the method returns at the fourth match. Fewer matches
                        // let the outer loops continue.
                        if (axHwpCtrl.PageCount != pagenum)
                        {
                            int hh = 0;
                            for (int j = pagecal_list.Count - 1; j >= 0; j--)
                            {
                                if (axHwpCtrl.MoveToField(pagecal_list[j]))
                                {
                                    axHwpCtrl.Run("TableCellBlockExtendAbs");
                                    axHwpCtrl.Run("TableResizeUp");

                                    if (axHwpCtrl.PageCount == pagenum)
                                    {
                                        hh++;

                                        if (hh >= 4)
                                        {
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shrinks each field's cell with TableResizeUp, for up to adj_max rounds over hss. It
        /// stops as soon as the page count differs from the target, leaving the last resize in
        /// place. pagenum 0 means the current page count.
        /// </summary>
        public void adjust_pagedan_reduce(int pagenum, int adj_max, List<string> hss, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            if (pagenum == 0)
            {
                pagenum = axHwpCtrl.PageCount;
            }

            List<string> pagecal_list = new List<string>();

            for (int k = 0; k < adj_max; k++)
            {
                for (int i = 0; i < hss.Count; i++)
                {
                    string bb = hss[i];
                    pagecal_list.Add(bb);
                    if (axHwpCtrl.MoveToField(bb))
                    {
                        axHwpCtrl.Run("TableCellBlockExtendAbs");
                        axHwpCtrl.Run("TableResizeUp");

                        if (axHwpCtrl.PageCount != pagenum)
                        {
                            return;
                        }
                    }
                }
            }

        }

        //부호가 들어 있으면 부호 채우기 함수
        private List<string> find_cellbuhal(string sb, List<string> fieldlist, string[] allFieldarr, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // For each field whose name starts with "@$" and is longer than three characters, the
            // underscore-separated parts after the first become codes. Each code gets its own row
            // in the field's cell, filtered by fieldlist when that is not null. It returns the new
            // left-cell field names in order.
            List<string> blist = new List<string>(20);
            int ii = 0;

            // Without a given array, the field list is read from the control and split on U+0002.
            if (allFieldarr == null)
            {
                string allfield = axHwpCtrl.GetFieldList();
                allFieldarr = allfield.Split(new char[1] { '\u0002' });
            }

            foreach (string hh in allFieldarr)
            {
                if (hh.Length > 3)
                {
                    if (hh.Substring(0, 2) == "@$")
                    {
                        List<string> fs = new List<string>();
                        List<string> ff = new List<string>(20);
                        string bname = "";

                        // For example "@$_A_B" gives the codes A and B. Empty parts from doubled
                        // underscores are skipped.
                        string[] fff = hh.Split(new char[1] { '_' });
                        if (fff.Length > 1)
                        {
                            bname = hh;
                            for (int i = 1; i < fff.Length; i++)
                            {
                                if (fieldlist != null)
                                {
                                    if (!fieldlist.Contains(fff[i]))
                                    {
                                        continue;
                                    }
                                }

                                if (fff[i] != "")
                                {
                                    fs.Add(fff[i]);
                                }
                            }

                        }

                        if (fs.Count != 0 && bname != "")
                        {
                            //안쪽에 표 만들기 시작
                            if (axHwpCtrl.MoveToField(bname))
                            {
                                axHwpCtrl.Run("TableCellBlockRow");

                                // The whole row is split into one line for each code. The original
                                // field's cell becomes the top line.
                                seperate_cellline(axHwpCtrl, fs.Count);

                                axHwpCtrl.MoveToField(bname);
                                for (int i = 0; i < fs.Count; i++)
                                {
                                    if (i != 0)
                                    {
                                        axHwpCtrl.Run("TableLowerCell");
                                    }

                                    // Lines are named @@@bun_ii_i with the code as text. The cell
                                    // to the right is named with an added "nn" and gets sb
                                    // followed by the code. For "@$_A_B" with sb "#" as the first
                                    // such field, @@@bun_0_0 gets "A" and @@@bun_0_0nn gets "#A".
                                    string ggf = "@@@bun_" + ii.ToString() + "_" + i.ToString();
                                    axHwpCtrl.SetCurFieldName(ggf);
                                    axHwpCtrl.PutFieldText(ggf, fs[i]);
                                    //이동하여 숫자도 넣기
                                    axHwpCtrl.Run("TableRightCell");
                                    axHwpCtrl.SetCurFieldName(ggf + "nn");
                                    axHwpCtrl.PutFieldText(ggf + "nn", sb + fs[i]);
                                    ff.Add(ggf);
                                    axHwpCtrl.MoveToField(ggf);
                                }
                            }

                            // The lines from the first to the last code are selected and their
                            // heights made equal.
                            if (axHwpCtrl.MoveToField(ff[0]))
                            {
                                axHwpCtrl.Run("TableCellBlockRow");
                                for (int i = 1; i < ff.Count; i++)
                                {
                                    axHwpCtrl.Run("TableLowerCell");
                                }
                                axHwpCtrl.Run("TableDistributeCellHeight");
                            }
                            //안쪽에 표 만들기 끝
                        }

                        foreach (string k1 in ff)
                        {
                            blist.Add(k1);
                        }

                        // ii counts every "@$" field, including ones that produce no codes, so
                        // numbers in the generated names can skip values.
                        ii++;
                    }
                }


            }

            return blist;
        }

        //교시가 겹치면 합치기
        private void hapchigi_column(List<string> hapcolfnn, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Merges runs of consecutive fields that have the same text into one cell. For example
            // texts A, A, B, B, B, C in fields f0 to f5 give the runs "f0レAレ2" and "f2レBレ3", while
            // C stays unmerged. Runs are encoded as first field, text and length, joined by "レ".
            List<string> cellname = new List<string>();
            string lastfield = "";
            int kk = 0;
            string lastt = "";
            string lastff = "";

            for (int i = 0; i < hapcolfnn.Count; i++)
            {
                lastfield = hapcolfnn[i];
                string ww = axHwpCtrl.GetFieldText(lastfield).ToString();
                if (i == 0)
                {
                    lastt = ww;
                    kk = 1;
                    lastff = lastfield;
                }
                else
                {
                    if (lastt == ww)
                    {
                        kk++;
                    }
                    else
                    {
                        if (kk > 1)
                        {
                            cellname.Add(lastff + "レ" + lastt + "レ" + kk.ToString());
                        }
                        lastt = ww;
                        kk = 1;
                        lastff = lastfield;
                    }
                }
            }

            //마지막 원소 처리
            if (kk > 1)
            {
                cellname.Add(lastff + "レ" + lastt + "レ" + kk.ToString());
            }

            // Each run is selected from its first cell downward length-1 times and merged. Its
            // text is then written back through the first field's name.
            for (int i = 0; i < cellname.Count; i++)
            {
                string[] fff1 = cellname[i].Split(new Char[1] { 'レ' });
                axHwpCtrl.MoveToField(fff1[0]);
                axHwpCtrl.Run("TableCellBlockExtendAbs");
                int zz = int.Parse(fff1[2]) - 1;
                for (int j = 0; j < zz; j++)
                {
                    axHwpCtrl.Run("TableLowerCell");
                }

                axHwpCtrl.Run("TableMergeCell");
                axHwpCtrl.PutFieldText(fff1[0], fff1[1]);
            }

        }

        //셀의 배경색을 특정한 색상으로 칠하기
        private void set_field_backcolor(string fieldname, int bbrrgg, AxHWPCONTROLLib.AxHwpCtrl hwpctrl)
        {
            // Fills the cell with a solid color. bbrrgg is a Win32 color value, as
            // ColorTranslator.ToWin32 produces. -1 for alpha leaves transparency unset.
            set_field_backcolor(fieldname, bbrrgg, -1, hwpctrl);
        }
        private void set_field_backcolor(string fieldname, Color c, int alpha, AxHWPCONTROLLib.AxHwpCtrl hwpctrl)
        {
            set_field_backcolor(fieldname, ColorTranslator.ToWin32(c), alpha, hwpctrl);
        }
        /// <summary>
        /// An empty fieldname fills the cell at the current caret. Otherwise the caret moves to the
        /// field first.
        /// </summary>
        private void set_field_backcolor(string fieldname, int bbrrgg, int alpha, AxHWPCONTROLLib.AxHwpCtrl hwpctrl)
        {
            if (fieldname != "")
            {
                hwpctrl.MoveToField(fieldname);
            }

            HWPCONTROLLib.DHwpAction hwpac = (HWPCONTROLLib.DHwpAction)hwpctrl.CreateAction("CellFill");
            HWPCONTROLLib.DHwpParameterSet ps = (HWPCONTROLLib.DHwpParameterSet)hwpac.CreateSet();
            HWPCONTROLLib.DHwpParameterSet bf = (HWPCONTROLLib.DHwpParameterSet)ps.CreateItemSet("FillAttr", "DrawFillAttr");
            bf.SetItem("Type", 1);//winbrush
            bf.SetItem("WinBrushFaceColor", bbrrgg);
            bf.SetItem("WinBrushHatchColor", bbrrgg);
            // Face style 6 together with equal face and hatch colors gives a uniform fill. Alpha
            // is set only when it is 0 or more.
            bf.SetItem("WinBrushFaceStyle", 6);
            if (alpha >= 0)
                bf.SetItem("WinBrushAlpha", alpha);
            hwpac.Execute(ps);
        }

        //필드의 셀리스트의 배경색을 칠함
        private void set_field_backcolor(List<string> fieldname, int bbrrgg, int alpha, AxHWPCONTROLLib.AxHwpCtrl hwpctrl)
        {
            // One action and parameter set are reused for every field in the list. The brush items
            // are set again before each Execute.
            HWPCONTROLLib.DHwpAction hwpac = (HWPCONTROLLib.DHwpAction)hwpctrl.CreateAction("CellFill");
            HWPCONTROLLib.DHwpParameterSet ps = (HWPCONTROLLib.DHwpParameterSet)hwpac.CreateSet();
            HWPCONTROLLib.DHwpParameterSet bf = (HWPCONTROLLib.DHwpParameterSet)ps.CreateItemSet("FillAttr", "DrawFillAttr");

            foreach (string hh in fieldname)
            {
                hwpctrl.MoveToField(hh);
                bf.SetItem("Type", 1);//winbrush
                bf.SetItem("WinBrushFaceColor", bbrrgg);
                bf.SetItem("WinBrushHatchColor", bbrrgg);
                bf.SetItem("WinBrushFaceStyle", 6);
                if (alpha >= 0)
                    bf.SetItem("WinBrushAlpha", alpha);
                hwpac.Execute(ps);
            }
        }

        //부족한 시수가 있을 경우에 필드별 배경색 깔기
        private void set_field_backcolor_yeartable(string ilsu, bool difftime, AxHWPCONTROLLib.AxHwpCtrl hwpctrl)
        {
            // Colors the current cell from the day code ilsu. "1" and "" leave the cell unchanged.
            // Some codes also restyle the font in the 궁서 typeface. White marks no fill, so codes 4
            // and 6 change only the font and unknown codes change nothing.
            if (ilsu == "1" || ilsu == "")
                return;

            Color ccrr = Color.White;
            if (ilsu == "9" || ilsu == "19" || ilsu == "8" || ilsu == "99")
            {
                ccrr = Color.Silver;
            }
            else if (ilsu == "7" || ilsu == "3")
            {
                set_fieldsell_font("", "궁서", Color.Crimson, true, true, true, hwpctrl);
                ccrr = Color.Gainsboro;
            }
            else if (ilsu == "4")
            {
                set_fieldsell_font("", "궁서", Color.RoyalBlue, true, true, false, hwpctrl);
            }
            else if (ilsu == "6")
            {
                set_fieldsell_font("", "궁서", Color.Blue, true, true, true, hwpctrl);
            }
            else if (ilsu == "0" || ilsu == "50" || ilsu == "31")
            {
                set_fieldsell_font("", "궁서", Color.Red, true, true, false, hwpctrl);
                ccrr = Color.Gainsboro;
            }
            else if (difftime && ilsu == "5") // 5는 행정일 때에 조만 적용하도록 함
            {
                ccrr = Color.Khaki;
            }

            if (ccrr != Color.White)
            {
                set_field_backcolor("", ColorTranslator.ToWin32(ccrr), -1, hwpctrl);
            }
        }

        /// <summary>
        /// Colors the current cell from a day code for the school calendar. "1" and "" leave it
        /// unchanged, and codes without a color stay White and get no fill.
        /// </summary>
        private void set_field_backcolor_haksa_s(string ilsu, AxHWPCONTROLLib.AxHwpCtrl hwpctrl)
        {
            if (ilsu == "1" || ilsu == "")
                return;

            Color ccrr = Color.White;
            if (ilsu == "2")
            {
                ccrr = Color.PeachPuff; // 개학식하는 날: 살구색
            }
            else if (ilsu == "8" || ilsu == "9" || ilsu == "10" || ilsu == "11" || ilsu == "12" || ilsu == "13" || ilsu == "30") // 공휴일: 회색
            {
                ccrr = Color.Gainsboro;
            }
            else if (ilsu == "7" || ilsu == "3") // 겨울+지역방학: 회색
            {
                ccrr = Color.Gainsboro;
            }
            else if (ilsu == "4") // 여름방학: 흰색
            {
            }
            else if (ilsu == "6") // 시혐: 하늘색
            {
                ccrr = Color.FromArgb(202, 233, 249);
            }
            else if (ilsu == "0" || ilsu == "50" || ilsu == "31") // 주말: 핑크색
            {
                ccrr = Color.LavenderBlush;
            }

            if (ccrr != Color.White)
            {
                set_field_backcolor("", ColorTranslator.ToWin32(ccrr), -1, hwpctrl);
            }
        }

        //색 미리 정해진 배경색
        public enum hwpsell_bcolor { green_light, skyblue, yellow_light, orange_light }

        //이미지를 선택해서 셀 채우기
        private void set_field_backcolor_byimage(string fieldname, hwpsell_bcolor bcolor, AxHWPCONTROLLib.AxHwpCtrl hwpctrl)
        {
            // Fills the cell holding the field with a GIF from the imag folder under the working
            // directory, chosen by bcolor. Any other enum value passes an empty file name.
            hwpctrl.MoveToField(fieldname);

            string filename = "";
            if (bcolor == hwpsell_bcolor.green_light)
            {
                filename = "imag\\hdbg2.gif";
            }
            else if (bcolor == hwpsell_bcolor.skyblue)
            {
                filename = "imag\\hdbg1.gif";
            }
            else if (bcolor == hwpsell_bcolor.yellow_light)
            {
                filename = "imag\\hdbg3.gif";
            }
            else if (bcolor == hwpsell_bcolor.orange_light)
            {
                filename = "imag\\hdbg4.gif";
            }

            hwpctrl.InsertBackgroundPicture("SelectedCell", filename);
        }

        //필드를 기준으로 하여 셀을 굵게 하기.
        private void set_fieldsell_bold(string fieldname, AxHWPCONTROLLib.AxHwpCtrl hwpctrl)
        {
            // Selects the current cell, or the field's cell when a name is given, and makes its
            // text bold through the CharShape action.
            if (fieldname != "")
            {
                hwpctrl.MoveToField(fieldname);
            }

            hwpctrl.Run("TableCellBlock");

            //글자서식도 바뀐다
            HWPCONTROLLib.DHwpAction Action3 = (HWPCONTROLLib.DHwpAction)hwpctrl.CreateAction("CharShape");
            HWPCONTROLLib.DHwpParameterSet ParamSet3 = (HWPCONTROLLib.DHwpParameterSet)Action3.CreateSet();
            Action3.GetDefault(ParamSet3);
            ParamSet3.SetItem("Bold", 1);
            Action3.Execute(ParamSet3);
        }

        //필드를 기준으로 하여 셀 폰트, 폰트색, 굵기, 밑줄, 이텔릭체 지정
        private void set_fieldsell_font(string fieldname, string fontt, Color c, bool bold, bool underline, bool italic, AxHWPCONTROLLib.AxHwpCtrl hwpctrl)
        {
            // Converts the Color to a Win32 value for the integer overload.
            set_fieldsell_font(fieldname, fontt, ColorTranslator.ToWin32(c), bold, underline, italic, hwpctrl);
        }
        /// <summary>
        /// Changes the character shape of the whole current cell, or of the field's cell when
        /// fieldname is given. Each setting is applied only when supplied. An empty fontt keeps the
        /// typefaces, and false flags leave bold, italic and underline as they are.
        /// </summary>
        private void set_fieldsell_font(string fieldname, string fontt, int bbrrgg, bool bold, bool underline, bool italic, AxHWPCONTROLLib.AxHwpCtrl hwpctrl)
        {
            if (fieldname != "")
            {
                hwpctrl.MoveToField(fieldname);
            }

            hwpctrl.Run("TableCellBlock");

            //글자서식도 바뀐다
            HWPCONTROLLib.DHwpAction Action3 = (HWPCONTROLLib.DHwpAction)hwpctrl.CreateAction("CharShape");
            HWPCONTROLLib.DHwpParameterSet ParamSet3 = (HWPCONTROLLib.DHwpParameterSet)Action3.CreateSet();
            Action3.GetDefault(ParamSet3);


            // The same typeface is applied to every script slot, so mixed Korean and Latin text
            // all use it.
            if (fontt != "")
            {
                ParamSet3.SetItem("FaceNameHangul", fontt);
                ParamSet3.SetItem("FaceNameLatin", fontt);
                ParamSet3.SetItem("FaceNameHanja", fontt);
                ParamSet3.SetItem("FaceNameJapanese", fontt);
                ParamSet3.SetItem("FaceNameOther", fontt);
                ParamSet3.SetItem("FaceNameSymbol", fontt);
                ParamSet3.SetItem("FaceNameUser", fontt);
            }

            // A color of 0, which ToWin32 gives for black, leaves the text color unchanged.
            if (bbrrgg != 0)
            {
                ParamSet3.SetItem("TextColor", bbrrgg);
            }

            if (bold)
            {
                ParamSet3.SetItem("Bold", 1);
            }

            if (italic)
            {
                ParamSet3.SetItem("Italic", 1);
            }

            if (underline)
            {
                ParamSet3.SetItem("UnderlineType", 1);
            }

            Action3.Execute(ParamSet3);
        }
    }
}
