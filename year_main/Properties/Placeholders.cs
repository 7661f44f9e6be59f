// Placeholders for the images: the legend swatches in the colours of the year_table cells, and the undo/redo arrows.
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace year_main.Properties
{
    /// <summary>
    /// Serves generated bitmaps instead of stored image resources: each call draws a fresh image
    /// from the requested name alone.
    /// </summary>
    internal class Placeholders : ResourceManager
    {
        /// <summary>
        /// Paired by index with kinds, so legend[i] is drawn in the colour of slot kind kinds[i];
        /// for example "jujae" at index 2 gets kind 9.
        /// </summary>
        static readonly string[] legend = { "whitee", "sujungil2", "jujae", "sisuhangsa", "sunhangsa", "huupil", "gohuil", "blackk", "grayy" };
        static readonly int[] kinds = { 1, 5, 9, 4, 2, 3, 6, 8, 7 };

        public override object GetObject(string name) { return GetObject(name, null); }

        public override object GetObject(string name, CultureInfo culture)
        {
            int i = System.Array.IndexOf(legend, name);
            // Legend names get a 12×12 swatch, and every other name gets an 18×18 arrow.
            Bitmap b = new Bitmap(i >= 0 ? 12 : 18, i >= 0 ? 12 : 18);
            using (Graphics g = Graphics.FromImage(b))
            {
                if (i >= 0)
                {
                    g.Clear(global::year_table.year_table.kind_color(kinds[i]));
                    // Ending the frame at 11 keeps the grey border inside the 12-pixel image.
                    g.DrawRectangle(Pens.Gray, 0, 0, 11, 11);
                }
                else
                {
                    Color c = name.EndsWith("_g") ? Color.LightGray : name.EndsWith("_c") ? Color.Navy : name.EndsWith("_m") ? Color.DodgerBlue : Color.SteelBlue;
                    // A name containing "next" points the triangle right, and any other name
                    // points it left.
                    using (Brush br = new SolidBrush(c))
                        g.FillPolygon(br, name.Contains("next") ? new[] { new Point(5, 3), new Point(15, 9), new Point(5, 15) } : new[] { new Point(13, 3), new Point(3, 9), new Point(13, 15) });
                }
            }
            return b;
        }
    }
}
