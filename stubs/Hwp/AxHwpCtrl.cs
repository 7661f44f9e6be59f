// Stand-in for the HWP word-processor control (a host program these machines lack): keeps the document's paragraphs, tables and named fields.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using HWPCONTROLLib;

namespace AxHWPCONTROLLib
{
    // The document is held as HML (HWP's XML): fields are named CELLs and FIELDBEGIN..FIELDEND runs.
    // A plain-text file is read line by line, a line "name=value" being a field; "\f" starts a page.
    public class AxHwpCtrl : Control, ISupportInitialize
    {
        public enum HwpCtrlCtlType { ctNone, ctPrint }

        XmlDocument doc;
        XmlElement cur;   // caret: a CELL, FIELDBEGIN or P; null is the end of the document
        string path = "", saved = "";
        bool hml;

        public AxHwpCtrl() { Clear(1); ScrollPosInfo.SetItem("VertPos", 0); }

        public void BeginInit() { }
        public void EndInit() { }
        public AxHost.State OcxState { get; set; }
        public HwpCtrlCtlType CtlType { get; set; }
        public int EditMode { get; set; }
        /// <summary>
        /// Gives 0 in this stub; the HWP control reports its version number.
        /// </summary>
        public int Version => 0;
        public int SelectionMode => 0;
        public DHwpParameterSet CharShape { get; set; } = new DHwpParameterSet();
        public DHwpParameterSet ParaShape { get; set; } = new DHwpParameterSet();
        DHwpParameterSet cellShape = new DHwpParameterSet();
        // At a cell, item "Cell" holds its Width and side margins (its CELLMARGIN, else the table's INSIDEMARGIN).
        public DHwpParameterSet CellShape
        {
            get
            {
                if (cur?.Name != "CELL") return cellShape;
                var m = (XmlElement)(cur.SelectSingleNode("CELLMARGIN") ?? cur.SelectSingleNode("ancestor::TABLE[1]/INSIDEMARGIN"));
                var c = cellShape.CreateItemSet("Cell", "Cell");
                c.SetItem("Width", cur.GetAttribute("Width"));
                c.SetItem("MarginLeft", m?.GetAttribute("Left") ?? "0");
                c.SetItem("MarginRight", m?.GetAttribute("Right") ?? "0");
                return cellShape;
            }
            set { cellShape = value; }
        }
        public DHwpParameterSet EngineProperties { get; set; }
        public DHwpParameterSet ScrollPosInfo { get; set; } = new DHwpParameterSet();   // no view: it stays at the top
        public HActions HAction => new HActions { c = this };
        public HSets HParameterSet { get; } = new HSets();
        /// <summary>
        /// Counts page-break paragraphs plus sections, with no layout. In the HWP control the count
        /// is of laid-out pages, so text that overflows a page adds a page there but none here.
        /// </summary>
        public int PageCount => doc.SelectNodes("//P[@PageBreak='true']").Count + Math.Max(1, doc.SelectNodes("//SECTION").Count);
        public int IsModified => doc.OuterXml != saved ? 1 : 0;

        /// <summary>
        /// RegisterModule, the toolbar calls, InsertBackgroundPicture and PrintDocument have empty
        /// bodies in this stub. Nothing is registered, shown, inserted or printed, unlike the HWP
        /// control, which does each.
        /// </summary>
        public void RegisterModule(string type, string name) { }
        public void SetToolBar(int id, object items) { }
        public void ShowToolBar(int show) { }
        public void SetTempBlock(bool a, bool b) { }
        public string AddWatermark(string text) => "";
        public void InsertBackgroundPicture(string target, string file) { }
        public void PrintDocument() { }
        public DHwpParameterSet CreateSet(string id) => new DHwpParameterSet();
        public DHwpAction CreateAction(string id) => new DHwpAction(this, id);

        public void Clear(int option)
        {
            doc = new XmlDocument();
            doc.LoadXml("<HWPML><BODY><SECTION><P><TEXT/></P></SECTION></BODY></HWPML>");
            cur = null; path = ""; hml = false; saved = doc.OuterXml;
        }

        // The host takes Windows paths; here they name the same files with '/'.
        public void Open(string file)
        {
            file = file.Replace('\\', '/');
            // A missing file leaves the current document as it was. Only HML or plain text is
            // read; the HWP control also reads binary .hwp files.
            if (!File.Exists(file)) return;
            doc = Load(file, out hml);
            path = file; saved = doc.OuterXml;
            Run("MoveDocBegin");
        }

        public bool Insert(string file)
        {
            file = file.Replace('\\', '/');
            if (!File.Exists(file)) return false;
            var d = Load(file, out bool x);
            hml |= x;
            XmlNode at = Para();
            foreach (XmlNode p in d.SelectNodes("//SECTION/P")) at = at.ParentNode.InsertAfter(doc.ImportNode(p, true), at);
            cur = (XmlElement)at;
            return true;
        }

        public bool Save(object ifDirty = null) => path != "" && SaveAs(path);

        // "HWPML2X" writes HML; "HWP" or none writes the form the document was read in; PDF is not made.
        public bool SaveAs(string file, string format = "", string arg = "")
        {
            if (format == "PDF") return false;
            file = file.Replace('\\', '/');
            // Unlike the HWP control, a format of "HWP" never writes a binary .hwp file here: a
            // document read from text is written back as text.
            if (format == "HWPML2X" || hml) doc.Save(file); else File.WriteAllText(file, Plain());
            saved = doc.OuterXml;
            return true;
        }

        /// <summary>
        /// Only the ids below have an effect; any other id is ignored here, while the HWP control
        /// carries out its other actions.
        /// </summary>
        public void Run(string id)
        {
            int r = Num(cur, "RowAddr"), c = Num(cur, "ColAddr");
            switch (id)
            {
                case "TableRightCell": Go(InCell("(following-sibling::CELL|../following-sibling::ROW/CELL)[1]")); break;
                case "TableLowerCell": Go(InCell($"../../ROW/CELL[@RowAddr={r + Num(cur, "RowSpan", 1)} and @ColAddr<={c} and @ColAddr+@ColSpan>{c}]")); break;
                case "TableColBegin": Go(InCell("../CELL[1]")); break;
                case "TableAppendRow": AppendRow(); break;
                case "DeleteLine": if (cur != null && cur.Name != "P") Set(cur, ""); break;
                case "MoveDocBegin": cur = (XmlElement)doc.SelectSingleNode("//SECTION/P"); break;
                case "MoveDocEnd": cur = null; break;
                // The HWP control copies the selection; this stub copies the text of the field at
                // the caret, else the whole document as plain text.
                case "Copy":
                    string t = cur != null && cur.Name != "P" ? Get(cur) : Plain();
                    if (t == "") Clipboard.Clear(); else Clipboard.SetText(t);
                    break;
                case "Paste": Put(Clipboard.GetText()); break;
                case "BreakPage":
                    var p = E("P", E("TEXT"));
                    p.SetAttribute("PageBreak", "true");
                    var at = Para();
                    cur = (XmlElement)at.ParentNode.InsertAfter(p, at);
                    break;
            }
        }

        public void MovePos(object id = null, object para = null, object pos = null)
        {
            // Only move ids 2 and 3 act, and para and pos are ignored. In the HWP control other
            // ids move too, and para and pos give the target position.
            if (Equals(id, 2)) Run("MoveDocBegin");
            else if (Equals(id, 3)) Run("MoveDocEnd");
        }

        // Actions with a parameter set; those the stand-in does not carry out are accepted, and a search finds nothing.
        internal bool Do(string id, DHwpParameterSet s)
        {
            string V(string n) => s?.Item(n)?.ToString() ?? "";
            switch (id)
            {
                case "InsertText": Put(V("Text")); break;
                case "AllReplace":
                    if (V("FindString") != "")
                        foreach (XmlNode ch in doc.SelectNodes("//CHAR"))
                            if (ch.InnerText.Contains(V("FindString"))) ch.InnerText = ch.InnerText.Replace(V("FindString"), V("ReplaceString"));
                    break;
                case "FileSaveAs": return SaveAs(V("FileName"), V("Format"));
                case "DocumentInfo": s?.SetItem("DetailCurPage", 1); break;   // no layout: one page
                case "SaveBlockAction":   // the selection is the caret's table
                    if (CaretTable == null) return false;
                    var d = new XmlDocument();
                    d.LoadXml("<HWPML><BODY><SECTION/></BODY></HWPML>");
                    d.SelectSingleNode("//SECTION").AppendChild(d.ImportNode(CaretTable.SelectSingleNode("ancestor::P[1]"), true));
                    string f = V("FileName").Replace('\\', '/');
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(f)));
                    d.Save(f);
                    break;
                case "Bookmark":   // Command 0 puts a bookmark of that name at the caret
                    if (V("Command") != "0") break;
                    var bm = E("BOOKMARK");
                    bm.SetAttribute("Name", V("Name"));
                    (Para().SelectSingleNode("TEXT[last()]") ?? Sub(Para(), "TEXT")).AppendChild(bm);
                    break;
            }
            return !id.Contains("Find");
        }

        public bool MoveToField(string name)
        {
            var f = Find(name).FirstOrDefault();
            if (f != null) cur = f;
            return f != null;
        }

        public bool FieldExist(string name) => Find(name).Any();
        public string GetFieldList() => string.Join("\x02", Fields().Select(f => f.GetAttribute("Name")).Distinct());
        public string GetCurFieldName() => cur != null && cur.Name != "P" ? cur.GetAttribute("Name") : "";

        public void SetCurFieldName(string name, int option = 0, int direction = 0, int memo = 0)
        {
            if (cur != null && cur.Name != "P") cur.SetAttribute("Name", name);
        }

        public string GetFieldText(string names) =>
            string.Join("\x02", names.Split('\x02').Select(n => Find(n).Select(Get).FirstOrDefault() ?? ""));

        public void PutFieldText(string names, string texts)
        {
            string[] n = names.Split('\x02'), t = texts.Split('\x02');
            for (int i = 0; i < n.Length; i++)
                foreach (var f in Find(n[i]).ToList()) Set(f, i < t.Length ? t[i] : "");
        }

        public void RenameField(string oldNames, string newNames)
        {
            string[] o = oldNames.Split('\x02'), n = newNames.Split('\x02');
            for (int i = 0; i < o.Length && i < n.Length; i++)
                foreach (var f in Find(o[i]).ToList()) f.SetAttribute("Name", n[i]);
        }

        public int GetTableCellAddr(int type) => cur?.Name == "CELL" ? Num(cur, type == 0 ? "ColAddr" : "RowAddr") : -1;
        public DHwpCtrlCode HeadCtrl => DHwpCtrlCode.Of(doc.SelectSingleNode("(//TABLE|//BOOKMARK)[1]"));
        internal XmlElement CaretTable => cur?.SelectSingleNode("ancestor-or-self::TABLE[1]") as XmlElement;
        public DHwpCtrlCode ParentCtrl => DHwpCtrlCode.Of(cur?.SelectSingleNode("ancestor::TABLE[1]"));
        public DHwpParameterSet GetPosBySet() => new DHwpParameterSet { Node = cur };
        public void SetPosBySet(object set) { if (set is DHwpParameterSet s && s.Node != null) cur = s.Node; }

        public void DeleteCtrl(DHwpCtrlCode code)
        {
            var e = code.E;
            for (XmlNode n = cur; n != null; n = n.ParentNode)
                if (n == e) { cur = (XmlElement)e.SelectSingleNode("ancestor::P[1]"); break; }
            e.ParentNode?.RemoveChild(e);
        }

        // Fields in document order; "name{{n}}" is the n-th field of that name, a plain name all of them.
        List<XmlElement> Fields() => doc.SelectNodes("//CELL[@Name!='']|//FIELDBEGIN[@Name!='']").Cast<XmlElement>().ToList();

        IEnumerable<XmlElement> Find(string name)
        {
            var m = Regex.Match(name ?? "", @"^(.*)\{\{(\d+)\}\}$");
            var all = Fields().Where(f => f.GetAttribute("Name") == (m.Success ? m.Groups[1].Value : name));
            return m.Success ? all.Skip(int.Parse(m.Groups[2].Value)).Take(1) : all;
        }

        static string Get(XmlElement f)
        {
            if (f.Name == "CELL")
                return string.Join("\r\n", f.SelectNodes("PARALIST/P").Cast<XmlNode>().Select(p => string.Concat(p.SelectNodes("TEXT/CHAR").Cast<XmlNode>().Select(ch => ch.InnerText))));
            var sb = new StringBuilder();
            for (var n = f.NextSibling; n != null && n.Name != "FIELDEND"; n = n.NextSibling)
                if (n.Name == "CHAR") sb.Append(n.InnerText);
            return sb.ToString();
        }

        void Set(XmlElement f, string v)
        {
            if (f.Name == "FIELDBEGIN")
            {
                while (f.NextSibling != null && f.NextSibling.Name != "FIELDEND") f.ParentNode.RemoveChild(f.NextSibling);
                f.ParentNode.InsertAfter(Ch(v), f);
                return;
            }
            var ps = f.SelectNodes("PARALIST/P").Cast<XmlNode>().ToList();
            if (ps.Count == 0) ps.Add(Sub(Sub(f, "PARALIST"), "P"));
            foreach (var p in ps.Skip(1)) p.ParentNode.RemoveChild(p);
            foreach (XmlNode ch in ps[0].SelectNodes("TEXT/CHAR")) ch.ParentNode.RemoveChild(ch);
            Sub(ps[0], "TEXT").AppendChild(Ch(v));
        }

        // Text goes into the field or cell at the caret, else at the end of the caret's paragraph.
        void Put(string t)
        {
            if (cur != null && cur.Name != "P") Set(cur, Get(cur) + t);
            else
            {
                var p = Para();
                (p.SelectSingleNode("TEXT[last()]") ?? Sub(p, "TEXT")).AppendChild(Ch(t));
            }
        }

        XmlNode Para()
        {
            if (cur == null) return doc.SelectSingleNode("(//SECTION)[last()]/P[last()]") ?? Sub(doc.SelectSingleNode("(//SECTION)[last()]"), "P");
            if (cur.Name == "CELL") return cur.SelectSingleNode("PARALIST/P[last()]") ?? Sub(Sub(cur, "PARALIST"), "P");
            return cur.Name == "P" ? cur : cur.SelectSingleNode("ancestor::P[1]");
        }

        void AppendRow()
        {
            if (cur?.Name != "CELL") return;
            var row = cur.ParentNode;
            var nr = (XmlElement)row.CloneNode(true);
            int r = Num(cur, "RowAddr") + Num(cur, "RowSpan", 1), c = Num(cur, "ColAddr");
            foreach (XmlElement n in row.SelectNodes("following-sibling::ROW/CELL")) n.SetAttribute("RowAddr", (Num(n, "RowAddr") + 1).ToString());
            foreach (XmlElement n in nr.SelectNodes("CELL"))
            {
                n.SetAttribute("RowAddr", r.ToString());
                n.SetAttribute("RowSpan", "1");
                n.RemoveAttribute("Name");
                Set(n, "");
            }
            row.ParentNode.InsertAfter(nr, row);
            var tb = (XmlElement)row.ParentNode;
            if (tb.HasAttribute("RowCount")) tb.SetAttribute("RowCount", (Num(tb, "RowCount") + 1).ToString());
            cur = (XmlElement)(nr.SelectSingleNode($"CELL[@ColAddr={c}]") ?? nr.SelectSingleNode("CELL"));
        }

        XmlNode InCell(string xpath) => cur?.Name == "CELL" ? cur.SelectSingleNode(xpath) : null;
        void Go(XmlNode n) { if (n != null) cur = (XmlElement)n; }
        static int Num(XmlElement e, string a, int def = 0) => int.TryParse(e?.GetAttribute(a), out int v) ? v : def;
        XmlElement E(string name, params XmlNode[] kids) => E(doc, name, kids);
        XmlNode Ch(string t) => E("CHAR", doc.CreateTextNode(t));
        static XmlNode Sub(XmlNode parent, string name) => parent.SelectSingleNode(name) ?? parent.AppendChild(parent.OwnerDocument.CreateElement(name));

        static XmlElement E(XmlDocument d, string name, params XmlNode[] kids)
        {
            var e = d.CreateElement(name);
            foreach (var k in kids) e.AppendChild(k);
            return e;
        }

        static XmlDocument Load(string file, out bool xml)
        {
            string s = File.ReadAllText(file);
            var d = new XmlDocument { PreserveWhitespace = true };
            xml = s.TrimStart().StartsWith("<");
            if (xml) try { d.LoadXml(s); return d; } catch (XmlException) { xml = false; }
            d.LoadXml("<HWPML><BODY><SECTION/></BODY></HWPML>");
            var sec = d.SelectSingleNode("//SECTION");
            foreach (string line in s.Replace("\r", "").Split('\n'))
            {
                var m = Regex.Match(line, @"^(\f?)(?:([^\s=]+)=)?(.*)$");
                var t = E(d, "TEXT");
                var ch = E(d, "CHAR", d.CreateTextNode(m.Groups[3].Value));
                if (m.Groups[2].Success)
                {
                    var fb = E(d, "FIELDBEGIN");
                    fb.SetAttribute("Name", m.Groups[2].Value);
                    t.AppendChild(fb); t.AppendChild(ch); t.AppendChild(E(d, "FIELDEND"));
                }
                else t.AppendChild(ch);
                var p = E(d, "P", t);
                if (m.Groups[1].Value != "") p.SetAttribute("PageBreak", "true");
                sec.AppendChild(p);
            }
            return d;
        }

        // The plain-text form: a line per paragraph, "name=value" for each field, "\f" before a new page.
        string Plain()
        {
            var lines = new List<string>();
            foreach (XmlElement e in doc.SelectNodes("//CELL[@Name!='']|//P[not(ancestor::CELL[@Name!=''])]"))
            {
                if (e.Name == "CELL") { lines.Add(e.GetAttribute("Name") + "=" + Get(e)); continue; }
                var seg = new List<string>();
                string line = "";
                bool field = false;
                foreach (XmlElement n in e.SelectNodes("TEXT/*"))
                {
                    if (n.Name == "FIELDBEGIN" && n.GetAttribute("Name") != "")
                    {
                        if (line != "") seg.Add(line);
                        seg.Add(n.GetAttribute("Name") + "=" + Get(n));
                        line = ""; field = true;
                    }
                    else if (n.Name == "FIELDEND") field = false;
                    else if (n.Name == "CHAR" && !field) line += n.InnerText;
                }
                if (line != "" || seg.Count == 0) seg.Add(line);
                if (e.GetAttribute("PageBreak") == "true") seg[0] = "\f" + seg[0];
                lines.AddRange(seg);
            }
            return string.Join("\r\n", lines);
        }

        public class HActions
        {
            internal AxHwpCtrl c;
            /// <summary>
            /// Empty in this stub, so the set keeps whatever it held. The HWP control fills the set
            /// with the action's defaults.
            /// </summary>
            public void GetDefault(string id, object set) { }
            public bool Execute(string id, object set) => c.Do(id, set as DHwpParameterSet);
        }

        public class HSets { public FileOpenSave HFileOpenSave { get; } = new FileOpenSave(); }

        public class FileOpenSave : DHwpParameterSet
        {
            public string filename { set => SetItem("FileName", value); }
            public string Format { set => SetItem("Format", value); }
            public int Attributes { get => (int?)Item("Attributes") ?? 0; set => SetItem("Attributes", value); }
            public DHwpParameterSet HSet => this;
        }
    }
}
