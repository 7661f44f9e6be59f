/*
 * Rescales the table cells of the open HWP document by a round trip through HWPML. Page and table
 * sizes are measured through control actions and turned into a ratio. A temporary .hml copy is
 * saved under bin, every CELL Width or Height attribute in the shared xdo document is multiplied,
 * and that copy is opened again. The width method fits the table at field 0_0 to the usable page
 * width, the biyul method applies a caller's ratio, and the height method aims at a target height
 * and then corrects rounding drift on the first row. Each method may first open openfile, and
 * afterwards saves to savefile and reopens it when asked.
 */
using System;

using System.IO;
using System.Windows.Forms;
using System.Net.Mail;
using System.Web;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Xml;
using System.Security.Cryptography.X509Certificates;
using HWPCONTROLLib;
using AxHWPCONTROLLib;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.kju_zip_class;
using dravalio.schoolmaster.inicls;




namespace dravalio.schoolmaster.hmake_hamsu
{
    public partial class Form1 : Form
    {
        //축소크기의 배율을 고려한 테이블의 폭 모두 줄이기
        public bool set_tablewidth_to_pagewidth_allcell_usingxml(bool go_toppage, string openfile, string savefile, bool reopen)
        {
            return set_tablewidth_to_pagewidth_allcell_usingxml(go_toppage, openfile, savefile, reopen, axHwpCtrl1);
        }
        public bool set_tablewidth_to_pagewidth_allcell_usingxml(bool go_toppage, string openfile, string savefile, bool reopen, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            try
            {
                if (openfile != "")
                {
                    axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                    axHwpCtrl.Open(openfile);
                }
                
                //오픈파일 기본정보 읽기 ----------------------------------------
                if(go_toppage)
                    axHwpCtrl.Run("MoveDocBegin");

                HWPCONTROLLib.DHwpAction joAct = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("PageSetup");
                HWPCONTROLLib.DHwpParameterSet joSet = (HWPCONTROLLib.DHwpParameterSet)joAct.CreateSet();
                joAct.GetDefault(joSet);

                // PageDef values are HWPUNIT lengths, the same units as the table sizes read
                // below, so they can be subtracted directly.
                HWPCONTROLLib.DHwpParameterSet pd = (HWPCONTROLLib.DHwpParameterSet)joSet.Item("PageDef");

                int left_mm = int.Parse(pd.Item("LeftMargin").ToString());
                int right_mm = int.Parse(pd.Item("RightMargin").ToString());

                int page_width = int.Parse(pd.Item("PaperWidth").ToString());
                // In landscape the paper height is the horizontal extent, so it replaces the
                // width.
                if (pd.Item("Landscape").ToString() == "1")
                    page_width = int.Parse(pd.Item("PaperHeight").ToString());

                int jab_mm = int.Parse(pd.Item("GutterLen").ToString());
                // The gutter narrows the width except with GutterType 2, where it is dropped here
                // and counted against height in get_pageheight_useful instead.
                if (jab_mm != 0 && pd.Item("GutterType").ToString() == "2")
                    jab_mm = 0;

                // Example: paper 60000 wide with margins of 8000 on each side and no gutter leaves
                // 44000.
                int possible_width = page_width - left_mm - right_mm - jab_mm;
                //오픈파일 기본정보 읽기 ----------------------------------------
                

                //셀의 폭 벙경비 구하기 ------------------------------------------
                axHwpCtrl.MoveToField("0_0");
                // Reads the table at the cursor, placed just before on field 0_0: its width and
                // its left and right outside margins.
                HWPCONTROLLib.DHwpAction joAct2 = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("TablePropertyDialog");
                joSet = (HWPCONTROLLib.DHwpParameterSet)joAct2.CreateSet();
                joAct2.GetDefault(joSet);
                int WT = int.Parse(joSet.Item("Width").ToString());
                int WL = int.Parse(joSet.Item("OutsideMarginLeft").ToString()); // 외부여백
                int WR = int.Parse(joSet.Item("OutsideMarginRight").ToString()); // 외부여백
                // The ratio is the room left after the outside margins divided by the table width,
                // rounded to five places; example: 44000 with margins of 200 each and a table of
                // 50000 gives 43600 / 50000 = 0.872.
                float byul = (float)Math.Round((double)(possible_width - WL - WR) / (double)WT, 5);
                //셀의 폭 벙경비 구하기 ------------------------------------------


                //모두 1.0의 비율이면 여기까지.
                if (byul == 1.0f)
                {
                    // At an exact ratio of 1.0 no cell would change, so the XML round trip is
                    // skipped and only savefile and reopen are handled.
                    if (savefile != "")
                    {
                        axHwpCtrl.SaveAs(savefile);
                    }

                    if (reopen && savefile != "")
                    {
                        axHwpCtrl.Open(savefile);
                    }
                    return true;
                }

                //XML 파일 다루기 ==============================================
                inicls.IniControl.setIni(".\\tempset.ini", "temp", "byul", byul.ToString());

                
                // Before this, the ratio is stored in tempset.ini under section temp, key byul;
                // get_copyfilename picks the temporary path in bin, and the document is saved
                // there as HWPML2X so its cells can be edited as XML.
                string sname = get_copyfilename("ttablefixfile.hml", "bin");
                axHwpCtrl.SaveAs(sname, "HWPML2X", "lock:FALSE");



                xdo.Load(sname);
                string tagname = "Width";
                string path = "//CELL[@" + tagname + "]";
                // Every CELL element with a Width attribute is selected, across all tables in the
                // document and not only the measured one.
                XmlNodeList allnodes = xdo.SelectNodes(path);
                foreach (XmlNode tn in allnodes)
                {
                    try {
                        // Example: a width of 10000 times 0.872 rounds to 8720; a value that fails
                        // to parse is left unchanged by the empty catch.
                        int w1 = (int)Math.Round((double)(int.Parse(tn.Attributes[tagname].Value) * byul));
                        tn.Attributes[tagname].Value = w1.ToString();
                    }
                    catch
                    {
                    }
                }

                // The edited XML is written back over the temporary file, which is then opened so
                // the control shows the rescaled tables.
                StreamWriter sw = new StreamWriter(sname);
                sw.Write(xdo.OuterXml);
                sw.Close();

                axHwpCtrl.Open(sname);

                if (savefile != "")
                {
                    axHwpCtrl.SaveAs(savefile);
                }
                // Reopening savefile makes the control work on the saved file instead of the
                // temporary copy.
                if (reopen && savefile != "")
                {
                    axHwpCtrl.Open(savefile);
                }
                
                
                
                return true;
                //XML 파일 다루기 ==============================================
                
            }
            catch
            {
                // Any exception from the control, from parsing or from file access returns false,
                // and the control keeps whichever document was last opened.
                return false;
            }
        }
        
        public string set_tablewidth_biyul_to_pagewidth_allcell_usingxml(bool go_toppage, string openfile, string savefile, bool reopen, float byuil)
        {
            return set_tablewidth_biyul_to_pagewidth_allcell_usingxml(go_toppage, openfile, savefile, reopen, byuil, axHwpCtrl1);
        }
        public string set_tablewidth_biyul_to_pagewidth_allcell_usingxml(bool go_toppage, string openfile, string savefile, bool reopen, float byuil, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            //openfile : 비우면 열린파일을 기준으로 비율 재 설정, 아니면 기존문서 열고 셋팅 
            //savefile : 비우면 현재 열어놓고작업, 아니면 다른 이름으로 저장
            //reopen : 비우면 다른 이름으로 저장 후에도 현재 열린상태 유지
            //byul : 축소확대시 사용될 비율 값


            try
            {
                // Unlike the width method, nothing is measured here; byuil is applied as given to
                // every cell width.
                if (openfile != "")
                {
                    axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                    axHwpCtrl.Open(openfile);
                }

                //오픈파일 기본정보 읽기 ----------------------------------------
                if (go_toppage)
                    axHwpCtrl.Run("MoveDocBegin");

                //1.0비율이면 여기서 끝
                if (byuil == 1.0f)
                {
                    if (savefile != "")
                    {
                        axHwpCtrl.SaveAs(savefile);
                    }
                    if (reopen && savefile != "")
                    {
                        axHwpCtrl.Open(savefile);
                    }
                    // At a ratio of exactly 1.0 the result is savefile, which may be empty;
                    // otherwise it is the temporary .hml path, and it is an empty string on
                    // failure.
                    return savefile;
                }

                //xml로 폭 조절
                string sname = get_copyfilename("ttablefixfile.hml", "bin");
                axHwpCtrl.SaveAs(sname, "HWPML2X", "lock:FALSE");

                xdo.Load(sname);
                string tagname = "Width";
                string path = "//CELL[@" + tagname + "]";
                XmlNodeList allnodes = xdo.SelectNodes(path);
                foreach (XmlNode tn in allnodes)
                {
                    try
                    {
                        // Example: a byuil of 1.25 turns a cell width of 8000 into 10000.
                        int w1 = (int)Math.Round((double)(int.Parse(tn.Attributes[tagname].Value) * byuil));
                        tn.Attributes[tagname].Value = w1.ToString();
                    }
                    catch
                    {
                    }
                }

                StreamWriter sw = new StreamWriter(sname);
                sw.Write(xdo.OuterXml);
                sw.Close();

                axHwpCtrl.Open(sname);

                if (savefile != "")
                {
                    axHwpCtrl.SaveAs(savefile);
                }
                if (reopen && savefile != "")
                {
                    axHwpCtrl.Open(savefile);
                }

                // Returns the temporary HWPML path, not savefile, even when a save path was given.
                return sname;
                
            }
            catch
            {
                return "";
            }
        }

        //축소크기의 배율을 고려한 테이블 높이 모두 줄이기
        public string set_tableheight_allcell_usingxml(int gheight_hunit, int gtop_bottommargin, string openfile, string savefile, string jgiho, bool reopen, bool perpage)
        {
            return set_tableheight_allcell_usingxml(gheight_hunit, gtop_bottommargin, openfile, savefile, jgiho, reopen, perpage, axHwpCtrl1);
        }
        public string set_tableheight_allcell_usingxml(int gheight_hunit, int gtop_bottommargin, string openfile, string savefile, string jgiho, bool reopen, bool perpage, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            try
            {
                // An empty jgiho falls back to field 0_0 as the table to measure and correct.
                string jg = jgiho;
                if (jgiho == "")
                    jg = "0_0";

                if (openfile != "")
                {
                    axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                    axHwpCtrl.Open(openfile);
                }

                //현재 미리설정한  및 기본 테이블 크기 구하기, 기본 테이블 여백 구하기도 함.
                axHwpCtrl.MoveToField(jg);

                // set_treat_char(true) is paired with set_treat_char(false) after measuring, here
                // and in get_table_height.
                set_treat_char(true, "", axHwpCtrl);
                HWPCONTROLLib.DHwpAction joAct2 = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("TablePropertyDialog");
                HWPCONTROLLib.DHwpParameterSet joSet = (HWPCONTROLLib.DHwpParameterSet)joAct2.CreateSet();
                joAct2.GetDefault(joSet);
                // Current height of the table at field jg, then the sum of its top and bottom
                // outside margins.
                int Width_height = int.Parse(joSet.Item("Height").ToString());
                int WT_WB = int.Parse(joSet.Item("OutsideMarginTop").ToString()) + int.Parse(joSet.Item("OutsideMarginBottom").ToString());

                //페이지당 1개씩 인경우 얼만큼?
                if (perpage)
                {
                    // userheight is the requested height with its margin and defheight is the
                    // table's present height with its margins; the loops shift the target by whole
                    // usable page heights.
                    int userheight = gheight_hunit + gtop_bottommargin;
                    int defheight = Width_height + WT_WB;
                    if (userheight < defheight)//크다
                    {
                        int page_height = get_pageheight_useful(axHwpCtrl);
                        // Example: with a usable page of 60000, defheight 70000 and userheight
                        // 20000, one pass adds 60000 to gheight_hunit, userheight becomes 80000,
                        // reaches 70000, and the loop stops.
                        while (true)
                        {
                            gheight_hunit += page_height;
                            //새로 계산
                            userheight = gheight_hunit + gtop_bottommargin;
                            defheight = Width_height + WT_WB;
                            if (userheight >= defheight)
                                break;
                        }

                    }
                    else if (userheight > defheight)
                    {
                        int page_height = get_pageheight_useful(axHwpCtrl);
                        int gap = userheight - defheight;
                        // Example: with a usable page of 60000 and a gap of 80000, one pass takes
                        // 60000 off gheight_hunit, the gap falls to 20000 and the loop stops; a
                        // gap of up to one page is kept.
                        while (gap > page_height)
                        {
                            gheight_hunit -= page_height;
                            //새로 계산
                            userheight = gheight_hunit + gtop_bottommargin;
                            defheight = Width_height + WT_WB;
                            gap = userheight - defheight;
                        }
                    }
                }
                //페이지당 1개씩 인경우 얼만큼?



                int WT_WB2 = gtop_bottommargin - WT_WB;
                // The target table height is the requested height plus the difference between the
                // requested margin and the table's own margins; example: 40000 with a margin of
                // 1000 against 600 gives 40400.
                int resultheight = gheight_hunit + WT_WB2;
                
                set_treat_char(false, "", axHwpCtrl);

                // Example: 40400 / 50000 = 0.808, which is applied to every cell height below.
                float byul = (float)Math.Round((double)(resultheight) / (double)Width_height,5);

                //모두 1.0의 비율이면 여기까지.
                if (byul == 1.0f)
                {
                    // A ratio of 1.0 returns an empty string, the same value as a failure.
                    if (savefile != "")
                    {
                        axHwpCtrl.SaveAs(savefile);
                    }
                    if (reopen && savefile != "")
                    {
                        axHwpCtrl.Open(savefile);
                    }
                    return "";
                }

                //XML 파일 다루기 ==============================================
                string sname = get_copyfilename("ttablefixfile2.hml", "bin");
                axHwpCtrl.SaveAs(sname, "HWPML2X", "lock:FALSE");

                xdo.Load(sname);

                // Same XML pass as for widths but on Height, across every CELL that has that
                // attribute.
                string tagname = "Height";
                string path = "//CELL[@" + tagname + "]";

                XmlNodeList allnodes = xdo.SelectNodes(path);
                foreach (XmlNode tn in allnodes)
                {
                    try
                    {
                        int w1 = (int)Math.Round((double)(int.Parse(tn.Attributes[tagname].Value) * byul));
                        tn.Attributes[tagname].Value = w1.ToString();
                    }
                    catch
                    {

                    }
                }
                xdo.Save(sname);

                //hml 파일 재 저장
                StreamWriter sw = new StreamWriter(sname);
                sw.Write(xdo.OuterXml);
                sw.Close();


                // Opening the scaled copy lets the control report the real table height after
                // per-cell rounding.
                axHwpCtrl.Open(sname);
                
                //오픈된 문서에서 테이블 크기가 줄어든 상태에서 테이블 크기 읽어오기
                int table_height = get_table_height(jg, axHwpCtrl)[0];
                
                //원하는 크기와 줄어든 크기의 차이
                int setsise = gheight_hunit + gtop_bottommargin - table_height - WT_WB;

                //차이가 없으면 종료
                if (setsise != 0)
                {

                    // setsise is the rounding leftover; example: target 40000 + 1000 - 600 = 40400
                    // against a measured 40380 leaves 20, which is added to each cell of the first
                    // row.
                    axHwpCtrl.SaveAs(sname, "HWPML2X", "lock:FALSE");
                    axHwpCtrl.Clear(1);
                    xdo.Load(sname);
                    // Matches first-row cells that span a single row; each must carry a Height
                    // attribute, or the parse throws and the whole method returns an empty string.
                    path = "//CELL[@RowAddr=\"0\" and @RowSpan=\"1\"]";
                    foreach (XmlNode tn in xdo.SelectNodes(path))
                    {
                        int newsise = int.Parse(tn.Attributes["Height"].Value) + setsise;
                        tn.Attributes["Height"].Value = newsise.ToString();
                    }
                    xdo.Save(sname);

                    //hml 파일 재 저장
                    StreamWriter swx = new StreamWriter(sname);
                    swx.Write(xdo.OuterXml);
                    swx.Close();

                    //차이값 수정된 xml 열기
                    axHwpCtrl.Open(sname);
                }

                //XML 파일 다루기 ==============================================

                if (savefile != "")
                {
                    axHwpCtrl.SaveAs(savefile);
                }
                if (reopen && savefile != "")
                {
                    axHwpCtrl.Open(savefile);
                }

                // Returns the temporary HWPML path on success.
                return sname;

            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Usable page height in HWPUNIT is the vertical paper extent less the top and bottom
        /// margins, and less the gutter only when GutterType is 2 and the gutter is non-zero.
        /// Example: height 80000, margins 6000 and 4000, and a type 2 gutter of 2000 give 68000.
        /// </summary>
        int get_pageheight_useful(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            HWPCONTROLLib.DHwpAction joAct = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("PageSetup");
            HWPCONTROLLib.DHwpParameterSet joSet = (HWPCONTROLLib.DHwpParameterSet)joAct.CreateSet();
            joAct.GetDefault(joSet);

            HWPCONTROLLib.DHwpParameterSet pd = (HWPCONTROLLib.DHwpParameterSet)joSet.Item("PageDef");

            string top_mm = pd.Item("TopMargin").ToString();
            string bottom_mm = pd.Item("BottomMargin").ToString();

            string gil_mm = pd.Item("PaperWidth").ToString();
            string nop_mm = pd.Item("PaperHeight").ToString();

            string head_mm = pd.Item("HeaderLen").ToString();
            string tail_mm = pd.Item("FooterLen").ToString();

            string landscape_mm = pd.Item("Landscape").ToString();

            string jabon_mm = pd.Item("GutterLen").ToString();
            string jabon_kind = pd.Item("GutterType").ToString();


            int page_height = 0;
            // Landscape 0 takes PaperHeight as the vertical extent; any other value takes
            // PaperWidth.
            if (landscape_mm == "0") //세로
                page_height = int.Parse(nop_mm);
            else
                page_height = int.Parse(gil_mm);

            page_height = page_height - int.Parse(top_mm) - int.Parse(bottom_mm);
            if (jabon_kind == "2" && jabon_mm != "0")
                page_height -= int.Parse(jabon_mm);

            return page_height;
        }

        /// <summary>
        /// Measures the table at the named field and returns its height first and its top plus
        /// bottom outside margins second; the cursor is left at that field.
        /// </summary>
        int[] get_table_height(string fieldname, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            axHwpCtrl.MoveToField(fieldname);
            set_treat_char(true, "", axHwpCtrl);
            HWPCONTROLLib.DHwpAction joAct2 = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("TablePropertyDialog");
            HWPCONTROLLib.DHwpParameterSet joSet = (HWPCONTROLLib.DHwpParameterSet)joAct2.CreateSet();
            joAct2.GetDefault(joSet);
            int height = int.Parse(joSet.Item("Height").ToString());
            int tb = int.Parse(joSet.Item("OutsideMarginTop").ToString()) + int.Parse(joSet.Item("OutsideMarginBottom").ToString());
            set_treat_char(false, "", axHwpCtrl);

            return new int[] { height, tb };
        }
    }
}
