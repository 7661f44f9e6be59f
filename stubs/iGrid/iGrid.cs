// Replacement of the iGrid grid control (10Tec, a commercial control no registry serves): a small working grid over DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TenTec.Windows.iGridLib
{
    public delegate void iGCellClickEventHandler(object sender, iGCellClickEventArgs e);
    public delegate void iGCellDoubleClickEventHandler(object sender, iGCellDoubleClickEventArgs e);
    public delegate void iGCellMouseUpEventHandler(object sender, iGCellMouseUpEventArgs e);
    public delegate void iGCustomDrawControlEventHandler(object sender, iGCustomDrawControlEventArgs e);
    public enum iGRowType { Normal }
    public enum iGCellFitContentsInViewport { Always }
    public enum iGControlPaintAppearance { Flat }

    public class iGrid : UserControl, ISupportInitialize
    {
        internal readonly DataGridView G = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, MultiSelect = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AllowUserToResizeRows = false, RowHeadersVisible = false, BackgroundColor = SystemColors.Window, SelectionMode = DataGridViewSelectionMode.CellSelect, ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing };
        internal readonly HashSet<int> Merged = new HashSet<int>();
        public event iGCellClickEventHandler CellClick;
        public event iGCellDoubleClickEventHandler CellDoubleClick;
        public event iGCellMouseUpEventHandler CellMouseUp;
        public event iGCustomDrawControlEventHandler PostPaint;

        public iGrid()
        {
            Rows = new iGRowCollection(this);
            Cols = new iGColCollection(this);
            Cells = new iGCellCollection(this);
            Header = new iGHeader(this);
            DefaultRow = new iGRowPattern(G);
            G.CellClick += (s, e) => { if (e.RowIndex >= 0 && e.ColumnIndex >= 0) CellClick?.Invoke(this, new iGCellClickEventArgs(e.RowIndex, e.ColumnIndex)); };
            G.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0 && e.ColumnIndex >= 0) CellDoubleClick?.Invoke(this, new iGCellDoubleClickEventArgs(e.RowIndex, e.ColumnIndex)); };
            G.CellMouseUp += (s, e) => { if (e.RowIndex >= 0 && e.ColumnIndex >= 0) CellMouseUp?.Invoke(this, new iGCellMouseUpEventArgs(e.RowIndex, e.ColumnIndex, e.Button)); };
            G.Paint += (s, e) => PostPaint?.Invoke(this, new iGCustomDrawControlEventArgs(e.Graphics));
            G.CellFormatting += Format;
            G.RowPostPaint += PaintRowText;
            Controls.Add(G);
        }

        public iGRowCollection Rows { get; }
        public iGColCollection Cols { get; }
        public iGCellCollection Cells { get; }
        public iGHeader Header { get; }
        public iGRowPattern DefaultRow { get; }
        public iGColPattern DefaultCol { get; } = new iGColPattern();
        public bool RowMode { get => G.SelectionMode == DataGridViewSelectionMode.FullRowSelect; set => G.SelectionMode = value ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect; }
        public bool RowTextVisible { get; set; }
        public Color SelRowsBackColor { get => G.DefaultCellStyle.SelectionBackColor; set => G.DefaultCellStyle.SelectionBackColor = value; }
        public Rectangle CellsAreaBounds => Rectangle.FromLTRB(G.RowHeadersVisible ? G.RowHeadersWidth : 0, G.ColumnHeadersVisible ? G.ColumnHeadersHeight : 0, G.DisplayRectangle.Right, G.DisplayRectangle.Bottom);
        public List<iGRow> SelectedRows => G.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex).Distinct().OrderBy(i => i).Select(i => Rows[i]).ToList();
        public List<iGCell> SelectedCells => G.SelectedCells.Cast<DataGridViewCell>().Select(iGCell.Of).ToList();
        /// <summary>
        /// Only layout is suspended here, so the grid still repaints during the update, unlike
        /// iGrid, whose BeginUpdate holds back redrawing until EndUpdate.
        /// </summary>
        public void BeginUpdate() => G.SuspendLayout();
        public void EndUpdate() { G.ResumeLayout(); G.Invalidate(); }
        // Equal neighbouring cells of the column show as one: each row of a run shows the next line of its first cell's text.
        public void MergeCellsInCols(int col) { Merged.Add(col); G.Invalidate(); }
        /// <summary>
        /// BeginInit and EndInit do nothing in this stub.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
        protected override void OnContextMenuStripChanged(EventArgs e) { G.ContextMenuStrip = ContextMenuStrip; base.OnContextMenuStripChanged(e); }
        internal int TextLeft => Merged.Contains(0) && G.Columns.Count > 0 && G.Columns[0].Visible ? G.Columns[0].Width : 0;
        internal int RowTextWidth => G.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Sum(c => c.Width) - TextLeft - 2;

        void Format(object s, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            int c = e.ColumnIndex, h = e.RowIndex;
            object v = G[c, h].Value;
            if (Merged.Contains(c) && v != null)
            {
                while (h > 0 && Equals(G[c, h - 1].Value, v)) h--;
                string[] l = v.ToString().Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
                e.Value = e.RowIndex - h < l.Length ? l[e.RowIndex - h] : "";
                e.FormattingApplied = true;
                if (!G[c, h].Style.BackColor.IsEmpty) e.CellStyle.BackColor = G[c, h].Style.BackColor;
            }
            else if (Rows[e.RowIndex].Expanded) e.CellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            if (!Cols[c].IncludeInSelect) { e.CellStyle.SelectionBackColor = e.CellStyle.BackColor; e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor; }
        }

        // The row text is drawn across the row under its cells, when the row is taller than its cells.
        void PaintRowText(object s, DataGridViewRowPostPaintEventArgs e)
        {
            iGRow r = Rows[e.RowIndex];
            if (!r.Expanded) return;
            Rectangle b = e.RowBounds;
            TextRenderer.DrawText(e.Graphics, Convert.ToString(r.RowTextCell.Value), Font, new Rectangle(b.Left + TextLeft + 2, b.Top + r.NormalCellHeight, RowTextWidth, b.Height - r.NormalCellHeight), ForeColor, TextFormatFlags.WordBreak);
        }
    }

    public class iGRowPattern
    {
        readonly DataGridView g;
        internal iGRowPattern(DataGridView g) { this.g = g; NormalCellHeight = g.RowTemplate.Height; }
        public int Height { get => g.RowTemplate.Height; set => g.RowTemplate.Height = value; }
        public int NormalCellHeight { get; set; }
    }

    public class iGColPattern
    {
        public int Width { get; set; } = 100;
    }

    public class iGRowCollection : IEnumerable<iGRow>
    {
        readonly iGrid g;
        internal iGRowCollection(iGrid g) { this.g = g; }
        public iGRow this[int i] => iGRow.Of(g, g.G.Rows[i]);
        public int Count => g.G.Rows.Count;
        public iGRow Add() => this[g.G.Rows.Add()];
        public void Clear() { g.G.Rows.Clear(); g.Merged.Clear(); }
        public IEnumerator<iGRow> GetEnumerator() { for (int i = 0; i < Count; i++) yield return this[i]; }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class iGRow
    {
        readonly iGrid g;
        readonly DataGridViewRow r;
        iGRow(iGrid g, DataGridViewRow r) { this.g = g; this.r = r; NormalCellHeight = g.DefaultRow.NormalCellHeight; CellStyle = new iGCellStyle(r.DefaultCellStyle = new DataGridViewCellStyle(r.DefaultCellStyle)); Cells = new iGRowCellCollection(r); }
        internal static iGRow Of(iGrid g, DataGridViewRow r) => (iGRow)(r.Tag ?? (r.Tag = new iGRow(g, r)));
        public int Index => r.Index;
        /// <summary>
        /// Every row answers Normal here, whereas iGrid also has group rows.
        /// </summary>
        public iGRowType Type => iGRowType.Normal;
        public int Height { get => r.Height; set { r.MinimumHeight = Math.Max(2, Math.Min(value, r.MinimumHeight)); r.Height = value; } }
        public int NormalCellHeight { get; set; }
        public iGCellStyle CellStyle { get; }
        public iGRowCellCollection Cells { get; }
        public iGRowTextCell RowTextCell { get; } = new iGRowTextCell();
        public bool Selected { get => r.Selected; set { if (value) g.G.ClearSelection(); foreach (DataGridViewCell c in r.Cells) c.Selected = value; } }
        internal bool Expanded => g.RowTextVisible && Convert.ToString(RowTextCell.Value) != "" && r.Height > NormalCellHeight + 1;
        // Cells height plus the row text wrapped in the width of the visible columns.
        public void AutoHeight()
        {
            string t = Convert.ToString(RowTextCell.Value);
            int w = Math.Max(1, g.RowTextWidth);
            r.Height = NormalCellHeight + (g.RowTextVisible && t != "" ? TextRenderer.MeasureText(t, g.Font, new Size(w, 0), TextFormatFlags.WordBreak).Height + 4 : 0);
        }
    }

    public class iGRowTextCell
    {
        public object Value { get; set; }
    }

    public class iGRowCellCollection
    {
        readonly DataGridViewRow r;
        internal iGRowCellCollection(DataGridViewRow r) { this.r = r; }
        public iGCell this[string colKey] => iGCell.Of(r.Cells[colKey]);
        public iGCell this[int col] => iGCell.Of(r.Cells[col]);
    }

    public class iGCellCollection
    {
        readonly iGrid g;
        internal iGCellCollection(iGrid g) { this.g = g; }
        public iGCell this[int row, string colKey] => g.Rows[row].Cells[colKey];
        public iGCell this[int row, int col] => g.Rows[row].Cells[col];
    }

    public class iGCell
    {
        readonly DataGridViewCell c;
        iGCell(DataGridViewCell c) { this.c = c; }
        internal static iGCell Of(DataGridViewCell c) => (iGCell)(c.Tag ?? (c.Tag = new iGCell(c)));
        public object Value { get => c.Value; set => c.Value = value; }
        public object AuxValue { get; set; }
        /// <summary>
        /// ImageIndex is only stored in this stub, and no image is drawn in the cell.
        /// </summary>
        public int ImageIndex { get; set; } = -1;
        /// <summary>
        /// SpanCols is only stored in this stub: the cell stays in its own column, whereas in iGrid
        /// a cell with SpanCols above 1 covers the columns to its right.
        /// </summary>
        public int SpanCols { get; set; } = 1;
        public Color BackColor { get => c.Style.BackColor; set => c.Style.BackColor = value; }
        public Color ForeColor { get => c.Style.ForeColor; set => c.Style.ForeColor = value; }
        public Font Font { get => c.Style.Font; set => c.Style.Font = value; }
        public bool Selected { get => c.Selected; set { if (value) c.DataGridView.ClearSelection(); c.Selected = value; } }
        public Rectangle GetBounds(bool visibleOnly) => c.DataGridView.GetCellDisplayRectangle(c.ColumnIndex, c.RowIndex, visibleOnly);
    }

    public class iGColCollection
    {
        readonly iGrid g;
        internal iGColCollection(iGrid g) { this.g = g; }
        public iGCol this[string key] => iGCol.Of(g.G.Columns[key]);
        public iGCol this[int i] => iGCol.Of(g.G.Columns[i]);
        public int Count => g.G.Columns.Count;
        public iGCol Add(string key, string text, int width = -1)
        {
            var c = new DataGridViewTextBoxColumn { Name = key, Width = width < 0 ? g.DefaultCol.Width : width, SortMode = DataGridViewColumnSortMode.NotSortable };
            g.G.Columns.Add(c);
            g.Header.Cells[0, c.Index].Value = text;
            return iGCol.Of(c);
        }
    }

    public class iGCol
    {
        readonly DataGridViewColumn c;
        iGCol(DataGridViewColumn c) { this.c = c; CellStyle = new iGCellStyle(c.DefaultCellStyle); }
        internal static iGCol Of(DataGridViewColumn c) => (iGCol)(c.Tag ?? (c.Tag = new iGCol(c)));
        public bool Visible { get => c.Visible; set => c.Visible = value; }
        public bool IncludeInSelect { get; set; } = true;
        public iGCellStyle CellStyle { get; }
    }

    public class iGCellStyle
    {
        readonly DataGridViewCellStyle s;
        public iGCellStyle() : this(new DataGridViewCellStyle()) { }
        internal iGCellStyle(DataGridViewCellStyle s) { this.s = s; }
        public Color BackColor { get => s.BackColor; set => s.BackColor = value; }
        /// <summary>
        /// FitContentsInViewport is only stored and changes nothing drawn.
        /// </summary>
        public iGCellFitContentsInViewport FitContentsInViewport { get; set; }
    }

    public class iGCellStyleDesign : iGCellStyle { }
    public class iGColHdrStyle { }
    public class iGColHdrStyleDesign : iGColHdrStyle { }

    // The header rows show together as the lines of each column's header, the last row on top.
    public class iGHeader
    {
        readonly iGrid g;
        internal readonly List<Dictionary<int, iGColHdr>> R = new List<Dictionary<int, iGColHdr>> { new Dictionary<int, iGColHdr>() };
        internal iGHeader(iGrid g) { this.g = g; Rows = new iGHdrRowCollection(this); Cells = new iGColHdrCollection(this); }
        public iGHdrRowCollection Rows { get; }
        public iGColHdrCollection Cells { get; }
        public bool UseXPStyles { get => g.G.EnableHeadersVisualStyles; set => g.G.EnableHeadersVisualStyles = value; }
        /// <summary>
        /// Appearance and AllowPress are only stored in this stub and change neither the drawing
        /// nor the behaviour of the header.
        /// </summary>
        public iGControlPaintAppearance Appearance { get; set; }
        public Color BackColor { get => g.G.ColumnHeadersDefaultCellStyle.BackColor; set => g.G.ColumnHeadersDefaultCellStyle.BackColor = value; }
        public Color ForeColor { get => g.G.ColumnHeadersDefaultCellStyle.ForeColor; set => g.G.ColumnHeadersDefaultCellStyle.ForeColor = value; }
        public bool AllowPress { get; set; }
        internal void Refresh()
        {
            g.G.ColumnHeadersHeight = Math.Max(1, R.Count) * g.G.Font.Height + 6;
            foreach (DataGridViewColumn c in g.G.Columns)
            {
                c.HeaderText = string.Join("\n", R.Select(d => d.TryGetValue(c.Index, out var h) ? Convert.ToString(h.Value) : "").Reverse()).Trim('\n');
                c.HeaderCell.Style.BackColor = R.Count > 0 && R[0].TryGetValue(c.Index, out var b) ? b.BackColor : Color.Empty;
            }
        }
    }

    public class iGHdrRowCollection
    {
        readonly iGHeader h;
        internal iGHdrRowCollection(iGHeader h) { this.h = h; }
        public int Count
        {
            get => h.R.Count;
            set { while (h.R.Count < value) h.R.Add(new Dictionary<int, iGColHdr>()); if (h.R.Count > value) h.R.RemoveRange(value, h.R.Count - value); h.Refresh(); }
        }
        public void Add() => Count++;
        public void RemoveAt(int i) { h.R.RemoveAt(i); h.Refresh(); }
    }

    public class iGColHdrCollection
    {
        readonly iGHeader h;
        internal iGColHdrCollection(iGHeader h) { this.h = h; }
        public iGColHdr this[int row, int col] => h.R[row].TryGetValue(col, out var c) ? c : h.R[row][col] = new iGColHdr(h);
    }

    public class iGColHdr
    {
        readonly iGHeader h;
        object v;
        Color b;
        internal iGColHdr(iGHeader h) { this.h = h; }
        public object Value { get => v; set { v = value; h.Refresh(); } }
        public Color BackColor { get => b; set { b = value; h.Refresh(); } }
        /// <summary>
        /// SpanRows and SpanCols are only stored in this stub. The header shows each column's
        /// header rows joined as lines of one header cell, through Refresh, and no header cell
        /// spans other rows or columns.
        /// </summary>
        public int SpanRows { get; set; } = 1;
        public int SpanCols { get; set; } = 1;
    }

    public class iGCellClickEventArgs : EventArgs
    {
        public iGCellClickEventArgs(int rowIndex, int colIndex) { RowIndex = rowIndex; ColIndex = colIndex; }
        public int RowIndex { get; }
        public int ColIndex { get; }
    }

    public class iGCellDoubleClickEventArgs : iGCellClickEventArgs
    {
        public iGCellDoubleClickEventArgs(int rowIndex, int colIndex) : base(rowIndex, colIndex) { }
    }

    public class iGCellMouseUpEventArgs : iGCellClickEventArgs
    {
        public iGCellMouseUpEventArgs(int rowIndex, int colIndex, MouseButtons button) : base(rowIndex, colIndex) { Button = button; }
        public MouseButtons Button { get; }
    }

    public class iGCustomDrawControlEventArgs : EventArgs
    {
        public iGCustomDrawControlEventArgs(Graphics graphics) { Graphics = graphics; }
        public Graphics Graphics { get; }
    }
}
