/*
 * Page setup, table properties and output file names for Hangul (HWP) documents hosted in an
 * AxHwpCtrl on a Windows Form. Most page methods follow the same automation pattern: create the
 * "PageSetup" or "TablePropertyDialog" action, let GetDefault fill its parameter set with the
 * current values, change only the items asked for, then Execute. Settings are exchanged either in
 * millimetres, which conv_mm_to_hunit converts, or raw in hunit, and a negative value means leave
 * that item unchanged. Methods that take a file path open it in axHwpCtrl1, so they replace
 * whatever document that control holds; the caller must save or clear afterwards. The
 * make_line_set_field_load_db3 overloads only fill in default lists, a bookmark folder and a
 * control before forwarding.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TenTec.Windows.iGridLib;
using System.Linq;
using System.IO.Ports;
using dravalio.schoolmaster.inicls;

using dravalio.web_hamsu_ss;

using System.IO;

namespace dravalio.schoolmaster.school_schedule
{
    public partial class Form_hwp : Form
    {
        /// <summary>
        /// Returns a two-element array: the height of the table at the given field, and its top
        /// plus bottom outside margins, in the units the control reports. Treat-as-char is switched
        /// on before the values are read and always switched off afterwards, whatever the table's
        /// setting was before the call.
        /// </summary>
        int[] get_table_height(string fieldname,AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            axHwpCtrl.MoveToField(fieldname);
            // The field is passed as "" here because the cursor was moved on the line above, so
            // set_treat_char does not move it again.
            set_treat_char(true,"",axHwpCtrl);

            HWPCONTROLLib.DHwpAction tbl_pos = ((HWPCONTROLLib.DHwpAction)(axHwpCtrl.CreateAction("TablePropertyDialog")));
            HWPCONTROLLib.DHwpParameterSet tbl_set = ((HWPCONTROLLib.DHwpParameterSet)(tbl_pos.CreateSet()));
            tbl_pos.GetDefault(tbl_set);
            int cgeight = int.Parse(tbl_set.Item("Height").ToString());
            // The two outside margins are summed into one number, so a caller gets the table's
            // total vertical footprint by adding the two elements.
            int outmarg = int.Parse(tbl_set.Item("OutsideMarginTop").ToString()) + int.Parse(tbl_set.Item("OutsideMarginBottom").ToString());
           
            // Treat-as-char is turned off unconditionally, so a table that was inline before the
            // call ends up floating.
            set_treat_char(false, "", axHwpCtrl);
            return new int[2] { cgeight, outmarg };
        }
        /// <summary>
        /// Builds a free path in dir for fromfile, creating dir if it is missing. If dir\fromfile
        /// is free it is returned as is. Otherwise a counter is appended after the full name,
        /// extension included: for "a.hwp", dir\a.hwp0, dir\a.hwp1 and so on are tried.
        /// </summary>
        string get_copyfilename(string fromfile, string dir)
        {
            //같은 파일이 있으면 파일명 맨뒤에 숫자 추가
            if (!Directory.Exists(dir))
            {
                //폴더가 없으면 새로 만든다
                Directory.CreateDirectory(dir);
            }
            if (!File.Exists(dir + "\\" + fromfile))
            {
                return dir + "\\" + fromfile;
             }
            string newfile = fromfile;
            // At most 9000 candidates (suffixes 0 to 8999) are tried; if all exist, the method
            // returns an empty string and the caller must check for it.
            for (int i = 0; i < 9000;i++ )
            {
                newfile = dir + "\\" + fromfile + i.ToString();
                if (!File.Exists(newfile))
                {
                    return newfile;
                }
            }
            return "";
        }
        /// <summary>
        /// Does the same as get_copyfilename, but puts the counter before the extension, so "a.hwp"
        /// becomes a0.hwp, then a1.hwp. The result is an empty string if suffixes 0 to 8999 are all
        /// taken.
        /// </summary>
        string get_copyfilename2(string fromfile, string dir)
        {
            //같은 파일이 있으면 확장자 앞에 숫자 추가
            if (!Directory.Exists(dir))
            {
                //폴더가 없으면 새로 만든다
                Directory.CreateDirectory(dir);
            }
            if (!File.Exists(dir + "\\" + fromfile))
            {
                return dir + "\\" + fromfile;
            }
            string file_name = System.IO.Path.GetFileNameWithoutExtension(fromfile);
            // For a name with no extension GetExtension gives "", so the candidates are just
            // name0, name1 and so on.
            string file_ext=System.IO.Path.GetExtension(fromfile);
            string newfile = file_name;
            for (int i = 0; i < 9000; i++)
            {
                newfile = dir + "\\" + file_name+i.ToString()+ file_ext;
                if (!File.Exists(newfile))
                {
                    return newfile;
                }
            }
            return "";
        }

        /// <summary>
        /// The shortest overload does not move the cursor and works on axHwpCtrl1.
        /// </summary>
        void set_treat_char(bool treatchar)
        {
            set_treat_char(treatchar, "");
        }
        /// <summary>
        /// Forwards to the full overload with axHwpCtrl1 as the control.
        /// </summary>
        void set_treat_char(bool treatchar,string field)
        {
            set_treat_char(treatchar, field,axHwpCtrl1);
        }
        /// <summary>
        /// Sets the TreatAsChar property of the table under the cursor. If field is non-empty, the
        /// cursor first moves to that field. Any exception from the control is caught and dropped,
        /// so a call where the cursor is not in a table returns quietly with nothing changed.
        /// </summary>
        void set_treat_char(bool treatchar,string field,AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            //인자가 bool타입이며, 글자처럼 속성을 on, off시킨다.
            try
            {
                if (field != "")
                {
                    axHwpCtrl.MoveToField(field);
                }
                HWPCONTROLLib.DHwpAction Itemset2 = ((HWPCONTROLLib.DHwpAction)(axHwpCtrl.CreateAction("TablePropertyDialog")));
                HWPCONTROLLib.DHwpParameterSet iss2 = ((HWPCONTROLLib.DHwpParameterSet)(Itemset2.CreateSet()));
                // GetDefault loads the table's current properties into the set, so Execute
                // re-applies them unchanged apart from TreatAsChar.
                Itemset2.GetDefault(iss2);
                int ok = 0;
                if (treatchar)
                {
                    // The control expects an integer here, so the bool becomes 1 for on and 0 for
                    // off.
                    ok = 1;
                }
                iss2.SetItem("TreatAsChar", ok);
                Itemset2.Execute(iss2);


            }
            catch
            {
            }


        }
        /// <summary>
        /// Computes the vertical space left on the page from the current PageSetup values, in
        /// hunit.
        /// </summary>
        int get_pageheight_useful(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            //페이지 설정값 상하단 여백 가져와 사용가능 높이값 구한다
            HWPCONTROLLib.DHwpAction pageset1 = ((HWPCONTROLLib.DHwpAction)(axHwpCtrl.CreateAction("PageSetup")));
            HWPCONTROLLib.DHwpParameterSet iss2 = ((HWPCONTROLLib.DHwpParameterSet)(pageset1.CreateSet()));
            pageset1.GetDefault(iss2);
            HWPCONTROLLib.DHwpParameterSet pageset2 = ((HWPCONTROLLib.DHwpParameterSet)(iss2.Item("PageDef")));


            string tmargin = pageset2.Item("TopMargin").ToString();
            string bmargin = pageset2.Item("BottomMargin").ToString();
            string paperwidth = pageset2.Item("PaperWidth").ToString();
            string paperheight = pageset2.Item("PaperHeight").ToString();
            string headlen = pageset2.Item("HeaderLen").ToString();
            string footlen = pageset2.Item("FooterLen").ToString();
            string landscape = pageset2.Item("Landscape").ToString();
            string gutterlen = pageset2.Item("GutterLen").ToString();
            string gutterType = pageset2.Item("GutterType").ToString();

            int zz = 0;
            // When Landscape reads "0", PaperHeight is the starting length; for any other value
            // PaperWidth is used.
            if (landscape == "0") //가로
            {
                zz = int.Parse(paperheight);                
            }
            else //상하단방향 세로
            {
                zz = int.Parse(paperwidth);                
            }
            zz = zz - int.Parse(tmargin) - int.Parse(bmargin);
            // Only GutterType "2" with a non-zero gutter takes the gutter off the height. Example:
            // PaperHeight 80000, top 5000, bottom 4000, GutterType "2", GutterLen 1000 gives 80000
            // - 5000 - 4000 - 1000 = 70000.
            if (gutterType == "2" && gutterlen != "0") //위/아래 모두  0이 아니면 제본위치 내부 또는 외부
            {
                zz -= int.Parse(gutterlen);
            }
            return zz;
        }
        /// <summary>
        /// Sets margins, header and footer given as millimetre strings and leaves paper,
        /// orientation and gutter alone by passing -1 for them. An empty string means "don't
        /// change"; any other non-numeric text makes int.Parse throw to the caller.
        /// </summary>
        public bool set_page_blank(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl,string left_mm,string right_mm,string top_mm,string bottom_mm,string head_mm,string tail_mm)
        {
            
            // -1 is the marker the final overload skips, so an empty string leaves that margin
            // unchanged.
            int left = -1;
            if (left_mm !=""){
                left =int.Parse(left_mm);
            }
            int right = -1;
            if (right_mm != "")
            {
                right = int.Parse(right_mm);
            }
            int top = -1;
            if (top_mm != "")
            {
                top = int.Parse(top_mm);
            }
            int bottom = -1;
            if (bottom_mm != "")
            {
                bottom = int.Parse(bottom_mm);
            }
            int head = -1;
            if (head_mm != "")
            {
                head = int.Parse(head_mm);
            }
            int tail = -1;
            if (tail_mm != "")
            {
                tail = int.Parse(tail_mm);
            }
            // Gutter length, orientation, paper size and gutter type are not settable through this
            // overload.
            int jabon =-1;
            int land = -1;
            int pw = -1;
            int ph = -1;
            int gut = -1;
            return set_page_blank(axHwpCtrl,left,right,top,bottom,head,tail,jabon,land,pw,ph,gut);
            
        }
        
        /// <summary>
        /// Takes every page setting as a string, with "" for "unchanged". Margins, header, footer,
        /// gutter and paper sizes go through the millimetre path of the final overload. Landscape
        /// and GutterType are passed through as codes, not lengths.
        /// </summary>
        public bool set_page_blank(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, string left_mm, string right_mm, string top_mm, string bottom_mm, string head_mm, string tail_mm, string jabon_mm,string Landscape_mm, string PaperWidth_mm, string PaperHeight_mm,string GutterType)
        {

            int left = -1;
            if (left_mm != "")
            {
                left = int.Parse(left_mm);
            }
            int right = -1;
            if (right_mm != "")
            {
                right = int.Parse(right_mm);
            }
            int top = -1;
            if (top_mm != "")
            {
                top = int.Parse(top_mm);
            }
            int bottom = -1;
            if (bottom_mm != "")
            {
                bottom = int.Parse(bottom_mm);
            }
            int head = -1;
            if (head_mm != "")
            {
                head = int.Parse(head_mm);
            }
            int tail = -1;
            if (tail_mm != "")
            {
                tail = int.Parse(tail_mm);
            }
            int jabon = -1;
            if (jabon_mm != "")
            {
                jabon = int.Parse(jabon_mm);
            }
            int land = -1;
            if (Landscape_mm != "")
            {
                land = int.Parse(Landscape_mm);
            }
            int pw = -1;
            if (PaperWidth_mm != "")
            {
                pw = int.Parse(PaperWidth_mm);
            }
            int ph = -1;
            if (PaperHeight_mm != "")
            {
                ph = int.Parse(PaperHeight_mm);
            }
            int gut = -1;
            if (GutterType != "")
            {
                gut = int.Parse(GutterType);
            }
            return set_page_blank(axHwpCtrl, left, right, top, bottom, head, tail, jabon, land, pw, ph, gut);
        }
        /// <summary>
        /// Integer millimetre version that sets only margins, header and footer; everything else
        /// gets -1.
        /// </summary>
        public bool set_page_blank(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, int left_mm, int right_mm, int top_mm, int bottom_mm, int head_mm, int tail_mm)
        {
            int jabon_mm = -1;
            int Landscape_mm = -1;
            int PaperWidth_mm = -1;
            int PaperHeight_mm = -1;
            return set_page_blank(axHwpCtrl, left_mm, right_mm, top_mm, bottom_mm, head_mm, tail_mm, jabon_mm, Landscape_mm, PaperWidth_mm, PaperHeight_mm,-1);
        }
        /// <summary>
        /// Adds the default apply scope 3 and forwards.
        /// </summary>
        public bool set_page_blank(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, int left_mm, int right_mm, int top_mm, int bottom_mm, int head_mm, int tail_mm, int jabon_mm, int Landscape, int PaperWidth_mm, int PaperHeight_mm,int GutterType)
        {
            return set_page_blank(axHwpCtrl, left_mm, right_mm, top_mm, bottom_mm, head_mm, tail_mm, jabon_mm, Landscape, PaperWidth_mm,PaperHeight_mm,GutterType,3);
        }
        //  0 : 현재 쪽  1 : 구역의 처음부터  2 : 문서의 처음부터 3 : 문서의 처음부터 구역나누기 사용
        public bool set_page_blank(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, int left_mm, int right_mm, int top_mm, int bottom_mm, int head_mm, int tail_mm, int jabon_mm, int Landscape, int PaperWidth_mm, int PaperHeight_mm,int GutterType,int apply)
        {
            // Applies the page settings to axHwpCtrl, converting millimetres to hunit. A negative
            // value skips an item, and Landscape is written only when it is 0 or 1. The method
            // always returns true; errors from the control propagate as exceptions.
            HWPCONTROLLib.DHwpAction pageset1 = ((HWPCONTROLLib.DHwpAction)(axHwpCtrl.CreateAction("PageSetup")));
            HWPCONTROLLib.DHwpParameterSet iss2 = ((HWPCONTROLLib.DHwpParameterSet)(pageset1.CreateSet()));
            // The set is filled with the current page settings first, so items that are skipped
            // below keep their present values when Execute runs.
            pageset1.GetDefault(iss2);
            
            iss2.SetItem("ApplyTo", apply);
            // PageDef is created as a nested item set of the action's set; the margin and paper
            // items live inside it, not on iss2 itself.
            HWPCONTROLLib.DHwpParameterSet pageset2 = ((HWPCONTROLLib.DHwpParameterSet)(iss2.CreateItemSet("PageDef", "PageDef")));
            if (left_mm >=0)
            {
                // Example: 10 mm becomes round(283.465 * 10) = round(2834.65) = 2835.
                pageset2.SetItem("LeftMargin", conv_mm_to_hunit(left_mm));
            }
            if (right_mm >= 0)
            {
                pageset2.SetItem("RightMargin", conv_mm_to_hunit(right_mm));
            }
            if (top_mm >= 0)
            {
                pageset2.SetItem("TopMargin", conv_mm_to_hunit(top_mm));
            }
            if (bottom_mm >= 0)
            {
                pageset2.SetItem("BottomMargin", conv_mm_to_hunit(bottom_mm));
            }
            if (head_mm >= 0)
            {
                pageset2.SetItem("HeaderLen", conv_mm_to_hunit(head_mm));
            }
            if (tail_mm >= 0)
            {
                pageset2.SetItem("FooterLen", conv_mm_to_hunit(tail_mm));
            }
            if (jabon_mm >= 0)
            {
                pageset2.SetItem("GutterLen", conv_mm_to_hunit(jabon_mm));
            }
            if (Landscape == 0 || Landscape==1)
            {
                pageset2.SetItem("Landscape", Landscape);
            }
            if (PaperWidth_mm >= 0)
            {
                // Widths below 10000 are treated as millimetres and converted. Values of 10000 or
                // more are taken as already in hunit and written unchanged, which lets the
                // get_default_papersize values pass straight through.
                if (PaperWidth_mm < 10000)
                {
                    pageset2.SetItem("PaperWidth", conv_mm_to_hunit(PaperWidth_mm));
                }
                else
                {
                    pageset2.SetItem("PaperWidth", PaperWidth_mm);
                }
            }
            if (PaperHeight_mm >= 0)
            {
                if (PaperHeight_mm < 10000)
                {
                    pageset2.SetItem("PaperHeight", conv_mm_to_hunit(PaperHeight_mm));
                }
                else
                {
                    pageset2.SetItem("PaperHeight", PaperHeight_mm);
                }
            }
            if (GutterType >= 0)
            {
                pageset2.SetItem("GutterType", GutterType);
            }
            // Nothing is changed in the document until Execute runs with the filled set.
            pageset1.Execute(iss2);
            return true;
        }
        /// <summary>
        /// Looks up width and height for a standard paper size, then applies everything to the
        /// file. For a size get_default_papersize does not list, it returns "". Split then gives
        /// one empty element, and int.Parse throws here before the file is opened; this happens
        /// outside any try block.
        /// </summary>
        public bool set_page_blank_tofile(string tofile, int left_mm, int right_mm, int top_mm, int bottom_mm, int head_mm, int tail_mm, int jabon_mm, int Landscape, paper_size papersize, int GutterType, bool adj_tablewidth)
        {
            //용지 약정된 값 이용
            string paper_default_size = get_default_papersize(papersize);
            // The lookup string has the form width_height, so arr[0] is the width and arr[1] the
            // height.
            string[] arr = paper_default_size.Split('_');
            int PaperWidth_mm = int.Parse(arr[0]);
            int PaperHeight_mm = int.Parse(arr[1]);
            return set_page_blank_tofile(tofile, left_mm, right_mm, top_mm, bottom_mm, head_mm, tail_mm, jabon_mm, Landscape, PaperWidth_mm, PaperHeight_mm, GutterType, adj_tablewidth);
        }
        /// <summary>
        /// Opens tofile in axHwpCtrl1, applies the settings to the whole document (scope 3), then
        /// either saves directly or hands the file to the table-width adjustment.
        /// </summary>
        public bool set_page_blank_tofile(string tofile,int left_mm,int right_mm, int top_mm,int bottom_mm,int head_mm,int tail_mm,int jabon_mm,int Landscape, int PaperWidth_mm, int PaperHeight_mm,int GutterType,bool adj_tablewidth)
        {
            //약정사이즈 이용시는 papersize로 이용
            try
            {
                // The module is registered before every Open, as in every method here that opens a
                // file.
                axHwpCtrl1.RegisterModule("FilePathCheckDLL", modulename);
                axHwpCtrl1.Open(tofile);
                set_page_blank(axHwpCtrl1, left_mm, right_mm, top_mm, bottom_mm, head_mm, tail_mm, jabon_mm, Landscape, PaperWidth_mm, PaperHeight_mm, GutterType,3);
                // When the table widths are adjusted, the document is not saved directly here;
                // set_tablewidth_to_pagewidth_allcell_usingxml is called with true as its last
                // argument instead.
                if (adj_tablewidth)
                {
                    set_tablewidth_to_pagewidth_allcell_usingxml(false, "", tofile, true);
                }
                else
                {
                    axHwpCtrl1.Save();
                }
                 
             
                return true;
            }catch{
                return false;
            }
        }
        /// <summary>
        /// Hunit version that writes values as given without conversion, using the default apply
        /// scope 3.
        /// </summary>
        public bool set_page_blank_hunit(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, int left, int right, int top, int bottom, int head, int tail, int jabon, int Landscape, int PaperWidth, int PaperHeight,int GutterType)
        {
            return set_page_blank_hunit(axHwpCtrl, left, right, top, bottom, head, tail, jabon, Landscape, PaperWidth, PaperHeight, GutterType, 3);
            
        }
        /// <summary>
        /// Opens tofile in axHwpCtrl1 and applies eleven hunit strings, as produced by
        /// get_page_blank_info. Unlike the millimetre overloads, "" is not accepted: int.Parse
        /// throws, and nothing here catches it. The document is not saved here.
        /// </summary>
        public bool set_page_blank_hunit(string tofile,string left,string right,string top,string bottom,string head,string tail, string jabon, string Landscape,  string PaperWidth,  string PaperHeight,string GutterType)
        {
            axHwpCtrl1.RegisterModule("FilePathCheckDLL", modulename);
            axHwpCtrl1.Open(tofile);
            return set_page_blank_hunit(axHwpCtrl1, int.Parse(left), int.Parse(right), int.Parse(top), int.Parse(bottom), int.Parse(head), int.Parse(tail), int.Parse(jabon), int.Parse(Landscape), int.Parse(PaperWidth), int.Parse(PaperHeight), int.Parse(GutterType),3);
        }
        /// <summary>
        /// Same parsing as above, but on a control that already holds the document.
        /// </summary>
        public bool set_page_blank_hunit(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, string left, string right, string top, string bottom, string head, string tail, string jabon, string Landscape, string PaperWidth, string PaperHeight, string GutterType)
        {
            return set_page_blank_hunit(axHwpCtrl, int.Parse(left), int.Parse(right), int.Parse(top), int.Parse(bottom), int.Parse(head), int.Parse(tail), int.Parse(jabon), int.Parse(Landscape), int.Parse(PaperWidth), int.Parse(PaperHeight), int.Parse(GutterType), 3);
        }
        /// <summary>
        /// Same flow as the millimetre set_page_blank, except that values are written unchanged in
        /// hunit and paper sizes have no 10000 threshold.
        /// </summary>
        public bool set_page_blank_hunit(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, int left, int right, int top, int bottom, int head, int tail, int jabon, int Landscape, int PaperWidth, int PaperHeight, int GutterType,int apply)
        {
            //apply 값 0은 현재쪽 1은 구역의 처음부터 2문서의 처음부터 3 컬룸 나누기로 
            HWPCONTROLLib.DHwpAction pageset1 = ((HWPCONTROLLib.DHwpAction)(axHwpCtrl.CreateAction("PageSetup")));
            HWPCONTROLLib.DHwpParameterSet iss2 = ((HWPCONTROLLib.DHwpParameterSet)(pageset1.CreateSet()));
            pageset1.GetDefault(iss2);
            
            iss2.SetItem("ApplyTo", apply);
            HWPCONTROLLib.DHwpParameterSet pageset2 = ((HWPCONTROLLib.DHwpParameterSet)(iss2.CreateItemSet("PageDef", "PageDef")));
            // Negative values are skipped here too, so -1 keeps the current setting.
            if (left >= 0)
            {
                pageset2.SetItem("LeftMargin", left);
            }
            if (right >= 0)
            {
                pageset2.SetItem("RightMargin", right);
            }
            if (top >= 0)
            {
                pageset2.SetItem("TopMargin", top);
            }
            if (bottom >= 0)
            {
                pageset2.SetItem("BottomMargin", bottom);
            }
            if (head >= 0)
            {
                pageset2.SetItem("HeaderLen", head);
            }
            if (tail >= 0)
            {
                pageset2.SetItem("FooterLen", tail);
            }
            if (jabon >= 0)
            {
                pageset2.SetItem("GutterLen", jabon);
            }
            // Any Landscape value other than 0 or 1 leaves the orientation unchanged.
            if (Landscape ==0 || Landscape ==1)
            {
                pageset2.SetItem("Landscape", Landscape);
            }
            if (PaperWidth >= 0)
            {
                pageset2.SetItem("PaperWidth", PaperWidth);
            }
            if (PaperHeight >= 0)
            {
                pageset2.SetItem("PaperHeight", PaperHeight);
            }
            if (GutterType >= 0)
            {
                pageset2.SetItem("GutterType", GutterType);
            }
            pageset1.Execute(iss2);
            return true;
        }
        /// <summary>
        /// Copies the whole page setup of fromfile onto tofile. Both files are opened in turn in
        /// axHwpCtrl1, and the control is cleared at the end.
        /// </summary>
        public bool set_page_blank_from_file(string fromfile,string tofile,bool adj_tablewidth)
        {
            try
            {
                // Opening fromfile loads it into axHwpCtrl1. The returned list holds eleven
                // strings in the order of set_page_blank_hunit's parameters.
                List<string> arr = get_page_blank_info(fromfile);
                // This opens tofile in the same control, replacing fromfile, so the values must be
                // read before this call.
                set_page_blank_hunit(tofile, arr[0], arr[1], arr[2], arr[3], arr[4], arr[5], arr[6], arr[7], arr[8], arr[9], arr[10]);
                if (adj_tablewidth)
                {
                    set_tablewidth_to_pagewidth_allcell_usingxml(false, "", tofile, false);
                }
                else
                {
                    axHwpCtrl1.Save(false);
                }
                // Clear(1) empties the control after saving, so no copied document stays loaded;
                // it is reached only on success.
                axHwpCtrl1.Clear(1);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Multi-file version: reads fromfile once, then opens, sets and saves each target in turn.
        /// If one target fails, false is returned, but the targets before it are already saved and
        /// the control is not cleared.
        /// </summary>
        public bool set_page_blank_from_file(string fromfile,List<string> tofile,bool adj_tablewidth)
        {
           
           
                   try
                   {
                       List<string> arr = get_page_blank_info(fromfile); //fromfile 쪽 여백값 가져옴
                       foreach (string tf in tofile)
                       {
                           set_page_blank_hunit(tf, arr[0], arr[1], arr[2], arr[3], arr[4], arr[5], arr[6], arr[7], arr[8], arr[9], arr[10]);
                           if (adj_tablewidth)
                           {
                               set_tablewidth_to_pagewidth_allcell_usingxml(false, "", tf, false);
                           }
                           else
                           {
                               axHwpCtrl1.Save(false);
                           }
                       }
                       // The control is cleared once, after the last target.
                       axHwpCtrl1.Clear(1);
                       return true;
                   }
                   catch
                   {
                       return false;
                   }
           
        }
        /// <summary>
        /// Applies fromfile's page setup to the document already in axHwpCtrl1.
        /// </summary>
        public bool set_page_blank_from_file(string fromfile)
        {
            return set_page_blank_from_file(axHwpCtrl1, fromfile);
        }
        /// <summary>
        /// Returns false at once for an empty path. Otherwise fromfile is read through a separate
        /// Form_hwp instance, so opening it does not replace the document in axHwpCtrl. The values
        /// are then applied to that document without saving.
        /// </summary>
        public bool set_page_blank_from_file(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl,string fromfile)
        {
            if (fromfile == "")
            {
                return false;
            }
            try
            {
                // The temporary form's own control opens fromfile; it is disposed once the values
                // are read.
                Form_hwp fh = new Form_hwp();
                List<string> arr = fh.get_page_blank_info(fromfile);
                fh.Dispose();
                set_page_blank_hunit(axHwpCtrl, arr[0], arr[1], arr[2], arr[3], arr[4], arr[5], arr[6], arr[7], arr[8], arr[9], arr[10]);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Opens fromfile in axHwpCtrl1 when a path is given. With "" it reads the document the
        /// control already holds.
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
        /// Reads the current PageSetup values as strings in hunit, without changing them.
        /// </summary>
        public List<string> get_page_blank_info(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl )
        {
            List<string> arr = new List<string>(10);
            HWPCONTROLLib.DHwpAction pageset1 = ((HWPCONTROLLib.DHwpAction)(axHwpCtrl.CreateAction("PageSetup")));
            HWPCONTROLLib.DHwpParameterSet iss2 = ((HWPCONTROLLib.DHwpParameterSet)(pageset1.CreateSet()));
            pageset1.GetDefault(iss2);
           // Item is used here rather than CreateItemSet because the existing PageDef is only
           // read.
           HWPCONTROLLib.DHwpParameterSet pageset2 = ((HWPCONTROLLib.DHwpParameterSet)(iss2.Item("PageDef")));
           string left = pageset2.Item("LeftMargin").ToString();
           string right = pageset2.Item("RightMargin").ToString();
            string top = pageset2.Item("TopMargin").ToString();
            string bottom = pageset2.Item("BottomMargin").ToString();
            string head = pageset2.Item("HeaderLen").ToString();
            string tail = pageset2.Item("FooterLen").ToString();
            string jabon = pageset2.Item("GutterLen").ToString();
            string Landscape = pageset2.Item("Landscape").ToString();
            string PaperWidth = pageset2.Item("PaperWidth").ToString();
            string PaperHeight = pageset2.Item("PaperHeight").ToString();
            string GutterType = pageset2.Item("GutterType").ToString(); //제본방식
            // The order of this list is relied on by every caller that indexes arr[0] to arr[10]:
            // left, right, top, bottom, header, footer, gutter length, landscape, paper width,
            // paper height, gutter type.
            arr.Add(left);
            arr.Add(right);
            arr.Add(top);
            arr.Add(bottom);
            arr.Add(head);
            arr.Add(tail);
            arr.Add(jabon);
            arr.Add(Landscape);
            arr.Add(PaperWidth);
            arr.Add(PaperHeight);
            arr.Add(GutterType);
            return arr;
        }
        /// <summary>
        /// Splits totalvalue across the entries in proportion to their weights in comedb. Every
        /// entry but the last is rounded; the last takes what remains, so the result always sums
        /// exactly to totalvalue. Example: weights [1,1,1] and total 100 give 33, 33, 34. A null or
        /// empty list gives an empty result.
        /// </summary>
        public List<int> conv_biyul(List<int> comedb,int totalvalue)
        {
            List<int> memhight = new List<int>();
            if (comedb == null || comedb.Count == 0)
            {
                return memhight; 
            }
            int comnum = comedb.Count;
            double combunmo=0;
            int memhap;
            for (int i = 0; i < comnum; i++ )
            {
                combunmo += comedb[i];
            }
            memhap = 0;
            // The loop stops one short of the end because the last share is derived below rather
            // than rounded.
            for (int i = 0; i < comnum-1; i++)
            {
                int value = Convert.ToInt32(Math.Round(comedb[i] / combunmo * totalvalue));
                memhight.Add(value);
                memhap += value;
            }
            // Here the rounding error lands on the last element.
            int lastv = totalvalue - memhap;
            memhight.Add(lastv);
            return memhight;
        }
        /// <summary>
        /// Like the two-argument version, but entries whose index is in noadjidx keep their own
        /// value. The others share what is left after subtracting those fixed values.
        /// </summary>
        public List<int> conv_biyul(List<int> comedb, int totalvalue,List<int> noadjidx)
        {
            //노아젓값넣음 
            List<int> memhight = new List<int>();
            if (comedb == null || comedb.Count == 0)
            {
                return memhight;
            }
            // With no fixed indexes this is plain proportional division.
            if (noadjidx == null || noadjidx.Count == 0)
            {
                return conv_biyul(comedb, totalvalue); 
            }
            int comnum = comedb.Count;
            double combunmo = 0;
            double nocombunmo = 0;
            for (int i = 0; i < comnum; i++)
            {
                if (noadjidx.Contains(i))
                {
                    nocombunmo += comedb[i];
                }
                else
                {
                    combunmo += comedb[i];
                }
            }
            // total2 is the amount left for the adjustable entries once the fixed ones are taken
            // out.
            double total2 = totalvalue - nocombunmo;
            int memhap = 0;
            for (int i = 0; i < comnum; i++)
            {
                int value = 0;
                if (noadjidx.Contains(i))
                {
                    // A fixed entry is copied as it is, not scaled.
                    value = comedb[i];
                }
                else
                {
                    value = Convert.ToInt32(Math.Round( comedb[i] / combunmo * total2));
                }
                memhight.Add(value);
                memhap += value;
            }
            // Rounding can leave a gap between the sum and totalvalue. Unlike the other overload,
            // the gap is added to the first element, even when index 0 is fixed. Example:
            // [10,1,1,1], total 101, fixed [0]: total2 = 91, the others each round(30.33) = 30,
            // the sum is 100, so element 0 becomes 11.
            int gab = totalvalue - memhap;
            if (gab != 0)
            {
                int va = memhight[0] + gab;  //증감값 처음에 증감값 이용해 수정
                memhight[0] = va; ;
            }
            return memhight;
        }
        /// <summary>
        /// Multiplies millimetres by 283.465 and rounds to the nearest integer; 10 mm gives 2835.
        /// </summary>
        public int conv_mm_to_hunit(int mm)
        {
            int rtz = Convert.ToInt32(Math.Round(283.465 * mm));
            return rtz;
        }

        
        /// <summary>
        /// Returns width and height in hunit as one "width_height" string for six listed sizes, and
        /// "" for any other size.
        /// </summary>
        public string get_default_papersize(paper_size papersize)
        {
            if (papersize == paper_size.A4)
            {
                return "59528_84188";
            }
            if (papersize == paper_size.A3)
            {
                return "84188_119052";
            }
            if (papersize == paper_size.A5)
            {
                return "41976_59528";
            }
            if (papersize == paper_size.A6)
            {
                return "29736_41976";
            }
            if (papersize == paper_size.B4)
            {
                return "72852_103180";
            }
            if (papersize == paper_size.B5)
            {
                return "51592_72852";
            }
            return ""; 
        }
        /// <summary>
        /// Sets the left inner margin of the current cell, after an optional move to fieldname, so
        /// that text one character high starts near the middle of the cell's width. Any failure is
        /// caught and ignored, so nothing changes.
        /// </summary>
        void set_cellinerMargin_center(string fieldname, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {

            try
            {
               
                if (fieldname != "")
                {
                    axHwpCtrl.MoveToField(fieldname);
                }

                string cellwidth = "";
                string charheight = "";
                HWPCONTROLLib.DHwpParameterSet item_cell = ((HWPCONTROLLib.DHwpParameterSet)(((HWPCONTROLLib.DHwpParameterSet)(axHwpCtrl.CellShape)).Item("Cell")));
                if (item_cell.ItemExist("Width"))
                {
                    cellwidth = item_cell.Item("Width").ToString();
                }
                HWPCONTROLLib.DHwpParameterSet item_char = ((HWPCONTROLLib.DHwpParameterSet)(axHwpCtrl.CharShape));
                if (item_char.ItemExist("Height"))
                {
                    charheight = item_char.Item("Height").ToString();
                }
                // If the cell has no Width item or the character shape no Height item, the string
                // stays "". int.Parse then throws, and the catch leaves the cell untouched.
                int cellw = int.Parse(cellwidth);
                int char_h = int.Parse(charheight);
                // Integer division truncates each half. Example: cell width 8000 and character
                // height 1000 give 4000 - 500 = 3500 as the left margin.
                int margin_h = cellw / 2 - char_h / 2;
                // A fresh Table set holding only the Cell margin items is assigned to CellShape;
                // HasMargin = 1 is set so the margin is used.
                HWPCONTROLLib.DHwpParameterSet set_all = ((HWPCONTROLLib.DHwpParameterSet)(axHwpCtrl.CreateSet("Table")));
                HWPCONTROLLib.DHwpParameterSet set_item_cell = ((HWPCONTROLLib.DHwpParameterSet)(set_all.CreateItemSet("Cell", "Cell")));
                set_item_cell.SetItem("MarginLeft", margin_h);
                set_item_cell.SetItem("HasMargin", 1);
                axHwpCtrl.CellShape = set_all;
            }
            catch
            {
                
            }
        }


        
        /// <summary>
        /// Entry point with no bookmark insert or delete lists; passes null for both and uses
        /// axHwpCtrl1.
        /// </summary>
        public bool make_line_set_field_load_db3(List<string> dbarr, string hwpfile, string open_file, List<string> st_old, List<string> st_new, bool adjust_height, int downnum, string hap_colume, string thickline, string adjcolnumidx, string savefilename, bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth, string jgiho, List<string> st_old2, List<string> st_new2, int maxpage)
        {
            return make_line_set_field_load_db3m(dbarr, hwpfile, open_file, st_old, st_new, adjust_height, downnum, hap_colume, thickline, adjcolnumidx, savefilename, (List<string>)null, (List<string>)null, past_clipboard, delet_pasted, adjust_paperblank, adjust_tablewidth, jgiho, st_old2, st_new2, maxpage, axHwpCtrl1);
        }
        /// <summary>
        /// Same as above, but with the caller's control.
        /// </summary>
        public bool make_line_set_field_load_db3(List<string> dbarr, string hwpfile, string open_file, List<string> st_old, List<string> st_new, bool adjust_height, int downnum, string hap_colume, string thickline, string adjcolnumidx, string savefilename, bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth, string jgiho, List<string> st_old2, List<string> st_new2, int maxpage, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            return make_line_set_field_load_db3m(dbarr, hwpfile, open_file, st_old, st_new, adjust_height, downnum, hap_colume, thickline, adjcolnumidx, savefilename, (List<string>)null, (List<string>)null, past_clipboard, delet_pasted, adjust_paperblank, adjust_tablewidth, jgiho, st_old2, st_new2, maxpage, axHwpCtrl);
        }        
        /// <summary>
        /// Wraps the single insert and delete bookmark strings into one-element lists and uses
        /// axHwpCtrl1. This overload adds dellbookmark even when it is "".
        /// </summary>
        public bool make_line_set_field_load_db3(List<string> dbarr, string hwpfile, string open_file, List<string> st_old, List<string> st_new, bool adjust_height, int downnum, string hap_colume, string thickline, string adjcolnumidx, string savefilename, string insertfile_inbookmark, string dellbookmark, bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth, string jgiho, List<string> st_old2, List<string> st_new2, int maxpage)
        {
            List<string> ins = new List<string>();
            List<string> del = new List<string>();
            ins.Add(insertfile_inbookmark);
            del.Add(dellbookmark);

            return make_line_set_field_load_db3m(dbarr, hwpfile, open_file, st_old, st_new, adjust_height, downnum, hap_colume, thickline, adjcolnumidx, savefilename, ins, del, past_clipboard, delet_pasted, adjust_paperblank, adjust_tablewidth, jgiho, st_old2, st_new2, maxpage, axHwpCtrl1);
        }
        /// <summary>
        /// Same wrapping for a given control, except that an empty dellbookmark leaves the delete
        /// list empty instead of holding "".
        /// </summary>
        public bool make_line_set_field_load_db3(List<string> dbarr, string hwpfile, string open_file, List<string> st_old, List<string> st_new, bool adjust_height, int downnum, string hap_colume, string thickline, string adjcolnumidx, string savefilename, string insertfile_inbookmark, string dellbookmark, bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth, string jgiho, List<string> st_old2, List<string> st_new2, int maxpage, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            List<string> ins = new List<string>();
            List<string> del = new List<string>();
            ins.Add(insertfile_inbookmark);
            if (dellbookmark != "")
            {
                del.Add(dellbookmark);
            }
            return make_line_set_field_load_db3m(dbarr, hwpfile, open_file, st_old, st_new, adjust_height, downnum, hap_colume, thickline, adjcolnumidx, savefilename, ins, del, past_clipboard, delet_pasted, adjust_paperblank, adjust_tablewidth, jgiho, st_old2, st_new2, maxpage, axHwpCtrl);
        }

        /// <summary>
        /// List-based overload without a control; supplies axHwpCtrl1.
        /// </summary>
        public bool make_line_set_field_load_db3m(List<string> dbarr, string hwpfile, string open_file, List<string> st_old, List<string> st_new, bool adjust_height, int downnum, string hap_colume, string thickline, string adjcolnumidx, string savefilename, List<string> insertfile_inbookmark, List<string> dellbookmark, bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth, string jgiho, List<string> st_old2, List<string> st_new2, int maxpage)
        {
            return make_line_set_field_load_db3m(dbarr, hwpfile, open_file, st_old, st_new, adjust_height, downnum, hap_colume, thickline, adjcolnumidx, savefilename, insertfile_inbookmark, dellbookmark, past_clipboard, delet_pasted, adjust_paperblank, adjust_tablewidth, jgiho, st_old2, st_new2, maxpage, axHwpCtrl1);
        }
        public bool make_line_set_field_load_db3m(List<string> dbarr, string hwpfile, string open_file, List<string> st_old, List<string> st_new, bool adjust_height, int downnum, string hap_colume, string thickline, string adjcolnumidx, string savefilename, List<string> insertfile_inbookmark, List<string> dellbookmark, bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth, string jgiho, List<string> st_old2, List<string> st_new2, int maxpage, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {    
            // Supplies "hdbbook" as bookmarkfiledir when the caller gives none.
            return make_line_set_field_load_db3m(dbarr, hwpfile, open_file, st_old, st_new, adjust_height, downnum, hap_colume, thickline, adjcolnumidx, savefilename, insertfile_inbookmark, dellbookmark, past_clipboard, delet_pasted, adjust_paperblank, adjust_tablewidth, jgiho,"hdbbook", st_old2, st_new2, maxpage, axHwpCtrl);
        }
        
        /// <summary>
        /// Takes an explicit bookmarkfiledir and forwards with axHwpCtrl1 to the overload that also
        /// takes the control.
        /// </summary>
        public bool make_line_set_field_load_db3m(List<string> dbarr, string hwpfile, string open_file, List<string> st_old, List<string> st_new, bool adjust_height, int downnum, string hap_colume, string thickline, string adjcolnumidx, string savefilename, List<string> insertfile_inbookmark, List<string> dellbookmark, bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth, string jgiho, string bookmarkfiledir, List<string> st_old2, List<string> st_new2, int maxpage)
        {
            return make_line_set_field_load_db3m(dbarr, hwpfile, open_file, st_old, st_new, adjust_height, downnum, hap_colume, thickline, adjcolnumidx, savefilename, insertfile_inbookmark, dellbookmark, past_clipboard, delet_pasted, adjust_paperblank, adjust_tablewidth, jgiho, bookmarkfiledir, st_old2, st_new2, maxpage, axHwpCtrl1);
        }
    }
}
