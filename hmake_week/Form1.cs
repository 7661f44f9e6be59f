// The weekly plan as a document (hmake_week.Form1): hands on to 022's builder of the same documents.
using System;
using System.Windows.Forms;

namespace dravalio.schoolmaster.hmake_week
{
    public class Form1 : Form
    {
        public string Week_hakgi { get; set; }
        public string Week_weekt { get; set; }
        public bool Week_autodownga { get; set; }
        public bool Week_button_visual { get; set; }
        public string Week_syear { get; set; }
        public string Week_aban { get; set; }
        public string Week_gigan { get; set; }
        public bool Week_adjust_height { get; set; }
        public string Week_dbpath { get; set; }
        public string Week_savefilename { get; set; }
        public bool Week_yangsicmy { get; set; }
        public bool Week_copy_clipboard_gajungtong { get; set; }
        public bool Week_mainform { get; set; }
        /// <summary>0 grid, 1 list, 2 by subject, 3 by subject with times, 4 by subject for the whole grade.</summary>
        public int Week_jj { get; set; }
        /// <summary>The home letter is not edited here.</summary>
        public bool Week_gat_changed { get { return false; } }

        public Form1()
        {
            ShowInTaskbar = false;
            Opacity = 0;
        }

        /// <summary>Makes the document of the week, the way the weekly screen's HML path makes it.</summary>
        public string make()
        {
            sm_hml_maker.Form1 s = new sm_hml_maker.Form1(1);
            string a = Week_syear, b = Week_aban, h = Week_hakgi, w = Week_weekt, g = Week_gigan, d = Week_dbpath ?? "";
            switch (Week_jj)
            {
                case 1: return s.h_weektable2n(a, b, h, w, g, Week_adjust_height, d, Week_yangsicmy);
                case 2: return s.h_weektable3(a, b, h, w, g, Week_adjust_height, d, Week_yangsicmy);
                case 3: return s.h_weektable3t(a, b, h, w, g, Week_adjust_height, d, Week_yangsicmy);
                case 4: return s.h_weektable3d(a, b, h, w, g, Week_adjust_height, d, Week_yangsicmy);
                default: return s.h_weektable1(a, b, h, w, g, Week_adjust_height, d, Week_yangsicmy);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Cursor.Current = Cursors.WaitCursor;
            make();
            Close();
        }
    }
}
