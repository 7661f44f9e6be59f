/*
 * Click and menu handlers for the main form's print buttons, each of which opens a dialog or
 * produces a printable school-plan document for the grade held in ayearr. Most handlers branch on
 * hml_prt: when it is set, a sm_hml_maker.Form1 writes the document directly; otherwise a
 * simple_hy.Form1 is created with a mode string and its Pjj_ properties and shown as a preview.
 * Several handlers first show a selection popup and stop unless it returns OK. Grade "0" and a set
 * gaein flag block features that need one grade or a shared setup. The stok flag gates the
 * checkbox handlers so that settings are not written back while load_ini repopulates controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;


namespace dravalio.schoolmaster.print_goyukgajung {

    public partial class Form1 : Form {

        // 시간표기초자료 입력 - 프린트 방식
        // --------------------------------------------------------------
        private void button1_Click(object sender, EventArgs e) {
            // The argument "1" is passed to the editor's constructor. set_hmlprt runs only after
            // the modal editor has closed and been disposed, so it sees whatever the editor
            // changed.
            var ff = new edit_smyangsic.Form3_main("1");
            ff.ShowDialog();
            ff.Dispose();
            this.set_hmlprt();
        }

        // 학급시간표 일괄출력
        // --------------------------------------------------------------
        private void button_jujaep_Click(object sender, EventArgs e) {
            // The grade is passed in the constructor, and the dialog is disposed once ShowDialog
            // returns.
            var ff = new prt_jujaea.Form1(ayearr);
            ff.ShowDialog();
            ff.Dispose();
        }

        //메세지 팝업창
        private void show_popup_message(string aa, kjuclass.Form1.image_selection icon) {
            // Builds a one-button-style popup (first argument 1) with left-aligned text and a
            // 40×40 icon. It is placed using this form's Location and Size, shifted by kju_X_move.
            // Used below to reject the all-grades case.
            var pop = new kjuclass.Form1(1, true, aa, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.Left) {
                kju_margin_x = 20,
                kju_image_view = true,
                kju_image_size = new Size(40, 40), kju_image = icon,
                kju_Parent_location = this.Location,
                kju_Parent_size = this.Size,
                kju_X_move = -10,
            };
            pop.ShowDialog();
            pop.Dispose();
        }
        // 전과목 진도표 엑셀로 저장하기

        private void button_excel_MouseUp(object sender, MouseEventArgs e) {
            // e holds coordinates relative to button_excel, so the menu opens 7 px right of and 10
            // px above the click point on that button.
            Point p = new Point(e.X + 7, e.Y - 10);
            contextMenuStrip2.Show(this.button_excel, p);
        }
        private void 학기ToolStripMenuItem_Click(object sender, EventArgs e) {
            // The first constructor argument differs between the two semester items: 1 here and 2
            // below. The form is never shown; save_allsubj_execl is called on it directly, and
            // then it is disposed.
            var ff = new edjindo2_form.edjindo(1, ayearr);
            ff.save_allsubj_execl();
            ff.Dispose();
        }

        private void 학기ToolStripMenuItem1_Click(object sender, EventArgs e) {
            var ff = new edjindo2_form.edjindo(2, ayearr);
            ff.save_allsubj_execl();
            ff.Dispose();
        }

        //행사운영계획표
        // --------------------------------------------------------------
        private void button25_Click(object sender, EventArgs e) {
            string arg_ayear = this.ayearr;
            // "0" means no single grade is chosen. This plan needs one grade, so a Care-icon popup
            // is shown and focus moves to comboBox4 for the user to pick one.
            if (arg_ayear == "0") {
                show_popup_message("본 양식은 전학년용은 지원되지 않습니다. 해당 학년을 선택해주세요.", kjuclass.Form1.image_selection.Care);
                comboBox4.Focus();
                return;

            }
            if (hml_prt) {
                // The sm_hml_maker form is created only to call hml_hangsa4 and is not shown or
                // kept.
                new sm_hml_maker.Form1(1).hml_hangsa4(arg_ayear, 0);
            } else {
                var ff = new simple_hy.Form1("vh4", arg_ayear);
                ff.Pjj_arg_hakgi = "0";
                // This check can never be true here because "0" was rejected above, so the title
                // always takes the "N학년" form, e.g. "3학년 행사운영계획" for ayearr "3".
                if (arg_ayear == "0") {
                    ff.Text = "전학년행사운영계획4";
                } else {
                    ff.Text = arg_ayear + "학년 행사운영계획";
                }

                ff.ShowDialog();
                ff.Dispose();
            }
        }

        // 주요학사일정표
        // --------------------------------------------------------------
        private void button28_Click(object sender, EventArgs e) {
            if (hml_prt) {
                // Both branches receive the current ayearr; the preview branch also sets
                // Savefilename_come, which is used as the save name for that output.
                new sm_hml_maker.Form1(1).h_hs_jhaksa(ayearr);
            } else {
                var ff = new simple_hy.Form1("xh0");
                ff.Pjj_arg_year = ayearr;
                ff.Savefilename_come = "주요학사일정표";
                ff.Text = "주요학사일정표";
                ff.ShowDialog();
                ff.Dispose();
            }
        }

        //활동별운영계획서
        // --------------------------------------------------------------
        private void button27_Click(object sender, EventArgs e) {
            if (hml_prt) {
                // In both modes the semester argument is 0 / "0", so the plan covers the whole
                // year.
                new sm_hml_maker.Form1(1).hml_hangsa3_allyear(ayearr, 0);
            } else {
                var ff = new simple_hy.Form1("vh3");
                ff.Pjj_arg_hakgi = "0";
                ff.Pjj_arg_year = ayearr;
                ff.ShowDialog();
                ff.Dispose();
            }
        }
       
      
        // 정보공시용 진도표 인쇄 및 파일 생성
        private void button29_Click(object sender, EventArgs e) {
            // Control.MousePosition is in screen coordinates, so this menu is shown at an absolute
            // point 5 px right of and 15 px above the cursor, not relative to the button.
            Point p = new Point(Control.MousePosition.X + 5, Control.MousePosition.Y - 15);
            contextMenuStrip3.Show(p);
        }
        private void toolStripMenuItem1_Click(object sender, EventArgs e) {
            // The two menu items differ only in the argument passed to hml_prt_jungbogongsi: "1"
            // or "2".
            hml_prt_jungbogongsi("1");
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e) {
            hml_prt_jungbogongsi("2");
        }
        /// <summary>
        /// Selects the preview mode from jj: "1" gives "gong_sj2", and any other value keeps
        /// "gong_sj". The semester string is passed through unchanged as Pjj_arg_hakgi.
        /// </summary>
        private void make_gongsi_jindo(string hakgi, string jj) {
            string gubun = "gong_sj";
            if (jj == "1") {
                gubun = "gong_sj2";
            }
            var ff = new simple_hy.Form1(gubun);
            ff.Text = "정보공시용 진도표 생성";           
            ff.Pjj_arg_hakgi = hakgi;
            ff.ShowDialog();
            ff.Dispose();
        }

        //통합교육주간운영계획
        // --------------------------------------------------------------
        private void button30_Click(object sender, EventArgs e) {
            // The pop_manyweek dialog is shown modally, with no arguments.
            var ff = new hmake_week.pop_manyweek();
            ff.ShowDialog();
        }
   
        //통합교육주안인쇄 검토용
        // --------------------------------------------------------------
        private void button34_Click(object sender, EventArgs e) {
            var ff = new week_allprint.Form1();
            // The weekly print form starts at the week currently selected in comboBox1; the index
            // is passed as-is, so -1 with no selection is passed too.
            ff.Weektidx_com = this.comboBox1.SelectedIndex;
            ff.ShowDialog();
        }
     
        private void button35_Click(object sender, EventArgs e) {
            var ff = new sj_jaegusung.Form2_printjae();
            ff.ShowDialog();
            ff.Dispose();
        }

        private void button36_Click(object sender, EventArgs e) {
            // Settings are saved before the update popup opens, so it works on the current values.
            // Afterwards stok is cleared while load_ini reloads the controls. This keeps the
            // CheckedChanged handlers below from saving half-loaded values; stok is set back to
            // true once loading ends.
            save_ini();
            var ff = new hmake_hamsu.pop_set_update();
            ff.ShowDialog();
            ff.Dispose();
            this.stok = false;
            load_ini();
            this.stok = true;
        }

        private void button37_Click(object sender, EventArgs e) {
            select_all_subj();
        }
       
        /// <summary>
        /// Sets a default subject selection. In the first group, every box is checked except the
        /// one labelled "통합". In the second group, only the "창체" box is checked and all others are
        /// cleared. The match is on exact Text, so any other label falls into the else branches.
        /// </summary>
        private void select_all_subj() {
            
            for (int i = 0; i < this.subj_checkbox1.Length; i++) {
                if (subj_checkbox1[i].Text == "통합") {
                    subj_checkbox1[i].Checked = false;
                } else {
                    subj_checkbox1[i].Checked = true;
                }
            }
            for (int i = 0; i < subj_checkbox2.Length; i++) {
                if (subj_checkbox2[i].Text == "창체") {
                    subj_checkbox2[i].Checked = true;
                } else {
                    subj_checkbox2[i].Checked = false;
                }               
            }
        }

        private void button38_Click(object sender, EventArgs e) {
            // Clears every checkbox in both subject groups.
            for (int i = 0; i < this.subj_checkbox1.Length; i++) {
                subj_checkbox1[i].Checked = false;
            }
            for (int i = 0; i < subj_checkbox2.Length; i++) {
                subj_checkbox2[i].Checked = false;
            }
        }

        private void button40_Click(object sender, EventArgs e) {
            // Checks every box in the second group except "창체". The "창체" box is left in whatever
            // state it already had, not cleared.
            for (int i = 0; i < subj_checkbox2.Length; i++) {
                if (subj_checkbox2[i].Text != "창체") {
                    subj_checkbox2[i].Checked = true;
                }
            }
        }

        private void button39_Click(object sender, EventArgs e) {
            // Clears only the second group; the first group is untouched.
            for (int i = 0; i < subj_checkbox2.Length; i++) {
                subj_checkbox2[i].Checked = false;
            }
        }
        private void button41_Click(object sender, EventArgs e) {
            if (hml_prt) {
                // button41 and button42 are identical apart from the semester string, "1" or "2",
                // passed to hml_btime or to Pjj_arg_hakgi under the "xbtime" mode.
                new sm_hml_maker.Form1(1).hml_btime(ayearr, "1");
            } 
            else {
                var ff = new simple_hy.Form1("xbtime");
                ff.Pjj_arg_hakgi = "1";
                ff.Pjj_arg_year = ayearr;
                ff.Text = "학급시간표";
                ff.ShowDialog();
                ff.Dispose();
            }
           
        }

        private void button42_Click(object sender, EventArgs e) {
            if (hml_prt) {
                new sm_hml_maker.Form1(1).hml_btime(ayearr, "2");
            } 
            else {
                var ff = new simple_hy.Form1("xbtime");
                ff.Pjj_arg_hakgi = "2";
                ff.Pjj_arg_year = ayearr;
                ff.Text = "학급시간표";
                ff.ShowDialog();
                ff.Dispose();
            }
        }

        private void checkBox_monthh_CheckedChanged(object sender, EventArgs e) {
            // stok is false while settings load (see button36), so a programmatic check change
            // during loading does not call save_ban_subj.
            if (this.stok) {
                save_ban_subj();
            }
        }

        private void checkBox_monh1_CheckedChanged(object sender, EventArgs e) {
            // Same stok guard as above, but this one saves through save_monh1.
            if (this.stok) {
                save_monh1();
            }
        }
        private void button43_Click(object sender, EventArgs e) {
            // The wait cursor is set before the grade check, so the message box is shown even when
            // ayearr is "0". The form is constructed with the grade and disposed without
            // ShowDialog, so only its constructor runs against the grade.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            if (this.ayearr == "0") {
                MessageBox.Show("전담은전과목진도표가 지원되지 않습니다.");
                return;
            }
            var ff = new hf_save_jindo_all.Form1(ayearr);
            ff.Dispose();
        }
        private void button44_Click(object sender, EventArgs e) {
            if (hml_prt) {
                // button44 and button45 share one shape: mode "chang_hsy2" or "chang_hsy" in
                // preview, and hml_chang_hsy2 or hml_chang_hsy in direct mode.
                new sm_hml_maker.Form1(1).hml_chang_hsy2(ayearr);
            } else {
                var ff = new simple_hy.Form1("chang_hsy2");
                ff.Text = "창의적체험활동 활동별 운영계획";
                ff.Pjj_arg_year = ayearr;
                ff.ShowDialog();
                ff.Dispose();
            }
            
        }

        private void button45_Click(object sender, EventArgs e) {
            if (hml_prt) {
                new sm_hml_maker.Form1(1).hml_chang_hsy(ayearr);
            } else {
                var ff = new simple_hy.Form1("chang_hsy");
                ff.Text = "창의적체험활동 활동별 시수표";
                ff.Pjj_arg_year = ayearr;
                ff.ShowDialog();
                ff.Dispose();
            }
           
        }

        private void button46_Click(object sender, EventArgs e) {
            var ff1 = new pop_bumForm2();
            // Ee_jj "2" is set before the popup is shown. Its result only gates the print: any
            // result other than OK stops here, and no value is read back from it.
            ff1.Ee_jj = "2";
            if (ff1.ShowDialog() != DialogResult.OK) {
                return;
            }
            if (hml_prt) {
                // The two empty strings are passed as-is to hml_jujaea_an.
                new sm_hml_maker.Form1(1).hml_jujaea_an(ayearr, "", "");
            } else {
                var ff = new simple_hy.Form1("vjujaea_an");
                ff.Text = "7대안전 지도계획";
                ff.Pjj_arg_year = ayearr;               
                ff.ShowDialog();
                ff.Dispose();
            }            
        }

        private void button26_MouseUp(object sender, MouseEventArgs e) {
            // Menu offset relative to button26: 7 px right and 15 px up from the click point.
            Point p = new Point(e.X + 7, e.Y - 15);
            contextMenuStrip4.Show(this.button26, p);
        }

        private void pp_dong_gtime_ga(string hakgi) {
            if (hml_prt) {
                // Unlike most handlers, this one builds the generator with this form's Size and
                // Location instead of the integer 1.
                new sm_hml_maker.Form1(this.Size, this.Location).hml_year_time(ayearr, hakgi); //시간표기초. 양식관리
            } else {
                string arg_ayear = this.ayearr;
                // The grade goes to the constructor as well, and Pjj_arg6 is fixed to "6" for the
                // "xt1" mode. With ayearr "0" the title becomes "전학년 기초시간표"; otherwise it is the
                // grade followed by "학년 기초시간표".
                var ff = new simple_hy.Form1("xt1", arg_ayear);             
                ff.Pjj_arg_hakgi = hakgi;
                ff.Pjj_arg6 = "6";
                if (arg_ayear == "0") {
                    ff.Text = "전학년 기초시간표";
                } else {
                    ff.Text = arg_ayear + "학년 기초시간표";
                }
                ff.ShowDialog();
                ff.Dispose();
            }
        }
        private void pp_dong_gitime_table(string hakgi) {
            if (hml_prt) {
                // Follows the pattern of pp_dong_gtime_ga, but uses print_year_time_table and the
                // preview mode "xbtimetall", and does not set Pjj_arg6.
                new sm_hml_maker.Form1(this.Size, this.Location).print_year_time_table(ayearr, hakgi); //시간표기초. 양식관리
            } else {
                string arg_ayear = this.ayearr;
                var ff = new simple_hy.Form1("xbtimetall", arg_ayear);               
                ff.Pjj_arg_hakgi = hakgi;
                if (arg_ayear == "0") {
                    ff.Text = "전학년 기초시간표";
                } else {
                    ff.Text = arg_ayear + "학년 기초시간표";
                }
                ff.ShowDialog();
                ff.Dispose();
            }
        }


        private void button47_Click(object sender, EventArgs e) {
            // Mode "ssiall" with semester "0" covers the whole year. The same label is used for
            // the window title and Savefilename_come.
            var ff = new simple_hy.Form1("ssiall", ayearr);
            ff.Pjj_arg_hakgi = "0";
            ff.Savefilename_come = "학급별-교과창체시수표";
            ff.Text = "학급별-교과창체시수표";           
            ff.ShowDialog();
            ff.Dispose();
        }

        private void button5_MouseUp(object sender, MouseEventArgs e) {
            // In direct mode the whole-grade hour table is produced at once with argument "0" and
            // no menu is shown. Otherwise contextMenuStrip6 opens next to the clicked button,
            // which lets the user choose between the class and grade versions.
            if (hml_prt) {
                new sm_hml_maker.Form1(1).h_subj_sisu(ayearr, "0"); //전학년 교과창체시수표
            } else {
                Button btn = (Button)sender;
                Point p = new Point(e.X + 7, e.Y - 15);
                contextMenuStrip6.Show(btn, p);
            }
        }
        private void 우리반ToolStripMenuItem_Click(object sender, EventArgs e) {
            this.print_yeartable();
        }

        private void 동학년전체ToolStripMenuItem_Click(object sender, EventArgs e) {
            // gaein blocks the grade-wide yearly timetable; the class-only item above has no such
            // check.
            if (this.gaein) {
                MessageBox.Show("개인사용자는 본 기능은 지원되지 않습니다.");
                return;
            }
            this.print_yeartable_dong();
        }

        private void 동학년묶음ToolStripMenuItem_Click(object sender, EventArgs e) {
            if (this.gaein) {
                MessageBox.Show("개인사용자는 본 기능은 지원되지 않습니다.");
                return;
            }
            // Checks gaein first, then the single-grade requirement; the order decides which
            // message appears when both apply.
            if (this.ayearr == "0") {
                MessageBox.Show("전담은 연간시간표가 지원되지 않습니다.");
                return;
            }

            string selnumber = "", aayear = "";
            var ff = new year_main.pop_dongprint();
            // Cancelling the pop_dongprint dialog returns before Dispose, so the dialog is
            // disposed only on the OK path.
            if (ff.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                selnumber = ff.Ee_nn;
                aayear = ff.Ee_ayear;
            } else {
                return;
            }
            ff.Dispose();
            // The preview is opened non-modally with Show, and only then filled by
            // p_year_table_td_12hak. The call uses the grade chosen in the dialog (Ee_ayear), not
            // ayearr.
            simple_hy.Form1 nn = new simple_hy.Form1();
            nn.Text = "동학년 - 연간시간표";
            nn.Show();

            nn.p_year_table_td_12hak(aayear, "", selnumber);
        }

        private void gc_sisupo_my() {
            // gc_sisupo_my and gc_sisupo_my2 differ only in the mode string, "ssi" or "ssi2". Both
            // use semester "0" and the current grade.
            var ff = new simple_hy.Form1("ssi");
            ff.Text = "교과 및 창체 시수책정표";
            ff.Pjj_arg_hakgi = "0";
            ff.Pjj_arg_year = ayearr;            
            ff.ShowDialog();
            ff.Dispose();

        }

        private void gc_sisupo_my2() {
            var ff = new simple_hy.Form1("ssi2");
            ff.Text = "교과 및 창체 시수책정표";
            ff.Pjj_arg_hakgi = "0";
            ff.Pjj_arg_year = ayearr;
            ff.ShowDialog();
            ff.Dispose();

        }

        private void gc_sisupo_dong() {
            // This grade-wide hour table needs a specific grade, so "0" is rejected. For ayearr
            // "4" the title and save name become "4학년 학급별-교과창체시수표".
            if (this.ayearr == "0") {
                MessageBox.Show("전담은 연간시간표가 지원되지 않습니다.");
                return;
            }
            var ff = new simple_hy.Form1("ssiall", ayearr);
            ff.Pjj_arg_hakgi = "0";
            ff.Savefilename_come = ayearr + "학년 학급별-교과창체시수표";
            ff.Text = ayearr + "학년 학급별-교과창체시수표";
            ff.ShowDialog();
            ff.Dispose();
        }

        private void gc_sisupo_dong2() {
            if (this.ayearr == "0") {
                MessageBox.Show("전담은 연간시간표가 지원되지 않습니다.");
                return;
            }
            // Same as gc_sisupo_dong except for the mode "ssiall2".
            var ff = new simple_hy.Form1("ssiall2", ayearr);
            ff.Pjj_arg_hakgi = "0";
            ff.Savefilename_come = ayearr + "학년 학급별-교과창체시수표";
            ff.Text = ayearr + "학년 학급별-교과창체시수표";
            ff.ShowDialog();
            ff.Dispose();
        }

        //우리반연간시간표
        private void print_yeartable() {
            // Sets the wait cursor, rejects grade "0", then lets pop_print choose the layout
            // (Ee_jj) and a number (Ee_nn). The preview is shown non-modally before filling: Ee_jj
            // "1" uses p_year_table_t_12hak, and any other value uses p_year_table_12hak. Nothing
            // happens if the popup is not OK.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            if (this.ayearr == "0") {
                MessageBox.Show("전담은 연간시간표가 지원되지 않습니다.");
                return;
            }
            var ff = new year_main.pop_print();
            ff.Ee_ayear = this.ayearr;
            if (ff.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                string sel_jj = ff.Ee_jj;
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                string selnumber = ff.Ee_nn;
                simple_hy.Form1 nn = new simple_hy.Form1();
                nn.Pjj_arg_hakgi = "0";
                nn.Pjj_arg_year = this.ayearr;
                nn.Text = "연간시간표";
                nn.Show();
                if (sel_jj == "1") {
                    nn.p_year_table_t_12hak(this.ayearr, "", selnumber);
                } else {
                    nn.p_year_table_12hak(this.ayearr, "", selnumber);
                }
            }
        }
        //동학년연간시간표
        private void print_yeartable_dong() {
            if (this.ayearr == "0") {
                MessageBox.Show("전담은 연간시간표가 지원되지 않습니다.");
                return;
            }
            var ff = new year_main.pop_print();
            ff.Ee_ayear = this.ayearr;
            if (ff.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                string sel_jj = ff.Ee_jj;
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                string selnumber = ff.Ee_nn;
                // Here the choice picks a modal preview mode instead of a fill method:
                // "ytimeall_t" for Ee_jj "1", "ytimeall" otherwise. The selected number goes in
                // Pjj_arg1, and the grade title and save name match those of gc_sisupo_dong.
                if (sel_jj == "1") {
                    var ff1 = new simple_hy.Form1("ytimeall_t", ayearr);            
                    ff1.Savefilename_come = ayearr + "학년 학급별-연간시간표";
                    ff1.Text = ayearr + "학년 학급별-연간시간표";
                    ff1.Pjj_arg_hakgi = "0";         
                    ff1.Pjj_arg1 = selnumber;
                    ff1.ShowDialog();
                    ff1.Dispose();
                } else {
                    var ff1 = new simple_hy.Form1("ytimeall", ayearr);                  
                    ff1.Savefilename_come = ayearr + "학년 학급별-연간시간표";
                    ff1.Text = ayearr + "학년 학급별-연간시간표";
                    ff1.Pjj_arg_hakgi = "0";                   
                    ff1.Pjj_arg1 = selnumber;
                    ff1.ShowDialog();
                    ff1.Dispose();
                }

            }
        }


        private void button47_Click_1(object sender, EventArgs e) { // 학습준비물
            var hakgi = "";
            List<string> subj = new List<string>();
            var ff = new smhamsu.pop_selectsubj();
            // The subject picker is set up for the current grade with hakja_a and hakja_b passed
            // in. Ee_nochangche is false and Ee_tonghap is true. On OK it returns the chosen
            // subject list (Ee_subt) and semester (Ee_hakgi); any other result stops here.
            ff.Ee_ayear = ayearr;
            ff.Ee_nochangche = false;
            ff.Ee_tonghap = true;           
            ff.Ee_hakja_a = hakja_a;
            ff.Ee_hakja_b = hakja_b;
            if (ff.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                subj = ff.Ee_subt;
                hakgi = ff.Ee_hakgi;
            } else {
                return;
            }
           
            if (hml_prt) {
                // The empty third argument is passed as-is; the chosen subjects go in as a
                // List<string>.
                new sm_hml_maker.Form1(1).hml_sjjun(hakgi, subj, "");
            } else {
                var ff2 = new simple_hy.Form1("vsjjun");               
                ff2.Text = "학습준비물";
                ff2.Pjj_arg_hakgi = hakgi;
                ff2.Pjj_list_arg1 = subj;
                ff2.ShowDialog();
                ff2.Dispose();
            }
        }

        private void button48_Click(object sender, EventArgs e) {
            if (hml_prt) {
                // Semester "0" in preview mode, so the by-weekday hour table covers the full year.
                new sm_hml_maker.Form1(1).hml_yuil_sisu_12hak(ayearr); //요일별시수표
            } else {
                var ff = new simple_hy.Form1("ssiy");
                ff.Text = "요일별 시수표";
                ff.Pjj_arg_hakgi = "0";
                ff.Pjj_arg_year = ayearr;                
                ff.ShowDialog();
                ff.Dispose();
            }
        }


        //단원지도계획
        // --------------------------------------------------------------
        private void button_sjweek_Click(object sender, EventArgs e) {
            string hh = "", nn = "";
            var ff = new pop_Formsj();
            ff.Ee_hakja_a = hakja_a;
            ff.Ee_hakja_b = hakja_b;
            // hh stays "" unless the popup returns OK. The check on hh == "" below therefore also
            // stops the flow when OK came back with an empty Ee_hh.
            if (ff.ShowDialog() == DialogResult.OK) {
                hh = ff.Ee_hh;
                nn = ff.Ee_nn;
            }
            ff.Dispose();
            if (hh == "") {
                return;
            }
            if (hml_prt) {
                new sm_hml_maker.Form1(1).hml_sjjindo2_12hak(ayearr, hh, nn); //단원별 지도계획
            } else {
                var ff1 = new simple_hy.Form1("vsj2");              
                ff1.Text = "주별 교과지도계획";
                // The semester and number from pop_Formsj are passed in Pjj_arg_hakgi and
                // Pjj_arg1.
                ff1.Pjj_arg_hakgi = hh;
                ff1.Pjj_arg_year = ayearr;
                ff1.Pjj_arg1 = nn;
                ff1.ShowDialog();
                ff1.Dispose();
                // After the modal preview closes, the files sj1.ldb or sj2.ldb are checked in the
                // working directory. If either exists, restartok is set and this form is closed,
                // so the rest of the close path can act on that flag.
                if (File.Exists("sj1.ldb") || File.Exists("sj2.ldb")) {
                    this.restartok = true;
                    this.Close();
                }
            }         
        }

        private void button49_Click(object sender, EventArgs e) {
            if (hml_prt) {
                // hml_chang_hsj takes no grade, and the "chang_hsj" preview gets no Pjj_
                // arguments.
                new sm_hml_maker.Form1(1).hml_chang_hsj();
            } else {
                var ff = new simple_hy.Form1("chang_hsj");
                ff.Text = "창의적체험활동 영역별 지도계획";
                ff.ShowDialog();
                ff.Dispose();
            }
        }

       
        private void button9_Click_1(object sender, EventArgs e) {
            var gubun = "vjujaea_bum";
            var ff = new pop_bumForm2();
            if (ff.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                // The layout is chosen by the "sevenanex" key in section "printjj" of printhml.ini
                // in the working directory. The value "1" picks "vjujaea_bum", and any other
                // value, including a missing key, picks "vjujaea_buman". The same choice then
                // selects the matching hml_ method in direct mode.
                if (inicls.IniControl.getIni(".\\printhml.ini", "printjj", "sevenanex") == "1") {
                    gubun = "vjujaea_bum";
                } else {
                    gubun = "vjujaea_buman";
                }
            } else {
                return;
            }
            if (hml_prt) {
                if (gubun == "vjujaea_bum") {
                    new sm_hml_maker.Form1(1).hml_jujaea_bum(ayearr, "", "");
                } else {
                    new sm_hml_maker.Form1(1).hml_jujaea_buman(ayearr, "", "");
                }
            } else {
                var ff1 = new simple_hy.Form1(gubun);
                ff1.Text = "범교과 주제별 지도계획";
                ff1.Pjj_arg_year = ayearr;                
                ff1.ShowDialog();
                ff1.Dispose();
            }           
      
        }
        private void 우리반ToolStripMenuItem1_Click(object sender, EventArgs e) {
            gc_sisupo_my();
        }

        private void 동학년전체ToolStripMenuItem1_Click(object sender, EventArgs e) {
            // gaein blocks the grade-wide hour table, the same as the grade-wide yearly timetable.
            if (gaein) {
                MessageBox.Show("개인사용자는 본 기능은 지원되지 않습니다.");
                return;
            }
            gc_sisupo_dong();
        }

        //교육과정 시수편제표 : 중앙-인쇄방식별
        private void button22_MouseUp(object sender, MouseEventArgs e) {
            // In direct mode the button prints immediately. It repeats print_yeartable's grade
            // check and pop_print choice, then calls h_year_table_t for Ee_jj "1" or h_year_table
            // otherwise, with semester "0". In preview mode it shows contextMenuStrip5 beside the
            // button instead.
            if (hml_prt) {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                if (this.ayearr == "0") {
                    MessageBox.Show("전담은 연간시간표가 지원되지 않습니다.");
                    return;
                }
                var ff = new year_main.pop_print();
                ff.Ee_ayear = this.ayearr;
                if (ff.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    string sel_jj = ff.Ee_jj;
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    string selnumber = ff.Ee_nn;
                    if (sel_jj == "1") {
                        new sm_hml_maker.Form1(1).h_year_table_t(ayearr, "0", selnumber);
                    } else {
                        new sm_hml_maker.Form1(1).h_year_table(ayearr, "0", selnumber);
                    }
                }
            } else {
                Button btn = (Button)sender;
                Point p = new Point(e.X + 7, e.Y - 15);
                contextMenuStrip5.Show(btn, p);
            }
        }

        private void button10_Click(object sender, EventArgs e) {
            this.print_hakja();
        }
        
        private void print_hakja() {
            // Users who are not gaein first run Form_hj(1).download_web(true) before the setting
            // is read.
            if (!this.gaein) {
                var ff = new gsisumain.Form_hj(1);
                ff.download_web(true);
                ff.Dispose();
            }
            // The key is the grade written twice plus "1"; for ayearr "3" it is "331" in section
            // "hj" of sj.ini.
            var hh_set = inicls.IniControl.getIni(".\\sj.ini", "hj",
                ayearr + ayearr + "1");

            // The print needs at least seven comma-separated values. For a stored value "2,2,1",
            // Split gives 3 parts, which is fewer than 7, so the user is asked to set the hours
            // first. The document is not produced in that case, whatever the answer.
            if (hh_set.Split(new char[] {','}).Length < 7) {
                kjuclass.Form1 popup = new kjuclass.Form1(2, true, "과목별로 학교자율시수가 설정되지 않았습니다. 본 양식은 과목별로 학교자율시수를 설정해야지 출력이 가능합니다.\r\n" +
                    "과목별로 학교자율시수를 설정하시겠습니까?.", "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.Left);
                popup.kju_margin_x = 20;
                popup.kju_image_view = true;
                popup.kju_image_size = new Size(40, 40);
                popup.kju_image = kjuclass.Form1.image_selection.Screening;
                popup.kju_Parent_location = this.TopLevelControl.Location;
                popup.kju_Parent_size = this.TopLevelControl.Size;
                popup.kju_X_move = -10;
                DialogResult result = popup.ShowDialog();
                // On Yes, Form_hj is opened for the current grade so the hours can be entered. The
                // method then returns without printing, so the user has to press the button again.
                if (result == System.Windows.Forms.DialogResult.Yes) {
                    var ff = new gsisumain.Form_hj();
                    ff.Ee_ayear = ayearr;
                    ff.ShowDialog();
                } else if (result == System.Windows.Forms.DialogResult.No) {
                    return;
                } else if (result == System.Windows.Forms.DialogResult.Cancel) {
                    return;
                }
                popup.Dispose();
                return;
            }
            // sisuarg "8" is passed to p_sp in both modes. In preview mode the form is shown
            // non-modally and then filled with an extra empty third argument.
            string sisuarg = "8";
            if (hml_prt) {
                new sm_hml_maker.Form1(1).p_sp(ayearr, sisuarg);
            } else {
                var ff = new simple_hy.Form1();
                ff.Pjj_arg_hakgi = "0";
                ff.Text = "교육과정시수편제표";
                ff.Show();
                ff.p_sp(ayearr, sisuarg, "");

            }
        }
        private void print_corona() {
            // Same as the preview branch of print_hakja, but with sisuarg "9" and no hj setting
            // check.
            string sisuarg = "9";          
            var ff = new simple_hy.Form1();
            ff.Pjj_arg_hakgi = "0";
            ff.Text = "교육과정시수편제표";
            ff.Show();
            ff.p_sp(ayearr, sisuarg, "");


        }
        private void Form1_Shown(object sender, EventArgs e) {
            set_subjlist_all();
        }
        /// <summary>
        /// Applies the default subject selection only when no box in either group is checked. A
        /// single checked box in either group, for example one restored by settings, makes it
        /// return early and keeps the saved selection.
        /// </summary>
        private void set_subjlist_all() {
            for (int i = 0; i < subj_checkbox1.Length; i++) {
                if (subj_checkbox1[i].Checked) {
                    return;
                }
               
            }
            for (int i = 0; i < subj_checkbox2.Length; i++) {
                if (subj_checkbox2[i].Checked) {
                    return;
                }                
            }            
            select_all_subj();


        }

        private void 학기ToolStripMenuItem2_Click(object sender, EventArgs e) {
            // The four semester menu items route to the two timetable helpers: items 2 and 3 call
            // pp_dong_gtime_ga with "1" and "2", and items 4 and 5 call pp_dong_gitime_table with
            // "1" and "2".
            this.pp_dong_gtime_ga("1");
        }

        private void 학기ToolStripMenuItem3_Click(object sender, EventArgs e) {
            this.pp_dong_gtime_ga("2");
        }

        private void 학기ToolStripMenuItem4_Click(object sender, EventArgs e) {
            this.pp_dong_gitime_table("1");
        }

        private void 학기ToolStripMenuItem5_Click(object sender, EventArgs e) {
            this.pp_dong_gitime_table("2");
        }

        private void button11_Click(object sender, EventArgs e) {           
            var ff = new pop_tjundam_jj();
            // Nothing is printed unless pop_tjundam_jj returns OK. Its Ee_nn goes either to
            // hml_jundam_tuk_dmaim with the title string, or to the "xbtimejt_damim" preview as
            // Ee_tj_jj.
            if (ff.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                if (hml_prt) {
                    string jj = ff.Ee_nn;
                    new sm_hml_maker.Form1(1).hml_jundam_tuk_dmaim("전담-특별실 배정 시간표", jj);
                } else {
                    var ff1 = new simple_hy.Form1("xbtimejt_damim");
                    ff1.Ee_tj_jj = ff.Ee_nn;
                    ff1.Text = "전담-특별실 배정 시간표"; 
                    ff1.ShowDialog();
                    ff1.Dispose();
                }
            }
            
        }
    }
}
