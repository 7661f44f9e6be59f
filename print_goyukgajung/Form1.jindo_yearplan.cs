/*
 * Handlers on the main form that produce school-plan documents: curriculum hour tables, academic
 * calendars, monthly lesson-day counts, progress tables, and subject or creative-activity yearly
 * plans. Almost every button reads the shared flag hml_prt and picks one of two routes. One route
 * calls a method on a new sm_hml_maker.Form1(1). The other opens a simple_hy.Form1 window and
 * passes it the same arguments. Shared form state feeds both routes: ayearr as the year key, the
 * semester radio buttons, the combo-box indexes and the subj_checkbox1/subj_checkbox2 arrays. The
 * yearly-plan builders pack these into "レ"-separated keys before handing them on.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using Microsoft.Win32;

namespace dravalio.schoolmaster.print_goyukgajung {
    public partial class Form1 {
        /// <summary>
        /// Restores the window position stored under RegSetting in the current user's registry
        /// hive. If the key is missing, nothing happens and the form keeps its default start
        /// position.
        /// </summary>
        private void load_regi() {
            Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(RegSetting);
            if (registryKey != null) {
                int wid = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, hei = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
                try {
                    int posX = 10, posY = 10;
                    // A missing positionX or positionY value makes GetValue return null, so
                    // ToString throws; the empty catch below swallows it and the saved location is
                    // ignored.
                    string xsX = registryKey.GetValue("positionX").ToString(), xsY = registryKey.GetValue("positionY").ToString();
                    // Only strings shorter than five characters are parsed; otherwise both
                    // coordinates stay at 10. Non-numeric text makes int.Parse throw, which the
                    // catch below also absorbs before any location is set.
                    if (xsX.Length < 5 && xsY.Length < 5) {
                        posX = int.Parse(xsX);
                        posY = int.Parse(xsY);
                    }
                    // Clamps each coordinate to a fixed range. For example, a stored X of 1500
                    // exceeds 1200 and becomes 10, and a stored Y of -5 is negative and becomes
                    // 10.
                    if (posX > 1200 || posX < 0) posX = 10;
                    if (posY > 800 || posY < 0) posY = 10;
                    // The position is applied only when it falls inside the primary screen's width
                    // and height. StartPosition must be Manual, or WinForms would override
                    // Location when the form is shown.
                    if (posX < wid && posY < hei) {
                        this.StartPosition = FormStartPosition.Manual;
                        this.Location = new Point(posX, posY);
                    }
                } catch { }
                // Runs after the try/catch, so the key is closed whether or not parsing failed.
                registryKey.Close();
            }
        }
        /// <summary>
        /// Opens the Jet database gsisup.mdb in the working directory and reads rows of gmemo whose
        /// gg is '0' or '1', ordered by gg. The gc column of the first row is stored in the field
        /// sisupun. A second row is also read, but its value is not kept.
        /// </summary>
        void load_sisupunjae() {
            OleDbConnection connect = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=gsisup.mdb");
            connect.Open();
            OleDbCommand sql_com = new OleDbCommand("Select gc From gmemo Where gg in ( '0', '1') order by gg ", connect);
            OleDbDataReader sql_read = sql_com.ExecuteReader();
            sql_read.Read();
            sisupun = sql_read[0].ToString();
            sql_read.Read();
            sql_read[0].ToString(); sql_read.Close();
            connect.Close();
        }
        /// <summary>
        /// Produces the curriculum hour table for the current ayearr, using the sm_hml_maker route
        /// or a simple_hy window depending on hml_prt.
        /// </summary>
        private void button2_Click(object sender, EventArgs e) {
            Cursor.Current = Cursors.WaitCursor;
            String gg = "0";
            // Either branch sets gg to "9", so the code passed to p_sp is "9" whatever comboBox1
            // shows.
            if (comboBox1.SelectedIndex.ToString() == "0") {
                gg = "9";
            } else {
                gg = "9";
            }
            if (hml_prt) {
                new dravalio.schoolmaster.sm_hml_maker.Form1(1).p_sp(ayearr, gg);
            } else {
                // The window is shown modeless first and p_sp is called on it afterwards. It is
                // not disposed here, so it lives until the user closes it.
                simple_hy.Form1 form_simple_new = new simple_hy.Form1() { Pjj_arg_hakgi = "0", Text = "교육과정시수편제표" };
                form_simple_new.Show();
                form_simple_new.p_sp(ayearr, gg, "");
            }
        }
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e) {
        }
        void set_sisup_radiobutton() { }
        /// <summary>
        /// Academic-calendar output. On the sm_hml_maker route, radioButton_haksac1 selects
        /// hml_haksa_c1; otherwise one of two hf_save_sisucheck forms is used. The simple_hy route
        /// builds a calendar window keyed by the radio choice. comboBox3's selected index is passed
        /// in every case.
        /// </summary>
        private void button18_Click(object sender, EventArgs e) {
            if (hml_prt) {
                if (radioButton_haksac1.Checked) {
                    // Makes sure bin\sm_md.mdb exists before the generator runs, copying it from
                    // sm_md.mdb in the working directory when absent. An existing copy is left
                    // untouched.
                    if (!System.IO.File.Exists(@"bin\sm_md.mdb")) System.IO.File.Copy(@"sm_md.mdb", @"bin\sm_md.mdb", true);
                    new dravalio.schoolmaster.sm_hml_maker.Form1(1).hml_haksa_c1(comboBox3.SelectedIndex.ToString());
                } else {
                    Cursor.Current = Cursors.WaitCursor;
                    if (!System.IO.File.Exists(@"bin\sm_md.mdb")) System.IO.File.Copy(@"sm_md.mdb", @"bin\sm_md.mdb", true);
                    // The monthly-event step runs only while apply_mnthplain is false and an
                    // internet connection is reported. Once apply_month_hangsa returns true, later
                    // clicks skip it for the life of the form.
                    if (!apply_mnthplain && smhamsu.Class1.IsConnectedToInternet()) {
                        simple_hy.Form1 f = new simple_hy.Form1(1);
                        apply_mnthplain = f.apply_month_hangsa();
                    }
                    if (radioButton3.Checked) {
                        // The form is constructed with the comboBox3 index and disposed straight
                        // away, with no other call on it. radioButton3 picks the _g variant and
                        // any other choice picks the _s variant.
                        hf_save_sisucheck_g.Form1 chf_hy_hml = new hf_save_sisucheck_g.Form1(comboBox3.SelectedIndex.ToString()); chf_hy_hml.Dispose();
                    } else {
                        hf_save_sisucheck_s.Form1 chf_hy_hml = new hf_save_sisucheck_s.Form1(comboBox3.SelectedIndex.ToString()); chf_hy_hml.Dispose();
                    }
                }
            } else {
                Cursor.Current = Cursors.WaitCursor;
                if (!System.IO.File.Exists(@"bin\sm_md.mdb")) System.IO.File.Copy(@"sm_md.mdb", @"bin\sm_md.mdb", true);
                // Mode key for the calendar window. The default is "xhaks", radioButton3 gives
                // "xhakg", and radioButton_haksac1 gives "xhakc1". radioButton3 is tested first,
                // so it wins if both were checked.
                String xx = "xhaks";
                if (radioButton3.Checked) xx = "xhakg";
                else if (radioButton_haksac1.Checked) xx = "xhakc1";
                simple_hy.Form1 f1 = new simple_hy.Form1(xx, comboBox3.SelectedIndex.ToString()) { Pjj_arg_hakgi = "0" };
                // Window title and save-file name share one string; with ayearr "4" both become
                // "학사달력_4학년".
                f1.Text = f1.Savefilename_come = "학사달력_" + ayearr + "학년";
                f1.ShowDialog();
                f1.Dispose();
            }
        }
        private void button15_Click(object sender, EventArgs e) {
            if (hml_prt) {
                hml_xs2y();
            } else {
                hwpctrl_xs2y();
            }
        }
        /// <summary>
        /// sm_hml_maker route for the hour-allocation table. save_ban_subj runs first in both
        /// branches. The only difference is the fourth argument: "2y" when radioButton_schak2 is
        /// checked, otherwise "3y".
        /// </summary>
        private void hml_xs2y() {
            if (radioButton_schak2.Checked) {
                save_ban_subj();
                // Copies ayearr into a local, so the value handed to the generator is the one read
                // at this moment.
                string ayearr2 = ayearr;
                new dravalio.schoolmaster.sm_hml_maker.Form1(1).hml_sisucheck_all_hak(ayearr2, "0", "2y", "");
            } else {
                save_ban_subj();
                string ayearr2 = ayearr;
                new dravalio.schoolmaster.sm_hml_maker.Form1(1).hml_sisucheck_all_hak(ayearr2, "0", "3y", "");
            }
        }
        /// <summary>
        /// simple_hy route for the same table. It saves class subjects first, then opens a modal
        /// window keyed "xs2y" or "xs3y" by the same radio button. The window is disposed once it
        /// closes.
        /// </summary>
        private void hwpctrl_xs2y() {
            save_ban_subj();
            String ayearr2 = ayearr;
            Cursor.Current = Cursors.WaitCursor;
            String a = "xs3y";
            if (radioButton_schak2.Checked) a = "xs2y";
            // The title embeds the year; ayearr2 "5" gives "시수책정표-5학년".
            simple_hy.Form1 form_simple_new = new simple_hy.Form1(a) { Pjj_arg_year = ayearr2, Pjj_arg_hakgi = "0", Text = "시수책정표-" + ayearr2 + "학년" };
            form_simple_new.ShowDialog();
            Cursor.Current = Cursors.Default;
            form_simple_new.Dispose();
        }
        /// <summary>
        /// Monthly lesson-day table. comboBox5's selected index is passed as text to either
        /// hml_milsu or p_milsu.
        /// </summary>
        private void button20_Click(object sender, EventArgs e) {
            if (hml_prt) {
                new dravalio.schoolmaster.sm_hml_maker.Form1(1).hml_milsu(comboBox5.SelectedIndex.ToString());
            } else {
                simple_hy.Form1 form_simple_new = new simple_hy.Form1() { Text = "월별 수업일수표" };
                form_simple_new.Show();
                form_simple_new.p_milsu(comboBox5.SelectedIndex.ToString(), "");
            }
        }
        /// <summary>
        /// Subject hour table. save_ini runs before either route, so current settings are saved
        /// before the output is built.
        /// </summary>
        private void button17_Click(object sender, EventArgs e) {
            Cursor.Current = Cursors.WaitCursor;
            save_ini();
            if (hml_prt) {
                new dravalio.schoolmaster.sm_hml_maker.Form1(1).hml_subj_sisu_nu_12hak(ayearr);
            } else {
                simple_hy.Form1 form1;
                String xx = "ssin1";
                // Chooses the window key from ayearr. "3" or "4" give "ssin3", "5" or "6" give
                // "ssin5", and any other value (for example "1", "2" or "0") keeps "ssin1".
                if (ayearr == "3" || ayearr == "4")
                    xx = "ssin3";
                else if (ayearr == "5" || ayearr == "6")
                    xx = "ssin5";

                // Modal window; ShowDialog blocks until it closes, and Dispose then releases it.
                form1 = new simple_hy.Form1(xx) { Pjj_arg_hakgi = "0", Pjj_arg_year = ayearr };
                form1.ShowDialog();
                form1.Dispose();
            }
        }
        /// <summary>
        /// Yearly-event output for ayearr, through h_hangsa1 or a modal simple_hy window keyed
        /// "vh1".
        /// </summary>
        private void button19_Click(object sender, EventArgs e) {
            if (hml_prt) {
                new dravalio.schoolmaster.sm_hml_maker.Form1(1).h_hangsa1(ayearr);
            } else {
                Cursor.Current = Cursors.WaitCursor;
                simple_hy.Form1 form1 = new simple_hy.Form1("vh1") { Pjj_arg_hakgi = "0", Pjj_arg_year = ayearr }; form1.ShowDialog(); form1.Dispose();
            }
        }
        /// <summary>
        /// Shortened/extended lesson-day table. comboBox2's selected index, not ayearr, is passed
        /// as the year argument on both routes.
        /// </summary>
        private void button8_Click(object sender, EventArgs e) {
            Cursor.Current = Cursors.WaitCursor;
            if (hml_prt) {
                new dravalio.schoolmaster.sm_hml_maker.Form1(1).hml_dan(comboBox2.SelectedIndex.ToString(), "");
            } else {
                simple_hy.Form1 form1 = new simple_hy.Form1("vdan") { Text = "단축연장수업일", Pjj_arg_year = comboBox2.SelectedIndex.ToString() }; form1.ShowDialog(); form1.Dispose();
            }
        }
        /// <summary>
        /// Weekday base-hour table; it takes no year or semester input on either route.
        /// </summary>
        private void button21_Click(object sender, EventArgs e) {
            if (hml_prt) {
                new dravalio.schoolmaster.sm_hml_maker.Form1(1).hml_ygsisu();
            } else {
                simple_hy.Form1 form1 = new simple_hy.Form1("ygsisu") { Text = "요일별 기준수업시수" }; form1.ShowDialog(); form1.Dispose();
            }
        }
        /// <summary>
        /// All-subject progress table. It goes ahead only when pop_jindo_Form2 closes with OK; any
        /// other result ends the handler with no output.
        /// </summary>
        private void button31_Click(object sender, EventArgs e) {
            pop_jindo_Form2 frm = new pop_jindo_Form2();
            if (frm.ShowDialog() == DialogResult.OK) {
                if (hml_prt) {
                    new dravalio.schoolmaster.sm_hml_maker.Form1(1).h_sjjindo_allsubj(ayearr, "0");
                } else {
                    simple_hy.Form1 form_simple_new = new simple_hy.Form1() { Text = "전교과 진도표" };
                    form_simple_new.Show();
                    form_simple_new.p_sjjindo_allsubj(ayearr, "0", "");
                }
            }
        }
        /// <summary>
        /// Per-class all-subject progress table. An ayearr of "0" is refused with a message before
        /// any dialog opens. Otherwise pop_jindo_Form3 must return OK before output is built.
        /// </summary>
        private void button32_Click(object sender, EventArgs e) {
            if (ayearr == "0") {
                MessageBox.Show("전담은전과목진도표가 지원되지 않습니다.");
            } else {
                pop_jindo_Form3 frm = new pop_jindo_Form3();
                if (frm.ShowDialog() == DialogResult.OK) {
                    if (hml_prt) {
                        // The fourth argument is true here; button33 passes false in that position
                        // and calls p_sjjindo_allone_g instead of p_sjjindo_allone_s on the window
                        // route.
                        new dravalio.schoolmaster.sm_hml_maker.Form1(1).h_sjjindo_allone(ayearr, "0", false, true, true);
                    } else {
                        Cursor.Current = Cursors.WaitCursor;
                        simple_hy.Form1 form_simple_new = new simple_hy.Form1() { Text = "전교과 진도표" };
                        form_simple_new.Show();
                        form_simple_new.p_sjjindo_allone_s(ayearr, "0", "");
                    }
                }
            }
        }
        /// <summary>
        /// Same flow as button32_Click, including the "0" refusal and the pop_jindo_Form3 gate, but
        /// with the _g variants described there.
        /// </summary>
        private void button33_Click(object sender, EventArgs e) {
            if (ayearr == "0") {
                MessageBox.Show("전담은전과목진도표가 지원되지 않습니다.");
            } else {
                pop_jindo_Form3 frm = new pop_jindo_Form3();
                if (frm.ShowDialog() == DialogResult.OK) {
                    if (hml_prt) {
                        new dravalio.schoolmaster.sm_hml_maker.Form1(1).h_sjjindo_allone(ayearr, "0", false, false, true);
                    } else {
                        Cursor.Current = Cursors.WaitCursor;
                        simple_hy.Form1 form_simple_new = new simple_hy.Form1() { Text = "전교과 진도표" };
                        form_simple_new.Show();
                        form_simple_new.p_sjjindo_allone_g(ayearr, "0", "");
                    }
                }
            }
        }
        /// <summary>
        /// Combined subject and creative-activity yearly plan, routed by hml_prt to the _hml or the
        /// window builder.
        /// </summary>
        private void button23_Click(object sender, EventArgs e) {
            if (hml_prt) {
                save_jindo_yearplan_new_all_hml();
            } else {
                save_jindo_yearplan_new_all();
            }
        }
        private void button24_Click(object sender, EventArgs e) { }
        /// <summary>
        /// Sends every subject checkbox's text, checked or not, to hf_save_subjyearplan. weekk
        /// picks the weekly or the daily saver.
        /// </summary>
        private void save_jindo_yearplan_allsubj(bool weekk) {
            Cursor.Current = Cursors.WaitCursor;
            List<string> selectedsubjs = new List<string>();
            for (int i = 0; i < subj_checkbox1.Length; i++) {
                selectedsubjs.Add(subj_checkbox1[i].Text);
            }
            // Semester code: 1 or 2 from the matching radio button, and 0 when neither is checked
            // (for example when the both-semesters option is selected).
            int hakgi = 0;
            if (radioButton_1hak.Checked) hakgi = 1;
            else if (radioButton_2hak.Checked) hakgi = 2;
            // The helper form is created only to run one saver and is disposed right after that
            // call.
            hf_save_subjyearplan.Form1 chf_hy_hml = new hf_save_subjyearplan.Form1(1);
            if (weekk) {
                chf_hy_hml.save_sisucheck_jindo_week_hml_selectedsubj_f(selectedsubjs, hakgi);
            } else {
                chf_hy_hml.save_sisucheck_jindo_nal_hml_selectedsubj_f(selectedsubjs, hakgi);
            }
            chf_hy_hml.Dispose();
            Cursor.Current = Cursors.Default;
        }
        private void button_tonghap_Click(object sender, EventArgs e) {
            save_jindo_yearplan_new_tong();
        }
        /// <summary>
        /// Integrated-subject plan through hf_save_subjyearplan: save_tonghap_week when weekk is
        /// true, save_tonghap otherwise, with the same 0/1/2 semester code.
        /// </summary>
        private void save_tonghap_sj(bool weekk) {
            Cursor.Current = Cursors.WaitCursor;
            int hakgi = 0;
            if (radioButton_1hak.Checked) hakgi = 1;
            else if (radioButton_2hak.Checked) hakgi = 2;
            hf_save_subjyearplan.Form1 chf_hy_hml = new hf_save_subjyearplan.Form1(1);
            if (weekk) {
                chf_hy_hml.save_tonghap_week(hakgi);
            } else {
                chf_hy_hml.save_tonghap(hakgi);
            }
            chf_hy_hml.Dispose();
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Like save_jindo_yearplan_allsubj, but only checked subject boxes are sent. With none
        /// checked, a warning popup is shown and no saver is called.
        /// </summary>
        private void save_jindo_yearplan(bool weekk) {
            Cursor.Current = Cursors.WaitCursor;
            List<string> selectedsubjs = new List<string>();
            for (int i = 0; i < subj_checkbox1.Length; i++) {
                if (subj_checkbox1[i].Checked) selectedsubjs.Add(subj_checkbox1[i].Text);
            }
            if (selectedsubjs.Count == 0) {
                show_popup_message("먼저 출력할 교과를 선택 하시기 바랍니다.", kjuclass.Form1.image_selection.warning);
            } else {
                int hakgi = 0;
                if (radioButton_1hak.Checked) hakgi = 1;
                else if (radioButton_2hak.Checked) hakgi = 2;
                hf_save_subjyearplan.Form1 chf_hy_hml = new hf_save_subjyearplan.Form1(1);
                if (weekk) {
                    chf_hy_hml.save_sisucheck_jindo_week_hml_selectedsubj_f(selectedsubjs, hakgi);
                } else {
                    chf_hy_hml.save_sisucheck_jindo_nal_hml_selectedsubj_f(selectedsubjs, hakgi);
                }
                chf_hy_hml.Dispose();
                Cursor.Current = Cursors.Default;
            }
        }
        private void button3_Click(object sender, EventArgs e) {
            save_jindo_yearplan_new_chang_y();
        }
        /// <summary>
        /// Creative-activity plan for the checked area boxes in subj_checkbox2. Two lists are built
        /// in step, one item per checked box.
        /// </summary>
        private void save_changche_jindo_selected(bool weekk) {
            Cursor.Current = Cursors.WaitCursor;
            List<string> selectedsubjs = new List<string>(), changcheng_ss = new List<string>();
            for (int i = 0; i < subj_checkbox2.Length; i++) {
                if (subj_checkbox2[i].Checked) {
                    // Only the first character of each checkbox's text is kept. The parallel list
                    // gets the fixed subject "창체" once per box, so both lists have the same count.
                    selectedsubjs.Add(subj_checkbox2[i].Text[0].ToString());
                    changcheng_ss.Add("창체");
                }
            }
            if (selectedsubjs.Count == 0) {
                show_popup_message("먼저 출력할 영역을 선택 하시기 바랍니다.", kjuclass.Form1.image_selection.warning);
            } else {
                // Copies the codes into an array aligned index by index with changcheng_ss. With
                // two boxes checked, ss has two codes and changcheng_ss holds "창체" twice.
                string[] ss = new string[selectedsubjs.Count];
                for (int j = 0; j < selectedsubjs.Count; j++) {
                    ss[j] = selectedsubjs[j];
                }
                int hakgi = 0;
                if (radioButton_1hak.Checked) hakgi = 1;
                else if (radioButton_2hak.Checked) hakgi = 2;
                hf_save_subjyearplan.Form1 chf_hy_hml = new hf_save_subjyearplan.Form1(1);
                if (weekk) {
                    chf_hy_hml.save_sisucheck_jindo_week_hml_selectedsubj_f(changcheng_ss, hakgi, ss);
                } else {
                    chf_hy_hml.save_sisucheck_jindo_nal_hml_selectedsubj_f(changcheng_ss, hakgi, ss);
                }
                chf_hy_hml.Dispose();
                Cursor.Current = Cursors.Default;
            }
        }
        private void button4_Click(object sender, EventArgs e) {
            save_jindo_yearplan_new_chang();
        }
        /// <summary>
        /// Sends the single subject "창체" with no area list, so the saver receives the whole
        /// creative-activity subject for the chosen semester code.
        /// </summary>
        private void save_changche_jindo_all(bool weekk) {
            Cursor.Current = Cursors.WaitCursor;
            List<string> selectedsubjs = new List<string>();
            selectedsubjs.Add("창체");
            int hakgi = 0;
            if (radioButton_1hak.Checked) hakgi = 1;
            else if (radioButton_2hak.Checked) hakgi = 2;
            hf_save_subjyearplan.Form1 chf_hy_hml = new hf_save_subjyearplan.Form1(1);
            if (weekk) {
                chf_hy_hml.save_sisucheck_jindo_week_hml_selectedsubj_f(selectedsubjs, hakgi);
            } else {
                chf_hy_hml.save_sisucheck_jindo_nal_hml_selectedsubj_f(selectedsubjs, hakgi);
            }
            chf_hy_hml.Dispose();
            Cursor.Current = Cursors.Default;
        }
        private void button6_Click(object sender, EventArgs e) {
            changche_jujae_print();
        }
        /// <summary>
        /// Pressing Return in the topic combo box runs the same print as button6.
        /// </summary>
        private void comboBox_changjujae_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                changche_jujae_print();
            }
        }
        /// <summary>
        /// Prints the creative-activity plan filtered by the topic typed or chosen in
        /// comboBox_changjujae. Empty text shows a message and returns focus to the box instead of
        /// printing.
        /// </summary>
        void changche_jujae_print() {
            if (comboBox_changjujae.Text != "") {
                Cursor.Current = Cursors.WaitCursor;
                int hakgi = 0;
                if (radioButton_1hak.Checked) hakgi = 1;
                else if (radioButton_2hak.Checked) hakgi = 2;
                hf_save_subjyearplan.Form1 chf_hy_hml = new hf_save_subjyearplan.Form1(1);
                // The second argument is false here. changche_bigi_print passes true with the
                // remarks box text, so the two searches differ only by that flag and the text
                // source.
                chf_hy_hml.save_changeche_jujae_f(hakgi, false, comboBox_changjujae.Text, true);
                chf_hy_hml.Dispose();
                Cursor.Current = Cursors.Default;
            } else {
                MessageBox.Show("창의적체험활동 진도표에서 검색할 주제명을 입력하거나 선택하세요.");
                comboBox_changjujae.Focus();
            }
        }
        private void button7_Click(object sender, EventArgs e) {
            changche_bigi_print();
        }
        /// <summary>
        /// Return in the remarks combo box runs the same print as button7.
        /// </summary>
        private void comboBox_changbigo_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                changche_bigi_print();
            }
        }
        /// <summary>
        /// Remarks-keyword counterpart of changche_jujae_print. An empty comboBox_changbigo shows
        /// its own message and refocuses the box.
        /// </summary>
        void changche_bigi_print() {
            if (comboBox_changbigo.Text != "") {
                Cursor.Current = Cursors.WaitCursor;
                int hakgi = 0;
                if (radioButton_1hak.Checked) hakgi = 1;
                else if (radioButton_2hak.Checked) hakgi = 2;
                hf_save_subjyearplan.Form1 chf_hy_hml = new hf_save_subjyearplan.Form1(1);
                chf_hy_hml.save_changeche_jujae_f(hakgi, true, comboBox_changbigo.Text, true);
                chf_hy_hml.Dispose();
                Cursor.Current = Cursors.Default;
            } else {
                MessageBox.Show("창의적체험활동 진도표에서 비고난에 입력된 사항이 없습니다. 먼저 창체진도표에서 비고난에 주제어를 입력해주세요.");
                comboBox_changbigo.Focus();
            }
        }
        /// <summary>
        /// Builds the combined subject/creative-activity plan in a simple_hy window. selectedsubjs
        /// and changsub_chaemock are kept as parallel lists, so index i of one always matches index
        /// i of the other when keys are built below.
        /// </summary>
        private void save_jindo_yearplan_new_all() {
            List<string> selectedsubjs = new List<string>(), changsub_chaemock = new List<string>();
            for (int i = 0; i < subj_checkbox1.Length; i++) {
                if (subj_checkbox1[i].Checked) {
                    selectedsubjs.Add(subj_checkbox1[i].Text);
                    // Ordinary subjects carry an empty extra field.
                    changsub_chaemock.Add("");
                }
            }
            // Checked creative-activity boxes come after all subjects and are each entered as
            // subject "창체". The box text decides the extra field.
            for (int i = 0; i < subj_checkbox2.Length; i++) {
                if (subj_checkbox2[i].Checked) {
                    selectedsubjs.Add("창체");
                    string add_chaemock = "";
                    // A box labelled "창체" keeps the extra field empty; any other label gets "활동"
                    // appended, so a box "X" yields "X활동".
                    if (subj_checkbox2[i].Text == "창체") {
                        add_chaemock = "";
                    } else {
                        add_chaemock = subj_checkbox2[i].Text + "활동";
                    }
                    changsub_chaemock.Add(add_chaemock);
                }
            }
            if (selectedsubjs.Count == 0) {
                show_popup_message("먼저 출력할 교과-창체를 선택 하시기 바랍니다.", kjuclass.Form1.image_selection.warning);
            } else {
                // Nothing is built unless the pop_insertok_sj confirmation returns OK.
                dravalio.schoolmaster.hmake_hamsu.pop_insertok_sj frm_kkh = new dravalio.schoolmaster.hmake_hamsu.pop_insertok_sj();
                if (frm_kkh.ShowDialog() == DialogResult.OK) {
                    Cursor.Current = Cursors.WaitCursor;
                    List<string> hakgis = new List<string>();
                    // Semester list: both "1" and "2" for radioButton_12hak, a single one for the
                    // other two buttons. With none checked the list is empty and no keys are
                    // produced.
                    if (radioButton_12hak.Checked) {
                        hakgis.Add("1");
                        hakgis.Add("2");
                    } else if (radioButton_1hak.Checked) {
                        hakgis.Add("1");
                    } else if (radioButton_2hak.Checked) {
                        hakgis.Add("2");
                    }
                    // 12 is only the starting capacity; the list grows past it as needed.
                    List<string> ayearr_hakgi = new List<string>(12);
                    for (int i = 0; i < selectedsubjs.Count; i++) {
                        foreach (string hakgi in hakgis) {
                            // One key per subject per semester, in the form year, semester,
                            // subject, extra joined by "レ". For ayearr "3", both semesters and an
                            // activity box "X", this adds "3レ1レ창체レX활동" then "3レ2レ창체レX활동".
                            ayearr_hakgi.Add(ayearr + "レ" + hakgi + "レ" + selectedsubjs[i] + "レ" + changsub_chaemock[i]);
                        }
                    }
                    // Modeless window; p_sjjindo is called after Show with the full key list.
                    simple_hy.Form1 form_simple_new = new simple_hy.Form1() { Text = "교과-창체 연간지도계획", Pjj_arg_year = ayearr };
                    form_simple_new.Show();
                    form_simple_new.p_sjjindo(ayearr_hakgi, "");
                }
            }
        }
        /// <summary>
        /// Same key building as save_jindo_yearplan_new_all. The differences are that the
        /// confirmation dialog is created with Ee_hmlp set to true and the keys go to
        /// sm_hml_maker's sj instead of a simple_hy window.
        /// </summary>
        private void save_jindo_yearplan_new_all_hml() {
            List<string> selectedsubjs = new List<string>(), changsub_chaemock = new List<string>();
            for (int i = 0; i < subj_checkbox1.Length; i++) {
                if (subj_checkbox1[i].Checked) {
                    selectedsubjs.Add(subj_checkbox1[i].Text);
                    changsub_chaemock.Add("");
                }
            }
            for (int i = 0; i < subj_checkbox2.Length; i++) {
                if (subj_checkbox2[i].Checked) {
                    selectedsubjs.Add("창체");
                    string add_chaemock = "";
                    if (subj_checkbox2[i].Text == "창체") {
                        add_chaemock = "";
                    } else {
                        add_chaemock = subj_checkbox2[i].Text + "활동";
                    }
                    changsub_chaemock.Add(add_chaemock);
                }
            }
            if (selectedsubjs.Count == 0) {
                show_popup_message("먼저 출력할 교과-창체를 선택 하시기 바랍니다.", kjuclass.Form1.image_selection.warning);
            } else {
                dravalio.schoolmaster.hmake_hamsu.pop_insertok_sj frm_kkh = new dravalio.schoolmaster.hmake_hamsu.pop_insertok_sj { Ee_hmlp = true };
                if (frm_kkh.ShowDialog() == DialogResult.OK) {
                    Cursor.Current = Cursors.WaitCursor;
                    List<string> hakgis = new List<string>();
                    if (radioButton_12hak.Checked) {
                        hakgis.Add("1");
                        hakgis.Add("2");
                    } else if (radioButton_1hak.Checked) {
                        hakgis.Add("1");
                    } else if (radioButton_2hak.Checked) {
                        hakgis.Add("2");
                    }
                    List<string> ayearr_hakgi = new List<string>(12);
                    for (int i = 0; i < selectedsubjs.Count; i++) {
                        foreach (string hakgi in hakgis) {
                            ayearr_hakgi.Add(ayearr + "レ" + hakgi + "レ" + selectedsubjs[i] + "レ" + changsub_chaemock[i]);
                        }
                    }
                    new dravalio.schoolmaster.sm_hml_maker.Form1(1).sj(ayearr_hakgi);
                }
            }
        }
        /// <summary>
        /// Subject-only yearly plan for the checked subject boxes. It uses the same confirmation
        /// and semester rules as save_jindo_yearplan_new_all.
        /// </summary>
        private void save_jindo_yearplan_new() {
            List<string> selectedsubjs = new List<string>();
            for (int i = 0; i < subj_checkbox1.Length; i++) {
                if (subj_checkbox1[i].Checked) selectedsubjs.Add(subj_checkbox1[i].Text);
            }
            if (selectedsubjs.Count == 0) {
                show_popup_message("먼저 출력할 교과를 선택 하시기 바랍니다.", kjuclass.Form1.image_selection.warning);
            } else {
                dravalio.schoolmaster.hmake_hamsu.pop_insertok_sj frm_kkh = new dravalio.schoolmaster.hmake_hamsu.pop_insertok_sj();
                if (frm_kkh.ShowDialog() == DialogResult.OK) {
                    Cursor.Current = Cursors.WaitCursor;
                    List<string> hakgis = new List<string>();
                    if (radioButton_12hak.Checked) {
                        hakgis.Add("1");
                        hakgis.Add("2");
                    } else if (radioButton_1hak.Checked) {
                        hakgis.Add("1");
                    } else if (radioButton_2hak.Checked) {
                        hakgis.Add("2");
                    }
                    List<string> ayearr_hakgi = new List<string>(12);
                    foreach (string selectedsubj in selectedsubjs) {
                        foreach (string hakgi in hakgis) {
                            // Keys end with a bare "レ", so the extra field is empty. Subject "A"
                            // in year "2" for semester 1 gives "2レ1レAレ".
                            ayearr_hakgi.Add(ayearr + "レ" + hakgi + "レ" + selectedsubj + "レ");
                        }
                    }
                    simple_hy.Form1 form_simple_new = new simple_hy.Form1() { Text = "교과지도계획", Pjj_arg_year = ayearr };
                    form_simple_new.Show();
                    form_simple_new.p_sjjindo(ayearr_hakgi, "");
                }
            }
        }
        /// <summary>
        /// Yearly plan for the single subject "통합", one key per selected semester, opened in a
        /// modeless simple_hy window after confirmation.
        /// </summary>
        private void save_jindo_yearplan_new_tong() {
            List<string> selectedsubjs = new List<string>();
            selectedsubjs.Add("통합");
            if (selectedsubjs.Count == 0) {
                show_popup_message("먼저 출력할 교과를 선택 하시기 바랍니다.", kjuclass.Form1.image_selection.warning);
            } else {
                dravalio.schoolmaster.hmake_hamsu.pop_insertok_sj frm_kkh = new dravalio.schoolmaster.hmake_hamsu.pop_insertok_sj();
                if (frm_kkh.ShowDialog() == DialogResult.OK) {
                    Cursor.Current = Cursors.WaitCursor;
                    List<string> hakgis = new List<string>();
                    if (radioButton_12hak.Checked) {
                        hakgis.Add("1");
                        hakgis.Add("2");
                    } else if (radioButton_1hak.Checked) {
                        hakgis.Add("1");
                    } else if (radioButton_2hak.Checked) {
                        hakgis.Add("2");
                    }
                    List<string> ayearr_hakgi = new List<string>(12);
                    foreach (string tmp in selectedsubjs) {
                        foreach (string hakgi in hakgis) {
                            ayearr_hakgi.Add(ayearr + "レ" + hakgi + "レ" + tmp + "レ");
                        }
                    }
                    simple_hy.Form1 form_simple_new = new simple_hy.Form1() { Text = "통합교과지도계획", Pjj_arg_year = ayearr };
                    form_simple_new.Show();
                    form_simple_new.p_sjjindo(ayearr_hakgi, "");
                }
            }
        }
        /// <summary>
        /// Creative-activity plan for the checked area boxes. Here the subject field is always "창체"
        /// and the box text plus "활동" goes in the extra field. The two lists are filled together,
        /// so they stay aligned.
        /// </summary>
        private void save_jindo_yearplan_new_chang_y() {
            List<string> selectedsubjs = new List<string>(), selectedsubjs_changche_s = new List<string>();
            for (int i = 0; i < subj_checkbox2.Length; i++) {
                if (subj_checkbox2[i].Checked) {
                    selectedsubjs.Add(subj_checkbox2[i].Text + "활동");
                    selectedsubjs_changche_s.Add("창체");
                }
            }
            if (selectedsubjs.Count == 0) {
                show_popup_message("먼저 출력할 영역을 선택 하시기 바랍니다.", kjuclass.Form1.image_selection.warning);
            } else {
                dravalio.schoolmaster.hmake_hamsu.pop_insertok_sj frm_kkh = new dravalio.schoolmaster.hmake_hamsu.pop_insertok_sj();
                if (frm_kkh.ShowDialog() == DialogResult.OK) {
                    Cursor.Current = Cursors.WaitCursor;
                    List<string> hakgis = new List<string>();
                    if (radioButton_12hak.Checked) {
                        hakgis.Add("1");
                        hakgis.Add("2");
                    } else if (radioButton_1hak.Checked) {
                        hakgis.Add("1");
                    } else if (radioButton_2hak.Checked) {
                        hakgis.Add("2");
                    }
                    List<string> ayearr_hakgi = new List<string>(12);
                    for (int i = 0; i < selectedsubjs_changche_s.Count; i++) {
                        foreach (string hakgi in hakgis) {
                            // With year "4", semester 1 only and boxes "X" and "Y", this gives
                            // "4レ1レ창체レX활동" and "4レ1レ창체レY활동".
                            ayearr_hakgi.Add(ayearr + "レ" + hakgi + "レ" + selectedsubjs_changche_s[i] + "レ" + selectedsubjs[i]);
                        }
                    }
                    simple_hy.Form1 form_simple_new = new simple_hy.Form1() { Text = "창의적체험활동 지도계획", Pjj_arg_year = ayearr };
                    form_simple_new.Show();
                    form_simple_new.p_sjjindo(ayearr_hakgi, "");
                }
            }
        }
        /// <summary>
        /// Whole creative-activity plan without area selection, so no checkbox is read. It only
        /// asks for confirmation and builds keys from the semester radio buttons.
        /// </summary>
        private void save_jindo_yearplan_new_chang() {
            dravalio.schoolmaster.hmake_hamsu.pop_insertok_sj frm_kkh = new dravalio.schoolmaster.hmake_hamsu.pop_insertok_sj();
            if (frm_kkh.ShowDialog() == DialogResult.OK) {
                Cursor.Current = Cursors.WaitCursor;
                List<string> hakgis = new List<string>();
                if (radioButton_12hak.Checked) {
                    hakgis.Add("1");
                    hakgis.Add("2");
                } else if (radioButton_1hak.Checked) {
                    hakgis.Add("1");
                } else if (radioButton_2hak.Checked) {
                    hakgis.Add("2");
                }
                List<string> ayearr_hakgi = new List<string>(12);
                foreach (string hakgi in hakgis) {
                    // One key per semester with an empty extra field, for example "4レ2レ창체レ" for
                    // year "4", semester 2.
                    ayearr_hakgi.Add(ayearr + "レ" + hakgi + "レ창체レ");
                }
                simple_hy.Form1 form_simple_new = new simple_hy.Form1() { Text = "창의적체험활동 지도계획", Pjj_arg_year = ayearr };
                form_simple_new.Show();
                form_simple_new.p_sjjindo(ayearr_hakgi, "");
            }
        }
    }
}
