/*
 * Sets page layout in an HWP document through the control's PageSetup action. The string and short
 * overloads turn their inputs into integers and fill missing ones with -1. Every mm path ends in
 * the twelve-argument set_page_blank, which writes only non-negative values and leaves the rest as
 * the document already has them. The _tofile methods open a file, apply the layout, then either
 * rescale table widths or save in place. The _hunit overloads parse their strings strictly and
 * forward with apply set to 3.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HWPCONTROLLib;
using AxHWPCONTROLLib;


namespace dravalio.schoolmaster.hmake_hamsu
{
    public sealed partial class Form1 : Form
    {
        //문자열 값으로 쪽 여백 설정(빈 값은 변경 안함)
        public bool set_page_blank(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, string left_mm, string right_mm, string top_mm, string bottom_mm, string head_mm, string tail_mm)
        {
            // An empty string becomes -1, which means leave unchanged; any other text must parse
            // as an integer or int.Parse throws out of this method.
            Func<string, int> to_int = s => s != "" ? int.Parse(s) : -1;

            // Gutter, orientation, paper size and gutter type are passed as -1, so this overload
            // changes only margins, header and footer.
            return set_page_blank(axHwpCtrl, to_int(left_mm), to_int(right_mm), to_int(top_mm), to_int(bottom_mm), to_int(head_mm), to_int(tail_mm), -1, -1, -1, -1, -1);
        }

        public bool set_page_blank(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, string left_mm, string right_mm, string top_mm, string bottom_mm, string head_mm, string tail_mm, string jabon_mm, string Landscape_mm, string PaperWidth_mm, string PaperHeight_mm, string GutterType)
        {
            Func<string, int> to_int = s => s != "" ? int.Parse(s) : -1;

            int left = to_int(left_mm);
            int right = to_int(right_mm);
            int top = to_int(top_mm);
            int bottom = to_int(bottom_mm);
            int head = to_int(head_mm);
            int tail = to_int(tail_mm);
            int jabon = to_int(jabon_mm);
            int landscape = to_int(Landscape_mm);
            int paper_width = to_int(PaperWidth_mm);
            int paper_height = to_int(PaperHeight_mm);
            int gutter_type = to_int(GutterType);

            return set_page_blank(axHwpCtrl, left, right, top, bottom, head, tail, jabon, landscape, paper_width, paper_height, gutter_type);
        }

        public bool set_page_blank(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, int left_mm, int right_mm, int top_mm, int bottom_mm, int head_mm, int tail_mm)
        {
            return set_page_blank(axHwpCtrl, left_mm, right_mm, top_mm, bottom_mm, head_mm, tail_mm, -1, -1, -1, -1, -1);
        }

        public bool set_page_blank(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, int left_mm, int right_mm, int top_mm, int bottom_mm, int head_mm, int tail_mm, int jabon_mm, int Landscape, int PaperWidth_mm, int PaperHeight_mm, int GutterType)
        {
            // Fills apply with 3, the value every overload here uses.
            return set_page_blank(axHwpCtrl, left_mm, right_mm, top_mm, bottom_mm, head_mm, tail_mm, jabon_mm, Landscape, PaperWidth_mm, PaperHeight_mm, GutterType, 3);
        }

        //mm 단위 값으로 쪽 설정(음수는 변경 안함)
        public bool set_page_blank(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, int left_mm, int right_mm, int top_mm, int bottom_mm, int head_mm, int tail_mm, int jabon_mm, int Landscape, int PaperWidth_mm, int PaperHeight_mm, int GutterType, int apply)
        {
            // GetDefault loads the current page settings into the set, so items not set below keep
            // their present values when the action runs.
            HWPCONTROLLib.DHwpAction joAct = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("PageSetup");
            HWPCONTROLLib.DHwpParameterSet joSet = (HWPCONTROLLib.DHwpParameterSet)joAct.CreateSet();
            joAct.GetDefault(joSet);
            joSet.SetItem("ApplyTo", apply);

            HWPCONTROLLib.DHwpParameterSet pd = (HWPCONTROLLib.DHwpParameterSet)joSet.CreateItemSet("PageDef", "PageDef");

            // Each length goes through conv_mm_to_hunit only when it is 0 or more; the -1 from the
            // wrappers skips it.
            if (left_mm >= 0)
                pd.SetItem("LeftMargin", conv_mm_to_hunit(left_mm));
            if (right_mm >= 0)
                pd.SetItem("RightMargin", conv_mm_to_hunit(right_mm));
            if (top_mm >= 0)
                pd.SetItem("TopMargin", conv_mm_to_hunit(top_mm));
            if (bottom_mm >= 0)
                pd.SetItem("BottomMargin", conv_mm_to_hunit(bottom_mm));
            if (head_mm >= 0)
                pd.SetItem("HeaderLen", conv_mm_to_hunit(head_mm));
            if (tail_mm >= 0)
                pd.SetItem("FooterLen", conv_mm_to_hunit(tail_mm));
            if (jabon_mm >= 0)
                pd.SetItem("GutterLen", conv_mm_to_hunit(jabon_mm));

            // Only 0 or 1 is written; -1 or any other number leaves orientation as it is.
            if (Landscape == 0 || Landscape == 1)
                pd.SetItem("Landscape", Landscape);

            //10000 이상이면 이미 HWPUNIT 값
            if (PaperWidth_mm >= 0)
            {
                // Example: 210 is under 10000 and is converted from mm, while 59528 is written
                // unchanged as an HWPUNIT value.
                if (PaperWidth_mm < 10000)
                    pd.SetItem("PaperWidth", conv_mm_to_hunit(PaperWidth_mm));
                else
                    pd.SetItem("PaperWidth", PaperWidth_mm);
            }
            if (PaperHeight_mm >= 0)
            {
                if (PaperHeight_mm < 10000)
                    pd.SetItem("PaperHeight", conv_mm_to_hunit(PaperHeight_mm));
                else
                    pd.SetItem("PaperHeight", PaperHeight_mm);
            }

            if (GutterType >= 0)
                pd.SetItem("GutterType", GutterType);

            joAct.Execute(joSet);
            // Returns true once Execute returns; errors from the control are not caught here.
            return true;
        }

        public bool set_page_blank_tofile(string tofile, int left_mm, int right_mm, int top_mm, int bottom_mm, int head_mm, int tail_mm, int jabon_mm, int Landscape, Form1.paper_size papersize, int GutterType, bool adj_tablewidth)
        {
            // get_default_papersize yields width and height joined by an underscore, width first;
            // both parts must parse as integers.
            string[] size = get_default_papersize(papersize).Split('_');
            int paper_width = int.Parse(size[0]);
            int paper_height = int.Parse(size[1]);

            return set_page_blank_tofile(tofile, left_mm, right_mm, top_mm, bottom_mm, head_mm, tail_mm, jabon_mm, Landscape, paper_width, paper_height, GutterType, adj_tablewidth);
        }

        public bool set_page_blank_tofile(string tofile, int left_mm, int right_mm, int top_mm, int bottom_mm, int head_mm, int tail_mm, int jabon_mm, int Landscape, int PaperWidth_mm, int PaperHeight_mm, int GutterType, bool adj_tablewidth)
        {
            try
            {
                // With an empty tofile the currently open document is changed instead; the module
                // is registered before every Open.
                if (tofile != "")
                {
                    axHwpCtrl1.RegisterModule("FilePathCheckDLL", modulename);
                    axHwpCtrl1.Open(tofile);
                }

                set_page_blank(axHwpCtrl1, left_mm, right_mm, top_mm, bottom_mm, head_mm, tail_mm, jabon_mm, Landscape, PaperWidth_mm, PaperHeight_mm, GutterType, 3);

                //테이블 폭을 쪽 폭에 맞추기
                if (adj_tablewidth)
                    set_tablewidth_to_pagewidth_allcell_usingxml(false, "", tofile, true);
                else
                    axHwpCtrl1.Save();

                return true;
            }
            catch
            {
                // Any failure from opening, page setup, the table pass or saving gives false.
                return false;
            }
        }

        public bool set_page_blank_hunit(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, int left, int right, int top, int bottom, int head, int tail, int jabon, int Landscape, int PaperWidth, int PaperHeight, int GutterType)
        {
            return set_page_blank_hunit(axHwpCtrl, left, right, top, bottom, head, tail, jabon, Landscape, PaperWidth, PaperHeight, GutterType, 3);
        }

        public bool set_page_blank_hunit(string tofile, List<string> rrp)
        {
            // rrp must hold at least eleven items in parameter order, left first and GutterType
            // last; fewer makes the list indexer throw.
            return set_page_blank_hunit(tofile, rrp[0], rrp[1], rrp[2], rrp[3], rrp[4], rrp[5], rrp[6], rrp[7], rrp[8], rrp[9], rrp[10]);
        }

        public bool set_page_blank_hunit(string tofile, string left, string right, string top, string bottom, string head, string tail, string jabon, string Landscape, string PaperWidth, string PaperHeight, string GutterType)
        {
            if (tofile != "")
            {
                axHwpCtrl1.RegisterModule("FilePathCheckDLL", modulename);
                axHwpCtrl1.Open(tofile);
            }

            // Unlike set_page_blank, an empty string here is not read as leave unchanged;
            // int.Parse throws on it and nothing here catches it.
            return set_page_blank_hunit(axHwpCtrl1, int.Parse(left), int.Parse(right), int.Parse(top), int.Parse(bottom), int.Parse(head), int.Parse(tail), int.Parse(jabon), int.Parse(Landscape), int.Parse(PaperWidth), int.Parse(PaperHeight), int.Parse(GutterType), 3);
        }

        public bool set_page_blank_hunit(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, string left, string right, string top, string bottom, string head, string tail, string jabon, string Landscape, string PaperWidth, string PaperHeight, string GutterType)
        {
            return set_page_blank_hunit(axHwpCtrl, int.Parse(left), int.Parse(right), int.Parse(top), int.Parse(bottom), int.Parse(head), int.Parse(tail), int.Parse(jabon), int.Parse(Landscape), int.Parse(PaperWidth), int.Parse(PaperHeight), int.Parse(GutterType), 3);
        }
    }
}
