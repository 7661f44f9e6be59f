// Placeholders for the window's button images: blank squares.
using System.Drawing;

namespace dravalio.schoolmaster.print_goyukgajung_adm.Properties
{
    internal static class Resources
    {
        internal static Bitmap hwp00 { get { return new Bitmap(16, 16); } }
        internal static Bitmap HighlightHS { get { return new Bitmap(16, 16); } }
    }
}
