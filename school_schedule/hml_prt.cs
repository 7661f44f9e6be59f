/*
 * Builds word-processor documents in a markup format by filling template files with table data.
 * Each result is written under hwp and opened through the shell. The central hml_maker reads page
 * head a, then for each table a head t0, data rows from t1, t2 or per-cell fragments, and a tail
 * t3, and ends with file b. Along the way it rewrites row counts, row addresses, spans, heights,
 * border and char-shape ids and marker characters with StringBuilder.Replace. Smaller overloads
 * wrap single lists or supply defaults, and the day-plan, week-plan and weekly-calendar entry
 * points shape their entries into 'も'-separated rows before calling private copies of the same
 * builder that differ in line-break markup and an optional header fragment. Helpers around them
 * count wrapped lines with GDI+ measurement, escape markup, format dates and pad numbers, and
 * every builder relies on marker text and literal attribute values saved in the templates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.school_schedule
{
    public partial class hml_prt : Form
    {
        /// <summary>
        /// Template root, relative to the working directory. Each layout has a subfolder holding
        /// files a, t0, t1, t2, t3 and b.
        /// </summary>
        string dbpath = "prt_db2\\";
        /// <summary>
        /// True only after the size-and-location constructor; show_popup_message then places its
        /// popup with ppsize and pplocation instead of with this form's top-level control.
        /// </summary>
        bool parentsize = false;
        /// <summary>
        /// Parent size handed to the popup; it stays 0 by 0 unless that constructor set it, and it
        /// is read only when parentsize is true.
        /// </summary>
        Size ppsize = new Size(0, 0);
        Point pplocation = new Point(0, 0);

        /// <summary>
        /// Filled by h_sms_week1 with the table row of each week's date line.
        /// </summary>
        List<int> sms_week1_ymd_rowidx = new List<int>();


       

        /// <summary>
        /// Runs the designer setup. The line-counting helpers do not need the form to be shown,
        /// because CreateGraphics creates the window handle when none exists yet, so any
        /// constructor leaves them usable.
        /// </summary>
        public hml_prt()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Leaves out InitializeComponent, so the designer settings are not applied.
        /// </summary>
        public hml_prt(int anyok)
        {
        }

        /// <summary>
        /// The given size and location place popups when this form is not shown itself.
        /// InitializeComponent is not called.
        /// </summary>
        public hml_prt(Size psize, Point plocation)
        {
            parentsize = true;
            ppsize = psize;
            pplocation = plocation;
        }

        private void hml_prt_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Counts how many lines aa needs in a box boxwidth wide, using this form's
        /// Graphics.MeasureString. That measurement includes some padding, so boxwidth must be in
        /// the same units. Lines are cut at any character, not at word boundaries.
        /// </summary>
        public int get_boxlines(string aa, float boxwidth,  Font fontt)
        {
            // Splits on '\n' only, so a '\r' before it stays in the segment and is measured with
            // it.
            string[] nnn = aa.Split('\n');
            // Running total over all '\n' segments; each segment adds at least 1, so a text with n
            // segments gives at least n.
            int lines = 0;
            // One Graphics from this form serves every measurement, so the counts follow this
            // form's display resolution; the using block disposes it once counting ends.
            using (System.Drawing.Graphics g = this.CreateGraphics())
            {
                foreach (string oo in nnn)
                {
                    string textt = oo;
                    // Every segment counts as at least one line, so "" gives 1 and "a\nb" gives at
                    // least 2.
                    int lenn = 1;
                    // a1 is the growing prefix of the current line; it restarts empty after every
                    // break, so the next line is measured from its own first character rather than
                    // from the start of the segment.
                    string a1 = "";
                    SizeF stringSize;
                    do
                    {
                        // Grows a prefix one character at a time until it is wider than the box.
                        // The characters before that one fit on the current line and are dropped.
                        // Example with each character measuring 10 and a box of 35: "abcdefgh"
                        // overflows at "abcd" (i = 3), leaving "defgh"; then "defg" overflows,
                        // leaving "gh", which fits, for 3 lines.
                        for (int i = 0; i < textt.Length; i++)
                        {
                            a1 += textt[i];
                            stringSize = g.MeasureString(a1, fontt);

                            // Only a width strictly greater than boxwidth overflows; a prefix
                            // exactly as wide as the box still counts as fitting on the current
                            // line.
                            if (stringSize.Width > boxwidth)
                            {
                                // Math.Max(i, 1) always removes at least one character. A first
                                // character wider than the box is removed alone and counted as its
                                // own line, so the text shrinks on every pass and the do loop
                                // moves forward.
                                textt = textt.Remove(0, Math.Max(i, 1));
                                lenn += 1;
                                a1 = "";
                                break;
                            }
                        }
                        // Repeats while the remaining text is still wider than the box.
                        stringSize = g.MeasureString(textt, fontt);
                    } while (stringSize.Width > boxwidth);

                    // Segments are counted independently and added: "ab\ncd" where each half fits
                    // gives 2, and "ab\n" gives 2 because the empty last segment still counts.
                    lines = lines + lenn;
                }
            }
            return lines;
        }



        /// <summary>
        /// Same count, except that empty or blank text gives 0 lines instead of 1.
        /// </summary>
        public int get_boxlines2(string aa, float boxwidth, Font fontt)
        {
            // Trim treats spaces, tabs, '\r' and '\n' as blank, so "\r\n" alone also returns 0
            // here, while get_boxlines would count its two segments and return 2.
            if(aa.Trim()=="")
            {
                return 0;
            }
            // From here on the count follows get_boxlines exactly: split on '\n', grow a prefix,
            // cut at overflow, repeat while the rest is too wide.
            string[] nnn = aa.Split('\n');
            int lines = 0;
            using (System.Drawing.Graphics g = this.CreateGraphics())
            {
                foreach (string oo in nnn)
                {
                    string textt = oo;
                    int lenn = 1;
                    string a1 = "";
                    SizeF stringSize;
                    do
                    {
                        for (int i = 0; i < textt.Length; i++)
                        {
                            a1 += textt[i];
                            stringSize = g.MeasureString(a1, fontt);

                            if (stringSize.Width > boxwidth)
                            {
                                // Each overflow removes at least one character, as in
                                // get_boxlines, so a character wider than the box is counted as a
                                // line of its own.
                                textt = textt.Remove(0, Math.Max(i, 1));
                                lenn += 1;
                                a1 = "";
                                break;
                            }
                        }
                        stringSize = g.MeasureString(textt, fontt);
                    } while (stringSize.Width > boxwidth);

                    lines = lines + lenn;
                }
            }
            return lines;
        }

        /// <summary>
        /// Returns the line count of the tallest text in arr, not the sum. An empty array gives 0.
        /// </summary>
        public int get_boxlines_array(string[] arr, float boxwidth, Font fontt)
        {
            // Tallest count found so far across the texts; stays 0 when arr is empty.
            int liness = 0;
            using (System.Drawing.Graphics g = this.CreateGraphics())
            {
                // Each text is counted in full with the get_boxlines rules; a null entry in arr
                // throws at Split.
                foreach (string aa in arr)
                {
                    string[] nnn = aa.Split('\n');
                    // Reset for every text, so counts are compared between texts and never added
                    // across them.
                    int lines = 0;

                    foreach (string oo in nnn)
                    {
                        string textt = oo;
                        int lenn = 1;
                        string a1 = "";
                        SizeF stringSize;
                        do
                        {
                            for (int i = 0; i < textt.Length; i++)
                            {
                                a1 += textt[i];
                                stringSize = g.MeasureString(a1, fontt);

                                if (stringSize.Width > boxwidth)
                                {
                                    textt = textt.Remove(0, Math.Max(i, 1));
                                    lenn += 1;
                                    a1 = "";
                                    break;
                                }
                            }
                            stringSize = g.MeasureString(textt, fontt);
                        } while (stringSize.Width > boxwidth);

                        lines = lines + lenn;
                    }
                    // Keeps the larger value. Example: texts needing 2, 5 and 3 lines return 5,
                    // the height a row of such cells would need.
                    if(lines>liness)
                    {
                        liness = lines;
                    }
                }
            }
            return liness;
        }

        /// <summary>
        /// Same as above, but arr[k] is measured against boxwidth[k]. boxwidth needs at least
        /// arr.Length entries.
        /// </summary>
        public int get_boxlines_array(string[] arr, float[] boxwidth, Font fontt)
        {
            int liness = 0;
            using (System.Drawing.Graphics g = this.CreateGraphics())
            {
                // Index-based loop, so the same index picks both the text and its width.
                for (int aaa = 0; aaa < arr.Length; aaa++)
                {
                    string[] nnn = arr[aaa].Split('\n');
                    int lines = 0;

                    foreach (string oo in nnn)
                    {
                        string textt = oo;
                        int lenn = 1;
                        string a1 = "";
                        SizeF stringSize;
                        do
                        {
                            for (int i = 0; i < textt.Length; i++)
                            {
                                a1 += textt[i];
                                stringSize = g.MeasureString(a1, fontt);

                                // arr[aaa] is compared only against boxwidth[aaa]; a wider column
                                // therefore gives fewer lines for the same text.
                                if (stringSize.Width > boxwidth[aaa])
                                {
                                    textt = textt.Remove(0, i);
                                    lenn += 1;
                                    a1 = "";
                                    break;
                                }
                            }
                            stringSize = g.MeasureString(textt, fontt);
                        } while (stringSize.Width > boxwidth[aaa]);

                        lines = lines + lenn;
                    }
                    if (lines > liness)
                    {
                        liness = lines;
                    }
                }
            }
            return liness;
        }



        /// <summary>
        /// Line count that keeps digits, parentheses and '/' together. When the overflowing
        /// character is one of these, the break moves back to the start of that run.
        /// </summary>
        public int get_boxlines_old(string aa, float boxwidth, Font fontt)
        {
            // Characters kept together with their neighbours when a break falls among them;
            // notgg_old uses the same set.
            string jsd = "(1234567890/)";
            // Split, prefix growth and the repeat test work as in get_boxlines; only the cut
            // position differs.
            string[] nnn = aa.Split('\n');
            int lines = 0;
            using (System.Drawing.Graphics g = this.CreateGraphics())
            {
                foreach (string oo in nnn)
                {
                    string textt = oo;
                    int lenn = 1;
                    string a1 = "";
                    SizeF stringSize;
                    do
                    {
                        for (int i = 0; i < textt.Length; i++)
                        {
                            a1 += textt[i];
                            stringSize = g.MeasureString(a1, fontt);

                            if (stringSize.Width > boxwidth)
                            {
                                // Example: the box fills at "ab(12", with '2' overflowing.
                                // notgg_old gives 2, so the next line starts with "(12…" instead
                                // of splitting the number.
                                if(jsd.Contains(textt[i].ToString()))
                                {
                                    textt = textt.Remove(0, notgg_old(a1));
                                }
                                else
                                {
                                    // For any other overflowing character the cut is at i, so that
                                    // character begins the next line.
                                    textt = textt.Remove(0, i);
                                }
                            
                                lenn += 1;
                                a1 = "";
                                break;
                            }
                        }
                        stringSize = g.MeasureString(textt, fontt);
                    } while (stringSize.Width > boxwidth);

                    lines = lines + lenn;
                }
            }
            return lines;
        }


        /// <summary>
        /// Digit-aware count like get_boxlines_old, but empty or blank text gives 0 lines, as in
        /// get_boxlines2.
        /// </summary>
        public int get_boxlines2_old(string aa, float boxwidth, Font fontt)
        {
            if (aa.Trim() == "")
            {
                return 0;
            }
            // Same set of run characters as get_boxlines_old.
            string jsd = "(1234567890/)";
            string[] nnn = aa.Split('\n');
            int lines = 0;
            using (System.Drawing.Graphics g = this.CreateGraphics())
            {
                foreach (string oo in nnn)
                {
                    string textt = oo;
                    int lenn = 1;
                    string a1 = "";
                    SizeF stringSize;
                    do
                    {
                        for (int i = 0; i < textt.Length; i++)
                        {
                            a1 += textt[i];
                            stringSize = g.MeasureString(a1, fontt);

                            if (stringSize.Width > boxwidth)
                            {
                                if (jsd.Contains(textt[i].ToString()))
                                {
                                    // Moves the break back to the start of the digit run, as in
                                    // get_boxlines_old; a run that fills the whole prefix gives up
                                    // only its last character.
                                    textt = textt.Remove(0, notgg_old(a1));
                                }
                                else
                                {
                                    textt = textt.Remove(0, i);
                                }


                                lenn += 1;
                                a1 = "";
                                break;
                            }
                        }
                        stringSize = g.MeasureString(textt, fontt);
                    } while (stringSize.Width > boxwidth);

                    lines = lines + lenn;
                }
            }
            return lines;
        }


        /// <summary>
        /// Tallest digit-aware count over all texts in arr, each measured against the same
        /// boxwidth.
        /// </summary>
        public int get_boxlines_array_old(string[] arr, float boxwidth, Font fontt)
        {
            string jsd = "(1234567890/)";
            int liness = 0;
            using (System.Drawing.Graphics g = this.CreateGraphics())
            {
                foreach (string aa in arr)
                {
                    string[] nnn = aa.Split('\n');
                    int lines = 0;

                    foreach (string oo in nnn)
                    {
                        string textt = oo;
                        int lenn = 1;
                        string a1 = "";
                        SizeF stringSize;
                        do
                        {
                            for (int i = 0; i < textt.Length; i++)
                            {
                                a1 += textt[i];
                                stringSize = g.MeasureString(a1, fontt);

                                if (stringSize.Width > boxwidth)
                                {
                                    if (jsd.Contains(textt[i].ToString()))
                                    {
                                        // Same run-keeping cut as get_boxlines_old.
                                        textt = textt.Remove(0, notgg_old(a1));
                                    }
                                    else
                                    {
                                        textt = textt.Remove(0, i);
                                    }


                                    lenn += 1;
                                    a1 = "";
                                    break;
                                }
                            }
                            stringSize = g.MeasureString(textt, fontt);
                        } while (stringSize.Width > boxwidth);

                        lines = lines + lenn;
                    }
                    // Only the largest count survives; an empty arr returns 0.
                    if (lines > liness)
                    {
                        liness = lines;
                    }
                }
            }
            return liness;
        }


        /// <summary>
        /// Returns where the trailing run of "(1234567890/)" characters in aa begins. It checks
        /// from the second-to-last character backwards, because the last one is the overflowing
        /// character already known to be in the set. Example: "ab(12" gives 2.
        /// </summary>
        public int notgg_old(string aa)
        {
            // Must hold the same characters as the sets in the get_boxlines_*_old methods, since
            // those call this only after their overflowing character matched the set.
            string jsd = "(1234567890/)";
            // Starts at the last index; the do loop decrements before its first test, which is how
            // the last character is skipped.
            int ii = aa.Length - 1;
            do
            {
                ii--;


            } while (ii >= 0 && jsd.Contains(aa[ii].ToString()));

            // When every character before the last is in the set, ii ends at -1 and aa.Length - 1
            // is returned, so only the overflowing character moves to the next line. Example:
            // "12345" gives 4.
            return ii < 0 ? aa.Length - 1 : ii + 1;
        }

        /// <summary>
        /// Adds 50 at a time to the smallest entry of valuee while more than 50 of enurri is left.
        /// The caller's list is changed in place.
        /// </summary>
        public void enurri_give_average(int enurri, List<int> valuee)// 나눈리 값에 value값을 평균치로 입력함. 단, 50 넘지 말아야함
        {
            // jj counts how much is still to be handed out.
            int jj = enurri;

            // Working copy used only to find the current smallest value; sorting it leaves the
            // order of valuee untouched.
            List<int> vv = new List<int>(valuee);

            // Example: enurri 170 with [100, 80, 120] gives [150, 130, 170]. The 80 rises first,
            // then the 100, then the 120, and the remaining 20 is not given out.
            while (jj > 50)
            {
                // Re-sorting the copy keeps vv[0] the current smallest. The first entry of valuee
                // holding that value gets the 50, so ties go to the lowest index.
                vv.Sort();

                // Finds the first entry of valuee, in list order, that equals the smallest value.
                for (int i = 0; i < valuee.Count; i++)
                {
                    if (valuee[i] == vv[0])
                    {
                        valuee[i] += 50;
                        // Raises the copy's smallest in step with valuee; without it vv[0] would
                        // no longer match any entry of valuee after the first round.
                        vv[0] += 50;
                        // The loop stops once 50 or less is left, so up to 50 may stay unassigned.
                        // An empty valuee throws at vv[0] when enurri is above 50.
                        jj -= 50;
                        break;
                    }
                }
            }
        }



        /// <summary>
        /// Wraps each line of text_ in its own paragraph with ParaShape paraidx and CharShape 3.
        /// Null or empty text gives one empty paragraph.
        /// </summary>
        public string get_tag(string paraidx, string text_)
        {
            // Opening of one paragraph with the given para shape; every line of the text gets its
            // own copy of it.
            string st_tag = "<P ParaShape=\"" + paraidx + "\" Style=\"0\"><TEXT CharShape=\"3\"><CHAR>";
            string booi = "</CHAR></TEXT></P>";
            // Both null and "" end here, so the escaping below never runs on null.
            if(text_=="" || text_==null)
            {
                return st_tag + booi;
            }
            string final="";
            // "&" must be escaped first; otherwise the "&" of "&lt;" and "&gt;" would be escaped
            // again.
            text_ = text_.Replace("&", "&amp;");
            text_ = text_.Replace("<", "&lt;");
            text_ = text_.Replace(">", "&gt;");
            // Splits on '\n' only, so a preceding '\r' stays inside the paragraph text.
            string[] aa = text_.Split('\n');

            foreach (string ll in aa)
            {
                // Example: "a\nb" with paraidx "2" gives two paragraphs with ParaShape 2, one
                // holding a and one holding b.
                final += st_tag + ll + booi;
            }

            return final;
        }


        /// <summary>
        /// Like get_tag, but with the char shape given as cc. Null or empty tt gives one empty
        /// paragraph. pp and cc go in unescaped.
        /// </summary>
        public string get_tag2(string pp,string cc, string tt)
        {
            string booi = "</CHAR></TEXT></P>";
            string real1 = "\" Style=\"0\"><TEXT CharShape=\"";
            string real2 = "\"><CHAR>";
            // Here st_tag is already a complete empty paragraph, returned as it is for null or
            // empty tt.
            string st_tag = "<P ParaShape=\"" + pp + real1 + cc + real2 + booi;
            
            if (tt == "" || tt == null)
            {
                return st_tag ;
            }
            string final = "";
            // Ampersand is escaped first for the same reason as in get_tag.
            tt = tt.Replace("&", "&amp;");
            tt = tt.Replace("<", "&lt;");
            tt = tt.Replace(">", "&gt;");
            string[] aa = tt.Split('\n');

            foreach (string ll in aa)
            {
                // Each line of tt becomes one paragraph with para shape pp and char shape cc.
                final += "<P ParaShape=\"" + pp + real1 + cc + real2 + ll + booi;
            }

            return final;
        }


        /// <summary>
        /// Like get_tag2, but each line is cut to fit: 20 characters for one line, 14 each for two
        /// lines and 7 each for three or more.
        /// </summary>
        public string get_tag3(string pp, string cc, string tt)
        {
            string booi = "</CHAR></TEXT></P>";
            string real1 = "\" Style=\"0\"><TEXT CharShape=\"";
            string real2 = "\"><CHAR>";
            string st_tag = "<P ParaShape=\"" + pp + real1 + cc + real2 + booi;

            if (tt == "" || tt == null)
            {
                return st_tag;
            }
            string final = "";
            tt = tt.Replace("&", "&amp;");
            tt = tt.Replace("<", "&lt;");
            tt = tt.Replace(">", "&gt;");
            string[] aa = tt.Split('\n');
            // Limits are counted on the escaped text, so each entity such as "&amp;" uses several
            // of the allowed characters.
            int maxxi = 20;
            if(aa.Length>1)
            {
                if (aa.Length <= 2)
                {
                    maxxi = 14;
                }
                else
                {
                    maxxi = 7;
                }
            }
            string realtt = "";
            foreach (string ll in aa)
            {
                // Longer lines are cut to their first maxxi characters; shorter ones stay whole.
                if(ll.Length>maxxi)
                {
                    realtt = ll.Substring(0, maxxi);
                }
                else
                {
                    realtt = ll;
                }
                final += "<P ParaShape=\"" + pp + real1 + cc + real2 + realtt + booi;
            }

            return final;
        }

        /// <summary>
        /// Cuts each line to a length set by the number of lines, then rejoins with "\r\n". Example
        /// with maxnum 5: one line keeps 20 characters, two lines keep 9 each, and three or more
        /// keep 5 each.
        /// </summary>
        public string get_danlinefix(string aa, int maxnum)
        {
            // Splitting on '\n' leaves '\r' at line ends, and Trim removes it. Example with maxnum
            // 5 and "abcdefghijk\r\nxy": two lines, limit 9, result "abcdefghi\r\nxy".
            string[] nn = aa.Split('\n');
            // A single line keeps up to 20 characters whatever maxnum is; maxnum matters only for
            // two or more lines.
            int maxxi = 20;
            if (nn.Length > 1)
            {
                if (nn.Length <= 2)
                {
                    maxxi = (maxnum*2)-1;
                }
                else
                {
                    maxxi = maxnum;
                }
            }
            string final = "";
            string realtt = "";
            foreach (string ll in nn)
            {
                if (ll.Trim().Length > maxxi)
                {
                    // The length check and the cut are both on the trimmed line.
                    realtt = ll.Trim().Substring(0, maxxi);
                }
                else
                {
                    realtt = ll.Trim();
                }
                // Every line, the last one included, gets "\r\n"; the TrimEnd below removes the
                // final one.
                final += realtt + "\r\n";
            }
            // TrimEnd also drops trailing spaces on the last line.
            return final.TrimEnd();
        }

        /// <summary>
        /// Escapes the three markup characters, "&amp;" first so the entities it adds are not
        /// escaped again.
        /// </summary>
        public string get_text(string bb)
        {
            bb = bb.Replace("&", "&amp;");
            bb = bb.Replace("<", "&lt;");
            bb = bb.Replace(">", "&gt;");
            return bb;
        }

        /// <summary>
        /// Turns the three entities back into characters.
        /// </summary>
        public string set_text(string bb)
        {
            bb = bb.Replace("&amp;", "&");
            bb = bb.Replace("&lt;", "<");
            bb = bb.Replace("&gt;", ">");
            return bb;
        }

        /// <summary>
        /// Maps exactly one font family name to another; any other name is returned unchanged.
        /// </summary>
        public string get_real_font(string str)
        {
            if(str=="신명조")
            {
                return "한양신명조";
            }
            else
            {
                return str;
            }
        }

        /// <summary>
        /// Returns the file's bytes as base64 and puts the byte count, as text, into sizee. The
        /// whole file is held in memory.
        /// </summary>
        public string get_base64_from_image(string imagefile, ref string sizee)
        {

            // Opened for reading only; the stream is closed before the bytes are encoded.
            FileStream fs = new FileStream(imagefile, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
            byte[] bt = new byte[fs.Length];
            fs.Read(bt, 0, Convert.ToInt32(fs.Length));
            // sizee is the byte count of the file, not the length of the returned text, which is
            // about four thirds of it.
            sizee = fs.Length.ToString();
            fs.Close();

            // Base64 of the raw bytes as one string with no line breaks.
            string base64string = Convert.ToBase64String(bt);



            return base64string;
        }

        /// <summary>
        /// Reads the whole file. StreamReader picks the encoding from a byte order mark and
        /// otherwise reads UTF-8. A missing file throws.
        /// </summary>
        public string get_fromfile(string urll)
        {
            StreamReader sr = new StreamReader(urll);
            string finalstr = sr.ReadToEnd();
            sr.Close();


            return finalstr;
        }

        /// <summary>
        /// Reads url1 when it exists, otherwise url2. A missing url2 throws.
        /// </summary>
        public string get_fromfile2(string url1, string url2)
        {
            // File.Exists gives false for a missing file and also for a path it cannot check, so
            // url2 is read in both cases.
            if (File.Exists(url1))
            {
                StreamReader sr = new StreamReader(url1);
                string finalstr = sr.ReadToEnd();
                sr.Close();
                return finalstr;
            }
            else
            {
                StreamReader sr = new StreamReader(url2);
                string finalstr = sr.ReadToEnd();
                sr.Close();
                return finalstr;
            }

        }

        /// <summary>
        /// Local time as "MM_dd_HH_mm_ss". There is no year, so the same moment in different years
        /// gives the same text.
        /// </summary>
        private string get_mmddyy_num()
        {
            // Local clock, so the text follows the machine's time zone.
            DateTime currentDateTime = System.DateTime.Now;

            // Each part goes through the string overload of conv_2num, which pads one digit to
            // two.
            string month = conv_2num(currentDateTime.Month.ToString());
            string day = conv_2num(currentDateTime.Day.ToString());
            string hour = conv_2num(currentDateTime.Hour.ToString());
            string min = conv_2num(currentDateTime.Minute.ToString());
            string sec = conv_2num(currentDateTime.Second.ToString());

            // Two digits per part and four underscores make the text always 14 characters long.
            return month + "_" + day + "_" + hour + "_" + min + "_" + sec;
        }

        /// <summary>
        /// Pads a one-character string with a leading "0"; longer strings are returned as they are.
        /// </summary>
        public string conv_2num(string a)
        {
            // Example: "7" gives "07"; "" and "123" are returned unchanged.
            if (a.Length == 1)
            {
                return "0" + a;
            }
            return a;
        }

        /// <summary>
        /// Two-digit form for 0–9, e.g. 7 becomes "07", while 12 stays "12". Builds the two-digit
        /// cell markers such as "レ07".
        /// </summary>
        public string conv_2num(int a)
        {
            // Every value below 10 takes this branch, negatives too, so -3 gives "0-3".
            if (a < 10)
            {
                return "0" + a.ToString();
            }
            // Values of 100 and more give three digits, so markers built from them no longer have
            // two-digit indexes.
            return a.ToString();
        }

        /// <summary>
        /// Cuts one table row of markup into single cells, each ending in "&lt;/CELL&gt;", with the
        /// &lt;ROW&gt; tags removed.
        /// </summary>
        public List<string> get_celllist(string nn)// <CELL>을 이용한 조각나눔
        {
            // Example: "<ROW><CELL A>x</CELL><CELL B>y</CELL></ROW>" gives "<CELL A>x</CELL>" and
            // "<CELL B>y</CELL>".
            List<string> val = new List<string>();
            // "へ" serves as a temporary separator, so any "へ" already in the row text is also
            // treated as a cell boundary.
            string jak = nn.Replace("<ROW>", "").Replace("</ROW>", "").Trim().Replace("</CELL>", "へ");
            foreach (string ll in jak.Split('へ'))
            {
                string bb = ll.Trim();
                // Skips empty pieces, such as the whitespace after the last </CELL>.
                if (bb != "")
                {
                    // Puts back the closing tag that the split consumed.
                    bb += "</CELL>";
                    val.Add(bb);
                }
            }
            return val;
        }

        /// <summary>
        /// Looks for nn in sb and returns nn followed by the rest of that attribute up to and
        /// including the closing quote. Example: nn RowCount=" in text …RowCount="6"… gives
        /// RowCount="6". Returns "" when nn is not found or no quote follows.
        /// </summary>
        public string find_xmlxx_stringbuilder(StringBuilder sb, string nn)
        {
            // same counts matched characters, iii is the index in nn compared next, and nnnn is
            // the index just after a complete match.
            int same = 0;
            int iii = 0;
            int nnnn = -1;
            // Scans sb one character at a time, comparing each with nn[iii].
            for (int i = 0; i < sb.Length; i++)
            {
                if (sb[i].ToString() == nn[iii].ToString())
                {
                    same++;
                    if (same == nn.Length)
                    {
                        // First index after the match, where the attribute value begins.
                        nnnn = i + 1;
                        break;
                    }
                    iii++;
                }
                else
                {
                    // A mismatch restarts the comparison at nn[0] with the next character of sb.
                    same = 0;
                    iii = 0;
                }
            }

            if (nnnn != -1)
            {
                // Copies characters after the match until the closing quote.
                for (int i = nnnn; i < sb.Length; i++)
                {
                    if (sb[i].ToString() == "\"")
                    {
                        // The closing quote is added, so the result can go straight to Replace as
                        // the text to find.
                        nn += "\"";
                        return nn;
                    }
                    else
                    {
                        nn += sb[i].ToString();
                    }
                }
            }
            return "";
        }


        /// <summary>
        /// Finds find_nn, steps back to the nearest CELL BorderFill=" before it, and replaces that
        /// one attribute's value with vv. Returns false when the existing value is empty.
        /// </summary>
        private bool search_borderfill_change_value(string find_nn, string vv, StringBuilder sb)
        {

            // Attribute start searched for; the value begins right after its opening quote.
            string finddd = "CELL BorderFill=\"";
            string nnn = sb.ToString();
            // LastIndexOf with idx as start searches backwards from find_nn, so the nearest border
            // attribute before it is chosen.
            int idx = nnn.IndexOf(find_nn);
            int idxx = nnn.LastIndexOf(finddd, idx);
            string jj = "";
            // Reads the current value up to its closing quote, at most 10 characters.
            for (int i = 0; i < 10; i++)
            {
                // Reads one character at a time from just after the opening quote.
                string nn = sb[idxx + finddd.Length + i].ToString();
                if (nn == "\"")
                {
                    break;
                }
                else
                {
                    jj += nn;
                }
            }

            if (jj != "")
            {
                // Rebuilds the exact attribute text, so the Replace below matches only that
                // attribute.
                string findd = finddd + jj + "\"";
                string rep = finddd + vv + "\"";
                // The start index and length limit the replacement to that one attribute, leaving
                // other cells with the same value alone.
                sb.Replace(findd, rep, idxx, findd.Length);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes &lt; &gt; : ? / and |. Example: "1/2 계획" gives "12 계획".
        /// </summary>
        public string fix_hwpfilename(string nn)
        {//파일제목에 <>:?/|등의 파일명에 사용할 수 없는 문자열을 뺌
            return nn.Replace("<", "").Replace(">", "").Replace(":", "").Replace("?", "").Replace("/", "").Replace("|", "");
        }

        /// <summary>
        /// Zero and negative numbers get no added sign.
        /// </summary>
        public string fix_plus_giho(int n)
        {//점수세팅시 +를 붙인다
            // Example: 5 gives "+5", 0 gives "0" and -3 gives "-3".
            if (n > 0)
            {return "+" + n.ToString();}

            return n.ToString();

        }

        /// <summary>
        /// Extra height for a block of linenum lines: nothing for 1 line or fewer, margin1 for 2,
        /// and margin1 plus margin2 for each line beyond two. Example: 4 lines with margin1 100 and
        /// margin2 60 give 220.
        /// </summary>
        public int get_linenummargin(int linenum, int margin1, int margin2)//margin계산
        {
            if (linenum <= 1)
            {
                return 0;
            }
            else if (linenum == 2)
            {
                return margin1;
            }
            else
            {
                // cc counts the lines beyond the second.
                int cc = linenum - 2;
                return margin1 + (margin2 * cc);
            }
        }

        /// <summary>
        /// Takes at most 5 groups of 10 'も'-separated items and keeps only the first max items of
        /// each group. Items past the 50th are dropped. Example with max 3: items 0–2, 10–12,
        /// 20–22, 30–32 and 40–42 are kept. Each kept item is followed by 'も', including the last.
        /// Any exception returns what was built so far.
        /// </summary>
        private string cut_6max(string aa, int max)// 오늘 반성성에 붙일 자료를 5칸 줄에서 max값까지만 보이게함.
        {
            // Stays empty when aa has no items or an exception happens before the first one.
            string final = "";
            try
            {
                // mok indexes the split items across all groups.
                int mok = 0;
                // A trailing 'も' in aa gives an empty last item, which counts as an item too.
                string[] nn = aa.Split('も');
                for (int i = 0; i < 5; i++)
                {
                    for (int j = 0; j < 10; j++)
                    {
                        if (nn.Length > mok)
                        {
                            // Items past max in a group are skipped but still consumed, so each
                            // group starts at the next multiple of 10.
                            if (j < max)
                            {
                                final += nn[mok] + "も";
                            }
                            mok++;
                            // Ends the current group once the items run out; later groups then add
                            // nothing.
                            if (mok >= nn.Length)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch { }

            return final;


        }




        /// <summary>
        /// Shows a modal message with the given icon and waits for it to close. The answer is not
        /// used.
        /// </summary>
        private void show_popup_message(string aa, kjuclass.Form1.image_selection icon)
        {

            // Message text aa, three button captions and centred alignment are given to the
            // popup's constructor.
            kjuclass.Form1 APP = new kjuclass.Form1(1, true, aa, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.center);
            APP.kju_margin_x = 20;
            APP.kju_image_view = true;
            // Icon area of 40 by 40.
            APP.kju_image_size = new Size(40, 40);
            APP.kju_image = icon;
            // Placement comes from the size and location passed to the constructor; without them
            // it comes from this form's top-level control.
            if (parentsize)
            {

                APP.kju_Parent_location = pplocation;
                APP.kju_Parent_size = ppsize;
            }
            else
            {
                APP.kju_Parent_location = this.TopLevelControl.Location;
                APP.kju_Parent_size = this.TopLevelControl.Size;
            }
            APP.kju_X_move = -10;
            // Blocks until the popup closes.
            DialogResult result = APP.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.Yes)
            { }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            APP.Dispose();
        }



        /// <summary>
        /// Extra height for rows whose tallest cell has several lines. Cells are separated by 'も'
        /// and lines are counted by '\r'. Two lines add enu2; more than three add enu2 plus enu3
        /// for each line beyond two. Example: 5 lines with enu2 300 and enu3 200 give 900.
        /// </summary>
        private int get_line_anurri_height(List<string> nn, int enu2, int enu3)//문자열중  max부분이 3칸이상이면 나눈리를 넓히게함
        {
            // Sum over all rows in nn.
            int final = 0;
            foreach (string ll in nn)
            {
                // Tallest cell of this row, in lines.
                int maxx = 0;
                foreach (string kk in ll.Split('も'))
                {
                    // Counts pieces split at '\r': "a\r\nb" has 2 lines, and a cell without '\r'
                    // has 1.
                    string[] jjj = kk.Split('\r');
                    if (jjj.Length > maxx)
                    {
                        maxx = jjj.Length;
                    }
                }
                // A row whose tallest cell has 1 or 3 lines adds nothing; only 2 lines, or 4 and
                // more, change the total.
                if (maxx == 2)
                {
                    final += enu2;
                }
                else if (maxx > 3)
                {
                    final += enu2;
                    int mok = maxx - 2;
                    final += enu3 * mok;
                }
            }

            return final;
        }

        /// <summary>
        /// Anything that is not one of the six listed day names, including Sunday and unknown text,
        /// gives 6.
        /// </summary>
        private int yuil_index_mon(string n)// 0월 1화 2수.....
        {
            // Monday is 0, so the index counts days from Monday; Sunday shares 6 with unknown
            // text.
            if (n == "월")
            {
                return 0;
            }
            else if (n == "화")
            {
                return 1;
            }
            else if (n == "수")
            {
                return 2;
            }
            else if (n == "목")
            {
                return 3;
            }
            else if (n == "금")
            {
                return 4;
            }
            else if (n == "토")
            {
                return 5;
            }
            else
            {
                return 6;
            }
        }

        /// <summary>
        /// Reads the stored name for md and stacks it vertically: spaces removed, cut to 8
        /// characters, and each character on its own line. If several rows match, the last one read
        /// wins. No row gives "".
        /// </summary>
        private string get_hgtname(string md,OleDbConnection Conn_smmd)
        {
            string dim = "";
            // OleDb binds ? placeholders by position, so the name given to AddWithValue plays no
            // part in matching.
            OleDbCommand cmd_gt = new OleDbCommand("Select nayoung From huhangsa Where shmd = ?", Conn_smmd);
            // A null md is sent as "" rather than as DBNull.
            cmd_gt.Parameters.AddWithValue("?", md ?? "");
            // Conn_smmd must already be open; the caller keeps it, and this method closes only its
            // own reader.
            OleDbDataReader Rdata_gt = cmd_gt.ExecuteReader();
            while (Rdata_gt.Read())
            {
                // Each row read overwrites dim, which is why the last matching row wins.
                dim = Rdata_gt[0].ToString().Replace(" ", "");
            }
            Rdata_gt.Close();

            // Cut after spaces are removed, so up to 8 non-space characters remain.
            if (dim.Length > 8)
            {
                dim = dim.Substring(0, 8);
            }
            if (dim == "")
            {
                return "";
            }
            string dim2 = "";
            string ee = "\r\n";
            // Names shorter than 4 characters get a blank line between characters so they take up
            // more height.
            if (dim.Length < 4)
            {

                ee = "\r\n\r\n";
            }

            // Each character is followed by its own break, e.g. "ABCD" gives
            // "A\r\nB\r\nC\r\nD\r\n" before the trims.
            for (int i = 0; i < dim.Length; i++)
            {
                dim2 += dim[i].ToString() + ee;
            }
            // The four trims remove a trailing "\r\n" or "\r\n\r\n". Example:
            // "A\r\n\r\nB\r\n\r\nC\r\n\r\n" ends as "A\r\n\r\nB\r\n\r\nC".
            return dim2.TrimEnd('\n').TrimEnd('\r').TrimEnd('\n').TrimEnd('\r');
        }

        /// <summary>
        /// Fills markers "レ0", "レ1", … in one stored template with nae, saves the result to
        /// hwp\savefilename and opens it. No table rows are generated.
        /// </summary>
        public void hml_make_direct(string pjj, List<string> nae,string sourcefilename, string savefilename)
        {
            // Replacement for "\r\n" in values: it ends the current paragraph and opens one with
            // ParaShape 1 and CharShape 3.
            string linechange = "</CHAR></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"3\"><CHAR>";

            // Preallocated capacity; it still grows if the template is larger.
            StringBuilder sb = new StringBuilder(1000000);

            // Read from dbpath\pjj\sourcefilename; unlike hml_maker there is no landscape
            // subfolder.
            string ttt0 = get_fromfile(dbpath + pjj + "\\"+ sourcefilename);
            sb.Append(ttt0);
            // Runs from the highest index down because "レ1" is a prefix of "レ10".
            for (int ii = nae.Count - 1; ii >= 0; ii--)
            {

                // Values are escaped, and "\r\n" becomes a paragraph break with ParaShape 1 and
                // CharShape 3.
                sb.Replace("レ" + ii.ToString(), get_text(nae[ii]).Replace("\r\n", linechange));
            }
            // savefilename is used as given: no extension is added and no characters are removed.
            string filee = "hwp\\" + savefilename;

            // Creates the file or overwrites an existing one; the hwp folder must already exist.
            StreamWriter srr = new StreamWriter(filee);


            srr.Write(sb);
            srr.Close();
            // Opened only after Close has flushed the writer, so the program that opens it sees
            // the complete file.
            System.Diagnostics.Process.Start(filee);

        }


        /// <summary>
        /// Replaces each literal text in nae1 with the matching entry of nae2. nae2 needs at least
        /// as many entries as nae1.
        /// </summary>
        public void hml_make_direct(string pjj, List<string> nae1, List<string> nae2, string sourcefilename, string savefilename)
        {
            // Same paragraph-break markup as the other overload.
            string linechange = "</CHAR></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"3\"><CHAR>";

            StringBuilder sb = new StringBuilder(1000000);

            string ttt0 = get_fromfile(dbpath + pjj + "\\" + sourcefilename);
            sb.Append(ttt0);
            // Replacements run in list order, so text inserted by an earlier pair can be matched
            // by a later one. Search texts are not escaped, only the values are.
            for (int ii = 0; ii < nae1.Count; ii++)
            {

                // nae1[ii] is matched literally, including any markup it holds.
                sb.Replace(nae1[ii], get_text(nae2[ii]).Replace("\r\n", linechange));
            }


            // No ".hwp" is added here, so savefilename must carry its own extension.
            string filee = "hwp\\" + savefilename;

            StreamWriter srr = new StreamWriter(filee);


            srr.Write(sb);
            srr.Close();
            System.Diagnostics.Process.Start(filee);

        }



        /// <summary>
        /// Wraps each single list as a one-table list-of-lists, keeping null as null, and builds a
        /// document with one table.
        /// </summary>
        public void hml_maker(string pjj, List<string> nae, List<string> nae_tablehead, List<string> nae_tabletail, List<string> nae_replace
            , List<string> replace_tablehead, List<string> replace_tabletail, string savefilename,List<int> hapcolum_idx_list, bool adj_height, 
            bool garo, bool breakpage,string nonumber, int dellhap_num)
        {
            // Each list becomes an outer list of one, so the builder sees a single table with
            // index 0.
            List<List<string>> naee = new List<List<string>>();
            List<List<string>> nae_tableheadd = new List<List<string>>();
            List<List<string>> nae_tableteddd = new List<List<string>>();
            List<List<string>> nae_replacee = new List<List<string>>();
            List<List<string>> replace_tableheadd = new List<List<string>>();
            List<List<string>> replace_tableteddd = new List<List<string>>();

            // A null list stays null; the builder skips head, tail and replacement lists that are
            // null.
            if(nae==null)
            {
                naee = null;
            }
            else
            {
                naee.Add(nae);
            }
            if(nae_tablehead==null)
            {
                nae_tableheadd = null;
            }
            else
            {
                nae_tableheadd.Add(nae_tablehead);
            }
            if(nae_tabletail==null)
            {
                nae_tableteddd = null;
            }
            else
            {
                nae_tableteddd.Add(nae_tabletail);
            }
            if(nae_replace==null)
            {
                nae_replacee = null;
            }
            else
            {
                nae_replacee.Add(nae_replace);
            }
            if(replace_tablehead==null)
            {
                replace_tableheadd = null;
            }
            else
            {
                replace_tableheadd.Add(replace_tablehead);
            }
            if(replace_tabletail==null)
            {
                replace_tableteddd = null;
            }
            else
            {
                replace_tableteddd.Add(replace_tabletail);
            }
            // Continues through the short list-of-lists overload, which supplies the remaining
            // defaults.
            hml_maker(pjj, naee, nae_tableheadd, nae_tableteddd, nae_replacee
            , replace_tableheadd, replace_tableteddd, savefilename, hapcolum_idx_list, adj_height, garo, breakpage,nonumber,dellhap_num);
        }


        /// <summary>
        /// Same wrapping as above for the full parameter set. One table is built.
        /// </summary>
        public void hml_maker(string pjj, List<string> nae, List<string> nae_tablehead, List<string> nae_tabletail, List<string> nae_replace
           , List<string> replace_tablehead, List<string> replace_tabletail, string savefilename, List<int> hapcolum_idx_list, bool adj_height,
           bool garo, bool breakpage, string nonumber, int dellhap_num, string auto_search, int rowaddr_st_idx,List<int> table_tail_linenum,
           string tail2, List<string> cellborderfill_list, List<string> charshape_list, List<string> nae_pagehead,bool cellmust, List<string> cellfile_list, 
           int line_height,int table_max_height,int[] extra_lines, bool t2is, int onerow_num,string hakgi,string hakyun,string hakyundo,string aban, string dataload_path,
           string linechangeb, List<string> rownae_replace, List<string> endCol_Addr)
        {
            // Same single-table wrapping, now also for the per-cell and per-row lists.
            List<List<string>> naee = new List<List<string>>();
            List<List<string>> nae_tableheadd = new List<List<string>>();
            List<List<string>> nae_tableteddd = new List<List<string>>();
            List<List<string>> nae_replacee = new List<List<string>>();
            List<List<string>> replace_tableheadd = new List<List<string>>();
            List<List<string>> replace_tableteddd = new List<List<string>>();
            List<List<string>> cellborderfill_listt = new List<List<string>>();
            List<List<string>> charshape_listt = new List<List<string>>();
            List<List<string>> rownae_replacee = new List<List<string>>();
            if (nae == null)
            {
                naee = null;
            }
            else
            {
                naee.Add(nae);
            }
            if (nae_tablehead == null)
            {
                nae_tableheadd = null;
            }
            else
            {
                nae_tableheadd.Add(nae_tablehead);
            }
            if (nae_tabletail == null)
            {
                nae_tableteddd = null;
            }
            else
            {
                nae_tableteddd.Add(nae_tabletail);
            }
            if (nae_replace == null)
            {
                nae_replacee = null;
            }
            else
            {
                nae_replacee.Add(nae_replace);
            }
            if (replace_tablehead == null)
            {
                replace_tableheadd = null;
            }
            else
            {
                replace_tableheadd.Add(replace_tablehead);
            }
            if (replace_tabletail == null)
            {
                replace_tableteddd = null;
            }
            else
            {
                replace_tableteddd.Add(replace_tabletail);
            }

            // Wrapped to Count 1, which equals nae's Count 1, so the cell-by-cell path accepts
            // these per-row border strings.
            if (cellborderfill_list == null)
            {
                cellborderfill_listt = null;
            }
            else
            {
                cellborderfill_listt.Add(cellborderfill_list);
            }

            if (charshape_list == null)
            {
                charshape_listt = null;
            }
            else
            {
                charshape_listt.Add(charshape_list);
            }

            if (rownae_replace == null)
            {
                rownae_replacee = null;
            }
            else
            {
                rownae_replacee.Add(rownae_replace);
            }

            // table_tail_linenum, extra_lines and endCol_Addr are passed unwrapped, so their index
            // 0 belongs to the single table.
            hml_maker(pjj, naee, nae_tableheadd, nae_tableteddd, nae_replacee
            , replace_tableheadd, replace_tableteddd, savefilename, hapcolum_idx_list, adj_height, garo, breakpage,nonumber,dellhap_num, auto_search, rowaddr_st_idx,table_tail_linenum, tail2,
            cellborderfill_listt, charshape_listt,nae_pagehead,cellmust, cellfile_list,
            line_height, table_max_height, extra_lines,t2is,onerow_num,hakgi,hakyun,hakyundo,aban, dataload_path, linechangeb, rownae_replacee, endCol_Addr);
        }






        /// <summary>
        /// Shorter form for callers with no per-cell settings.
        /// </summary>
        public void hml_maker(string pjj, List<List<string>> nae, List<List<string>> nae_tablehead, List<List<string>> nae_tabletail, List<List<string>> nae_replace
            , List<List<string>> replace_tablehead, List<List<string>> replace_tabletail, string savefilename, List<int> hapcolum_idx_list, bool adj_height, bool garo,
            bool breakpage, string nonumber, int dellhap_num)
        {

            // Gives every table exactly one tail row, so each table gets its tail from t3.
            List<int> vv = new List<int>();
            for (int i = 0; i < nae.Count; i++)
            {
                vv.Add(1);
            }
            // Defaults: auto_search "11111111" (every attribute found by scanning), 3 head rows,
            // one template row per entry, cells built one by one, no row-height stretching, and
            // school year, grade and class read from the ini files ("a").
            hml_maker(pjj, nae, nae_tablehead, nae_tabletail, nae_replace
            , replace_tablehead, replace_tabletail, savefilename, hapcolum_idx_list, adj_height, garo, breakpage,
            nonumber,dellhap_num, "11111111", 3, vv, "", null, null,null,
            true,null, 0,0,null, false, 1,"","a","a","a","","", null, null
            );
        }

        /// <summary>
        /// Builds one document from the template set in dbpath\pjj, or its g subfolder for
        /// landscape. It writes file a, then for each table the head t0, one row per entry of
        /// nae[qq], and the tail t3 or a bare table close, and finally file b. Each string in
        /// nae[qq] is one row whose cells are separated by 'も'. table_tail_linenum needs an entry
        /// for every table, even when that entry is 0. The result is written to hwp\savefilename
        /// and opened.
        /// </summary>
        public void hml_maker(string pjj, List<List<string>> nae, List<List<string>> nae_tablehead, List<List<string>> nae_tabletail, List<List<string>> nae_replace
          , List<List<string>> replace_tablehead, List<List<string>> replace_tabletail, string savefilename, List<int> hapcolum_idx_list, bool adj_height, bool garo,
          bool breakpage, string nonumber, int dellhap_num, string auto_search, int rowaddr_st_idx,List<int> table_tail_linenum,
            string tail2, List<List<string>> cellborderfill_list, List<List<string>> charshape_list, List<string> nae_pagehead, bool cellmust,
            List<string> cellfile_list, int line_height, int table_max_height, int[] extra_lines, bool t2is, int onerow_num, 
            string hakgi, string hakyun, string hakyundo, string aban, string dataload_path, string linechangeb, List<List<string>> rownae_replace, List<string> endCol_Addr
            )
        {
            // Wait cursor for the build; it is set back to the default after the file is written.
            Cursor.Current = Cursors.WaitCursor;
            // The value "a" in hakyun, hakyundo or aban means "read it from the ini files". Any
            // other value, including "", is used as given. An empty hakyun leaves just "학년" in the
            // head.
            if(hakyun=="a")
            {
                if(dataload_path=="")
                {
                    // With an empty dataload_path the ini files come from the working directory;
                    // otherwise they come from that subfolder of it.
                    hakyun = IniControl.getIni(".\\usd.ini", "login", "ayear");
                }
                else
                {
                    hakyun = IniControl.getIni(".\\"+ dataload_path + "\\usd.ini", "login", "ayear");
                }
            }

            // hakyundo replaces "20○○" in each table head; it comes from inis.ini, section ayear.
            if (hakyundo == "a")
            {
                if (dataload_path == "")
                {
                    hakyundo = IniControl.getIni(".\\inis.ini", "ayear", "ayear");
                }
                else
                {
                    hakyundo = IniControl.getIni(".\\" + dataload_path + "\\inis.ini", "ayear", "ayear");
                }
            }

            // aban goes before "반" in each table head.
            if (aban == "a")
            {
                if (dataload_path == "")
                {
                    aban = IniControl.getIni(".\\usd.ini", "login", "aban");
                }
                else
                {
                    aban = IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "aban");
                }
            }

            // Folder that holds every template file this call reads.
            string mglss = dbpath + pjj + "\\";
            // Landscape layouts keep their own template files in the g subfolder. They also get a
            // lower default table height below.
            if (garo)
            {
                mglss = dbpath + pjj + "\\g\\";
            }

            // Goes between tables only (qq > 0). It begins by closing a TEXT and paragraph and
            // ends inside a newly opened TEXT, so the text before and after it must fit that.
            string pagebreak = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            if (!breakpage)
            {
                // Without breakpage the next table follows after one empty paragraph instead of on
                // a new page.
                pagebreak = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            }
            // "\r\n" inside any value becomes "end paragraph, start a new one" with ParaShape 1
            // and CharShape 3.
            string linechange = "</CHAR></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"3\"><CHAR>";
            // linechangeb has the form "para_char", e.g. "4_6" for ParaShape 4 and CharShape 6.
            // Fewer than two parts keeps the default.
            if(linechangeb!="")
            {
                string[] aaaa =linechangeb.Split('_');
                if(aaaa.Length>=2)
                {
                    linechange= "</CHAR></TEXT></P><P ParaShape=\"" + aaaa[0] + "\" Style=\"0\"><TEXT CharShape=\"" + aaaa[1] + "\"><CHAR>";
                }
            }
            // sb collects the whole document; sb_table holds one head, one row or one tail at a
            // time; sb_row holds one cell fragment; sb_2 holds the current table's data rows.
            StringBuilder sb = new StringBuilder(1000000);
            StringBuilder sb_table = new StringBuilder(100000);
            StringBuilder sb_row = new StringBuilder(10000);
            StringBuilder sb_2 = new StringBuilder(50000);
            // t0 and t1 are read even when nae is empty, so both files must exist.
            string ttt_0 = get_fromfile(mglss + "t0");
            string ttt_1 = get_fromfile(mglss + "t1");
            string ttt_2 = "";
            if (t2is)
            {
                // t2 holds the row template used for every entry after the first.
                ttt_2 = get_fromfile(mglss + "t2");
            }
            List<string> cellfile_strlist = new List<string>();
            // When cells are built one by one and no fragment list is given, the fragments come
            // from cutting t2 (with t2is) or t1 at each </CELL>.
            if (cellmust || (hapcolum_idx_list!=null && hapcolum_idx_list.Count>0))
            {
                // A non-empty cellfile_list holds file paths; the texts read from them replace the
                // paths before any row is built.
                if (cellfile_list != null && cellfile_list.Count > 0)
                {
                    for (int i = 0; i < cellfile_list.Count; i++)
                    {
                        // Each path is read whole with get_fromfile.
                        cellfile_strlist.Add(get_fromfile(cellfile_list[i]));
                    }
                    cellfile_list = cellfile_strlist;
                }
                else if(t2is)
                {
                    cellfile_list = get_celllist(ttt_2);
                }
                else
                {
                    cellfile_list = get_celllist(ttt_1);
                }
            }
            // Page-head markers in file a are "ヲ0", "ヲ1", …. They are filled from the highest
            // index down so that "ヲ1" does not consume the start of "ヲ10".
            if(nae_pagehead!=null && nae_pagehead.Count>0)
            {
                // Page head a, with its page-head markers filled before it enters the document.
                sb_table.Append(get_fromfile(mglss + "a"));
                for(int i = nae_pagehead.Count - 1; i >= 0; i--)
                {
                    // Page-head values go in unescaped, so they may carry markup.
                    sb_table.Replace("ヲ" + i.ToString(), nae_pagehead[i]);
                }
                
                sb.Append(sb_table);
                sb_table.Clear();

            }
            else
            {
                // File a is copied unchanged when no page-head values are given.
                sb.Append(get_fromfile(mglss + "a"));
            }

            // Tables are built one after another into sb: head, data rows, then tail or close.
            for (int qq = 0; qq < nae.Count; qq++)
            {
                if(qq>0)
                {
                    sb.Append(pagebreak);
                }
                // kkk holds this table's entries, one 'も'-separated row string each.
                List<string> kkk = nae[qq];

                // Total rows in the table are the head rows before the data (rowaddr_st_idx), plus
                // the tail rows, plus onerow_num template rows per entry. Example: 3 head rows, 1
                // tail row and 10 entries of one row each give RowCount 14 and EndRowAddr 13.
                int pprowcount = rowaddr_st_idx + table_tail_linenum[qq] + (kkk.Count * onerow_num);
                // Row height used when nothing below changes it.
                int oneheight = 1366;
                // Heights are worked out only when adj_height is set. Otherwise every Height
                // replacement below is skipped and the template's own heights stay.
                if (adj_height && kkk.Count > 0)
                {

                    
                    // A zero line_height falls back to 1366. That is also the literal Height value
                    // the fixed-mode replacement looks for. The default is written back into the
                    // parameter, so later tables in the same call keep it.
                    if (line_height == 0)
                    {
                        line_height = 1366;
                    }
                    // extrai is the number of rows that share the height budget.
                    int extrai = kkk.Count;
                    // extra_lines[qq] adds rows to the height budget that this loop does not
                    // generate.
                    if(extra_lines!=null && extra_lines.Length>qq)
                    {
                        extrai += extra_lines[qq];
                    }
                    // Default usable table height: 38000 for landscape (garo), 62000 otherwise.
                    // Like line_height, it is written back and kept for later tables.
                    if (table_max_height == 0)
                    {
                        if (garo)
                        {
                            table_max_height = 38000;
                        }
                        else
                        {
                            table_max_height = 62000;
                        }
                    }
                    // Height the rows need at line_height each; 20 rows of 1366 need 27320.
                    int maxxheight = extrai * line_height;

                    // gobun is the spare height. Between -10 and 10 neither branch runs and
                    // oneheight stays 1366, even when line_height was given another value.
                    int gobun = table_max_height - maxxheight;
                    // Spare height is shared out evenly. Example: line_height 1366, 20 rows and
                    // limit 62000 give 62000 - 27320 = 34680, divided by 20 = 1734, so 3100, which
                    // the cap below brings down to 2600. With 40 rows: 62000 - 54640 = 7360,
                    // divided by 40 = 184, so 1550.
                    if (gobun > 10)
                    {
                        int giooo = gobun / extrai;
                        oneheight = line_height + giooo;
                    }
                    else if (gobun < -10)
                    {
                        // Rows that do not fit grow by 400 instead of shrinking. Example: 50 rows
                        // of 1366 need 68300, more than 62000, so each row gets 1766.
                        oneheight = line_height + 400;
                    }
                    // Upper limit for one row's height, whichever branch set it.
                    if (oneheight > 2600)
                    {
                        oneheight = 2600;
                    }

                }

                // Merge pass, run only when merge columns are given. For each column in
                // hapcolum_idx_list, a run of consecutive rows with identical text in that column
                // becomes one tall cell. The run's first row goes into hapsallst as "row_col",
                // with its span in hapscountlst, and every later row of the run goes into
                // real_haps so that its cell is left out. Example with onerow_num 1 and column 2
                // reading A, A, A, B, C, C: hapsallst gets "0_2" (span 3) and "4_2" (span 2),
                // real_haps gets "1_2", "2_2" and "5_2", and row 3 keeps span 1 with no entry.
                List<string> hapsallst = new List<string>();//160_0 160_1 161_0 161_1
                List<int> hapscountlst = new List<int>();
                List<string> real_haps = new List<string>();// 합친 셀 덮어 씌우지 않기
                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                {

                    // Each merge column is scanned on its own; its runs go into the same three
                    // lists.
                    for (int hapidx = 0; hapidx < hapcolum_idx_list.Count; hapidx++)
                    {
                        // oldii is the row where the current run started.
                        int oldii = -1;
                        // Span of the current run, counted in template rows.
                        int haps = onerow_num;
                        // Stands for "no previous value yet", so the first row starts a new run.
                        string bbb = "はzzz";
                        // Index of the merge column in the 'も'-split row.
                        int hcid = hapcolum_idx_list[hapidx];
                        for (int ii = 0; ii < kkk.Count; ii++)
                        {
                            // Every row needs at least hcid + 1 cells, or this index throws.
                            string dim = kkk[ii].Split('も')[hcid];
                            if (bbb == dim)
                            {
                                // Spans count template rows, so each merged entry adds onerow_num
                                // rather than 1.
                                haps += onerow_num;
                                // Marks this row's cell in that column as covered by the run
                                // above.
                                real_haps.Add(ii.ToString() + "_" + hcid.ToString());
                            }
                            else
                            {
                                if (bbb != "はzzz")
                                {
                                    // A run of a single entry keeps the default span and gets no
                                    // entry in hapsallst.
                                    if (haps != onerow_num)
                                    {
                                        hapsallst.Add(oldii.ToString() + "_" + hcid.ToString());
                                        hapscountlst.Add(haps);
                                    }
                                }

                                // Starts a new run at this row.
                                oldii = ii;
                                haps = onerow_num;
                                bbb = dim;
                            }
                        }
                        // A run is recorded only when the value changes, so the run still open at
                        // the last row is recorded here.
                        if (bbb != "はzzz")
                        {
                            if (haps != onerow_num)
                            {
                                hapsallst.Add(oldii.ToString() + "_" + hcid.ToString());
                                hapscountlst.Add(haps);
                            }
                        }
                    }
                }




                // Each table's head starts from a fresh copy of t0.
                sb_table.Append(ttt_0);
                // replace_tablehead[qq] holds "searchヲvalue" pairs. Both sides are escaped and
                // line breaks converted. Every entry needs a 'ヲ'.
                if(replace_tablehead!=null && replace_tablehead.Count>qq)
                {
                    // Pairs apply to the raw head before row counts and markers are filled.
                    foreach(string kl in replace_tablehead[qq])
                    {
                        // kk[0] is the text to find and kk[1] its replacement.
                        string[] kk = kl.Split('ヲ');
                        sb_table.Replace(get_text(kk[0]).Replace("\r\n", linechange), get_text(kk[1]).Replace("\r\n", linechange));
                    }
                }
                // auto_search is read by position: 0 border fill, 1 char shape, 2 RowCount, 3
                // EndRowAddr and EndColAddr, 4 Height, 5 RowSpan, 6 RowAddr of data rows, 7
                // RowAddr of tail rows. It must have at least eight characters. A '1' finds the
                // first attribute of that name by scanning and then replaces every copy of that
                // exact attribute text. Any other character replaces a fixed literal value and a
                // marker string that the template must be saved with.
                if (auto_search[2] == '1')
                {
                    // Example: if the table head holds RowCount="6", findd is RowCount="6" and the
                    // next line rewrites every RowCount="6" in the head to the computed count.
                    string findd = find_xmlxx_stringbuilder(sb_table, "RowCount=\"");
                    if (findd != "")
                    {
                        sb_table.Replace(findd, "RowCount=\"" + pprowcount.ToString() + "\"");
                    }
                }
                else
                {
                    // Fixed mode expects the head template to be saved with RowCount="6" or the
                    // marker "ム로카".
                    sb_table.Replace("RowCount=\"6\"", "RowCount=\"" + pprowcount.ToString() + "\"");

                    // The marker is replaced too, so a template may use either form.
                    sb_table.Replace("ム로카", pprowcount.ToString());
                }

                // Zero-based address of the last row; pprowcount 14 gives 13.
                int endrow = pprowcount - 1;

                // Same choice between scanning and fixed values as for RowCount, with its own
                // flag.
                if (auto_search[3] == '1')
                {
                    string findd = find_xmlxx_stringbuilder(sb_table, "EndRowAddr=\"");
                    if (findd != "")
                    {
                        sb_table.Replace(findd, "EndRowAddr=\"" + endrow.ToString() + "\"");
                    }
                }
                else
                {
                    // Fixed mode expects EndRowAddr="5" or the marker "ム셀존로" in the head template.
                    sb_table.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + endrow.ToString() + "\"");

                    sb_table.Replace("ム셀존로", endrow.ToString());
                }

                // EndColAddr is set only for tables without tail rows, and only when endCol_Addr
                // is given. It then needs an entry for this table index. It shares flag 3 with
                // EndRowAddr.
                if (table_tail_linenum[qq] == 0 && endCol_Addr!=null)
                {
                    if (auto_search[3] == '1')
                    {
                        string findd = find_xmlxx_stringbuilder(sb_table, "EndColAddr=\"");
                        if (findd != "")
                        {
                            sb_table.Replace(findd, "EndColAddr=\"" + endCol_Addr[qq] + "\"");
                        }
                    }
                    else
                    {
                        // Fixed mode expects EndColAddr="0" or the marker "ム셀존콜"; the value from
                        // endCol_Addr goes in as given.
                        sb_table.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[qq] + "\"");

                        sb_table.Replace("ム셀존콜", endCol_Addr[qq]);
                    }
                }

                // nonumber is read by position: 0 for the table head, 1 for data cells, 2 for the
                // tail. A '1' fills bare "レ" markers one by one in document order. Anything else
                // fills numbered markers "レ0", "レ1", … from the list.
                if (nonumber[0] == '1')
                {
                    // arr counts the bare markers filled so far.
                    int arr = 0;
                    // Length is read on every pass, so the scan also runs through inserted text;
                    // values must not contain "レ", or it would be filled as another marker.
                    for (int i = 0; i < sb_table.Length; i++)
                    {
                        if (sb_table[i].ToString() == "レ")
                        {
                            // Replaces only the one character at i, so the markers take list
                            // entries left to right. nae_tablehead[qq] needs at least as many
                            // entries as there are bare markers.
                            sb_table.Replace("レ", get_text(nae_tablehead[qq][arr]).Replace("\r\n", linechange), i, 1);
                            arr++;
                        }
                    }
                }
                else
                {
                    if (nae_tablehead != null && nae_tablehead.Count > qq)
                    {
                        // Runs from the highest index down because "レ1" is a prefix of "レ10".
                        // Filling "レ1" first would turn "レ10" into item 1's text followed by "0".
                        for (int i = nae_tablehead[qq].Count - 1; i >= 0; i--)
                        {
                            sb_table.Replace("レ" + i.ToString(), get_text(nae_tablehead[qq][i]).Replace("\r\n", linechange));
                        }
                    }
                }
                // Runs after the replace_tablehead pairs. A pair can therefore blank one of these
                // placeholders first, as the day-plan call does with "○반", and the value here then
                // finds nothing to replace.
                sb_table.Replace("20○○", hakyundo);
                // Example: hakyun "3" turns "○학년" into "3학년".
                sb_table.Replace("○학년", hakyun + "학년");
                sb_table.Replace("○반", aban + "반");
                // The term placeholder is left as it is when hakgi is empty.
                if (hakgi != "")
                {
                    sb_table.Replace("○학기", hakgi + "학기");
                }

                // The finished head enters the document before any data row.
                sb.Append(sb_table);
                sb_table.Clear();

                // Data rows are numbered from rowaddr_st_idx on, using onerow_num addresses per
                // entry. The counter keeps running into the tail, so tail rows follow the last
                // data row.
                int temp_rowaddress = rowaddr_st_idx;
                // tmr1 and tmr2 hold the RowAddr values that fixed mode looks for in t1 and t2.
                List<int> tmr1 = new List<int>();
                List<int> tmr2 = new List<int>();
                // Row addresses the row templates are saved with: t1 starts at rowaddr_st_idx and
                // t2 at the next onerow_num addresses. Example: rowaddr_st_idx 3 and onerow_num 2
                // give t1 rows 3 and 4, and t2 rows 5 and 6.
                for (int i = 0; i < onerow_num; i++)
                {
                    tmr1.Add(i + rowaddr_st_idx);
                    tmr2.Add(i + rowaddr_st_idx + onerow_num);
                }
                for (int ajj = 0; ajj < kkk.Count; ajj++)
                {
                    // Default template and addresses for this entry.
                    List<int> nfv = tmr1;
                    string zzo = ttt_1;
                    // With t2is the first entry uses t1 and every later entry uses t2.
                    if (t2is)
                    {
                        if (ajj != 0)
                        {
                            zzo = ttt_2;
                            nfv = tmr2;
                        }
                    }

                    // The cell-by-cell path is used whenever cellmust is set or merge columns
                    // exist. Only this path can change a single cell's span or leave a cell out.
                    if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
                    {
                        // Row wrapper is written here; fragments hold only cells.
                        sb_table.Append("<ROW>");

                        // Cell texts of this entry in column order.
                        string[] namerr = kkk[ajj].Split('も');
                        List<string> temp_cbf = null;
                        List<string> temp_cs = null;
                        // Per-cell border and char-shape values are used only when the outer list
                        // has exactly one entry per table. Each row string holds one 'も'-separated
                        // value per cell.
                        if(cellborderfill_list != null && cellborderfill_list.Count==nae.Count)
                        {
                           // cellborderfill_list[qq][ajj] is this row's border ids, one per
                           // column.
                           temp_cbf = cellborderfill_list[qq][ajj].Split('も').ToList();
                        }
                        if (charshape_list != null && charshape_list.Count == nae.Count)
                        {
                            temp_cs = charshape_list[qq][ajj].Split('も').ToList();
                        }
                        // The column count comes from the fragments, not from the row text; a row
                        // with fewer cells leaves the extra fragments' text markers unfilled.
                        for (int i = 0; i < cellfile_list.Count; i++)
                        {
                            // Two-digit column index for markers such as "コ00", "よ00" and "レ00".
                            string col_num = conv_2num(i);
                            // Default span unless a merge run starts at this cell.
                            int rowsp = onerow_num;
                            string row_col_key = ajj.ToString() + "_" + i.ToString();
                            // Row and fragment indexes form the same "row_col" key as the merge
                            // pass, so this lookup takes the fragment index to be the column index
                            // used in hapcolum_idx_list. Cells covered by a span from above are
                            // not emitted at all, because the spanning cell already fills their
                            // place in the table grid.
                            if (real_haps.IndexOf(row_col_key) == -1)
                            {
                                // Position of this cell in the run list; its span sits at the same
                                // position in hapscountlst.
                                int iiiiii = hapsallst.IndexOf(row_col_key);
                                if (iiiiii != -1)
                                {
                                    rowsp = hapscountlst[iiiiii];
                                }


                                // Each fragment is one "<CELL …>…</CELL>" piece of the row
                                // template. Its markers are rewritten in sb_row before it joins
                                // the row.
                                sb_row.Append(cellfile_list[i]);
                                if (auto_search[5] == '1')
                                {
                                    string findd = find_xmlxx_stringbuilder(sb_row, "RowSpan=\"");
                                    if (findd != "")
                                    {
                                        // A fragment carries one RowSpan, so replacing every copy
                                        // of the found text is enough here.
                                        sb_row.Replace(findd, "RowSpan=\"" + rowsp.ToString() + "\"");
                                    }
                                }
                                else
                                {
                                    // Fixed mode expects RowSpan="1" or the marker "ム로스" in the
                                    // cell fragment.
                                    sb_row.Replace("RowSpan=\"1\"", "RowSpan=\"" + rowsp.ToString() + "\"");
                                    sb_row.Replace("ム로스", rowsp.ToString());
                                }

                                if (adj_height)
                                {
                                    if (auto_search[4] == '1')
                                    {
                                        string findd = find_xmlxx_stringbuilder(sb_row, "Height=\"");
                                        if (findd != "")
                                        {
                                            sb_row.Replace(findd, "Height=\"" + oneheight.ToString() + "\"");
                                        }
                                    }
                                    else
                                    {
                                        sb_row.Replace("Height=\"1366\"", "Height=\"" + oneheight.ToString() + "\"");

                                        sb_row.Replace("ム높이", oneheight.ToString());
                                    }
                                }




                                // Border id for this column; an empty id puts the default back.
                                if (temp_cbf != null && temp_cbf.Count>=i)
                                {
                                    string vv = temp_cbf[i];
                                    if (vv != "")
                                    {
                                        if (auto_search[0] == '1')
                                        {
                                            string findd = find_xmlxx_stringbuilder(sb_row, "<CELL BorderFill=\"");
                                            if (findd != "")
                                            {
                                                sb_row.Replace(findd, "<CELL BorderFill=\"" + vv + "\"");
                                            }
                                        }
                                        else
                                        {
                                            sb_row.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + vv + "\"");

                                            sb_row.Replace("コ" + col_num, vv);
                                        }
                                    }
                                    else
                                    {
                                        // An empty value puts back "2", the same value the
                                        // fixed-literal search looks for, so the cell keeps the
                                        // template's default border.
                                        sb_row.Replace("コ" + col_num, "2");
                                    }
                                }

                                if (temp_cs != null && temp_cs.Count >= i)
                                {
                                    string vv = temp_cs[i];
                                    if (vv != "")
                                    {
                                        if (auto_search[1] == '1')
                                        {
                                            string findd = find_xmlxx_stringbuilder(sb_row, "<TEXT CharShape=\"");
                                            if (findd != "")
                                            {
                                                sb_row.Replace(findd, "<TEXT CharShape=\"" + vv + "\"");
                                            }
                                        }
                                        else
                                        {
                                            sb_row.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + vv + "\"");
                                            sb_row.Replace("よ" + col_num, vv);
                                        }
                                    }
                                    else
                                    {
                                        // An empty value puts back "3", the char shape the
                                        // fixed-literal search looks for.
                                        sb_row.Replace("よ" + col_num, "3");
                                    }
                                }

                                // A row whose whole text is "ロ" keeps its text markers unfilled.
                                // So do cells beyond the number of values in the row.
                                if (namerr.Length > i && kkk[ajj] != "ロ")
                                {
                                    if (nonumber[1] == '1')
                                    {
                                        // With nonumber[1] set to '1', every bare "レ" in this
                                        // cell's fragment takes this cell's text.
                                        sb_row.Replace("レ", get_text(namerr[i]).Replace("\r\n", linechange));
                                    }
                                    else
                                    {
                                        sb_row.Replace("レ" + col_num, get_text(namerr[i]).Replace("\r\n", linechange));
                                    }
                                }

                            }
                            // For a cell covered from above sb_row is still empty, so nothing is
                            // appended.
                            sb_table.Append(sb_row);
                            sb_row.Clear();

                        }
                        // Closes the row after all its cells.
                        sb_table.Append("</ROW>");
                    }
                    else
                    {
                        
                        // The whole-row path runs only when no merge columns are given, so every
                        // entry keeps a span of onerow_num.
                        int rowsp = onerow_num;
                        // Whole-row template holding every cell of the row.
                        sb_table.Append(zzo);
                        // Only the marker is set here; a literal RowSpan in the template stays as
                        // saved.
                        sb_table.Replace("ム로스", rowsp.ToString());
                        if (adj_height) // 행 높이
                        {
                            if (auto_search[4] == '1')
                            {
                                string findd = find_xmlxx_stringbuilder(sb_table, "Height=\"");
                                if (findd != "")
                                {
                                    sb_table.Replace(findd, "Height=\"" + oneheight.ToString() + "\"");
                                }
                            }
                            else
                            {
                                sb_table.Replace("Height=\"1366\"", "Height=\"" + oneheight.ToString() + "\"");

                                sb_table.Replace("ム높이", oneheight.ToString());
                            }
                        }

                        // Cell texts of this entry; their count decides how many markers are
                        // filled.
                        string[] namerr = kkk[ajj].Split('も');

                        // Cell markers carry two-digit indexes from conv_2num ("レ00", "コ00",
                        // "よ00"). For up to 100 cells this keeps cells 1 and 10 from sharing a
                        // prefix without a reverse-order pass.
                        for (int jjj = 0; jjj < namerr.Length; jjj++) // 테두리 설정 및 텍스트삽입 
                        {

                            string jjjstr = conv_2num(jjj);
                            // Here cellborderfill_list[qq] is read with one value per cell
                            // position, the same for every row. It is used only when it has at
                            // least as many values as the row has cells.
                            if (cellborderfill_list != null && cellborderfill_list[qq].Count >= namerr.Length)
                            {
                                
                                string vv = cellborderfill_list[qq][jjj];
                                if(vv!="")
                                {
                                    sb_table.Replace("コ" + jjjstr, vv);
                                }
                                else
                                {
                                    sb_table.Replace("コ" + jjjstr, "2");
                                }
                            }

                            if (charshape_list != null && charshape_list[qq].Count >= namerr.Length)
                            {
                                string vv = charshape_list[qq][jjj];
                                if (vv != "")
                                {
                                    sb_table.Replace("よ" + jjjstr, vv);
                                }
                                else
                                {
                                    sb_table.Replace("よ" + jjjstr, "3");
                                }
                            }

                            // Numbered markers are filled here cell by cell; bare markers are
                            // handled after the loop.
                            if (nonumber[1] != '1')
                            {
                                sb_table.Replace("レ" + jjjstr, get_text(namerr[jjj]).Replace("\r\n", linechange));
                            }
                        }
                        // Bare markers are filled in document order from this row's cells. The row
                        // needs at least as many cells as the template has bare markers.
                        if (nonumber[1] == '1')
                        {
                            int arr = 0;
                            for (int i = 0; i < sb_table.Length; i++)
                            {
                                if (sb_table[i].ToString() == "レ")
                                {
                                    sb_table.Replace("レ", get_text(namerr[arr]).Replace("\r\n", linechange), i, 1);
                                    arr++;
                                }
                            }
                        }

                    }

                    // Auto mode reads the first RowAddr in the row template as the starting old
                    // address.
                    if (auto_search[6] == '1')
                    {
                        // sb_table holds only the current row here, so the first RowAddr found
                        // belongs to this row.
                        string findd = find_xmlxx_stringbuilder(sb_table, "RowAddr=\"");
                        if (findd != "")
                        {
                            try
                            {
                                // Example: RowAddr="3" becomes RowAddr=レ3レ, whose second piece is
                                // 3.
                                int oldaddr = int.Parse(findd.Replace('"', 'レ').Split('レ')[1]);
                                for (int i = 0; i < onerow_num; i++)
                                {
                                    // Renumbers the template addresses old, old + 1, … in turn to
                                    // the running counter. Each Replace covers the whole row text,
                                    // so all cells in one template row get the same new address.
                                    sb_table.Replace("RowAddr=\"" + oldaddr.ToString() + "\"", "RowAddr=\"" + temp_rowaddress.ToString() + "\"");
                                    // Each further template row has the next old address.
                                    oldaddr += 1;
                                    temp_rowaddress += 1;
                                }
                            }
                            catch
                            {
                                // If the found value is not a number, only that exact attribute
                                // text is replaced and one address is used up.
                                sb_table.Replace(findd, "RowAddr=\"" + temp_rowaddress.ToString() + "\"");
                                temp_rowaddress += 1;
                            }
                        }

                    }
                    else
                    {
                        // Fixed mode expects the row template to carry the nfv addresses, or the
                        // markers "ム로에0", "ム로에1", ….
                        for (int i = 0; i < onerow_num; i++)
                        {
                            // nfv[i] is the saved address of template row i; for t2 these follow
                            // t1's.
                            sb_table.Replace("RowAddr=\"" + nfv[i] + "\"", "RowAddr=\"" + temp_rowaddress.ToString() + "\"");


                            // Marker form of the same address.
                            sb_table.Replace("ム로에" + i.ToString(), temp_rowaddress.ToString());

                            temp_rowaddress += 1;
                        }
                    }

                    // rownae_replace[qq][ajj] holds 'も'-separated "searchヲvalue" pairs for this
                    // row only. The search part is used as given and the value is escaped. Every
                    // pair needs a 'ヲ'. The pairs run after addressing, so they see the finished
                    // row.
                    if(rownae_replace!=null && rownae_replace[qq].Count>ajj)
                    {
                        foreach(string dd1 in rownae_replace[qq][ajj].Split('も'))
                        {
                            string[] dd2 = dd1.Split('ヲ');
                            // dd2[0] is matched literally, so it may name raw markup.
                            sb_table.Replace(dd2[0], get_text(dd2[1]).Replace("\r\n", linechange));
                        }
                    }

                    // Rows are collected in sb_2 so that the は cleanup and nae_replace below touch
                    // only this table's data rows, not its head or tail.
                    sb_2.Append(sb_table);
                    // Empties sb_table for the next entry.
                    sb_table.Clear();



                }

                // Cell values may end in "は" plus a number so that equal-looking cells in a merge
                // column stay apart; the sample rows carry "は0", "は1", "は2". The merge pass
                // compared the values with these suffixes, so stripping must come after it.
                // Suffixes are removed highest number first so that "は1" does not eat the start of
                // "は10", and then any remaining "は" is removed. With dellhap_num 0 the suffixes
                // stay in the output.
                if (dellhap_num > 0)
                {
                    for (int i = dellhap_num; i >= 0; i--)
                    {
                        // Example with dellhap_num 10: "は10" goes first, then "は9" down to "は0".
                        sb_2.Replace("は" + i.ToString(), "");
                    }
                    // Any "は" left, even in plain text, is removed.
                    sb_2.Replace("は", "");
                }


                // nae_replace
                if(nae_replace!=null && nae_replace.Count > qq)
                {
                    // nae_replace pairs have both sides escaped and line breaks converted. They
                    // apply to all data rows of this table after the は cleanup, and each entry
                    // needs a 'ヲ'.
                    foreach(string zz in nae_replace[qq])
                    {
                       // zaz[0] is the text to find and zaz[1] its replacement.
                       string[] zaz = zz.Split('ヲ');
                        sb_2.Replace(get_text(zaz[0]).Replace("\r\n", linechange), get_text(zaz[1]).Replace("\r\n", linechange));
                    }
                }
                // Data rows follow the head already in sb.
                sb.Append(sb_2);
                sb_2.Clear();


                // Tail rows come from t3. With no tail rows the table is just closed.
                if (table_tail_linenum[qq] > 0)
                {
                    // tail2 replaces t3 only for the second table (qq == 1). Every other table
                    // uses t3.
                    if(qq==1 && tail2!="")
                    {
                        // tail2 names a file inside the same template folder.
                        sb_table.Append(get_fromfile(mglss  + tail2));
                    }
                    else
                    {
                        sb_table.Append(get_fromfile(mglss + "t3"));
                    }
                    // Tail pairs run before addressing and marker filling, so they can match the
                    // raw tail template.
                    if(replace_tabletail!=null && replace_tabletail.Count>qq)
                    {
                        foreach(string kl in replace_tabletail[qq])
                        {
                            string[] kk = kl.Split('ヲ');
                            // kk[0] and kk[1] are escaped and their line breaks converted, like
                            // the head pairs.
                            sb_table.Replace(get_text(kk[0]).Replace("\r\n", linechange), get_text(kk[1]).Replace("\r\n", linechange));
                        }
                    }
                    if (auto_search[7] == '1')
                    {

                        // Tail rows are renumbered in two passes through temporary markers. A
                        // single pass would rewrite a new address again when it equals a later old
                        // one: old addresses 3, 4 moved to 4, 5 would first turn 3 into 4, and
                        // then both 4s into 5.
                        string findd = find_xmlxx_stringbuilder(sb_table, "RowAddr=\"");
                        if (findd != "")
                        {
                            try
                            {
                                List<string> asnn = new List<string>();
                                // First tail address, read from the first RowAddr in the tail
                                // template.
                                int oldaddr = int.Parse(findd.Replace('"', 'レ').Split('レ')[1]);
                                for (int i = 0; i < table_tail_linenum[qq]; i++)
                                {
                                    // Temporary markers read "へ00", "へ01", …, one per tail row.
                                    string aaa9999 = "へ" + conv_2num(i);
                                    // Example: old addresses 3 and 4 become "へ00" and "へ01" first.
                                    sb_table.Replace("RowAddr=\"" + oldaddr.ToString() + "\"", aaa9999);

                                    asnn.Add(aaa9999);

                                    oldaddr += 1;
                                }
                                for (int i = 0; i < table_tail_linenum[qq]; i++)
                                {
                                    // Example continued: with the counter at 13, "へ00" becomes 13
                                    // and "へ01" becomes 14.
                                    sb_table.Replace(asnn[i], "RowAddr=\"" + temp_rowaddress.ToString() + "\"");
                                    temp_rowaddress += 1;
                                }
                            }
                            catch
                            {
                                // A non-numeric value is replaced as found and uses up one
                                // address.
                                sb_table.Replace(findd, "RowAddr=\"" + temp_rowaddress.ToString() + "\"");
                                temp_rowaddress += 1;
                            }
                        }

                    }
                    else
                    {
                        // In the first pass every RowAddr="5" in the tail takes the first tail
                        // address. Further tail rows get distinct addresses only through the
                        // markers "ム로에0", "ム로에1", ….
                        for (int i = 0; i < table_tail_linenum[qq]; i++)
                        {
                            // Each pass uses up one address, so the counter ends past all tail
                            // rows.
                            sb_table.Replace("RowAddr=\"5\"", "RowAddr=\"" + temp_rowaddress.ToString() + "\"");

                            sb_table.Replace("ム로에" + i.ToString(), temp_rowaddress.ToString());

                            temp_rowaddress += 1;
                        }
                    }


                    // Bare tail markers take nae_tabletail[qq] entries in document order.
                    if (nonumber[2] == '1')
                    {
                        int arr = 0;
                        for (int i = 0; i < sb_table.Length; i++)
                        {
                            if (sb_table[i].ToString() == "レ")
                            {
                                // nae_tabletail[qq] needs at least as many entries as there are
                                // bare markers in the tail.
                                sb_table.Replace("レ", get_text(nae_tabletail[qq][arr]).Replace("\r\n", linechange), i, 1);
                                arr++;
                            }
                        }
                    }
                    else
                    {
                        if (nae_tabletail != null && nae_tabletail.Count > qq)
                        {
                            for (int i = nae_tabletail[qq].Count - 1; i >= 0; i--)
                            {
                                // Highest index first, so "レ1" does not consume the start of
                                // "レ10".
                                sb_table.Replace("レ" + i.ToString(), get_text(nae_tabletail[qq][i]).Replace("\r\n", linechange));
                            }
                        }
                    }
                    if (hakgi != "")
                    {
                        sb_table.Replace("○학기", hakgi + "학기");
                    }
                    // "○시간" gets the number of data entries, e.g. "12시간" for 12 entries, whatever
                    // onerow_num is.
                    sb_table.Replace("○시간", (kkk.Count).ToString() + "시간");
                }
                else
                {
                    // Without tail rows only the table close is appended, so the head and row
                    // templates must leave the table open for it.
                    sb_table.Append("</TABLE>");
                }


                // Tail or close joins the document after the data rows.
                sb.Append(sb_table);
                sb_table.Clear();
            }





            
            // File b closes the document after the last table.
            sb.Append(get_fromfile(mglss + "b"));

            // An empty name falls back to a fixed default file name.
            if (savefilename == "")
            {
                savefilename = "한글변환파일.hwp";
            }
            else
            {
                // Names longer than five characters get ".hwp" only if they do not already end
                // with it. Shorter names always get it appended.
                if (savefilename.Length > 5)
                {
                    // Example: "report1" becomes "report1.hwp", while "report1.hwp" keeps its
                    // name.
                    if (savefilename.Substring(savefilename.Length - 4) != ".hwp")
                    {
                        savefilename = savefilename + ".hwp";
                    }
                }
                else
                {
                    savefilename = savefilename + ".hwp";
                }
            }

            // Relative to the working directory.
            string filee = "hwp\\" + savefilename;

            // Creates or overwrites the file. The hwp folder under the working directory must
            // already exist.
            StreamWriter srr = new StreamWriter(filee);


            // StreamWriter without an encoding argument writes UTF-8 without a byte order mark.
            srr.Write(sb);
            srr.Close();
            Cursor.Current = Cursors.Default;
            // Opens the saved file with whatever program the shell associates with its extension.
            System.Diagnostics.Process.Start(filee);

        }


        /// <summary>
        /// Example call: two tables of five rows each, merged on their first three columns, with
        /// head markers "レ0"/"レ1" and two tail values per table.
        /// </summary>
        public void hml_maker_sample()
        {
            // 첫배열 - 행 / 두번째배열 여러행
            // 첫리스트 - 행 / 두번째리스트 - 행안에 여러셀
            List<List<string>> nae = new List<List<string>>();


            // Outer list per table, inner list per head value.
            List<List<string>> nae_tablehead = new List<List<string>>();



            List<List<string>> nae_tabletail = new List<List<string>>();



            // Merge column indexes, applied to every table.
            List<int> hapcol_list = new List<int>();

            // First table's rows, eight 'も'-separated cells each.
            List<string> aaaa = new List<string>();
            // The "は0", "は1", "は2" endings are stripped after merging because dellhap_num is 10 in
            // the call below.
            aaaa.Add("주も기간も단원명も성취기준は0も학습주제も차시も쪽수も비고");
            aaaa.Add("주も기간も단원명1も성취기준1は1も학습주제1も차시1も쪽수1も비고1");
            aaaa.Add("주1も기간1も단원명1も성취기준1は1も학습주제2も차시2も쪽수2も비고2");
            aaaa.Add("주1も기간1も단원명2も성취기준1は2も학습주제3も차시3も쪽수3も비고3");
            aaaa.Add("주1も기간2も단원명2も성취기준1は2も학습주제4も차시4も쪽수4も비고4");


            // Second table's rows; column 3 has no "は" endings here.
            List<string> bbbb = new List<string>();
            bbbb.Add("주も기간も단원명も성취기준も학습주제も차시も쪽수も비고");
            bbbb.Add("주も기간も단원명1も성취기준1も학습주제1も차시1も쪽수1も비고1");
            bbbb.Add("주1も기간1も단원명1も성취기준2も학습주제2も차시2も쪽수2も비고2");
            bbbb.Add("주1も기간1も단원명2も성취기준3も학습주제3も차시3も쪽수3も비고3");
            bbbb.Add("주1も기간2も단원명2も성취기준4も학습주제4も차시4も쪽수4も비고4");



            // Two tables, so breakpage puts the second on a new page.
            nae.Add(aaaa);
            nae.Add(bbbb);


            // Values for "レ0" and "レ1" in the first table head.
            List<string> nae_tablehead1 = new List<string>();
            nae_tablehead1.Add("국어과");
            nae_tablehead1.Add("1");

            nae_tablehead.Add(nae_tablehead1);
            List<string> nae_tablehead2 = new List<string>();
            nae_tablehead2.Add("수학과");
            nae_tablehead2.Add("2");

            nae_tablehead.Add(nae_tablehead2);

            // Tail values for "レ0" and "レ1" in each table's t3.
            List<string> nae_tabletail1 = new List<string>();
            List<string> nae_tabletail2 = new List<string>();
            nae_tabletail1.Add("1");
            nae_tabletail2.Add("2");

            nae_tabletail1.Add("12");
            nae_tabletail2.Add("22");
            nae_tabletail.Add(nae_tabletail1);
            nae_tabletail.Add(nae_tabletail2);

            // Columns 0, 1 and 2 merge. Column 0 of the first table reads 주, 주, 주1, 주1, 주1, which
            // gives spans of 2 and 3.
            hapcol_list.Add(0);
            hapcol_list.Add(1);
            hapcol_list.Add(2);

            // Short overload: one tail row per table from t3, file "교과지도계획.hwp", row heights
            // adjusted, portrait, nonumber "000" and dellhap_num 10.
            hml_maker("sj", nae, nae_tablehead, nae_tabletail, null, null, null, "교과지도계획", hapcol_list, true,false,true,"000",10);


        }

        /// <summary>
        /// With nae left empty, the saved document holds only the page head a and the end b, with
        /// no tables.
        /// </summary>
        public void hml_maker_sample2(string syear,string hakgi)
        {
            // 첫배열 - 행 / 두번째배열 여러행
            // 첫리스트 - 행 / 두번째리스트 - 행안에 여러셀
            List<List<string>> nae = new List<List<string>>();

            // All lists stay empty.
            List<List<string>> nae_replace = new List<List<string>>();
            List<List<string>> replace_tablehead = new List<List<string>>();

            List<List<string>> replace_tabletail = new List<List<string>>();

            List<int> table_tail_linenum = new List<int>();
            List<int> hapcol_list = new List<int>();

            // Opened and closed below without running any query.
            OleDbConnection Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Conn_smmd.Open();



            string constring2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";


            // hakgi "0" opens both sj1.mdb and sj2.mdb; "1" or "2" opens only one.
            if (hakgi == "1" || hakgi == "0")
            {
                OleDbConnection Conn_sj1 = new OleDbConnection(constring2);

                Conn_sj1.Open();
                Conn_sj1.Close();
            }
            if (hakgi == "2" || hakgi == "0")
            {
                string constring3 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
                OleDbConnection Conn_sj2 = new OleDbConnection(constring3);

                Conn_sj2.Open();
                Conn_sj2.Close();
            }
            Conn_smmd.Close();

            



            // The builder adds ".hwp", because the name is longer than five characters and lacks
            // it.
            string savefilename = syear + "학년_전과목진도표";
            string pjjj = "sjao";

            // hakyun, hakyundo and aban are "" rather than "a", so nothing is read from the ini
            // files.
            hml_maker(pjjj, nae, null, null, nae_replace, replace_tablehead, replace_tabletail, savefilename, hapcol_list, false, false, true, "000", 0,
                "11111111", 3, table_tail_linenum, "", null, null, null, true, null,0,0, null, false, 1,"","", "", "", "","",null, null);
         

        }



        // 1개란으로 된 hml 출력물
        public void h_sms_dayplan1(List<string> pp_nae, string title)
        {
            // 첫배열 - 행 / 두번째배열 여러행
            // 첫리스트 - 행 / 두번째리스트 - 행안에 여러셀
            List<List<string>> nae = new List<List<string>>();


            // nae_tablehead and nae_tabletail stay empty and null is passed for them; the head is
            // filled only through replace_tablehead.
            List<List<string>> nae_tablehead = new List<List<string>>();

            List<List<string>> nae_tabletail = new List<List<string>>();

            List<List<string>> nae_replace = new List<List<string>>();
            List<List<string>> replace_tablehead = new List<List<string>>();

            List<List<string>> replace_tabletail = new List<List<string>>();

            List<int> table_tail_linenum = new List<int>();
            List<int> hapcol_list = new List<int>();

            // Day plan: one table with three columns taken from fields 2, 3 and 4 of each
            // 'レ'-separated entry, so every entry needs at least five fields. Sorting brings
            // entries with the same leading text together, which the merge on column 0 needs,
            // because only adjacent equal cells merge.
            pp_nae.Sort(); // 배열안의 문자열 순서대로 정렬

            // Three-cell rows for the single table.
            List<string> aaaa = new List<string>();
            foreach (string aa in pp_nae)
            {
                string[] bbbbb = aa.Split('レ');

                // Example: "f0レf1レf2レf3レf4" becomes "f2もf3もf4"; fields 0 and 1 are not read.
                aaaa.Add( bbbbb[2] + "も" + bbbbb[3] + "も" + bbbbb[4] );





            }
            // One table.
            nae.Add(aaaa);

            List<string> temp1 = new List<string>();
            List<string> temp2 = new List<string>();
            // Head pairs put the title in place of the "오늘 일정" text and blank "○반". The blanking
            // runs before the class placeholder is filled, so no class is shown.
            temp1.Add("오늘 일정");
            temp2.Add(title);
            temp1.Add("○반");
            temp2.Add("");

            List<string> kk2 = new List<string>();
            for (int i = 0; i < temp1.Count; i++)
            {
                // Each pair is "searchヲvalue", as the builder expects.
                kk2.Add(temp1[i] + "ヲ" + temp2[i]);
            }
            replace_tablehead.Add(kk2);

            // No tail rows, so the table ends with a bare close and the "○시간" text is not used.
            table_tail_linenum.Add(0);
            // Column 0 merges, so the builder goes cell by cell with fragments cut from t1.
            hapcol_list.Add(0);

           


            // The file name uses the title without spaces, with characters not allowed in file
            // names removed.
            string savefilename = "오늘의일정_" + fix_hwpfilename(title.Replace(" ", ""));
            string pjj = "sms_dayplan1";

            // hakyun, hakyundo and aban are "", so "20○○" disappears and "○학년" becomes "학년" where
            // the head has them.
            hml_maker_h_sms_dayplan1(pjj, nae, null, null, nae_replace, replace_tablehead, null, savefilename, hapcol_list, false, false, true, "000", 0, "11111111", 3, table_tail_linenum,
                "", null, null, null, true, null, 0, 0, null, false,1, "", "", "", "", "", "", null, null);



        }


        /// <summary>
        /// Builds the day-plan document. The flow matches hml_maker except for three points: cell
        /// line breaks use a paragraph shape per column, CharShape 6 is used, and an optional
        /// header fragment goes into t0 at "の".
        /// </summary>
        private void hml_maker_h_sms_dayplan1(string pjj, List<List<string>> nae, List<List<string>> nae_tablehead, List<List<string>> nae_tabletail, List<List<string>> nae_replace
          , List<List<string>> replace_tablehead, List<List<string>> replace_tabletail, string savefilename, List<int> hapcolum_idx_list, bool adj_height, bool garo,
          bool breakpage, string nonumber, int dellhap_num, string auto_search, int rowaddr_st_idx,List<int> table_tail_linenum,
            string tail2, List<List<string>> cellborderfill_list, List<List<string>> charshape_list, List<string> nae_pagehead, bool cellmust,
            List<string> cellfile_list, int line_height, int table_max_height, int[] extra_lines, bool t2is, int onerow_num, 
            string hakgi, string hakyun, string hakyundo, string aban, string dataload_path, string linechangeb, List<List<string>> rownae_replace, List<string> endCol_Addr
            )
        {
            // Wait cursor until the file is written.
            Cursor.Current = Cursors.WaitCursor;
            // The ini lookups below follow the same rules as in hml_maker.
            if (hakyun == "a")
            {
                if (dataload_path == "")
                {
                    hakyun = IniControl.getIni(".\\usd.ini", "login", "ayear");
                }
                else
                {
                    hakyun = IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "ayear");
                }
            }

            if (hakyundo == "a")
            {
                if (dataload_path == "")
                {
                    hakyundo = IniControl.getIni(".\\inis.ini", "ayear", "ayear");
                }
                else
                {
                    hakyundo = IniControl.getIni(".\\" + dataload_path + "\\inis.ini", "ayear", "ayear");
                }
            }

            if (aban == "a")
            {
                if (dataload_path == "")
                {
                    aban = IniControl.getIni(".\\usd.ini", "login", "aban");
                }
                else
                {
                    aban = IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "aban");
                }
            }

            // Template folder sms_dayplan1, or its g subfolder for landscape.
            string mglss = dbpath + pjj + "\\";
            if (garo)
            {
                mglss = dbpath + pjj + "\\g\\";
            }

            // Appended only before a second or later table; the day plan builds one table.
            string pagebreak = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            if (!breakpage)
            {
                pagebreak = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            }
            // Cell line breaks use ParaShape 4 in the first column, 8 in the second and 9 in the
            // third, all with CharShape 6.
            string linechange = "</CHAR></TEXT></P><P ParaShape=\"4\" Style=\"0\"><TEXT CharShape=\"6\"><CHAR>";
            string linechange2 = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"6\"><CHAR>";
            string linechange3 = "</CHAR></TEXT></P><P ParaShape=\"9\" Style=\"0\"><TEXT CharShape=\"6\"><CHAR>";

            // Same four buffers as in hml_maker.
            StringBuilder sb = new StringBuilder(1000000);
            StringBuilder sb_table = new StringBuilder(100000);
            StringBuilder sb_row = new StringBuilder(10000);
            StringBuilder sb_2 = new StringBuilder(50000);
            // Read first, because the header fragment below goes into it.
            string ttt_0 = get_fromfile(mglss + "t0");

            string aabb = "";

            // The third character of the "setting" value switches the extra header fragment, so
            // that value needs at least three characters.
            if (IniControl.getIni(".\\print_monp.ini", "set", "setting")[2].ToString() != "0")
            {
                // The 'レ'-separated values fill "レg0", "レg1", … in the fragment.
                string[] guljae_list = IniControl.getIni(".\\print_monp.ini", "gyangsic", "guljae").Split('レ');
                // gulnum picks fragment file g2, g3 or g4.
                string aabbb = IniControl.getIni(".\\print_monp.ini", "gyangsic", "gulnum");
                // Only fragment files g2, g3 and g4 exist for this choice; any other count leaves
                // the fragment empty.
                if (aabbb == "2" || aabbb == "3" || aabbb == "4")
                {
                    // Fragment read from this layout's own folder.
                    aabb = get_fromfile(mglss + "g" + aabbb);

                    for (int i = 0; i < guljae_list.Length; i++)
                    {
                        // guljae values go in unescaped.
                        aabb = aabb.Replace("レg" + i.ToString(), guljae_list[i]);
                    }
                    // Clears "レg0" to "レg3" when fewer values were given.
                    for (int i = 0; i < 4; i++)
                    {
                        aabb = aabb.Replace("レg" + i.ToString(), "");
                    }
                }
            }
            // "の" in t0 is always replaced, and is removed when no fragment was loaded.
            ttt_0 = ttt_0.Replace("の", aabb);






            // Row template; with cellmust its cells become the fragments.
            string ttt_1 = get_fromfile(mglss + "t1");
            string ttt_2 = "";
            if (t2is)
            {
                ttt_2 = get_fromfile(mglss + "t2");
            }
            List<string> cellfile_strlist = new List<string>();
            // Fragments are cut from t2 or t1 when no list is given, as in hml_maker.
            if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
            {
                if (cellfile_list != null && cellfile_list.Count > 0)
                {
                    for (int i = 0; i < cellfile_list.Count; i++)
                    {
                        cellfile_strlist.Add(get_fromfile(cellfile_list[i]));
                    }
                }
                else if (t2is)
                {
                    cellfile_list = get_celllist(ttt_2);
                }
                else
                {
                    cellfile_list = get_celllist(ttt_1);
                }
            }
            // Page head a, with "ヲ" markers filled when values are given.
            if (nae_pagehead != null && nae_pagehead.Count > 0)
            {
                sb_table.Append(get_fromfile(mglss + "a"));
                for (int i = nae_pagehead.Count - 1; i >= 0; i--)
                {
                    sb_table.Replace("ヲ" + i.ToString(), nae_pagehead[i]);
                }

                sb.Append(sb_table);
                sb_table.Clear();

            }
            else
            {
                sb.Append(get_fromfile(mglss + "a"));
            }

            // Per-table flow as in hml_maker; only the line-break markup differs by column.
            for (int qq = 0; qq < nae.Count; qq++)
            {
                if (qq > 0)
                {
                    sb.Append(pagebreak);
                }
                List<string> kkk = nae[qq];

                // Rows are head rows, plus tail rows, plus onerow_num per entry, as in hml_maker.
                int pprowcount = rowaddr_st_idx + table_tail_linenum[qq] + (kkk.Count * onerow_num);
                // Default row height; the day-plan call passes adj_height false, so it stays.
                int oneheight = 1366;
                if (adj_height && kkk.Count > 0)
                {


                    if (line_height == 0)
                    {
                        line_height = 1366;
                    }
                    int extrai = kkk.Count;
                    if (extra_lines != null && extra_lines.Length > qq)
                    {
                        extrai += extra_lines[qq];
                    }
                    if (table_max_height == 0)
                    {
                        if (garo)
                        {
                            table_max_height = 38000;
                        }
                        else
                        {
                            table_max_height = 62000;
                        }
                    }
                    int maxxheight = extrai * line_height;

                    int gobun = table_max_height - maxxheight;
                    if (gobun > 10)
                    {
                        int giooo = gobun / extrai;
                        oneheight = line_height + giooo;
                    }
                    else if (gobun < -10)
                    {
                        oneheight = line_height + 400;
                    }
                    if (oneheight > 2600)
                    {
                        oneheight = 2600;
                    }

                }

                // Consecutive entries with equal text in a merge column become one tall cell. The
                // first row of a run holds the span, and later rows are left out.
                List<string> hapsallst = new List<string>();//160_0 160_1 161_0 161_1
                List<int> hapscountlst = new List<int>();
                List<string> real_haps = new List<string>();// 합친 셀 덮어 씌우지 않기
                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                {

                    // The day plan merges only column 0, so this runs once.
                    for (int hapidx = 0; hapidx < hapcolum_idx_list.Count; hapidx++)
                    {
                        int oldii = -1;
                        int haps = onerow_num;
                        string bbb = "はzzz";
                        int hcid = hapcolum_idx_list[hapidx];
                        for (int ii = 0; ii < kkk.Count; ii++)
                        {
                            // Each row needs at least hcid + 1 cells.
                            string dim = kkk[ii].Split('も')[hcid];
                            if (bbb == dim)
                            {
                                haps += onerow_num;
                                real_haps.Add(ii.ToString() + "_" + hcid.ToString());
                            }
                            else
                            {
                                if (bbb != "はzzz")
                                {
                                    if (haps != onerow_num)
                                    {
                                        hapsallst.Add(oldii.ToString() + "_" + hcid.ToString());
                                        hapscountlst.Add(haps);
                                    }
                                }

                                oldii = ii;
                                haps = onerow_num;
                                bbb = dim;
                            }
                        }
                        if (bbb != "はzzz")
                        {
                            if (haps != onerow_num)
                            {
                                hapsallst.Add(oldii.ToString() + "_" + hcid.ToString());
                                hapscountlst.Add(haps);
                            }
                        }
                    }
                }




                // Fresh copy of t0, with the header fragment already in it.
                sb_table.Append(ttt_0);
                if (replace_tablehead != null && replace_tablehead.Count > qq)
                {
                    foreach (string kl in replace_tablehead[qq])
                    {
                        string[] kk = kl.Split('ヲ');
                        // Head pairs use linechange, ParaShape 4, for breaks in their values.
                        sb_table.Replace(get_text(kk[0]).Replace("\r\n", linechange), get_text(kk[1]).Replace("\r\n", linechange));
                    }
                }
                // The day-plan call passes "11111111", so every attribute is found by scanning.
                if (auto_search[2] == '1')
                {
                    string findd = find_xmlxx_stringbuilder(sb_table, "RowCount=\"");
                    if (findd != "")
                    {
                        sb_table.Replace(findd, "RowCount=\"" + pprowcount.ToString() + "\"");
                    }
                }
                else
                {
                    sb_table.Replace("RowCount=\"6\"", "RowCount=\"" + pprowcount.ToString() + "\"");

                    sb_table.Replace("ム로카", pprowcount.ToString());
                }

                int endrow = pprowcount - 1;

                if (auto_search[3] == '1')
                {
                    string findd = find_xmlxx_stringbuilder(sb_table, "EndRowAddr=\"");
                    if (findd != "")
                    {
                        sb_table.Replace(findd, "EndRowAddr=\"" + endrow.ToString() + "\"");
                    }
                }
                else
                {
                    sb_table.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + endrow.ToString() + "\"");

                    sb_table.Replace("ム셀존로", endrow.ToString());
                }
                if (table_tail_linenum[qq] == 0 && endCol_Addr != null)
                {
                    if (auto_search[3] == '1')
                    {
                        string findd = find_xmlxx_stringbuilder(sb_table, "EndColAddr=\"");
                        if (findd != "")
                        {
                            sb_table.Replace(findd, "EndColAddr=\"" + endCol_Addr[qq] + "\"");
                        }
                    }
                    else
                    {
                        sb_table.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[qq] + "\"");

                        sb_table.Replace("ム셀존콜", endCol_Addr[qq]);
                    }
                }

                // The day-plan call passes nonumber "000", so numbered markers are used.
                if (nonumber[0] == '1')
                {
                    int arr = 0;
                    for (int i = 0; i < sb_table.Length; i++)
                    {
                        if (sb_table[i].ToString() == "レ")
                        {
                            sb_table.Replace("レ", get_text(nae_tablehead[qq][arr]).Replace("\r\n", linechange), i, 1);
                            arr++;
                        }
                    }
                }
                else
                {
                    if (nae_tablehead != null && nae_tablehead.Count > qq)
                    {
                        for (int i = nae_tablehead[qq].Count - 1; i >= 0; i--)
                        {
                            sb_table.Replace("レ" + i.ToString(), get_text(nae_tablehead[qq][i]).Replace("\r\n", linechange));
                        }
                    }
                }
                // Filled after the head pairs, which have already blanked "○반".
                sb_table.Replace("20○○", hakyundo);
                sb_table.Replace("○학년", hakyun + "학년");
                sb_table.Replace("○반", aban + "반");
                if (hakgi != "")
                {
                    sb_table.Replace("○학기", hakgi + "학기");
                }

                sb.Append(sb_table);
                sb_table.Clear();

                // Data rows start at address rowaddr_st_idx, 3 for the day plan.
                int temp_rowaddress = rowaddr_st_idx;
                List<int> tmr1 = new List<int>();
                List<int> tmr2 = new List<int>();
                for (int i = 0; i < onerow_num; i++)
                {
                    tmr1.Add(i + rowaddr_st_idx);
                    tmr2.Add(i + rowaddr_st_idx + onerow_num);
                }
                for (int ajj = 0; ajj < kkk.Count; ajj++)
                {
                    List<int> nfv = tmr1;
                    string zzo = ttt_1;
                    if (t2is)
                    {
                        if (ajj != 0)
                        {
                            zzo = ttt_2;
                            nfv = tmr2;
                        }
                    }

                    // The day-plan call sets cellmust and merges column 0, so this path always
                    // runs for it.
                    if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
                    {
                        sb_table.Append("<ROW>");

                        // Three texts per row from h_sms_dayplan1.
                        string[] namerr = kkk[ajj].Split('も');
                        List<string> temp_cbf = null;
                        List<string> temp_cs = null;
                        if (cellborderfill_list != null && cellborderfill_list.Count == nae.Count)
                        {
                            temp_cbf = cellborderfill_list[qq][ajj].Split('も').ToList();
                        }
                        if (charshape_list != null && charshape_list.Count == nae.Count)
                        {
                            temp_cs = charshape_list[qq][ajj].Split('も').ToList();
                        }
                        for (int i = 0; i < cellfile_list.Count; i++)
                        {
                            string col_num = conv_2num(i);
                            int rowsp = onerow_num;
                            string row_col_key = ajj.ToString() + "_" + i.ToString();
                            // Cells covered by a span from above are not emitted.
                            if (real_haps.IndexOf(row_col_key) == -1)
                            {
                                // Span of a merged run that starts at this cell.
                                int iiiiii = hapsallst.IndexOf(row_col_key);
                                if (iiiiii != -1)
                                {
                                    rowsp = hapscountlst[iiiiii];
                                }


                                // Fragment for this column, cut from t1.
                                sb_row.Append(cellfile_list[i]);
                                if (auto_search[5] == '1')
                                {
                                    string findd = find_xmlxx_stringbuilder(sb_row, "RowSpan=\"");
                                    if (findd != "")
                                    {
                                        sb_row.Replace(findd, "RowSpan=\"" + rowsp.ToString() + "\"");
                                    }
                                }
                                else
                                {
                                    sb_row.Replace("RowSpan=\"1\"", "RowSpan=\"" + rowsp.ToString() + "\"");
                                    sb_row.Replace("ム로스", rowsp.ToString());
                                }

                                if (adj_height)
                                {
                                    if (auto_search[4] == '1')
                                    {
                                        string findd = find_xmlxx_stringbuilder(sb_row, "Height=\"");
                                        if (findd != "")
                                        {
                                            sb_row.Replace(findd, "Height=\"" + oneheight.ToString() + "\"");
                                        }
                                    }
                                    else
                                    {
                                        sb_row.Replace("Height=\"1366\"", "Height=\"" + oneheight.ToString() + "\"");

                                        sb_row.Replace("ム높이", oneheight.ToString());
                                    }
                                }




                                // The day-plan call passes no border list, so temp_cbf stays null.
                                if (temp_cbf != null && temp_cbf.Count >= i)
                                {
                                    string vv = temp_cbf[i];
                                    if (vv != "")
                                    {
                                        if (auto_search[0] == '1')
                                        {
                                            string findd = find_xmlxx_stringbuilder(sb_row, "<CELL BorderFill=\"");
                                            if (findd != "")
                                            {
                                                sb_row.Replace(findd, "<CELL BorderFill=\"" + vv + "\"");
                                            }
                                        }
                                        else
                                        {
                                            sb_row.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + vv + "\"");

                                            sb_row.Replace("コ" + col_num, vv);
                                        }
                                    }
                                    else
                                    {
                                        sb_row.Replace("コ" + col_num, "2");
                                    }
                                }

                                if (temp_cs != null && temp_cs.Count >= i)
                                {
                                    string vv = temp_cs[i];
                                    if (vv != "")
                                    {
                                        if (auto_search[1] == '1')
                                        {
                                            string findd = find_xmlxx_stringbuilder(sb_row, "<TEXT CharShape=\"");
                                            if (findd != "")
                                            {
                                                sb_row.Replace(findd, "<TEXT CharShape=\"" + vv + "\"");
                                            }
                                        }
                                        else
                                        {
                                            sb_row.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + vv + "\"");
                                            sb_row.Replace("よ" + col_num, vv);
                                        }
                                    }
                                    else
                                    {
                                        sb_row.Replace("よ" + col_num, "3");
                                    }
                                }

                                // The line-break markup depends on the cell's column; columns past
                                // the third use the first one.
                                string lchange = linechange;
                                if (i == 1)
                                {
                                    lchange = linechange2;
                                }
                                else if (i == 2)
                                {
                                    lchange = linechange3;
                                }
                                // Example: "a\r\nb" in the second column becomes a, then a
                                // ParaShape 8 paragraph holding b.
                                if (namerr.Length > i && kkk[ajj] != "ロ")
                                {
                                    if (nonumber[1] == '1')
                                    {
                                        sb_row.Replace("レ", get_text(namerr[i]).Replace("\r\n", lchange));
                                    }
                                    else
                                    {
                                        sb_row.Replace("レ" + col_num, get_text(namerr[i]).Replace("\r\n", lchange));
                                    }
                                }

                            }
                            sb_table.Append(sb_row);
                            sb_row.Clear();

                        }
                        sb_table.Append("</ROW>");
                    }
                    else
                    {

                        // Runs only when cellmust is false and no merge columns exist, which the
                        // day-plan call never passes.
                        int rowsp = onerow_num;
                        sb_table.Append(zzo);
                        sb_table.Replace("ム로스", rowsp.ToString());
                        if (adj_height) // 행 높이
                        {
                            if (auto_search[4] == '1')
                            {
                                string findd = find_xmlxx_stringbuilder(sb_table, "Height=\"");
                                if (findd != "")
                                {
                                    sb_table.Replace(findd, "Height=\"" + oneheight.ToString() + "\"");
                                }
                            }
                            else
                            {
                                sb_table.Replace("Height=\"1366\"", "Height=\"" + oneheight.ToString() + "\"");

                                sb_table.Replace("ム높이", oneheight.ToString());
                            }
                        }

                        string[] namerr = kkk[ajj].Split('も');

                        for (int jjj = 0; jjj < namerr.Length; jjj++) // 테두리 설정 및 텍스트삽입 
                        {

                            string jjjstr = conv_2num(jjj);
                            if (cellborderfill_list != null && cellborderfill_list[qq].Count >= namerr.Length)
                            {

                                string vv = cellborderfill_list[qq][jjj];
                                if (vv != "")
                                {
                                    sb_table.Replace("コ" + jjjstr, vv);
                                }
                                else
                                {
                                    sb_table.Replace("コ" + jjjstr, "2");
                                }
                            }

                            if (charshape_list != null && cellborderfill_list[qq].Count >= namerr.Length)
                            {
                                string vv = cellborderfill_list[qq][jjj];
                                if (vv != "")
                                {
                                    sb_table.Replace("よ" + jjjstr, vv);
                                }
                                else
                                {
                                    sb_table.Replace("よ" + jjjstr, "3");
                                }
                            }

                            if (nonumber[1] != '1')
                            {
                                sb_table.Replace("レ" + jjjstr, get_text(namerr[jjj]).Replace("\r\n", linechange));
                            }
                        }
                        if (nonumber[1] == '1')
                        {
                            int arr = 0;
                            for (int i = 0; i < sb_table.Length; i++)
                            {
                                if (sb_table[i].ToString() == "レ")
                                {
                                    sb_table.Replace("レ", get_text(namerr[arr]).Replace("\r\n", linechange), i, 1);
                                    arr++;
                                }
                            }
                        }

                    }

                    // RowAddr renumbering as in hml_maker.
                    if (auto_search[6] == '1')
                    {
                        string findd = find_xmlxx_stringbuilder(sb_table, "RowAddr=\"");
                        if (findd != "")
                        {
                            try
                            {
                                int oldaddr = int.Parse(findd.Replace('"', 'レ').Split('レ')[1]);
                                for (int i = 0; i < onerow_num; i++)
                                {
                                    sb_table.Replace("RowAddr=\"" + oldaddr.ToString() + "\"", "RowAddr=\"" + temp_rowaddress.ToString() + "\"");
                                    oldaddr += 1;
                                    temp_rowaddress += 1;
                                }
                            }
                            catch
                            {
                                sb_table.Replace(findd, "RowAddr=\"" + temp_rowaddress.ToString() + "\"");
                                temp_rowaddress += 1;
                            }
                        }

                    }
                    else
                    {
                        for (int i = 0; i < onerow_num; i++)
                        {
                            sb_table.Replace("RowAddr=\"" + nfv[i] + "\"", "RowAddr=\"" + temp_rowaddress.ToString() + "\"");


                            sb_table.Replace("ム로에" + i.ToString(), temp_rowaddress.ToString());

                            temp_rowaddress += 1;
                        }
                    }

                    // No per-row pairs in the day plan; rownae_replace is null.
                    if (rownae_replace != null && rownae_replace[qq].Count > ajj)
                    {
                        foreach (string dd1 in rownae_replace[qq][ajj].Split('も'))
                        {
                            string[] dd2 = dd1.Split('ヲ');
                            sb_table.Replace(dd2[0], get_text(dd2[1]).Replace("\r\n", linechange));
                        }
                    }

                    sb_2.Append(sb_table);
                    sb_table.Clear();



                }

                // Strips "は" number suffixes after merging, highest number first.
                if (dellhap_num > 0)
                {
                    for (int i = dellhap_num; i >= 0; i--)
                    {
                        sb_2.Replace("は" + i.ToString(), "");
                    }
                    sb_2.Replace("は", "");
                }


                // nae_replace
                if (nae_replace != null && nae_replace.Count > qq)
                {
                    foreach (string zz in nae_replace[qq])
                    {
                        string[] zaz = zz.Split('ヲ');
                        sb_2.Replace(get_text(zaz[0]).Replace("\r\n", linechange), get_text(zaz[1]).Replace("\r\n", linechange));
                    }
                }
                sb.Append(sb_2);
                sb_2.Clear();


                // table_tail_linenum[0] is 0 for the day plan, so the table is closed directly.
                if (table_tail_linenum[qq] > 0)
                {
                    if (qq == 1 && tail2 != "")
                    {
                        sb_table.Append(get_fromfile(mglss + tail2));
                    }
                    else
                    {
                        sb_table.Append(get_fromfile(mglss + "t3"));
                    }
                    if (replace_tabletail != null && replace_tabletail.Count > qq)
                    {
                        foreach (string kl in replace_tabletail[qq])
                        {
                            string[] kk = kl.Split('ヲ');
                            sb_table.Replace(get_text(kk[0]).Replace("\r\n", linechange), get_text(kk[1]).Replace("\r\n", linechange));
                        }
                    }
                    if (auto_search[7] == '1')
                    {

                        // Two passes through temporary markers keep renumbered tail addresses from
                        // being rewritten again.
                        string findd = find_xmlxx_stringbuilder(sb_table, "RowAddr=\"");
                        if (findd != "")
                        {
                            try
                            {
                                List<string> asnn = new List<string>();
                                int oldaddr = int.Parse(findd.Replace('"', 'レ').Split('レ')[1]);
                                for (int i = 0; i < table_tail_linenum[qq]; i++)
                                {
                                    string aaa9999 = "へ" + conv_2num(i);
                                    sb_table.Replace("RowAddr=\"" + oldaddr.ToString() + "\"", aaa9999);

                                    asnn.Add(aaa9999);

                                    oldaddr += 1;
                                }
                                for (int i = 0; i < table_tail_linenum[qq]; i++)
                                {
                                    sb_table.Replace(asnn[i], "RowAddr=\"" + temp_rowaddress.ToString() + "\"");
                                    temp_rowaddress += 1;
                                }
                            }
                            catch
                            {
                                sb_table.Replace(findd, "RowAddr=\"" + temp_rowaddress.ToString() + "\"");
                                temp_rowaddress += 1;
                            }
                        }

                    }
                    else
                    {
                        for (int i = 0; i < table_tail_linenum[qq]; i++)
                        {
                            sb_table.Replace("RowAddr=\"5\"", "RowAddr=\"" + temp_rowaddress.ToString() + "\"");

                            sb_table.Replace("ム로에" + i.ToString(), temp_rowaddress.ToString());

                            temp_rowaddress += 1;
                        }
                    }


                    if (nonumber[2] == '1')
                    {
                        int arr = 0;
                        for (int i = 0; i < sb_table.Length; i++)
                        {
                            if (sb_table[i].ToString() == "レ")
                            {
                                sb_table.Replace("レ", get_text(nae_tabletail[qq][arr]).Replace("\r\n", linechange), i, 1);
                                arr++;
                            }
                        }
                    }
                    else
                    {
                        if (nae_tabletail != null && nae_tabletail.Count > qq)
                        {
                            for (int i = nae_tabletail[qq].Count - 1; i >= 0; i--)
                            {
                                sb_table.Replace("レ" + i.ToString(), get_text(nae_tabletail[qq][i]).Replace("\r\n", linechange));
                            }
                        }
                    }
                    if (hakgi != "")
                    {
                        sb_table.Replace("○학기", hakgi + "학기");
                    }
                    sb_table.Replace("○시간", (kkk.Count).ToString() + "시간");
                }
                else
                {
                    // Table close, appended after the data rows.
                    sb_table.Append("</TABLE>");
                }


                sb.Append(sb_table);
                sb_table.Clear();
            }






            // Closing file b from the day-plan folder.
            sb.Append(get_fromfile(mglss + "b"));

            // The name from h_sms_dayplan1 is longer than five characters, so ".hwp" is added.
            if (savefilename == "")
            {
                savefilename = "한글변환파일.hwp";
            }
            else
            {
                if (savefilename.Length > 5)
                {
                    if (savefilename.Substring(savefilename.Length - 4) != ".hwp")
                    {
                        savefilename = savefilename + ".hwp";
                    }
                }
                else
                {
                    savefilename = savefilename + ".hwp";
                }
            }

            string filee = "hwp\\" + savefilename;

            // Overwrites any earlier file with the same title.
            StreamWriter srr = new StreamWriter(filee);


            srr.Write(sb);
            srr.Close();
            Cursor.Current = Cursors.Default;
            // Opens the saved day plan with the associated program.
            System.Diagnostics.Process.Start(filee);
        }




        /// <summary>
        /// Week plan with four columns: the date label from field 0, then fields 2, 3 and 4 of each
        /// 'レ'-separated entry. Each entry needs at least five fields, and field 0 must be an
        /// 8-digit yyyyMMdd date or the label is empty.
        /// </summary>
        public void h_sms_weekplan1(List<string> pp_nae, string gigan)
        {
            // Single table built from pp_nae.
            List<List<string>> nae = new List<List<string>>();
            List<List<string>> nae_tablehead = new List<List<string>>();
            List<List<string>> nae_tabletail = new List<List<string>>();
            List<List<string>> nae_replace = new List<List<string>>();
            List<List<string>> replace_tablehead = new List<List<string>>();
            List<List<string>> replace_tabletail = new List<List<string>>();
            List<int> table_tail_linenum = new List<int>();
            List<int> hapcol_list = new List<int>();

            // Wait cursor during sorting and row building; it is reset before the builder, which
            // sets its own.
            Cursor.Current = Cursors.WaitCursor;
            // Sorting puts entries of the same date next to each other, which the merge on the
            // date column needs.
            pp_nae.Sort(); // 배열안의 문자열 순서대로 정렬

            // One four-cell row per entry.
            List<string> aaaa = new List<string>();
            foreach (string aa in pp_nae)
            {
                string[] bbbbb = aa.Split('レ');
                // Field 0 becomes the "M.d(day)" label through get_mmddyy; field 1 is not read.
                aaaa.Add(get_mmddyy(bbbbb[0])  + "も"+ bbbbb[2] + "も" + bbbbb[3] + "も" + bbbbb[4]);
                
            }

            nae.Add(aaaa);

            List<string> temp1 = new List<string>();
            List<string> temp2 = new List<string>();
            // Head pairs: "○○기간" becomes gigan and "○반" is blanked.
            temp1.Add("○○기간");
            temp2.Add(gigan);
            temp1.Add("○반");
            temp2.Add("");
            List<string> kk2 = new List<string>();
            for (int i = 0; i < temp1.Count; i++)
            {
                kk2.Add(temp1[i] + "ヲ" + temp2[i]);
            }
            replace_tablehead.Add(kk2);
            // No tail rows.
            table_tail_linenum.Add(0);

            List<string> kk3 = new List<string>();
            List<string> kk4 = new List<string>();
            // Blanks the day markers "ロ일" … "ロ토" across the rows.
            foreach (string d1 in new string[] { "일", "월", "화", "수", "목", "금", "토" })
            {
                // Pairs with empty values remove these texts from the data rows.
                kk3.Add("ロ" + d1);
                kk4.Add("");

            }
            // Blanks the markers "0の" to "8の".
            for (int i = 0; i < 9; i++)
            {
                // Markers "0の" to "8の" are removed the same way.
                kk3.Add(i.ToString() + "の");
                kk4.Add("");

            }
            List<string> kk5 = new List<string>();
            for (int i = 0; i < kk3.Count; i++)
            {
                kk5.Add(kk3[i] + "ヲ" + kk4[i]);
            }
            // Run over the data rows after the は cleanup.
            nae_replace.Add(kk5);


            // Merges both the date column and the second column when neighbouring rows repeat
            // them.
            hapcol_list.Add(0);
            hapcol_list.Add(1);

            Cursor.Current = Cursors.Default;

            // Title without spaces and without characters barred from file names.
            string savefilename = "주간일정_" + fix_hwpfilename(gigan.Replace(" ", ""));
            string pjj = "sms_weekplan1";

            // cellmust true with merges on columns 0 and 1, so fragments are cut from t1;
            // adj_height false keeps the template heights.
            hml_maker_h_sms_weekplan1(pjj, nae, null, null, nae_replace, replace_tablehead, null, savefilename, hapcol_list, false, false, true, "000", 0, "11111111", 3, table_tail_linenum,
                "", null, null, null, true, null, 0, 0, null, false, 1,"", "", "", "", "","", null, null);


        }




        /// <summary>
        /// Builds the week-plan document like hml_maker, with column-specific line breaks and the
        /// optional header fragment at "の" in t0.
        /// </summary>
        private void hml_maker_h_sms_weekplan1(string pjj, List<List<string>> nae, List<List<string>> nae_tablehead, List<List<string>> nae_tabletail, List<List<string>> nae_replace
           , List<List<string>> replace_tablehead, List<List<string>> replace_tabletail, string savefilename, List<int> hapcolum_idx_list, bool adj_height, bool garo,
           bool breakpage, string nonumber, int dellhap_num, string auto_search, int rowaddr_st_idx,List<int> table_tail_linenum,
           string tail2, List<List<string>> cellborderfill_list, List<List<string>> charshape_list, List<string> nae_pagehead,
           bool cellmust, List<string> cellfile_list, int line_height, int table_max_height, 
           int[] extra_lines, bool t2is, int onerow_num, string hakgi, 
           string hakyun, string hakyundo, string aban, string dataload_path, string linechangeb,
           List<List<string>> rownae_replace, List<string> endCol_Addr)
        {
            // Wait cursor again for the build itself.
            Cursor.Current = Cursors.WaitCursor;
            if (hakyun == "a")
            {
                if (dataload_path == "")
                {
                    hakyun = IniControl.getIni(".\\usd.ini", "login", "ayear");
                }
                else
                {
                    hakyun = IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "ayear");
                }
            }

            if (hakyundo == "a")
            {
                if (dataload_path == "")
                {
                    hakyundo = IniControl.getIni(".\\inis.ini", "ayear", "ayear");
                }
                else
                {
                    hakyundo = IniControl.getIni(".\\" + dataload_path + "\\inis.ini", "ayear", "ayear");
                }
            }

            if (aban == "a")
            {
                if (dataload_path == "")
                {
                    aban = IniControl.getIni(".\\usd.ini", "login", "aban");
                }
                else
                {
                    aban = IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "aban");
                }
            }

            // Template folder sms_weekplan1, or g under it for landscape.
            string mglss = dbpath + pjj + "\\";
            if (garo)
            {
                mglss = dbpath + pjj + "\\g\\";
            }

            string pagebreak = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            if (!breakpage)
            {
                pagebreak = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            }
            // Cell line breaks per column: ParaShape 4 with CharShape 7 for the date column, then
            // 4/6, 8/6 and 9/6. Columns past the fourth use the first.
            string linechange = "</CHAR></TEXT></P><P ParaShape=\"4\" Style=\"0\"><TEXT CharShape=\"7\"><CHAR>";
            string linechange2 = "</CHAR></TEXT></P><P ParaShape=\"4\" Style=\"0\"><TEXT CharShape=\"6\"><CHAR>";
            string linechange3 = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"6\"><CHAR>";
            string linechange4 = "</CHAR></TEXT></P><P ParaShape=\"9\" Style=\"0\"><TEXT CharShape=\"6\"><CHAR>";

            StringBuilder sb = new StringBuilder(1000000);
            StringBuilder sb_table = new StringBuilder(100000);
            StringBuilder sb_row = new StringBuilder(10000);
            StringBuilder sb_2 = new StringBuilder(50000);
            // Read first so the header fragment can go into it.
            string ttt_0 = get_fromfile(mglss + "t0");

            string aabb = "";

            // The third character of the "setting" value switches the extra header fragment, which
            // is loaded from this template folder.
            if (IniControl.getIni(".\\print_monp.ini", "set", "setting")[2].ToString() != "0")
            {
                string[] guljae_list = IniControl.getIni(".\\print_monp.ini", "gyangsic", "guljae").Split('レ');
                string aabbb = IniControl.getIni(".\\print_monp.ini", "gyangsic", "gulnum");
                if (aabbb == "2" || aabbb == "3" || aabbb == "4")
                {
                    // g2, g3 or g4 from the same template folder.
                    aabb = get_fromfile(mglss + "g" + aabbb);

                    for (int i = 0; i < guljae_list.Length; i++)
                    {
                        aabb = aabb.Replace("レg" + i.ToString(), guljae_list[i]);
                    }
                    for (int i = 0; i < 4; i++)
                    {
                        aabb = aabb.Replace("レg" + i.ToString(), "");
                    }
                }
            }
            // Applied once; every table head copies this t0.
            ttt_0 = ttt_0.Replace("の", aabb);



            // Row template whose cells become the fragments.
            string ttt_1 = get_fromfile(mglss + "t1");
            string ttt_2 = "";
            if (t2is)
            {
                ttt_2 = get_fromfile(mglss + "t2");
            }
            List<string> cellfile_strlist = new List<string>();
            // h_sms_weekplan1 always gives merge columns, so fragments are cut here.
            if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
            {
                if (cellfile_list != null && cellfile_list.Count > 0)
                {
                    for (int i = 0; i < cellfile_list.Count; i++)
                    {
                        cellfile_strlist.Add(get_fromfile(cellfile_list[i]));
                    }
                }
                else if (t2is)
                {
                    cellfile_list = get_celllist(ttt_2);
                }
                else
                {
                    cellfile_list = get_celllist(ttt_1);
                }
            }
            // No page-head values in this layout, since nae_pagehead is null.
            if (nae_pagehead != null && nae_pagehead.Count > 0)
            {
                sb_table.Append(get_fromfile(mglss + "a"));
                for (int i = nae_pagehead.Count - 1; i >= 0; i--)
                {
                    sb_table.Replace("ヲ" + i.ToString(), nae_pagehead[i]);
                }

                sb.Append(sb_table);
                sb_table.Clear();

            }
            else
            {
                sb.Append(get_fromfile(mglss + "a"));
            }

            // One table in this layout.
            for (int qq = 0; qq < nae.Count; qq++)
            {
                if (qq > 0)
                {
                    sb.Append(pagebreak);
                }
                List<string> kkk = nae[qq];

                // Example: 3 head rows, no tail and 12 entries give RowCount 15 and EndRowAddr 14.
                int pprowcount = rowaddr_st_idx + table_tail_linenum[qq] + (kkk.Count * onerow_num);
                int oneheight = 1366;
                if (adj_height && kkk.Count > 0)
                {


                    if (line_height == 0)
                    {
                        line_height = 1366;
                    }
                    int extrai = kkk.Count;
                    if (extra_lines != null && extra_lines.Length > qq)
                    {
                        extrai += extra_lines[qq];
                    }
                    if (table_max_height == 0)
                    {
                        if (garo)
                        {
                            table_max_height = 38000;
                        }
                        else
                        {
                            table_max_height = 62000;
                        }
                    }
                    int maxxheight = extrai * line_height;

                    int gobun = table_max_height - maxxheight;
                    if (gobun > 10)
                    {
                        int giooo = gobun / extrai;
                        oneheight = line_height + giooo;
                    }
                    else if (gobun < -10)
                    {
                        oneheight = line_height + 400;
                    }
                    if (oneheight > 2600)
                    {
                        oneheight = 2600;
                    }

                }

                // Runs for columns 0 and 1: the date label and the second field.
                List<string> hapsallst = new List<string>();//160_0 160_1 161_0 161_1
                List<int> hapscountlst = new List<int>();
                List<string> real_haps = new List<string>();// 합친 셀 덮어 씌우지 않기
                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                {

                    for (int hapidx = 0; hapidx < hapcolum_idx_list.Count; hapidx++)
                    {
                        int oldii = -1;
                        int haps = onerow_num;
                        string bbb = "はzzz";
                        int hcid = hapcolum_idx_list[hapidx];
                        for (int ii = 0; ii < kkk.Count; ii++)
                        {
                            // Labels are compared exactly, so entries of one date merge.
                            string dim = kkk[ii].Split('も')[hcid];
                            if (bbb == dim)
                            {
                                haps += onerow_num;
                                real_haps.Add(ii.ToString() + "_" + hcid.ToString());
                            }
                            else
                            {
                                if (bbb != "はzzz")
                                {
                                    if (haps != onerow_num)
                                    {
                                        hapsallst.Add(oldii.ToString() + "_" + hcid.ToString());
                                        hapscountlst.Add(haps);
                                    }
                                }

                                oldii = ii;
                                haps = onerow_num;
                                bbb = dim;
                            }
                        }
                        if (bbb != "はzzz")
                        {
                            if (haps != onerow_num)
                            {
                                hapsallst.Add(oldii.ToString() + "_" + hcid.ToString());
                                hapscountlst.Add(haps);
                            }
                        }
                    }
                }




                sb_table.Append(ttt_0);
                // Pairs set the period text and blank "○반".
                if (replace_tablehead != null && replace_tablehead.Count > qq)
                {
                    foreach (string kl in replace_tablehead[qq])
                    {
                        string[] kk = kl.Split('ヲ');
                        sb_table.Replace(get_text(kk[0]).Replace("\r\n", linechange), get_text(kk[1]).Replace("\r\n", linechange));
                    }
                }
                if (auto_search[2] == '1')
                {
                    string findd = find_xmlxx_stringbuilder(sb_table, "RowCount=\"");
                    if (findd != "")
                    {
                        sb_table.Replace(findd, "RowCount=\"" + pprowcount.ToString() + "\"");
                    }
                }
                else
                {
                    sb_table.Replace("RowCount=\"6\"", "RowCount=\"" + pprowcount.ToString() + "\"");

                    sb_table.Replace("ム로카", pprowcount.ToString());
                }

                int endrow = pprowcount - 1;

                if (auto_search[3] == '1')
                {
                    string findd = find_xmlxx_stringbuilder(sb_table, "EndRowAddr=\"");
                    if (findd != "")
                    {
                        sb_table.Replace(findd, "EndRowAddr=\"" + endrow.ToString() + "\"");
                    }
                }
                else
                {
                    sb_table.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + endrow.ToString() + "\"");

                    sb_table.Replace("ム셀존로", endrow.ToString());
                }

                if (table_tail_linenum[qq] == 0 && endCol_Addr != null)
                {
                    if (auto_search[3] == '1')
                    {
                        string findd = find_xmlxx_stringbuilder(sb_table, "EndColAddr=\"");
                        if (findd != "")
                        {
                            sb_table.Replace(findd, "EndColAddr=\"" + endCol_Addr[qq] + "\"");
                        }
                    }
                    else
                    {
                        sb_table.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[qq] + "\"");

                        sb_table.Replace("ム셀존콜", endCol_Addr[qq]);
                    }
                }

                if (nonumber[0] == '1')
                {
                    int arr = 0;
                    for (int i = 0; i < sb_table.Length; i++)
                    {
                        if (sb_table[i].ToString() == "レ")
                        {
                            sb_table.Replace("レ", get_text(nae_tablehead[qq][arr]).Replace("\r\n", linechange), i, 1);
                            arr++;
                        }
                    }
                }
                else
                {
                    if (nae_tablehead != null && nae_tablehead.Count > qq)
                    {
                        for (int i = nae_tablehead[qq].Count - 1; i >= 0; i--)
                        {
                            sb_table.Replace("レ" + i.ToString(), get_text(nae_tablehead[qq][i]).Replace("\r\n", linechange));
                        }
                    }
                }
                sb_table.Replace("20○○", hakyundo);
                sb_table.Replace("○학년", hakyun + "학년");
                sb_table.Replace("○반", aban + "반");
                if (hakgi != "")
                {
                    sb_table.Replace("○학기", hakgi + "학기");
                }

                sb.Append(sb_table);
                sb_table.Clear();

                // Row addresses start after the 3 head rows.
                int temp_rowaddress = rowaddr_st_idx;
                List<int> tmr1 = new List<int>();
                List<int> tmr2 = new List<int>();
                for (int i = 0; i < onerow_num; i++)
                {
                    tmr1.Add(i + rowaddr_st_idx);
                    tmr2.Add(i + rowaddr_st_idx + onerow_num);
                }
                for (int ajj = 0; ajj < kkk.Count; ajj++)
                {
                    List<int> nfv = tmr1;
                    string zzo = ttt_1;
                    if (t2is)
                    {
                        if (ajj != 0)
                        {
                            zzo = ttt_2;
                            nfv = tmr2;
                        }
                    }

                    // Always taken for the week plan.
                    if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
                    {
                        sb_table.Append("<ROW>");

                        // Four texts: the label, then fields 2, 3 and 4.
                        string[] namerr = kkk[ajj].Split('も');
                        List<string> temp_cbf = null;
                        List<string> temp_cs = null;
                        if (cellborderfill_list != null && cellborderfill_list.Count == nae.Count)
                        {
                            temp_cbf = cellborderfill_list[qq][ajj].Split('も').ToList();
                        }
                        if (charshape_list != null && charshape_list.Count == nae.Count)
                        {
                            temp_cs = charshape_list[qq][ajj].Split('も').ToList();
                        }
                        for (int i = 0; i < cellfile_list.Count; i++)
                        {
                            string col_num = conv_2num(i);
                            int rowsp = onerow_num;
                            string row_col_key = ajj.ToString() + "_" + i.ToString();
                            // Covered cells are left out, so the merged date cell fills their
                            // place.
                            if (real_haps.IndexOf(row_col_key) == -1)
                            {
                                int iiiiii = hapsallst.IndexOf(row_col_key);
                                if (iiiiii != -1)
                                {
                                    rowsp = hapscountlst[iiiiii];
                                }


                                sb_row.Append(cellfile_list[i]);
                                if (auto_search[5] == '1')
                                {
                                    string findd = find_xmlxx_stringbuilder(sb_row, "RowSpan=\"");
                                    if (findd != "")
                                    {
                                        sb_row.Replace(findd, "RowSpan=\"" + rowsp.ToString() + "\"");
                                    }
                                }
                                else
                                {
                                    sb_row.Replace("RowSpan=\"1\"", "RowSpan=\"" + rowsp.ToString() + "\"");
                                    sb_row.Replace("ム로스", rowsp.ToString());
                                }

                                if (adj_height)
                                {
                                    if (auto_search[4] == '1')
                                    {
                                        string findd = find_xmlxx_stringbuilder(sb_row, "Height=\"");
                                        if (findd != "")
                                        {
                                            sb_row.Replace(findd, "Height=\"" + oneheight.ToString() + "\"");
                                        }
                                    }
                                    else
                                    {
                                        sb_row.Replace("Height=\"1366\"", "Height=\"" + oneheight.ToString() + "\"");

                                        sb_row.Replace("ム높이", oneheight.ToString());
                                    }
                                }




                                if (temp_cbf != null && temp_cbf.Count >= i)
                                {
                                    string vv = temp_cbf[i];
                                    if (vv != "")
                                    {
                                        if (auto_search[0] == '1')
                                        {
                                            string findd = find_xmlxx_stringbuilder(sb_row, "<CELL BorderFill=\"");
                                            if (findd != "")
                                            {
                                                sb_row.Replace(findd, "<CELL BorderFill=\"" + vv + "\"");
                                            }
                                        }
                                        else
                                        {
                                            sb_row.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + vv + "\"");

                                            sb_row.Replace("コ" + col_num, vv);
                                        }
                                    }
                                    else
                                    {
                                        sb_row.Replace("コ" + col_num, "2");
                                    }
                                }

                                if (temp_cs != null && temp_cs.Count >= i)
                                {
                                    string vv = temp_cs[i];
                                    if (vv != "")
                                    {
                                        if (auto_search[1] == '1')
                                        {
                                            string findd = find_xmlxx_stringbuilder(sb_row, "<TEXT CharShape=\"");
                                            if (findd != "")
                                            {
                                                sb_row.Replace(findd, "<TEXT CharShape=\"" + vv + "\"");
                                            }
                                        }
                                        else
                                        {
                                            sb_row.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + vv + "\"");
                                            sb_row.Replace("よ" + col_num, vv);
                                        }
                                    }
                                    else
                                    {
                                        sb_row.Replace("よ" + col_num, "3");
                                    }
                                }

                                // Picks the line-break markup for the current column.
                                string lchange = linechange;
                                if (i == 1)
                                {
                                    lchange = linechange2;
                                }
                                else if (i == 2)
                                {
                                    lchange = linechange3;
                                }
                                else if (i == 3)
                                {
                                    lchange = linechange4;
                                }
                                // Example: "a\r\nb" in the date column becomes a, then a paragraph
                                // with ParaShape 4 and CharShape 7 holding b.
                                if (namerr.Length > i && kkk[ajj] != "ロ")
                                {
                                    if (nonumber[1] == '1')
                                    {
                                        sb_row.Replace("レ", get_text(namerr[i]).Replace("\r\n", lchange));
                                    }
                                    else
                                    {
                                        sb_row.Replace("レ" + col_num, get_text(namerr[i]).Replace("\r\n", lchange));
                                    }
                                }

                            }
                            sb_table.Append(sb_row);
                            sb_row.Clear();

                        }
                        sb_table.Append("</ROW>");
                    }
                    else
                    {

                        // Whole-row path, not reached from h_sms_weekplan1.
                        int rowsp = onerow_num;
                        sb_table.Append(zzo);
                        sb_table.Replace("ム로스", rowsp.ToString());
                        if (adj_height) // 행 높이
                        {
                            if (auto_search[4] == '1')
                            {
                                string findd = find_xmlxx_stringbuilder(sb_table, "Height=\"");
                                if (findd != "")
                                {
                                    sb_table.Replace(findd, "Height=\"" + oneheight.ToString() + "\"");
                                }
                            }
                            else
                            {
                                sb_table.Replace("Height=\"1366\"", "Height=\"" + oneheight.ToString() + "\"");

                                sb_table.Replace("ム높이", oneheight.ToString());
                            }
                        }

                        string[] namerr = kkk[ajj].Split('も');

                        for (int jjj = 0; jjj < namerr.Length; jjj++) // 테두리 설정 및 텍스트삽입 
                        {

                            string jjjstr = conv_2num(jjj);
                            if (cellborderfill_list != null && cellborderfill_list[qq].Count >= namerr.Length)
                            {

                                string vv = cellborderfill_list[qq][jjj];
                                if (vv != "")
                                {
                                    sb_table.Replace("コ" + jjjstr, vv);
                                }
                                else
                                {
                                    sb_table.Replace("コ" + jjjstr, "2");
                                }
                            }

                            if (charshape_list != null && cellborderfill_list[qq].Count >= namerr.Length)
                            {
                                string vv = cellborderfill_list[qq][jjj];
                                if (vv != "")
                                {
                                    sb_table.Replace("よ" + jjjstr, vv);
                                }
                                else
                                {
                                    sb_table.Replace("よ" + jjjstr, "3");
                                }
                            }

                            if (nonumber[1] != '1')
                            {
                                sb_table.Replace("レ" + jjjstr, get_text(namerr[jjj]).Replace("\r\n", linechange));
                            }
                        }
                        if (nonumber[1] == '1')
                        {
                            int arr = 0;
                            for (int i = 0; i < sb_table.Length; i++)
                            {
                                if (sb_table[i].ToString() == "レ")
                                {
                                    sb_table.Replace("レ", get_text(namerr[arr]).Replace("\r\n", linechange), i, 1);
                                    arr++;
                                }
                            }
                        }

                    }

                    if (auto_search[6] == '1')
                    {
                        string findd = find_xmlxx_stringbuilder(sb_table, "RowAddr=\"");
                        if (findd != "")
                        {
                            try
                            {
                                int oldaddr = int.Parse(findd.Replace('"', 'レ').Split('レ')[1]);
                                for (int i = 0; i < onerow_num; i++)
                                {
                                    sb_table.Replace("RowAddr=\"" + oldaddr.ToString() + "\"", "RowAddr=\"" + temp_rowaddress.ToString() + "\"");
                                    oldaddr += 1;
                                    temp_rowaddress += 1;
                                }
                            }
                            catch
                            {
                                sb_table.Replace(findd, "RowAddr=\"" + temp_rowaddress.ToString() + "\"");
                                temp_rowaddress += 1;
                            }
                        }

                    }
                    else
                    {
                        for (int i = 0; i < onerow_num; i++)
                        {
                            sb_table.Replace("RowAddr=\"" + nfv[i] + "\"", "RowAddr=\"" + temp_rowaddress.ToString() + "\"");


                            sb_table.Replace("ム로에" + i.ToString(), temp_rowaddress.ToString());

                            temp_rowaddress += 1;
                        }
                    }

                    if (rownae_replace != null && rownae_replace[qq].Count > ajj)
                    {
                        foreach (string dd1 in rownae_replace[qq][ajj].Split('も'))
                        {
                            string[] dd2 = dd1.Split('ヲ');
                            sb_table.Replace(dd2[0], get_text(dd2[1]).Replace("\r\n", linechange));
                        }
                    }

                    sb_2.Append(sb_table);
                    sb_table.Clear();



                }

                if (dellhap_num > 0)
                {
                    for (int i = dellhap_num; i >= 0; i--)
                    {
                        sb_2.Replace("は" + i.ToString(), "");
                    }
                    sb_2.Replace("は", "");
                }


                // nae_replace
                if (nae_replace != null && nae_replace.Count > qq)
                {
                    foreach (string zz in nae_replace[qq])
                    {
                        string[] zaz = zz.Split('ヲ');
                        sb_2.Replace(get_text(zaz[0]).Replace("\r\n", linechange), get_text(zaz[1]).Replace("\r\n", linechange));
                    }
                }
                sb.Append(sb_2);
                sb_2.Clear();


                // No tail in this layout, so only the close is appended.
                if (table_tail_linenum[qq] > 0)
                {
                    if (qq == 1 && tail2 != "")
                    {
                        sb_table.Append(get_fromfile(mglss + tail2));
                    }
                    else
                    {
                        sb_table.Append(get_fromfile(mglss + "t3"));
                    }
                    if (replace_tabletail != null && replace_tabletail.Count > qq)
                    {
                        foreach (string kl in replace_tabletail[qq])
                        {
                            string[] kk = kl.Split('ヲ');
                            sb_table.Replace(get_text(kk[0]).Replace("\r\n", linechange), get_text(kk[1]).Replace("\r\n", linechange));
                        }
                    }
                    if (auto_search[7] == '1')
                    {

                        string findd = find_xmlxx_stringbuilder(sb_table, "RowAddr=\"");
                        if (findd != "")
                        {
                            try
                            {
                                List<string> asnn = new List<string>();
                                int oldaddr = int.Parse(findd.Replace('"', 'レ').Split('レ')[1]);
                                for (int i = 0; i < table_tail_linenum[qq]; i++)
                                {
                                    string aaa9999 = "へ" + conv_2num(i);
                                    sb_table.Replace("RowAddr=\"" + oldaddr.ToString() + "\"", aaa9999);

                                    asnn.Add(aaa9999);

                                    oldaddr += 1;
                                }
                                for (int i = 0; i < table_tail_linenum[qq]; i++)
                                {
                                    sb_table.Replace(asnn[i], "RowAddr=\"" + temp_rowaddress.ToString() + "\"");
                                    temp_rowaddress += 1;
                                }
                            }
                            catch
                            {
                                sb_table.Replace(findd, "RowAddr=\"" + temp_rowaddress.ToString() + "\"");
                                temp_rowaddress += 1;
                            }
                        }

                    }
                    else
                    {
                        for (int i = 0; i < table_tail_linenum[qq]; i++)
                        {
                            sb_table.Replace("RowAddr=\"5\"", "RowAddr=\"" + temp_rowaddress.ToString() + "\"");

                            sb_table.Replace("ム로에" + i.ToString(), temp_rowaddress.ToString());

                            temp_rowaddress += 1;
                        }
                    }


                    if (nonumber[2] == '1')
                    {
                        int arr = 0;
                        for (int i = 0; i < sb_table.Length; i++)
                        {
                            if (sb_table[i].ToString() == "レ")
                            {
                                sb_table.Replace("レ", get_text(nae_tabletail[qq][arr]).Replace("\r\n", linechange), i, 1);
                                arr++;
                            }
                        }
                    }
                    else
                    {
                        if (nae_tabletail != null && nae_tabletail.Count > qq)
                        {
                            for (int i = nae_tabletail[qq].Count - 1; i >= 0; i--)
                            {
                                sb_table.Replace("レ" + i.ToString(), get_text(nae_tabletail[qq][i]).Replace("\r\n", linechange));
                            }
                        }
                    }
                    if (hakgi != "")
                    {
                        sb_table.Replace("○학기", hakgi + "학기");
                    }
                    sb_table.Replace("○시간", (kkk.Count).ToString() + "시간");
                }
                else
                {
                    sb_table.Append("</TABLE>");
                }


                sb.Append(sb_table);
                sb_table.Clear();
            }

            // Closing file b from the week-plan folder.
            sb.Append(get_fromfile(mglss + "b"));

            if (savefilename == "")
            {
                savefilename = "한글변환파일.hwp";
            }
            else
            {
                if (savefilename.Length > 5)
                {
                    if (savefilename.Substring(savefilename.Length - 4) != ".hwp")
                    {
                        savefilename = savefilename + ".hwp";
                    }
                }
                else
                {
                    savefilename = savefilename + ".hwp";
                }
            }

            string filee = "hwp\\" + savefilename;

            StreamWriter srr = new StreamWriter(filee);


            srr.Write(sb);
            srr.Close();
            Cursor.Current = Cursors.Default;
            // Opens the saved week plan.
            System.Diagnostics.Process.Start(filee);
        }



        /// <summary>
        /// Turns a yyyyMMdd text into "M.d(day)" with the Korean day name. Month and day are not
        /// zero-padded. Text that is not 8 characters long gives "".
        /// </summary>
        private string get_mmddyy(string ymd)
        {
            if (ymd.Length != 8)
            {
                return "";
            }
            // An 8-character text that is not a valid date throws FormatException.
            var dateToBeChecked = DateTime.ParseExact(ymd, "yyyyMMdd", null);
            // Month and day are ints, so single digits are not padded.
            var month = dateToBeChecked.Month;
            var day = dateToBeChecked.Day;
            // Korean day name for that date.
            var dayOfWeek = GetDayOfWeek(dateToBeChecked);

            return month + "." + day + "(" + dayOfWeek + ")";

        }

        /// <summary>
        /// Single-syllable Korean day name for any DayOfWeek; it does not depend on the current
        /// culture.
        /// </summary>
        private string GetDayOfWeek(DateTime dateTime)
        {
            DayOfWeek dow = dateTime.DayOfWeek;
            // Stays empty only for a value outside the seven cases, which DateTime.DayOfWeek does
            // not return.
            string dowString = string.Empty;
            switch (dow)
            {
                case DayOfWeek.Monday:
                    dowString = "월";
                    break;
                case DayOfWeek.Tuesday:
                    dowString = "화";
                    break;
                case DayOfWeek.Wednesday:
                    dowString = "수";
                    break;
                case DayOfWeek.Thursday:
                    dowString = "목";
                    break;
                case DayOfWeek.Friday:
                    dowString = "금";
                    break;
                case DayOfWeek.Saturday:
                    dowString = "토";
                    break;
                case DayOfWeek.Sunday:
                    dowString = "일";
                    break;
            }

            return dowString;
        }


        /// <summary>
        /// Week plan with one column per category in njj. Entries of the same date are grouped into
        /// one row by fix_njj, and the category names become the column heads.
        /// </summary>
        public void h_sms_weekplan2(List<string> pp_nae, string gigan, List<string> njj)
        {
            // Single table built from pp_nae grouped by date.
            List<List<string>> nae = new List<List<string>>();
            List<List<string>> nae_tablehead = new List<List<string>>();
            List<List<string>> nae_tabletail = new List<List<string>>();
            List<List<string>> nae_replace = new List<List<string>>();
            List<List<string>> replace_tablehead = new List<List<string>>();
            List<List<string>> replace_tabletail = new List<List<string>>();
            List<int> table_tail_linenum = new List<int>();
            List<int> hapcol_list = new List<int>();

            Cursor.Current = Cursors.WaitCursor;
            // Sorting puts the dates in order before fix_njj collects them.
            pp_nae.Sort(); // 배열안의 문자열 순서대로 정렬

            // One row per date: the label, then one cell per njj category, then an empty trailing
            // field.
            List<string> aaaa = fix_njj(pp_nae, njj);

            List<string> bbbb = new List<string>();
            foreach (string aa in aaaa)
            {
                bbbb.Add(aa);

            }
            nae.Add(bbbb);
            List<string> temp1 = new List<string>();
            List<string> temp2 = new List<string>();
            temp1.Add("○○기간");
            temp2.Add(gigan);
            temp1.Add("○반");
            temp2.Add("");

            // Column heads are the markers "レ0", "レ1", … in t0, filled with the category names.
            for (int i = 0; i < njj.Count; i++)
            {
                // Example: njj [행사, 기타] fills "レ0" with 행사 and "レ1" with 기타 in the head.
                temp1.Add("レ" + i.ToString());
                temp2.Add(njj[i]);
            }

            List<string> kk2 = new List<string>();
            for (int i = 0; i < temp1.Count; i++)
            {
                kk2.Add(temp1[i] + "ヲ" + temp2[i]);
            }
            replace_tablehead.Add(kk2);
            // No tail rows; the table ends with a bare close.
            table_tail_linenum.Add(0);

            List<string> kk3 = new List<string>();
            List<string> kk4 = new List<string>();
            // Day markers are blanked as in h_sms_weekplan1; there are no digit markers here.
            foreach (string d1 in new string[] { "일", "월", "화", "수", "목", "금", "토" })
            {
                kk3.Add("ロ" + d1);
                kk4.Add("");
            }
          
            List<string> kk5 = new List<string>();
            for (int i = 0; i < kk3.Count; i++)
            {
                kk5.Add(kk3[i] + "ヲ" + kk4[i]);
            }
            nae_replace.Add(kk5);

            // Only the date column is merged.
            hapcol_list.Add(0);

           

            Cursor.Current = Cursors.Default;

            string savefilename = "주간일정_" + fix_hwpfilename(gigan.Replace(" ", ""));
            // A template set must exist for each category count, e.g. sms_weekplan2\4 for four
            // categories.
            string pjj = "sms_weekplan2\\";
            // Example: four categories give "sms_weekplan2\4".
            int maxx = njj.Count;
            pjj = pjj + maxx.ToString();
            Cursor.Current = Cursors.Default;
            // Merges column 0 only, with cellmust true.
            hml_maker_h_sms_weekplan2(pjj, nae, null, null, nae_replace, replace_tablehead, null, savefilename, hapcol_list, false, false, true, "000", 0, "11111111", 3, table_tail_linenum,
                "", null, null, null, true, null, 0, 0, null, false, 1, "","", "", "", "", "",null, null);
        }



        /// <summary>
        /// Builds the category week plan like hml_maker, with one paragraph shape for all line
        /// breaks and the optional header fragment at "の" in t0.
        /// </summary>
        private void hml_maker_h_sms_weekplan2(string pjj, List<List<string>> nae, List<List<string>> nae_tablehead, List<List<string>> nae_tabletail, List<List<string>> nae_replace
         , List<List<string>> replace_tablehead, List<List<string>> replace_tabletail, string savefilename, List<int> hapcolum_idx_list, bool adj_height, bool garo,
         bool breakpage, string nonumber, int dellhap_num, string auto_search, int rowaddr_st_idx,List<int> table_tail_linenum,
         string tail2, List<List<string>> cellborderfill_list, List<List<string>> charshape_list, List<string> nae_pagehead, 
         bool cellmust,List<string> cellfile_list, int line_height, int table_max_height, int[] extra_lines, bool t2is, int onerow_num, 
         string hakgi, string hakyun, string hakyundo, string aban,
         string dataload_path,string linechangeb, List<List<string>> rownae_replace, List<string> endCol_Addr)
        {
            // Wait cursor for the build.
            Cursor.Current = Cursors.WaitCursor;
            if (hakyun == "a")
            {
                if (dataload_path == "")
                {
                    hakyun = IniControl.getIni(".\\usd.ini", "login", "ayear");
                }
                else
                {
                    hakyun = IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "ayear");
                }
            }

            if (hakyundo == "a")
            {
                if (dataload_path == "")
                {
                    hakyundo = IniControl.getIni(".\\inis.ini", "ayear", "ayear");
                }
                else
                {
                    hakyundo = IniControl.getIni(".\\" + dataload_path + "\\inis.ini", "ayear", "ayear");
                }
            }

            if (aban == "a")
            {
                if (dataload_path == "")
                {
                    aban = IniControl.getIni(".\\usd.ini", "login", "aban");
                }
                else
                {
                    aban = IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "aban");
                }
            }

            // pjj already holds the category-count subfolder.
            string mglss = dbpath + pjj + "\\";
            if (garo)
            {
                mglss = dbpath + pjj + "\\g\\";
            }

            string pagebreak = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            if (!breakpage)
            {
                pagebreak = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            }
            // All cell line breaks use ParaShape 9 with CharShape 6.
            string linechange = "</CHAR></TEXT></P><P ParaShape=\"9\" Style=\"0\"><TEXT CharShape=\"6\"><CHAR>";

            StringBuilder sb = new StringBuilder(1000000);
            StringBuilder sb_table = new StringBuilder(100000);
            StringBuilder sb_row = new StringBuilder(10000);
            StringBuilder sb_2 = new StringBuilder(50000);
            // Head template of the category-count folder.
            string ttt_0 = get_fromfile(mglss + "t0");

            string aabb = "";

            if (IniControl.getIni(".\\print_monp.ini", "set", "setting")[2].ToString() != "0")
            {

                string[] guljae_list = IniControl.getIni(".\\print_monp.ini", "gyangsic", "guljae").Split('レ');
                string aabbb = IniControl.getIni(".\\print_monp.ini", "gyangsic", "gulnum");
                if (aabbb == "2" || aabbb == "3" || aabbb == "4")
                {
                    // The header fragment is loaded from the sms_weekplan2 folder itself, not from
                    // the subfolder for the category count.
                    aabb = get_fromfile(dbpath + "sms_weekplan2\\g" + aabbb);

                    for (int i = 0; i < guljae_list.Length; i++)
                    {
                        aabb = aabb.Replace("レg" + i.ToString(), guljae_list[i]);
                    }
                    for (int i = 0; i < 4; i++)
                    {
                        aabb = aabb.Replace("レg" + i.ToString(), "");
                    }
                }
            }
            // Splices the fragment into t0, or removes "の" when none was loaded.
            ttt_0 = ttt_0.Replace("の", aabb);

            string ttt_1 = get_fromfile(mglss + "t1");
            string ttt_2 = "";
            if (t2is)
            {
                ttt_2 = get_fromfile(mglss + "t2");
            }
            List<string> cellfile_strlist = new List<string>();
            // Always taken here, because column 0 merges.
            if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
            {
                if (cellfile_list != null && cellfile_list.Count > 0)
                {
                    for (int i = 0; i < cellfile_list.Count; i++)
                    {
                        cellfile_strlist.Add(get_fromfile(cellfile_list[i]));
                    }
                }
                else if (t2is)
                {
                    cellfile_list = get_celllist(ttt_2);
                }
                else
                {
                    cellfile_list = get_celllist(ttt_1);
                }
            }
            if (nae_pagehead != null && nae_pagehead.Count > 0)
            {
                sb_table.Append(get_fromfile(mglss + "a"));
                for (int i = nae_pagehead.Count - 1; i >= 0; i--)
                {
                    sb_table.Replace("ヲ" + i.ToString(), nae_pagehead[i]);
                }

                sb.Append(sb_table);
                sb_table.Clear();

            }
            else
            {
                sb.Append(get_fromfile(mglss + "a"));
            }

            // One table.
            for (int qq = 0; qq < nae.Count; qq++)
            {
                if (qq > 0)
                {
                    sb.Append(pagebreak);
                }
                List<string> kkk = nae[qq];

                int pprowcount = rowaddr_st_idx + table_tail_linenum[qq] + (kkk.Count * onerow_num);
                int oneheight = 1366;
                if (adj_height && kkk.Count > 0)
                {


                    if (line_height == 0)
                    {
                        line_height = 1366;
                    }
                    int extrai = kkk.Count;
                    if (extra_lines != null && extra_lines.Length > qq)
                    {
                        extrai += extra_lines[qq];
                    }
                    if (table_max_height == 0)
                    {
                        if (garo)
                        {
                            table_max_height = 38000;
                        }
                        else
                        {
                            table_max_height = 62000;
                        }
                    }
                    int maxxheight = extrai * line_height;

                    int gobun = table_max_height - maxxheight;
                    if (gobun > 10)
                    {
                        int giooo = gobun / extrai;
                        oneheight = line_height + giooo;
                    }
                    else if (gobun < -10)
                    {
                        oneheight = line_height + 400;
                    }
                    if (oneheight > 2600)
                    {
                        oneheight = 2600;
                    }

                }

                List<string> hapsallst = new List<string>();//160_0 160_1 161_0 161_1
                List<int> hapscountlst = new List<int>();
                List<string> real_haps = new List<string>();// 합친 셀 덮어 씌우지 않기
                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                {

                    for (int hapidx = 0; hapidx < hapcolum_idx_list.Count; hapidx++)
                    {
                        int oldii = -1;
                        int haps = onerow_num;
                        string bbb = "はzzz";
                        int hcid = hapcolum_idx_list[hapidx];
                        for (int ii = 0; ii < kkk.Count; ii++)
                        {
                            // Labels are compared as text; fix_njj gives one row per distinct date
                            // field.
                            string dim = kkk[ii].Split('も')[hcid];
                            if (bbb == dim)
                            {
                                haps += onerow_num;
                                real_haps.Add(ii.ToString() + "_" + hcid.ToString());
                            }
                            else
                            {
                                if (bbb != "はzzz")
                                {
                                    if (haps != onerow_num)
                                    {
                                        hapsallst.Add(oldii.ToString() + "_" + hcid.ToString());
                                        hapscountlst.Add(haps);
                                    }
                                }

                                oldii = ii;
                                haps = onerow_num;
                                bbb = dim;
                            }
                        }
                        if (bbb != "はzzz")
                        {
                            if (haps != onerow_num)
                            {
                                hapsallst.Add(oldii.ToString() + "_" + hcid.ToString());
                                hapscountlst.Add(haps);
                            }
                        }
                    }
                }




                sb_table.Append(ttt_0);
                if (replace_tablehead != null && replace_tablehead.Count > qq)
                {
                    foreach (string kl in replace_tablehead[qq])
                    {
                        string[] kk = kl.Split('ヲ');
                        // All head values use the ParaShape 9 line break.
                        sb_table.Replace(get_text(kk[0]).Replace("\r\n", linechange), get_text(kk[1]).Replace("\r\n", linechange));
                    }
                }
                if (auto_search[2] == '1')
                {
                    string findd = find_xmlxx_stringbuilder(sb_table, "RowCount=\"");
                    if (findd != "")
                    {
                        sb_table.Replace(findd, "RowCount=\"" + pprowcount.ToString() + "\"");
                    }
                }
                else
                {
                    sb_table.Replace("RowCount=\"6\"", "RowCount=\"" + pprowcount.ToString() + "\"");

                    sb_table.Replace("ム로카", pprowcount.ToString());
                }

                int endrow = pprowcount - 1;

                if (auto_search[3] == '1')
                {
                    string findd = find_xmlxx_stringbuilder(sb_table, "EndRowAddr=\"");
                    if (findd != "")
                    {
                        sb_table.Replace(findd, "EndRowAddr=\"" + endrow.ToString() + "\"");
                    }
                }
                else
                {
                    sb_table.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + endrow.ToString() + "\"");

                    sb_table.Replace("ム셀존로", endrow.ToString());
                }
                if (table_tail_linenum[qq] == 0 && endCol_Addr != null)
                {
                    if (auto_search[3] == '1')
                    {
                        string findd = find_xmlxx_stringbuilder(sb_table, "EndColAddr=\"");
                        if (findd != "")
                        {
                            sb_table.Replace(findd, "EndColAddr=\"" + endCol_Addr[qq] + "\"");
                        }
                    }
                    else
                    {
                        sb_table.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[qq] + "\"");

                        sb_table.Replace("ム셀존콜", endCol_Addr[qq]);
                    }
                }

                if (nonumber[0] == '1')
                {
                    int arr = 0;
                    for (int i = 0; i < sb_table.Length; i++)
                    {
                        if (sb_table[i].ToString() == "レ")
                        {
                            sb_table.Replace("レ", get_text(nae_tablehead[qq][arr]).Replace("\r\n", linechange), i, 1);
                            arr++;
                        }
                    }
                }
                else
                {
                    if (nae_tablehead != null && nae_tablehead.Count > qq)
                    {
                        for (int i = nae_tablehead[qq].Count - 1; i >= 0; i--)
                        {
                            sb_table.Replace("レ" + i.ToString(), get_text(nae_tablehead[qq][i]).Replace("\r\n", linechange));
                        }
                    }
                }
                sb_table.Replace("20○○", hakyundo);
                sb_table.Replace("○학년", hakyun + "학년");
                sb_table.Replace("○반", aban + "반");
                if (hakgi != "")
                {
                    sb_table.Replace("○학기", hakgi + "학기");
                }

                sb.Append(sb_table);
                sb_table.Clear();

                int temp_rowaddress = rowaddr_st_idx;
                List<int> tmr1 = new List<int>();
                List<int> tmr2 = new List<int>();
                for (int i = 0; i < onerow_num; i++)
                {
                    tmr1.Add(i + rowaddr_st_idx);
                    tmr2.Add(i + rowaddr_st_idx + onerow_num);
                }
                for (int ajj = 0; ajj < kkk.Count; ajj++)
                {
                    List<int> nfv = tmr1;
                    string zzo = ttt_1;
                    if (t2is)
                    {
                        if (ajj != 0)
                        {
                            zzo = ttt_2;
                            nfv = tmr2;
                        }
                    }

                    if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
                    {
                        sb_table.Append("<ROW>");

                        string[] namerr = kkk[ajj].Split('も');
                        List<string> temp_cbf = null;
                        List<string> temp_cs = null;
                        if (cellborderfill_list != null && cellborderfill_list.Count == nae.Count)
                        {
                            temp_cbf = cellborderfill_list[qq][ajj].Split('も').ToList();
                        }
                        if (charshape_list != null && charshape_list.Count == nae.Count)
                        {
                            temp_cs = charshape_list[qq][ajj].Split('も').ToList();
                        }
                        // One fragment per cell of t1.
                        for (int i = 0; i < cellfile_list.Count; i++)
                        {
                            string col_num = conv_2num(i);
                            int rowsp = onerow_num;
                            string row_col_key = ajj.ToString() + "_" + i.ToString();
                            if (real_haps.IndexOf(row_col_key) == -1)
                            {
                                int iiiiii = hapsallst.IndexOf(row_col_key);
                                if (iiiiii != -1)
                                {
                                    rowsp = hapscountlst[iiiiii];
                                }


                                sb_row.Append(cellfile_list[i]);
                                if (auto_search[5] == '1')
                                {
                                    string findd = find_xmlxx_stringbuilder(sb_row, "RowSpan=\"");
                                    if (findd != "")
                                    {
                                        sb_row.Replace(findd, "RowSpan=\"" + rowsp.ToString() + "\"");
                                    }
                                }
                                else
                                {
                                    sb_row.Replace("RowSpan=\"1\"", "RowSpan=\"" + rowsp.ToString() + "\"");
                                    sb_row.Replace("ム로스", rowsp.ToString());
                                }

                                if (adj_height)
                                {
                                    if (auto_search[4] == '1')
                                    {
                                        string findd = find_xmlxx_stringbuilder(sb_row, "Height=\"");
                                        if (findd != "")
                                        {
                                            sb_row.Replace(findd, "Height=\"" + oneheight.ToString() + "\"");
                                        }
                                    }
                                    else
                                    {
                                        sb_row.Replace("Height=\"1366\"", "Height=\"" + oneheight.ToString() + "\"");

                                        sb_row.Replace("ム높이", oneheight.ToString());
                                    }
                                }




                                if (temp_cbf != null && temp_cbf.Count >= i)
                                {
                                    string vv = temp_cbf[i];
                                    if (vv != "")
                                    {
                                        if (auto_search[0] == '1')
                                        {
                                            string findd = find_xmlxx_stringbuilder(sb_row, "<CELL BorderFill=\"");
                                            if (findd != "")
                                            {
                                                sb_row.Replace(findd, "<CELL BorderFill=\"" + vv + "\"");
                                            }
                                        }
                                        else
                                        {
                                            sb_row.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + vv + "\"");

                                            sb_row.Replace("コ" + col_num, vv);
                                        }
                                    }
                                    else
                                    {
                                        sb_row.Replace("コ" + col_num, "2");
                                    }
                                }

                                if (temp_cs != null && temp_cs.Count >= i)
                                {
                                    string vv = temp_cs[i];
                                    if (vv != "")
                                    {
                                        if (auto_search[1] == '1')
                                        {
                                            string findd = find_xmlxx_stringbuilder(sb_row, "<TEXT CharShape=\"");
                                            if (findd != "")
                                            {
                                                sb_row.Replace(findd, "<TEXT CharShape=\"" + vv + "\"");
                                            }
                                        }
                                        else
                                        {
                                            sb_row.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + vv + "\"");
                                            sb_row.Replace("よ" + col_num, vv);
                                        }
                                    }
                                    else
                                    {
                                        sb_row.Replace("よ" + col_num, "3");
                                    }
                                }

                                // Cell texts go in with the single ParaShape 9 break.
                                if (namerr.Length > i && kkk[ajj] != "ロ")
                                {
                                    if (nonumber[1] == '1')
                                    {
                                        sb_row.Replace("レ", get_text(namerr[i]).Replace("\r\n", linechange));
                                    }
                                    else
                                    {
                                        sb_row.Replace("レ" + col_num, get_text(namerr[i]).Replace("\r\n", linechange));
                                    }
                                }

                            }
                            sb_table.Append(sb_row);
                            sb_row.Clear();

                        }
                        sb_table.Append("</ROW>");
                    }
                    else
                    {

                        int rowsp = onerow_num;
                        sb_table.Append(zzo);
                        sb_table.Replace("ム로스", rowsp.ToString());
                        if (adj_height) // 행 높이
                        {
                            if (auto_search[4] == '1')
                            {
                                string findd = find_xmlxx_stringbuilder(sb_table, "Height=\"");
                                if (findd != "")
                                {
                                    sb_table.Replace(findd, "Height=\"" + oneheight.ToString() + "\"");
                                }
                            }
                            else
                            {
                                sb_table.Replace("Height=\"1366\"", "Height=\"" + oneheight.ToString() + "\"");

                                sb_table.Replace("ム높이", oneheight.ToString());
                            }
                        }

                        string[] namerr = kkk[ajj].Split('も');

                        for (int jjj = 0; jjj < namerr.Length; jjj++) // 테두리 설정 및 텍스트삽입 
                        {

                            string jjjstr = conv_2num(jjj);
                            if (cellborderfill_list != null && cellborderfill_list[qq].Count >= namerr.Length)
                            {

                                string vv = cellborderfill_list[qq][jjj];
                                if (vv != "")
                                {
                                    sb_table.Replace("コ" + jjjstr, vv);
                                }
                                else
                                {
                                    sb_table.Replace("コ" + jjjstr, "2");
                                }
                            }

                            if (charshape_list != null && cellborderfill_list[qq].Count >= namerr.Length)
                            {
                                string vv = cellborderfill_list[qq][jjj];
                                if (vv != "")
                                {
                                    sb_table.Replace("よ" + jjjstr, vv);
                                }
                                else
                                {
                                    sb_table.Replace("よ" + jjjstr, "3");
                                }
                            }

                            if (nonumber[1] != '1')
                            {
                                sb_table.Replace("レ" + jjjstr, get_text(namerr[jjj]).Replace("\r\n", linechange));
                            }
                        }
                        if (nonumber[1] == '1')
                        {
                            int arr = 0;
                            for (int i = 0; i < sb_table.Length; i++)
                            {
                                if (sb_table[i].ToString() == "レ")
                                {
                                    sb_table.Replace("レ", get_text(namerr[arr]).Replace("\r\n", linechange), i, 1);
                                    arr++;
                                }
                            }
                        }

                    }

                    if (auto_search[6] == '1')
                    {
                        string findd = find_xmlxx_stringbuilder(sb_table, "RowAddr=\"");
                        if (findd != "")
                        {
                            try
                            {
                                int oldaddr = int.Parse(findd.Replace('"', 'レ').Split('レ')[1]);
                                for (int i = 0; i < onerow_num; i++)
                                {
                                    sb_table.Replace("RowAddr=\"" + oldaddr.ToString() + "\"", "RowAddr=\"" + temp_rowaddress.ToString() + "\"");
                                    oldaddr += 1;
                                    temp_rowaddress += 1;
                                }
                            }
                            catch
                            {
                                sb_table.Replace(findd, "RowAddr=\"" + temp_rowaddress.ToString() + "\"");
                                temp_rowaddress += 1;
                            }
                        }

                    }
                    else
                    {
                        for (int i = 0; i < onerow_num; i++)
                        {
                            sb_table.Replace("RowAddr=\"" + nfv[i] + "\"", "RowAddr=\"" + temp_rowaddress.ToString() + "\"");


                            sb_table.Replace("ム로에" + i.ToString(), temp_rowaddress.ToString());

                            temp_rowaddress += 1;
                        }
                    }
                    if (rownae_replace != null && rownae_replace[qq].Count > ajj)
                    {
                        foreach (string dd1 in rownae_replace[qq][ajj].Split('も'))
                        {
                            string[] dd2 = dd1.Split('ヲ');
                            sb_table.Replace(dd2[0], get_text(dd2[1]).Replace("\r\n", linechange));
                        }
                    }
                    sb_2.Append(sb_table);
                    sb_table.Clear();



                }

                if (dellhap_num > 0)
                {
                    for (int i = dellhap_num; i >= 0; i--)
                    {
                        sb_2.Replace("は" + i.ToString(), "");
                    }
                    sb_2.Replace("は", "");
                }


                // nae_replace
                if (nae_replace != null && nae_replace.Count > qq)
                {
                    foreach (string zz in nae_replace[qq])
                    {
                        string[] zaz = zz.Split('ヲ');
                        sb_2.Replace(get_text(zaz[0]).Replace("\r\n", linechange), get_text(zaz[1]).Replace("\r\n", linechange));
                    }
                }
                sb.Append(sb_2);
                sb_2.Clear();


                if (table_tail_linenum[qq] > 0)
                {
                    if (qq == 1 && tail2 != "")
                    {
                        sb_table.Append(get_fromfile(mglss + tail2));
                    }
                    else
                    {
                        sb_table.Append(get_fromfile(mglss + "t3"));
                    }
                    if (replace_tabletail != null && replace_tabletail.Count > qq)
                    {
                        foreach (string kl in replace_tabletail[qq])
                        {
                            string[] kk = kl.Split('ヲ');
                            sb_table.Replace(get_text(kk[0]).Replace("\r\n", linechange), get_text(kk[1]).Replace("\r\n", linechange));
                        }
                    }
                    if (auto_search[7] == '1')
                    {

                        string findd = find_xmlxx_stringbuilder(sb_table, "RowAddr=\"");
                        if (findd != "")
                        {
                            try
                            {
                                List<string> asnn = new List<string>();
                                int oldaddr = int.Parse(findd.Replace('"', 'レ').Split('レ')[1]);
                                for (int i = 0; i < table_tail_linenum[qq]; i++)
                                {
                                    string aaa9999 = "へ" + conv_2num(i);
                                    sb_table.Replace("RowAddr=\"" + oldaddr.ToString() + "\"", aaa9999);

                                    asnn.Add(aaa9999);

                                    oldaddr += 1;
                                }
                                for (int i = 0; i < table_tail_linenum[qq]; i++)
                                {
                                    sb_table.Replace(asnn[i], "RowAddr=\"" + temp_rowaddress.ToString() + "\"");
                                    temp_rowaddress += 1;
                                }
                            }
                            catch
                            {
                                sb_table.Replace(findd, "RowAddr=\"" + temp_rowaddress.ToString() + "\"");
                                temp_rowaddress += 1;
                            }
                        }

                    }
                    else
                    {
                        for (int i = 0; i < table_tail_linenum[qq]; i++)
                        {
                            sb_table.Replace("RowAddr=\"5\"", "RowAddr=\"" + temp_rowaddress.ToString() + "\"");

                            sb_table.Replace("ム로에" + i.ToString(), temp_rowaddress.ToString());

                            temp_rowaddress += 1;
                        }
                    }


                    if (nonumber[2] == '1')
                    {
                        int arr = 0;
                        for (int i = 0; i < sb_table.Length; i++)
                        {
                            if (sb_table[i].ToString() == "レ")
                            {
                                sb_table.Replace("レ", get_text(nae_tabletail[qq][arr]).Replace("\r\n", linechange), i, 1);
                                arr++;
                            }
                        }
                    }
                    else
                    {
                        if (nae_tabletail != null && nae_tabletail.Count > qq)
                        {
                            for (int i = nae_tabletail[qq].Count - 1; i >= 0; i--)
                            {
                                sb_table.Replace("レ" + i.ToString(), get_text(nae_tabletail[qq][i]).Replace("\r\n", linechange));
                            }
                        }
                    }
                    if (hakgi != "")
                    {
                        sb_table.Replace("○학기", hakgi + "학기");
                    }
                    sb_table.Replace("○시간", (kkk.Count).ToString() + "시간");
                }
                else
                {
                    // Bare close after the data rows.
                    sb_table.Append("</TABLE>");
                }


                sb.Append(sb_table);
                sb_table.Clear();
            }

            // File b from the category-count folder.
            sb.Append(get_fromfile(mglss + "b"));

            if (savefilename == "")
            {
                savefilename = "한글변환파일.hwp";
            }
            else
            {
                if (savefilename.Length > 5)
                {
                    if (savefilename.Substring(savefilename.Length - 4) != ".hwp")
                    {
                        savefilename = savefilename + ".hwp";
                    }
                }
                else
                {
                    savefilename = savefilename + ".hwp";
                }
            }

            string filee = "hwp\\" + savefilename;

            StreamWriter srr = new StreamWriter(filee);


            srr.Write(sb);
            srr.Close();
            Cursor.Current = Cursors.Default;
            System.Diagnostics.Process.Start(filee);
        }

       
        /// <summary>
        /// Turns entries into one row per date: the date label, then one cell per category in njj.
        /// Each cell is followed by 'も', so every row ends with an empty extra field.
        /// </summary>
        private List<string> fix_njj(List<string> pp_nae, List<string> njj)
        {
            // Rows in date order.
            List<string> final = new List<string>();
            // Distinct date fields.
            List<string> yy = new List<string>();
            foreach (string mc in pp_nae)
            {
                // Each entry needs at least four 'レ' fields: 0 the date, 2 the category and 3 the
                // text.
                string[] iijj = mc.Split('レ');
                // Dates are kept in first-seen order; pp_nae arrives sorted.
                if (!yy.Contains(iijj[0]))
                {
                    yy.Add(iijj[0]);
                }
            }

            // Entries whose category is not in njj go to the "기타" column when njj has one, and are
            // dropped otherwise.
            int gg = njj.IndexOf("기타");

            // One row per distinct date.
            foreach (string mc in yy)
            {
                // One empty cell per category.
                List<string> gg2 = new List<string>();
                foreach (string gi in njj)
                {
                    gg2.Add("");
                }
                // All entries are scanned again for each date.
                foreach (string mc2 in pp_nae)
                {
                    string[] iijj = mc2.Split('レ');
                    if (iijj[0] == mc)
                    {
                        // Only the part of the category field before the first 'ロ' is matched.
                        int fg = njj.IndexOf(fix_jj_add(iijj[2]));
                        if (fg == -1)
                        {
                            if (gg != -1)
                            {
                                // Several entries of the same date and category are gathered into
                                // one cell.
                                gg2[gg] = get_njj_nae(gg2[gg], iijj[3]);
                            }
                        }
                        else
                        {
                            gg2[fg] = get_njj_nae(gg2[fg], iijj[3]);
                        }
                    }
                }
                string ggh = "";
                foreach (string gg3 in gg2)
                {
                    ggh += gg3 + "も";

                }
                // Example with njj [A, 기타] and entries "dレ-レAレx" and "dレ-レZレy": Z is not in njj,
                // so y goes to 기타, giving the label + "も◈xも◈yも".
                final.Add(get_mmddyy(mc) + "も" + ggh);
            }

            return final;
        }

        /// <summary>
        /// Adds an item to a cell's text with a "◈" bullet, one item per line. Example: "" + "x"
        /// gives "◈x", and then + "y" gives "◈x\r\n◈y". An empty new item leaves the text
        /// unchanged.
        /// </summary>
        private string get_njj_nae(string pre, string neww)
        {
            string lineee = "◈";
            if (pre == "" && neww == "")
            {
                return "";
            }
            else if (pre == "" && neww != "")
            {
                return lineee + neww;
            }
            else if (pre != "" && neww == "")
            {
                return pre;
            }
            else
            {
                return pre + "\r\n" + lineee + neww;
            }
        }

        /// <summary>
        /// Text before the first 'ロ'; text without 'ロ' is returned whole.
        /// </summary>
        private string fix_jj_add(string a)
        {
            return a.Split('ロ')[0];
        }


        /// <summary>
        /// Weekly calendar. cd_ymd holds 7 dates per week, Sunday first. cd_naearr[week][day] holds
        /// that day's lines, and every day needs at least as many lines as day 0 has. Each line
        /// index across the visible days becomes one table row.
        /// </summary>
        public void h_sms_week1(int cd_weeknum, List<string> cd_ymd, List<string>[][] cd_naearr, List<string>[][] cd_replyarr,
            string gongji, string jj,
            string headtitle, string butitle)
        {
            // Single table: one row per event line across the visible days.
            List<List<string>> naee = new List<List<string>>();
            List<List<string>> nae_replacee = new List<List<string>>();
            List<List<string>> replace_tableheadd = new List<List<string>>();
            List<List<string>> replace_tableteddd = new List<List<string>>();
            List<List<string>> cellborderfill_listt = new List<List<string>>();
            List<int> table_tail_linenum = new List<int>();
            Cursor.Current = Cursors.WaitCursor;
            // headtitle goes into "レ주간계획" in the head.
            string file_title = headtitle;
            List<string> line1 = new List<string>();
            // Head day names, Sunday first; hidden days are cut out below.
            string title = "일も월も화も수も목も금も토";
            string yoyooll = "もももも";

            bool hide_sun = false;
            bool hide_sat = false;
            int mok = 0;
            // One past the last visible day index.
            int mok2 = 7;
            // jj "1" takes the Sunday and Saturday switches from ssj.ini. jj "0" takes them from
            // the 'week1' string in print_monp.ini. Any other jj shows all seven days.
            if (jj == "1")
            {
               
                // Only "1" hides Sunday.
                if (IniControl.getIni(".\\ssj.ini", "ssset", "hide_sunday") == "1")
                {
                    hide_sun = true;
                    // Removing "일も" takes Sunday and its separator off the head names.
                    title = title.Replace("일も", "");
                    mok = 1;
                }
                else
                {
                    yoyooll += "も";
                }
                if (IniControl.getIni(".\\ssj.ini", "ssset", "hide_satuday") == "1")
                {
                    hide_sat = true;
                    // Removing "も토" takes Saturday and the separator before it.
                    title = title.Replace("も토", "");
                    mok2 = 6;
                }
                else
                {
                    yoyooll += "も";
                }
            }
            else if (jj == "0")
            {
                // Switches read from print_monp.ini, section ssmonth.
                string oolcwww = IniControl.getIni(".\\print_monp.ini", "ssmonth", "week1");
                // The switch string is used only when longer than 7 characters. Character 0 set to
                // '0' hides Sunday, and character 6 set to '0' hides Saturday.
                if (oolcwww.Length > 7)
                {
                    if (oolcwww[0].ToString() == "0")
                    {
                        hide_sun = true;
                        title = title.Replace("일も", "");
                        mok = 1;
                    }
                    else
                    {
                        yoyooll += "も";
                    }
                    if (oolcwww[6].ToString() == "0")
                    {
                        hide_sat = true;
                        title = title.Replace("も토", "");
                        mok2 = 6;
                    }
                    else
                    {
                        yoyooll += "も";
                    }
                }
            }
          
            // Visible dates of all weeks, 'も'-separated.
            string ymdd1 = "";
            // Cleared on each call, so it holds only this call's weeks.
            sms_week1_ymd_rowidx.Clear();
            int rw = 0;
            // i2 runs through cd_ymd: week i, day d is at i * 7 + d, so cd_ymd needs 7 entries per
            // week.
            int i2 = -1;
            // mok and mok2 bound the visible days: 0–6 with all days shown, starting at 1 without
            // Sunday, and ending at 5 without Saturday.
            for (int i = 0; i < cd_weeknum; i++)
            {
                for (int mok3 = 0; mok3 < 7; mok3++)
                {
                    i2 += 1;
                    // Non-short-circuit & on bools gives the same result as &&; hidden days are
                    // skipped.
                    if (!(mok3 == 0 & hide_sun) && !(mok3 == 6 & hide_sat))
                    {
                        ymdd1 += cd_ymd[i2] + "も";
                    }
                }
                // Only the last week's trailing 'も' is cut, so all weeks join into one list.
                if (i == cd_weeknum - 1)
                {
                    ymdd1 = ymdd1.Substring(0, ymdd1.Length - 1);
                }
                // Counts the date line of this week.
                rw += 1;
                // Records the 1-based table row of each week's date line, counting that line and
                // the week's event lines. Example: two weeks of 3 lines each give [1, 5].
                sms_week1_ymd_rowidx.Add(rw);

                // Row count per week comes from the first day's list.
                for (int itt = 0; itt < cd_naearr[i][0].Count; itt++)
                {
                    // One row holds line itt of every visible day.
                    string row_line = "";
                    for (int day_idx = mok; day_idx < mok2; day_idx++)
                    {
                        // cd_naearr[i][day_idx] must have an entry at itt for every visible day.
                        row_line += cd_naearr[i][day_idx][itt] + "も";
                    }
                    // Drops the last 'も', leaving one cell per visible day.
                    row_line = row_line.Substring(0, row_line.Length - 1);
                    line1.Add(row_line);
                    // Counts each event line.
                    rw += 1;
                }

            }

            List<string> temp1 = new List<string>();
            List<string> temp2 = new List<string>();
            // Head pairs: "20○○학년도" becomes butitle and "レ주간계획" the head title.
            temp1.Add("20○○학년도");
            temp2.Add(butitle);
            temp1.Add("レ주간계획");
            temp2.Add(file_title);
            // All visible dates of all weeks.
            string[] ymdd_list = ymdd1.Split('も');
            // Day names left after removing hidden days line up with the collected dates.
            string[] yuil_list = title.Split('も');
            // With several weeks there are more dates than day names; i % yuil_list.Length repeats
            // the names in order.
            for (int i = 0; i < ymdd_list.Length; i++)
            {
                temp1.Add("レ" + i.ToString());
                // Each column head "レ{i}" becomes the day name with its date in parentheses.
                temp2.Add(yuil_list[i % yuil_list.Length] + " ( " + ymdd_list[i] + " )");
            }
            // From the first to the last visible date, used in the file name.
            string ymdd_range = ymdd_list[0] + "-" + ymdd_list[ymdd_list.Length - 1];
            // temp1kk and temp2kk stay empty, so the data rows get no pairs.
            List<string> temp1kk = new List<string>();
            List<string> temp2kk = new List<string>();
            List<string> borderfills = new List<string>();
            List<string> borderList = new List<string>();

            // Border fill ids handed out in turn to events spanning several adjacent days, so
            // neighbouring spans look different.
            borderList.Add("12");
            borderList.Add("13");
            borderList.Add("14");
            borderList.Add("15");
            borderList.Add("16");
            int boridx = 0;
            foreach (string ss in line1)
            {
                // The next id is carried from row to row so the cycle continues down the table.
                string bo = get_borderfillweek_cal2_idx(ss, boridx, borderList, out boridx);
                borderfills.Add(bo);
            }
            // One border string per row; the cell-by-cell path reads them because the outer list's
            // Count 1 equals nae's.
            cellborderfill_listt.Add(borderfills);



            // Event rows of the single table.
            naee.Add(line1);
            List<string> kk2 = new List<string>();
            for (int i = 0; i < temp1.Count; i++)
            {
                kk2.Add(temp1[i] + "ヲ" + temp2[i]);
            }
            replace_tableheadd.Add(kk2);

            // One tail row that holds the weekly notice.
            table_tail_linenum.Add(1);
            List<string> kk3 = new List<string>();
            for (int i = 0; i < temp1kk.Count; i++)
            {
                kk3.Add(temp1kk[i] + "ヲ" + temp2kk[i]);
            }
            nae_replacee.Add(kk3);


            List<string> kk4 = new List<string>();
            // The notice replaces "レ주간공지" in the tail.
            kk4.Add("レ주간공지ヲ" + gongji);
            // Tail pairs for the one tail row.
            replace_tableteddd.Add(kk4);


            // Example: range "a-b" becomes "주간일정_a-b".
            string savefilename = "주간일정_" + fix_hwpfilename(ymdd_range.Replace(" ", ""));
            // A template set must exist for each visible day count, e.g. sms_week1\5 for a
            // Monday-to-Friday week.
            string pjj = "sms_week1\\" + yuil_list.Length.ToString();

            // Cursor reset; the builder sets the wait cursor again.
            Cursor.Current = Cursors.Default;
            // Cells are built one by one with per-cell border ids and no merges.
            hml_maker_h_sms_week1(pjj, naee, null, null, nae_replacee, replace_tableheadd, replace_tableteddd, savefilename, null, false, false, true, "000", 0,
                "11111111", 3, table_tail_linenum,
                "", cellborderfill_listt, null, null, true, null, 0, 0,
                null, false, 1, "", "", "", "", "", "", null, null);


        }



        /// <summary>
        /// Builds the weekly calendar like hml_maker, with ParaShape 7 and CharShape 7 line breaks
        /// and the optional header fragment at "の" in t0.
        /// </summary>
        private void hml_maker_h_sms_week1(string pjj, List<List<string>> nae, List<List<string>> nae_tablehead, List<List<string>> nae_tabletail, List<List<string>> nae_replace
           , List<List<string>> replace_tablehead, List<List<string>> replace_tabletail, string savefilename, List<int> hapcolum_idx_list, bool adj_height, bool garo,
           bool breakpage, string nonumber, int dellhap_num, string auto_search, int rowaddr_st_idx, List<int> table_tail_linenum,
            string tail2, List<List<string>> cellborderfill_list, List<List<string>> charshape_list, List<string> nae_pagehead, 
            bool cellmust, List<string> cellfile_list, int line_height, int table_max_height, 
            int[] extra_lines, bool t2is, int onerow_num, string hakgi, string hakyun, string hakyundo, string aban,
            string dataload_path, string linechangeb, List<List<string>> rownae_replace, List<string> endCol_Addr)
        {
            // Wait cursor for the build.
            Cursor.Current = Cursors.WaitCursor;
            if (hakyun == "a")
            {
                if (dataload_path == "")
                {
                    hakyun = IniControl.getIni(".\\usd.ini", "login", "ayear");
                }
                else
                {
                    hakyun = IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "ayear");
                }
            }

            if (hakyundo == "a")
            {
                if (dataload_path == "")
                {
                    hakyundo = IniControl.getIni(".\\inis.ini", "ayear", "ayear");
                }
                else
                {
                    hakyundo = IniControl.getIni(".\\" + dataload_path + "\\inis.ini", "ayear", "ayear");
                }
            }

            if (aban == "a")
            {
                if (dataload_path == "")
                {
                    aban = IniControl.getIni(".\\usd.ini", "login", "aban");
                }
                else
                {
                    aban = IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "aban");
                }
            }

            // pjj includes the subfolder for the number of visible days.
            string mglss = dbpath + pjj + "\\";
            if (garo)
            {
                mglss = dbpath + pjj + "\\g\\";
            }

            string pagebreak = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            if (!breakpage)
            {
                pagebreak = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            }
            string linechange = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"7\"><CHAR>";

            StringBuilder sb = new StringBuilder(1000000);
            StringBuilder sb_table = new StringBuilder(100000);
            StringBuilder sb_row = new StringBuilder(10000);
            StringBuilder sb_2 = new StringBuilder(50000);
            // Head template for this day count.
            string ttt_0 = get_fromfile(mglss + "t0");

            string aabb = "";

            if (IniControl.getIni(".\\print_monp.ini", "set", "setting")[2].ToString() != "0")
            {

                string[] guljae_list = IniControl.getIni(".\\print_monp.ini", "gyangsic", "guljae").Split('レ');
                string aabbb = IniControl.getIni(".\\print_monp.ini", "gyangsic", "gulnum");
                if (aabbb == "2" || aabbb == "3" || aabbb == "4")
                {
                    // The header fragment is loaded from the sms_week1 folder itself, not from the
                    // day-count subfolder.
                    aabb = get_fromfile(dbpath + "sms_week1\\g" + aabbb);

                    for (int i = 0; i < guljae_list.Length; i++)
                    {
                        aabb = aabb.Replace("レg" + i.ToString(), guljae_list[i]);
                    }
                    for (int i = 0; i < 4; i++)
                    {
                        aabb = aabb.Replace("レg" + i.ToString(), "");
                    }
                }
            }
            // Fragment spliced in, or "の" removed.
            ttt_0 = ttt_0.Replace("の", aabb);

            // Row template whose cells become fragments, one per visible day.
            string ttt_1 = get_fromfile(mglss + "t1");
            string ttt_2 = "";
            if (t2is)
            {
                ttt_2 = get_fromfile(mglss + "t2");
            }
            List<string> cellfile_strlist = new List<string>();
            // h_sms_week1 passes cellmust true, so fragments are cut from t1.
            if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
            {
                if (cellfile_list != null && cellfile_list.Count > 0)
                {
                    for (int i = 0; i < cellfile_list.Count; i++)
                    {
                        cellfile_strlist.Add(get_fromfile(cellfile_list[i]));
                    }
                }
                else if (t2is)
                {
                    cellfile_list = get_celllist(ttt_2);
                }
                else
                {
                    cellfile_list = get_celllist(ttt_1);
                }
            }
            if (nae_pagehead != null && nae_pagehead.Count > 0)
            {
                sb_table.Append(get_fromfile(mglss + "a"));
                for (int i = nae_pagehead.Count - 1; i >= 0; i--)
                {
                    sb_table.Replace("ヲ" + i.ToString(), nae_pagehead[i]);
                }

                sb.Append(sb_table);
                sb_table.Clear();

            }
            else
            {
                sb.Append(get_fromfile(mglss + "a"));
            }

            // One table.
            for (int qq = 0; qq < nae.Count; qq++)
            {
                if (qq > 0)
                {
                    sb.Append(pagebreak);
                }
                List<string> kkk = nae[qq];

                // Example: 3 head rows, 1 tail row and 10 event rows give RowCount 14.
                int pprowcount = rowaddr_st_idx + table_tail_linenum[qq] + (kkk.Count * onerow_num);
                int oneheight = 1366;
                if (adj_height && kkk.Count > 0)
                {


                    if (line_height == 0)
                    {
                        line_height = 1366;
                    }
                    int extrai = kkk.Count;
                    if (extra_lines != null && extra_lines.Length > qq)
                    {
                        extrai += extra_lines[qq];
                    }
                    if (table_max_height == 0)
                    {
                        if (garo)
                        {
                            table_max_height = 38000;
                        }
                        else
                        {
                            table_max_height = 62000;
                        }
                    }
                    int maxxheight = extrai * line_height;

                    int gobun = table_max_height - maxxheight;
                    if (gobun > 10)
                    {
                        int giooo = gobun / extrai;
                        oneheight = line_height + giooo;
                    }
                    else if (gobun < -10)
                    {
                        oneheight = line_height + 400;
                    }
                    if (oneheight > 2600)
                    {
                        oneheight = 2600;
                    }

                }

                List<string> hapsallst = new List<string>();//160_0 160_1 161_0 161_1
                List<int> hapscountlst = new List<int>();
                List<string> real_haps = new List<string>();// 합친 셀 덮어 씌우지 않기
                // h_sms_week1 passes no merge columns, so no run lists are built.
                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                {

                    for (int hapidx = 0; hapidx < hapcolum_idx_list.Count; hapidx++)
                    {
                        int oldii = -1;
                        int haps = onerow_num;
                        string bbb = "はzzz";
                        int hcid = hapcolum_idx_list[hapidx];
                        for (int ii = 0; ii < kkk.Count; ii++)
                        {
                            string dim = kkk[ii].Split('も')[hcid];
                            if (bbb == dim)
                            {
                                haps += onerow_num;
                                real_haps.Add(ii.ToString() + "_" + hcid.ToString());
                            }
                            else
                            {
                                if (bbb != "はzzz")
                                {
                                    if (haps != onerow_num)
                                    {
                                        hapsallst.Add(oldii.ToString() + "_" + hcid.ToString());
                                        hapscountlst.Add(haps);
                                    }
                                }

                                oldii = ii;
                                haps = onerow_num;
                                bbb = dim;
                            }
                        }
                        if (bbb != "はzzz")
                        {
                            if (haps != onerow_num)
                            {
                                hapsallst.Add(oldii.ToString() + "_" + hcid.ToString());
                                hapscountlst.Add(haps);
                            }
                        }
                    }
                }




                sb_table.Append(ttt_0);
                // Sets the school-year text, the head title and one "レ{i}" per date.
                if (replace_tablehead != null && replace_tablehead.Count > qq)
                {
                    foreach (string kl in replace_tablehead[qq])
                    {
                        string[] kk = kl.Split('ヲ');
                        sb_table.Replace(get_text(kk[0]).Replace("\r\n", linechange), get_text(kk[1]).Replace("\r\n", linechange));
                    }
                }
                if (auto_search[2] == '1')
                {
                    string findd = find_xmlxx_stringbuilder(sb_table, "RowCount=\"");
                    if (findd != "")
                    {
                        sb_table.Replace(findd, "RowCount=\"" + pprowcount.ToString() + "\"");
                    }
                }
                else
                {
                    sb_table.Replace("RowCount=\"6\"", "RowCount=\"" + pprowcount.ToString() + "\"");

                    sb_table.Replace("ム로카", pprowcount.ToString());
                }

                int endrow = pprowcount - 1;

                if (auto_search[3] == '1')
                {
                    string findd = find_xmlxx_stringbuilder(sb_table, "EndRowAddr=\"");
                    if (findd != "")
                    {
                        sb_table.Replace(findd, "EndRowAddr=\"" + endrow.ToString() + "\"");
                    }
                }
                else
                {
                    sb_table.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + endrow.ToString() + "\"");

                    sb_table.Replace("ム셀존로", endrow.ToString());
                }
                if (table_tail_linenum[qq] == 0 && endCol_Addr != null)
                {
                    if (auto_search[3] == '1')
                    {
                        string findd = find_xmlxx_stringbuilder(sb_table, "EndColAddr=\"");
                        if (findd != "")
                        {
                            sb_table.Replace(findd, "EndColAddr=\"" + endCol_Addr[qq] + "\"");
                        }
                    }
                    else
                    {
                        sb_table.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[qq] + "\"");

                        sb_table.Replace("ム셀존콜", endCol_Addr[qq]);
                    }
                }

                if (nonumber[0] == '1')
                {
                    int arr = 0;
                    for (int i = 0; i < sb_table.Length; i++)
                    {
                        if (sb_table[i].ToString() == "レ")
                        {
                            sb_table.Replace("レ", get_text(nae_tablehead[qq][arr]).Replace("\r\n", linechange), i, 1);
                            arr++;
                        }
                    }
                }
                else
                {
                    if (nae_tablehead != null && nae_tablehead.Count > qq)
                    {
                        for (int i = nae_tablehead[qq].Count - 1; i >= 0; i--)
                        {
                            sb_table.Replace("レ" + i.ToString(), get_text(nae_tablehead[qq][i]).Replace("\r\n", linechange));
                        }
                    }
                }
                // With hakyundo "", any "20○○" left after the head pairs is removed.
                sb_table.Replace("20○○", hakyundo);
                sb_table.Replace("○학년", hakyun + "학년");
                sb_table.Replace("○반", aban + "반");
                if (hakgi != "")
                {
                    sb_table.Replace("○학기", hakgi + "학기");
                }

                sb.Append(sb_table);
                sb_table.Clear();

                int temp_rowaddress = rowaddr_st_idx;
                List<int> tmr1 = new List<int>();
                List<int> tmr2 = new List<int>();
                for (int i = 0; i < onerow_num; i++)
                {
                    tmr1.Add(i + rowaddr_st_idx);
                    tmr2.Add(i + rowaddr_st_idx + onerow_num);
                }
                for (int ajj = 0; ajj < kkk.Count; ajj++)
                {
                    List<int> nfv = tmr1;
                    string zzo = ttt_1;
                    if (t2is)
                    {
                        if (ajj != 0)
                        {
                            zzo = ttt_2;
                            nfv = tmr2;
                        }
                    }

                    // Always taken for the calendar; with no merges every cell is emitted.
                    if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
                    {
                        sb_table.Append("<ROW>");

                        string[] namerr = kkk[ajj].Split('も');
                        List<string> temp_cbf = null;
                        List<string> temp_cs = null;
                        // Count 1 equals nae's Count 1, so each row's border string is used.
                        if (cellborderfill_list != null && cellborderfill_list.Count == nae.Count)
                        {
                            temp_cbf = cellborderfill_list[qq][ajj].Split('も').ToList();
                        }
                        if (charshape_list != null && charshape_list.Count == nae.Count)
                        {
                            temp_cs = charshape_list[qq][ajj].Split('も').ToList();
                        }
                        for (int i = 0; i < cellfile_list.Count; i++)
                        {
                            string col_num = conv_2num(i);
                            int rowsp = onerow_num;
                            string row_col_key = ajj.ToString() + "_" + i.ToString();
                            if (real_haps.IndexOf(row_col_key) == -1)
                            {
                                int iiiiii = hapsallst.IndexOf(row_col_key);
                                if (iiiiii != -1)
                                {
                                    rowsp = hapscountlst[iiiiii];
                                }


                                sb_row.Append(cellfile_list[i]);
                                if (auto_search[5] == '1')
                                {
                                    string findd = find_xmlxx_stringbuilder(sb_row, "RowSpan=\"");
                                    if (findd != "")
                                    {
                                        sb_row.Replace(findd, "RowSpan=\"" + rowsp.ToString() + "\"");
                                    }
                                }
                                else
                                {
                                    sb_row.Replace("RowSpan=\"1\"", "RowSpan=\"" + rowsp.ToString() + "\"");
                                    sb_row.Replace("ム로스", rowsp.ToString());
                                }

                                if (adj_height)
                                {
                                    if (auto_search[4] == '1')
                                    {
                                        string findd = find_xmlxx_stringbuilder(sb_row, "Height=\"");
                                        if (findd != "")
                                        {
                                            sb_row.Replace(findd, "Height=\"" + oneheight.ToString() + "\"");
                                        }
                                    }
                                    else
                                    {
                                        sb_row.Replace("Height=\"1366\"", "Height=\"" + oneheight.ToString() + "\"");

                                        sb_row.Replace("ム높이", oneheight.ToString());
                                    }
                                }




                                // Days in one multi-day span share an id; other cells get "" and
                                // their marker goes back to "2".
                                if (temp_cbf != null && temp_cbf.Count >= i)
                                {
                                    string vv = temp_cbf[i];
                                    if (vv != "")
                                    {
                                        if (auto_search[0] == '1')
                                        {
                                            string findd = find_xmlxx_stringbuilder(sb_row, "<CELL BorderFill=\"");
                                            if (findd != "")
                                            {
                                                sb_row.Replace(findd, "<CELL BorderFill=\"" + vv + "\"");
                                            }
                                        }
                                        else
                                        {
                                            sb_row.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + vv + "\"");

                                            sb_row.Replace("コ" + col_num, vv);
                                        }
                                    }
                                    else
                                    {
                                        sb_row.Replace("コ" + col_num, "2");
                                    }
                                }

                                if (temp_cs != null && temp_cs.Count >= i)
                                {
                                    string vv = temp_cs[i];
                                    if (vv != "")
                                    {
                                        if (auto_search[1] == '1')
                                        {
                                            string findd = find_xmlxx_stringbuilder(sb_row, "<TEXT CharShape=\"");
                                            if (findd != "")
                                            {
                                                sb_row.Replace(findd, "<TEXT CharShape=\"" + vv + "\"");
                                            }
                                        }
                                        else
                                        {
                                            sb_row.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + vv + "\"");
                                            sb_row.Replace("よ" + col_num, vv);
                                        }
                                    }
                                    else
                                    {
                                        sb_row.Replace("よ" + col_num, "3");
                                    }
                                }

                                // Each day's event text goes into its column.
                                if (namerr.Length > i && kkk[ajj] != "ロ")
                                {
                                    if (nonumber[1] == '1')
                                    {
                                        sb_row.Replace("レ", get_text(namerr[i]).Replace("\r\n", linechange));
                                    }
                                    else
                                    {
                                        sb_row.Replace("レ" + col_num, get_text(namerr[i]).Replace("\r\n", linechange));
                                    }
                                }

                            }
                            sb_table.Append(sb_row);
                            sb_row.Clear();

                        }
                        sb_table.Append("</ROW>");
                    }
                    else
                    {

                        // Whole-row path, not reached from h_sms_week1.
                        int rowsp = onerow_num;
                        sb_table.Append(zzo);
                        sb_table.Replace("ム로스", rowsp.ToString());
                        if (adj_height) // 행 높이
                        {
                            if (auto_search[4] == '1')
                            {
                                string findd = find_xmlxx_stringbuilder(sb_table, "Height=\"");
                                if (findd != "")
                                {
                                    sb_table.Replace(findd, "Height=\"" + oneheight.ToString() + "\"");
                                }
                            }
                            else
                            {
                                sb_table.Replace("Height=\"1366\"", "Height=\"" + oneheight.ToString() + "\"");

                                sb_table.Replace("ム높이", oneheight.ToString());
                            }
                        }

                        string[] namerr = kkk[ajj].Split('も');

                        for (int jjj = 0; jjj < namerr.Length; jjj++) // 테두리 설정 및 텍스트삽입 
                        {

                            string jjjstr = conv_2num(jjj);
                            if (cellborderfill_list != null && cellborderfill_list[qq].Count >= namerr.Length)
                            {

                                string vv = cellborderfill_list[qq][jjj];
                                if (vv != "")
                                {
                                    sb_table.Replace("コ" + jjjstr, vv);
                                }
                                else
                                {
                                    sb_table.Replace("コ" + jjjstr, "2");
                                }
                            }

                            if (charshape_list != null && cellborderfill_list[qq].Count >= namerr.Length)
                            {
                                string vv = cellborderfill_list[qq][jjj];
                                if (vv != "")
                                {
                                    sb_table.Replace("よ" + jjjstr, vv);
                                }
                                else
                                {
                                    sb_table.Replace("よ" + jjjstr, "3");
                                }
                            }

                            if (nonumber[1] != '1')
                            {
                                sb_table.Replace("レ" + jjjstr, get_text(namerr[jjj]).Replace("\r\n", linechange));
                            }
                        }
                        if (nonumber[1] == '1')
                        {
                            int arr = 0;
                            for (int i = 0; i < sb_table.Length; i++)
                            {
                                if (sb_table[i].ToString() == "レ")
                                {
                                    sb_table.Replace("レ", get_text(namerr[arr]).Replace("\r\n", linechange), i, 1);
                                    arr++;
                                }
                            }
                        }

                    }

                    if (auto_search[6] == '1')
                    {
                        string findd = find_xmlxx_stringbuilder(sb_table, "RowAddr=\"");
                        if (findd != "")
                        {
                            try
                            {
                                int oldaddr = int.Parse(findd.Replace('"', 'レ').Split('レ')[1]);
                                for (int i = 0; i < onerow_num; i++)
                                {
                                    sb_table.Replace("RowAddr=\"" + oldaddr.ToString() + "\"", "RowAddr=\"" + temp_rowaddress.ToString() + "\"");
                                    oldaddr += 1;
                                    temp_rowaddress += 1;
                                }
                            }
                            catch
                            {
                                sb_table.Replace(findd, "RowAddr=\"" + temp_rowaddress.ToString() + "\"");
                                temp_rowaddress += 1;
                            }
                        }

                    }
                    else
                    {
                        for (int i = 0; i < onerow_num; i++)
                        {
                            sb_table.Replace("RowAddr=\"" + nfv[i] + "\"", "RowAddr=\"" + temp_rowaddress.ToString() + "\"");


                            sb_table.Replace("ム로에" + i.ToString(), temp_rowaddress.ToString());

                            temp_rowaddress += 1;
                        }
                    }

                    if (rownae_replace != null && rownae_replace[qq].Count > ajj)
                    {
                        foreach (string dd1 in rownae_replace[qq][ajj].Split('も'))
                        {
                            string[] dd2 = dd1.Split('ヲ');
                            sb_table.Replace(dd2[0], get_text(dd2[1]).Replace("\r\n", linechange));
                        }
                    }

                    sb_2.Append(sb_table);
                    sb_table.Clear();



                }

                if (dellhap_num > 0)
                {
                    for (int i = dellhap_num; i >= 0; i--)
                    {
                        sb_2.Replace("は" + i.ToString(), "");
                    }
                    sb_2.Replace("は", "");
                }


                // nae_replace
                if (nae_replace != null && nae_replace.Count > qq)
                {
                    foreach (string zz in nae_replace[qq])
                    {
                        string[] zaz = zz.Split('ヲ');
                        sb_2.Replace(get_text(zaz[0]).Replace("\r\n", linechange), get_text(zaz[1]).Replace("\r\n", linechange));
                    }
                }
                sb.Append(sb_2);
                sb_2.Clear();


                // One tail row from t3, holding the notice.
                if (table_tail_linenum[qq] > 0)
                {
                    if (qq == 1 && tail2 != "")
                    {
                        sb_table.Append(get_fromfile(mglss + tail2));
                    }
                    else
                    {
                        sb_table.Append(get_fromfile(mglss + "t3"));
                    }
                    // Replaces "レ주간공지" with the notice text.
                    if (replace_tabletail != null && replace_tabletail.Count > qq)
                    {
                        foreach (string kl in replace_tabletail[qq])
                        {
                            string[] kk = kl.Split('ヲ');
                            sb_table.Replace(get_text(kk[0]).Replace("\r\n", linechange), get_text(kk[1]).Replace("\r\n", linechange));
                        }
                    }
                    // Tail address follows the last event row.
                    if (auto_search[7] == '1')
                    {

                        string findd = find_xmlxx_stringbuilder(sb_table, "RowAddr=\"");
                        if (findd != "")
                        {
                            try
                            {
                                List<string> asnn = new List<string>();
                                int oldaddr = int.Parse(findd.Replace('"', 'レ').Split('レ')[1]);
                                for (int i = 0; i < table_tail_linenum[qq]; i++)
                                {
                                    string aaa9999 = "へ" + conv_2num(i);
                                    sb_table.Replace("RowAddr=\"" + oldaddr.ToString() + "\"", aaa9999);

                                    asnn.Add(aaa9999);

                                    oldaddr += 1;
                                }
                                for (int i = 0; i < table_tail_linenum[qq]; i++)
                                {
                                    sb_table.Replace(asnn[i], "RowAddr=\"" + temp_rowaddress.ToString() + "\"");
                                    temp_rowaddress += 1;
                                }
                            }
                            catch
                            {
                                sb_table.Replace(findd, "RowAddr=\"" + temp_rowaddress.ToString() + "\"");
                                temp_rowaddress += 1;
                            }
                        }

                    }
                    else
                    {
                        for (int i = 0; i < table_tail_linenum[qq]; i++)
                        {
                            sb_table.Replace("RowAddr=\"5\"", "RowAddr=\"" + temp_rowaddress.ToString() + "\"");

                            sb_table.Replace("ム로에" + i.ToString(), temp_rowaddress.ToString());

                            temp_rowaddress += 1;
                        }
                    }


                    if (nonumber[2] == '1')
                    {
                        int arr = 0;
                        for (int i = 0; i < sb_table.Length; i++)
                        {
                            if (sb_table[i].ToString() == "レ")
                            {
                                sb_table.Replace("レ", get_text(nae_tabletail[qq][arr]).Replace("\r\n", linechange), i, 1);
                                arr++;
                            }
                        }
                    }
                    else
                    {
                        if (nae_tabletail != null && nae_tabletail.Count > qq)
                        {
                            for (int i = nae_tabletail[qq].Count - 1; i >= 0; i--)
                            {
                                sb_table.Replace("レ" + i.ToString(), get_text(nae_tabletail[qq][i]).Replace("\r\n", linechange));
                            }
                        }
                    }
                    if (hakgi != "")
                    {
                        sb_table.Replace("○학기", hakgi + "학기");
                    }
                    // Replaced only where the tail holds "○시간".
                    sb_table.Replace("○시간", (kkk.Count).ToString() + "시간");
                }
                else
                {
                    sb_table.Append("</TABLE>");
                }


                sb.Append(sb_table);
                sb_table.Clear();
            }

            // File b from this day-count folder.
            sb.Append(get_fromfile(mglss + "b"));

            if (savefilename == "")
            {
                savefilename = "한글변환파일.hwp";
            }
            else
            {
                if (savefilename.Length > 5)
                {
                    if (savefilename.Substring(savefilename.Length - 4) != ".hwp")
                    {
                        savefilename = savefilename + ".hwp";
                    }
                }
                else
                {
                    savefilename = savefilename + ".hwp";
                }
            }

            string filee = "hwp\\" + savefilename;

            StreamWriter srr = new StreamWriter(filee);


            srr.Write(sb);
            srr.Close();
            Cursor.Current = Cursors.Default;
            // Opens the saved calendar.
            System.Diagnostics.Process.Start(filee);
        }

        /// <summary>
        /// Gives border ids to one calendar row. Adjacent cells with the same non-empty text form a
        /// span, and every cell of the span gets the id at bornn[sun]; single and empty cells get
        /// "". sunn returns the index to use for the next row, cycling back to 0 after the last id.
        /// </summary>
        private string get_borderfillweek_cal2_idx(string nn, int sun, List<string> bornn, out int sunn)
        {
            // nn = mon / tue / wed /  thu /  fri /  sat/ sun ,  borderfill control값을 안에 포함된 글자로 돌려준다.

            string final = "";

            // One entry per cell of nn, in order.
            List<string> final2 = new List<string>();
            // Set early because an out parameter must be assigned on every path.
            sunn = sun;
            // Index of the id the next span of two or more cells will use.
            int temp = sun;
            // Cells of the row, e.g. seven day cells.
            string[] aaa = nn.Split('も');
            string kk = "";
            // kk is the open span's text and ii its length; "" means no span is open.
            int ii = 0;
            for (int i = 0; i < aaa.Length; i++)
            {
                string n1 = aaa[i];
                if (n1 == "")
                {
                    if (kk == "")
                    {
                        // An empty cell ends any open span and always gets "".
                        final2.Add("");
                    }
                    else
                    {
                        // A span of one cell gets no id.
                        if (ii == 1)
                        {
                            final2.Add("");
                        }
                        else
                        {
                            for (int j = 0; j < ii; j++)
                            {
                                final2.Add(bornn[temp]);
                            }
                            // The id index moves on only after a span of two or more cells has
                            // used it.
                            if (temp < bornn.Count - 1)
                            {
                                temp += 1;
                            }
                            else
                            {
                                temp = 0;
                            }
                        }
                        // The empty cell's own entry, after the span's entries.
                        final2.Add("");
                        kk = "";
                        ii = 0;
                    }
                }
                else
                {
                    if (kk == "")
                    {
                        // Opens a span at this cell.
                        kk = n1;
                        ii = 1;
                    }
                    else
                    {
                        if (n1 == kk)
                        {
                            // Same text as the open span, so the span grows.
                            ii += 1;
                        }
                        else
                        {
                            if (ii == 1)
                            {
                                final2.Add("");
                            }
                            else
                            {
                                for (int j = 0; j < ii; j++)
                                {
                                    final2.Add(bornn[temp]);
                                }
                                if (temp < bornn.Count - 1)
                                {
                                    temp += 1;
                                }
                                else
                                {
                                    temp = 0;
                                }
                            }
                            // The new text opens the next span.
                            kk = n1;
                            ii = 1;
                        }
                    }
                }
            }
            // Closes a span still open at the end of the row.
            if (kk != "")
            {
                if (ii == 1)
                {
                    final2.Add("");
                }
                else
                {
                    for (int j = 0; j < ii; j++)
                    {
                        final2.Add(bornn[temp]);
                    }
                }
                // At the row end the index moves on whenever a span was open, also after a span of
                // one.
                if (temp < bornn.Count - 1)
                {
                    temp += 1;
                }
                else
                {
                    temp = 0;
                }
            }

            // Example with ids 12–16 and sun 0: A, A, "", B, C, C, C gives "12も12ももも13も13も13", and
            // sunn becomes 2.
            sunn = temp;
            foreach (string plp in final2)
            {
                final += plp + "も";
            }




            // Drops the trailing 'も'.
            return final.Substring(0, final.Length - 1);
        }
    }

}
