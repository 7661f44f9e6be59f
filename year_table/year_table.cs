// One day-period cell of the annual timetable (035): the slot's subject on the colour of its kind; a subject is set by dragging one cell onto another or from the right-click list.
using System;
using System.Drawing;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace year_table
{
    public class year_table : UserControl
    {
        /// <summary>Raised when the user gives the cell another subject ("" empties it).</summary>
        public delegate void changesub_eventhandler(object sender, string subj);
        public event changesub_eventhandler changesub;

        static readonly ToolTip tip = new ToolTip();
        string text = "", con = "";
        int kind = 1;
        bool selected;
        Point down;

        public year_table()
        {
            DoubleBuffered = true;
            Font = new Font("굴림", 8f);
        }

        /// <summary>Grade whose subjects (orid.ini [subj]) the list offers.</summary>
        public string Ayear { get; set; } = "1";
        /// <summary>Period, 0 to 9.</summary>
        public int Chasi { get; set; }
        /// <summary>Slot number (year_table.ano); 0 = no slot.</summary>
        public int Ano { get; set; }
        /// <summary>Date of the slot, "m.d".</summary>
        public string Month_date { get; set; }
        /// <summary>Note shown when the pointer rests on the cell.</summary>
        public string Con_cha { get { return con; } set { con = value ?? ""; tip.SetToolTip(this, con); } }
        public string Label_text { get { return text; } set { text = value ?? ""; Invalidate(); } }
        /// <summary>Slot kind, one of the legend's: 1 class, 5 class unlike the base timetable, 9 theme-integrated, 4 event class, 2 whole-day event, 3 closure, 6 holiday, 8 vacation/outside the term, 7 no class (shortened).</summary>
        public int Pre_schedule { get { return kind; } set { kind = value; Invalidate(); } }
        public bool Selected { get { return selected; } set { selected = value; Invalidate(); } }
        /// <summary>Lesson slots take subjects; the others do not.</summary>
        public bool Editable { get { return Ano > 0 && (kind == 1 || kind == 5 || kind == 9 || kind == 4); } }

        public static Color kind_color(int k)
        {
            switch (k)
            {
                case 1: return Color.White;
                case 5: return Color.LightPink;
                case 9: return Color.Plum;
                case 4: return Color.PaleGreen;
                case 2: return Color.Khaki;
                case 3: return Color.LightSkyBlue;
                case 6: return Color.Salmon;
                case 8: return Color.DimGray;
                default: return Color.Silver;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Ano > 0 ? kind_color(kind) : Color.Gainsboro);
            TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, kind == 8 ? Color.White : Color.Black, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
            e.Graphics.DrawRectangle(selected ? Pens.Red : Pens.DarkGray, 0, 0, Width - 1, Height - 1);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            down = e.Location;
            if (e.Button != MouseButtons.Right || !Editable) return;
            var menu = new ContextMenuStrip();
            string subj = IniControl.getIni(@".\orid.ini", "subj", Ayear);
            foreach (string s in ((subj == "error" ? "" : subj) + ",A,B").Split(','))
                if (s != "") menu.Items.Add(s, null, (o, a) => set_subj(((ToolStripItem)o).Text));
            menu.Items.Add("(비움)", null, (o, a) => set_subj(""));
            menu.Show(this, e.Location);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left && Editable && text != "" && Math.Abs(e.X - down.X) + Math.Abs(e.Y - down.Y) > 3)
                DoDragDrop(text, DragDropEffects.Copy);
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
            e.Effect = Editable && e.Data.GetDataPresent(typeof(string)) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            set_subj((string)e.Data.GetData(typeof(string)));
        }

        void set_subj(string s)
        {
            if (s != text && changesub != null) changesub(this, s);
        }
    }
}
