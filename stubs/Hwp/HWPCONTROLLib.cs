// Stand-in for the HWP word-processor control's COM types (a host program these machines lack).
using System.Collections.Generic;
using System.Xml;
using AxHWPCONTROLLib;

namespace HWPCONTROLLib
{
    public class HwpCtrl { }

    public class DHwpAction
    {
        readonly AxHwpCtrl c;
        readonly string id;
        internal DHwpAction(AxHwpCtrl c, string id) { this.c = c; this.id = id; }
        public DHwpParameterSet CreateSet() => new DHwpParameterSet();
        // The page setup the stand-in reports is always A4 upright (HWP units); it keeps none.
        public void GetDefault(object set)
        {
            if (!(set is DHwpParameterSet s)) return;
            if (id == "TablePropertyDialog")   // a width other than 0: the caret is in a table
                foreach (var v in new[] { ("Width", c.CaretTable == null ? 0 : 42520), ("Height", 0), ("OutsideMarginTop", 0), ("OutsideMarginBottom", 0) })
                    s.SetItem(v.Item1, v.Item2);
            if (id != "PageSetup") return;
            var pd = s.CreateItemSet("PageDef", "PageDef");
            foreach (var v in new[] { ("LeftMargin", 8504), ("RightMargin", 8504), ("TopMargin", 5668), ("BottomMargin", 4252), ("HeaderLen", 4252), ("FooterLen", 4252),
                ("GutterLen", 0), ("Landscape", 0), ("PaperWidth", 59528), ("PaperHeight", 84188), ("GutterType", 0) })
                pd.SetItem(v.Item1, v.Item2);
        }
        public int Execute(object set) => c.Do(id, set as DHwpParameterSet) ? 1 : 0;
    }

    public class DHwpParameterSet
    {
        readonly Dictionary<string, object> items = new Dictionary<string, object>();
        internal XmlElement Node;   // a position (GetPosBySet, GetAnchorPos)
        public void SetItem(string name, object value) => items[name] = value;
        public object Item(string name) => items.TryGetValue(name, out object v) ? v : null;
        public bool ItemExist(string name) => items.ContainsKey(name);
        public DHwpParameterSet CreateItemSet(string name, string setId)
        {
            if (!(Item(name) is DHwpParameterSet s)) items[name] = s = new DHwpParameterSet();
            return s;
        }
    }

    // A table (ctrlid "tbl") or bookmark ("bokm") of the document.
    public class DHwpCtrlCode
    {
        internal readonly XmlElement E;
        DHwpCtrlCode(XmlElement e) { E = e; }
        internal static DHwpCtrlCode Of(XmlNode n) => n == null ? null : new DHwpCtrlCode((XmlElement)n);
        /// <summary>
        /// In the HWP control ctrlid also names other kinds of control; this stub reports every
        /// non-table as "bokm". Next likewise walks only tables and bookmarks.
        /// </summary>
        public string ctrlid => E.Name == "TABLE" ? "tbl" : "bokm";
        public DHwpCtrlCode Next => Of(E.SelectSingleNode("(descendant::TABLE|descendant::BOOKMARK|following::TABLE|following::BOOKMARK)[1]"));
        public DHwpParameterSet Properties
        {
            get
            {
                var s = new DHwpParameterSet();
                if (E.Name == "BOOKMARK") s.CreateItemSet("CtrlData", "CtrlData").SetItem("Name", E.GetAttribute("Name"));
                return s;
            }
        }
        public DHwpParameterSet GetAnchorPos(int type) => new DHwpParameterSet { Node = (XmlElement)E.SelectSingleNode("ancestor::P[1]") };
    }
}
