// Blank placeholders for the images of 026 (drag cursor, undo/redo buttons).
using System.Drawing;

namespace dravalio.schoolmaster.subj_tong.Properties
{
    /// <summary>
    /// Each getter builds a new empty Bitmap on every access, so two reads never share an object,
    /// and each caller owns and may dispose what it gets.
    /// </summary>
    internal static class Resources
    {
        static Bitmap blank(int w, int h) { return new Bitmap(w, h); }
        /// <summary>
        /// ggg is 95 by 20 pixels, and every blue17 image below is 17 by 17.
        /// </summary>
        internal static Bitmap ggg { get { return blank(95, 20); } }
        internal static Bitmap blue17_back { get { return blank(17, 17); } }
        internal static Bitmap blue17_back_b7 { get { return blank(17, 17); } }
        internal static Bitmap blue17_back_c { get { return blank(17, 17); } }
        internal static Bitmap blue17_back_m { get { return blank(17, 17); } }
        internal static Bitmap blue17_next { get { return blank(17, 17); } }
        internal static Bitmap blue17_next_b7 { get { return blank(17, 17); } }
        internal static Bitmap blue17_next_c { get { return blank(17, 17); } }
        internal static Bitmap blue17_next_m { get { return blank(17, 17); } }
    }
}
