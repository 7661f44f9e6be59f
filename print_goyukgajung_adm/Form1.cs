/*
 * Drives a window of print buttons for curriculum documents: each handler reads the grade,
 * semester or form choices on screen and passes them either to sm_hml_maker or to a simple_hy
 * window. The choice between the two comes from the hml_prt flag, which set_hmlprt computes once
 * in Form1_Load. The constructor and load_ini restore the controls from printhml.ini and smm.ini,
 * where most settings are strings with one character per position, and save_ini writes the same
 * layout back when the form closes or before the settings dialog opens. The stok flag stays false
 * while controls are being restored, so the CheckedChanged handlers do not save half-loaded state.
 * Several buttons share one context menu and record which of them opened it in pp_jj or sjbutton,
 * so the menu item knows what to print; on close the form copies printhml.ini to the user folder,
 * rebuilds the bin folder and starts another process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.kjuclass;
using year_main;
using System.Data;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.simple_hy;
using dravalio.schoolmaster.ss_mhangsa;
using dravalio.schoolmaster.cloud_sisuhak_form;
using System.Data.OleDb;

namespace dravalio.schoolmaster.print_goyukgajung_adm
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// True only when orid.ini [hml] hmlp is exactly "1" and syss.ini [set] hmlp is anything
        /// other than "0". Nearly every print handler branches on it: true sends the job to
        /// sm_hml_maker, false opens a simple_hy window.
        /// </summary>
        private bool hml_prt;

        /// <summary>
        /// Stays false until the constructor has restored every control; button1_Click and
        /// button36_Click also clear it around their reload. While it is false, the comboBox1 and
        /// checkbox CheckedChanged handlers return without touching the ini file, so values
        /// assigned by load_ini are not written back half-finished.
        /// </summary>
        private bool stok;
        /// <summary>
        /// Set only when the user answers Yes to the new-curriculum prompt in Form1_Load;
        /// Form1_FormClosed then starts cloud_sisuhak_form.dll instead of the main program.
        /// </summary>
        private bool goto_cloudform;
        /// <summary>
        /// Result of ischanged_file taken in Form1_Load; when it is false, Form1_FormClosed records
        /// the file write time for the logged-in user folder.
        /// </summary>
        private bool g_dbchanged;

        /// <summary>
        /// The value "0" makes button5, button22 and button31 to button33 refuse to print with a
        /// message; set_admin forces "0", and set_subj_checkbox_ally reads it from usd.ini.
        /// </summary>
        private string ayearr = "0";      //담임,전담,교과전담에 따라 매개변수이용

        /// <summary>
        /// Decides whether the subject checkbox arrays and the list view are filled in the
        /// constructor, whether the "changche" key is read and written, and which program
        /// Form1_FormClosed launches after the window closes.
        /// </summary>
        private bool is_admin = true;
        /// <summary>
        /// Subject checkboxes whose checked Text values save_jindo_yearplan sends as subject names;
        /// set_subj_checkbox_ally replaces the array by grade, so its length is 5, 9 or 10.
        /// </summary>
        CheckBox[] subj_checkbox1;
        /// <summary>
        /// Activity checkboxes in the fixed order checkBox20, 19, 18, 17; index i matches character
        /// i of the "changche" ini string that load_ini and save_ini use.
        /// </summary>
        CheckBox[] subj_checkbox2;
        //레지스트리 경로
        private const String RegRoot = @"Software\BelbeVel\SchoolMaster\2012";
        /// <summary>
        /// Key under HKEY_CURRENT_USER where save_regi and load_regi keep the window position as
        /// positionX and positionY.
        /// </summary>
        private String RegSetting = @"Software\BelbeVel\SchoolMaster\2012\print_goyukgajung";

        /// <summary>
        /// Receives the gc column of the first row (gg = '0') that load_sisupunjae reads from
        /// gsisup.mdb.
        /// </summary>
        private String sisupun = "1";

        /// <summary>
        /// Tag of the button that last raised button7_MouseUp: "1" (button7) makes the menu print
        /// only the checked list items, any other value (button6 has "2") prints every item.
        /// </summary>
        private String sjbutton = "1";

        /// <summary>
        /// Set to "1", "2", "3" or "1_2" by button42, button43, button45 and button46 just before
        /// they open contextMenuStrip3; pp_all routes the chosen semester by this value, and the
        /// initial empty string routes nowhere.
        /// </summary>
        private String pp_jj = "";//시수표,연간시간표,연간계획 

        /// <summary>
        /// Remembers that apply_month_hangsa succeeded in button18_Click, so the monthly events are
        /// applied at most once per window; a failed or offline attempt is retried on the next
        /// click.
        /// </summary>
        private bool apply_mnthplain;
        /// <summary>
        /// Remembers a successful download_web in button44_Click, so the download runs at most once
        /// per window unless it fails.
        /// </summary>
        private bool load_hakjasisu;


        /// <summary>
        /// The order of steps matters: controls must exist before set_admin hides groupBox11, and
        /// the checkbox arrays and list items must exist before load_ini indexes them by position.
        /// stok turns true only at the end, so change handlers fired during loading do not save.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            // The icon is read from a file relative to the working directory; if the file is
            // missing, the Icon constructor throws and the form is never created.
            Icon = new Icon("smico6.i");

            set_admin();  //관리자(교육과정 담당자) 확인

            //담임
            if (!is_admin)
            {
                // Builds subj_checkbox1 and subj_checkbox2 before load_ini reads the "changche"
                // string into subj_checkbox2.
                set_subj_checkbox_ally();
                // Replaces the designer's placeholder list items with rows from jundam.mdb, so the
                // "subjplan" positions restored next refer to those rows.
                set_listview_items();
            }
            
            load_ini();

            // Opens gsisup.mdb; an exception here escapes the constructor.
            load_sisupunjae();
            stok = true;
        }
        
        private void set_subj_checkbox_ally()
        {
            // Default arrays; subj_checkbox1 is replaced below by grade, subj_checkbox2 keeps this
            // order.
            subj_checkbox1 = new CheckBox[] { checkBox1, checkBox2, checkBox3, checkBox4, checkBox5, checkBox6, checkBox7, checkBox8, checkBox9, checkBox10, };
            subj_checkbox2 = new CheckBox[] { checkBox20, checkBox19, checkBox18, checkBox17, };

            // ayear from usd.ini selects the subject layout; a value outside "1" to "4" falls to
            // the ten-box default.
            ayearr = IniControl.getIni(".\\usd.ini", "login", "ayear");
            // Grades 1 and 2 use only five boxes, and indices 1 to 4 are relabelled, so
            // save_jindo_yearplan sends these labels and button24 checks only these five.
            // Checkboxes 5 to 9 are hidden.
            if (ayearr == "1" || ayearr == "2")
            {
                subj_checkbox1 = new CheckBox[] { checkBox1, checkBox2, checkBox3, checkBox4, checkBox5 };
                subj_checkbox1[1].Text = "수학";
                subj_checkbox1[2].Text = "바생";
                subj_checkbox1[3].Text = "슬생";
                subj_checkbox1[4].Text = "즐생";

                checkBox5.Visible = false;
                checkBox6.Visible = false;
                checkBox7.Visible = false;
                checkBox8.Visible = false;
                checkBox9.Visible = false;
            }
            else if (ayearr == "3" || ayearr == "4")
            {
                // Grades 3 and 4 use nine boxes with indices 5 to 8 relabelled; checkBox10 is
                // hidden and left out of the array.
                subj_checkbox1 = new CheckBox[] { checkBox1, checkBox2, checkBox3, checkBox4, checkBox5, checkBox6, checkBox7, checkBox8, checkBox9 };
                subj_checkbox1[5].Text = "체육";
                subj_checkbox1[6].Text = "음악";
                subj_checkbox1[7].Text = "미술";
                subj_checkbox1[8].Text = "영어";
                checkBox10.Visible = false;

            }
            else
            {
                // Any other ayear keeps all ten boxes with the labels set in the designer.
                subj_checkbox1 = new CheckBox[] { checkBox1, checkBox2, checkBox3, checkBox4, checkBox5, checkBox6, checkBox7, checkBox8, checkBox9, checkBox10, };    
            }
        }

        //환경파일 불러오기
        private void load_ini()
        {
            string ax;

            // The "value" string holds eight single-digit positions: 0 = form radio (1 to 5, any
            // other character selects form 6), 1 = comboBox1 index, 2 = schedule layout, 3 =
            // comboBox3 index, 4 = sisu flag, 5 = comboBox5 index, 6 = comboBox4 index, 7 =
            // semester. Each position is read without a length check, so the stored value must
            // have at least eight characters, as save_ini writes them. Example: "21030451" selects
            // form 2, grade index 1, radioButton4, comboBox3 index 3, sisu off, comboBox5 index 4,
            // comboBox4 index 5 and radioButton_1hak.
            ax = IniControl.getIni(".\\printhml.ini", "printform", "value");

            if (ax[0] == '1')
            {
                radioButton_sp1.Checked = true;
            }
            else if (ax[0] == '2')
            {
                radioButton_sp2.Checked = true;
            }            
            else if (ax[0] == '3')
            {
                radioButton_sp3.Checked = true;
            }
            else if (ax[0] == '4')
            {
                radioButton_sp4.Checked = true;
            }
            else if (ax[0] == '5')
            {
                radioButton_sp5.Checked = true;
            }
            else
            {
                radioButton_sp6.Checked = true;
            }
            // The single digit is parsed as the item index; the combo boxes hold seven items, so
            // only 0 to 6 are valid and any other character throws.
            comboBox1.SelectedIndex = int.Parse(ax[1].ToString());

            // '1' is the horizontal layout, '0' the vertical one, '2' the calendar; any other
            // character leaves all three radio buttons as they were.
            if (ax[2] == '1')
            {
                radioButton3.Checked = true;
            }
            else if (ax[2] == '0')
            {
                radioButton4.Checked = true;
            }
            else if (ax[2] == '2')
            {
                radioButton_haksac1.Checked = true;
            }


            comboBox3.SelectedIndex = int.Parse(ax[3].ToString());

            if (ax[4] == '0')
            {
                checkBox_sisu.Checked = false;
            }
            else
            {
                checkBox_sisu.Checked = true;
            }

            comboBox5.SelectedIndex = int.Parse(ax[5].ToString());
            comboBox4.SelectedIndex = int.Parse(ax[6].ToString());
            // '0' means both semesters, '1' the first; every other character selects the second.
            if (ax[7] == '0')
            {
                radioButton_12hak.Checked = true;
            }
            else if (ax[7] == '1')
            {
                radioButton_1hak.Checked = true;
            }
            else
            {
                radioButton_2hak.Checked = true;
            }



            // One '1' or '0' per list item, in list order. The try around each item leaves an item
            // unchanged when the string is shorter: with five items and "101", items 0 and 2 are
            // checked, item 1 is cleared, and items 3 and 4 keep their state.
            ax = IniControl.getIni(".\\printhml.ini", "printform", "subjplan");

            for (int i = 0; i < listView_subjlist.Items.Count; i++)
            {
                try
                {
                    if (ax[i] == '1')
                    {
                        listView_subjlist.Items[i].Checked = true;
                    }
                    else
                    {
                        listView_subjlist.Items[i].Checked = false;
                    }
                }
                catch { }
            }


            if (!is_admin)
            {
                // Needs at least four characters, with no catch. Only '1' changes a box, so a '0'
                // leaves a box that is already checked as it is.
                ax = IniControl.getIni(".\\printhml.ini", "printform", "changche");
                for (int i = 0; i < subj_checkbox2.Length; i++)
                {
                    if (ax[i] == '1')
                    {
                        subj_checkbox2[i].Checked = true;
                    }
                }
            }

            // Semester radio buttons of the list-view group come from smm.ini, not printhml.ini.
            load_hakgi_ini();


            string  band_m_subj;
            // Position 0 is a placeholder written by save_ban_subj; positions 1 to 3 are
            // subjvisual, banh and monthh. If the string is short, the exception stops the
            // sequence at the first missing position, and the later boxes keep their designer
            // defaults.
            band_m_subj = IniControl.getIni(".\\printhml.ini", "printform", "bangex");
            try
            {
                if (band_m_subj[1].ToString() == "1")
                {
                    checkBox_subjvisual.Checked = true;
                }
                else
                {
                    checkBox_subjvisual.Checked = false;
                }
                if (band_m_subj[2].ToString() == "1")
                {
                    checkBox_banh.Checked = true;
                }
                else
                {
                    checkBox_banh.Checked = false;
                }
                if (band_m_subj[3].ToString() == "1")
                {
                    checkBox_monthh.Checked = true;
                }
                else
                {
                    checkBox_monthh.Checked = false;
                }

            }
            catch { }

            // These two combos are not persisted; every load starts at the first item, which also
            // guarantees comboBox7.Text is non-empty for button29 and button41.
            comboBox6.SelectedIndex = 0;
            comboBox7.SelectedIndex = 0;


            if (IniControl.getIni(".\\printhml.ini", "printform", "monh1") == "1")
            {
                checkBox_monh1.Checked = true;
            }
            else
            {
                checkBox_monh1.Checked = false;
            }
            // Inverted mapping: "1" clears the box and any other value checks it, matching what
            // checkBox_nohak_Click writes.
            if (IniControl.getIni(".\\printhml.ini", "printform", "nohakgisisu") == "1")
            {
                checkBox_nohak.Checked = false;
            }
            else
            {
                checkBox_nohak.Checked = true;
            }
            // Only "2" selects form 2; a missing or other value falls back to form 1.
            if (IniControl.getIni(".\\printhml.ini", "printform", "ysisuchaeck") == "2")
            {
                radioButton_schak2.Checked = true;
            }
            else
            {
                radioButton_schak1.Checked = true;
            }

        }

        /// <summary>
        /// Only turns admin mode on: when usd.ini [login] aname equals the fixed label, it retitles
        /// the window, hides the per-subject list group and forces ayearr to "0".
        /// </summary>
        private void set_admin()
        {
            if (IniControl.getIni(".\\usd.ini", "login", "aname") == "교육과정담당자")
            {
                is_admin = true;
                this.Text = "교육과정 출력(교육과정 담당자용)";
                groupBox11.Visible = false;
                ayearr = "0";
            }
        }

        //환경파일 저장하기
        private void save_ini()
        {
            // Builds the eight-position "value" string that load_ini reads. Example: form 3,
            // comboBox1 index 2, calendar layout, comboBox3 index 0, sisu checked, comboBox5 index
            // 6, comboBox4 index 1 and the second semester give "32201612". The layout assumes
            // every combo has a selection, because an index of -1 would write two characters and
            // shift every later position.
            string result;
            // "1" is the fallback when none of forms 2 to 6 is checked.
            result = "1";
            if (radioButton_sp2.Checked)
            {
                result = "2";
            }
            else if (radioButton_sp3.Checked)
            {
                result = "3";
            }
            else if (radioButton_sp4.Checked)
            {
                result = "4";
            }
            else if (radioButton_sp5.Checked)
            {
                result = "5";
            }
            else if (radioButton_sp6.Checked)
            {
                result = "6";
            }
            string r2 = comboBox1.SelectedIndex.ToString();

            // 0 : 세로, 1 : 가로    
            // 2 는 학사일정-달력형
            string r3 = "0";   
            // Vertical ("0") is the fallback when neither the horizontal nor the calendar button
            // is checked.
            if (radioButton3.Checked)
            {
                r3 = "1";
            }
            else if(radioButton_haksac1.Checked)
            {
                r3 = "2";
            }
            string r4 = comboBox3.SelectedIndex.ToString();

            string r5 = "0";
            if (checkBox_sisu.Checked)
            {
                r5 = "1";
            }

            string r6 = comboBox5.SelectedIndex.ToString();
            string r7 = comboBox4.SelectedIndex.ToString();

            string r8 = "0";
            if (radioButton_1hak.Checked)
            {
                r8 = "1";
            }
            else if (radioButton_2hak.Checked)
            {
                r8 = "2";
            }



            IniControl.setIni(".\\printhml.ini", "printform", "value", result + r2 + r3 + r4 + r5 + r6 + r7 + r8);


            String bangk = "";
            // One character per list item in current list order, the same order load_ini uses to
            // restore the items.
            for (int k = 0; k < listView_subjlist.Items.Count; k++)
            {
                if (listView_subjlist.Items[k].Checked)
                    bangk += "1";
                else
                    bangk += "0";
            }
            IniControl.setIni(".\\printhml.ini", "printform", "subjplan", bangk);


            // The "changche" key is written only in the same mode in which load_ini reads it.
            if (!is_admin)
            {
                bangk = "";
                for (int k = 0; k < subj_checkbox2.Length; k++)
                {
                    if (subj_checkbox2[k].Checked)
                        bangk += "1";
                    else
                        bangk += "0";
                }

                IniControl.setIni(".\\printhml.ini", "printform", "changche", bangk);
            }

            save_hakgi_ini();

            save_ban_subj();

            save_monh1();

            // Written as "0" on every save, which load_ini reads back as checkBox_nohak checked; a
            // "1" set by checkBox_nohak_Click lasts only until the next save.
            IniControl.setIni(".\\printhml.ini", "printform", "nohakgisisu", "0");

            string rh;
            rh = "1";
            // "2" for form 2; form 1 and no selection both store "1".
            if (radioButton_schak2.Checked)
            {
                rh = "2";
            }
            IniControl.setIni(".\\printhml.ini", "printform", "ysisuchaeck", rh);

        }

        /// <summary>
        /// Writes the "bangex" flags with a leading "0" placeholder so positions 1 to 3 line up
        /// with load_ini. Example: subjvisual off, banh on, monthh on gives "0011". The print
        /// handlers call it first, so printhml.ini holds the current checkbox state when the print
        /// code runs.
        /// </summary>
        private void save_ban_subj()
        {
            string band_m_subj;
            band_m_subj = "0";

            if (checkBox_subjvisual.Checked)    
            {
                band_m_subj += "1";
            }
            else
            {
                band_m_subj += "0";
            }
            if (checkBox_banh.Checked)
            {
                band_m_subj += "1";
            }
            else
            {
                band_m_subj += "0";
            }
            if (checkBox_monthh.Checked)
            {
                band_m_subj += "1";
            }
            else
            {
                band_m_subj += "0";
            }

            IniControl.setIni(".\\printhml.ini", "printform", "bangex", band_m_subj);
            
        }

        /// <summary>
        /// Stores the monthly-event box of the event-plan group as "1" or "0" under "monh1".
        /// </summary>
        private void save_monh1()
        {
            string r1 = "0";
            if (checkBox_monh1.Checked)
            {
                r1 = "1";
            }
            IniControl.setIni(".\\printhml.ini", "printform", "monh1", r1);
        }

        /// <summary>
        /// Both menu items get the same Image object, read from a relative path.
        /// </summary>
        private void set_context_image()
        {
            // A missing image leaves the menu items without one (it must not stop the window).
            try { 양식1주별ToolStripMenuItem.Image =
            양식2날짜별ToolStripMenuItem.Image = System.Drawing.Image.FromFile(".\\imag\\hwp00"); } catch { }
        }

        /// <summary>
        /// Runs set_hmlprt first because every print handler depends on hml_prt. It then checks the
        /// database state, prepares folders and data, downloads, and finally may offer to switch to
        /// the cloud window.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            set_hmlprt();

            Form_smhamsu fs = new Form_smhamsu(1);

            // The saved result decides in Form1_FormClosed whether the write time is recorded.
            g_dbchanged = fs.ischanged_file(true);

            // comboBox2 is not in the ini layout, so it always starts at the first item.
            comboBox2.SelectedIndex = 0;
            // Creates the hwp folder if it is missing; an existing folder is left as it is.
            Directory.CreateDirectory("hwp");
            set_context_image();

            setting_st2_gigan();

            fix_patch();

            // The helper form is created only for the download call and disposed right away.
            cloud_sisuhak_form.Form2 f2 = new cloud_sisuhak_form.Form2(1);
            f2.download_gg();
            f2.Dispose();

            // usd.ini [webupdown] newnew = "1" raises the prompt; any other value skips it.
            if (IniControl.getIni(".\\usd.ini", "webupdown", "newnew") == "1")
            {
                kjuclass.Form1 f1 = new kjuclass.Form1(2, true, "새롭게 올라온 학교(학년) 교육과정이 있습니다.\r\n정확한 통계를 위해서는 새로 올라온 교육과정을 다운받아 적용하는 것이 좋습니다.\r\n\r\n지금 교육과정 다운 받는 곳으로 이동할까요?", "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.center)
                {
                    kju_margin_x = 20,
                    kju_image_view = true,
                    kju_image_size = new Size(40, 40),
                    kju_image = kjuclass.Form1.image_selection.info,
                    kju_Parent_location = this.Location,
                    kju_Parent_size = this.Size,
                    kju_X_move = -10,
                };
                
                // A three-button dialog; only Yes leads anywhere, and No or Cancel just continue
                // loading.
                DialogResult result = f1.ShowDialog();

                if (result == DialogResult.Yes)
                {
                    // 클라우드 띄우기
                    goto_cloudform = true;
                    // Closing from inside Load still raises FormClosing (which saves the ini) and
                    // FormClosed (which starts the cloud program because goto_cloudform is set).
                    this.Close();
                }
                else if (result == DialogResult.No)
                {
                }
                else
                {
                }
                f1.Dispose();
            }

        }

        private void Form1_Shown(object sender, EventArgs e)
        {

        }

        private void set_hmlprt()
        {
            // Both conditions must hold: orid.ini must hold exactly "1", while syss.ini only needs
            // to hold something other than "0".
            if (IniControl.getIni(".\\orid.ini", "hml", "hmlp") == "1" && IniControl.getIni(".\\syss.ini", "set", "hmlp") != "0")
            {
                hml_prt = true;
            }
            else
            {
                hml_prt = false;
            }

        }

        private void setting_st2_gigan()
        {
            // The apply_alldata form is created only to run set_st2_gigan and is disposed right
            // after.
            dravalio.schoolmaster.apply_alldata.Form1 f1 = new dravalio.schoolmaster.apply_alldata.Form1("");
            f1.set_st2_gigan();
            f1.Dispose();
        }

        private void fix_patch()
        {
            // Errors from fix_SjPage are swallowed so loading continues.
            try
            {
                sm_gong_hamsu.sm_hamsu sm_ = new sm_gong_hamsu.sm_hamsu();
                sm_.fix_SjPage(false);
            }
            catch { }

            // This second fix is not guarded, so an exception from it escapes Form1_Load.
            Form_smhamsu fs = new Form_smhamsu(1);
            fs.fix_banhangsa_mu();
            fs.Dispose();

        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saving here rather than in FormClosed keeps the ini current before FormClosed copies
            // it to the user folder.
            save_ini();
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Copies the printhml.ini written by save_ini in FormClosing. There is no catch, so a
            // failed copy stops the rest of this method, including the program launch.
            copy_db_to_user("printhml.ini");
            // Resets the allbdown flag in sj1.ini to "0" on every close.
            IniControl.setIni(".\\sj1.ini", "down", "allbdown", "0");

            try
            {
                // Empties bin, which held the sm_md.mdb copy that button18_Click makes, so the
                // next session copies a fresh one. A locked file makes Delete throw; the catch
                // then skips CreateDirectory as well.
                Directory.Delete("bin", true);
                Directory.CreateDirectory("bin");
            }
            catch { }

            // Records the write time only when ischanged_file reported false at load.
            if (!g_dbchanged)
            {
                string userxx = IniControl.getIni(".\\usd.ini", "login", "user");
                Form_smhamsu fs = new Form_smhamsu(1);
                fs.write_file_writetime(userxx);
            }

            // Starts the cloud program when the user accepted the Form1_Load prompt, otherwise the
            // main program; errors from Start are swallowed.
            if (goto_cloudform)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    Process p1 = new Process();
                    p1.StartInfo.FileName = "cloud_sisuhak_form.dll";
                    p1.StartInfo.UseShellExecute = false;
                    p1.Start();
                }
                catch { }
            }
            else
            {
                try
                {
                    string str1 = "ssmain.dll";
                    // Admin mode starts a different main program.
                    if (is_admin) str1 = "ssmain_adm.dll";

                    Process p1 = new Process();
                    p1.StartInfo.FileName = str1;
                    p1.StartInfo.UseShellExecute = false;
                    p1.Start();
                }
                catch { }
            }
        }

        /// <summary>
        /// Copies a file from the working directory into the folder named by usd.ini [login] user,
        /// overwriting any existing copy.
        /// </summary>
        private void copy_db_to_user(string dbname)
        {
            string source = dbname;
            string target = IniControl.getIni(".\\usd.ini", "login", "user") + @"\" + dbname;
            File.Copy(source, target, true);
        }

        /// <summary>
        /// The reverse of copy_db_to_user: copies the user-folder file back over the working copy.
        /// </summary>
        private void copy_db_form_user(string dbname)
        {
            string source = IniControl.getIni(".\\usd.ini", "login", "user") + @"\" + dbname;
            string target = dbname;
            File.Copy(source, target, true);
        }

        //설정 값 저장
        private void save_regi()
        {
            // A minimized window reports an off-screen location, so nothing is saved in that
            // state.
            if (this.WindowState == FormWindowState.Minimized)
            {
                return;
            }

            try
            {
                // Opens the key for writing and creates it if it does not exist yet.
                RegistryKey key = Registry.CurrentUser.OpenSubKey(RegSetting, true);
                if (key == null)
                {
                    //키가 없으면 새로 만든다.
                    key = Registry.CurrentUser.CreateSubKey(RegSetting);
                }

                int xx;
                int yy;
                try
                {
                    xx = this.Location.X;
                    yy = this.Location.Y;
                }
                catch
                {
                    xx = 10; yy = 10;
                }
                // Values above the limits are reset to 10. Example: a window at (1250, 300) is
                // stored as (10, 300); negative values are kept here and corrected by load_regi.
                if (xx > 1000) xx = 10;
                if (yy > 600) yy = 10;

                key.SetValue("positionX", xx, RegistryValueKind.DWord);
                key.SetValue("positionY", yy, RegistryValueKind.DWord);

                key.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Restores the saved position only when it survives three checks: each stored text is
        /// shorter than five characters, the values lie within 0 to 1200 and 0 to 800 (otherwise
        /// they become 10), and the point lies inside the primary screen. Example: "1300" and "200"
        /// become (10, 200). A missing value throws on ToString and is caught, which keeps the
        /// designer position.
        /// </summary>
        private void load_regi()
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(RegSetting);

            if (key != null)
            {
                int maxw = Screen.PrimaryScreen.Bounds.Width;
                int maxh = Screen.PrimaryScreen.Bounds.Height;

                try
                {
                    int xx = 10;
                    int yy = 10;

                    String xx1 = key.GetValue("positionX").ToString();
                    String yy1 = key.GetValue("positionY").ToString();

                    if (xx1.Length < 5 && yy1.Length < 5)
                    {
                        xx = int.Parse(xx1);
                        yy = int.Parse(yy1);
                    }

                    if (xx > 1200 || xx < 0) xx = 10;
                    if (yy > 800 || yy < 0) yy = 10;

                    if (xx < maxw && yy < maxh)
                    {
                        // The designer sets StartPosition to CenterParent, which would ignore
                        // Location; Manual makes the saved point take effect.
                        this.StartPosition = FormStartPosition.Manual;
                        this.Location = new Point(xx, yy);
                    }
                }
                catch
                {
                }
                key.Close();
            }
        }

        private void load_sisupunjae()
        {
            OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=gsisup.mdb");
            conn.Open();
            // The ordering puts the gg '0' row first, so the first Read lands on it.
            OleDbCommand cmd = new OleDbCommand("Select gc From gmemo Where gg in ( '0', '1') order by gg ", conn);
            OleDbDataReader rs = cmd.ExecuteReader();

            // Neither Read result is checked; if fewer than two rows match, reading rs[0] throws,
            // and the exception reaches the constructor.
            rs.Read();
            sisupun = rs[0].ToString();
            rs.Read();
            String sisup1 = rs[0].ToString();
            rs.Close();

            conn.Close();

            set_sisup_radiobutton();
        }

        /// <summary>
        /// Prints the curriculum chart with form code "9" for the grade in comboBox1. Index 0 is
        /// turned into "all" and back to "0", so both paths receive the plain index, for example
        /// "3" for the third grade.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)  //교육과정 편제표
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            string yearr = comboBox1.SelectedIndex.ToString();

            //0:전학년, 1,2,3,4,5,6
            if (yearr == "0") yearr = "all";

            string sp = "9";

            if (hml_prt)
            {
                //0:전학년, 1,2,3,4,5,6
                if (yearr == "all") yearr = "0";

                sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1(1);

                f1.p_sp(yearr, sp);
            }
            else
            {
                // The simple_hy window is shown non-modally first and then filled by p_sp, so this
                // handler returns while the window stays open.
                simple_hy.Form1 f1 = new simple_hy.Form1();
                f1.Text = "교육과정시수편제표";
                f1.Show();

                //0:전학년, 1,2,3,4,5,6
                if (yearr == "all") yearr = "0";

                f1.p_sp(yearr, sp, "");
            }

        }

        /// <summary>
        /// Ignored while stok is false, so restoring comboBox1 in load_ini triggers nothing.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!stok)
            {
                return;
            }

            set_sisup_radiobutton();
        }

        private void set_sisup_radiobutton()
        {           
        }

        /// <summary>
        /// The hml path has two branches: the calendar layout goes straight to hml_haksa_c1, while
        /// the other layouts first apply the monthly events once per window (only when online) and
        /// then use the horizontal or vertical saver. The simple_hy path maps the layout to a table
        /// code.
        /// </summary>
        private void button18_Click(object sender, EventArgs e)
        {
            
            if (hml_prt)
            {
                if (radioButton_haksac1.Checked) // 학사일정-학급별.월별로 출력
                {
                    // Both hml branches and the simple_hy path first make sure bin holds a copy of
                    // sm_md.mdb; an existing copy is kept.
                    if (!File.Exists("bin\\sm_md.mdb"))
                    {
                        File.Copy("sm_md.mdb", "bin\\sm_md.mdb", true);
                    }
                    sm_hml_maker.Form1 myhml = new sm_hml_maker.Form1(1);
                    string form_value = this.comboBox3.SelectedIndex.ToString();
                    myhml.hml_haksa_c1(form_value);
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;
                if (!File.Exists("bin\\sm_md.mdb"))
                {
                    File.Copy("sm_md.mdb", "bin\\sm_md.mdb", true);
                }
                if (!apply_mnthplain)
                {
                    if (smhamsu.Class1.IsConnectedToInternet())
                    {
                        simple_hy.Form1 fhm = new simple_hy.Form1(1);
                        apply_mnthplain = fhm.apply_month_hangsa();
                    }
                }

                if (radioButton3.Checked)
                {
                    string form_value = this.comboBox3.SelectedIndex.ToString();

                    // Nothing is called on the saver between its construction and Dispose, so the
                    // form passes its work only through the constructor argument.
                    hf_save_sisucheck_g.Form1 myform = new hf_save_sisucheck_g.Form1(form_value);
                    myform.Dispose();

                    return;
                }
                else
                {
                    string form_value = this.comboBox3.SelectedIndex.ToString();
                    hf_save_sisucheck_s.Form1 myform = new hf_save_sisucheck_s.Form1(form_value);
                    myform.Dispose();
                    return;
                }
            }

            Cursor.Current = Cursors.WaitCursor;
            if (!File.Exists("bin\\sm_md.mdb"))
            {
                File.Copy("sm_md.mdb", "bin\\sm_md.mdb", true);
            }
            // Table code for the vertical layout; the checks below switch it to the horizontal or
            // calendar code, which are exclusive because the three radio buttons share groupBox4.
            String yearr = "xhaks";

            if (radioButton3.Checked)
            {
                yearr = "xhakg";
            }
            if (radioButton_haksac1.Checked)
            {
                yearr = "xhakc1";
            }

            String tableyear = yearr;
            string item_g = this.comboBox3.SelectedIndex.ToString();

            simple_hy.Form1 myform1 = new simple_hy.Form1(tableyear, item_g);

            myform1.Pjj_arg_hakgi = "0";
            myform1.Savefilename_come = "학사달력";
            myform1.Text = "학사달력";
            myform1.ShowDialog();
            myform1.Dispose();
            

        }

        /// <summary>
        /// Prints the all-grades hours table [1] through whichever printer hml_prt selects.
        /// </summary>
        private void button16_Click(object sender, EventArgs e)    //1학기
        {
            if (hml_prt)
            {
                hml_xs1();
            }
            else
            {
                hwpctrl_xs1();
            }

        }
        /// <summary>
        /// Writes the bangex flags first, then opens the "xs1" table modally for all grades ("0")
        /// and semester "0".
        /// </summary>
        private void hwpctrl_xs1()
        {
            Cursor.Current = Cursors.WaitCursor;
            save_ban_subj();
            simple_hy.Form1 fo = new simple_hy.Form1("xs1");

            fo.Pjj_arg_year = "0";  //전학년
            fo.Pjj_arg_hakgi = "0";

            fo.Text = "시수책정표[1]";
            fo.ShowDialog();

            Cursor.Current = Cursors.Default;
            fo.Dispose();
        }

        /// <summary>
        /// The third argument picks the variant: "1" here, "2" in hml_xs2 and "3" in
        /// button25_Click; all grades and semester "0".
        /// </summary>
        private void hml_xs1()
        {
            Cursor.Current = Cursors.WaitCursor;
            save_ban_subj();

            sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1(1);

            f1.hml_sisucheck_all_hak("0", "0", "1", "");

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The monthly-event flag is passed to the saver only when monthh is checked and
        /// apply_month_hangsa returned true; bg mirrors checkBox_banh.
        /// </summary>
        private void hml_xs1_old()
        {
            Cursor.Current = Cursors.WaitCursor;
            save_ban_subj();

            bool huryu;

            huryu = false;
            if (checkBox_monthh.Checked)
            {
                ss_mhangsa.Form1 ef = new ss_mhangsa.Form1(1);
                huryu = ef.apply_month_hangsa();
            }

            bool bg;
            bg = true;
            if (!checkBox_banh.Checked)
            {
                bg = false;
            }

            hf_save_sisucheck12.Form1 myform = new hf_save_sisucheck12.Form1();
            if (huryu) myform.Monthh = true;

            myform.save_sisucheck2_hml_f(bg);
            myform.Dispose();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Same dispatch as button16_Click for the [2] table.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)  //2학기
        {
            if (hml_prt)
            {
                hml_xs2();
            }
            else
            {
                hwpctrl_xs2();
            }
        }

        /// <summary>
        /// Same as hml_xs1 with variant "2".
        /// </summary>
        private void hml_xs2()
        {
            Cursor.Current = Cursors.WaitCursor;
            save_ban_subj();
            sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1(1);
            f1.hml_sisucheck_all_hak("0", "0", "2", "");

            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// Same steps as hml_xs1_old, but calls save_sisucheck1_hml_f.
        /// </summary>
        private void hml_xs2_old()
        {
            Cursor.Current = Cursors.WaitCursor;
            save_ban_subj();

            bool huryu;

            huryu = false;
            if (checkBox_monthh.Checked)
            {
                ss_mhangsa.Form1 ef = new ss_mhangsa.Form1(1);
                huryu = ef.apply_month_hangsa();
            }

            bool bg;
            bg = true;
            if (!checkBox_banh.Checked)
            {
                bg = false;
            }

            hf_save_sisucheck12.Form1 myform = new hf_save_sisucheck12.Form1();
            if (huryu) myform.Monthh = true;

            myform.save_sisucheck1_hml_f(bg);
            myform.Dispose();

            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Same as hwpctrl_xs1 with table code "xs2".
        /// </summary>
        private void hwpctrl_xs2()
        {
            Cursor.Current = Cursors.WaitCursor;

            save_ban_subj();

            simple_hy.Form1 fo = new simple_hy.Form1("xs2");

            fo.Pjj_arg_year = "0";  //전학년
            fo.Pjj_arg_hakgi = "0";

            fo.Text = "시수책정표[2]";
            fo.ShowDialog();

            Cursor.Current = Cursors.Default;
            fo.Dispose();
        }

        /// <summary>
        /// Shared Click handler of button10 to button15, whose Tags "1" to "6" give the grade. Form
        /// 2 (radioButton_schak2) uses the "2y" variant; any other choice uses "3y". Example:
        /// button12 (Tag "4") with form 1 calls hml_sisucheck_all_hak("4", "0", "3y", "") or opens
        /// "xs3y" for grade 4.
        /// </summary>
        private void button15_Click(object sender, EventArgs e)     //1학년~6학년
        {
            save_ban_subj();

            string yearr = ((Button)sender).Tag.ToString();

            Cursor.Current = Cursors.WaitCursor;
            if (hml_prt)
            {
                if (radioButton_schak2.Checked)
                {
                    sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1(1);

                    f1.hml_sisucheck_all_hak(yearr, "0", "2y", "");
                }
                else
                {
                    sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1(1);
                    f1.hml_sisucheck_all_hak(yearr, "0", "3y", "");
                }

                Cursor.Current = Cursors.Default;
            }
            else
            {
                string pg;
                if (radioButton_schak2.Checked)
                {
                    pg = "xs2y";
                }
                else
                {
                    pg = "xs3y";
                }

                simple_hy.Form1 fo = new simple_hy.Form1(pg);
                fo.Pjj_arg_year = yearr;
                fo.Pjj_arg_hakgi = "0";

                fo.Text = "시수책정표-" + yearr + "학년";
                fo.ShowDialog();

                Cursor.Current = Cursors.Default;
                fo.Dispose();
            }
            
        }



        /// <summary>
        /// Same steps as hml_xs1_old for a single grade, via save_sisucheck3_hml_f.
        /// </summary>
        private void hml_xs2y_old(string yearr)
        {
            bool huryu;

            huryu = false;
            if (checkBox_monthh.Checked)
            {
                ss_mhangsa.Form1 ef = new ss_mhangsa.Form1(1);
                huryu = ef.apply_month_hangsa();
            }

            bool bg;
            bg = true;
            if (!checkBox_banh.Checked)
            {
                bg = false;
            }

            hf_save_sisucheck12.Form1 myform = new hf_save_sisucheck12.Form1();
            if (huryu) myform.Monthh = true;

            myform.save_sisucheck3_hml_f(yearr, bg);
            myform.Dispose();

        }

        /// <summary>
        /// The hours table needs a grade, so ayearr "0" is refused with a message; otherwise the
        /// saver gets the grade through its constructor and is disposed right away.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (ayearr == "0")
            {
                MessageBox.Show("전담은 시수표가 지원되지 않습니다.");
                return;
            }

            dravalio.schoolmaster.hf_save_sisu_subj.Form1 myform = new dravalio.schoolmaster.hf_save_sisu_subj.Form1(ayearr);
            myform.Dispose();          
        }

        /// <summary>
        /// Prints monthly class days for the comboBox5 index ("0" = all grades); the simple_hy
        /// window is shown before p_milsu fills it.
        /// </summary>
        private void button20_Click(object sender, EventArgs e)    //월별 수업일수
        {
            if (hml_prt)
            {
                sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1(1);
                f1.hml_milsu(comboBox5.SelectedIndex.ToString());
            }
            else
            {
                simple_hy.Form1 f1 = new simple_hy.Form1();
                f1.Text = "월별 수업일수표";
                f1.Show();

                f1.p_milsu(comboBox5.SelectedIndex.ToString(), "");
            }
        }

        private void button17_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Passes the running-total checkbox to the saver's constructor.
            hf_save_sisunu.Form1 myform = new hf_save_sisunu.Form1(ayearr, checkBox_sisu.Checked);
            myform.Dispose();
        }

        /// <summary>
        /// Index 0 (all grades) opens the "vh1a" table, any single grade opens "vh1"; both receive
        /// the index.
        /// </summary>
        private void button19_Click(object sender, EventArgs e)     //학년별 행사 운영계획
        {
            if (hml_prt)
            {
                sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1(1);

                f1.h_hangsa1(comboBox4.SelectedIndex.ToString());
            }
            else
            {
                if (comboBox4.SelectedIndex == 0)
                {
                    simple_hy.Form1 f1 = new simple_hy.Form1("vh1a");
                    f1.Pjj_arg_year = comboBox4.SelectedIndex.ToString();
                    f1.Text = "행사운영계획1";
                    f1.ShowDialog();
                    f1.Dispose();
                }
                else
                {
                    simple_hy.Form1 f1 = new simple_hy.Form1("vh1");
                    f1.Pjj_arg_year = comboBox4.SelectedIndex.ToString();
                    f1.Text = "행사운영계획1";
                    f1.ShowDialog();
                    f1.Dispose();
                }

            }
        }

        private void button22_Click(object sender, EventArgs e)    //연간 시간표
        {

            Cursor.Current = Cursors.WaitCursor;

            // Same grade requirement as button5_Click.
            if (ayearr == "0")
            {
                MessageBox.Show("전담은 연간시간표가 지원되지 않습니다.");
                return;
            }

            hf_save_yeartable.Form1 myform = new hf_save_yeartable.Form1(ayearr);
            myform.Dispose();
        }

        private void button21_Click(object sender, EventArgs e)     //요일별 기준수업시수
        {
            if (hml_prt)
            {
                sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1(1);
                f1.hml_ygsisu();
            }
            else
            {
                simple_hy.Form1 f1 = new simple_hy.Form1("ygsisu");
                f1.Text = "요일별 기준수업시수";
                f1.ShowDialog();
                f1.Dispose();
            }
        }

        /// <summary>
        /// Same pattern as button19_Click with the "vdana" and "vdan" tables and the comboBox2
        /// index.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)      //단축-연장수업
        {
            Cursor.Current = Cursors.WaitCursor;
            if (hml_prt)
            {
                sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1(1);
                f1.hml_dan(comboBox2.SelectedIndex.ToString(), "");
            }
            else
            {
                if (comboBox2.SelectedIndex == 0)
                {
                    simple_hy.Form1 f1 = new simple_hy.Form1("vdana");
                    f1.Text = "단축연장수업일";
                    f1.Pjj_arg_year = comboBox2.SelectedIndex.ToString();
                    f1.ShowDialog();
                    f1.Dispose();

                }
                else
                {
                    simple_hy.Form1 f1 = new simple_hy.Form1("vdan");
                    f1.Text = "단축연장수업일";
                    f1.Pjj_arg_year = comboBox2.SelectedIndex.ToString();
                    f1.ShowDialog();
                    f1.Dispose();
                }
            }
        }

        /// <summary>
        /// The three all-subject progress buttons share the same grade check and differ only in the
        /// saver they create.
        /// </summary>
        private void button31_Click(object sender, EventArgs e)     //전과목 진도표
        {
            Cursor.Current = Cursors.WaitCursor;

            if (ayearr == "0")
            {
                MessageBox.Show("전담은전과목진도표가 지원되지 않습니다.");
                return;
            }

            //담임으로 처리
            hf_save_jindo_all.Form1 myform = new hf_save_jindo_all.Form1(ayearr);

            myform.Dispose();
        }

        private void button32_Click(object sender, EventArgs e) //전과목 진도표 한장 세로
        {
            Cursor.Current = Cursors.WaitCursor;

            if (ayearr == "0")
            {
                MessageBox.Show("전담은전과목진도표가 지원되지 않습니다.");
                return;
            }

            //담임으로 처리
            hf_save_jindo_one_se.Form1 myform = new hf_save_jindo_one_se.Form1(ayearr);

            myform.Dispose();
        }

        private void button33_Click(object sender, EventArgs e) //전과목 진도표 한장 가로
        {
            Cursor.Current = Cursors.WaitCursor;

            if (ayearr == "0")
            {
                MessageBox.Show("전담은전과목진도표가 지원되지 않습니다.");
                return;
            }

            //담임으로 처리
            hf_save_jindo_onega.Form1 myform = new hf_save_jindo_onega.Form1(ayearr);

            myform.Dispose();
        }

        private void button23_Click(object sender, EventArgs e) //교과 연간 지도계획 (선택교과)
        {
            save_jindo_yearplan();
        }

        /// <summary>
        /// Checks every box in subj_checkbox1, which after set_subj_checkbox_ally is the
        /// grade-specific subset, and then prints as if those were selected by hand.
        /// </summary>
        private void button24_Click(object sender, EventArgs e) //교과 연간 지도계획 - 전교과
        {
            for (int i = 0; i < subj_checkbox1.Length; i++)
            {
                subj_checkbox1[i].Checked = true;
            }
            save_jindo_yearplan();
        }

        /// <summary>
        /// Sends the Text of each checked subject box, which is the relabelled name for grades 1 to
        /// 4, together with the semester (0 = both, 1, 2) and a null filter. Example: checkBox1 and
        /// checkBox3 checked with radioButton_2hak gives those two names and 2. With no box
        /// checked, an empty list is sent.
        /// </summary>
        private void save_jindo_yearplan()
        {
            Cursor.Current = Cursors.WaitCursor;
            List<string> subj_list = new List<string>();

            for (int i = 0; i < subj_checkbox1.Length; i++)
            {
                if (subj_checkbox1[i].Checked)
                    subj_list.Add(subj_checkbox1[i].Text);
            }

            int hy;
            hy = 0;
            if (radioButton_1hak.Checked)
            {
                hy = 1;
            }
            else if (radioButton_2hak.Checked)
            {
                hy = 2;
            }

            hf_save_subjyearplan.Form1 myform = new hf_save_subjyearplan.Form1(1);

            myform.save_sisucheck_jindo_nal_hml_selectedsubj_f(subj_list, hy, null);

            myform.Dispose();
        }

        /// <summary>
        /// Sends the first character of each checked activity label, in subj_checkbox2 order, as
        /// the filter array, plus a parallel list with the same fixed group name once per checked
        /// activity. Example: checkBox20 and checkBox18 checked give a two-entry list and a
        /// two-element array holding each label's first character.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)  //창체 연간지도계획 (선택영역별로)
        {
            Cursor.Current = Cursors.WaitCursor;
            List<string> subj_list = new List<string>();
            List<string> gamok_list = new List<string>();

            for (int i = 0; i < subj_checkbox2.Length; i++)
            {
                if (subj_checkbox2[i].Checked)
                {
                    subj_list.Add(subj_checkbox2[i].Text[0].ToString());
                    gamok_list.Add("창체");
                }
            }

            string[] tt1 = new string[subj_list.Count];
            for (int i = 0; i < subj_list.Count; i++)
            {
                tt1[i] = subj_list[i];
            }

            int hy;
            hy = 0;
            if (radioButton_1hak.Checked)
            {
                hy = 1;
            }
            else if (radioButton_2hak.Checked)
            {
                hy = 2;
            }

            hf_save_subjyearplan.Form1 myform = new hf_save_subjyearplan.Form1(1);

            myform.save_sisucheck_jindo_nal_hml_selectedsubj_f(gamok_list, hy, tt1);

            myform.Dispose();

        }

        /// <summary>
        /// One fixed group name and a null filter, so all activities are included.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)  //창체 연간지도계획 (전체)
        {
            Cursor.Current = Cursors.WaitCursor;
            List<string> gamok_list = new List<string>();

            gamok_list.Add("창체");

            int hy;
            hy = 0;
            if (radioButton_1hak.Checked)
            {
                hy = 1;
            }
            else if (radioButton_2hak.Checked)
            {
                hy = 2;
            }

            hf_save_subjyearplan.Form1 myform = new hf_save_subjyearplan.Form1(1);

            myform.save_sisucheck_jindo_nal_hml_selectedsubj_f(gamok_list, hy, null);

            myform.Dispose();

        }

        /// <summary>
        /// Saves first so the settings dialog works on current values, then reloads the controls
        /// with stok false so the change handlers do not save during the reload.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)      //출력 환경설정
        {
            save_ini();

            //시수자동적용 선택
            hmake_hamsu.pop_set_update fs = new hmake_hamsu.pop_set_update();
            fs.ShowDialog();
            fs.Dispose();

            stok = false;
            load_ini();
            stok = true;
        }

        private void set_listview_items()
        {

            // Drops the designer's placeholder items before adding database rows.
            listView_subjlist.Items.Clear();
            List<string> xx = new List<string>();

            OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=jundam.mdb");
            conn.Open();
            OleDbCommand cmd = new OleDbCommand("Select jyear, jban, jsubj From jundam order by jyear, jban, jsubj", conn);
            OleDbDataReader rs = cmd.ExecuteReader();
            while (rs.Read())
            {
                // Each item reads "jyear-jban-jsubj"; for example, jyear 3 and jban 2 give text
                // starting "3-2-". The query's ordering fixes the positions that "subjplan" refers
                // to.
                string str1 = rs[0].ToString() + "-" + rs[1].ToString() + "-" + rs[2].ToString();
                xx.Add(str1);
            }
            rs.Close();
            conn.Close();

            for (int i = 0; i < xx.Count; i++)
            {
                listView_subjlist.Items.Add(xx[i]);
            }

        }

        /// <summary>
        /// smm.ini [jundam] subjplanhakgi: "1" selects the first semester, "2" the second, and
        /// anything else both.
        /// </summary>
        private void load_hakgi_ini()
        {
            string hh = IniControl.getIni(".\\smm.ini", "jundam", "subjplanhakgi");
            if (hh == "1")
            {
                radioButton_h2.Checked = true;
                return;
            }
            else if (hh == "2")
            {
                radioButton_h3.Checked = true;
                return;
            }
            
            radioButton_h1.Checked = true;

        }

        /// <summary>
        /// Writes 0, 1 or 2, the inverse of load_hakgi_ini.
        /// </summary>
        private void save_hakgi_ini()
        {
            int n1 = 0;
            if (radioButton_h2.Checked)
            {
                n1 = 1;
            }
            else if (radioButton_h3.Checked)
            {
                n1 = 2;
            }

            IniControl.setIni(".\\smm.ini", "jundam", "subjplanhakgi", n1.ToString());
        }

        /// <summary>
        /// The toggle state lives in the button caption: the select-all caption checks every item
        /// and switches the caption, and any other caption clears every item.
        /// </summary>
        private void button_all_Click(object sender, EventArgs e)
        {
            if (button_all.Text == "모두 선택")
            {
                button_all.Text = "모두 해제";

                for (int i = 0; i < listView_subjlist.Items.Count; i++)
                {
                    listView_subjlist.Items[i].Checked = true;
                }
            }
            else
            {
                button_all.Text = "모두 선택";

                for (int i = 0; i < listView_subjlist.Items.Count; i++)
                {
                    listView_subjlist.Items[i].Checked = false;
                }
            }
        }

        private void button7_Click(object sender, EventArgs e)  //교과 연간 지도계획 (선택교과)
        {
        }

        /// <summary>
        /// Refuses to run with a warning when no list item is checked; otherwise sends the checked
        /// items' texts and the semester (0 = both, 1, 2). weekk picks the weekly method over the
        /// date-based one.
        /// </summary>
        private void save_selected_sj(bool weekk)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (listView_subjlist.CheckedItems.Count < 1)
            {
                kjuclass.Form1 f1 = new kjuclass.Form1(1, true, "먼저 해당 과목을 체크해 주세요.", "확 인", "", "", kjuclass.Form1.poptext_aligion.center)
                {
                    kju_image_view = true,
                    kju_image = kjuclass.Form1.image_selection.warning2,
                    kju_Parent_location = this.Location,
                    kju_Parent_size = this.Size,
                };
                f1.ShowDialog();
                return;
            }

            List<string> subj_list = new List<string>();
            foreach (ListViewItem l1 in listView_subjlist.CheckedItems)
            {
                subj_list.Add(l1.Text);
            }

            int hy;
            hy = 0;
            if (radioButton_h2.Checked)
            {
                hy = 1;
            }
            else if (radioButton_h3.Checked)
            {
                hy = 2;
            }


            hf_save_jundam.Form1 myform = new hf_save_jundam.Form1(1);
            if (weekk)
            {
                myform.save_jindo_week_hml_jundam(subj_list, hy);
            }
            else
            {
                myform.save_jindo_nal_hml_jundam(subj_list, hy);
            }

            myform.Dispose();

            Cursor.Current = Cursors.Default;
        }

        private void button6_Click(object sender, EventArgs e)  //연간 지도계획 (전교과)
        {
        }

        /// <summary>
        /// Sends every list item, checked or not, with the same semester and weekk rules as
        /// save_selected_sj.
        /// </summary>
        private void save_allsubj_jindo(bool weekk)
        {
            Cursor.Current = Cursors.WaitCursor;
            List<string> subj_list = new List<string>();
            for (int i = 0; i < listView_subjlist.Items.Count; i++)
            {
                subj_list.Add(listView_subjlist.Items[i].Text);
            }

            int hy;
            hy = 0;
            if (radioButton_h2.Checked)
            {
                hy = 1;
            }
            else if (radioButton_h3.Checked)
            {
                hy = 2;
            }

            hf_save_jundam.Form1 myform = new hf_save_jundam.Form1(1);
            if (weekk)
            {
                myform.save_jindo_week_hml_jundam(subj_list, hy);
            }
            else
            {
                myform.save_jindo_nal_hml_jundam(subj_list, hy);
            }

            myform.Dispose();

            Cursor.Current = Cursors.Default;
        }

        private void checkBox_subjvisual_CheckedChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Weekly form; sjbutton decides whether only the checked items or all items are printed.
        /// </summary>
        private void 양식1주별ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (sjbutton == "1")
            {
                save_selected_sj(true);
            }
            else
            {
                save_allsubj_jindo(true);
            }
        }

        /// <summary>
        /// Date-based form with the same selection rule.
        /// </summary>
        private void 양식2날짜별ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (sjbutton == "1")
            {
                save_selected_sj(false);
            }
            else
            {
                save_allsubj_jindo(false);
            }
        }

        /// <summary>
        /// Attached to both button6 and button7 and raised for any mouse button; it records the
        /// button's Tag and opens the form menu just beside the cursor, relative to the button.
        /// </summary>
        private void button7_MouseUp(object sender, MouseEventArgs e)
        {
            Button xx = (Button)sender;
            sjbutton = xx.Tag.ToString();
            Point p1 = new Point(e.X + 7, e.Y - 15);
            contextMenuStrip1.Show(xx, p1);
        }

        /// <summary>
        /// A three-button message box whose result is not used; every answer simply closes it.
        /// </summary>
        private void show_popup_message(string aa, kjuclass.Form1.image_selection icon)
        {
            kjuclass.Form1 f1 = new kjuclass.Form1(1, true, aa, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.center)
            {
                kju_margin_x = 20,
                kju_image_view = true,
                kju_image_size = new Size(40, 40),
                kju_image = icon,
                kju_Parent_location = this.Location,
                kju_Parent_size = this.Size,
                kju_X_move = -10,
            };

            DialogResult result = f1.ShowDialog();

            if (result == DialogResult.Yes)
            {
            }
            else if (result == DialogResult.No)
            {
            }
            else
            {
            }
            f1.Dispose();
        }

        private void checkBox_binweek_CheckedChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// All grades ("0") in both paths.
        /// </summary>
        private void button28_Click(object sender, EventArgs e) //학년별,월별 주요학사일정표
        {
            if (hml_prt)
            {
                sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1(1);
                f1.h_hs_jhaksa("0");
            }
            else
            {
                simple_hy.Form1 fo = new simple_hy.Form1("xh0");
                fo.Pjj_arg_year = "0";  //전학년
                fo.Savefilename_come = "주요학사일정표";
                fo.Text = "주요학사일정표";
                fo.ShowDialog();
                fo.Dispose();
            }

        }

        /// <summary>
        /// Variant [3] of the all-grades hours table; writes the bangex flags first.
        /// </summary>
        private void button25_Click(object sender, EventArgs e)
        {
            save_ban_subj();
            if (hml_prt)
            {
                sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1(1);
                f1.hml_sisucheck_all_hak("0", "0", "3", "");
            }
            else
            {
                simple_hy.Form1 fo = new simple_hy.Form1("xs3");

                fo.Pjj_arg_year = "0";  //전학년
                fo.Pjj_arg_hakgi = "0";

                fo.Text = "시수책정표[3]";
                fo.ShowDialog();
                fo.Dispose();
            }
        }

        /// <summary>
        /// The hml path passes semester 0 as a number; the simple_hy path opens "vh2" with semester
        /// "0".
        /// </summary>
        private void button26_Click(object sender, EventArgs e)
        {
            if (hml_prt)
            {
                sm_hml_maker.Form1 fh = new sm_hml_maker.Form1(1);

                //학기
                fh.hml_hangsa2_allyear(0);
                return;
            }

            simple_hy.Form1 f1 = new simple_hy.Form1("vh2");

            f1.Pjj_arg_hakgi = "0";
            f1.Text = "행사운영계획2";
            f1.ShowDialog();
            f1.Dispose();
        }

        /// <summary>
        /// The hml path passes all grades and semester 0; the simple_hy path opens "vh3" for all
        /// grades.
        /// </summary>
        private void button27_Click(object sender, EventArgs e)
        {
            if (hml_prt)
            {
                sm_hml_maker.Form1 fh = new sm_hml_maker.Form1(1);

                //학기
                fh.hml_hangsa3_allyear("0", 0);
                return;
            }


            simple_hy.Form1 f1 = new simple_hy.Form1("vh3");

            f1.Pjj_arg_hakgi = "0";
            f1.Pjj_arg_year = "0"; 
            f1.Text = "행사운영계획3";
            f1.ShowDialog();
            f1.Dispose();
        }

        /// <summary>
        /// This form needs a single grade, so index 0 shows a warning and returns focus to
        /// comboBox4. Example: index 5 calls hml_hangsa4("5", 0) or opens "vh4" for grade 5.
        /// </summary>
        private void button30_Click(object sender, EventArgs e)
        {
            string yearr;
            int ic;
            ic = comboBox4.SelectedIndex;
            yearr = ic.ToString();

            if (yearr == "0")
            {
                show_popup_message("본 양식은 전학년용은 지원되지 않습니다. 해당 학년을 선택해주세요.", kjuclass.Form1.image_selection.warning2);
                comboBox4.Focus();
                return;
            }

            if (hml_prt)
            {
                sm_hml_maker.Form1 fh = new sm_hml_maker.Form1(1);

                //학기
                fh.hml_hangsa4(yearr, 0);
                return;
            }



            simple_hy.Form1 f1 = new simple_hy.Form1("vh4", yearr);

            f1.Pjj_arg_hakgi = "0";

            if (yearr == "0")
            {
                f1.Text = "전학년행사운영계획4";
            }
            else
            {
                f1.Text = yearr + "학년 행사운영계획";
            }
            f1.ShowDialog();
            f1.Dispose();
        }

        private void button29_Click(object sender, EventArgs e)     //기초시간표
        {
            //1학기 , 2학기
            string hakgi;
            char cc;
            // The semester is the first character of the selected item, '1' or '2'; load_ini
            // always selects an item, so the text is not empty.
            cc = comboBox7.Text[0];
            hakgi = cc.ToString();

            //전학년~6학년
            string yearr;
            int ic;
            ic = comboBox6.SelectedIndex;
            yearr = ic.ToString();

            //시도교육청 양식
            if (hml_prt)
            {
                // This constructor gets the window's size and location, unlike the (1) form used
                // by most handlers.
                sm_hml_maker.Form1 fh = new sm_hml_maker.Form1(this.Size, this.Location);

                fh.hml_year_time(yearr, hakgi);
                return;
            }

            simple_hy.Form1 f1 = new simple_hy.Form1("xt1", yearr);
            f1.Pjj_arg_hakgi = hakgi;

            if (yearr == "0")
            {
                f1.Text = "전학년 기초시간표";
            }
            else
            {
                f1.Text = yearr + "학년 기초시간표";
            }
            f1.ShowDialog();
            f1.Dispose();
        }

        private void button34_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// jj "1" selects the "gong_sj2" table, any other value "gong_sj".
        /// </summary>
        private void make_gongsi_jindo(string hakgi, string jj)
        {
            string yearr = "gong_sj";
            if (jj == "1")
                yearr = "gong_sj2";

            simple_hy.Form1 f1 = new simple_hy.Form1(yearr);
            f1.Text = "정보공시용 진도표 생성";
            f1.Pjj_arg_hakgi = hakgi;
            f1.ShowDialog();
            f1.Dispose();
        }

        //공시용 진도표
        private void 학기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Semester "1"; the dialog's Ee_jj choice is used only when the dialog returns OK.
            dravalio.schoolmaster.print_goyukgajung.pop_jindo_Form2 f2 = new dravalio.schoolmaster.print_goyukgajung.pop_jindo_Form2();
            f2.Ee_view_jj = true;
            DialogResult result = f2.ShowDialog();
            if (result == DialogResult.OK)
            {
                make_gongsi_jindo("1", f2.Ee_jj);
            }
        }

        private void 학기ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Same as the first-semester item, with semester "2".
            dravalio.schoolmaster.print_goyukgajung.pop_jindo_Form2 f2 = new dravalio.schoolmaster.print_goyukgajung.pop_jindo_Form2();
            f2.Ee_view_jj = true;
            DialogResult result = f2.ShowDialog();
            if (result == DialogResult.OK)
            {
                make_gongsi_jindo("2", f2.Ee_jj);
            }
        }

        /// <summary>
        /// Same steps as button1_Click.
        /// </summary>
        private void button36_Click(object sender, EventArgs e)
        {
            save_ini();

            //시수자동적용 선택
            hmake_hamsu.pop_set_update fs = new hmake_hamsu.pop_set_update();
            fs.ShowDialog();
            fs.Dispose();

            stok = false;
            load_ini();
            stok = true;
        }

        /// <summary>
        /// Shared by checkBox_monthh, checkBox_banh and checkBox_subjvisual; it saves all three
        /// flags at once, except while load_ini is running.
        /// </summary>
        private void checkBox_monthh_CheckedChanged(object sender, EventArgs e)
        {
            if (stok)
            {
                save_ban_subj();
            }
        }

        /// <summary>
        /// Saves monh1 immediately, except while stok is false.
        /// </summary>
        private void checkBox_monh1_CheckedChanged(object sender, EventArgs e)
        {
            if (stok)
            {
                save_monh1();
            }
        }

        #region 전담,특별실 시간표

        private void button35_Click(object sender, EventArgs e) //전담 배정현황
        {
            if (hml_prt)
            {
                sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1(1);
                // Ee_redown_jt is set before each hml print in this region.
                f1.Ee_redown_jt = true;
                f1.hml_jundam("전담배정현황");
            }
            else
            {
                simple_hy.Form1 f1 = new simple_hy.Form1("xbtimej");
                f1.Text = "전담배정현황";
                f1.ShowDialog();
                f1.Dispose();
            }
        }
        private void button37_Click(object sender, EventArgs e) //특별실 배정현황
        {
            if (hml_prt)
            {
                sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1(1);
                f1.Ee_redown_jt = true;
                f1.hml_tukbulsil("특별실배정현황");
            }
            else
            {
                simple_hy.Form1 f1 = new simple_hy.Form1("xbtimet");
                f1.Text = "특별실배정현황";
                f1.ShowDialog();
                f1.Dispose();
            }
        }
        #endregion
        //창의적 체험활동
        private void button38_Click(object sender, EventArgs e)
        {
            // The hml path calls hml_chang_hs; the simple_hy path opens the "chang_hs" table with
            // a preset file name.
            if (hml_prt)
            {
                sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1(1);
                f1.hml_chang_hs();
            }
            else
            {
                simple_hy.Form1 f1 = new simple_hy.Form1("chang_hs");
                f1.Text = "창의적체험활동 영역-활동별 시수표";
                f1.Savefilename_come = "창의적체험활동 영역-활동별 시수표";
                f1.ShowDialog();
                f1.Dispose();
            }
        }
        /// <summary>
        /// The hml path sets Ee_redown_jt and calls hml_jundam_time_hyunghang; the simple_hy path
        /// opens the "btimetj3" table.
        /// </summary>
        private void button40_Click(object sender, EventArgs e) //전담교사 운영계획
        {
            if (hml_prt)
            {
                sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1(1);
                f1.Ee_redown_jt = true;
                f1.hml_jundam_time_hyunghang();
            }
            else
            {
                simple_hy.Form1 f1 = new simple_hy.Form1("btimetj3");
                f1.Text = "전담교사 운영계획";
                f1.ShowDialog();
                f1.Dispose();
            }
        }

        /// <summary>
        /// Same pattern with hml_jttime or the "xbtimetj2" table.
        /// </summary>
        private void button39_Click(object sender, EventArgs e) //전담,특별실 시간표
        {
            if (hml_prt)
            {
                sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1(1);
                f1.Ee_redown_jt = true;
                f1.hml_jttime();
            }
            else
            {
                simple_hy.Form1 f1 = new simple_hy.Form1("xbtimetj2");
                f1.Text = "전담,특별실 시간표";
                f1.ShowDialog();
                f1.Dispose();
            }
        }


        /// <summary>
        /// Takes the same grade and semester inputs as button29_Click but prints through
        /// print_year_time_table or the "xbtimetall" table.
        /// </summary>
        private void button41_Click(object sender, EventArgs e) //학년별 기초시간표(블록타임형)   
        {
            string yearr;
            string hakgi;

            int ic;
            ic = comboBox6.SelectedIndex;
            yearr = ic.ToString();

            
            char cc;
            cc = comboBox7.Text[0];
            hakgi = cc.ToString();

            //시도교육청 양식
            if (hml_prt)
            {
                sm_hml_maker.Form1 fh = new sm_hml_maker.Form1(this.Size, this.Location);

                fh.print_year_time_table(yearr, hakgi);
                return;
            }

            simple_hy.Form1 f1 = new simple_hy.Form1("xbtimetall", yearr);
            f1.Pjj_arg_hakgi = hakgi;

            if (yearr == "0")
            {
                f1.Text = "전학년 기초시간표";
            }
            else
            {
                f1.Text = yearr + "학년 기초시간표";
            }
            f1.ShowDialog();
            f1.Dispose();
        }

        //교과-창체시수표
        private void button42_Click(object sender, EventArgs e)
        {
            // The menu is shown at screen coordinates next to the mouse; pp_jj "1" routes the
            // chosen semester to pp_all_sisu.
            pp_jj = "1";

            Point p1 = new Point(Control.MousePosition.X + 5, Control.MousePosition.Y - 15);
            contextMenuStrip3.Show(p1);
        }
        /// <summary>
        /// All grades ("0") with form "1".
        /// </summary>
        private void pp_all_sisu(string hakgi)
        {
            if (hml_prt)
            {
                Cursor.Current = Cursors.WaitCursor;
                sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1(this.Size, this.Location);
                f1.h_subj_sisu_selectban("0", hakgi, "1", "");
                Cursor.Current = Cursors.Default;
            }
            else
            {
                simple_hy.Form1 f1 = new simple_hy.Form1("ssiall", "0");
                f1.Pjj_arg_hakgi = hakgi;
                f1.Savefilename_come = "학급별-교과창체시수표";
                f1.Text = "학급별-교과창체시수표";
                f1.ShowDialog();
                f1.Dispose();
            }
        }
        /// <summary>
        /// Same as pp_all_sisu with form "2" and the "ssiall2" table.
        /// </summary>
        private void pp_all_sisu2(string hakgi)
        {
            if (hml_prt)
            {
                Cursor.Current = Cursors.WaitCursor;
                sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1(this.Size, this.Location);
                f1.h_subj_sisu_selectban("0", hakgi, "2", "");
                Cursor.Current = Cursors.Default;
            }
            else
            {
                simple_hy.Form1 f1 = new simple_hy.Form1("ssiall2", "0");
                f1.Pjj_arg_hakgi = hakgi;
                f1.Savefilename_come = "학급별-교과창체시수표";
                f1.Text = "학급별-교과창체시수표";
                f1.ShowDialog();
                f1.Dispose();
            }
        }


        //학급별 연간시간표
        private void button43_Click(object sender, EventArgs e)
        {
            // pp_jj "2" routes to pp_all_yeartable.
            pp_jj = "2";

            Point p1 = new Point(Control.MousePosition.X + 5, Control.MousePosition.Y - 15);
            contextMenuStrip3.Show(p1);
        }
        /// <summary>
        /// Asks in a dialog for the layout and a period value, and does nothing unless it returns
        /// OK. Ee_jj "1" selects the block-time variant, and Ee_nn is passed through as the period
        /// argument.
        /// </summary>
        private void pp_all_yeartable(string hakgi)
        {
            pop_print Form2 = new pop_print();
            Form2.Ee_ayear = "0";
            DialogResult result = Form2.ShowDialog();
            if (result == DialogResult.OK)
            {
                string Ef_result = Form2.Ee_jj;
                Cursor.Current = Cursors.WaitCursor;

                string Ef_chasi = Form2.Ee_nn;

                if (hml_prt)
                {
                    if (Ef_result == "1")   //블록타임
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1(this.Size, this.Location);
                        f1.h_year_table_selectban_t("0", hakgi, Ef_chasi, "");
                        Cursor.Current = Cursors.Default;
                    }
                    else
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1(this.Size, this.Location);
                        f1.h_year_table_selectban("0", hakgi, Ef_chasi, "");
                        Cursor.Current = Cursors.Default;
                    }
                }
                else
                {
                    if (Ef_result == "1")   //블록타임
                    {
                        simple_hy.Form1 f1 = new simple_hy.Form1("ytimeall_t", "0");
                        f1.Pjj_arg_hakgi = hakgi;
                        f1.Pjj_arg1 = Ef_chasi;
                        // The title and file name start with ayearr, which is "0" in admin mode.
                        f1.Savefilename_come = ayearr + "학년 학급별-연간시간표";
                        f1.Text = ayearr + "학년 학급별-연간시간표";
                        f1.ShowDialog();
                        f1.Dispose();
                    }
                    else
                    {
                        simple_hy.Form1 f1 = new simple_hy.Form1("ytimeall", "0");
                        f1.Pjj_arg_hakgi = hakgi;
                        f1.Pjj_arg1 = Ef_chasi;
                        f1.Savefilename_come = ayearr + "학년 학급별-연간시간표";
                        f1.Text = ayearr + "학년 학급별-연간시간표";
                        f1.ShowDialog();
                        f1.Dispose();
                    }

                }

            }
        }


        /// <summary>
        /// Uses Click rather than CheckedChanged, so it runs only on user clicks and not when
        /// load_ini sets Checked; checked stores "0" and unchecked "1".
        /// </summary>
        private void checkBox_nohak_Click(object sender, EventArgs e)
        {
            if (checkBox_nohak.Checked)
            {
                IniControl.setIni(".\\printhml.ini", "printform", "nohakgisisu", "0");
            }
            else
            {
                IniControl.setIni(".\\printhml.ini", "printform", "nohakgisisu", "1");
            }
        }

        //교육과정 시수편제표 (학생용) 
        private void button44_Click(object sender, EventArgs e)
        {
            // Prints the student-version chart with form code "8" for the comboBox1 grade, after
            // downloading the student hours once per window.
            string yearr = comboBox1.SelectedIndex.ToString();

            //0:전학년, 1,2,3,4,5,6
            if (yearr == "0") yearr = "all";

            string sp = "8";

            //학생용 시수정보가 있는지 확인, 없으면 다운받기
            if (!load_hakjasisu)
            {
                gsisumain.Form_hj f1 = new gsisumain.Form_hj(1);
                load_hakjasisu = f1.download_web(true);
                f1.Dispose();
            }
            string key1;
            // The ini key is the grade digit twice plus "1": index 3 looks up "331", and all
            // grades use "111".
            key1 = yearr + yearr;
            if (yearr == "all") key1 = "11";
            //학생용 시수변경에서 설정한변경 시수가 7개가 되지 않으면
            if (IniControl.getIni(".\\sj.ini", "hj", key1 + "1").Split(',').Length < 7)
            {
                kjuclass.Form1 f1 = new kjuclass.Form1(2, true, "과목별로 학교자율시수가 설정되지 않았습니다. 본 양식은 과목별로 학교자율시수를 설정해야지 출력이 가능합니다.\r\n과목별로 학교자율시수를 설정하시겠습니까?."
                    , "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.center)
                {
                    kju_margin_x = 20,
                    kju_image_view = true,
                    kju_image_size = new Size(40, 40),
                    kju_image = kjuclass.Form1.image_selection.info,
                    kju_Parent_location = this.TopLevelControl.Location,
                    kju_Parent_size = this.TopLevelControl.Size,
                    kju_X_move = -10,
                };

                DialogResult result = f1.ShowDialog();

                if (result == DialogResult.Yes)
                {
                    gsisumain.Form_hj fo = new gsisumain.Form_hj();
                    fo.Ee_ayear = ayearr;
                    fo.ShowDialog();
                }
                else if (result == DialogResult.No)
                {                    
                    return;
                }
                else if (result == DialogResult.Cancel)
                {                    
                    return;
                }
                f1.Dispose();
                return;
            }
                              
            simple_hy.Form1 f2 = new simple_hy.Form1();
            f2.Text = "교육과정시수편제표";
            f2.Show();

            //0:전학년, 1,2,3,4,5,6
            if (yearr == "all") yearr = "0";

            f2.p_sp(yearr, sp, "");
        }

        private void button45_Click(object sender, EventArgs e)
        {
            // pp_jj "3" routes to pp_all_sj.
            pp_jj = "3";

            Point p1 = new Point(Control.MousePosition.X + 5, Control.MousePosition.Y - 15);
            contextMenuStrip3.Show(p1);
        }
        /// <summary>
        /// All grades ("0") for the per-class yearly plan.
        /// </summary>
        private void pp_all_sj(string hakgi)
        {
            if (hml_prt)
            {
                Cursor.Current = Cursors.WaitCursor;
                sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1(this.Size, this.Location);
                f1.h_sj_selectban("0", hakgi, "");
                Cursor.Current = Cursors.Default;
            }
            else
            {
                simple_hy.Form1 f1 = new simple_hy.Form1("ssjall", "0");
                f1.Pjj_arg_hakgi = hakgi;
                f1.Savefilename_come = "학급별-교과창체 연간지도계획";
                f1.Text = "학급별-교과창체 연간지도계획";
                f1.ShowDialog();
                f1.Dispose();
            }
        }

        /// <summary>
        /// The three items pass semester "1", "2" or "0" (both) to pp_all.
        /// </summary>
        private void 학기ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            pp_all("1");
        }

        private void 학기ToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            pp_all("2");
        }

        private void 학기ToolStripMenuItem4_Click(object sender, EventArgs e)
        {
            pp_all("0");
        }
        /// <summary>
        /// Any pp_jj value other than the four listed, including the initial empty string, prints
        /// nothing.
        /// </summary>
        private void pp_all(string hakgi)
        {
            if (pp_jj == "1")
            {
                pp_all_sisu(hakgi);
            }
            else if (pp_jj == "2")
            {
                pp_all_yeartable(hakgi);
            }
            else if (pp_jj == "3")
            {
                pp_all_sj(hakgi);
                
            }
            else if(pp_jj == "1_2")
            {
                pp_all_sisu2(hakgi);
            }
        }

        //학급별 시수표(양식2)
        private void button46_Click(object sender, EventArgs e)
        {
            // pp_jj "1_2" routes to pp_all_sisu2.
            pp_jj = "1_2";

            Point p1 = new Point(Control.MousePosition.X + 5, Control.MousePosition.Y - 15);
            contextMenuStrip3.Show(p1);
        }

        private void button48_Click(object sender, EventArgs e) //범교과-주제
        {
            // The table code is shared with button47_Click; only the mode argument differs.
            string filenamex = "ssjujaeaall";

            string anmode = "1"; //범교파는 1, 7대안전은 2


            print_goyukgajung.pop_bumForm2 fx = new print_goyukgajung.pop_bumForm2();
            DialogResult result = fx.ShowDialog();

            if (result == DialogResult.OK)
            {
                // After OK, printjj sevenanex "1" keeps mode "1" and any other value gives "3";
                // Cancel returns before anything is printed.
                if (IniControl.getIni(".\\printhml.ini", "printjj", "sevenanex") == "1")
                    anmode = "1";
                else
                    anmode = "3";
            }
            else
            {
                return;
            }


            if (hml_prt)
            {
                Cursor.Current = Cursors.WaitCursor;
                sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1(this.Size, this.Location);

                f1.h_jujaea_an_bum_selectban("0", anmode, "");
                
                Cursor.Current = Cursors.Default;
            }
            else
            {
                simple_hy.Form1 f1 = new simple_hy.Form1(filenamex);
                f1.Text = "범교과 주제별 지도계획";
                f1.Pjj_arg_year = "0";
                f1.Pjj_arg1 = anmode;
                f1.ShowDialog();
                f1.Dispose();
            }



        }

        /// <summary>
        /// The same dialog opened with Ee_jj "2"; the mode is fixed at "2" and the dialog result
        /// only decides whether printing continues.
        /// </summary>
        private void button47_Click(object sender, EventArgs e) //7대안전 지도계획
        {
            print_goyukgajung.pop_bumForm2 fx = new print_goyukgajung.pop_bumForm2();
            fx.Ee_jj = "2";
            DialogResult result = fx.ShowDialog();

            if (result == DialogResult.OK)
            {
            }
            else
            {
                return;
            }

            if (hml_prt)
            {
                Cursor.Current = Cursors.WaitCursor;
                sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1(this.Size, this.Location);

                f1.h_jujaea_an_bum_selectban("0", "2", "");

                Cursor.Current = Cursors.Default;
            }
            else
            {
                simple_hy.Form1 fo = new simple_hy.Form1("ssjujaeaall");
                fo.Text = "7대안전 지도계획";
                fo.Pjj_arg_year = "0";
                fo.Pjj_arg1 = "2";
                fo.ShowDialog();
                fo.Dispose();
            }


        }

        private void button_jagan_all_Click(object sender, EventArgs e) //학급별 주간학습
        {
            week_allprint.Form1 af1 = new week_allprint.Form1();
            // Passes the comboBox1 grade index to the weekly print window.
            af1.Weektidx_com = comboBox1.SelectedIndex;
            af1.ShowDialog();

        }

        //학급별 연간 진도표
        private void button49_Click(object sender, EventArgs e)
        {
            // All three progress-table buttons call h_sjindo_selectban for all classes; this one
            // passes "0" as the third argument and no fourth.
            Cursor.Current = Cursors.WaitCursor;
            sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1(this.Size, this.Location);
            f1.h_sjindo_selectban("0", "0", "0");

            Cursor.Current = Cursors.Default;
        }

        //학급별 연간 진도표(세로형)
        private void button50_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1(this.Size, this.Location);
            // Third argument "2" with false as a fourth; button51 differs only in "1".
            f1.h_sjindo_selectban("0", "0", "2", false);

            Cursor.Current = Cursors.Default;
        }

        private void button51_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1(this.Size, this.Location);
            f1.h_sjindo_selectban("0", "0", "1", false);

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The same steps as the simple_hy branch of button2_Click with form code "9".
        /// </summary>
        private void print_corona_old()
        {
            string yearr = comboBox1.SelectedIndex.ToString();

            //0:전학년, 1,2,3,4,5,6
            if (yearr == "0") yearr = "all";

            string sp = "9";

            simple_hy.Form1 f1 = new simple_hy.Form1();
            f1.Text = "교육과정시수편제표";
            f1.Show();

            //0:전학년, 1,2,3,4,5,6
            if (yearr == "all") yearr = "0";

            f1.p_sp(yearr, sp, "");
        }




    }
}
