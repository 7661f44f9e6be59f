// One lesson cell of the weekly grid (subject, lesson content, pages), written from 032's calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace weektable_com
{
    public class weektable_com : UserControl
    {
        Label label_1 = new Label(), label_2 = new Label(), label_3 = new Label();
        Color set1, set2;

        public weektable_com()
        {
            // Docking is laid out in the order of the Controls collection. The order in which
            // these three labels are added therefore decides how the top, fill and bottom labels
            // share the space, so keep it when adding or moving labels.
            foreach (Label l in new[] { label_3, label_2, label_1 })
            {
                // label_1 docks to the top and label_3 to the bottom, each 18 pixels high. label_2
                // fills what is left, about 70 pixels of the 108-pixel height.
                l.Dock = l == label_2 ? DockStyle.Fill : l == label_1 ? DockStyle.Top : DockStyle.Bottom;
                l.Height = 18;
                l.TextAlign = l == label_2 ? ContentAlignment.TopLeft : ContentAlignment.MiddleCenter;
                // Both Left and Top are added because the labels are stacked. A click at Y=5 in
                // the bottom label reaches the cell's MouseDown as 5 plus that label's Top.
                l.MouseDown += (s, e) => OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, e.X + ((Label)s).Left, e.Y + ((Label)s).Top, e.Delta));
                Controls.Add(l);
            }
            // Only the content label gets the smaller 8-point size, and it keeps the control's
            // font family.
            label_2.Font = new Font(Font.FontFamily, 8f);
            BorderStyle = BorderStyle.FixedSingle;
            Size = new Size(105, 108);
        }
        /// <summary>Inner width; the docked labels follow the cell's Size, so nothing more is needed.</summary>
        public int Con_size { set { } }
        public string Label_1_text { set { label_1.Text = value; } }
        public Color Label_1_backcolor { set { label_1.BackColor = value; } }
        /// <summary>The colour the header returns to.</summary>
        public Color Label_1_setcolor { set { set1 = value; } }
        public Color Label_1_ForeColor { set { label_1.ForeColor = value; } }
        public string Label_2_Text { get { return label_2.Text; } set { label_2.Text = value; } }
        public Color Label_2_BackColor { set { label_2.BackColor = value; } }
        public Color Label_2_ForeColor { set { label_2.ForeColor = value; } }
        public Color Label_2_setcolor { set { set2 = value; } }
        public string Label_3_text { set { label_3.Text = value; } }
        public Color Label_3_backColor { set { label_3.BackColor = value; } }
        public Color Label_3_ForeColor { set { label_3.ForeColor = value; } }
    }
}
