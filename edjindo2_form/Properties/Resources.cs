// Placeholders for the undo/redo arrow images (_b7 disabled, _m hovered, _c pressed).
using System.Drawing;

namespace dravalio.schoolmaster.edjindo2_form.Properties
{
    internal static class Resources
    {
        /// <summary>
        /// Draws an 18 by 18 bitmap holding one filled triangle in colour c. With next true it
        /// points right, with its tip at (15, 9); otherwise it points left, with its tip at (3, 9).
        /// </summary>
        static Bitmap arrow(bool next, Color c)
        {
            Bitmap b = new Bitmap(18, 18);
            using (Graphics g = Graphics.FromImage(b))
            using (Brush br = new SolidBrush(c))
                g.FillPolygon(br, next ? new[] { new Point(5, 3), new Point(15, 9), new Point(5, 15) } : new[] { new Point(13, 3), new Point(3, 9), new Point(13, 15) });
            return b;
        }
        /// <summary>
        /// Each getter draws a new bitmap every time it is read, so two reads never share an
        /// object. Only the colour tells the four states of an arrow apart: SteelBlue normal,
        /// LightGray _b7, DodgerBlue _m, Navy _c.
        /// </summary>
        internal static Bitmap blue17_back { get { return arrow(false, Color.SteelBlue); } }
        internal static Bitmap blue17_back_b7 { get { return arrow(false, Color.LightGray); } }
        internal static Bitmap blue17_back_m { get { return arrow(false, Color.DodgerBlue); } }
        internal static Bitmap blue17_back_c { get { return arrow(false, Color.Navy); } }
        internal static Bitmap blue17_next { get { return arrow(true, Color.SteelBlue); } }
        internal static Bitmap blue17_next_b7 { get { return arrow(true, Color.LightGray); } }
        internal static Bitmap blue17_next_m { get { return arrow(true, Color.DodgerBlue); } }
        internal static Bitmap blue17_next_c { get { return arrow(true, Color.Navy); } }
    }
}
