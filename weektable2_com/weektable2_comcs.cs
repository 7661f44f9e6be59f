// One lesson row of the weekly list (subject, lesson content, pages, period), written from 032's calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace weektable2_com
{
    public class weektable2_comcs : UserControl
    {
        Label label1 = new Label(), label2 = new Label(), label3 = new Label();
        /// <summary>
        /// Read-only and borderless, so the content can be selected but not edited and sits flush
        /// with the labels beside it.
        /// </summary>
        TextBox textBox1 = new TextBox { ReadOnly = true, BorderStyle = BorderStyle.None };
        Color set1, set2;

        public weektable2_comcs()
        {
            // The four parts sit side by side with 2-pixel gaps at 0–50, 52–422, 424–494 and
            // 496–556, inside the 558-pixel width set below, and the gaps show the control's own
            // background.
            label1.SetBounds(0, 0, 50, 21);
            textBox1.SetBounds(52, 3, 370, 18);
            label2.SetBounds(424, 0, 70, 21);
            label3.SetBounds(496, 0, 60, 21);
            foreach (Control c in new Control[] { label1, textBox1, label2, label3 })
            {
                if (c is Label) ((Label)c).TextAlign = ContentAlignment.MiddleCenter;
                // A child reports mouse positions relative to itself, so X is shifted by the
                // child's Left before the row raises its own MouseDown. A click at X=10 in label2
                // arrives as 434, and Y is passed on unchanged.
                c.MouseDown += (s, e) => OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, e.X + ((Control)s).Left, e.Y, e.Delta));
                Controls.Add(c);
            }
            Size = new Size(558, 22);
        }
        public string Label1_text { get { return label1.Text; } set { label1.Text = value; } }
        public Color Label1_Backcolor { set { label1.BackColor = value; } }
        /// <summary>The colour the subject returns to.</summary>
        public Color Label1_setcolor { set { set1 = value; } }
        public Color Label1_Forecolor { set { label1.ForeColor = value; } }
        public string Textbox1_text { get { return textBox1.Text; } set { textBox1.Text = value; } }
        /// <summary>
        /// The control's own BackColor is set as well, so the 2-pixel gaps and the strips above and
        /// below the 18-pixel text box take the box's colour.
        /// </summary>
        public Color Textbox1_Backcolor { get { return textBox1.BackColor; } set { textBox1.BackColor = BackColor = value; } }
        public Color Textbox1_Forecolor { set { textBox1.ForeColor = value; } }
        public Color Text2_setcolor { set { set2 = value; } }
        public string Label2_text { get { return label2.Text; } set { label2.Text = value; } }
        public Color Label2_Backcolor { set { label2.BackColor = value; } }
        public Color Label2_Forecolor { set { label2.ForeColor = value; } }
        public string Label3_text { get { return label3.Text; } set { label3.Text = value; } }
        public Color Label3_Backcolor { set { label3.BackColor = value; } }
        public Color Label3_Forecolor { set { label3.ForeColor = value; } }
    }
}
