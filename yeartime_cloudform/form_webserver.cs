// The cloud upload of progress tables (yeartime_cloudform): puts the semester database into webup\ under the share's file name.
using System.Collections.Generic;
using System.IO;

namespace dravalio.schoolmaster.yeartime_cloudform
{
    public class form_webserver : System.ComponentModel.Component
    {
        /// <summary>The specialist's class, for the specialist's share.</summary>
        public string Ee_jban { get; set; }

        /// <summary>Each name "H학기-…" gets a copy of sj«H».mdb in webup\, for up_file_zip_from_webdup.</summary>
        public void set_upload_jindofile(List<string> files)
        {
            Directory.CreateDirectory("webup");
            foreach (string f in files)
                File.Copy("sj" + f.Substring(0, 1) + ".mdb", "webup\\" + f, true);
        }

        /// <summary>The textbook publishers travel inside the uploaded database; nothing else is recorded.</summary>
        public void update_gumjung_info(dravalio.web_hamsu.Form1 web, List<string> files) { }
    }
}
