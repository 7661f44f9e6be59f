// The missing resources class of 019: the arrow images as blank placeholders.
using System.Drawing;

namespace dravalio.schoolmaster.school_schedule.Properties
{
    internal static class Resources
    {
        /// <summary>
        /// Each call makes a new 17×17 bitmap whose pixels are all transparent, so every property
        /// read returns a separate Image that its caller owns.
        /// </summary>
        static Image blank() { return new Bitmap(17, 17); }
        internal static Image blue17_back { get { return blank(); } }
        internal static Image blue17_back_m { get { return blank(); } }
        internal static Image blue17_back_c { get { return blank(); } }
        internal static Image blue17_next { get { return blank(); } }
        internal static Image blue17_next_m { get { return blank(); } }
        internal static Image blue17_next_c { get { return blank(); } }
    }
}
