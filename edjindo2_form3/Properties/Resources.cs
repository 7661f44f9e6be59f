// Placeholders for the undo/redo arrow images: 004's drawn arrows.
using System.Drawing;
using R = dravalio.schoolmaster.edjindo2_form.Properties.Resources;

namespace dravalio.schoolmaster.edjindo2_form3.Properties
{
    internal static class Resources
    {
        internal static Bitmap blue17_back { get { return R.blue17_back; } }
        internal static Bitmap blue17_back_b7 { get { return R.blue17_back_b7; } }
        internal static Bitmap blue17_back_m { get { return R.blue17_back_m; } }
        internal static Bitmap blue17_back_c { get { return R.blue17_back_c; } }
        internal static Bitmap blue17_next { get { return R.blue17_next; } }
        internal static Bitmap blue17_next_b7 { get { return R.blue17_next_b7; } }
        internal static Bitmap blue17_next_m { get { return R.blue17_next_m; } }
        internal static Bitmap blue17_next_c { get { return R.blue17_next_c; } }
    }
}
