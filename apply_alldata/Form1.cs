/*
 * Runs one chosen batch of data-apply steps behind a small progress window, then closes the
 * window. The caller picks the batch with the integer given to a constructor, stored in sset. For
 * some batches the caller also fills the Ee_ or Extra properties before showing the form.
 * Form1_Load reads ayear from usd.ini if no constructor did, and the Shown handler calls
 * DispatchApply, which maps sset to one routine. Most routines open the sj1, sj2, year_table and
 * sm_md Jet databases, pass those open connections through a fixed order of steps, advance
 * progressBar1 between steps, and close the connections at the end. An ayear of "0" sends several
 * routines to separate _jd variants or makes them return early.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.subj_tong;
using dravalio.schoolmaster.save_2st;
using System.Data.OleDb;
using dravalio.schoolmaster.apply_changche_jindo_fill;
using dravalio.schoolmaster.set_jucha_aweekt;
using dravalio.schoolmaster.set_jucha_aweekt_jindo;

namespace dravalio.schoolmaster.apply_alldata
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Batch code chosen by the caller. DispatchApply compares it against fixed values, and a
        /// value with no branch runs nothing before the form closes; that includes the 0 left by
        /// the parameterless and string constructors.
        /// </summary>
        private int sset = 0;
        /// <summary>
        /// Set only by the constructors that take the parent's Size and Point. When it is true,
        /// Form1_Load places the form over that parent instead of leaving screen centering in
        /// effect.
        /// </summary>
        bool center_menual = false;
        Point parent_point;
        Size parent_size;
        /// <summary>
        /// Read from the login section of usd.ini. "0" sends several routines to their _jd variants
        /// and makes others return early. The field stays empty until a constructor or Form1_Load
        /// reads it.
        /// </summary>
        string ayear = "";
        private System.ComponentModel.IContainer components;
        private ProgressBar progressBar1;
        /// <summary>
        /// Builds the controls only. Form1_Load fills ayear later, and sset stays 0, so no batch is
        /// dispatched.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads ayear and sets nothing else; sset stays 0.
        /// </summary>
        public Form1(string anyok)
        {
            ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
        }

        /// <summary>
        /// Reads ayear right away; the other constructors leave that read to Form1_Load.
        /// </summary>
        public Form1(int aa)
        {
            InitializeComponent();
            ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
            sset = aa;
        }

        public Form1(int aa, string headtext)
        {
            InitializeComponent();
            this.Text = headtext;
            sset = aa;
        }

        /// <summary>
        /// The center argument is not read. The form is always screen-centered and shows the fixed
        /// waiting title.
        /// </summary>
        public Form1(int aa, bool center)
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterScreen;
            this.Text = "데이터를 적용하는 중입니다. 잠시만 기다려주세요.";
            sset = aa;
        }

        public Form1(int aa, bool center, string headtext)
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterScreen;
            this.Text = headtext;
            sset = aa;
        }

        /// <summary>
        /// Screen centering is set here, but center_menual is true, so Form1_Load replaces the
        /// location with one centered over the given parent rectangle.
        /// </summary>
        public Form1(int aa, Size parent_form, Point parent_location)
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterScreen;
            this.Text = "데이터를 적용하는 중입니다. 잠시만 기다려주세요.";
            sset = aa;
            center_menual = true;
            parent_point = parent_location;
            parent_size = parent_form;
        }

        public Form1(int aa, Size parent_form, Point parent_location, string headtext)
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterScreen;
            this.Text = headtext;
            sset = aa;
            center_menual = true;
            parent_point = parent_location;
            parent_size = parent_form;

        }

        /// <summary>
        /// Setting this or kju_Parent_size alone does not trigger parent centering. Form1_Load
        /// reads these values only when a constructor that took the parent's Size and Point has set
        /// center_menual.
        /// </summary>
        public Point kju_Parent_location
        {
            set { parent_point = value; }
        }

        public Size kju_Parent_size
        {
            set { parent_size = value; }
        }


        /// <summary>
        /// new_juchaapply2 (code 501) reads ee_hakgi and this list. The caller must assign both
        /// before showing the form, because the work starts as soon as the form is shown.
        /// </summary>
        private List<string> ee_subjlist = new List<string>();
        public List<string> Ee_subjlist
        {
            get { return ee_subjlist; }
            set { ee_subjlist = value; }
        }
        private string ee_hakgi = "";
        public string Ee_hakgi
        {
            get { return ee_hakgi; }
            set { ee_hakgi = value; }
        }
        /// <summary>
        /// new_set_data507 (code 507) passes ExtraValue1 and ExtraValue2 to apply_yeartable
        /// unchanged.
        /// </summary>
        private string extraValue1 = "";
        public string ExtraValue1
        {
            get { return extraValue1; }
            set { extraValue1 = value; }
        }
        private string extraValue2 = "";
        public string ExtraValue2
        {
            get { return extraValue2; }
            set { extraValue2 = value; }
        }
        private string extraValue3 = "";
        public string ExtraValue3
        {
            get { return extraValue3; }
            set { extraValue3 = value; }
        }
        private bool extraFlag = false;
        public bool ExtraFlag
        {
            get { return extraFlag; }
            set { extraFlag = value; }
        }

        /// <summary>
        /// All the work runs synchronously on the UI thread once the form is shown, so the window
        /// does not repaint between progress steps, and the form closes before ShowDialog returns.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Constructors that take a header text or a parent rectangle do not read ayear, so it
            // is filled here. Later routines can then compare it without reading the ini again.
            if (ayear == "")
            {
                ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
            }
            if (center_menual)
            {
                // Offsets the parent's top-left corner by half the size difference. Example: an
                // 800x600 parent at (100,50) and a 400x100 form give cx 200 and cy 250, so the
                // location is (300,300). A form larger than the parent gets negative offsets and
                // overhangs it.
                int cx = (parent_size.Width - Size.Width) / 2;
                int cy = (parent_size.Height - Size.Height) / 2;
                this.Location = new Point(parent_point.X + cx, parent_point.Y + cy);
            }
            // The work runs once the window is shown, and the form then closes; the caller disposes
            // it (a form that shows, closes and disposes itself inside Load breaks ShowDialog).
            this.Shown += delegate
            {
                // Sets a starting value and forces one paint now. Without Refresh, the window
                // could stay unpainted for the whole blocking run.
                progressBar1.Value = 1;
                Refresh();
                // The finally closes the form even when a step throws, and the exception still
                // propagates out of the Shown handler.
                try { DispatchApply(); }
                finally { Close(); }
            };
        }

        private string secondTermMdno = "";

        /// <summary>
        /// Maps each sset code to one routine. Several codes share a routine: 3, 4, 41, 55, 99,
        /// 100, 101, 102, 202 and 510 all run new_all_apply_all, and 555, 5555, 200, 300 and 508
        /// all run new_juchaapply_chasi. Codes 400 to 403 differ only in the three flags passed to
        /// set_st2_gigan_jd. The bool returned by copydb_fromuser_toworkdir (code 8) is discarded.
        /// </summary>
        private void DispatchApply()
        {
            if (sset == 1)
            {
                new_all_apply();
            }
            else if (sset == 2)
            {
                new_all_apply();
            }
            else if (sset == 3)
            {
                new_all_apply_all();
            }
            else if (sset == 4)
            {
                new_all_apply_all();
            }
            else if (sset == 41)
            {
                new_all_apply_all();
            }
            else if (sset == 5)
            {
                new_set_data5();
            }
            else if (sset == 55)
            {
                new_all_apply_all();
            }
            else if (sset == 555)
            {
                new_juchaapply_chasi();
            }
            else if (sset == 5555)
            {
                new_juchaapply_chasi();
            }
            else if (sset == 6)
            {
                new_apply_511();
            }
            else if (sset == 7)
            {
                new_juchaapply_chasi_chang();
            }
            else if (sset == 8)
            {
                copydb_fromuser_toworkdir();
            }
            else if (sset == 99)
            {
                new_all_apply_all();
            }
            else if (sset == 100)
            {
                new_all_apply_all();
            }
            else if (sset == 110)
            {
                set_all_dcchanged_fix_jujaetong();
            }
            else if (sset == 111)
            {
                set_all_dcchanged_fix_jujaetong2();
            }
            else if (sset == 102)
            {
                new_all_apply_all();
            }
            else if (sset == 103)
            {
                set_all_dcchanged_admin();
            }
            else if (sset == 101)
            {
                new_all_apply_all();
            }
            else if (sset == 200)
            {
                new_juchaapply_chasi();
            }
            else if (sset == 201)
            {
                set_tonghap_jindo_jindo201();
            }
            else if (sset == 202)
            {
                new_all_apply_all();
            }
            else if (sset == 300)
            {
                new_juchaapply_chasi();
            }
            else if (sset == 400)
            {
                set_st2_gigan_jd(true, true, true);
            }
            else if (sset == 401)
            {
                set_st2_gigan_jd(false, true, true);
            }
            else if (sset == 402)
            {
                set_st2_gigan_jd(true, false, true);
            }
            else if (sset == 403)
            {
                set_st2_gigan_jd(true, false, false);
            }
            else if (sset == 404)
            {
                apply_haksa_jd_404();
            }
            else if (sset == 500)
            {
                new_juchaapply();
            }
            else if (sset == 501)
            {
                new_juchaapply2();
            }
            else if (sset == 502)
            {
                new_all_apply();
            }
            else if (sset == 503)
            {
                new_apply_hangsa();
            }
            else if (sset == 504)
            {
                //504년도는 단축마진 계산
                new_apply_504(false);
            }
            else if (sset == 5044)
            {
                //504년도는 단축마진 계산
                new_apply_504(true);
            }
            else if (sset == 506)
            {
                new_set_data506();
            }
            else if (sset == 507)
            {
                Text = "연간시간표를 작성하고 있습니다...";
                new_set_data507();
            }
            else if (sset == 508)
            {
                new_juchaapply_chasi();
            }
            else if (sset == 509)
            {
                new_juchaapply_chasi_chang();
            }
            else if (sset == 510)
            {
                new_all_apply_all();
            }
            else if (sset == 520)
            {
                new_sj_makebasuljul_chasi_continue();
            }
        }

        private void set_data5()
        {
            new_set_data5();
        }

        /// <summary>
        /// Reads ayear from usd.ini on each call instead of using the field. "0" runs
        /// set_jindo_sisu_jd on a new set_jucha_aweekt_jindo.Class1; any other value runs the full
        /// new_juchaapply_chasi sequence.
        /// </summary>
        private void set_data55()
        {
            if (IniControl.getIni(".\\usd.ini", "login", "ayear") == "0")
            {
                set_jucha_aweekt_jindo.Class1 cl1 = new set_jucha_aweekt_jindo.Class1();
                cl1.set_jindo_sisu_jd();
            }
            else
            {
                new_juchaapply_chasi();
            }
        }

        /// <summary>
        /// Only the value 20 is set before the work. The values 80 and 100 are set back to back
        /// once new_juchaapply_chasi returns.
        /// </summary>
        private void set_data55_p()
        {
            progressBar1.Value = 20;
            new_juchaapply_chasi();
            progressBar1.Value = 80;
            progressBar1.Value = 100;
        }

        private void set_data55_jujae()
        {
            new_juchaapply_chasi();
        }

        /// <summary>
        /// Returns at once for ayear "0". Otherwise the tonghap assignment runs only for "1" or
        /// "2", and set_jucha(true, false) runs for every other value. The ilsu step uses
        /// set_ilsu_changedsubj1 for "1" and set_ilsu_changedsubj for the rest. The bar stops at
        /// 90.
        /// </summary>
        private void set_data6_old()
        {
            string ayear01 = IniControl.getIni(".\\usd.ini", "login", "ayear");
            if (ayear01 == "0")
            {
                return;
            }
            progressBar1.Value = 30;
            if (ayear01 == "1" || ayear01 == "2")
            {
                setting_tong_yeartable_jindo();
            }
            progressBar1.Value = 60;
            set_jucha_aweekt.Class1 cl1 = new set_jucha_aweekt.Class1();
            cl1.set_jucha(true, false);
            progressBar1.Value = 80;
            ContinueNameHelper cl2 = new ContinueNameHelper();
            if (ayear01 != "1")
            {
                cl2.set_ilsu_changedsubj();
            }
            else
            {
                cl2.set_ilsu_changedsubj1();
            }
            progressBar1.Value = 90;
        }

        /// <summary>
        /// Returns without work for ayear "0". new_juchaapply_chasi_chang makes the same check, so
        /// this method mainly adds the lazy ini read.
        /// </summary>
        private void set_data7()
        {
            if (ayear == "")
            {
                ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
            }
            if (ayear == "0")
            {
                return;
            }
            new_juchaapply_chasi_chang();
        }

        /// <summary>
        /// Copies every file directly inside the folder named by the user key of usd.ini (under the
        /// current directory) into the current directory, overwriting files with the same name.
        /// Subfolders are not copied. Any exception ends the loop and returns false, and files
        /// already copied stay in place.
        /// </summary>
        public bool copydb_fromuser_toworkdir()
        {
            bool success = true;
            try
            {
                // Work_path ends with a backslash, so the file name from Path.GetFileName can be
                // appended directly. The source folder is built the same way from the user value.
                string Work_path = Directory.GetCurrentDirectory() + @"\";
                string user = IniControl.getIni(".\\usd.ini", "login", "user");
                string[] files = Directory.GetFiles(Directory.GetCurrentDirectory() + @"\" + user);
                foreach (String s in files)
                {
                    File.Copy(s, Work_path + Path.GetFileName(s), true);
                }
            }
            catch
            {
                success = false;
            }
            return success;
        }

        public void set_all_dcchanged()
        {
            new_all_apply_all();
        }

        /// <summary>
        /// Runs fix_jujaetong_subj_jindo_new on a helper form built with 1 and disposes it right
        /// away, then runs the full new_all_apply_all sequence. The variant below differs only in
        /// setting the bar to 10 first.
        /// </summary>
        public void set_all_dcchanged_fix_jujaetong()
        {
            popup_subj_edit pop = new popup_subj_edit(1);
            pop.fix_jujaetong_subj_jindo_new("0", "", false);
            pop.Dispose();
            new_all_apply_all();
        }

        public void set_all_dcchanged_fix_jujaetong2()
        {
            progressBar1.Value = 10;
            popup_subj_edit pop = new popup_subj_edit(1);
            pop.fix_jujaetong_subj_jindo_new("0", "", false);
            pop.Dispose();
            new_all_apply_all();
        }

        /// <summary>
        /// Code 103. Opens only year_table and sm_md and runs save_2stt and then ypmakeone on them.
        /// These are the first two steps of new_all_apply_all, without any of the later steps.
        /// </summary>
        public void set_all_dcchanged_admin()
        {
            progressBar1.Maximum = 100; progressBar1.Value = 40;
            OleDbConnection Conn_year = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "year_table.mdb");
            Conn_year.Open();
            OleDbConnection Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sm_md.mdb");
            Conn_smmd.Open();
            progressBar1.Value = 50;
            save_2stt(Conn_year, Conn_smmd);
            progressBar1.Value = 70;
            ypmakeone(Conn_smmd);
            progressBar1.Value = 90;
            Conn_year.Close(); Conn_smmd.Close();
            progressBar1.Value = 100;
        }

        public void jindo_add_allsubj_apply_jucah()
        {
            new_juchaapply_chasi();
        }

        public void jindo_add_allsubj_apply_jucah_pr()
        {
            new_juchaapply_chasi();
        }

        /// <summary>
        /// The only effect here is assigning 0 to tonghapsubj_yeartime_jindo on a new
        /// apply_changche_jindo_fill.Class1 instance; any work happens inside that class.
        /// </summary>
        private void setting_tong_yeartable_jindo()
        {
            apply_changche_jindo_fill.Class1 cj1 = new apply_changche_jindo_fill.Class1();
            cj1.tonghapsubj_yeartime_jindo = 0;
        }

        public void apply_all_aweek()
        {
            set_jucha_aweekt.Class1 cl1 = new set_jucha_aweekt.Class1();
            cl1.set_jucha(true, false);
        }

        /// <summary>
        /// show_progressbar only controls the bar updates; both steps run either way. The jucha
        /// step runs through new_juchaapply_chasi, followed by the parameterless
        /// new_set_jindochasi_allsubj.
        /// </summary>
        public void apply_all_subjjindo_aweekt_chasi(bool show_progressbar)
        {
            if (show_progressbar)
            {
                progressBar1.Value = 10;
            }
            jindo_add_allsubj_apply_jucah();
            if (show_progressbar)
            {
                progressBar1.Value = 50;
            }
            new_set_jindochasi_allsubj();
            if (show_progressbar)
            {
                progressBar1.Value = 90;
            }
        }

        public void set_hangsa_jindo200()
        {
            new_juchaapply_chasi();
        }

        /// <summary>
        /// Code 201. Makes the tonghap assignment only when ayear in usd.ini is "1" or "2". For any
        /// other value the bar goes 10, 50, 100 with no work.
        /// </summary>
        public void set_tonghap_jindo_jindo201()
        {
            progressBar1.Value = 10;

            progressBar1.Value = 50;
            string atime = IniControl.getIni(".\\usd.ini", "login", "ayear");
            if (atime == "1" || atime=="2")
            {
                apply_changche_jindo_fill.Class1 cl2 = new apply_changche_jindo_fill.Class1();
                if (atime == "1" || atime=="2")
                {
                    cl2.tonghapsubj_yeartime_jindo = 0;
                }
                
                progressBar1.Value = 90;
            }
            progressBar1.Value = 100;
        }

        public void set_st2()
        {
            save_2stdo df = new save_2stdo();
            df.save_2stt();
        }

        /// <summary>
        /// Uses the parameterless forms of save_2stt and ypmakeone, which open their own
        /// connections. The ayear "0" branch of new_all_apply_all uses the same pair.
        /// </summary>
        public void set_st2_gigan()
        {
            save_2stdo df = new save_2stdo();
            df.save_2stt();
            ypmakeone();
        }

        public void set_jundam_jindo_fill()
        {
            set_jucha_aweekt_jindo.Class1 cl1 = new set_jucha_aweekt_jindo.Class1();
            cl1.set_jindo_sisu_jd();
        }

        /// <summary>
        /// Forwards the caller's open connections and arguments unchanged to set_jindo_sisu_jd.
        /// Unlike the overload above, it opens nothing itself.
        /// </summary>
        public void set_jundam_jindo_fill(OleDbConnection Conny, string st2, string hakgi, string selected_subj, OleDbConnection Conn1)
        {
            set_jucha_aweekt_jindo.Class1 cl2 = new set_jucha_aweekt_jindo.Class1();
            cl2.set_jindo_sisu_jd(Conny, st2, hakgi, selected_subj, Conn1);
        }

        /// <summary>
        /// Code 500. Opens the four databases, runs only set_jucha_jindo_new on them and closes
        /// them, with no progress updates.
        /// </summary>
        public void new_juchaapply()
        {
            OleDbConnection Conn_jundam1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sj1.mdb");
            Conn_jundam1.Open();
            OleDbConnection Conn_jundam2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sj2.mdb");
            Conn_jundam2.Open();
            OleDbConnection Conn_dch = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "year_table.mdb");
            Conn_dch.Open();
            OleDbConnection Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sm_md.mdb");
            Conn_smmd.Open();
            set_jucha_jindo_new(Conn_dch, Conn_jundam1, Conn_jundam2, Conn_smmd);
            Conn_jundam1.Close(); Conn_jundam2.Close(); Conn_dch.Close(); Conn_smmd.Close();
        }

        public void new_juchaapply2()
        {
            // Opens no connections here. set_jucha_jindo_new_subj receives ee_hakgi and
            // ee_subjlist exactly as the caller set them.
            progressBar1.Maximum = 100;
            progressBar1.Value = 1;
            set_jucha_jindo_new_subj(ee_hakgi, ee_subjlist);
            progressBar1.Value = 100;
        }

        /// <summary>
        /// Codes 1, 2 and 502. The steps run in this order on shared connections: save_2stt and
        /// ypmakeone, apply_haksa with both flags true, the jucha step, then set_ilsu_changedsubj
        /// on year_table. Unlike new_all_apply_all, it skips fix_jujae_tongnae_sj_spi,
        /// new_set_jindochasi_allsubj and set_conchasi_fix.
        /// </summary>
        public void new_all_apply()
        {
            progressBar1.Maximum = 100; progressBar1.Value = 5;
            OleDbConnection Conn_jundam1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sj1.mdb");
            Conn_jundam1.Open();
            OleDbConnection Conn_jundam2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sj2.mdb");
            Conn_jundam2.Open();
            OleDbConnection Conn_dch = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "year_table.mdb");
            Conn_dch.Open();
            OleDbConnection Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sm_md.mdb");
            Conn_smmd.Open();
            progressBar1.Value = 10;
            save_2stt(Conn_dch, Conn_smmd);
            progressBar1.Value = 20;
            ypmakeone(Conn_smmd);
            progressBar1.Value = 40;
            apply_haksa(true, true, Conn_smmd, Conn_dch, Conn_jundam1, Conn_jundam2);
            progressBar1.Value = 60;
            set_jucha_jindo_new(Conn_dch, Conn_jundam1, Conn_jundam2, Conn_smmd);
            progressBar1.Value = 80;
            set_ilsu_changedsubj(Conn_dch);
            progressBar1.Value = 90;
            Conn_jundam1.Close(); Conn_jundam2.Close(); Conn_dch.Close(); Conn_smmd.Close();
            progressBar1.Value = 100;
        }

        /// <summary>
        /// Code 503. Skips save_2stt and ypmakeone; the values 10 to 30 are set with no work
        /// between them. It adds fix_hangsa_error_damim right after apply_haksa and before the
        /// jucha step, and runs set_ilsu_changedsubj last.
        /// </summary>
        public void new_apply_hangsa()
        {
            progressBar1.Maximum = 100; progressBar1.Value = 5;
            OleDbConnection Conn_jundam1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sj1.mdb");
            Conn_jundam1.Open();
            OleDbConnection Conn_jundam2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sj2.mdb");
            Conn_jundam2.Open();
            OleDbConnection Conn_dch = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "year_table.mdb");
            Conn_dch.Open();
            OleDbConnection Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sm_md.mdb");
            Conn_smmd.Open();
            progressBar1.Value = 10;
            progressBar1.Value = 20;
            progressBar1.Value = 30;
            apply_haksa(true, true, Conn_smmd, Conn_dch, Conn_jundam1, Conn_jundam2);
            progressBar1.Value = 50;
            fix_hangsa_error_damim(Conn_smmd);
            progressBar1.Value = 60;
            set_jucha_jindo_new(Conn_dch, Conn_jundam1, Conn_jundam2, Conn_smmd);
            progressBar1.Value = 70;
            // set_conchasi_fix gets empty first and second arguments and "0" here. Every routine
            // does the same except new_juchaapply_chasi_chang, which passes "창" as the first
            // argument.
            new_set_jindochasi_allsubj(Conn_jundam1, Conn_jundam2, Conn_smmd, Conn_dch);
            progressBar1.Value = 80;
            set_conchasi_fix("", "", "0", Conn_jundam1, Conn_jundam2, Conn_smmd, Conn_dch);
            progressBar1.Value = 90;
            set_ilsu_changedsubj(Conn_dch);
            progressBar1.Value = 100;
            Conn_jundam1.Close(); Conn_jundam2.Close(); Conn_dch.Close(); Conn_smmd.Close();
            progressBar1.Value = 100;

        }

        /// <summary>
        /// Reads ayear from usd.ini again rather than using the field. For "0" it returns 0 without
        /// work; otherwise it returns whatever fix_damim_hangsa_error returns, using a helper form
        /// built with 1 and disposed right after. new_apply_hangsa discards the result.
        /// </summary>
        private int fix_hangsa_error_damim(OleDbConnection Conn_smmd)
        {
            int iresult = 0;
            if (IniControl.getIni(".\\usd.ini", "login", "ayear") != "0")
            {
                smhamsu.Form_smhamsu ff01 = new smhamsu.Form_smhamsu(1);
                iresult = ff01.fix_damim_hangsa_error(Conn_smmd);
                ff01.Dispose();
            }
            return iresult;
        }

        /// <summary>
        /// auto_danchuck picks new_set_danchuck when true (code 5044) or new_set_danchuck2 when
        /// false (code 504); both receive year_table and sm_md. The remaining steps follow
        /// new_apply_hangsa, except that fix_hangsa_error_damim is left out and
        /// set_ilsu_changedsubj runs before new_set_jindochasi_allsubj.
        /// </summary>
        public void new_apply_504(bool auto_danchuck)
        {
            progressBar1.Maximum = 100; progressBar1.Value = 5;
            OleDbConnection Conn_jundam1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sj1.mdb");
            Conn_jundam1.Open();
            OleDbConnection Conn_jundam2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sj2.mdb");
            Conn_jundam2.Open();
            OleDbConnection Conn_dch = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "year_table.mdb");
            Conn_dch.Open();
            OleDbConnection Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sm_md.mdb");
            Conn_smmd.Open();
            progressBar1.Value = 10;
            progressBar1.Value = 20;
            if (auto_danchuck)
            {
                new_set_danchuck(Conn_dch, Conn_smmd);
            }
            else
            {
                new_set_danchuck2(Conn_dch, Conn_smmd);
            }
            progressBar1.Value = 40;
            apply_haksa(true, true, Conn_smmd, Conn_dch, Conn_jundam1, Conn_jundam2);
            progressBar1.Value = 50;
            set_jucha_jindo_new(Conn_dch, Conn_jundam1, Conn_jundam2, Conn_smmd);
            progressBar1.Value = 60;
            set_ilsu_changedsubj(Conn_dch);
            progressBar1.Value = 70;
            new_set_jindochasi_allsubj(Conn_jundam1, Conn_jundam2, Conn_smmd, Conn_dch);
            progressBar1.Value = 80;
            set_conchasi_fix("", "", "0", Conn_jundam1, Conn_jundam2, Conn_smmd, Conn_dch);
            progressBar1.Value = 90;
            Conn_jundam1.Close(); Conn_jundam2.Close(); Conn_dch.Close(); Conn_smmd.Close();
            progressBar1.Value = 100;

        }

        /// <summary>
        /// Code 5. For ayear "0", runs the parameterless set_jindo_sisu_jd and
        /// new_set_jindochasi_allsubj, which open their own connections, and returns before the bar
        /// is reset. Otherwise it runs the jucha step, set_ilsu_changedsubj and
        /// new_set_jindochasi_allsubj on shared connections. The values 10 to 50 carry no work.
        /// </summary>
        public void new_set_data5()
        {
            if (ayear == "")
            {
                ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
            }
            if (ayear == "0")
            {//진도형
                set_jindo_sisu_jd();
                new_set_jindochasi_allsubj();
                return;
            }
            progressBar1.Maximum = 100;
            progressBar1.Value = 1;
            OleDbConnection Conn_jundam1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sj1.mdb");
            Conn_jundam1.Open();
            OleDbConnection Conn_jundam2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sj2.mdb");
            Conn_jundam2.Open();
            OleDbConnection Conn_dch = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "year_table.mdb");
            Conn_dch.Open();
            OleDbConnection Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sm_md.mdb");
            Conn_smmd.Open();
            progressBar1.Value = 10;
            progressBar1.Value = 20;
            progressBar1.Value = 40;
            progressBar1.Value = 50;
            set_jucha_jindo_new(Conn_dch, Conn_jundam1, Conn_jundam2, Conn_smmd);
            progressBar1.Value = 70;
            set_ilsu_changedsubj(Conn_dch);
            progressBar1.Value = 80;
            new_set_jindochasi_allsubj(Conn_jundam1, Conn_jundam2, Conn_smmd, Conn_dch);
            progressBar1.Value = 90;
            Conn_jundam1.Close(); Conn_jundam2.Close(); Conn_dch.Close(); Conn_smmd.Close();
            progressBar1.Value = 100;

        }

        /// <summary>
        /// Code 506. Depends on Form1_Load having filled ayear, and returns with no work for "0".
        /// Otherwise it opens only year_table and runs set_ilsu_changedsubj on it.
        /// </summary>
        public void new_set_data506()
        {
            if (ayear == "0")
            {
                return;
            }
            progressBar1.Maximum = 100;
            progressBar1.Value = 30;
            OleDbConnection Conn_dch = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "year_table.mdb");
            Conn_dch.Open();
            set_ilsu_changedsubj(Conn_dch);
            Conn_dch.Close();
            progressBar1.Value = 100;
        }

        /// <summary>
        /// Code 507. Maximum is set to 40 here, so the final value of 40 fills the bar. The work is
        /// a single apply_yeartable call with the two Extra values.
        /// </summary>
        public void new_set_data507()
        {
            if (ayear == "0")
            {
                return;
            }
            progressBar1.Maximum = 40;
            progressBar1.Value = 5;
            apply_yeartable(extraValue1, extraValue2);
            progressBar1.Value = 40;
        }

        /// <summary>
        /// For ayear "0", hands off to new_juchaapply_chasi_jd before any connection is opened.
        /// Otherwise fix_jujae_tongnae_sj_spi runs first on sj1 and sj2, followed by the jucha
        /// step, new_set_jindochasi_allsubj, set_conchasi_fix, and set_ilsu_changedsubj last.
        /// </summary>
        public void new_juchaapply_chasi()
        {
            if (ayear == "0")
            {
                new_juchaapply_chasi_jd();
                return;
            }
            progressBar1.Maximum = 100;
            progressBar1.Value = 1;
            OleDbConnection Conn_jundam1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sj1.mdb");
            Conn_jundam1.Open();
            OleDbConnection Conn_jundam2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sj2.mdb");
            Conn_jundam2.Open();
            OleDbConnection Conn_dch = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "year_table.mdb");
            Conn_dch.Open();
            OleDbConnection Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sm_md.mdb");
            Conn_smmd.Open();
            progressBar1.Value = 20;
            fix_jujae_tongnae_sj_spi(Conn_jundam1, Conn_jundam2);
            progressBar1.Value = 30;
            set_jucha_jindo_new(Conn_dch, Conn_jundam1, Conn_jundam2, Conn_smmd);
            progressBar1.Value = 60;
            new_set_jindochasi_allsubj(Conn_jundam1, Conn_jundam2, Conn_smmd, Conn_dch);
            progressBar1.Value = 80;
            set_conchasi_fix("", "", "0", Conn_jundam1, Conn_jundam2, Conn_smmd, Conn_dch);
            progressBar1.Value = 90;
            set_ilsu_changedsubj(Conn_dch);
            Conn_jundam1.Close(); Conn_jundam2.Close(); Conn_dch.Close(); Conn_smmd.Close();
            progressBar1.Value = 100;
        }

        /// <summary>
        /// Runs only when ayear is "0" and returns otherwise, so this method and
        /// new_juchaapply_chasi each cover one side of that value. In place of the jucha step it
        /// calls set_jindo_sisu_jd twice, pairing "1" with sj1 and "2" with sj2.
        /// </summary>
        public void new_juchaapply_chasi_jd()
        {
            progressBar1.Maximum = 100;
            progressBar1.Value = 5;
            if (ayear == "")
            {
                ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
            }
            if (ayear != "0")
            {
                return;
            }
            OleDbConnection Conn_jundam1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sj1.mdb");
            Conn_jundam1.Open();
            OleDbConnection Conn_jundam2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sj2.mdb");
            Conn_jundam2.Open();
            OleDbConnection Conn_dch = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "year_table.mdb");
            Conn_dch.Open();
            OleDbConnection Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sm_md.mdb");
            Conn_smmd.Open();
            progressBar1.Value = 10;
            set_jindo_sisu_jd(Conn_dch, "", "1", Conn_jundam1);
            progressBar1.Value = 30;
            set_jindo_sisu_jd(Conn_dch, "", "2", Conn_jundam2);
            progressBar1.Value = 50;
            new_set_jindochasi_allsubj(Conn_jundam1, Conn_jundam2, Conn_smmd, Conn_dch);
            progressBar1.Value = 90;
            set_conchasi_fix("", "", "0", Conn_jundam1, Conn_jundam2, Conn_smmd, Conn_dch);
            Conn_jundam1.Close(); Conn_jundam2.Close(); Conn_dch.Close(); Conn_smmd.Close();
            progressBar1.Value = 100;
        }

        /// <summary>
        /// Codes 7 and 509, with nothing run for ayear "0". It has the same shape as
        /// new_juchaapply_chasi, but the steps get the fixed argument "창". The jucha step runs once
        /// per connection ("1" with sj1, "2" with sj2), and set_chasi_subj2 replaces
        /// new_set_jindochasi_allsubj. fix_chang_youngyuk_sj_year_time runs between
        /// set_ilsu_changedsubj and set_conchasi_fix.
        /// </summary>
        public void new_juchaapply_chasi_chang()
        {
            if (ayear == "")
            {
                ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
            }
            if (ayear == "0")
            {
                return;
            }
            progressBar1.Maximum = 100;
            progressBar1.Value = 1;
            OleDbConnection Conn_jundam1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sj1.mdb");
            Conn_jundam1.Open();
            OleDbConnection Conn_jundam2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sj2.mdb");
            Conn_jundam2.Open();
            OleDbConnection Conn_dch = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "year_table.mdb");
            Conn_dch.Open();
            OleDbConnection Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sm_md.mdb");
            Conn_smmd.Open();
            progressBar1.Value = 20;
            fix_jujae_tongnae_sj_spi("창", Conn_jundam1, Conn_jundam2);
            progressBar1.Value = 30;
            set_jucha_jindo_new_subj("1", "창", Conn_dch, Conn_jundam1);
            progressBar1.Value = 60;
            set_jucha_jindo_new_subj("2", "창", Conn_dch, Conn_jundam2);
            progressBar1.Value = 70;
            set_chasi_subj2("창", Conn_jundam1, Conn_jundam2, Conn_smmd, Conn_dch);
            progressBar1.Value = 80;
            set_ilsu_changedsubj(Conn_dch);
            progressBar1.Value = 90;
            fix_chang_youngyuk_sj_year_time(Conn_jundam1, Conn_jundam2, Conn_dch);
            progressBar1.Value = 95;
            set_conchasi_fix("창", "", "0", Conn_jundam1, Conn_jundam2, Conn_smmd, Conn_dch);


            Conn_jundam1.Close(); Conn_jundam2.Close(); Conn_dch.Close(); Conn_smmd.Close();
            progressBar1.Value = 100;
        }

        /// <summary>
        /// The widest sequence, used by most codes. For ayear "0", when aban in usd.ini equals the
        /// fixed role string, it runs the parameterless save_2stt and ypmakeone and then falls
        /// through to the full sequence below. For any other aban value it runs
        /// new_all_apply_all_jd and returns.
        /// </summary>
        public void new_all_apply_all()
        {
            progressBar1.Maximum = 100;
            progressBar1.Value = 1;

            if (ayear == "")
            {
                ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
            }
            if (ayear == "0")
            {
                if (IniControl.getIni(".\\usd.ini", "login", "aban") == "교육과정담당자")
                {
                    save_2stdo df = new save_2stdo();
                    df.save_2stt();
                    ypmakeone();
                }
                else
                {
                    new_all_apply_all_jd();
                    return;
                }
            }
            OleDbConnection Conn_jundam1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sj1.mdb");
            Conn_jundam1.Open();
            OleDbConnection Conn_jundam2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sj2.mdb");
            Conn_jundam2.Open();
            OleDbConnection Conn_dch = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "year_table.mdb");
            Conn_dch.Open();
            OleDbConnection Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sm_md.mdb");
            Conn_smmd.Open();
            progressBar1.Value = 10;
            // The order is save_2stt, ypmakeone, apply_haksa, fix_jujae_tongnae_sj_spi, the jucha
            // step, set_ilsu_changedsubj, new_set_jindochasi_allsubj, then set_conchasi_fix, all
            // on the same four open connections.
            save_2stt(Conn_dch, Conn_smmd);
            progressBar1.Value = 20;
            ypmakeone(Conn_smmd);
            progressBar1.Value = 30;
            apply_haksa(true, true, Conn_smmd, Conn_dch, Conn_jundam1, Conn_jundam2);
            progressBar1.Value = 50;
            fix_jujae_tongnae_sj_spi(Conn_jundam1, Conn_jundam2);
            progressBar1.Value = 60;
            set_jucha_jindo_new(Conn_dch, Conn_jundam1, Conn_jundam2, Conn_smmd);
            progressBar1.Value = 80;
            set_ilsu_changedsubj(Conn_dch);
            progressBar1.Value = 90;
            new_set_jindochasi_allsubj(Conn_jundam1, Conn_jundam2, Conn_smmd, Conn_dch);
            set_conchasi_fix("", "", "0", Conn_jundam1, Conn_jundam2, Conn_smmd, Conn_dch);
            Conn_jundam1.Close(); Conn_jundam2.Close(); Conn_dch.Close(); Conn_smmd.Close();
            progressBar1.Value = 100;
        }

        /// <summary>
        /// Runs only for ayear "0". It first copies tables through popup2.copy_jundam_young_table.
        /// In place of the jucha step it then runs apply_yeartable_jd, followed by
        /// set_jindo_sisu_jd for sj1 with "1" and for sj2 with "2".
        /// </summary>
        public void new_all_apply_all_jd()
        {
            progressBar1.Maximum = 100;
            progressBar1.Value = 5;
            if (ayear == "")
            {
                ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
            }
            if (ayear != "0")
            {
                return;
            }
            OleDbConnection Conn_jundam1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sj1.mdb");
            Conn_jundam1.Open();
            OleDbConnection Conn_jundam2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sj2.mdb");
            Conn_jundam2.Open();
            OleDbConnection Conn_dch = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "year_table.mdb");
            Conn_dch.Open();
            OleDbConnection Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sm_md.mdb");
            Conn_smmd.Open();


            // yes stays true unless year_table.mdb already has a user table named exactly
            // year_table_j. The restriction array limits the schema rows to TABLE_TYPE "TABLE",
            // and column 2 of each row is TABLE_NAME. Names containing TMPCLP are skipped before
            // the comparison.
            bool yes = true;
            DataTable dt = Conn_dch.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string aname = dt.Rows[i].ItemArray[2].ToString();
                if (!aname.Contains("TMPCLP"))
                {
                    if (aname == "year_table_j")
                    {
                        yes = false;
                        break;
                    }
                }
            }

            progressBar1.Value = 10;
            // The popup2 instance is built with 1 and disposed right after its one copy call. The
            // yes flag tells that call whether year_table_j was found.
            dravalio.schoolmaster.login_com.popup2 pop = new dravalio.schoolmaster.login_com.popup2(1);
            pop.copy_jundam_young_table("", yes, Conn_dch, Conn_smmd);
            pop.Dispose();

            progressBar1.Value = 15;
            save_2stt(Conn_dch, Conn_smmd);
            progressBar1.Value = 20;
            ypmakeone(Conn_smmd);
            progressBar1.Value = 30;
            apply_haksa(true, true, Conn_smmd, Conn_dch, Conn_jundam1, Conn_jundam2);
            progressBar1.Value = 40;
            // Builds the second argument from "2." plus the yun2 value in the ayear section of
            // inis.ini; for example, a yun2 of "20" gives "2.20". The first argument is the fixed
            // "3.1".
            string tosj2 = "2." + IniControl.getIni(".\\inis.ini", "ayear", "yun2");
            applytime_com.UserControl1 uc1 = new applytime_com.UserControl1(1);
            uc1.apply_yeartable_jd("3.1", tosj2, false, Conn_dch, Conn_smmd);
            progressBar1.Value = 50;
            set_jindo_sisu_jd(Conn_dch, "", "1", Conn_jundam1);
            progressBar1.Value = 60;
            set_jindo_sisu_jd(Conn_dch, "", "2", Conn_jundam2);
            progressBar1.Value = 80;
            new_set_jindochasi_allsubj(Conn_jundam1, Conn_jundam2, Conn_smmd, Conn_dch);
            progressBar1.Value = 90;
            set_conchasi_fix("", "", "0", Conn_jundam1, Conn_jundam2, Conn_smmd, Conn_dch);
            Conn_jundam1.Close(); Conn_jundam2.Close(); Conn_dch.Close(); Conn_smmd.Close();
            progressBar1.Value = 100;
        }
    }
}
