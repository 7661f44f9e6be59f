/*
 * Reads and writes the page layout of documents held in the Hwp ActiveX control: margins, header
 * and footer lengths, gutter, orientation and paper size. It copies one document's layout onto
 * others, can rescale tables to fit, and fills bookmarks with files or removes them. Layout
 * travels as an eleven-entry string list from get_page_blank_info, which the
 * set_page_blank_from_file methods read by index. Most methods act on whatever document
 * axHwpCtrl1, or the passed control, holds at that moment, so opening, reading and writing must
 * happen in the order shown. Helpers convert between millimetres and control units, name standard
 * paper sizes and split a total proportionally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace dravalio.schoolmaster.hmake_hamsu
{
    public sealed partial class Form1 : Form
    {
        /// <summary>
        /// Builds a PageSetup action whose parameter set is first filled by GetDefault with the
        /// current layout. Any argument below zero, or a Landscape other than 0 or 1, therefore
        /// leaves that setting unchanged: passing -1 everywhere except left=5669 changes only the
        /// left margin. Always returns true, and failures from the control surface as exceptions.
        /// </summary>
        public bool set_page_blank_hunit(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, int left, int right, int top, int bottom, int head, int tail, int jabon, int Landscape, int PaperWidth, int PaperHeight, int GutterType, int apply)
        {
            //Landscape=0 세로 1=가로
            //apply 0=구역   2=문서 //contoller는 활성 컨트롤 대상. 
            HWPCONTROLLib.DHwpAction act = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("PageSetup");
            HWPCONTROLLib.DHwpParameterSet parset = (HWPCONTROLLib.DHwpParameterSet)act.CreateSet();
            act.GetDefault(parset);
            parset.SetItem("ApplyTo", apply);
            // PageDef is created as an item set nested in parset, so the values written to pset go
            // out with parset when Execute runs.
            HWPCONTROLLib.DHwpParameterSet pset = (HWPCONTROLLib.DHwpParameterSet)parset.CreateItemSet("PageDef", "PageDef");
            if (left >= 0) pset.SetItem("LeftMargin", left);
            if (right >= 0) pset.SetItem("RightMargin", right);
            if (top >= 0) pset.SetItem("TopMargin", top);
            if (bottom >= 0) pset.SetItem("BottomMargin", bottom);
            if (head >= 0) pset.SetItem("HeaderLen", head);
            if (tail >= 0) pset.SetItem("FooterLen", tail);
            if (jabon >= 0) pset.SetItem("GutterLen", jabon);
            if (Landscape == 0 || Landscape == 1) pset.SetItem("Landscape", Landscape);
            if (PaperWidth >= 0) pset.SetItem("PaperWidth", PaperWidth);
            if (PaperHeight >= 0) pset.SetItem("PaperHeight", PaperHeight);
            if (GutterType >= 0) pset.SetItem("GutterType", GutterType);
            act.Execute(parset);
            return true;
        }


        /// <summary>
        /// rr needs at least eleven entries in get_page_blank_info order: left, right, top, bottom,
        /// header, footer, gutter, landscape, paper width, paper height, gutter type. The layout
        /// goes to tofile through the path-taking set_page_blank_hunit overload. The document is
        /// then handed to the table-width routine or saved directly. Any exception, a short rr
        /// included, yields false.
        /// </summary>
        public bool set_page_blank_from_file(List<string> rr, string tofile,bool adj_tablewidth)
        {
            try
            {
                set_page_blank_hunit(tofile, rr[0], rr[1], rr[2], rr[3], rr[4], rr[5], rr[6], rr[7], rr[8], rr[9], rr[10]);
                if (adj_tablewidth) set_tablewidth_to_pagewidth_allcell_usingxml(false, "", tofile, false);          //주어진 파일의 태블크기를 여백에 맞게 설정함.
                else axHwpCtrl1.Save(false);
                // The control is cleared only after the save or table pass, so the changes are
                // written before the document is dropped.
                axHwpCtrl1.Clear(1);
                return true;
            }
            catch { return false; }
        }
        /// <summary>
        /// Same as the list overload, but the layout is first read from fromfile.
        /// get_page_blank_info opens fromfile in axHwpCtrl1, so the source must be read before
        /// tofile is handled.
        /// </summary>
        public bool set_page_blank_from_file(string fromfile, string tofile, bool adj_tablewidth)
        {
            try
            {
                List<string> rr = get_page_blank_info(fromfile);
                set_page_blank_hunit(tofile, rr[0], rr[1], rr[2], rr[3], rr[4], rr[5], rr[6], rr[7], rr[8], rr[9], rr[10]);
                if (adj_tablewidth) set_tablewidth_to_pagewidth_allcell_usingxml(false, "", tofile, false);          //주어진 파일의 태블크기를 여백에 맞게 설정함.
                else axHwpCtrl1.Save(false);
                axHwpCtrl1.Clear(1);
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Reads fromfile once and applies the same eleven values to every path in tofile in turn;
        /// Clear(1) runs once, after the loop. An exception on one target stops the loop and
        /// returns false, and targets already processed stay as they were handled. An empty tofile
        /// list just reads the source and clears.
        /// </summary>
        public bool set_page_blank_from_file(string fromfile, List<string> tofile, bool adj_tablewidth)
        {
            try
            {
                List<string> rr = get_page_blank_info(fromfile);
                foreach (string toff in tofile)
                {
                    set_page_blank_hunit(toff, rr[0], rr[1], rr[2], rr[3], rr[4], rr[5], rr[6], rr[7], rr[8], rr[9], rr[10]);
                    if (adj_tablewidth) set_tablewidth_to_pagewidth_allcell_usingxml(false, "", toff, false);          //주어진 파일의 태블크기를 여백에 맞게 설정함.
                    else axHwpCtrl1.Save(false);
                }
                axHwpCtrl1.Clear(1);
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Reads the layout of fromfile and applies it to the document in axHwpCtrl1.
        /// </summary>
        public bool set_page_blank_from_file(string fromfile) { return set_page_blank_from_file(axHwpCtrl1, fromfile); }
        public bool set_page_blank_from_file(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, string fromfile)
        {
            // An empty path returns false before any form is created.
            if (fromfile == "") return false;
            try
            {
                // The source is opened in the axHwpCtrl1 of a separate, temporary Form1, so the
                // document already open in axHwpCtrl is not replaced before the layout is written
                // to it. The temporary form is disposed as soon as the values are read.
                Form1 ff = new Form1();
                List<string> rr = ff.get_page_blank_info(fromfile);
                ff.Dispose();
                set_page_blank_hunit(axHwpCtrl, rr[0], rr[1], rr[2], rr[3], rr[4], rr[5], rr[6], rr[7], rr[8], rr[9], rr[10]);
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Copies the layout of fromfile onto tofile. When adj_tablewidth is set and the usable
        /// widths differ, tables are rescaled by the ratio of the two widths.
        /// </summary>
        public bool set_page_blank_from_file_fixtablewidthbiyul(string fromfile, string tofile, bool adj_tablewidth)
        {
            //빈자리는 tofile 을 유지하고, 
            //            표는 biyul에 의해 자동조절됨.
            try
            {
                // Opens fromfile in axHwpCtrl1, and it stays the current document for the next
                // line.
                List<string> rr = get_page_blank_info(fromfile);    //from의 여백정보 획득. 내용으로 이리로 넘어와야하는건 여백+Landscape
                // "" measures the document already open, which is fromfile. This must run before
                // the next line opens tofile.
                int from_width = get_page_width_nomargin(""); //from의 페이지의 표시영역 폭
                int to_width = get_page_width_nomargin(tofile);     //대상 페이지의 표시영역 폭.

                // "" writes to the document now open in axHwpCtrl1, which is tofile after the
                // previous line.
                set_page_blank_hunit("", rr[0], rr[1], rr[2], rr[3], rr[4], rr[5], rr[6], rr[7], rr[8], rr[9], rr[10]);
                if (adj_tablewidth && from_width != to_width)
                {//주어진 파일의 태블크기를 여백에 맞게 설정함.
                    // The ratio is source width over target width, rounded to five decimals: 42520
                    // and 48190 give 0.88234. Equal widths skip rescaling and go straight to Save.
                    float biyul = (float)Math.Round((double)from_width / to_width, 5);
                    set_tablewidth_biyul_to_pagewidth_allcell_usingxml(false, "", tofile, false, biyul, axHwpCtrl1);
                }
                else axHwpCtrl1.Save(false);
                axHwpCtrl1.Clear(1);
                return true;
            }
            catch { return false; }
        }
        /// <summary>
        /// For a caller that already holds the source's usable width and layout list, so only
        /// tofile is opened here.
        /// </summary>
        public bool set_page_blank_from_file_fixtablewidthbiyul(int from_awidth, List<string> rr, string tofile, bool adj_tablewidth)
        {
            //빈자리는 tofile 을 유지하고, 
            //            표는 biyul에 의해 자동조절됨.
            try
            {
                int to_width = get_page_width_nomargin(tofile);     //대상 페이지의 표시영역 폭.

                set_page_blank_hunit("", rr[0], rr[1], rr[2], rr[3], rr[4], rr[5], rr[6], rr[7], rr[8], rr[9], rr[10]);
                if (adj_tablewidth && from_awidth != to_width)
                {//주어진 파일의 태블크기를 여백에 맞게 설정함.
                    // Same ratio rule as the file-based overload: from_awidth divided by the
                    // target's usable width, rounded to five decimals.
                    float biyul = (float)Math.Round((double)from_awidth / to_width, 5);
                    set_tablewidth_biyul_to_pagewidth_allcell_usingxml(false, "", tofile, false, biyul, axHwpCtrl1);
                }
                else axHwpCtrl1.Save(false);
                axHwpCtrl1.Clear(1);
                return true;
            }
            catch { return false; }
        }

       /// <summary>
       /// Measures the current document of axHwpCtrl1 when fromfile is empty; otherwise opens
       /// fromfile first.
       /// </summary>
       private int get_page_width_nomargin(string fromfile) { return get_page_width_nomargin(fromfile, axHwpCtrl1); }
       /// <summary>
       /// Returns the usable line width: paper width minus the left margin, right margin and
       /// gutter. When Landscape reads "1" the paper height is used as the width, and a gutter of
       /// GutterType "2" is not subtracted. Example: paper 59528 with margins of 8504 each and no
       /// gutter gives 42520.
       /// </summary>
       private int get_page_width_nomargin(string fromfile, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
       {
            if (fromfile != "")
            {
                axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                axHwpCtrl.Open(fromfile);
            }
            HWPCONTROLLib.DHwpAction act = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("PageSetup");
            HWPCONTROLLib.DHwpParameterSet parset = (HWPCONTROLLib.DHwpParameterSet)act.CreateSet();
            act.GetDefault(parset);
            HWPCONTROLLib.DHwpParameterSet pset = (HWPCONTROLLib.DHwpParameterSet)parset.Item("PageDef");
            // Items come back as objects and are parsed through their text, so a non-integer value
            // throws FormatException to the caller.
            int lmargin = int.Parse(pset.Item("LeftMargin").ToString());
            int rmargin = int.Parse(pset.Item("RightMargin").ToString());
            int pwidth = int.Parse(pset.Item("PaperWidth").ToString());
            if(pset.Item("Landscape").ToString() == "1")
            {
                pwidth = int.Parse(pset.Item("PaperHeight").ToString()); //landscape가 1일 경우는 가로.
            }
            int gutter = int.Parse(pset.Item("GutterLen").ToString());
            if (gutter != 0 && pset.Item("GutterType").ToString() == "2") gutter = 0;
            int pfix = pwidth - lmargin - rmargin - gutter;
            return pfix;
       }

        /// <summary>
        /// Opens fromfile when given, otherwise reads the document already in axHwpCtrl1. An opened
        /// file stays in the control for later calls.
        /// </summary>
        public List<string> get_page_blank_info(string fromfile)
        {
            if (fromfile != "")
            {
                axHwpCtrl1.RegisterModule("FilePathCheckDLL", modulename);
                axHwpCtrl1.Open(fromfile);
            }
            return get_page_blank_info(axHwpCtrl1);

        }

        /// <summary>
        /// Returns eleven strings in a fixed order, and the rr[0]..rr[10] indexing elsewhere
        /// depends on it. The order is left, right, top and bottom margins, header length, footer
        /// length, gutter length, Landscape, paper width, paper height and GutterType, all as raw
        /// text in control units.
        /// </summary>
        public List<string> get_page_blank_info(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            List<string> ret = new List<string>(10);
            HWPCONTROLLib.DHwpAction act = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("PageSetup");
            HWPCONTROLLib.DHwpParameterSet parset = (HWPCONTROLLib.DHwpParameterSet)act.CreateSet();
            act.GetDefault(parset);
            HWPCONTROLLib.DHwpParameterSet pset = (HWPCONTROLLib.DHwpParameterSet)parset.Item("PageDef");
            string left = pset.Item("LeftMargin").ToString();
            string right = pset.Item("RightMargin").ToString();
            string top = pset.Item("TopMargin").ToString();
            string bottom = pset.Item("BottomMargin").ToString();
            string head = pset.Item("HeaderLen").ToString();
            string tail = pset.Item("FooterLen").ToString();
            string jabon = pset.Item("GutterLen").ToString();
            string Landscape = pset.Item("Landscape").ToString();
            string PaperWidth = pset.Item("PaperWidth").ToString();
            string PaperHeight = pset.Item("PaperHeight").ToString();
            string GutterType = pset.Item("GutterType").ToString();
            ret.Add(left);
            ret.Add(right);
            ret.Add(top);
            ret.Add(bottom);
            ret.Add(head);
            ret.Add(tail);
            ret.Add(jabon);
            ret.Add(Landscape);
            ret.Add(PaperWidth);
            ret.Add(PaperHeight);
            ret.Add(GutterType);
            return ret;
        }
        /// <summary>
        /// Opens a given file, then reads the current document in millimetres, the same as the
        /// get_page_blank_info_mm string overload.
        /// </summary>
        public List<string> get_page_blank_info_mm_fromfile(string fromfile)
        {
            if (fromfile != "")
            {
                axHwpCtrl1.RegisterModule("FilePathCheckDLL", modulename);
                axHwpCtrl1.Open(fromfile);
            }
            return get_page_blank_info_mm(axHwpCtrl1);
        }
       
        public List<string> get_page_blank_info_mm(string fromfile)
        {
            if (fromfile != "")
            {
                axHwpCtrl1.RegisterModule("FilePathCheckDLL", modulename);
                axHwpCtrl1.Open(fromfile);
            }
            return get_page_blank_info_mm(axHwpCtrl1);

        }
        /// <summary>
        /// Same eleven entries and order as get_page_blank_info, but the seven lengths and two
        /// paper dimensions become whole millimetres; Landscape and GutterType stay raw. A4 paper,
        /// 59528 by 84188, comes out as "210" and "297".
        /// </summary>
        public List<string> get_page_blank_info_mm(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            List<string> ret = new List<string>(10);
            HWPCONTROLLib.DHwpAction act = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("PageSetup");
            HWPCONTROLLib.DHwpParameterSet parset = (HWPCONTROLLib.DHwpParameterSet)act.CreateSet();
            act.GetDefault(parset);
            HWPCONTROLLib.DHwpParameterSet pset = (HWPCONTROLLib.DHwpParameterSet)parset.Item("PageDef");

            string left = pset.Item("LeftMargin").ToString();
            string right = pset.Item("RightMargin").ToString();
            string top = pset.Item("TopMargin").ToString();
            string bottom = pset.Item("BottomMargin").ToString();
            string head = pset.Item("HeaderLen").ToString();
            string tail = pset.Item("FooterLen").ToString();
            string jabon = pset.Item("GutterLen").ToString();
            string Landscape = pset.Item("Landscape").ToString();
            string PaperWidth = pset.Item("PaperWidth").ToString();
            string PaperHeight = pset.Item("PaperHeight").ToString();
            string GutterType = pset.Item("GutterType").ToString();
            ret.Add(conv_hunit_to_mm(left).ToString());
            ret.Add(conv_hunit_to_mm(right).ToString());
            ret.Add(conv_hunit_to_mm(top).ToString());
            ret.Add(conv_hunit_to_mm(bottom).ToString());
            ret.Add(conv_hunit_to_mm(head).ToString());
            ret.Add(conv_hunit_to_mm(tail).ToString());
            ret.Add(conv_hunit_to_mm(jabon).ToString());
            ret.Add(Landscape);
            ret.Add(conv_hunit_to_mm(PaperWidth).ToString());
            ret.Add(conv_hunit_to_mm(PaperHeight).ToString());
            ret.Add(GutterType);
            return ret;
        }

        /// <summary>
        /// Splits totalvalue among the entries in proportion to comedb. Each entry but the last is
        /// rounded on its own and the last takes the remainder, so the results always sum to
        /// totalvalue: {1,1,1} over 100 gives 33, 33, 34. Null or empty input returns an empty
        /// list.
        /// </summary>
        public List<int> conv_biyul(List<int> comedb, int totalvalue)
        {
            List<int> exitarr = new List<int>();
            if (comedb == null || comedb.Count == 0) return exitarr;

            int comcount = comedb.Count;
            double alltotal = 0;
            int tottmp; int hapgu;
            // Summing into a double makes comedb[i] / alltotal a floating division. A zero sum
            // makes the quotient NaN or infinite, and Convert.ToInt32 then throws.
            for (int i = 0; i < comcount; i++) alltotal += comedb[i];
            tottmp = 0;
            for (int i = 0; i < comcount - 1; i++)
            {
                // Math.Round rounds half to even by default, so 2.5 becomes 2.
                int tmp = Convert.ToInt32(Math.Round(comedb[i] / alltotal * totalvalue));
                exitarr.Add(tmp);
                tottmp += tmp;
            }
            hapgu = totalvalue - tottmp;
            exitarr.Add(hapgu);

            return exitarr;
        }
        /// <summary>
        /// Like conv_biyul, but entries whose indices are in noadjidx keep their value and only the
        /// rest share totalvalue minus the fixed sum. A null or empty noadjidx falls back to the
        /// plain version.
        /// </summary>
        public List<int> conv_biyul(List<int> comedb, int totalvalue, List<int> noadjidx)
        {
            List<int> exitarr = new List<int>();
            if (comedb == null || comedb.Count == 0) return exitarr;
            if (noadjidx == null || noadjidx.Count==0) return conv_biyul(comedb, totalvalue);
            //comedb에 noadjidx index에 해당하는 값들은 그대로유지. 
            int comcount = comedb.Count;
            double alltotal = 0; double nocoeadjtotal = 0;
            double remaintotal;     //noajix에 해당하는 아이템들의 합계를 틀의 폭에서 제외한 남은 길이.
            int tottmp; int hapgu;
            for (int i = 0; i < comcount; i++)
            {
                if (noadjidx.Contains(i)) nocoeadjtotal += comedb[i];     //변동 제외할 요소.
                else alltotal += comedb[i];
            }
            // Example: {10,20,30} with total 120 and index 2 fixed leaves 90 for the first two,
            // giving 30 and 60.
            remaintotal = totalvalue - nocoeadjtotal;

            tottmp = 0;
            for (int i = 0; i < comcount; i++)
            {
                int tmp = 0;
                if (noadjidx.Contains(i)) tmp = comedb[i];
                else tmp = Convert.ToInt32(Math.Round(comedb[i] / alltotal * remaintotal));
                exitarr.Add(tmp);
                tottmp += tmp;
            }
            // Rounding drift is settled on index 0, whether or not index 0 is fixed. Example:
            // {1,1,1,5}, total 10, index 3 fixed: 5 is shared as 2, 2, 2, the sum is 11, and index
            // 0 drops to 1.
            hapgu = totalvalue - tottmp;
            if (hapgu != 0)
            {
                int ff = exitarr[0] + hapgu;
                exitarr[0]=ff;
            }
            return exitarr;
        }


        /// <summary>
        /// Multiplies by 283.465 units per millimetre and rounds, so 210 mm gives 59528, matching
        /// the A4 width below.
        /// </summary>
        public int conv_mm_to_hunit(int mm)
        {
            return Convert.ToInt32(Math.Round(mm * 283.465));
        }
        /// <summary>
        /// Parses hmm as an integer and divides by the same factor: 84188 gives 297. Non-numeric
        /// text throws.
        /// </summary>
        public int conv_hunit_to_mm(string hmm)
        {

            double aa = 283.465; //2834.65/10
            int bb = Convert.ToInt32(Math.Round(int.Parse(hmm) / aa));
            return bb;
        }
        /// <summary>
        /// Returns width and height in control units joined by "_", or "" for a size not listed.
        /// </summary>
        public string get_default_papersize(paper_size papersize)
        {
            if (papersize == paper_size.A4) return "59528_84188";
            if (papersize == paper_size.A3) return "84188_119052";
            if (papersize == paper_size.A5) return "41976_59528";
            if (papersize == paper_size.A6) return "29736_41976";
            if (papersize == paper_size.B4) return "72852_103180";
            if (papersize == paper_size.B5) return "51592_72852";
            else return "";
        }

        /// <summary>
        /// Names the paper from two millimetre strings given in either order. Matching is on exact
        /// text, so "210" matches but "210.0" does not. A4 is tested first, and unknown pairs give
        /// "".
        /// </summary>
        public string get_paper_joungryu_from_mm(string mm1,string mm2)
        {
            List<string> dbf = new List<string>();
            dbf.Add(mm1);
            dbf.Add(mm2);
            if (dbf.Contains("210") && dbf.Contains("297")) return "A4";
            else if (dbf.Contains("420") && dbf.Contains("297")) return "A3";
            else if (dbf.Contains("148") && dbf.Contains("210")) return "A5";
            else if (dbf.Contains("105") && dbf.Contains("148")) return "A6";
            else if (dbf.Contains("257") && dbf.Contains("364")) return "B4";
            else if (dbf.Contains("182") && dbf.Contains("257")) return "B5";
            else return "";
        }

        /// <summary>
        /// Returns width then height in millimetres for a listed name. Otherwise jj is split as
        /// "width_height" and its first two parts are returned, and anything without "_" falls back
        /// to 210 by 297.
        /// </summary>
        public string[] get_default_papersize_mm(string jj)
        {
            //A3 A4 A5 A6 B4 B5
            if (jj == "A4") return new string[] { "210", "297" }; //hwpinch사이즈59528 84188
            if (jj == "A3") return new string[] { "297", "420" };
            if (jj == "A5") return new string[] { "148", "210" };
            if (jj == "A6") return new string[] { "105", "148" };
            if (jj == "B4") return new string[] { "257", "364" };
            if (jj == "B5") return new string[] { "182", "257" };
            string[] oiu = jj.Split('_');
            if (oiu.Length >= 2) return new string[] { oiu[0], oiu[1] };
            return new string[] { "210", "297" }; ;
        }




        /// <summary>
        /// Every make_line_set_field_load_db3 and db3m overload forwards toward the fullest
        /// make_line_set_field_load_db3m. The control defaults to axHwpCtrl1 and the bookmark
        /// directory to "hdbbook"; these first two pass null for both bookmark lists.
        /// </summary>
        public bool make_line_set_field_load_db3(List<string> dbarr, string hwpfile, string open_file, List<string> st_old, List<string> st_new, bool adjust_height, int downnum, string hap_colume, string thickline, string adjcolnumidx, string savefilename, bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth, string jgiho)
        {
            return make_line_set_field_load_db3m(dbarr, hwpfile, open_file, st_old, st_new, adjust_height, downnum, hap_colume, thickline, adjcolnumidx, savefilename, null, null, past_clipboard, delet_pasted, adjust_paperblank, adjust_tablewidth, jgiho, axHwpCtrl1);
        }

        public bool make_line_set_field_load_db3(List<string> dbarr, string hwpfile, string open_file, List<string> st_old, List<string> st_new, bool adjust_height, int downnum, string hap_colume, string thickline, string adjcolnumidx, string savefilename, bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth, string jgiho, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            return make_line_set_field_load_db3m(dbarr, hwpfile, open_file, st_old, st_new, adjust_height, downnum, hap_colume, thickline, adjcolnumidx, savefilename, null, null, past_clipboard, delet_pasted, adjust_paperblank, adjust_tablewidth, jgiho, axHwpCtrl);
        }

        /// <summary>
        /// Wraps the one bookmark file name and the one bookmark to delete in one-element lists.
        /// Here an empty dellbookmark is still added.
        /// </summary>
        public bool make_line_set_field_load_db3(List<string> dbarr, string hwpfile, string open_file, List<string> st_old, List<string> st_new, bool adjust_height, int downnum, string hap_colume, string thickline, string adjcolnumidx, string savefilename, string insertfile_inbookmark, string dellbookmark, bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth, string jgiho)
        {
            List<string> xcv = new List<string>();
            xcv.Add(insertfile_inbookmark);
            List<string> xx2 = new List<string>();
            xx2.Add(dellbookmark);
            return make_line_set_field_load_db3m(dbarr, hwpfile, open_file, st_old, st_new, adjust_height, downnum, hap_colume, thickline, adjcolnumidx, savefilename, xcv, xx2, past_clipboard, delet_pasted, adjust_paperblank, adjust_tablewidth, jgiho, axHwpCtrl1);
        }

        public bool make_line_set_field_load_db3(List<string> dbarr, string hwpfile, string open_file, List<string> st_old, List<string> st_new, bool adjust_height, int downnum, string hap_colume, string thickline, string adjcolnumidx, string savefilename, string insertfile_inbookmark, string dellbookmark, bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth, string jgiho, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            List<string> xcv = new List<string>();
            xcv.Add(insertfile_inbookmark);
            List<string> xx2 = new List<string>();
            // In this overload an empty dellbookmark leaves the delete list empty.
            if (dellbookmark != "") xx2.Add(dellbookmark);
            return make_line_set_field_load_db3m(dbarr, hwpfile, open_file, st_old, st_new, adjust_height, downnum, hap_colume, thickline, adjcolnumidx, savefilename, xcv, xx2, past_clipboard, delet_pasted, adjust_paperblank, adjust_tablewidth, jgiho, axHwpCtrl);
        }

        public bool make_line_set_field_load_db3m(List<string> dbarr, string hwpfile, string open_file, List<string> st_old, List<string> st_new, bool adjust_height, int downnum, string hap_colume, string thickline, string adjcolnumidx, string savefilename, List<string> insertfile_inbookmark, List<string> dellbookmark, bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth, string jgiho)
        {
            return make_line_set_field_load_db3m(dbarr, hwpfile, open_file, st_old, st_new, adjust_height, downnum, hap_colume, thickline, adjcolnumidx, savefilename, insertfile_inbookmark, dellbookmark, past_clipboard, delet_pasted, adjust_paperblank, adjust_tablewidth, jgiho, axHwpCtrl1);
        }
        //이것을 다음과 같이 bookmarkfiledir을 ""가 아닌 다른걸로 할꺼면 넣어서 사용함! "hdbbook" 이 디폴트
        public bool make_line_set_field_load_db3m(List<string> dbarr, string hwpfile, string open_file, List<string> st_old, List<string> st_new, bool adjust_height, int downnum, string hap_colume, string thickline, string adjcolnumidx, string savefilename, List<string> insertfile_inbookmark, List<string> dellbookmark, bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth, string jgiho, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl) { return make_line_set_field_load_db3m(dbarr, hwpfile, open_file, st_old, st_new, adjust_height, downnum, hap_colume, thickline, adjcolnumidx, savefilename, insertfile_inbookmark, dellbookmark, past_clipboard, delet_pasted,adjust_paperblank,adjust_tablewidth,jgiho,axHwpCtrl,"hdbbook"); }

        /// <summary>
        /// Takes a custom bookmark directory and keeps axHwpCtrl1 as the control.
        /// </summary>
        public bool make_line_set_field_load_db3m(List<string> dbarr, string hwpfile, string open_file, List<string> st_old, List<string> st_new, bool adjust_height, int downnum, string hap_colume, string thickline, string adjcolnumidx, string savefilename, List<string> insertfile_inbookmark, List<string> dellbookmark, bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth, string jgiho, string bookmarkfiledir)
        {
            return make_line_set_field_load_db3m(dbarr, hwpfile, open_file, st_old, st_new, adjust_height, downnum, hap_colume, thickline, adjcolnumidx, savefilename, insertfile_inbookmark, dellbookmark, past_clipboard, delet_pasted, adjust_paperblank, adjust_tablewidth, jgiho, axHwpCtrl1, bookmarkfiledir);
        }

        private List<string> get_fieldlist(string hfile)
        {
            axHwpCtrl1.RegisterModule("FilePathCheckDLL", modulename);
            axHwpCtrl1.Open(hfile);
            List<string> ret = new List<string>();
            foreach (string fname in axHwpCtrl1.GetFieldList().Split('\u0002'))
            {
                if (fname.Length > 3 && fname.Substring(0, 2) == "#$")
                {
                    foreach (string fpart in fname.Split('&')) ret.Add(fpart);
                }
            }
            return ret;
        }

        public string open_hfilecopy(string hwpfile) { return open_hfilecopy(hwpfile, axHwpCtrl1); }
        /// <summary>
        /// Copies hdb\hwpfile to the first free name among bin2\hwpfile0 to bin2\hwpfile199, opens
        /// the copy in the control and returns its path, so edits go to the copy. Any exception
        /// returns "".
        /// </summary>
        public string open_hfilecopy(string hwpfile, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            try
            {
                string orgname = hwpfile;
                string copyname = "";
                // With bin2\form.hwp0 and bin2\form.hwp1 already present, a call for form.hwp
                // copies to bin2\form.hwp2.
                for (int i = 0; i < 200; i++)
                {
                    copyname = "bin2\\" + orgname + i.ToString();
                    if (!System.IO.File.Exists(copyname))
                    {
                        System.IO.File.Copy("hdb\\" + orgname, copyname, true);
                        break;
                    }
                }
                if (copyname == "") return "";
                axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                axHwpCtrl.Open(copyname);
                return copyname;
            }
            catch { return ""; }
        }

        public bool insert_file_to_bookmark() { return insert_file_to_bookmark("", axHwpCtrl1); }
        public bool insert_file_to_bookmark(string bdir) { return insert_file_to_bookmark(bdir, axHwpCtrl1); }
        public bool insert_file_to_bookmark(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl) { return insert_file_to_bookmark("", axHwpCtrl); }
        /// <summary>
        /// Fills each bookmark named "#ba" plus a file name with that file from bdir, or from
        /// "hdbbook" when bdir is "". For each match the caret moves to the bookmark's anchor, the
        /// bookmark is deleted and the file is inserted there. A missing directory or any exception
        /// returns false.
        /// </summary>
        public bool insert_file_to_bookmark(string bdir, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            string xyy = "hdbbook";
            if (bdir != "") xyy = bdir; //상위오류나서 하드입력.
            if (!System.IO.Directory.Exists(xyy)) return false;
            xyy = xyy + "\\";
            bool paturn = false;
            try
            {
                while (true)
                {
                    paturn = false;
                    // After each insertion the scan restarts from HeadCtrl, since the control list
                    // has changed. Bookmarks brought in by the inserted file are handled in later
                    // passes, and the outer loop ends after a pass that inserts nothing.
                    for (HWPCONTROLLib.DHwpCtrlCode CtrlCode = (HWPCONTROLLib.DHwpCtrlCode)axHwpCtrl.HeadCtrl; CtrlCode != null;
                        CtrlCode = (HWPCONTROLLib.DHwpCtrlCode)CtrlCode.Next)
                    {
                        if (CtrlCode.ctrlid == "bokm")
                        {
                            HWPCONTROLLib.DHwpParameterSet pset = (HWPCONTROLLib.DHwpParameterSet)CtrlCode.Properties;
                            if (pset.ItemExist("CtrlData"))
                            {
                                string bknmae = (string)((HWPCONTROLLib.DHwpParameterSet)pset.Item("CtrlData")).Item("Name");
                                if (bknmae.Length > 3 && bknmae.Substring(0, 3) == "#ba")
                                {
                                    pset = (HWPCONTROLLib.DHwpParameterSet)CtrlCode.GetAnchorPos(0);
                                    axHwpCtrl.SetPosBySet(pset);
                                    axHwpCtrl.DeleteCtrl(CtrlCode);
                                    // "#baform.hwp" resolves to hdbbook\form.hwp. is_under_dir
                                    // rejects names that resolve outside the directory, such as
                                    // ones climbing with "..". Such names and missing files are
                                    // skipped, but their bookmark has already been deleted.
                                    string ffname = xyy + bknmae.Substring(3);
                                    if (is_under_dir(xyy, ffname) && System.IO.File.Exists(ffname))
                                    {
                                        axHwpCtrl.Insert(ffname);
                                        paturn = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    if (paturn) continue;
                    break;
                }
                return true;
            }
            catch { return false; }
        }


        /// <summary>
        /// Deletes the first bookmark whose name equals bmarkname and inserts filename from bdir at
        /// its anchor. Returns true even when no bookmark matches, and false on a missing directory
        /// or any exception.
        /// </summary>
        public bool insert_file_to_bookmark(string bmarkname, string filename, string bdir, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            string xyy = "hdbbook";
            if (bdir != "") xyy = bdir; //상위오류나서 하드입력.
            if (!System.IO.Directory.Exists(xyy)) return false;
            xyy = xyy + "\\";
            try
            {
                for (HWPCONTROLLib.DHwpCtrlCode CtrlCode = (HWPCONTROLLib.DHwpCtrlCode)axHwpCtrl.HeadCtrl; CtrlCode != null;
                    CtrlCode = (HWPCONTROLLib.DHwpCtrlCode)CtrlCode.Next)
                {
                    if (CtrlCode.ctrlid == "bokm")
                    {
                        HWPCONTROLLib.DHwpParameterSet pset = (HWPCONTROLLib.DHwpParameterSet)CtrlCode.Properties;
                        if (pset.ItemExist("CtrlData"))
                        {
                            string bknmae = (string)((HWPCONTROLLib.DHwpParameterSet)pset.Item("CtrlData")).Item("Name");
                            if (bknmae == bmarkname)
                            {
                                pset = (HWPCONTROLLib.DHwpParameterSet)CtrlCode.GetAnchorPos(0);
                                axHwpCtrl.SetPosBySet(pset);
                                axHwpCtrl.DeleteCtrl(CtrlCode);
                                axHwpCtrl.Insert(xyy + filename);
                                break;
                            }
                        }
                    }
                }
                return true;
            }
            catch { return false; }
        }


        public bool replaceall_string(List<string> st_old,List<string> st_new)
        {
            return replaceall_string(st_old, st_new, axHwpCtrl1);
        }
        /// <summary>
        /// Runs AllReplace once per pair, st_old[i] to st_new[i], reusing one parameter set whose
        /// items are overwritten each pass. st_new needs at least as many entries as st_old, or the
        /// indexer throws.
        /// </summary>
        public bool replaceall_string(List<string> st_old, List<string> st_new, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            HWPCONTROLLib.DHwpAction act = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("AllReplace");
            HWPCONTROLLib.DHwpParameterSet parset = (HWPCONTROLLib.DHwpParameterSet)act.CreateSet();
            for (int i = 0; i < st_old.Count; i++)
            {
                parset.SetItem("FindString", st_old[i]);
                parset.SetItem("ReplaceString", st_new[i]);
                parset.SetItem("Direction", 2);
                parset.SetItem("IgnoreMessage", 1);
                act.Execute(parset);
            }
            return true;

        }

        /// <summary>
        /// Deletes the bookmark named del_bookmark and then runs DeleteBack at its anchor. With
        /// dellall false only the first match is removed. With dellall true the scan restarts from
        /// HeadCtrl after each deletion until a pass finds none. Returns true when nothing matches.
        /// </summary>
        public bool delete_bookmark(string del_bookmark, bool dellall, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            try
            {
                while (true)
                {
                    bool upout = false;
                    for (HWPCONTROLLib.DHwpCtrlCode CtrlCode = (HWPCONTROLLib.DHwpCtrlCode)axHwpCtrl.HeadCtrl; CtrlCode != null;
                        CtrlCode = (HWPCONTROLLib.DHwpCtrlCode)CtrlCode.Next)
                    {
                        if (CtrlCode.ctrlid == "bokm")
                        {
                            HWPCONTROLLib.DHwpParameterSet pset = (HWPCONTROLLib.DHwpParameterSet)CtrlCode.Properties;
                            if (pset.ItemExist("CtrlData"))
                            {
                                string bknmae = (string)((HWPCONTROLLib.DHwpParameterSet)pset.Item("CtrlData")).Item("Name");
                                if (bknmae == del_bookmark)
                                {
                                    pset = (HWPCONTROLLib.DHwpParameterSet)CtrlCode.GetAnchorPos(0);
                                    axHwpCtrl.SetPosBySet(pset);
                                    axHwpCtrl.DeleteCtrl(CtrlCode);
                                    axHwpCtrl.Run("DeleteBack");
                                    if (!dellall)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        upout= true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    if(upout) { continue; }
                    break;
                }
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Resolves both paths to full form and checks that path starts with basedir plus a
        /// trailing separator, ignoring case. The separator keeps "hdbbook2\x" from counting as
        /// under "hdbbook". Paths that make GetFullPath throw return false.
        /// </summary>
        private static bool is_under_dir(string basedir, string path)
        {
            try
            {
                string root = System.IO.Path.GetFullPath(basedir);
                if (!root.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())) root += System.IO.Path.DirectorySeparatorChar;
                string full = System.IO.Path.GetFullPath(path);
                return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch { return false; }
        }

        /// <summary>
        /// Left-pads with zeros to four characters: "" gives "0000" and "7" gives "0007", while
        /// four or more characters come back unchanged.
        /// </summary>
        private string conv_4num(string aa)
        {
            int aaint = aa.Length;
            if (aa == "") return "0000";
            else if (aaint == 1) return "000" + aa;
            else if (aaint == 2) return "00" + aa;
            else if (aaint == 3) return "0" + aa;
            else return aa;
        }

    }
}
