// The document window (simple_hy.Form1): has sm_hml_maker, the fuller builder of the same documents, make a document, and shows it in the HWP control.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using H = dravalio.schoolmaster.sm_hml_maker.Form1;

namespace dravalio.schoolmaster.simple_hy
{
    public class Form1 : Form
    {
        public delegate void FormSendDataHandler(int pro);
        public delegate void FormSendDataHandler_max(int pro);
        /// <summary>
        /// Only do_print raises these: FormSendEvent_max once with 10 before the job, then
        /// FormSendEvent with 5 after the job and 5 again after the file is written, so the two
        /// steps add up to the maximum.
        /// </summary>
        public event FormSendDataHandler FormSendEvent;
        public event FormSendDataHandler_max FormSendEvent_max;

        /// <summary>
        /// The control is hidden (Visible is false below); it opens, saves and renames fields in
        /// the documents, and the text box shows what it holds.
        /// </summary>
        AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl1 = new AxHWPCONTROLLib.AxHwpCtrl();
        TextBox textBox1;
        /// <summary>
        /// The document kind given to the constructor; Load and do_print pass it to job, and when
        /// it is empty Load makes nothing.
        /// </summary>
        string pjj = "";

        public string Pjj_arg_year { get; set; } = "0";
        /// <summary>
        /// job turns "1" or "2" into a number for vh2, vh3 and vh4 and any other value into 0; the
        /// other kinds get the string as it is.
        /// </summary>
        public string Pjj_arg_hakgi { get; set; } = "0";
        public string Pjj_arg1 { get; set; } = "";
        public string Pjj_arg6 { get; set; } = "";
        public string Pjj_yid { get; set; } = "";
        public List<string> Pjj_list_arg1 { get; set; } = new List<string>();
        /// <summary>
        /// Offered as the name in the save dialog; open fills it from the first document's file
        /// name while it is still empty.
        /// </summary>
        public string Savefilename_come { get; set; } = "";
        public string Ee_tj_jj { get; set; } = "";
        public bool Ee_lastyear { get; set; }
        // Inputs of a form made into a document being edited (015): the template copy and the file to write.
        public string Edit_filename { get; set; } = "";
        public string Edit_savefilename { get; set; } = "";
        public int Edit_adjmaxnum { get; set; }
        public int Edit_dbnum { get; set; }
        public bool Edit_adjheight { get; set; }
        public bool Edit_past_clipboard { get; set; }
        public bool Edit_dell_clipboard { get; set; }
        public bool Edit_update { get; set; }
        public bool Edit_preyangsic { get; set; }
        public object Edit_pp_chair { get; set; }
        public object Edit_pp_mundan { get; set; }
        public object Edit_pp_chair0 { get; set; }
        public object Edit_pp_mundan0 { get; set; }
        public object Edit_pp_chair1 { get; set; }
        public object Edit_pp_mundan1 { get; set; }
        public object Edit_pp_chair2 { get; set; }
        public object Edit_pp_mundan2 { get; set; }

        public Form1(int anyok) { }
        /// <summary>
        /// The parameterless form chains to kind "" and year "0", so the window opens empty until a
        /// p_ method fills it.
        /// </summary>
        public Form1() : this("") { }
        public Form1(string pjj) : this(pjj, "0") { }

        /// <summary>The window of document kind pjj (none: the caller fills it through a p_ method), for grade ayear.</summary>
        public Form1(string pjj, string ayear)
        {
            this.pjj = pjj;
            Pjj_arg_year = ayear;
            Size = new Size(900, 700);
            StartPosition = FormStartPosition.CenterScreen;
            textBox1 = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };
            Button save = new Button { Text = "저장", Dock = DockStyle.Top, Height = 30 };
            save.Click += (s, e) =>
            {
                SaveFileDialog d = new SaveFileDialog { FileName = Savefilename_come, Filter = "한글 파일|*.hwp" };
                // Writes what the control holds under the chosen name, in the format the control
                // calls HWPML2X.
                if (d.ShowDialog() == DialogResult.OK) axHwpCtrl1.SaveAs(d.FileName, "HWPML2X", "");
            };
            axHwpCtrl1.Visible = false;
            // textBox1 is added before the button so the top-docked button gets its strip first
            // and the filled box takes the rest of the window.
            Controls.Add(textBox1);
            Controls.Add(save);
            Controls.Add(axHwpCtrl1);
            // The document is made while the window loads, so the maker gets this window's final
            // Size and Location.
            Load += (s, e) => { if (this.pjj != "") open(run(job(this.pjj))); };
        }

        // The sm_hml_maker job that makes document kind m from the arguments set; null for a kind it does not make.
        Action<H> job(string m)
        {
            // The arguments and the window title are read when job builds the action, so changes
            // made after that do not reach the maker.
            string y = Pjj_arg_year, h = Pjj_arg_hakgi, a = Pjj_arg1, t = Text;
            // int.Parse is only reached for "1" or "2", so it cannot throw: "2" gives 2, and "",
            // "0" or "3" give 0.
            int hi = h == "1" || h == "2" ? int.Parse(h) : 0;
            switch (m)
            {
                case "sjch": return x => x.hml_changche_hakgong(y, "");
                // The kind's suffix goes to the maker as the grade part: "xs1" passes "1" and
                // "xs3y" passes "3y".
                case "xs1": case "xs2": case "xs3": case "xs2y": case "xs3y": return x => x.hml_sisucheck_all_hak(y, h, m.Substring(2), "");
                case "xhakc1": return x => x.hml_haksa_c1(y);
                // This kind does not use the maker; it builds another form for year y and disposes
                // of it, and run then picks up whatever file that wrote.
                case "xhaks": return x => new hf_save_sisucheck_s.Form1(y).Dispose();
                case "ssin1": case "ssin3": case "ssin5": return x => x.hml_subj_sisu_nu_12hak(y);
                case "vh1": case "vh1a": return x => x.h_hangsa1(y);
                case "vh2": return x => x.hml_hangsa2_allyear(hi);
                case "vh3": return x => x.hml_hangsa3_allyear(y, hi);
                case "vh4": return x => x.hml_hangsa4(y, hi);
                case "xh0": return x => x.h_hs_jhaksa(y);
                case "vdan": case "vdana": return x => x.hml_dan(y, "");
                case "ygsisu": return x => x.hml_ygsisu();
                case "ssiy": return x => x.hml_yuil_sisu_12hak(y);
                case "xbtime": return x => x.hml_btime(y, h);
                case "xt1": return x => x.hml_year_time(y, h);
                case "xbtimetall": return x => x.print_year_time_table(y, h);
                case "chang_hs": return x => x.hml_chang_hs();
                case "chang_hsy": return x => x.hml_chang_hsy(y);
                case "chang_hsy2": return x => x.hml_chang_hsy2(y);
                case "chang_hsj": return x => x.hml_chang_hsj();
                case "vjujaea_an": return x => x.hml_jujaea_an(y, "", "");
                case "vjujaea_bum": return x => x.hml_jujaea_bum(y, "", "");
                case "vjujaea_buman": return x => x.hml_jujaea_buman(y, "", "");
                case "ssi": return x => x.h_subj_sisu(y, h);
                case "ssi2": return x => x.h_subj_sisu2(y, h);
                case "ssiall": return x => x.h_subj_sisu_selectban(y, h, "1", "");
                case "ssiall2": return x => x.h_subj_sisu_selectban(y, h, "2", "");
                case "ytimeall": return x => x.h_year_table_selectban(y, h, a, "");
                case "ytimeall_t": return x => x.h_year_table_selectban_t(y, h, a, "");
                case "ssjall": return x => x.h_sj_selectban(y, h, "");
                case "ssjujaeaall": return x => x.h_jujaea_an_bum_selectban(y, a, "");
                case "gong_sj": return x => x.h_sjindo_selectban("0", h, "0");
                case "gong_sj2": return x => x.h_sjindo_selectban("0", h, "1");
                case "sjaweek": return x => x.h_sjjindo_allsubj_allweek(y, h);
                case "vsjjun": return x => x.hml_sjjun(h, Pjj_list_arg1, "");
                case "vsj2": return x => x.hml_sjjindo2_12hak(y, h, a);
                // Ee_redown_jt is set on the maker before the call, so it is in place when that
                // method runs.
                case "xbtimej": return x => { x.Ee_redown_jt = true; x.hml_jundam(t); };
                case "xbtimet": return x => { x.Ee_redown_jt = true; x.hml_tukbulsil(t); };
                case "btimetj3": return x => { x.Ee_redown_jt = true; x.hml_jundam_time_hyunghang(); };
                case "xbtimetj2": return x => { x.Ee_redown_jt = true; x.hml_jttime(); };
                case "xbtimejt_damim": return x => x.hml_jundam_tuk_dmaim(t, Ee_tj_jj);
            }
            // A null job makes run return "", so Load shows nothing and do_print falls back to
            // Edit_filename.
            return null;
        }

        /// <summary>Runs the job; the document it wrote under hwp\ (the newest since the start), or "".</summary>
        string run(Action<H> j)
        {
            if (j == null) return "";
            // The start mark is one second early, so a file stamped in the same second as the
            // start still passes the write-time test below.
            DateTime st = DateTime.Now.AddSeconds(-1);
            // GetFiles below needs the folder to exist even when the job wrote nothing.
            Directory.CreateDirectory("hwp");
            Cursor.Current = Cursors.WaitCursor;
            // The job ends by opening its file with the program set for .hwp; where there is none, that throws.
            try { j(new H(Size, Location)); } catch (System.ComponentModel.Win32Exception) { }
            // Only the newest file written since the start counts: with files written 2 s and 5 s
            // after it, the 5 s one is returned, and any other file written there meanwhile is
            // taken the same way.
            FileInfo f = new DirectoryInfo("hwp").GetFiles().Where(x => x.LastWriteTime >= st).OrderBy(x => x.LastWriteTime).LastOrDefault();
            Cursor.Current = Cursors.Default;
            return f == null ? "" : f.FullName;
        }

        // Opens file in the control and shows its text, a line a paragraph or cell.
        void open(string file)
        {
            if (file == "") return;
            axHwpCtrl1.Open(file);
            // Only the first opened document names the save dialog; later ones keep that name.
            if (Savefilename_come == "") Savefilename_come = Path.GetFileNameWithoutExtension(file);
            string s = File.ReadAllText(file);
            try
            {
                XmlDocument d = new XmlDocument();
                // Each P element becomes one line made of its TEXT/CHAR texts, and empty
                // paragraphs are dropped: a P with CHARs "ab" and "c" gives "abc". A file that is
                // not XML is shown as raw text.
                d.LoadXml(s);
                s = string.Join("\r\n", d.SelectNodes("//P").Cast<XmlNode>()
                    .Select(p => string.Concat(p.SelectNodes("TEXT/CHAR").Cast<XmlNode>().Select(c => c.InnerText))).Where(l => l != ""));
            }
            catch (XmlException) { }
            textBox1.Text = s;
        }

        /// <summary>
        /// The p_ and save_ wrappers below build their job and run it at once, without waiting for
        /// Load.
        /// </summary>
        void show(Action<H> j) { open(run(j)); }

        public void p_sp(string syear, string joung, string savefilename) { show(x => x.p_sp(syear, joung)); }
        public void p_milsu(string syear, string savefilename) { show(x => x.hml_milsu(syear)); }
        public void p_sjjindo(List<string> syear_hakgi_sub_cy, string savefilename) { show(x => x.sj(syear_hakgi_sub_cy)); }
        public void p_sjjindo_allsubj(string syear, string hakgi, string savefilename) { show(x => x.h_sjjindo_allsubj(syear, hakgi)); }
        public void p_sjjindo_allone_s(string syear, string hakgi, string savefilename) { show(x => x.h_sjjindo_allone(syear, hakgi, false, true, true)); }
        public void p_sjjindo_allone_g(string syear, string hakgi, string savefilename) { show(x => x.h_sjjindo_allone(syear, hakgi, false, false, true)); }
        public void p_jujaea_hakgi_sisu(string syear, string subjarr, string jong, string savefilename) { show(x => x.hml_jujaea_hakgi_sisu(syear, subjarr, jong, savefilename)); }
        /// <summary>
        /// An empty hakgi is passed as "0"; the td variant below always passes "" for it.
        /// </summary>
        public void p_year_table_12hak(string syear, string hakgi, string subj_only) { show(x => x.h_year_table(syear, hakgi == "" ? "0" : hakgi, subj_only)); }
        public void p_year_table_t_12hak(string syear, string hakgi, string subj_only) { show(x => x.h_year_table_t(syear, hakgi == "" ? "0" : hakgi, subj_only)); }
        public void p_year_table_td_12hak(string syear, string hakgi, string subj_only) { show(x => x.hml_year_table_td_12hak(syear, "", subj_only)); }
        public void save_subjmal(string hak_ban, string subj, string savefilename) { show(x => x.hml_save_subjmal_all(hak_ban, new List<string> { subj }, savefilename)); }

        /// <summary>
        /// These helpers use a fresh maker for each call and do not touch the control or the
        /// window.
        /// </summary>
        public bool apply_month_hangsa() { return new H(1).apply_month_hangsa(); }
        public List<string>[] get_yunchasiset(string subtable, OleDbConnection Connsj) { return new H(1).get_yunchasiset(subtable, Connsj); }
        // The specialist's subjects are tables of the same progress file, sj<hakgi>.mdb.
        public List<string>[] get_yunchasiset_jd(string subtable, string hakgi) { return new H(1).get_yunchasiset(subtable, hakgi); }

        /// <summary>
        /// Makes the form pjj into Edit_savefilename, for 015 to put in its document; a form no job makes
        /// goes in as its template, Edit_filename.
        /// </summary>
        public void do_print()
        {
            FormSendEvent_max?.Invoke(10);
            // The job writes into hwp\ as in Load; its file, or the template when no job matched
            // or nothing new was written, becomes the document 015 receives.
            string f = run(job(pjj));
            FormSendEvent?.Invoke(5);
            if (f == "") f = Edit_filename;
            // With no source file or no Edit_savefilename nothing is copied, and the control opens
            // Edit_savefilename as it already stands; the copy overwrites an earlier one.
            if (File.Exists(f) && Edit_savefilename != "") File.Copy(f, Edit_savefilename, true);
            axHwpCtrl1.Open(Edit_savefilename);
            // As the form makers do with their jgiho: the first cell takes the form's id, by which 015 finds it to update.
            if (Pjj_yid != "" && axHwpCtrl1.MoveToField("0_0")) { axHwpCtrl1.SetCurFieldName(Pjj_yid); axHwpCtrl1.Save(); }
            FormSendEvent?.Invoke(5);
        }

        public void clear_hwp() { axHwpCtrl1.Clear(1); }

        /// <summary>
        /// The page of fromfile in HWP units: left, right, top, bottom, header, footer, gutter, landscape
        /// (0/1), paper width, height, gutter type (0 left, 1 left-right, 2 top); A4 portrait where the file
        /// says nothing.
        /// </summary>
        public List<string> get_page_blank_info(string fromfile)
        {
            // The list holds strings by position, in the order of the summary; each value read
            // from the file replaces the default at its place.
            List<string> r = new List<string> { "8504", "8504", "5668", "4252", "4252", "4252", "0", "0", "59528", "84188", "0" };
            string[] m = { "Left", "Right", "Top", "Bottom", "Header", "Footer", "Gutter" };
            try
            {
                XmlDocument d = new XmlDocument();
                d.Load(fromfile);
                XmlElement pd = (XmlElement)d.SelectSingleNode("//PAGEDEF");
                if (pd == null) return r;
                XmlElement pm = (XmlElement)pd.SelectSingleNode("PAGEMARGIN");
                // The seven margin names line up with the first seven places of the list, so Left
                // goes to 0 and Gutter to 6.
                for (int i = 0; i < m.Length; i++)
                    if (pm != null && pm.HasAttribute(m[i])) r[i] = pm.GetAttribute(m[i]);
                // Any Landscape value other than "0" is stored as "1".
                if (pd.HasAttribute("Landscape")) r[7] = pd.GetAttribute("Landscape") == "0" ? "0" : "1";
                if (pd.HasAttribute("Width")) r[8] = pd.GetAttribute("Width");
                if (pd.HasAttribute("Height")) r[9] = pd.GetAttribute("Height");
                // A missing or unknown GutterType gives IndexOf -1, which Max turns into 0;
                // "TopBottom" gives 2.
                r[10] = Math.Max(0, new List<string> { "LeftOnly", "LeftRight", "TopBottom" }.IndexOf(pd.GetAttribute("GutterType"))).ToString();
            }
            catch (IOException) { }
            catch (XmlException) { }
            return r;
        }

        /// <summary>
        /// Fetches the other classes of grade syear (archives ban/&lt;grade&gt;/b_&lt;class&gt;_a on the web)
        /// and keeps each one's dbname as ddir\&lt;grade&gt;_&lt;class&gt;_&lt;dbname&gt;; their names
        /// "&lt;grade&gt;_&lt;class&gt;", two-digit class. A copy already there is kept unless redown.
        /// </summary>
        public List<string> download_dban_copy_file(string syear, string dbname, string ddir, bool redown)
        {
            List<string> bans = new List<string>();
            dravalio.web_hamsu.Form1 web = new dravalio.web_hamsu.Form1(1);
            // Each archive is unpacked into tmp, a scratch folder under ddir that is emptied
            // before each download and removed at the end.
            string dir = "ban/" + syear + "/", tmp = ddir + "\\dban";
            Directory.CreateDirectory(ddir);
            foreach (string f in web.load_filename_from_web(dir))
            {
                // Only names of the form b_<class>_a are taken as class archives; other files in
                // the folder are skipped.
                if (!f.StartsWith("b_") || !f.EndsWith("_a")) continue;
                // The class is the text between "b_" and "_a"; one digit gets a leading zero, so
                // "b_3_a" in year 2 gives "2_03", while "b_12_a" gives "2_12" and a letter is not
                // padded.
                string c = f.Substring(2, f.Length - 4), b = syear + "_" + (c.Length == 1 && char.IsDigit(c[0]) ? "0" + c : c);
                string to = ddir + "\\" + b + "_" + dbname;
                if (redown || !File.Exists(to))
                {
                    // Clearing tmp first means the check below finds dbname only if this archive
                    // held it.
                    if (Directory.Exists(tmp)) Directory.Delete(tmp, true);
                    // A failed download or an archive without dbname skips the class, and it is
                    // not listed.
                    if (!web.down_one_file_fromweb(dir, tmp, f, b, true, "ZIP_PASSWORD_PLACEHOLDER") || !File.Exists(tmp + "\\" + dbname)) continue;
                    File.Copy(tmp + "\\" + dbname, to, true);
                }
                // A class is listed when its copy already existed and redown was off, or when it
                // was just copied.
                bans.Add(b);
            }
            if (Directory.Exists(tmp)) Directory.Delete(tmp, true);
            return bans;
        }
    }
}
