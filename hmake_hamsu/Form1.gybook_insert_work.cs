/*
 * Inserts and refreshes template tables in the document held by the HWP control axHwpCtrl1.
 * Insertion starts in do_insert_gibonyangsic, which checks for a bookmark with the same id and
 * then routes the pjj code to an insert_to_gybook* wrapper that builds an args string.
 * insert_work_pre then shows a confirmation dialog, and insert_work resolves the data file, copies
 * it into the bin3 and bin folders, lets simple_hy.Form1 fill the copy, and pastes the result at a
 * marker field. Updating runs from button5_Click_1 through update_gybook_list_by_yid and
 * update_gybook_by_yid to per-code update_yangsic* wrappers that call update_work. The paths share
 * the progress bars and panels, stop_update, edit_preyangsic and open_gy_pathfilename.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using System.Xml.XPath;

using dravalio.schoolmaster.kjuclass;

using dravalio.schoolmaster.g_siilsu_get;
using dravalio.web_hamsu;

namespace dravalio.schoolmaster.hmake_hamsu
{
    public sealed partial class Form1 : Form
    {
        //삽입하기
        private void do_insert_gibonyangsic(string pjj, string yname, string yid, string yfilename, string arg_syear, string arg_hakgi )
        {
            //현재 선택한 곳에 이미 해당양식이 삽입되어있는지 확인하기
            if (is_in_samebookmark(yid, axHwpCtrl1))
            {
                // Three-button prompt shown only when the same id is already bookmarked. Each of
                // the three handled results returns, so the new template is never inserted from
                // this branch.
                kjuclass.Form1 f_p_m = new kjuclass.Form1(3, true, "이미 해당양식이 교육과정에 삽입되어있습니다. 해당양식으로 이동할까요?", "이동", "삭제", "취소", kjuclass.Form1.poptext_aligion.보통);

                // Layout of the prompt: a 40x40 question-mark image, a left margin of 20, and a
                // position taken from this form's location and size with an X offset of -10.
                f_p_m.kju_margin_x = 20;
                f_p_m.kju_image_view = true;
                f_p_m.kju_image_size = new Size(40, 40);
                f_p_m.kju_image = kjuclass.Form1.image_selection.물음표;
                f_p_m.kju_Parent_location = this.Location;
                f_p_m.kju_Parent_size = this.Size;
                f_p_m.kju_X_move = -10;

                DialogResult dr = f_p_m.ShowDialog(); //이동하려면 Yes, 삭제 후 삽입 No, Cancel 모두 아님 Cancel

                if (dr == DialogResult.Yes)
                {
                    // Moves to the template that is already there instead of inserting a second
                    // copy. The 10 is passed through as given.
                    goto_bookmark(yid, 10);

                    this.axHwpCtrl1.Focus();
                    return;
                }
                else if (dr == DialogResult.No)
                {
                    // Removes the existing copy and reloads the bookmark list, but returns without
                    // inserting the new one, so the user has to start the insertion again.
                    delete_insert_yangsic( yid, axHwpCtrl1);
                    load_sm_bookmark();
                    return;
                }
                else if (dr == DialogResult.Cancel)
                {
                    this.axHwpCtrl1.Focus();
                    return;
                }
                f_p_m.Dispose();
            }

            bool re = false;
            // Dispatch by pjj. Exact codes pick the special wrappers, and everything unmatched
            // goes to the generic insert_to_gybook. The xsp test needs a code longer than four
            // characters: "xsp1a" goes to the xsp wrapper, while "xspa" (length 4) falls through
            // to the generic path.
            if (pjj == "vsj")
            {
                re= insert_to_gybook_sj(pjj, yname, yid, yfilename, arg_syear, arg_hakgi);
            }
            else if (pjj == "vsj2")
            {
                re = insert_to_gybook_sj2(pjj, yname, yid, yfilename, arg_syear, arg_hakgi);
            }
            else if (pjj == "vjuj")
            {
                re =insert_to_gybook_jujae(pjj, yname, yid, yfilename, arg_syear, arg_hakgi);
            }
            else if (pjj.Length > 4 && pjj.Substring(0, 3) == "xsp")
            {
                re = insert_to_gybook_xsp(pjj, yname, yid, yfilename, arg_syear, arg_hakgi);
            }
            else if (pjj == "sj_jaegu2" || pjj == "vsj_jaegu2")
            {
                re = insert_to_gybook_jaegusung2(pjj, yname, yid, yfilename, arg_syear, arg_hakgi);
            }
            else
            {
                re = insert_to_gybook(pjj, yname, yid, yfilename, arg_syear, arg_hakgi);
            }

            // re is false when a dialog was cancelled or insertion failed, and in that case the
            // list is left alone. On success insert_work has already called load_sm_bookmark once,
            // so this is a second reload.
            if (re)
            {
                load_sm_bookmark();
            }

            // Runs on both success and failure, but not on the early returns in the duplicate
            // branch above.
            delete_dir();
        }

        #region // 업데이트 작업시 사용되는 DB파일 지정

        // DB파일이 고등구분이 있는 파일인지 확인
        // =sp7_1 (A형 보고서발간)
        // =sp8 (도서선정위원회)
        // =sp9 (수상자명단)
        // sjj로 시작하는 양식
        // ssin1, ssin3, ssin5
        // sjao로 시작하는 양식
        // ytime
        // vh1, vh1_dt, vh2, vh3, vh4
        private string fix_dbfile(string pjj, string dbfile, string syear, string hakgi)
        {
            // The method returns dbfile either unchanged, with "_h1" or "_h2" appended, or with
            // its final character replaced by "4" or "5", depending on counts from
            // g_siilsu_get.Form1 for syear and hakgi. The sp and ssin branches test the file name
            // and come first. A file name starting with "sp" or "ssin" therefore wins over any pjj
            // test below.
            String filename = Path.GetFileName(dbfile);


            //sp7로 고등구분이 없는 파일

            if (filename.Length > 3 && filename.Substring(0, 2) == "sp")
            {
                // This checks the file name, so "sp8..." and "sp9..." match whatever directory
                // part dbfile carries.
                if (filename[2].ToString() != "8")
                {
                    // Only sp files whose third character is neither 8 nor 9 get a suffix here.
                    if (filename[2].ToString() != "9")
                    {
                        bool isz_sunsuk = false;
                        bool isz_sunsik = false;

                        g_siilsu_get.Form1 gsusu = new g_siilsu_get.Form1(1);

                        // The empty array is replaced at once by the call's result, which is
                        // indexed as hs[year index][4][slot 0 or 1].
                        List<int>[][] hs = new List<int>[0][];
                        hs = gsusu.get_school_sisu_hakja_hakgi_hakyungun_allhakyun(syear);

                        // With syear "0", entries 0 to 5 are all scanned and a flag is set if any
                        // entry has a positive count. Otherwise only entry syear-1 is read, so
                        // syear must parse as an integer that indexes hs; int.Parse throws on text
                        // such as "".
                        if (syear == "0")
                        {
                            for (int i = 0; i < 6; i++)
                            {
                                if (hs[i][4][0] > 0)
                                {
                                    isz_sunsuk = true;
                                }
                                if (hs[i][4][1] > 0)
                                {
                                    isz_sunsik = true;
                                }
                            }
                        }
                        else
                        {
                            int j = int.Parse(syear) - 1;
                            if (hs[j][4][0] > 0)
                            {
                                isz_sunsuk = true;
                            }
                            if (hs[j][4][1] > 0)
                            {
                                isz_sunsik = true;
                            }
                        }
                        // Both flags set appends "_h2", exactly one appends "_h1", none leaves
                        // dbfile unchanged. Example: syear "3" with hs[2][4] = {3, 0} sets only
                        // isz_sunsuk, giving dbfile + "_h1".
                        if (isz_sunsuk && isz_sunsik)
                        {
                            dbfile += "_h2";
                        }
                        else if (isz_sunsuk | isz_sunsik)
                        {
                            dbfile += "_h1";
                        }
                    }
                }
            }
            else if (filename.Length > 3 && filename.Substring(0, 4) == "ssin") // ssin
            {
                // k counts how many of slots 0 and 1 are positive in either year_hakja_sisu or
                // chang_sis[6]. Example: y_sisu {0, 2} and ch_sis {1, 0} give k = 2, so "_h2" is
                // appended. chang_sis needs at least seven lists.
                int k = 0;
                g_siilsu_get.Form1 gsusu = new g_siilsu_get.Form1(1);
                int[] y_sisu = gsusu.year_hakja_sisu(syear);
                List<int>[] chang_sis = gsusu.get_school_psisu_hakgi_chang_yung(syear);
                int[] ch_sis = chang_sis[6].ToArray();
                if (y_sisu[0] > 0 || ch_sis[0] > 0)
                {
                    k++;
                }
                if (y_sisu[1] > 0 || ch_sis[1] > 0)
                {
                    k++;
                }
                if (k == 2)
                {
                    dbfile += "_h2";
                }
                else if (k == 1)
                {
                    dbfile += "_h1";
                }
            }
            else if (pjj == "sjj1") // sjj1
            {
                // sjj1 needs both slots positive. Its final character is then replaced, so a path
                // ending "_1" becomes "_4".
                g_siilsu_get.Form1 gsusu = new g_siilsu_get.Form1(1);
                int[] y_sisu = gsusu.hakgi_hakja_sisu(syear, hakgi);
                if (y_sisu[0] > 0 && y_sisu[1] > 0)
                {
                    dbfile = dbfile.Substring(0, dbfile.Length - 1) + "4";
                }
            }
            else if (pjj == "sjj2")
            {
                // Unlike sjj1, sjj2 switches to the "4" file when either slot is positive.
                g_siilsu_get.Form1 gsusu = new g_siilsu_get.Form1(1);
                int[] y_sisu = gsusu.hakgi_hakja_sisu(syear, hakgi);
                if (y_sisu[0] > 0 || y_sisu[1] > 0)
                {
                    dbfile = dbfile.Substring(0, dbfile.Length - 1) + "4";
                }
            }
            else if (pjj == "sjj3")
            {
                g_siilsu_get.Form1 gsusu = new g_siilsu_get.Form1(1);
                int[] y_sisu = gsusu.hakgi_hakja_sisu(syear, hakgi);
                // The rule for sjj3 depends on syear: 3 and 4 need both slots, 5 and 6 need either
                // slot, and any other year keeps the file unchanged.
                if (syear == "3" || syear == "4")
                {
                    if (y_sisu[0] > 0 && y_sisu[1] > 0)
                    {
                        dbfile = dbfile.Substring(0, dbfile.Length - 1) + "4";
                    }
                }
                else if (syear == "5" || syear == "6")
                {
                    if (y_sisu[0] > 0 || y_sisu[1] > 0)
                    {
                        dbfile = dbfile.Substring(0, dbfile.Length - 1) + "4";
                    }
                }
            }
            else if (pjj == "sjj4" || pjj == "sjj4_dt" || pjj == "sjj4_any" || pjj == "sjj4_any_dt")
            {
                // Same either-slot rule as sjj2, shared by the four sjj4 variants.
                g_siilsu_get.Form1 gsusu = new g_siilsu_get.Form1(1);
                int[] y_sisu = gsusu.hakgi_hakja_sisu(syear, hakgi);
                if (y_sisu[0] > 0 || y_sisu[1] > 0)
                {
                    dbfile = dbfile.Substring(0, dbfile.Length - 1) + "4";
                }
            }
            else if (pjj == "sjj5" || pjj == "sjj5_dt" || pjj == "sjj6" || pjj == "sjj6_dt")
            {
                // Only years 5 and 6 are checked, and only when both slots are positive. The final
                // character becomes "5" here rather than "4".
                if (syear == "5" || syear == "6")
                {
                    g_siilsu_get.Form1 gsusu = new g_siilsu_get.Form1(1);
                    int[] y_sisu = gsusu.hakgi_hakja_sisu(syear, hakgi);
                    if (y_sisu[0] > 0 && y_sisu[1] > 0)
                    {
                        dbfile = dbfile.Substring(0, dbfile.Length - 1) + "5";
                    }
                }
            }
            else if (pjj.Length >= 5 && pjj.Substring(0, 4) == "sjao")
            {
                // sjao codes of five or more characters use the suffix scheme of the sp branch,
                // but with the term counts from hakgi_hakja_sisu.
                g_siilsu_get.Form1 gsusu = new g_siilsu_get.Form1(1);
                int[] y_sisu = gsusu.hakgi_hakja_sisu(syear, hakgi);
                if (y_sisu[0] > 0 && y_sisu[1] > 0)
                {
                    dbfile = dbfile + "_h2";
                }
                else if (y_sisu[0] > 0 || y_sisu[1] > 0)
                {
                    dbfile = dbfile + "_h1";
                }
            }
            else if (pjj == "ytime" || pjj == "ytime_dt")
            {
                // Same k counting as the ssin branch, selected by pjj instead of the file name.
                int k = 0;
                g_siilsu_get.Form1 gsusu = new g_siilsu_get.Form1(1);
                int[] y_sisu = gsusu.year_hakja_sisu(syear);
                List<int>[] chang_sis = gsusu.get_school_psisu_hakgi_chang_yung(syear);
                int[] ch_sis = chang_sis[6].ToArray();
                if (y_sisu[0] > 0 || ch_sis[0] > 0)
                {
                    k++;
                }
                if (y_sisu[1] > 0 || ch_sis[1] > 0)
                {
                    k++;
                }
                if (k == 2)
                {
                    dbfile += "_h2";
                }
                else if (k == 1)
                {
                    dbfile += "_h1";
                }
            }
            else if (pjj == "vh1" || pjj == "vh1a" || pjj == "vh2" || pjj == "vh3" || pjj == "vh4")
            {
                // Same k counting again, for the five vh codes.
                int k = 0;
                g_siilsu_get.Form1 gsusu = new g_siilsu_get.Form1(1);
                int[] y_sisu = gsusu.year_hakja_sisu(syear);
                List<int>[] chang_sis = gsusu.get_school_psisu_hakgi_chang_yung(syear);
                int[] ch_sis = chang_sis[6].ToArray();
                if (y_sisu[0] > 0 || ch_sis[0] > 0)
                {
                    k++;
                }
                if (y_sisu[1] > 0 || ch_sis[1] > 0)
                {
                    k++;
                }
                if (k == 2)
                {
                    dbfile += "_h2";
                }
                else if (k == 1)
                {
                    dbfile += "_h1";
                }
            }

            return dbfile;
        }

        #endregion

        #region // 내용삽입

        //줄바꿈 있나 확인(임시 클립보드 사용 시 사용됨)
        private bool isnotfirstline_page()
        {
            // Overload for the main editor control.
            return isnotfirstline_page(axHwpCtrl1);

        }

        /// <summary>
        /// Returns false when the caret is on the first line of its page. A page value of "0" is
        /// judged by comparing caret positions before and after MoveUp: if the position did not
        /// change, there is nothing above. Otherwise the caret moves up, the page is read, and the
        /// caret moves back down; a changed page means the caret was at the top of its page.
        /// </summary>
        private bool isnotfirstline_page(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            string pgnum_bfr = get_currentpage(axHwpCtrl);

            if (pgnum_bfr == "0")
            {
                string pos_bfr = get_caret_position(axHwpCtrl);
                axHwpCtrl.Run("MoveUp");
                string pos_next = get_caret_position(axHwpCtrl);
                if (pos_bfr == pos_next)
                {
                    return false;
                }
                return true;
            }
            else
            {
                axHwpCtrl.Run("MoveUp");
                string pgnum_up = get_currentpage(axHwpCtrl);
                axHwpCtrl.Run("MoveDown");

                if (pgnum_bfr != pgnum_up)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Runs the DocumentInfo action with DetailInfo set to 1 and returns DetailCurPage as text,
        /// so callers compare pages as strings.
        /// </summary>
        private string get_currentpage(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            HWPCONTROLLib.DHwpAction act = axHwpCtrl.CreateAction("DocumentInfo");
            HWPCONTROLLib.DHwpParameterSet set = act.CreateSet();
            act.GetDefault(set);
            set.SetItem("DetailInfo", 1);
            act.Execute(set);
            return set.Item("DetailCurPage").ToString();
        }

        /// <summary>
        /// Builds a "list,para,pos" string, for example "0,5,12", used only for equality checks in
        /// isnotfirstline_page.
        /// </summary>
        private string get_caret_position(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            HWPCONTROLLib.DHwpParameterSet pos = axHwpCtrl.GetPosBySet();

            string list = pos.Item("List").ToString();
            string para = pos.Item("Para").ToString();
            string pos2 = pos.Item("Pos").ToString();
            return list + "," + para + "," + pos2;
        }

        #endregion

        /// <summary>
        /// Refresh repaints panel_pro2 before the text is drawn at (5,5), so each message replaces
        /// the previous one. The caller owns and disposes the Graphics.
        /// </summary>
        private void drow_progressstate(string nae, Graphics g)
        {
            this.panel_pro2.Refresh();
            g.DrawString(nae, this.Font, System.Drawing.Brushes.Black, 5, 5);
        }

        #region // 버튼 시작
        /// <summary>
        /// Clears the working folders first. The check below reads sm_yangsic_flist_g1 and
        /// input_num after get_sm_bookmark has scanned the document.
        /// </summary>
        private void button5_Click_1(object sender, EventArgs e)
        {
            delete_dir();

            get_sm_bookmark(axHwpCtrl1);
            if (sm_yangsic_flist_g1.Count == 0 && input_num == 0)
            {
                show_popup_message("현 교육과정 파일에는 업데이트할 수 있는 기본양식이 들어있지 않습니다.\r\n기본양식을 먼저 삽입해 주세요.", kjuclass.Form1.image_selection.경고);
                return;
            }

            List<string> yl1_all = new List<string>();
            foreach (string nae in sm_yangsic_flist_g1)
            {
                // Entries with no text from get_yanme_hakyun_hakgi_by_yidlist are dropped. Each
                // kept entry is the id, then "レ", then that text, and is split again on 'レ' during
                // the update.
                string hakyun_hakgi = get_yanme_hakyun_hakgi_by_yidlist(nae);
                if (hakyun_hakgi != "")
                {
                    string ylall_nae = nae + "レ" + hakyun_hakgi;
                    yl1_all.Add(ylall_nae);
                }
            }
            if (yl1_all.Count == 0)
            {
                show_popup_message("현 교육과정 파일에는 업데이트할 수 있는 기본양식이 들어있지 않습니다.", kjuclass.Form1.image_selection.경고);
                return;
            }

            pop_update_select p_u_s = new pop_update_select();
            p_u_s.Ylist = yl1_all;
            // edit_preyangsic is copied from the dialog before it is disposed and reset to false
            // after the work, so the flag only holds during this update. OK updates the chosen
            // entries, Yes deletes them, and any other result does nothing.
            DialogResult dr = p_u_s.ShowDialog();
            List<string> list = p_u_s.Ylist_done;
            this.edit_preyangsic = p_u_s.Ee_edit_preyangsic;
            p_u_s.Dispose();

            if (dr == DialogResult.OK)
            {
                update_gybook_list_by_yid(list);
            }
            else if (dr == DialogResult.Yes)
            {
                delete_insert_yangsic( list, axHwpCtrl1);
                load_sm_bookmark();
            }

            edit_preyangsic = false;
            delete_dir();
        }

        #region // 조건

        /// <summary>
        /// Each of the relative folders bin, bin3 and temp is deleted recursively and then
        /// recreated. The two steps catch errors separately, so a failed delete still tries the
        /// create.
        /// </summary>
        private void delete_bin_folder()
        {
            string[] f = new string[] { "bin", "bin3", "temp" };
            foreach (string tem in f)
            {
                try
                {
                    if (Directory.Exists(tem))
                    {
                        Directory.Delete(tem, true);
                    }
                }
                catch { }

                try
                {
                    Directory.CreateDirectory(tem);
                }
                catch { }
            }
        }

        #endregion

        /// <summary>
        /// Wraps a single entry in a list.
        /// </summary>
        public bool update_gybook_list_by_yid(string yidd)
        {
            List<string> yid1 = new List<string>();
            yid1.Add(yidd);
            return update_gybook_list_by_yid(yid1);
        }

        public bool update_gybook_list_by_yid(List<string> yidd)
        {
            // Called before any item is processed. The progress panel is shrunk to 25 pixels high,
            // compared with 45 during insertion.
            set_tableonly_update();

            this.panel_pro.Size = new Size(this.panel_pro.Size.Width, 25);
            List<string> yid_flist = new List<string>();
            this.panel_pro.Visible = true;
            this.panel_pro2.Visible = true;

            //ScrollViewPos 확인
            //표를 건드리기 전에 시작 위치 보존하기

            bool is_success = true;
            this.stop_update = false;
            // Drawing surface for the progress text; it is disposed after the loop.
            Graphics g = panel_pro2.CreateGraphics();

            // Page count and vertical scroll position are saved so the view can be restored
            // proportionally once tables have changed size.
            int cur_pg = this.axHwpCtrl1.PageCount;
            HWPCONTROLLib.DHwpParameterSet pos_bfr = axHwpCtrl1.ScrollPosInfo;
            string poss = pos_bfr.Item("VertPos").ToString();

            // One progress-bar step per entry.
            int max = yidd.Count;
            this.progressBar2.Maximum = max;
            int max2 = max;

            this.progressBar2.Value = 0;

            int count = 0;
            foreach (string nae in yidd)
            {
                count++;
                // Field layout: [0] id, [1] name, [2] year, [3] hakgi, [4] pjj code, [5] file
                // name. An entry with fewer than six fields throws here, outside any catch.
                string[] nae_s = nae.Split('レ');

                string yidd2 = nae_s[3];

                drow_progressstate("《 " + nae_s[1] + " 》양식을 업데이트하고 있습니다..... [" + count.ToString() + "/" + max2.ToString() + "]", g);

                // The first failure shows a message, records the template name and ends the loop,
                // so later entries are not attempted and yid_flist holds at most one name.
                if (!update_gybook_by_yid(nae_s[0], nae_s[2], yidd2, nae_s[4], nae_s[5], nae_s[1]))
                {
                    MessageBox.Show("업데이트 작업 중 오류가 발생했습니다. 교육과정편집창을 닫은 후 다시 실행해 보시기 바랍니다.");
                    yid_flist.Add(nae_s[1]);
                    is_success = false;
                    break;
                }

                this.progressBar2.Value++;

                // stop_update is cleared at the start and checked after each item, so a stop takes
                // effect only between items.
                if (stop_update)
                {
                    break;
                }
            }

            //ScrollViewPos 강제로 이동

            //표업데이트 작업 끝날때 화면 위치 잡기
            try
            {
                // The old position is scaled by old pages over new pages. Example: VertPos 3000
                // with 10 pages before and 12 after gives 3000 * 10 / 12 = 2500. Any exception
                // here is ignored and the view stays where it is.
                float cur_pg1 = axHwpCtrl1.PageCount;
                float pggg = cur_pg / cur_pg1;
                float pos = Int32.Parse(poss) * pggg;
                HWPCONTROLLib.DHwpParameterSet pos_cu = axHwpCtrl1.ScrollPosInfo;
                pos_cu.SetItem("VertPos", (int)pos);
                axHwpCtrl1.ScrollPosInfo = pos_cu;
            }
            catch
            {

            }

            panel_pro.Visible = false;
            panel_pro2.Visible = false;

            g.Dispose();

            if (is_success)
            {
                show_popup_message("업데이트 작업을 완료했습니다.");
            }
            else
            {
                string txt = "";
                foreach (string a in yid_flist)
                {
                    txt += a + ", ";
                }
                // Trim removes the trailing space and TrimEnd the last comma, so "A, " becomes
                // "A".
                txt =txt.Trim().TrimEnd(',');
                show_popup_message(txt + "는 업데이트하지 못했습니다.", kjuclass.Form1.image_selection.직사각형X);
            }


            this.axHwpCtrl1.Focus();
            return is_success;
        }

        /// <summary>
        /// Dispatch by pjj for updates. Unlike the insert dispatch, only "vsj_jaegu2" goes to
        /// update_yangsic_jaegusung2, while "sj_jaegu2" falls through to update_yangsic.
        /// </summary>
        private bool update_gybook_by_yid(string yid, string arg_year, string arg_hakgi, string pjj, string fname,string yname)
        {
            bool re= false;
            if (pjj == "vsj")//창체
            {
                re= update_yangsic_sj(yid, pjj, arg_year, fname, arg_hakgi, yname);
            }
            else if (pjj == "vsj2")//창체2
            {
                re= update_yangsic_sj2(yid, pjj, arg_year, fname, arg_hakgi, yname);
            }
            else if (pjj == "vjuj")//지도계획
            {
                re= update_yangsic_juj(yid, pjj, arg_year, fname, arg_hakgi, yname);
            }
            else if (pjj.Length > 4 && pjj.Substring(0, 3) == "xsp")
            {
                re= update_yangsic_xsp(yid, pjj, arg_year, fname, arg_hakgi, yname);
            }
            else if (pjj == "vsj_jaegu2")
            {
                re= update_yangsic_jaegusung2(yid, pjj, arg_year, fname, arg_hakgi, yname);
            }
            else
            {
                re= update_yangsic(yid, pjj, arg_year, fname, arg_hakgi, yname);
            }
            
            return re;
        }

        /// <summary>
        /// Generic update with empty args. enri_max is true only for codes starting with "v"; pjj
        /// must not be empty because pjj[0] is read. The last argument passed is the negation of
        /// adjust_tableHeight.
        /// </summary>
        private bool update_yangsic(string yid, string pjj, string syear, string fname,string arg_hakgi, string yname)
        {
            string args = "";
            int adjmax = 7;
            int dbvalue = 50;
            int enri = 200;
            bool enri_max = false;
            if (pjj[0].ToString() == "v")//표의 면사 확대
            {
                enri_max = true;
            }

            bool re = update_work(pjj, yid, this.open_gy_pathfilename, fname, adjmax, dbvalue, adjust_tableHeight, enri_max, enri, args, syear, arg_hakgi,!adjust_tableHeight);
            return re;

        }

        /// <summary>
        /// sub is the last '-' segment of the name. The five listed activity names become "창체",
        /// with args2 set to sub + "활동", or "안전한생활" for "안전". Example: syear "3", hakgi "1", name
        /// ending "-동아리" gives "3レ1レ창체レ동아리활동". Unlike insert_to_gybook_sj, there is no renaming
        /// based on ayear.
        /// </summary>
        private bool update_yangsic_sj(string yid, string pjj, string syear, string fname, string arg_hakgi, string yname)
        {
            string[] y_nae = yname.Split('-');
            string sub = y_nae[y_nae.Length - 1];
            string args2 = "";
            if (sub == "자율" || sub == "동아리" || sub == "봉사" || sub == "진로" || sub == "안전")
            {
                if (sub == "안전")
                {
                    args2 = "안전한생활";
                }
                else
                {
                    args2 = sub + "활동";
                }
                sub = "창체";
            }

            string args = syear + "レ" + arg_hakgi + "レ" + sub + "レ" + args2;
            int adjmax = 7;
            int dbvalue = 50;
            int enri = 200;
            bool re = update_work(pjj, yid, this.open_gy_pathfilename, fname, adjmax, dbvalue, adjust_tableHeight, true, enri, args, syear, arg_hakgi,!adjust_tableHeight);
            return re;
        }

        /// <summary>
        /// args is only the first character of the last '-' segment; an empty last segment throws.
        /// </summary>
        private bool update_yangsic_sj2(string yid, string pjj, string syear, string fname, string arg_hakgi, string yname)
        {
            string[] y_nae = yname.Split('-');
            string sub = y_nae[y_nae.Length - 1][0].ToString();
            string args = sub;
            int adjmax = 7;
            int dbvalue = 50;
            int enri = 200;
            bool re = update_work(pjj, yid, this.open_gy_pathfilename, fname, adjmax, dbvalue, adjust_tableHeight, true, enri, args, syear, arg_hakgi,!adjust_tableHeight);
            return re;
        }
        /// <summary>
        /// Takes the text after the first '&amp;' in the id, the same text insert_work_pre appends
        /// to vjuj ids. Example: "abc&amp;X" gives "X", and an id without '&amp;' gives empty args.
        /// </summary>
        private bool update_yangsic_juj(string yid, string pjj, string syear, string fname, string arg_hakgi, string yname)
        {
            //판단부
            string sub="";
            string[] yid_t = yid.Split('&');
            if (yid_t.Length >= 2)
            {
                sub = yid_t[1];
            }

            string args = sub;
            int adjmax = 7;
            int dbvalue = 50;
            int enri = 200;
            bool re = update_work(pjj, yid, this.open_gy_pathfilename, fname, adjmax, dbvalue, adjust_tableHeight, true, enri, args, syear, arg_hakgi,!adjust_tableHeight);
            return re;
        }

        /// <summary>
        /// args is the fourth character of the code; the table enlargement flag is false for this
        /// family.
        /// </summary>
        private bool update_yangsic_xsp(string yid, string pjj, string syear, string fname, string arg_hakgi, string yname)
        {
            string sub = pjj[3].ToString();
            string args = sub;
            int adjmax = 7;
            int dbvalue = 50;
            int enri = 200;
            bool re = update_work(pjj, yid, this.open_gy_pathfilename, fname, adjmax, dbvalue, adjust_tableHeight, false, enri, args, syear, arg_hakgi,!adjust_tableHeight);
            return re;
        }

        /// <summary>
        /// Same args rule as update_yangsic_sj2, but with enri_max false.
        /// </summary>
        private bool update_yangsic_jaegusung2(string yid, string pjj, string syear, string fname, string arg_hakgi, string yname)
        {
            string[] y_nae = yname.Split('-');
            string sub = y_nae[y_nae.Length - 1][0].ToString();
            string args = sub;
            int adjmax = 7;
            int dbvalue = 50;
            int enri = 200;
            bool re = update_work(pjj, yid, this.open_gy_pathfilename, fname, adjmax, dbvalue, adjust_tableHeight, false, enri, args, syear, arg_hakgi,!adjust_tableHeight);
            return re;
        }
        #endregion

        #region // 중간작업

        // ### 삽입하기
        private bool insert_to_gybook(string pjj, string htitle, string jgiho, string dbfile, string syear, string arg_hakgi)
        {
            //htitle = 양식의 이름
            string args = "";//판단부
            
            // Fixed sizes shared by every insert wrapper: 7, 50 and 200, with adj_height always
            // true.
            int adjmax = 7;
            int dbvalue = 50;
            int enuri = 200;

            bool re = insert_work_pre(jgiho, htitle, pjj, dbfile, adjmax, dbvalue, enuri, args, syear, arg_hakgi,true);

            return re;

        }

        // 창체양식
        private bool insert_to_gybook_sj(string pjj, string htitle, string jgiho, string dbfile, string syear, string arg_hakgi)
        {
            // Same args format as update_yangsic_sj, except that "자율" becomes "자율⋅자치" when the
            // field ayear (not syear) is 1 to 4.
            string[] y_nae = htitle.Split('-');
            string sub = y_nae[y_nae.Length - 1];
            string args2 = "";
            if (sub == "자율" || sub == "동아리" || sub == "봉사" || sub == "진로" || sub == "안전")
            {
                if (ayear == "1" || ayear == "2" || ayear == "3" || ayear == "4")
                {
                    if (sub == "자율")
                    {
                        sub = "자율⋅자치";
                    }
                }

                if (sub == "안전")
                {
                    args2 = "안전한생활";
                }
                else
                {
                    args2 = sub + "활동";
                }
                sub = "창체";
            }

            string args = syear + "レ" + arg_hakgi + "レ" + sub + "レ" + args2;
            int adjmax = 7;
            int dbvalue = 50;
            int enuri = 200;

            bool re = insert_work_pre(jgiho, htitle, pjj, dbfile, adjmax, dbvalue, enuri, args, syear, arg_hakgi, true);

            return re;
        }


        //인정활동
        private bool insert_to_gybook_sj2(string pjj, string htitle, string jgiho, string dbfile, string syear, string arg_hakgi)
        {
            // args is the first character of the last '-' segment of the title.
            string[] y_nae = htitle.Split('-');
            string sub = y_nae[y_nae.Length - 1][0].ToString();
            string args = sub;
            int adjmax = 7;
            int dbvalue = 50;
            int enuri = 200;

            bool re = insert_work_pre(jgiho, htitle, pjj, dbfile, adjmax, dbvalue, enuri, args, syear, arg_hakgi, true);

            return re;
        }

        //지도계획
        private bool insert_to_gybook_jujae(string pjj, string htitle, string jgiho, string dbfile, string syear, string arg_hakgi)
        {
            //판단부
            string args = "";
            // args stays empty here; for vjuj, insert_work_pre replaces it with the text typed
            // into its dialog.
            int adjmax = 7;
            int dbvalue = 50;
            int enuri = 200;

            bool re = insert_work_pre(jgiho, htitle, pjj, dbfile, adjmax, dbvalue, enuri, args, syear, arg_hakgi,true);

            return re;
        }

        //경쟁선발입상
        private bool insert_to_gybook_xsp(string pjj, string htitle, string jgiho, string dbfile, string syear, string arg_hakgi)
        {
            // The dispatcher only sends codes longer than four characters, so this guard applies
            // to other callers; pjj[3] needs at least four.
            if (pjj.Length < 4)
            {
                return false;
            }
            string sub = pjj[3].ToString();
            string args = sub;
            int adjmax = 7;
            int dbvalue = 50;
            int enuri = 200;

            bool re = insert_work_pre(jgiho, htitle, pjj, dbfile, adjmax, dbvalue, enuri, args, syear, arg_hakgi,true);

            return re;
        }

        //재구성프로그램
        private bool insert_to_gybook_jaegusung2(string pjj, string htitle, string jgiho, string dbfile, string syear, string arg_hakgi)
        {
            string[] y_nae = htitle.Split('-');
            string sub = y_nae[y_nae.Length - 1][0].ToString();
            string args = sub;
            int adjmax = 7;
            int dbvalue = 50;
            int enuri = 200;

            bool re = insert_work_pre(jgiho, htitle, pjj, dbfile, adjmax, dbvalue, enuri, args, syear, arg_hakgi,true);

            return re;
        }

        // 삽입 전 확인창
        private bool insert_work_pre(string jgiho, string htitle, string pjj, string dbfile, int adjmax, int dbvalue, int enuri, string args, string arg_year, string arg_hakgi, bool adj_height)
        {
            // 15 + 7 + 50 + 200 = 272 with the usual sizes. The fixed calls in insert_work pass
            // 1+1+1+1+1+5+5 = 15 to set_prggressbar1_value.
            this.progressBar1.Maximum = 15 + adjmax + dbvalue + enuri;
            this.progressBar1.Value = 0;

            // pjj chooses the confirmation dialog and its Jj value. A cancelled dialog returns
            // false before the document is touched. Codes not listed, such as "sjj4_dt", get the
            // plain pop_insertok.
            if (pjj == "xs3" || pjj == "xs3y" || pjj == "xs2" || pjj == "xs1")
            {
                pop_insertok_sisu p_i_s = new pop_insertok_sisu();
                p_i_s.Nae = htitle;
                p_i_s.Db_name = dbfile;
                if (p_i_s.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
            }
            else if (pjj == "vjuj")
            {
                pop_insertok_juj p_i_j = new pop_insertok_juj();
                p_i_j.Db_name = dbfile;
                if (p_i_j.ShowDialog() == DialogResult.OK)
                {
                    // The typed text becomes args, the title becomes that text plus "-지도계획", and
                    // the id gains "&" plus the text, so the final id is only known here. That is
                    // why the duplicate check is repeated.
                    args = p_i_j.Nae.Trim();
                    htitle = args + "-지도계획";
                    jgiho = jgiho + "&" + args;

                    //이미 삽입된 지도계획인지 확인하기
                    if (is_in_samebookmark(jgiho, axHwpCtrl1))
                    {
                        kjuclass.Form1 f_p_m = new kjuclass.Form1(3, true, "이미 해당양식이 교육과정에 삽입되어있습니다. 해당양식으로 이동할까요?", "이동", "삭제", "취소", kjuclass.Form1.poptext_aligion.보통);

                        f_p_m.kju_margin_x = 20;
                        f_p_m.kju_image_view = true;
                        f_p_m.kju_image_size = new Size(40, 40);
                        f_p_m.kju_image = kjuclass.Form1.image_selection.물음표;
                        f_p_m.kju_Parent_location = this.Location;
                        f_p_m.kju_Parent_size = this.Size;
                        f_p_m.kju_X_move = -10;

                        DialogResult dr = f_p_m.ShowDialog();

                        if (dr == DialogResult.Yes)
                        {
                            goto_bookmark(jgiho, 10);

                            this.axHwpCtrl1.Focus();
                            return false;
                        }
                        else if (dr == DialogResult.No)
                        {
                            delete_insert_yangsic(jgiho, axHwpCtrl1);
                            load_sm_bookmark();
                            return false;
                        }
                        else if (dr == DialogResult.Cancel)
                        {
                            this.axHwpCtrl1.Focus();
                            return false;
                        }
                        f_p_m.Dispose();
                    }
                }
                else
                {
                    return false;
                }
            }
            else if (pjj == "sjj1" || pjj == "sjj2" || pjj == "sjj3" || pjj == "sjj4" || pjj == "sjj5" || pjj == "sjj6")
            {
                pop_insertok_sisu p_i_s = new pop_insertok_sisu();
                p_i_s.Nae = htitle;
                p_i_s.Db_name = dbfile;
                p_i_s.Jj = "1";
                if (p_i_s.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
            }
            else if (pjj == "sjaos1" || pjj == "sjaos2" || pjj == "sjaos3")
            {
                pop_insertok_sisu p_i_s = new pop_insertok_sisu();
                p_i_s.Nae = htitle;
                p_i_s.Db_name = dbfile;
                p_i_s.Jj = "1a";
                if (p_i_s.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
            }
            else if (pjj == "vsj")
            {
                pop_insertok_sj p_i_sj = new pop_insertok_sj();
                p_i_sj.Nae = htitle;
                p_i_sj.Db_name = dbfile;
                p_i_sj.Jj = "2";
                if (p_i_sj.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
            }
            else if (pjj == "vsj2")
            {
                pop_insertok_sj p_i_sj = new pop_insertok_sj();
                p_i_sj.Nae = htitle;
                p_i_sj.Db_name = dbfile;
                p_i_sj.Jj = "3";
                if (p_i_sj.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
            }
            else if (pjj == "ytime" || pjj == "ytime_dt")
            {
                pop_insertok_sisu p_i_s = new pop_insertok_sisu();
                p_i_s.Nae = htitle;
                p_i_s.Db_name = dbfile;
                p_i_s.Jj = "3";
                if (p_i_s.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
            }
            else if (pjj == "vh1" || pjj == "vh1a" || pjj == "vh2" || pjj == "vh3" || pjj == "vh4")
            {
                pop_insertok_sisu p_i_s = new pop_insertok_sisu();
                p_i_s.Nae = htitle;
                p_i_s.Db_name = dbfile;
                p_i_s.Jj = "4";
                if (p_i_s.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
            }
            else if (pjj == "ssin1" || pjj == "ssin3" || pjj == "ssin5")
            {
                pop_insertok_sisu p_i_s = new pop_insertok_sisu();
                p_i_s.Nae = htitle;
                p_i_s.Db_name = dbfile;
                p_i_s.Jj = "5";
                if (p_i_s.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
            }
            else if (pjj == "vjujaea_an" || pjj == "vjujaea_bum" || pjj == "vjujaea_buman")
            {
                pop_insertok_bum p_i_b = new pop_insertok_bum();
                p_i_b.Nae = htitle;
                p_i_b.Db_name = dbfile;
                if (pjj == "vjujaea_an")
                {
                    p_i_b.Jj = "0";
                }
                else
                {
                    p_i_b.Jj = "1";
                }
                if (p_i_b.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
            }
            else
            {
                pop_insertok p_i = new pop_insertok();
                p_i.Nae = htitle;
                p_i.Db_name = dbfile;
                if (p_i.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
            }

            // panel_pro is hidden whatever insert_work returns; it is not reached when a dialog
            // was cancelled.
            bool re = insert_work(pjj, jgiho, this.open_gy_pathfilename, dbfile, adjmax, dbvalue, htitle, args, arg_year, arg_hakgi, adj_height);
            this.panel_pro.Visible = false;
            return re;
        }

        // 양식 삽입 작업
        private bool insert_work(string pjj, string jgiho, string gfile, string dbfile, int adjmax, int dbvalue, string yangsicname, string args, string arg_year, string arg_hakgi, bool adj_height)
        {
            try
            {
                // The data file is resolved first. If it is missing, it is copied from the
                // relative folder hdb2 using the possibly suffixed file name.
                dbfile = fix_dbfile(pjj, dbfile, arg_year, arg_hakgi);
                string dbname = Path.GetFileName(dbfile);
                if (!File.Exists(dbfile))
                {
                    File.Copy("hdb2\\" + dbname, dbfile, true);
                }

                // Working copy in bin3 that gets margins and content, and output path in bin that
                // is pasted into the document. An empty name means the copy could not be prepared.
                string edit_file = get_copyfilename(dbname, "bin3");
                if (edit_file == "")
                {
                    show_popup_message("데이터파일을 복사하지 못했습니다. 스쿨마스터를 종료하신 후에 다시시도해 보세요.", kjuclass.Form1.image_selection.경고);
                    this.axHwpCtrl1.Focus();
                    return false;
                }

                string save_file = get_copyfilename(dbname, "bin");
                if (save_file == "")
                {
                    show_popup_message("데이터파일을 복사하지 못했습니다. 스쿨마스터를 종료하신 후에 다시시도해 보세요.", kjuclass.Form1.image_selection.경고);
                    this.axHwpCtrl1.Focus();
                    return false;
                }

                // Marker field for the insertion point. Any field already carrying this name is
                // renamed to "" first, so MoveToField finds only the new position.
                string field_name = "##0_insert_bookmark_0##";
                this.axHwpCtrl1.SuspendLayout();
                if (axHwpCtrl1.FieldExist(field_name))
                {
                    axHwpCtrl1.RenameField(field_name, "");
                }
                set_prggressbar1_value(1);

                //표가 선택되어 있으면 지우기
                if (is_table(axHwpCtrl1))
                {
                    // With SelectionMode "4" the selection is deleted directly; otherwise the
                    // caret selects the control in front of it and then deletes it.
                    if (axHwpCtrl1.SelectionMode.ToString() == "4")
                    {
                        axHwpCtrl1.Run("Delete");
                    }
                    else
                    {
                        axHwpCtrl1.Run("SelectCtrlFront");
                        axHwpCtrl1.Run("Delete");
                    }
                }

                // No parent control calls Insert with "tbl", and a table parent marks the current
                // cell with the field name. Any other container stops with a message and returns
                // false.
                HWPCONTROLLib.DHwpCtrlCode parent_ctrl = (HWPCONTROLLib.DHwpCtrlCode)axHwpCtrl1.ParentCtrl;
                if (parent_ctrl == null)
                {
                    axHwpCtrl1.Insert("tbl");
                }
                else if (parent_ctrl.ctrlid == "tbl")
                {
                    axHwpCtrl1.SetCurFieldName(field_name);
                }
                else
                {
                    show_popup_message("양식을 삽입할 곳은 빈 곳이나 테이블의 셀을 클릭하시기 바랍니다.", kjuclass.Form1.image_selection.경고);
                    this.axHwpCtrl1.Focus();
                    return false;
                }

                axHwpCtrl1.MoveToField(field_name);
                // Measured at the marker. The result both triggers find_field_copytop2 and sets
                // the clipboard paste and delete flags of simple_hy.
                bool is_notfirst = isnotfirstline_page();

                this.panel_pro.Visible = true;
                this.panel_pro.Size = new Size(this.panel_pro.Size.Width, 45);
                string pro_text = "《 " + yangsicname + " 》양식을 삽입하고 있습니다.....";
                Graphics g = panel_pro.CreateGraphics();
                g.DrawString(pro_text, this.Font, System.Drawing.Brushes.Black, 5, 8);
                g.Dispose();

                set_prggressbar1_value(1);
                set_prggressbar1_value(1);

                //여백정보 적용
                List<string> blank_info = get_page_blank_info("");
                File.Copy(dbfile, edit_file, true);
                Form1 f_blank = new Form1();
                f_blank.set_page_blank_from_file(blank_info, edit_file, true);
                f_blank.Dispose();
                set_prggressbar1_value(1);

                if (is_notfirst)
                {
                    find_field_copytop2("", field_name);
                }
                set_prggressbar1_value(1);

                // simple_hy receives the edit and save paths, the id, the size values and args.
                // Its progress events feed this form's handlers. do_print runs before clear_hwp,
                // and the object is disposed after both.
                simple_hy.Form1 s_hy = new simple_hy.Form1(pjj);
                s_hy.Edit_filename = edit_file;
                s_hy.Edit_savefilename = save_file;
                s_hy.Pjj_yid = jgiho;
                s_hy.Edit_adjmaxnum = adjmax;
                s_hy.Edit_adjheight = adj_height;
                s_hy.Edit_dbnum = dbvalue;
                s_hy.Pjj_arg1 = args;
                s_hy.Pjj_arg_year = arg_year;
                s_hy.Pjj_arg_hakgi = arg_hakgi;
                s_hy.Edit_past_clipboard = is_notfirst;
                s_hy.Edit_dell_clipboard = is_notfirst;
                s_hy.FormSendEvent += new simple_hy.Form1.FormSendDataHandler(ProgressEventresiver);
                s_hy.FormSendEvent_max += new simple_hy.Form1.FormSendDataHandler_max(ProgressEventresiver_max);
                s_hy.do_print();
                s_hy.clear_hwp();
                s_hy.Dispose();
                set_prggressbar1_value(5);

                // Pastes the produced bin file at the marker field in the main control.
                find_field_insertfile2("", field_name, save_file, false, false, true, axHwpCtrl1);
                set_prggressbar1_value(5);

                // Pairs with the SuspendLayout at the start; the bookmark list is reloaded after
                // the paste.
                this.axHwpCtrl1.ResumeLayout(false);
                set_prggressbar1_valuemax();
                this.axHwpCtrl1.Focus();
                load_sm_bookmark();
                return true;
            }
            catch
            {
                // Any exception in the steps above ends here with a message and false; the caller
                // then hides panel_pro.
                show_popup_message("해당 양식을 삽입하는 과정에서 오류가 발생했습니다. 작업한 내용을 저장하시고 스쿨마스터를 종료하신 후에 다시 시도해 보세요.", kjuclass.Form1.image_selection.경고);
                this.axHwpCtrl1.Focus();
                return false;
            }
        }
        #endregion

    }
}
