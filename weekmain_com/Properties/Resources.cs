// Placeholders for the arrow images of the week and undo buttons: an arrow on a plain square.
using System.Drawing;

namespace weekmain_com.Properties
{
    internal static class Resources
    {
        /// <summary>
        /// Draws a filled triangle on a new 24×24 bitmap whose untouched pixels stay transparent.
        /// The next arrow points right with its tip at (19,12), and the back arrow is its mirror
        /// with its tip at (5,12).
        /// </summary>
        static Bitmap arrow(bool next, Color c)
        {
            Bitmap b = new Bitmap(24, 24);
            using (Graphics g = Graphics.FromImage(b))
            using (Brush br = new SolidBrush(c))
                g.FillPolygon(br, next ? new[] { new Point(7, 4), new Point(19, 12), new Point(7, 20) } : new[] { new Point(17, 4), new Point(5, 12), new Point(17, 20) });
            return b;
        }
        /// <summary>
        /// Each getter draws a new bitmap on every access, so repeated reads return separate
        /// objects. The variants differ only in direction and colour.
        /// </summary>
        internal static Bitmap blue02_back { get { return arrow(false, Color.RoyalBlue); } }
        internal static Bitmap blue02_back_c { get { return arrow(false, Color.Navy); } }
        internal static Bitmap blue02_back_g { get { return arrow(false, Color.LightGray); } }
        internal static Bitmap blue02_next { get { return arrow(true, Color.RoyalBlue); } }
        internal static Bitmap blue02_next_c { get { return arrow(true, Color.Navy); } }
        internal static Bitmap blue02_next_g { get { return arrow(true, Color.LightGray); } }
        internal static Bitmap blue17_back { get { return arrow(false, Color.SteelBlue); } }
        internal static Bitmap blue17_back_b7 { get { return arrow(false, Color.Gainsboro); } }
        internal static Bitmap blue17_back_c { get { return arrow(false, Color.Navy); } }
        internal static Bitmap blue17_back_m { get { return arrow(false, Color.DodgerBlue); } }
        internal static Bitmap blue17_next { get { return arrow(true, Color.SteelBlue); } }
        internal static Bitmap blue17_next_b7 { get { return arrow(true, Color.Gainsboro); } }
        internal static Bitmap blue17_next_c { get { return arrow(true, Color.Navy); } }
        internal static Bitmap blue17_next_m { get { return arrow(true, Color.DodgerBlue); } }
    }
}
