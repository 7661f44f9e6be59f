/*
 * Lets the user pick print options (semester, period display, a seven-safety toggle and a
 * curriculum-area standard) and keeps each choice as a "0", "1" or "2" string under section
 * "printjj" of printhml.ini in the working directory. On Load it restores the choices from that
 * file, hides two groups when Ee_jj is "2", and then recolors the radio buttons. Every radio click
 * recolors all nine buttons. Confirm saves the choices and returns OK; cancel returns without
 * saving.
 */
using System;
using System.Windows.Forms;

namespace dravalio.schoolmaster.print_goyukgajung
{
    public partial class pop_bumForm2 : Form
    {
        /// <summary>
        /// Defaults to "1"; set_visual only reacts to "2".
        /// </summary>
        string ee_jj = "1";

        public pop_bumForm2()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Write-only; set it before showing the form, because set_visual reads it just once,
        /// during Load.
        /// </summary>
        public string Ee_jj { set { ee_jj = value; } }

        private void pop_bumForm2_Load(object sender, EventArgs e)
        {
            // Order matters: choices are restored before recoloring, or the colors would follow
            // the designer defaults.
            load_ini();
            set_visual();
            set_radiobuttoncolor();
        }

        private void load_ini()
        {
            string setWord = inicls.IniControl.getIni(".\\printhml.ini", "printjj", "bummy");
            // Any value other than "1" selects radioButton_mm.
            if (setWord == "1") radioButton_gg.Checked = true;
            else radioButton_mm.Checked = true;

            setWord = inicls.IniControl.getIni(".\\printhml.ini", "printjj", "sevenanex");
            if (setWord == "1") radioButton_7ex.Checked = true;
            else radioButton_7ok.Checked = true;

            setWord = inicls.IniControl.getIni(".\\printhml.ini", "printjj", "jujaemmdd");
            if (setWord == "1") radioButton_jujaegigan1.Checked = true;
            else radioButton_jujaegigan0.Checked = true;

            setWord = inicls.IniControl.getIni(".\\printhml.ini", "printjj", "jujaehakgi");
            switch (setWord)
            {
                case "1":
                    radioButton_1hak.Checked = true;
                    break;
                case "2":
                    radioButton_2hak.Checked = true;
                    break;
                default:
                    radioButton_0hak.Checked = true;
                    break;
            }
            
        }
        private void save_ini()
        {
            // Mirrors load_ini: gg is saved as "1" and mm as "0", so a saved choice reloads
            // unchanged.
            string setWord = "1";
            if (radioButton_mm.Checked) setWord = "0";
            inicls.IniControl.setIni(".\\printhml.ini", "printjj", "bummy", setWord);

            setWord = "0";
            if (radioButton_7ex.Checked) setWord = "1";
            inicls.IniControl.setIni(".\\printhml.ini", "printjj", "sevenanex", setWord);

            setWord = "0";
            if (radioButton_jujaegigan1.Checked) setWord = "1";
            inicls.IniControl.setIni(".\\printhml.ini", "printjj", "jujaemmdd", setWord);

            // "0" means both semesters, matching the default branch in load_ini.
            setWord = "0";
            if (radioButton_1hak.Checked) setWord = "1";
            else if (radioButton_2hak.Checked) setWord = "2";
            else if (radioButton_0hak.Checked) setWord = "0";
            inicls.IniControl.setIni(".\\printhml.ini", "printjj", "jujaehakgi", setWord);
        }

        private void set_visual()
        {
            if (ee_jj == "2")
            {//7대안전
                // Only hides the seven-safety and standard groups; save_ini still writes their
                // buttons' checked state.
                groupBox1.Visible = groupBox2.Visible = false;
                this.Text = "7대안전 출력";
            }
        }


        /// <summary>
        /// The checked button is drawn bold crimson, and an unchecked one regular black.
        /// </summary>
        private void set_raidio_button_color(RadioButton ra)
        {
            if (ra.Checked)
            {
                ra.ForeColor = System.Drawing.Color.Crimson;
                ra.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            }
            else
            {
                ra.ForeColor = System.Drawing.Color.Black;
                ra.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Regular);
            }
        }

        private void set_radiobuttoncolor()
        {
            set_raidio_button_color(radioButton_7ex);
            set_raidio_button_color(radioButton_7ok);

            set_raidio_button_color(radioButton_gg);
            set_raidio_button_color(radioButton_mm);

            set_raidio_button_color(radioButton_jujaegigan0);
            set_raidio_button_color(radioButton_jujaegigan1);

            set_raidio_button_color(radioButton_0hak);
            set_raidio_button_color(radioButton_1hak);
            set_raidio_button_color(radioButton_2hak);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            save_ini();//ini파일에 저장하기
            DialogResult = DialogResult.OK;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Shared Click handler for all nine radio buttons; it recolors every button because
        /// checking one unchecks the others in its group.
        /// </summary>
        private void radioButton_7ok_Click(object sender, EventArgs e)
        {
            set_radiobuttoncolor();
        }
    }
}
