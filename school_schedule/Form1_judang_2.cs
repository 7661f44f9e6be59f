/*
 * Handles the actions behind the schedule grids' context menu: opening, marking done, undoing
 * done, hiding, showing, editing and deleting an entry, plus permission checks, a local database
 * lookup, help and UDP broadcasting. Entries are 'レ'-delimited record strings keyed by a serial.
 * Each menu handler picks the grid that belongs to the active tab and reads the serial from column
 * c8 of the selected row, or from the selected cell's AuxValue in iGrid1c2. It then either updates
 * the local lists aa_done and aa_hide, or calls the web service and patches the cached records.
 * Entries whose category is "공문보고" keep their done flag on the server; all other entries keep it
 * only in aa_done. Changes that other users must see are announced by broadcasting udp_head2 +
 * "0", so start_udp_searve must run first to build that prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Threading;
using System.Xml.XPath;
using System.Net;
using System.Net.Sockets;
using TenTec.Windows.iGridLib;
using dravalio.schoolmaster.kjuclass;

namespace dravalio.schoolmaster.school_schedule
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Sets up the context menu for one entry before it opens; writer is the entry's author,
        /// sno its serial and damdang its assignee text. An empty writer enables every item and
        /// returns at once, so the Visible states stay as they were for the previously clicked
        /// entry.
        /// </summary>
        private void set_contexmenu_iljung(string writer, string sno, string damdang)
        {
            if (writer == "")
            {
                수정ToolStripMenuItem.Enabled = 삭제ToolStripMenuItem.Enabled =
                    완료처리ToolStripMenuItem.Enabled = 완료취소ToolStripMenuItem.Enabled =
                    숨기기ToolStripMenuItem.Enabled = 보이기ToolStripMenuItem.Enabled = 내용보기ToolStripMenuItem.Enabled = true;
                return;
            }

            //모두 초기화
            수정ToolStripMenuItem.Enabled = 삭제ToolStripMenuItem.Enabled =
                    완료처리ToolStripMenuItem.Enabled = 완료취소ToolStripMenuItem.Enabled =
                    숨기기ToolStripMenuItem.Enabled = 보이기ToolStripMenuItem.Enabled = 내용보기ToolStripMenuItem.Enabled = true;

            // Only 관리자, the writer, or a user whose name appears in the damdang text may edit or
            // delete. Contains is a plain substring test, so the name can match anywhere in that
            // text.
            if (aa_name == "관리자" || aa_name == writer || damdang.Contains(aa_name))
            {
                수정ToolStripMenuItem.Enabled = 삭제ToolStripMenuItem.Enabled = true;
            }
            else
            {
                수정ToolStripMenuItem.Enabled = 삭제ToolStripMenuItem.Enabled = false;
            }

            // An empty damdang, or one ending in a comma, re-enables 수정 for every user. This is
            // the same comma rule that can_edit applies; 삭제 keeps the state set above.
            if (damdang == "" || damdang[damdang.Length - 1].ToString() == ",")
            {
                수정ToolStripMenuItem.Enabled = true;
            }
            
            // Of each pair of items, only the one that would change the entry's state is shown,
            // judged from the local aa_hide list.
            if (aa_hide.Contains(sno))
            {
                숨기기ToolStripMenuItem.Visible = false;
                보이기ToolStripMenuItem.Visible = true;
            }
            else
            {
                숨기기ToolStripMenuItem.Visible = true;
                보이기ToolStripMenuItem.Visible = false;
            }

            // For ordinary entries the done state comes from aa_done; the "공문보고" block below
            // overrides this result.
            if (aa_done.Contains(sno))
            {
                완료처리ToolStripMenuItem.Visible = false;
                완료취소ToolStripMenuItem.Visible = true;
            }
            else
            {
                완료처리ToolStripMenuItem.Visible = true;
                완료취소ToolStripMenuItem.Visible = false;
            }

            // Spaces are removed before the comparison, so " 공문 보고" also qualifies. For these
            // entries only a stored hakdone value of "1" counts as done.
            if (get_ww_nae_from_bunryu(sno).Replace(" ", "") == "공문보고")
            {
                if (get_ww_nae_from_hakdone(sno) == "1")
                {
                    완료처리ToolStripMenuItem.Visible = false;
                    완료취소ToolStripMenuItem.Visible = true;
                }
                else
                {
                    완료처리ToolStripMenuItem.Visible = true;
                    완료취소ToolStripMenuItem.Visible = false;
                }
            }

            // Hiding and showing are not offered on the 검색 tab; the 숨기기 and 보이기 handlers have no
            // branch for iGrid_search.
            if (tabControl1.SelectedTab.Text == "검색")
            {
                숨기기ToolStripMenuItem.Visible = false;
                보이기ToolStripMenuItem.Visible = false;
            }
        }
        /// <summary>
        /// Opens the entry selected in the active grid; view_iljungform works from the selection,
        /// not from where the menu was opened.
        /// </summary>
        private void 내용보기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            view_iljungform();
        }        
        /// <summary>
        /// The grid is taken from sender, so any iGrid wired to this handler works. Header clicks
        /// (negative row) are ignored, c8 values "" and "-1" do nothing, and "-2" starts
        /// add_gong_iljung instead of opening an entry.
        /// </summary>
        private void IGrid1_CellDoubleClick(object sender, iGCellDoubleClickEventArgs e)
        {
            if (e.RowIndex < 0) return;
            string c8 = ((iGrid)sender).Cells[e.RowIndex, "c8"].Value.ToString();
            if (c8 == "" || c8 == "-1") return;

            if (c8 == "-2")
            {
                add_gong_iljung();
                return;
            }
                        
            // view_iljungform reads the grid's selected row, not e.RowIndex, so it relies on the
            // double-click having selected that row.
            view_iljungform();
        }
        /// <summary>
        /// Opens view_iljungForm4 for the selected entry. When the dialog reports a change, it may
        /// offer to mark the entry done, then reloads and broadcasts. Grid choice: tab 0 with
        /// sub-tab 1 uses iGrid1c, tab 0 with sub-tab 2 uses iGrid1c2, tab 1 uses iGrid_reply, a
        /// tab titled 검색 uses iGrid_search, and anything else uses iGrid1.
        /// </summary>
        private void view_iljungform()
        {
            bool igc2_data = false;
            iGrid ssgrid = iGrid1;

            //오늘일정
            if (tabControl1.SelectedIndex == 0)
            {
                if (tabControl_0.SelectedIndex == 1)
                {
                    ssgrid = iGrid1c;
                }
                else if (tabControl_0.SelectedIndex == 2)
                {
                    ssgrid = iGrid1c2;
                    igc2_data = true;
                }
            }
            else if (tabControl1.SelectedIndex == 1)//회신
            {
                ssgrid = iGrid_reply;
            }
            else if (tabControl1.SelectedTab.Text == "검색")
            {
                ssgrid = iGrid_search;
            }

            string nn = "";

            // iGrid1c2 keeps the serial in the selected cell's AuxValue. The other grids keep it
            // in column c8 of the selected row, whose index is also stored in
            // igrid_clicked_rowidx.
            if (igc2_data)
            {
                if (ssgrid.SelectedCells.Count == 0) return;
                nn = ssgrid.SelectedCells[0].AuxValue.ToString();
            }
            else
            {
                if (ssgrid.SelectedRows.Count == 0) return;
                int ii = ssgrid.SelectedRows[0].Index;
                igrid_clicked_rowidx = ii;
                if (igrid_clicked_rowidx == -1) return;
                nn = ssgrid.Cells[igrid_clicked_rowidx, "c8"].Value.ToString();
            }

            if (nn == "") return;
            // Any serial beginning with '-' is rejected, which covers the "-1" and "-2" values
            // handled by the double-click handlers.
            if (nn[0].ToString() == "-")
            {
                return;
            }
                        
            string fullstr = "";

            // The full record is looked up by serial. An empty result means the serial is not in
            // the loaded data, and nothing opens.
            fullstr = get_ww_nae_from_sno(nn);
            if (fullstr == "") return;

            view_iljungForm4 wf =
                new view_iljungForm4();

            wf.Ee_nn = fullstr;
            wf.Ee_hakyundo = gg_hakyundo;
            wf.Ee_hak_sno = aa_hak_sno;
            wf.Ee_name = aa_name;

            // On the 검색 tab the dialog is told to load replies itself; on other tabs it is handed
            // the reply lists the form already holds.
            if (tabControl1.SelectedTab.Text == "검색")
            {
                wf.Ee_load_reply = true;
            }
            else
            {
                wf.Ee_reply_all = ww_iljung_reply_all;
                wf.Ee_reply_sno = ww_iljung_reply_sno;

            }
                        
            // replysno is cleared before the dialog opens, so the comparison afterwards matches
            // only if nn was written to it while the dialog was open.
            inicls.IniControl.setIni(".\\ssj.ini", "ssset", "replysno", "");
            
            wf.ShowDialog();
            if (wf.Ee_changed)
            {               
                // The offer to mark done appears only when replysno equals this serial and the
                // entry is not yet done. For "공문보고" entries that means hakdone is not "1"; for
                // others it means another user wrote the entry and it is not in aa_done.
                bool done_chg = false;
                if (inicls.IniControl.getIni(".\\ssj.ini", "ssset", "replysno") == nn)
                {
                    if (get_ww_nae_from_bunryu(nn).Replace(" ", "") == "공문보고")
                    {
                        if (get_ww_nae_from_hakdone(nn) != "1") done_chg = true;
                    }
                    else
                    {
                        if (get_ww_nae_from_writer(nn) != aa_name && !aa_done.Contains(nn)) done_chg = true;
                    }
                }

                bool ask_done_yes = false;
                if (done_chg)
                {                  
                    // A Yes/No/Cancel prompt placed relative to the top-level window; only Yes
                    // leads to marking the entry done.
                    kjuclass.Form1 kjf = new kjuclass.Form1(2, true, "완료처리 할까요?", "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.c)
                        { kju_margin_x = 20, kju_image_view = true, kju_image_size = new Size(40, 40),
                            kju_image = kjuclass.Form1.image_selection.info1, kju_Parent_location = this.TopLevelControl.Location,
                            kju_Parent_size = this.TopLevelControl.Size, kju_X_move = -10 };
                    DialogResult result4 = kjf.ShowDialog();
                    if (result4 == DialogResult.Yes)
                    {
                        ask_done_yes = true;
                    }
                    kjf.Dispose();
                }
                if (ask_done_yes)
                {
                    // false suppresses dodo_done's own broadcast, because a broadcast is sent
                    // unconditionally a few steps later.
                    dodo_done(nn, false);
                }
                
                refresh_iljung();

                // replysno is cleared again so that a later dialog does not find this serial still
                // stored there.
                inicls.IniControl.setIni(".\\ssj.ini", "ssset", "replysno", "");
                send_to_brodecast_udp_asc(udp_head2 + "0");

                //최소화에서 끌어올림
                this.Opacity = 1;
            }
        }
        /// <summary>
        /// Marks the selected entry done, choosing the grid and serial exactly as view_iljungform
        /// does. Afterwards it reloads the grids and re-runs pandan_myrequest_isin so the request
        /// state follows the new done list.
        /// </summary>
        private void 완료처리ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool igc2_data = false;
            iGrid ssgrid = iGrid1;
            if (tabControl1.SelectedIndex == 0)
            {
                if (tabControl_0.SelectedIndex == 1)
                {
                    ssgrid = iGrid1c;
                }
                else if (tabControl_0.SelectedIndex == 2)
                {
                    ssgrid = iGrid1c2;
                    igc2_data = true;
                }
            }
            else if (tabControl1.SelectedIndex == 1) ssgrid = iGrid_reply;
            else if (tabControl1.SelectedTab.Text == "검색")
            {
                ssgrid = iGrid_search;
            }

            string nn = "";

            if (igc2_data)
            {
                if (ssgrid.SelectedCells.Count == 0) return;
                nn = ssgrid.SelectedCells[0].AuxValue.ToString();
            }
            else
            {
                if (ssgrid.SelectedRows.Count == 0) return;
                int ii = ssgrid.SelectedRows[0].Index;
                igrid_clicked_rowidx = ii;
                if (igrid_clicked_rowidx == -1) return;
                nn = ssgrid.Cells[igrid_clicked_rowidx, "c8"].Value.ToString();
            }

            if (nn == "") return;
            if (nn[0].ToString() == "-")
            {
                return;
            }

            dodo_done(nn,true);
            reload_data_auto();
            pandan_myrequest_isin();
            this.Opacity = 1;
        }        
        /// <summary>
        /// For "공문보고" entries the done flag lives on the server. The serial is dropped from aa_done
        /// and ww_iljung_myrequest_list and the server is set to "1". Only if that succeeds are the
        /// cached records patched and, when send_udp_message is true, a broadcast sent. Other
        /// categories are simply added to aa_done, with done_changed raised.
        /// </summary>
        private void dodo_done(string sno, bool send_udp_message)
        {
            if (get_ww_nae_from_bunryu(sno).Replace(" ", "") == "공문보고")
            {
                remove_mydonelist(sno);
                remove_ww_iljung_myrequest_list(sno);
                if (update_hakdone_webdb(sno, "1"))
                {
                    edit_webnae_hakdone(sno, "1");
                    if (send_udp_message) send_to_brodecast_udp_asc(udp_head2 + "0");
                }
            }
            else
            {
                aa_done.Add(sno);
                done_changed = true;
            }
        }
        /// <summary>
        /// Undoes done for the selected entry. "공문보고" entries are reset to "0" on the server and
        /// broadcast on success. For every category, one occurrence of the serial is then removed
        /// from aa_done.
        /// </summary>
        private void 완료취소ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool igc2_data = false;
            iGrid ssgrid = iGrid1;
            if (tabControl1.SelectedIndex == 0)
            {
                if (tabControl_0.SelectedIndex == 1)
                {
                    ssgrid = iGrid1c;
                }
                else if (tabControl_0.SelectedIndex == 2)
                {
                    ssgrid = iGrid1c2;
                    igc2_data = true;
                }
            }
            else if (tabControl1.SelectedIndex == 1) ssgrid = iGrid_reply;
            else if (tabControl1.SelectedTab.Text == "검색")
            {
                ssgrid = iGrid_search;
            }

            string nn = "";

            if (igc2_data)
            {
                if (ssgrid.SelectedCells.Count == 0) return;
                nn = ssgrid.SelectedCells[0].AuxValue.ToString();
            }
            else
            {
                if (ssgrid.SelectedRows.Count == 0) return;
                int ii = ssgrid.SelectedRows[0].Index;
                igrid_clicked_rowidx = ii;
                if (igrid_clicked_rowidx == -1) return;
                nn = ssgrid.Cells[igrid_clicked_rowidx, "c8"].Value.ToString();
            }

            if (nn == "") return;
            if (nn[0].ToString() == "-")
            {
                return;
            }

            if (get_ww_nae_from_bunryu(nn).Replace(" ", "") == "공문보고")
            {
                remove_mydonelist(nn);
                if (update_hakdone_webdb(nn, "0"))
                {
                    edit_webnae_hakdone(nn, "0");
                    send_to_brodecast_udp_asc(udp_head2 + "0");
                }
            }

            // For "공문보고" entries, remove_mydonelist has already removed one occurrence, so this
            // step removes another only if the serial was listed twice.
            int sn1 = aa_done.IndexOf(nn);
            if (sn1 != -1)
            {
                aa_done.RemoveAt(sn1);
                done_changed = true;
            }
            reload_data_auto();
            pandan_myrequest_isin();
            this.Opacity = 1;
        }
        /// <summary>
        /// Removes only the first occurrence of sno; done_changed is raised only if something was
        /// actually removed.
        /// </summary>
        private void remove_mydonelist(string sno)
        {
            int sn1 = aa_done.IndexOf(sno);
            if (sn1 != -1)
            {
                aa_done.RemoveAt(sn1);
                done_changed = true;
            }
        }
        /// <summary>
        /// Removes the first occurrence of sno from the request list, without raising any change
        /// flag.
        /// </summary>
        private void remove_ww_iljung_myrequest_list(string sno)
        {
            int sn1 = ww_iljung_myrequest_list.IndexOf(sno);
            if (sn1 != -1)
            {
                ww_iljung_myrequest_list.RemoveAt(sn1);
            }
        }
        /// <summary>
        /// Sends the serial, aa_hak_sno and the new value joined by 'レ'; for example, "120", "7"
        /// and "1" give "120レ7レ1". It returns true only when the service answers exactly "1".
        /// </summary>
        private bool update_hakdone_webdb(string sno, string jj)
        {
            string date1 = sno + "レ" +  
                aa_hak_sno + "レ" + 
                jj;
            
            dravalio.web_hamsu_ss.Form1 wf1 = new dravalio.web_hamsu_ss.Form1(1);
            string rrr = wf1.ss_update_iljung_hakdone_webdb(date1);
            wf1.Dispose();

            if (rrr == "1") return true;
            else return false;
        }
        /// <summary>
        /// Patches the cached copies so the grids show the new value without refetching. In
        /// ww_iljung_web, the first record whose field 0 equals sno has field 19 replaced by jj. In
        /// ww_iljung, the first record whose field 2 equals sno has field 13 replaced.
        /// </summary>
        private void edit_webnae_hakdone(string sno, string jj)
        {
            string inae = "";
            int wcount = -1;
            for (int i = 0; i < ww_iljung_web.Count; i++)
            {
                string[] daa = ww_iljung_web[i].Split('レ');
                if (daa[0] == sno)
                {
                    // The record is rebuilt by appending each field plus 'レ', then trimming the
                    // final 'レ'. With 21 fields, fields 0–18 and 20 are copied and field 19
                    // becomes jj; a record with 19 or fewer fields is written back unchanged.
                    for (int j = 0; j < daa.Length; j++)
                    {
                        if (j == 19)
                        {
                            inae += jj + "レ";
                        }
                        else
                        {
                            inae += daa[j] + "レ";
                        }
                    }
                    inae = inae.Substring(0, inae.Length - 1);
                    wcount = i;
                    break;
                }
            }
            // inae stays empty only when no record matched, so wcount always holds a valid index
            // whenever it is used here.
            if (inae != "")
            {
                ww_iljung_web[wcount] = inae;
            }

            inae = "";
            wcount = -1;
            for (int i = 0; i < ww_iljung.Count; i++)
            {
                string[] daa = ww_iljung[i].Split('レ');
                if (daa[2] == sno)
                {
                    for (int j = 0; j < daa.Length; j++)
                    {
                        if (j == 13)
                        {
                            inae += jj + "レ";
                        }
                        else
                        {
                            inae += daa[j] + "レ";
                        }
                    }
                    inae = inae.Substring(0, inae.Length - 1);
                    wcount = i;
                    break;
                }
            }
            if (inae != "")
            {
                ww_iljung[wcount] = inae;
            }
        }
        /// <summary>
        /// Hides the selected entry by adding its serial to aa_hide, reloading, and raising
        /// hide_changed. With no 검색 branch, any tab other than 0 or 1 reads from iGrid1.
        /// </summary>
        private void 숨기기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool igc2_data = false;
            iGrid ssgrid = iGrid1;
            if (tabControl1.SelectedIndex == 0)
            {
                if (tabControl_0.SelectedIndex == 1)
                {
                    ssgrid = iGrid1c;
                }
                else if (tabControl_0.SelectedIndex == 2)
                {
                    ssgrid = iGrid1c2;
                    igc2_data = true;
                }
            }
            else if (tabControl1.SelectedIndex == 1) ssgrid = iGrid_reply;

            string nn = "";

            if (igc2_data)
            {
                if (ssgrid.SelectedCells.Count == 0) return;
                nn = ssgrid.SelectedCells[0].AuxValue.ToString();
            }
            else
            {
                if (ssgrid.SelectedRows.Count == 0) return;
                int ii = ssgrid.SelectedRows[0].Index;
                igrid_clicked_rowidx = ii;
                if (igrid_clicked_rowidx == -1) return;
                nn = ssgrid.Cells[igrid_clicked_rowidx, "c8"].Value.ToString();
            }

            if (nn == "") return;
            if (nn[0].ToString() == "-")
            {
                return;
            }

            // There is no duplicate check here; the menu offers 숨기기 only when the serial is not
            // already in aa_hide.
            aa_hide.Add(nn);
            
            reload_data_auto();
            pandan_myrequest_isin();
            hide_changed = true;
        }
        /// <summary>
        /// Shows the entry again by removing the first occurrence of its serial from aa_hide, then
        /// reloading.
        /// </summary>
        private void 보이기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool igc2_data = false;
            iGrid ssgrid = iGrid1;
            if (tabControl1.SelectedIndex == 0)
            {
                if (tabControl_0.SelectedIndex == 1)
                {
                    ssgrid = iGrid1c;
                }
                else if (tabControl_0.SelectedIndex == 2)
                {
                    ssgrid = iGrid1c2;
                    igc2_data = true;
                }
            }
            else if (tabControl1.SelectedIndex == 1) ssgrid = iGrid_reply;

            string nn = "";
            if (igc2_data)
            {
                if (ssgrid.SelectedCells.Count == 0) return;
                nn = ssgrid.SelectedCells[0].AuxValue.ToString();
            }
            else
            {
                if (ssgrid.SelectedRows.Count == 0) return;
                int ii = ssgrid.SelectedRows[0].Index;
                igrid_clicked_rowidx = ii;
                if (igrid_clicked_rowidx == -1) return;
                nn = ssgrid.Cells[igrid_clicked_rowidx, "c8"].Value.ToString();
            }
            if (nn == "") return;
            if (nn[0].ToString() == "-")
            {
                return;
            }

            int sn1 = aa_hide.IndexOf(nn);
            if (sn1 != -1) aa_hide.RemoveAt(sn1);
            
            reload_data_auto();
            pandan_myrequest_isin();
            hide_changed = true;
        }
        /// <summary>
        /// Editing goes through edit_copy_iljung, with false selecting edit rather than copy.
        /// </summary>
        private void 수정ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            edit_copy_iljung(false);
        }
        /// <summary>
        /// Deletes the selected entry after confirmation. Unlike the other handlers, it does not
        /// reject empty or '-' serials here; such serials find no record and end at the popup.
        /// </summary>
        private void 삭제ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool igc2_data = false;
            iGrid ssgrid = iGrid1;
            if (tabControl1.SelectedIndex == 0)
            {
                if (tabControl_0.SelectedIndex == 1)
                {
                    ssgrid = iGrid1c;
                }
                else if (tabControl_0.SelectedIndex == 2)
                {
                    ssgrid = iGrid1c2;
                    igc2_data = true;
                }
            }
            else if (tabControl1.SelectedIndex == 1) ssgrid = iGrid_reply;
            else if (tabControl1.SelectedTab.Text == "검색")
            {
                ssgrid = iGrid_search;
            }

            string nn = "";

            if (igc2_data)
            {
                if (ssgrid.SelectedCells.Count == 0) return;
                nn = ssgrid.SelectedCells[0].AuxValue.ToString();
            }
            else
            {
                if (ssgrid.SelectedRows.Count == 0) return;
                int ii = ssgrid.SelectedRows[0].Index;
                igrid_clicked_rowidx = ii;
                if (igrid_clicked_rowidx == -1) return;
                nn = ssgrid.Cells[igrid_clicked_rowidx, "c8"].Value.ToString();
            }

            string fullstr = "";
            string udpsend = "";

            fullstr = get_ww_nae_from_sno(nn);
            if (fullstr == "")
            {
                show_popup_message("삭제할 항목이 잘못되었습니다.", kjuclass.Form1.image_selection.c);
                return;
            }

            string gul_title = "";

            // Field 3 supplies the title for the prompt and field 2 the broadcast flag. If the
            // record is too short, both stay empty: the prompt shows a blank title and no
            // broadcast follows.
            try
            {
                string[] daa = fullstr.Split('レ');
                gul_title = daa[3];
                udpsend = daa[2];
            }
            catch
            {

            }
           
            kjuclass.Form1 kjf = new kjuclass.Form1(2, true, "《" + gul_title + "》을 삭제하시겠습니까?  ", "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.c)
                { kju_margin_x = 20, kju_image_view = true, kju_image_size = new Size(40, 40),
                    kju_image = kjuclass.Form1.image_selection.info1, kju_Parent_location = this.TopLevelControl.Location,
                    kju_Parent_size = this.TopLevelControl.Size, kju_X_move = -10 };
            DialogResult result3 = kjf.ShowDialog();
            if (result3 != DialogResult.Yes)
            {
                if (result3 == DialogResult.No) return;
                if (result3 == DialogResult.Cancel) return;
            }
            kjf.Dispose();
            
            // Deletion checks can_dell and also removes replies. The view is refreshed only on
            // success, and a broadcast is sent only when field 2 is "0".
            if (dell_iljung_web(fullstr, aa_name, true, true))
            {
                refresh_iljung();

                if (udpsend == "0")
                {
                    send_to_brodecast_udp_asc(udp_head2 + "0");
                }
            }
        }
        /// <summary>
        /// Returns an empty string when can_edit refuses or the dialog is not confirmed with OK;
        /// otherwise it returns the edited record from Ee_jj. An empty result therefore means
        /// nothing changed.
        /// </summary>
        private string edit_iljung(string nae)
        {
            if (!can_edit(nae, aa_name))
            {
                show_popup_message("본 글은 작성한 본인만 수정이나 삭제를 할 수 있습니다.", kjuclass.Form1.image_selection.c);
                return "";
            }

            string rrr_nae = "";

            Form_add_injung af_injung =
                new Form_add_injung();

            af_injung.Ee_haksno = aa_hak_sno;
            af_injung.Ee_nae = nae;
            af_injung.Ee_writer = aa_name;
            af_injung.Ee_haksno = aa_hak_sno;
            af_injung.Ee_hakyundo = gg_hakyundo;
            af_injung.Ee_userlist = gg_web_userlist;
            af_injung.Ee_group_user = gg_group_user;
            af_injung.Ee_bunryu_list = gg_injung_bunryu_list;
            af_injung.Ee_dt_maxdate = dateTimePicker1.MaxDate;
            af_injung.Ee_dt_mindate = dateTimePicker1.MinDate;
            af_injung.Ee_gijun_yymmdd = today_string;

            if (af_injung.ShowDialog() == DialogResult.OK)
            {
                rrr_nae = af_injung.Ee_jj;
            }

            return rrr_nae;
        }
        /// <summary>
        /// Uses the same dialog as edit_iljung, with Ee_copy set and no can_edit check; an empty
        /// result again means the dialog was not confirmed.
        /// </summary>
        private string copy_iljung(string nae)
        {
            string rrr_nae = "";

            Form_add_injung af_injung =
                new Form_add_injung();

            af_injung.Ee_haksno = aa_hak_sno;
            af_injung.Ee_nae = nae;
            af_injung.Ee_writer = aa_name;
            af_injung.Ee_haksno = aa_hak_sno;
            af_injung.Ee_hakyundo = gg_hakyundo;
            af_injung.Ee_userlist = gg_web_userlist;
            af_injung.Ee_group_user = gg_group_user;
            af_injung.Ee_bunryu_list = gg_injung_bunryu_list;
            af_injung.Ee_dt_maxdate = dateTimePicker1.MaxDate;
            af_injung.Ee_dt_mindate = dateTimePicker1.MinDate;
            af_injung.Ee_gijun_yymmdd = today_string;
            af_injung.Ee_copy = true;

            if (af_injung.ShowDialog() == DialogResult.OK)
            {
                rrr_nae = af_injung.Ee_jj;
            }

            return rrr_nae;
        }

        /// <summary>
        /// Wraps one record in a new list, so the replies appended by the list overload never reach
        /// this caller.
        /// </summary>
        public bool dell_iljung_web(string nae, string username, bool check_candell, bool dell_reply)
        {
            List<string> lll = new List<string>();
            lll.Add(nae);
            return dell_iljung_web(lll, username, check_candell, dell_reply);
        }

        /// <summary>
        /// Deletes the records, and their replies when dell_reply is true, in one server request,
        /// then removes the attached server files. It returns false for an empty list, for the
        /// first record failing can_dell (nothing is deleted), or when the server's answer does not
        /// match.
        /// </summary>
        public bool dell_iljung_web(List<string> nae, string username,
            bool check_candell, bool dell_reply)
        {
            if (nae.Count == 0) return false;

            if (check_candell)
            {
                // Stops at the first record the user may not delete; the message title comes from
                // field 3, or from a shortened field 4.
                foreach (string aa3 in nae)
                {
                    if (!can_dell(aa3, username))
                    {                       
                        string[] daa1 = aa3.Split('レ');
                        show_popup_message("《 " + get_gul_title(daa1[3],daa1[4]) + " 》은 글을 작성한 본인만이 삭제할 수 있습니다.", kjuclass.Form1.image_selection.c);
                        return false;
                    }
                }
            }
                                    

            List<string> suhap_sno_list = new List<string>();
            
            // Replies, fetched by fields 0 and 1, are appended to nae itself, so a caller passing
            // its own list sees it grow. Records whose field 7 is "취합" are remembered as
            // field0_field16 for the extra cleanup after deletion.
            if (dell_reply)
            {
                List<string> all_reply_nae = new List<string>();
                foreach (string nn in nae)
                {
                    string[] daa1 = nn.Split('レ');
                    foreach (string aa3 in iljung_reply_nae_from_web(daa1[0], daa1[1]))
                    {
                        all_reply_nae.Add(aa3);
                    }

                    if (daa1[7] == "취합")//취합이면
                    {
                        suhap_sno_list.Add(daa1[0] + "_" + daa1[16]);
                    }
                }
                foreach (string nn in all_reply_nae) nae.Add(nn);
            }
            
            string web_nae = "", change_nae = "", web_nae_wisup = "", web_nae_file = "";
            
            // Builds parallel request strings. For example, serials "12" and "15" with field 1
            // values "a3" and "b4" give "12る15" and "3る4", and web_nae becomes "11", one "1" per
            // record.
            foreach (string nn in nae)
            {
                string[] daa1 = nn.Split('レ');
                
                web_nae_wisup += daa1[0] + "る";
                change_nae += daa1[1][daa1[1].Length - 1].ToString() + "る";
                //서버의 파일을 지우기 위해서, 삭제 파일 추가
                string[] daa2 = daa1[12].Split('ム');
                // Field 12 holds attachment entries separated by 'ム'. Each entry is split on 'コ',
                // and its second part is turned into a server path; entries with no second part,
                // or that yield no path, are skipped.
                foreach (string bb1 in daa2)
                {
                    if (bb1 == "") continue;
                    string[] daa3 = bb1.Split('コ');
                    if (daa3.Length < 2) continue;
                    string filepath = get_wfile_pathname(daa3[1]);
                    if (filepath == "") continue;
                    web_nae_file += filepath + "る";
                }
                web_nae += "1";
            }
            change_nae = change_nae.TrimEnd('る');
            web_nae_wisup = web_nae_wisup.TrimEnd('る');
            web_nae_file = web_nae_file.TrimEnd('る');

            dravalio.web_hamsu_ss.Form1 wf1 = new dravalio.web_hamsu_ss.Form1(1);
            // The service must return exactly one "1" per record. Any other answer counts as
            // failure, and no files are deleted.
            if (wf1.ss_del_iljung_webdb(web_nae_wisup, change_nae) == web_nae)
            {//서버에서 글을 지운다.
                if (suhap_sno_list.Count > 0)
                {
                    string zchg = "";
                    string zchg_sno = "";
                    // For example, cc2 "12_5" with aa_hak_sno "7" adds the path "c5/7_12" to the
                    // file list and "12" to the serial list passed to ss_del_suhap_all_webdb.
                    foreach (string cc2 in suhap_sno_list)
                    {
                        string[] daa = cc2.Split('_');
                        zchg += "c" + daa[1] + "/" + aa_hak_sno + 
                            "_" + daa[0] + "る";
                        zchg_sno += daa[0] + "る";
                    }
                    zchg = zchg.TrimEnd('る');
                    zchg_sno = zchg_sno.TrimEnd('る');

                    if (zchg != "")
                    {
                        web_nae_file += "る" + zchg;
                    }

                    wf1.ss_del_suhap_all_webdb(zchg_sno, aa_hak_sno, "");
                }
                // Files are removed only after the record deletion has been confirmed.
                wf1.ss_d_files(web_nae_file);
                
            }
            else
            {
                wf1.Dispose();
                show_popup_message("선택한 항목을 삭제하는 데 실패했습니다.", kjuclass.Form1.image_selection.d);
                return false;
            }

            wf1.Dispose();

            return true;
        }
       
        /// <summary>
        /// A single web call that returns the service's raw string for this user, year, school and
        /// jj.
        /// </summary>
        public string get_user_iljunggul_web(string username, string hakyundo, string haksno, string jj)
        {
            string ret1 = "";

            dravalio.web_hamsu_ss.Form1 wf1 = new dravalio.web_hamsu_ss.Form1(1);
            ret1 = wf1.ss_select_ssall_usergul(hakyundo, haksno, jj, username);
            wf1.Dispose();

            return ret1;

        }       
       
        /// <summary>
        /// For example, an empty a1 and a 15-character a2 return the first 10 characters plus
        /// "..."; an a2 of 12 characters or fewer is returned whole.
        /// </summary>
        private string get_gul_title(string a1, string a2)
        {
            if (a1 != "") return a1;
            if (a2.Length > 12) return a2.Substring(0, 10) + "...";
            else return a2;
        }
        /// <summary>
        /// 관리자 may always edit. A record with at least 19 fields is editable when field 13 is
        /// empty, contains the username, or ends with a comma, or when field 11 equals the
        /// username. Records with fewer than 19 fields are always editable.
        /// </summary>
        public bool can_edit(string wnn, string username)
        {
            if (username == "관리자") return true;

            string[] aa234 = wnn.Split('レ');
            if (aa234.Length >= 19)
            {
                if (aa234[13] == "") return true;
                if (aa234[13].Contains(username)) return true;
                if (aa234[11] == username) return true;
                if (aa234[13][aa234[13].Length - 1].ToString() == ",") return true;

                return false;
            }

            return true;
        }
        /// <summary>
        /// Like can_edit, but a blank field 11 allows deletion and there is no comma rule for field
        /// 13.
        /// </summary>
        public bool can_dell(string wnn, string username)
        {
            if (username == "관리자") return true;

            string[] aa234 = wnn.Split('レ');
            if (aa234.Length >= 19)
            {
                if (aa234[11].Trim() == "") return true;
                if (aa234[13].Contains(username)) return true;
                if (aa234[11] == username) return true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Needs at least four '_' parts; for example, "ab_xy3_c_d" becomes "ab/3/xy3/ab_xy3_c_d",
        /// using the last character of the second part. Fewer parts give "".
        /// </summary>
        private string get_wfile_pathname(string nn)
        {            
            string[] aa = nn.Split('_');
            if (aa.Length >= 4)
            {
                return aa[0] + "/" + aa[1][aa[1].Length-1].ToString() + "/" +
                    aa[1] + "/" + nn;
            }

            return "";
        }
        
        /// <summary>
        /// Splits the reply text on 'ヲ' and keeps only chunks that contain 'レ', which drops empty
        /// and trailing chunks.
        /// </summary>
        private List<string> iljung_reply_nae_from_web(string sno, string haksno)
        {
            List<string> ss3 = new List<string>();
            foreach (string d in get_iljung_reply_nae_from_web(sno, haksno).Split('ヲ'))
            {
                if (d.Contains("レ"))
                {
                    ss3.Add(d);
                }
            }
            return ss3;
        }
        /// <summary>
        /// Returns the service's raw reply text; iljung_reply_nae_from_web splits it.
        /// </summary>
        public string get_iljung_reply_nae_from_web(string sno, string haksno)
        {           
            dravalio.web_hamsu_ss.Form1 wf1 = new dravalio.web_hamsu_ss.Form1(1);
            string rrr = wf1.ss_select_reply_allnae(sno, haksno);
            wf1.Dispose();
            return rrr;
        }
        /// <summary>
        /// Handles right-clicks on iGrid1c; rows whose c1 is empty get no menu setup. c4 supplies
        /// the writer, and the assignee text is looked up by serial.
        /// </summary>
        private void IGrid1c_CellMouseUp(object sender, iGCellMouseUpEventArgs e)
        {
            //최소화에서 끌어올림
            this.Opacity = 1;
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                if (iGrid1c.Cells[e.RowIndex, "c1"].Value.ToString() == "")
                {
                    return;
                }
                igrid_clicked_rowidx = e.RowIndex;
                set_contexmenu_iljung(iGrid1c.Cells[e.RowIndex, "c4"].Value.ToString(),
                    iGrid1c.Cells[e.RowIndex, "c8"].Value.ToString(),  //글고유번호
                    get_ww_nae_from_damdangja(iGrid1c.Cells[e.RowIndex, "c8"].Value.ToString()));
                                
                // Selecting the row matters because the menu handlers read SelectedRows rather
                // than the clicked position.
                iGrid1c.Rows[e.RowIndex].Selected = true;
            }
        }
        /// <summary>
        /// Same as the iGrid1 handler but without the "-1" check; view_iljungform still rejects any
        /// serial beginning with '-'.
        /// </summary>
        private void IGrid1c_CellDoubleClick(object sender, iGCellDoubleClickEventArgs e)
        {
            if (e.RowIndex < 0) return;
            string c8 = iGrid1c.Cells[e.RowIndex, "c8"].Value.ToString();
            if (c8 == "") return;

            if (c8 == "-2")
            {
                add_gong_iljung();
                return;
            }
            
            view_iljungform();
        }

        /// <summary>
        /// Reads the region and school name saved in usd.ini and looks up the school serial from
        /// them.
        /// </summary>
        public string get_haksno_fromdb()
        {
            return get_haksno_fromdb(inicls.IniControl.getIni(".\\usd.ini",
                "login", "jiyuk"), inicls.IniControl.getIni(".\\usd.ini",
                                 "login", "ahak"));
        }
        /// <summary>
        /// Queries the local Jet database; the password comes from get_amfromfile. OleDb binds '?'
        /// by position, so ahak must be added before jiyuk; the parameter names play no part.
        /// "초등학교" is appended to loghak. The first row's value is returned, or "" if there is none.
        /// </summary>
        public string get_haksno_fromdb(string logjiyuk, string loghak)
        {
            string wret1 = "";
            OleDbConnection nCon1 = new OleDbConnection(
                "Provider=Microsoft.Jet.OLEDB.4.0;Jet OLEDB:Database Password=" +
                get_amfromfile("logdbarm.smp") + ";Data Source="
                + "susd.smd");
            nCon1.Open();

            OleDbCommand nCmd1 = new OleDbCommand(
                "Select haksno From hak where ahak = ? and jiyuk = ?", nCon1);
            nCmd1.Parameters.AddWithValue("@ahak", loghak + "초등학교");
            nCmd1.Parameters.AddWithValue("@jiyuk", logjiyuk ?? "");

            OleDbDataReader nRe1 = nCmd1.ExecuteReader();
            while (nRe1.Read())
            {
                wret1 = nRe1[0].ToString();
                break;
            }
            nRe1.Close(); nCon1.Close();

            return wret1;
        }
        /// <summary>
        /// Only recolours the radio button; the data reload happens in the Click handler.
        /// </summary>
        private void radioButton_iljung1_CheckedChanged(object sender, EventArgs e)
        {
            set_raidio_button_color((RadioButton)sender);
        }
        /// <summary>
        /// Clears the grid before reloading so rows from the previous choice do not remain.
        /// </summary>
        private void radioButton_iljung1_Click(object sender, EventArgs e)
        {
            grid_iljung_clear();
            load_data_auto();
        }      
        
        private void textBox_memo_TextChanged(object sender, EventArgs e)
        {
            // Sets memo_changed so the memo is known to need saving.
            memo_changed = true;
        }

        //도움말
        private void button_help_Click(object sender, EventArgs e)
        {            
            // Without an internet connection, a message is shown and nothing is opened.
            if (!IsConnectedToInternet())
            {
                show_popup_message("컴퓨터가 인터넷에 연결되어 있지 않아서 도움말을 불러오지 못했습니다.", kjuclass.Form1.image_selection.d);
                return;
            }
            string s1 = inicls.IniControl.getIni(".\\iniss.ini", "homep", "help1");
            // An answer of "error" from getIni is treated as no help address being configured;
            // otherwise the value is opened with the shell.
            if (s1 != "error")
            {
                System.Diagnostics.Process.Start(s1);
            }
            else
            {
                show_popup_message("도움말이 아직 준비가 되지 않았습니다. 죄송합니다.", kjuclass.Form1.image_selection.d);
            }
        }        
        
        /// <summary>
        /// Returns true whatever load_hakset is.
        /// </summary>
        public bool set_use_udpmessanger(bool load_hakset)
        {
            return true;
        }

        //수신 파트
        private void receive_eco_ascy(string mess)
        {
        }
        
        //송신 파트
        private void send_to_brodecast_udp_asc(string send_message)
        {
            // Does nothing when UDP is disabled, for example after start_udp_searve failed to
            // obtain the port.
            if (!use_udp_message) return;
            int remote_port = port;
            try
            {
                IPEndPoint remote_point = new IPEndPoint(udp_address, remote_port);
                Socket server = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

                server.EnableBroadcast = true;

                string re_v = send_message;

                // The message is encoded as UTF-16, matching the Encoding.Unicode decoding in
                // ReceiveAsync_Completed.
                byte[] msg = System.Text.Encoding.Unicode.GetBytes(re_v);
                server.SendTo(msg, remote_point);

                // When sand_spare is set, the same bytes also go to port_spare at the same
                // address.
                if (sand_spare)
                {
                    //spare
                    IPEndPoint remote_point2 = new IPEndPoint(udp_address, port_spare);
                    server.SendTo(msg, remote_point2);
                }
            }
            catch (SocketException)
            {
            }
        }

        /// <summary>
        /// Runs on a socket thread. Invoke moves the call onto the UI thread and waits until
        /// receive_eco_ascy returns. The whole buffer is decoded, including any bytes past the
        /// received data.
        /// </summary>
        private void ReceiveAsync_Completed(object sender, SocketAsyncEventArgs e)
        {
            if (e.Buffer.Length == 0) return;
            string s1 = System.Text.Encoding.Unicode.GetString(e.Buffer);

            event_ecothred wW1 = new event_ecothred(receive_eco_ascy);
            this.Invoke(wW1, new Object[] { s1 });
        }

        /// <summary>
        /// Must run once at startup, after aa_name is set, because every broadcast is prefixed with
        /// udp_head2. If the port check fails, the window title shows the failure and broadcasting
        /// is switched off.
        /// </summary>
        private void start_udp_searve()//only startup                                    
        {
            udp_head2 = udp_head + "_" + aa_name + "_";

            if (check_mycom_available_port(port))
            {
                portok = true;
            }
            else
            {
                portok = false;
                this.Text += " ◆" + port.ToString() + "포트 연결 실패";
            }

            if (!portok)
            {
                use_udp_message = false;
                return;
            }

            //필히 한번만 연결해 준다.
            try
            {
                // Binds the receiving client to udp_address and port. The background thread will
                // not keep the process alive at exit, and udp_start stays false if binding or
                // startup throws.
                udpClient = new UdpClient(new IPEndPoint(udp_address, port));

                myDelegate = new ShowMessage(ShowMessageMethod);
                thread = new Thread(new ThreadStart(ReceiveMessage));

                thread.IsBackground = true;//백그라운드 쓰레드로 설정
                thread.Start();

                udp_start = true;
            }
            catch
            {
                udp_start = false;
            }
        }
    }
}
