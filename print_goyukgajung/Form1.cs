/*
 * Sets up a print-options window whose controls are filled from printhml.ini at load and written
 * back when it closes. Form1_Load first builds the two subject check-box arrays from the grade and
 * two flags, and only then calls load_ini, because load_ini and save_ini map each character of the
 * stored strings to the check box at the same array index. Load also runs several database repair
 * helpers, may lock the grade combo boxes, and copies changed databases to the user folder. On
 * close, settings and data files are copied to the user directory, the bin folder is emptied, and
 * another program is started.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO; using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using dravalio.schoolmaster.sm_gong_hamsu;
namespace dravalio.schoolmaster.print_goyukgajung
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Set to true once Form1_Load has finished its setup steps.
        /// </summary>
        bool stok;
        /// <summary>
        /// Becomes true when usd.ini login/jiyuk equals one particular value; otherwise it keeps
        /// its default of false.
        /// </summary>
        bool gaein;
        /// <summary>
        /// Filled by set_hmlprt from two ini files at load.
        /// </summary>
        bool hml_prt;
        /// <summary>
        /// Subject check boxes in stored order: index i matches character i of the printhml.ini
        /// "subjplan" string.
        /// </summary>
        CheckBox[] subj_checkbox1;
        /// <summary>
        /// Second group of check boxes matched by index to the "changche" string; it holds four or
        /// five boxes depending on the grade, so the same string maps differently per grade.
        /// </summary>
        CheckBox[] subj_checkbox2;
        /// <summary>
        /// True when the first count from year_hakja_sisu is positive; decides whether an "A" box
        /// is kept.
        /// </summary>
        bool hakja_a;
        /// <summary>
        /// True when the second count from year_hakja_sisu is positive; decides whether a "B" box
        /// is kept.
        /// </summary>
        bool hakja_b;
        //=======
        string ayearr = "";
        /// <summary>
        /// Built in Form1_Load as "gg\" plus two usd.ini values joined by an underscore.
        /// </summary>
        string gg = "";
        /// <summary>
        /// User data folder, read lazily from usd.ini on the first copy and cached after that.
        /// </summary>
        string userdir = "";
        string RegRoot = "Software\\BelbeVel\\SchoolMaster\\2012";
        /// <summary>
        /// Subkey under HKEY_CURRENT_USER where save_regi stores the window position.
        /// </summary>
        string RegSetting = "Software\\BelbeVel\\SchoolMaster\\2012\\print_goyukgajung";

        string sisupun = "0";
        bool apply_mnthplain = false;
        /// <summary>
        /// Chooses which program Form1_FormClosed starts after the window closes.
        /// </summary>
        bool restartok = false;

        IContainer components;
        GroupBox groupBox1;
        Button button2;
        RadioButton radioButton_sp1;
        RadioButton radioButton_sp2;
        GroupBox groupBox2;
        Button button15;
        GroupBox groupBox3;
        ComboBox comboBox1;
        Button button17;
        GroupBox groupBox4;
        ComboBox comboBox3;
        RadioButton radioButton3;
        RadioButton radioButton4;
        Button button18;
        GroupBox groupBox5;
        ComboBox comboBox4;
        Button button19;
        GroupBox groupBox6;
        ComboBox comboBox5;
        Button button20;
        GroupBox groupBox7;
        Button button21;
        GroupBox groupBox8;
        Button button22;
        GroupBox groupBox9;
        Button button23;
        GroupBox groupBox10;
        Button button33;
        Button button31;
        Button button32;
        CheckBox checkBox1;
        CheckBox checkBox10;
        CheckBox checkBox9;
        CheckBox checkBox8;
        CheckBox checkBox7;
        CheckBox checkBox6;
        CheckBox checkBox5;
        CheckBox checkBox4;
        CheckBox checkBox3;
        CheckBox checkBox2;
        CheckBox checkBox_sisu;
        Button button1;
        CheckBox checkBox17;
        CheckBox checkBox18;
        CheckBox checkBox19;
        CheckBox checkBox20;
        Button button3;
        Button button4;
        GroupBox groupBox12;
        Button button5;
        RadioButton radioButton_12hak;
        RadioButton radioButton_2hak;
        RadioButton radioButton_1hak;
        RadioButton radioButton_sp3;
        Label label2;
        Label label1;
        Label label3;
        CheckBox checkBox_subjvisual;
        Button button6;
        Label label6;
        ComboBox comboBox_changjujae;
        Button button7;
        Label label7;
        ComboBox comboBox_changbigo;
        Button button_tonghap;
        GroupBox groupBox11;
        ComboBox comboBox2;
        Button button8;
        RadioButton radioButton_sp4;
        Button button_jujaep;
        ContextMenuStrip contextMenuStrip1;
        ToolStripMenuItem 양식1주별ToolStripMenuItem;
        ToolStripMenuItem 양식2날짜별ToolStripMenuItem;
        Button button_excel;
        ContextMenuStrip contextMenuStrip2;
        ToolStripMenuItem 학기ToolStripMenuItem;
        ToolStripMenuItem 학기ToolStripMenuItem1;
        GroupBox groupBox13;
        CheckBox checkBox_binweek;
        CheckBox checkBox_banh;
        RadioButton radioButton_haksac1;
        Button button25;
        Button button28;
        Button button26;
        CheckBox checkBox_monthh;
        Button button27;
        Button button29;
        GroupBox groupBox14;
        ContextMenuStrip contextMenuStrip3;
        ToolStripMenuItem toolStripMenuItem1;
        ToolStripMenuItem toolStripMenuItem2;
        Button button30;
        GroupBox groupBox15;
        Button button34;
        Button button35;
        GroupBox groupBox16;
        Button button36;
        Button button37;
        Button button38;
        Button button39;
        Button button40;
        Button button41;
        Button button42;
        CheckBox checkBox_monh1;
        Button button43;
        RadioButton radioButton_sp5;
        Button button44;
        Button button45;
        Button button46;
        ContextMenuStrip contextMenuStrip4;
        ToolStripMenuItem 가로형시간표ToolStripMenuItem;
        ToolStripMenuItem 시간표형ToolStripMenuItem;
        ContextMenuStrip contextMenuStrip5;
        ToolStripMenuItem 우리반ToolStripMenuItem;
        ToolStripMenuItem 동학년전체ToolStripMenuItem;
        GroupBox groupBox18;
        Button button47;
        GroupBox groupBox19;
        Button button48;
        Button button_sjweek;
        Button button49;
        RadioButton radioButton_sp6;
        RadioButton radioButton_schak1;
        RadioButton radioButton_schak2;
        Button button9;
        ToolStripMenuItem 동학년묶음ToolStripMenuItem;
        ContextMenuStrip contextMenuStrip6;
        ToolStripMenuItem 우리반ToolStripMenuItem1;
        ToolStripMenuItem 동학년전체ToolStripMenuItem1;
        Button button10;
        CheckBox checkBox_changche;
        ToolStripMenuItem 학기ToolStripMenuItem2;
        ToolStripMenuItem 학기ToolStripMenuItem3;
        ToolStripMenuItem 학기ToolStripMenuItem4;
        ToolStripMenuItem 학기ToolStripMenuItem5;
        GroupBox groupBox17;
        Button button11;
        Button button12;
        ContextMenuStrip contextMenuStrip7;
        ToolStripMenuItem 우리반ToolStripMenuItem2;
        ToolStripMenuItem 동학년ToolStripMenuItem;
        Button button13;
        GroupBox groupBox20;
        Button button14;
        Button button16;
        CheckBox checkBox12;
        CheckBox checkBox11;
        CheckBox checkBox_nohak;
        Label label4;
     

        /// <summary>
        /// The icon path is relative, so it resolves against the process's current directory rather
        /// than the executable's folder.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            this.Icon = new Icon("smico6.i");
        }

        /// <summary>
        /// Both menu items get the same Image instance from the imag folder.
        /// </summary>
        private void set_context_image()
        {
            // A missing image leaves the menu and the button without one (it must not stop the window).
            try { 양식1주별ToolStripMenuItem.Image =  양식2날짜별ToolStripMenuItem.Image = System.Drawing.Image.FromFile(".\\imag\\hwp00"); } catch { }
        }
        /// <summary>
        /// A missing or unreadable image leaves the button without one instead of stopping the
        /// load.
        /// </summary>
        private void set_button_image()
        {
            try { button_excel.Image = System.Drawing.Image.FromFile(".\\imag\\excelg"); } catch { }
        }

        /// <summary>
        /// Reads the grade and the two count flags, then picks which check boxes exist, how they
        /// are labelled and which are hidden. For example, grade "3" with only hakja_a true gives
        /// checkBox1..checkBox10, relabels indices 5 to 8, labels index 9 "A", and hides checkBox11
        /// and checkBox12. Must run before load_ini, which indexes these arrays.
        /// </summary>
        private void set_subj_checkbox_ally()
        {
            ayearr = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
            if (inicls.IniControl.getIni(".\\usd.ini", "login", "jiyuk") == "개인")
            {
                gaein = true;
            }
            // Default twelve-box array; each grade branch below reassigns it for every combination
            // of the two flags.
            subj_checkbox1 = new CheckBox[] { checkBox1, checkBox2, checkBox3, 
            checkBox4, checkBox5, checkBox6, checkBox7, checkBox8, checkBox9, checkBox10, checkBox11, checkBox12 };


            // Helper form created only to call year_hakja_sisu.
            g_siilsu_get.Form1 g = new g_siilsu_get.Form1(1);

            // The flags are only ever set to true here, so a zero or negative count leaves them
            // false.
            int[] hak = g.year_hakja_sisu(ayearr);
           if(hak[0]>0)
            {
                hakja_a = true;
            }
           if(hak[1]>0)
            {
               hakja_b=true;          
            }

         
           
            // Grades 1 to 4 drop checkBox18 from the second group, hide it, and move two boxes
            // left to close the gap.
            if(this.ayearr=="1" || this.ayearr=="2" || this.ayearr=="3" ||this.ayearr == "4")
            {
                 subj_checkbox2  = new CheckBox[] { checkBox20, checkBox19, checkBox17, checkBox_changche};
                 checkBox18.Visible = false;
                checkBox20.Text = "자율⋅자치";
                 checkBox19.Location = new Point(158, 61);
                checkBox17.Location = new Point(225, 61);                
            }
            else
            {
                 // Other grades keep five boxes, so a changche string saved under one layout
                 // shifts meaning under the other.
                 subj_checkbox2  = new CheckBox[] { checkBox20, checkBox19, checkBox18, checkBox17, checkBox_changche};
            }





           // Grades 1 and 2 use six base boxes plus one optional box for each flag; checkBox9 to
           // checkBox12 are always hidden.
           if(ayearr=="1" || ayearr=="2")
            {
                if(hakja_a==true && hakja_b==true)
                {
                    subj_checkbox1  = new CheckBox[] { checkBox1, checkBox2, checkBox3, 
                    checkBox4, checkBox5, checkBox6, checkBox7, checkBox8};
                    subj_checkbox1[1].Text = "수학";
                    subj_checkbox1[2].Text = "바생";
                    subj_checkbox1[3].Text = "슬생";
                    subj_checkbox1[4].Text = "즐생";
                    subj_checkbox1[5].Text = "통합";
                    subj_checkbox1[6].Text = "A";
                    subj_checkbox1[7].Text = "B";
                    // With both A and B present, the B box is moved 14 pixels left so it sits next
                    // to the A box.
                    subj_checkbox1[7].Location = new Point(subj_checkbox1[7].Location.X - 14,subj_checkbox1[7].Location.Y);
                }
                else if (hakja_a == true && hakja_b == false)
                {
                    subj_checkbox1 = new CheckBox[] { checkBox1, checkBox2, checkBox3, 
                    checkBox4, checkBox5, checkBox6, checkBox7};
                    subj_checkbox1[1].Text = "수학";
                    subj_checkbox1[2].Text = "바생";
                    subj_checkbox1[3].Text = "슬생";
                    subj_checkbox1[4].Text = "즐생";
                    subj_checkbox1[5].Text = "통합";
                    subj_checkbox1[6].Text = "A";
                    checkBox8.Visible = false;
                }
                else if (hakja_a == false && hakja_b == true)
                {
                    subj_checkbox1 = new CheckBox[] { checkBox1, checkBox2, checkBox3, 
                    checkBox4, checkBox5, checkBox6, checkBox7};
                    subj_checkbox1[1].Text = "수학";
                    subj_checkbox1[2].Text = "바생";
                    subj_checkbox1[3].Text = "슬생";
                    subj_checkbox1[4].Text = "즐생";
                    subj_checkbox1[5].Text = "통합";
                    subj_checkbox1[6].Text = "B";
                    checkBox8.Visible = false;
                }
                else
                {
                    subj_checkbox1 = new CheckBox[] { checkBox1, checkBox2, checkBox3, 
                    checkBox4, checkBox5, checkBox6};
                    subj_checkbox1[1].Text = "수학";
                    subj_checkbox1[2].Text = "바생";
                    subj_checkbox1[3].Text = "슬생";
                    subj_checkbox1[4].Text = "즐생";
                    subj_checkbox1[5].Text = "통합";
                    checkBox7.Visible = false;
                    checkBox8.Visible = false;
                }

                checkBox9.Visible = false;
                checkBox10.Visible = false;
                checkBox11.Visible = false;
                checkBox12.Visible = false;
            }
            else if (ayearr == "3" || ayearr == "4")
            {
                if (hakja_a == true && hakja_b == true)
                {
                    subj_checkbox1 = new CheckBox[] { checkBox1, checkBox2, checkBox3, 
            checkBox4, checkBox5, checkBox6, checkBox7, checkBox8, checkBox9, checkBox10, checkBox11 };
                    subj_checkbox1[5].Text = "체육";
                    subj_checkbox1[6].Text = "음악";
                    subj_checkbox1[7].Text = "미술";
                    subj_checkbox1[8].Text = "영어";
                    subj_checkbox1[9].Text = "A";
                    subj_checkbox1[10].Text = "B";
                    // The B box is moved 14 pixels left, as in the lower-grade layout.
                    subj_checkbox1[10].Location = new Point(subj_checkbox1[10].Location.X - 14, subj_checkbox1[10].Location.Y);
                }
                else if (hakja_a == true && hakja_b == false)
                {
                    subj_checkbox1 = new CheckBox[] { checkBox1, checkBox2, checkBox3, 
                    checkBox4, checkBox5, checkBox6, checkBox7, checkBox8, checkBox9, checkBox10};
                    subj_checkbox1[5].Text = "체육";
                    subj_checkbox1[6].Text = "음악";
                    subj_checkbox1[7].Text = "미술";
                    subj_checkbox1[8].Text = "영어";
                    subj_checkbox1[9].Text = "A";
                    checkBox11.Visible = false;
                }
                 else if (hakja_a == false && hakja_b == true)
                {
                    subj_checkbox1 = new CheckBox[] { checkBox1, checkBox2, checkBox3, 
                    checkBox4, checkBox5, checkBox6, checkBox7, checkBox8, checkBox9, checkBox10};
                    subj_checkbox1[5].Text = "체육";
                    subj_checkbox1[6].Text = "음악";
                    subj_checkbox1[7].Text = "미술";
                    subj_checkbox1[8].Text = "영어";
                    subj_checkbox1[9].Text = "B";
                    checkBox11.Visible = false;
                }
                else
                {
                    subj_checkbox1 = new CheckBox[] { checkBox1, checkBox2, checkBox3, 
                    checkBox4, checkBox5, checkBox6, checkBox7, checkBox8, checkBox9};
                    subj_checkbox1[5].Text = "체육";
                    subj_checkbox1[6].Text = "음악";
                    subj_checkbox1[7].Text = "미술";
                    subj_checkbox1[8].Text = "영어";
                    checkBox10.Visible = false;
                    checkBox11.Visible = false;
                }        

                checkBox12.Visible = false;
            }
            else
           {
               if (hakja_a == true && hakja_b == true)
               {
                   subj_checkbox1 = new CheckBox[] { checkBox1, checkBox2, checkBox3, 
                 checkBox4, checkBox5, checkBox6, checkBox7, checkBox8, checkBox9, checkBox10, checkBox11, checkBox12 };
               }
               else if (hakja_a == true && hakja_b == false)
               {
                    subj_checkbox1 = new CheckBox[] { checkBox1, checkBox2, checkBox3, 
                    checkBox4, checkBox5, checkBox6, checkBox7, checkBox8, checkBox9, checkBox10, checkBox11};
                    // With only one flag set, checkBox11 takes the A or B label and checkBox12 is
                    // hidden.
                    checkBox11.Text = "A";
                    checkBox12.Visible = false;
               }
               else if (hakja_a == false && hakja_b == true)
               {
                   subj_checkbox1 = new CheckBox[] { checkBox1, checkBox2, checkBox3, 
                    checkBox4, checkBox5, checkBox6, checkBox7, checkBox8, checkBox9, checkBox10, checkBox11 };
                   checkBox11.Text = "B";
                   checkBox12.Visible = false;
               }
               else
               {
                    subj_checkbox1 = new CheckBox[] { checkBox1, checkBox2, checkBox3, 
                    checkBox4, checkBox5, checkBox6, checkBox7, checkBox8, checkBox9, checkBox10 };
                    checkBox11.Visible = false;
                    checkBox12.Visible = false;
               }

           }
        }

        /// <summary>
        /// Restores control states from printhml.ini. The "value" key is read as a fixed layout of
        /// single characters: print form, comboBox1 index, radio choice, comboBox3 index, sisu
        /// flag, comboBox5 index, comboBox4 index and semester choice. For example, "12021220"
        /// selects sp1, comboBox1 index 2, radioButton4, comboBox3 index 2, sisu checked, comboBox5
        /// and comboBox4 index 2, and radioButton_12hak.
        /// </summary>
        private void load_ini()
        {
            //ini에서 서식불러

            string data = inicls.IniControl.getIni(".\\printhml.ini", "printform", "value");
            // The string is indexed without a length check, so a value shorter than eight
            // characters throws out of load_ini. Any first character other than 1 to 5 selects
            // sp6.
            if (data[0] == '1') { radioButton_sp1.Checked = true; }
            else if (data[0] == '2') { radioButton_sp2.Checked = true; }
            else if (data[0] == '3') { radioButton_sp3.Checked = true; }
            else if (data[0] == '4') { radioButton_sp4.Checked = true; }
            else if (data[0] == '5') { radioButton_sp5.Checked = true; }
            else { radioButton_sp6.Checked = true; }

            // Each combo index is read as one digit, which matches how save_ini writes indices 0
            // to 9.
            comboBox1.SelectedIndex = int.Parse(data[1].ToString());
            if (data[2] == '1') { radioButton3.Checked = true; }
            else { radioButton4.Checked = true; }



            // The chain above selects radioButton4 for any character other than '1'. This second
            // chain is what moves the selection to radioButton_haksac1 when the character is '2'.
            if (data[2] == '1') { radioButton3.Checked = true; }
            else if (data[2] == '0') { radioButton4.Checked = true; }
            else if (data[2] == '2') { radioButton_haksac1.Checked = true; }

            comboBox3.SelectedIndex = int.Parse(data[3].ToString());
            if (data[4] == '0') { checkBox_sisu.Checked = false; } else { checkBox_sisu.Checked = true; }
            comboBox5.SelectedIndex = int.Parse(data[5].ToString());
            comboBox4.SelectedIndex = int.Parse(data[6].ToString());
            if (data[7] == '0') { radioButton_12hak.Checked = true; }
            else if (data[7] == '1') { radioButton_1hak.Checked = true; }
            else { radioButton_2hak.Checked = true; }

            data = inicls.IniControl.getIni(".\\printhml.ini", "printform", "subjplan");
            // Each box is set only when its character is '1'. Other characters leave the box as it
            // is rather than clearing it, and a string shorter than the array throws per box,
            // which is swallowed, so trailing boxes keep their designer state.
            for (int i = 0; i < subj_checkbox1.Length; i++)
            {
                try
                {
                    if (data[i] == '1') { subj_checkbox1[i].Checked = true; }
                }
                catch { }
            }
            // Same per-index rule for the second group, whose length depends on the grade.
            data = inicls.IniControl.getIni(".\\printhml.ini", "printform", "changche");
            for (int i = 0; i < subj_checkbox2.Length; i++)
            {
                try
                {
                    if (data[i] == '1') { subj_checkbox2[i].Checked = true; }
                }
                catch { }
            }

            // Character 0 of "bangex" is not read, because save_ban_subj always writes "0" there.
            // Characters 1 to 3 drive three check boxes.
            data = inicls.IniControl.getIni(".\\printhml.ini", "printform", "bangex");

            // A short string stops at the first missing index; the boxes already set keep their
            // new state.
            try
            {
                if (data[1].ToString() == "1") { checkBox_subjvisual.Checked = true; }
                else { checkBox_subjvisual.Checked = false; }
                if (data[2].ToString() == "1") { checkBox_banh.Checked = true; }
                else { checkBox_banh.Checked = false; }
                if (data[3].ToString() == "1") { checkBox_monthh.Checked = true; }
                else { checkBox_monthh.Checked = false; }
            }
            catch { }


            if (inicls.IniControl.getIni(".\\printhml.ini", "printform", "monh1") == "1")
            {
                checkBox_monh1.Checked = true;
            }
            else
            {
                checkBox_monh1.Checked = false;
            }
            // Only "2" selects radioButton_schak2; any other value, including an empty one,
            // selects radioButton_schak1.
            if (inicls.IniControl.getIni(".\\printhml.ini", "printform", "ysisuchaeck") == "2")
            {
                radioButton_schak2.Checked = true;
            }
            else { radioButton_schak1.Checked = true; }

            // The stored value is inverted: "1" clears the box and anything else checks it.
            // save_ini always writes "0", so after any close the next load checks it.
            if (inicls.IniControl.getIni(".\\printhml.ini", "printform", "nohakgisisu") == "1")
            {
                checkBox_nohak.Checked = false;
            }
            else
            {
                checkBox_nohak.Checked = true;
            }

        }
        /// <summary>
        /// Writes the same fixed-position layout that load_ini reads. For example, sp1, comboBox1
        /// index 2, radioButton4, comboBox3 index 2, sisu checked, comboBox5 and comboBox4 index 2,
        /// and radioButton_12hak give "12021220".
        /// </summary>
        private void save_ini()
        {
            //ini에 서식저장
            string data = "1";
            // The starting "1" covers sp1 and also the case where no listed radio button is
            // checked.
            if (radioButton_sp2.Checked) { data = "2"; }
            else if (radioButton_sp3.Checked) { data = "3"; }
            else if (radioButton_sp4.Checked) { data = "4"; }
            else if (radioButton_sp5.Checked) { data = "5"; }
            else if (radioButton_sp6.Checked) { data = "6"; }

            data += comboBox1.SelectedIndex.ToString();
            // radioButton4, or any state other than the two checked above, is stored as "0", which
            // load_ini reads back as radioButton4.
            if (radioButton3.Checked) { data += "1"; }
            else if (radioButton_haksac1.Checked) { data += "2"; }
            else { data += "0"; }
            data += comboBox3.SelectedIndex.ToString();
            if (checkBox_sisu.Checked) { data += "1"; }
            else { data += "0"; }

            data += comboBox5.SelectedIndex.ToString();
            data += comboBox4.SelectedIndex.ToString();
            // radioButton_12hak, and any state other than the two checked above, is stored as "0".
            if (radioButton_1hak.Checked) { data += "1"; }
            else if (radioButton_2hak.Checked) { data += "2"; }
            else { data += "0"; }

            inicls.IniControl.setIni(".\\printhml.ini", "printform", "value", data);

            string data25 = "";
            // The saved string has one character per box in the current array, so its length
            // follows the grade layout.
            for (int i = 0; i < this.subj_checkbox1.Length; i++)
            {
                if (this.subj_checkbox1[i].Checked) { data25 += "1"; } else { data25 += "0"; }
            }

            inicls.IniControl.setIni(".\\printhml.ini", "printform", "subjplan", data25);
            data25 = "";
            for (int i = 0; i < this.subj_checkbox2.Length; i++)
            {
                if (this.subj_checkbox2[i].Checked) { data25 += "1"; } else { data25 += "0"; }
            }

            inicls.IniControl.setIni(".\\printhml.ini", "printform", "changche", data25);
            save_ban_subj();
            save_monh1();
            string ysisu = "1";
            if (this.radioButton_schak2.Checked) { ysisu = "2"; }
            inicls.IniControl.setIni(".\\printhml.ini", "printform", "ysisuchaeck", ysisu);
            // Always stored as "0", which load_ini turns into a checked checkBox_nohak.
            inicls.IniControl.setIni(".\\printhml.ini", "printform", "nohakgisisu", "0");
        }
        /// <summary>
        /// The leading "0" fills position 0 so that load_ini finds the three flags at positions 1
        /// to 3.
        /// </summary>
        private void save_ban_subj()
        {
            string data23 = "0";
            if (this.checkBox_subjvisual.Checked) { data23 += "1"; } else { data23 += "0"; }
            if (this.checkBox_banh.Checked) { data23 += "1"; } else { data23 += "0"; }
            if (this.checkBox_monthh.Checked) { data23 += "1"; } else { data23 += "0"; }
            inicls.IniControl.setIni(".\\printhml.ini", "printform", "bangex", data23);
        }
        private void save_monh1()
        {
            string data4 = "0";
            if (this.checkBox_monh1.Checked) { data4 = "1"; }
            inicls.IniControl.setIni(".\\printhml.ini", "printform", "monh1", data4);
        }

        /// <summary>
        /// Runs the same query on sj1.mdb and then sj2.mdb and collects distinct, non-empty values
        /// of the two columns into two lists. Values found in both files appear once. Each list is
        /// then sorted with the default string comparer and loaded into its combo box, and the
        /// first item is selected.
        /// </summary>
        private void load_set_changche_jujae_bigo()
        {
            List<string> data = new List<string>(100);
            List<string> data2 = new List<string>(100);
            
            string connectionstring = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
            string connectionstring1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";

            System.Data.OleDb.OleDbConnection connection = new System.Data.OleDb.OleDbConnection(connectionstring);
            connection.Open();
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("Select sdan, stjun From 창 Where sgno <> '' and sgno is not null", connection);
            System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                // The Contains check keeps each value once; values are kept in first-seen order
                // until the sort below.
                if (!data.Contains(dr[0].ToString()) && dr[0].ToString() != "")
                {
                    data.Add(dr[0].ToString());
                }
                if (!data2.Contains(dr[1].ToString()) && dr[1].ToString() != "")
                {
                    data2.Add(dr[1].ToString());
                }
            }
            dr.Close();
            connection.Close();
            // The second file's rows are appended to the same lists, so values shared with the
            // first file are skipped.
            connection = new System.Data.OleDb.OleDbConnection(connectionstring1);
             connection.Open();
             cmd = new System.Data.OleDb.OleDbCommand("Select sdan, stjun From 창 Where sgno <> '' and sgno is not null", connection);
            dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                if (!data.Contains(dr[0].ToString()) && dr[0].ToString() != "")
                {
                    data.Add(dr[0].ToString());
                }
                if (!data2.Contains(dr[1].ToString()) && dr[1].ToString() != "")
                {
                    data2.Add(dr[1].ToString());
                }
            }
            dr.Close();
            connection.Close();
            comboBox_changjujae.Items.Clear();
            comboBox_changbigo.Items.Clear();
            data2.Sort();
            data.Sort();
            for (int i = 0; i < data.Count; i++)
            {
                comboBox_changjujae.Items.Add(data[i]);
            }
            for (int i = 0; i < data2.Count; i++)
            {
                comboBox_changbigo.Items.Add(data2[i]);
            }      
            // SelectedIndex is set only when items exist, because setting index 0 on an empty
            // combo box throws.
            if(comboBox_changbigo.Items.Count > 0)
            {
                comboBox_changbigo.SelectedIndex = 0;
            }
            if(comboBox_changjujae.Items.Count > 0)
            {
                comboBox_changjujae.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Order matters: set_subj_checkbox_ally must build the arrays before load_ini fills them,
        /// and set_year_view runs after the combo boxes are set so that a fixed grade overrides the
        /// stored indices.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            set_hmlprt();
            this.set_subj_checkbox_ally();       

            this.load_ini();
            load_sisupunjae();
            
           set_button_image();
           stok = true;

           // For example, jiyuk "A" and ahak "3" give "gg\A_3".
           gg = "gg\\" + inicls.IniControl.getIni(".\\usd.ini", "login", "jiyuk") +"_" + inicls.IniControl.getIni(".\\usd.ini", "login", "ahak");
           //데이터베이스에 sj_page 필드
           fix_dbpatch();
           // Runs after fix_dbpatch and before the apply-all step below.
           fix_patch();
           apply_alldata.Form1 f1 = new apply_alldata.Form1("1");

           // A nonzero result means the databases were changed, so both sj files are copied to the
           // user folder right away instead of waiting for the close.
           int up = f1.fix_sj_gojung_jujae_applyall(this.Location, this.Size);
           f1.Dispose();
           if (up != 0)
           {
               copy_db_to_user("sj1.mdb");
               copy_db_to_user("sj2.mdb");
           }
        
           // Default selection; set_year_view may replace it with the grade index.
           this.comboBox2.SelectedIndex = 0;
          
           // Makes sure the hwp output folder exists before anything writes there.
           if(!Directory.Exists("hwp"))
           { Directory.CreateDirectory("hwp"); }

           set_context_image();


           set_year_view();


           // A failure in the download step is ignored so the window still opens.
           try
           {
               cloud_sisuhak_form.Form2 f2 = new cloud_sisuhak_form.Form2(1);
               f2.download_gg();
               f2.Dispose();
           }
           catch { }
        }
        /// <summary>
        /// hml_prt is true only when orid.ini hml/hmlp is "1" and syss.ini set/hmlp is anything but
        /// "0", including an empty value.
        /// </summary>
        private void set_hmlprt()
        {
            if (inicls.IniControl.getIni(".\\orid.ini", "hml", "hmlp") == "1")
            {
                if (inicls.IniControl.getIni(".\\syss.ini", "set", "hmlp") != "0")
                {
                    hml_prt = true;
                }
                else
                {
                    hml_prt = false;
                }
            }
            else
            {
                hml_prt = false;
            }
        }
        /// <summary>
        /// Creates a helper form only to run set_st2_gigan, then disposes it.
        /// </summary>
        private void setting_st2_gigan()
        {
            apply_alldata.Form1 f1 = new apply_alldata.Form1("");
            f1.set_st2_gigan();
            f1.Dispose();
        }
        /// <summary>
        /// Opens sm_md.mdb and sums the counts returned by four check-and-repair calls. All four
        /// always run, because the results are added rather than tested one by one. The connection
        /// is closed before the dialog; any positive total opens that dialog as a modal window.
        /// </summary>
        private void fix_patch()
        {
            string sdbFile = "sm_md.mdb";
            string conns = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sdbFile;
            System.Data.OleDb.OleDbConnection ccc = new System.Data.OleDb.OleDbConnection(conns);
            ccc.Open();

            int up = 0;
            smhamsu.Form_smhamsu fff = new dravalio.schoolmaster.smhamsu.Form_smhamsu(1);
            up = up +  fff.check_hangsasunj_huhangsa(ccc) + 
                fff.fix_hangsasubj_nae_jungbok(ccc) + fff.fix_hangsasubj_isnot(ccc) + fff.fix_banhangsa_mu(ccc);
            ccc.Close();

            if(up > 0)
            {
                apply_alldata.Form1 f1 = new apply_alldata.Form1(510, this.Size, this.Location);
                f1.ShowDialog();
                f1.Dispose();
            }
        }

        /// <summary>
        /// A failure while patching is swallowed so the form load can continue.
        /// </summary>
        private void fix_dbpatch()
        {
            try
            {
                sm_hamsu afs = new sm_hamsu();
                afs.fix_SjPage(false);                
            }
            catch { }
        }
        //설정된 학년으로 보임
        private void set_year_view()
        {
            // "0" leaves all five grade combo boxes as loaded and editable.
            if (this.ayearr == "0") { return; }

            // The grade text must be numeric, and each of the five combo boxes needs more items
            // than this number, or the assignment below throws. For example, grade "3" selects
            // index 3 in all of them.
            int ayearq = int.Parse(ayearr);
            comboBox1.SelectedIndex = comboBox2.SelectedIndex = comboBox3.SelectedIndex = comboBox4.SelectedIndex = comboBox5.SelectedIndex = ayearq;
            // Locks the grade choice so stored settings cannot switch the grade.
            comboBox3.Enabled = comboBox4.Enabled = comboBox1.Enabled = comboBox2.Enabled = comboBox5.Enabled = false;
            button15.Text = ayearr + "학년 수업일수/시수 책정표";
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        /// <summary>
        /// Saves settings, resets the sj1.ini allbdown flag, copies the ini and database files to
        /// the user folder, empties the bin folder, and starts the next program.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            save_ini();
            inicls.IniControl.setIni(".\\sj1.ini", "down", "allbdown", "0");
            copy_db_to_user("printhml.ini");
            copy_db_to_user("sj1.mdb");
            copy_db_to_user("sj2.mdb");
            copy_db_to_user("year_table.mdb");
            copy_db_to_user("smm.ini");
            copy_db_to_user("sj.ini");

            // The folder is deleted and recreated; any failure, such as a file in use, is ignored
            // and may leave bin partly cleared or missing.
            try { Directory.Delete("bin", true); Directory.CreateDirectory("bin"); }
            catch { }

           if (restartok == true)
           {
               System.Diagnostics.Process pp = new System.Diagnostics.Process();
               // With UseShellExecute false, the file is started directly as a process rather than
               // through a shell file association.
               pp.StartInfo.FileName = "print_goyukgajung.dll"; pp.StartInfo.UseShellExecute = false; pp.Start();
           }
           else
           {
               System.Diagnostics.Process pp = new System.Diagnostics.Process();
               pp.StartInfo.FileName = "ssmain.dll"; pp.StartInfo.UseShellExecute = false; pp.Start();
           }

        }


        /// <summary>
        /// Copies a file from the working directory into the user folder and overwrites any
        /// existing copy. The folder is read from usd.ini only while userdir is still empty. A
        /// missing source or folder is ignored, so the close continues.
        /// </summary>
        private void copy_db_to_user(string dbname)
        {

            if (userdir == "")
            {
                userdir = inicls.IniControl.getIni(".\\usd.ini", "login", "user");
            }

            try
            {
                string fi = dbname;
                string fo = userdir + "\\" + dbname;

                File.Copy(fi, fo, true);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Reverse of copy_db_to_user: overwrites the working-directory file with the user folder's
        /// copy, and any failure is ignored.
        /// </summary>
        private void copy_db_form_user(string dbname)
        {
            if (userdir == "")
            {
                userdir = inicls.IniControl.getIni(".\\usd.ini", "login", "user");
            }

            try
            {
                string fi = userdir + "\\" + dbname;
                string fo = dbname;
                File.Copy(fi, fo, true);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Stores the window position as DWORD values under RegSetting. A minimized window is
        /// skipped because its Location then holds WinForms' off-screen placeholder rather than a
        /// real position.
        /// </summary>
        private void save_regi()
        {
            if (this.WindowState == FormWindowState.Minimized) { return; }
            try
            {
                // Opens the key for writing and creates it if it is absent.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(RegSetting, true);

                if (key == null)
                {
                    key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegSetting);
                }
                int x = 10;
                int y = 10;
                
                try
                {
                    x = this.Location.X;
                    y = this.Location.Y;
                }
                catch
                {
                    x = 10;
                    y = 10;
                }


                // Each axis is reset separately when it is too large. For example, (1200, 300) is
                // stored as (10, 300); negative values are stored unchanged.
                if (x > 1000) { x = 10; }
                if (y > 600) { y = 10; }
                key.SetValue("positionX", (object)x, Microsoft.Win32.RegistryValueKind.DWord);
                key.SetValue("positionY", (object)y, Microsoft.Win32.RegistryValueKind.DWord);

                key.Close();
            }
            catch
            {

            }

        }










    }
}
