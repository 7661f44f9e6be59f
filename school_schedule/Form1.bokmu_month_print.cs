/*
 * Lets running instances of this form notify one another over UDP, manages the duty-record grid,
 * and prints monthly, weekly and daily schedules. A background loop receives datagrams and hands
 * each one to the UI thread, where ShowMessageMethod checks the header and refreshes the schedule,
 * duty or tb views; edits and deletes broadcast the same codes back out. Printing runs in a fixed
 * order: set_pp_iljung_ini clears state, a dialog picks month and mode, load_month_print_nae
 * builds week-aligned day cells from the Access calendar database, and load_iljungnae_print fills
 * them from web-loaded schedule and duty records. The month_* lists are parallel, one entry per
 * calendar cell, and print_iljung selects both the loading path and the output routine.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using TenTec.Windows.iGridLib;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.monthp;

namespace dravalio.schoolmaster.school_schedule
{
    public partial class Form1 : Form
    {
        private void stop_udp_searve()
        {
            // Does nothing unless the receiver was started, so it is safe to call more than once
            // or before start-up.
            if (!udp_start)
            {
                return;
            }
            // Each teardown step has its own empty catch so that a failure while stopping the
            // thread still lets the socket close.
            try
            {
                if (thread != null && thread.IsAlive)
                {
                    // Ends the receive loop, which otherwise blocks in Receive forever.
                    thread.Abort();
                }
            }
            catch
            {
            }
            try
            {
                if (udpClient != null)
                {
                    udpClient.Close();
                }
            }
            catch
            {
            }
        }

        private void ReceiveMessage()
        {
            // Runs on the worker thread for the life of the receiver; the only way out is thread
            // abort or an exception from Receive.
            while (true)
            {
                // A fresh endpoint is built each pass because Receive overwrites it with the
                // sender's address.
                IPEndPoint remoteEP = new IPEndPoint(IPAddress.Any, port);
                byte[] bytes = udpClient.Receive(ref remoteEP);
                if (bytes.Length != 0)
                {
                    // Bytes are decoded as UTF-16 (Encoding.Unicode), so senders must encode the
                    // same way or the header check will not match.
                    string msg = Encoding.Unicode.GetString(bytes);
                    // Invoke moves the text onto the UI thread and blocks this loop until the
                    // handler returns, so grid refreshes never run on the socket thread.
                    Invoke(myDelegate, msg);
                }
            }
        }

        private void ShowMessageMethod(string message)
        {
            if (message == "")
            {
                return;
            }
            // Expected layout is header_sender_code, split on underscores; array[0] always exists
            // after Split, so the header test is safe before the length test.
            string[] array = message.Split('_');
            if (array[0] != udp_head || array.Length < 3)
            {
                return;
            }
            // Skips echoes of this user's own broadcasts and any code "1" message.
            if (array[1] == aa_name || array[2] == "1")
            {
                return;
            }
            // The sound plays before the code is examined, so any code other than "1" from another
            // sender makes a sound, including codes that trigger no refresh.
            if (do_sound)
            {
                sound_player.Play();
            }
            // Codes map to views: "0" schedules, "a" duty records, "t" the tb view; anything else
            // stops here.
            if (array[2] == "0")
            {
                refresh_iljung();
            }
            else if (array[2] == "a")
            {
                refresh_bokmu();
            }
            else
            {
                if (array[2] != "t")
                {
                    return;
                }
                refresh_tb(false);
            }
        }

        public bool check_mycom_available_port(int portNum)
        {
            // Probes a port by trying to bind it: a successful bind means the port is free, a
            // throw means it is taken or not allowed.
            UdpClient udpClient = null;
            bool flag = true;
            try
            {
                udpClient = new UdpClient(portNum);
            }
            catch
            {
                flag = false;
            }
            // The probe socket is closed at once so the port stays free for the real listener.
            if (udpClient != null)
            {
                udpClient.Close();
            }
            return flag;
        }

        private void Form1_Click(object sender, EventArgs e)
        {
            // Any click restores the form to full opacity.
            Opacity = 1.0;
        }

        private void checkBox1_pulchigi2_CheckedChanged(object sender, EventArgs e)
        {
            // Recolors the box that raised the event, then rebuilds the reply view with the new
            // filter state.
            CheckBox check_box = (CheckBox)sender;
            set_checkbox_color(check_box);
            set_g_reply_view();
        }

        private void pictureBox_mun_Click(object sender, EventArgs e)
        {
            // Switches to the second tab before loading so the loaded data lands on a visible
            // page.
            tabControl1.SelectedIndex = 1;
            load_data_auto();
        }

        private void 수정ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Works on the row that iGrid_bokmu_CellMouseUp selected just before the context menu
            // opened.
            iGrid iGrid_temp = iGrid_bokmu;
            if (iGrid_temp.SelectedRows.Count == 0)
            {
                return;
            }
            int selected_idx = iGrid_temp.SelectedRows[0].Index;
            if (selected_idx == -1)
            {
                show_popup_message("수정할 항목을 선택하시기 바랍니다.", kjuclass.Form1.image_selection.big_exclamation_mark);
                return;
            }
            // Column c8 holds the record's serial number; the full record is fetched from the
            // cached web list rather than read from the grid.
            string nae = get_allnae_from_bokmusno(iGrid_temp.Cells[selected_idx, "c8"].Value.ToString());
            // Only a dialog closed with OK counts as an edit; the list is then reloaded and an "a"
            // broadcast makes other instances reload duty records too.
            if (nae != "" && edit_bokmu(nae) == "a")
            {
                refresh_bokmu();
                send_to_brodecast_udp_asc(udp_head2 + "a");
            }
        }

        /// <summary>
        /// Opens the duty-record editor with the current user, school-year and date context and
        /// returns "a" on OK or "" otherwise, the marker the menu handler checks.
        /// </summary>
        private string edit_bokmu(string nae)
        {
            pop_add_bokmu form = new pop_add_bokmu();
            form.Ee_haksno = aa_hak_sno;
            form.Ee_nae = nae;
            form.Ee_writer = aa_name;
            form.Ee_haksno = aa_hak_sno;
            form.Ee_hakyundo = gg_hakyundo;
            form.Ee_userlist = gg_web_userlist;
            form.Ee_group_user = gg_group_user;
            form.Ee_gijun_yymmdd = today_string;
            if (form.ShowDialog() == DialogResult.OK)
            {
                return "a";
            }
            return "";
        }

        private void 삭제ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            iGrid iGrid_temp = iGrid_bokmu;
            if (iGrid_temp.SelectedRows.Count == 0)
            {
                return;
            }
            int selected_idx = iGrid_temp.SelectedRows[0].Index;
            if (selected_idx == -1)
            {
                show_popup_message("삭제할 항목을 선택하시기 바랍니다.", kjuclass.Form1.image_selection.big_exclamation_mark);
                return;
            }
            // The serial number in c8 is the key for both the cached lookup and the server delete.
            string sno = iGrid_temp.Cells[selected_idx, "c8"].Value.ToString();
            string text = get_allnae_from_bokmusno(sno);
            // An empty result means the serial is missing from the cached list, so the delete
            // stops here.
            if (text == "")
            {
                show_popup_message("삭제할 항목이 잘못되었습니다.", kjuclass.Form1.image_selection.big_exclamation_mark);
                return;
            }
            // Grid title in c3 is the fallback when the record has too few fields for the lookup
            // below.
            string title = iGrid_temp.Cells[selected_idx, "c3"].Value.ToString();
            try
            {
                // Records are 'レ'-separated; field 7 is the main title and field 3, when present,
                // is appended, giving "title-subtitle".
                string[] array = text.Split('レ');
                if (array[3] == "")
                {
                    title = array[7];
                }
                else
                {
                    title = array[7] + "-" + array[3];
                }
            }
            catch
            {
            }
            // Yes, No and Cancel buttons; only Yes is meant to lead to the delete below.
            kjuclass.Form1 form = new kjuclass.Form1(2, true, "《" + title + "》을 삭제하시겠습니까?  ", "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.left);
            form.kju_margin_x = 20;
            form.kju_image_view = true;
            form.kju_image_size = new Size(40, 40);
            form.kju_image = kjuclass.Form1.image_selection.dell;
            form.kju_Parent_location = TopLevelControl.Location;
            form.kju_Parent_size = TopLevelControl.Size;
            form.kju_X_move = -10;
            DialogResult dialogResult = form.ShowDialog();
            if (dialogResult != DialogResult.Yes)
            {
                if (dialogResult == DialogResult.No)
                {
                    return;
                }
                if (dialogResult == DialogResult.Cancel)
                {
                    return;
                }
            }
            form.Dispose();
            // Local data and other instances are refreshed only when the server reports success.
            if (gg_bokmu_web(sno))
            {
                refresh_bokmu();
                send_to_brodecast_udp_asc(udp_head2 + "a");
            }
        }

        /// <summary>
        /// Sends the delete to the web service with the serial, school year and school number; any
        /// reply containing the character "1" counts as success, so both "1" and "10" pass.
        /// </summary>
        private bool gg_bokmu_web(string sno)
        {
            var form = new web_hamsu_ss.Form1(1);
            var text = form.ss_gg_bokmu_webdb(sno, gg_hakyundo, aa_hak_sno);
            form.Dispose();
            if (text.Contains("1"))
            {
                return true;
            }
            return false;
        }

        private void iGrid_bokmu_CellClick(object sender, iGCellClickEventArgs e)
        {
            Opacity = 1.0;
            iGrid iGrid_temp = (iGrid)sender;
            // Rows under 28 pixels are collapsed; clicking one expands it, clicking an expanded
            // row collapses it again.
            if (iGrid_temp.Rows[e.RowIndex].Height < 28)
            {
                // Only rows flagged "1" in c10 expand.
                if (iGrid_temp.Cells[e.RowIndex, "c10"].Value.ToString() == "1")
                {
                    // c0 is hidden while AutoHeight measures, so the new height is set by the
                    // other columns, then shown again.
                    iGrid_temp.Cols["c0"].Visible = false;
                    iGrid_temp.Rows[e.RowIndex].AutoHeight();
                    iGrid_temp.Cols["c0"].Visible = true;
                }
            }
            else
            {
                // Collapse restores the fixed 24-pixel row with 23-pixel cells.
                iGrid_temp.Rows[e.RowIndex].NormalCellHeight = 23;
                iGrid_temp.Rows[e.RowIndex].Height = 24;
            }
        }

        private void iGrid_bokmu_CellMouseUp(object sender, iGCellMouseUpEventArgs e)
        {
            iGrid iGrid_temp = (iGrid)sender;
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                // Rows with an empty c1 are not real records, so both menu items are turned off
                // for them.
                if (iGrid_temp.Cells[e.RowIndex, "c1"].Value.ToString() != "")
                {
                    set_contexmenu_bokmu(iGrid_temp.Cells[e.RowIndex, "c8"].Value.ToString());
                }
                else
                {
                    수정ToolStripMenuItem1.Enabled = (삭제ToolStripMenuItem1.Enabled = false);
                }
                // Selecting the row makes it SelectedRows[0] for the edit and delete handlers.
                iGrid_temp.Rows[e.RowIndex].Selected = true;
            }
        }

        private void set_contexmenu_bokmu(string sno)
        {
            // Field 11 is the writer and field 5 the target list; records with fewer than 21
            // fields leave the menu items as they were.
            string[] array = get_allnae_from_bokmusno(sno).Split('レ');
            if (array.Length >= 21)
            {
                if (is_dell_mokmu(array[11]))
                {
                    삭제ToolStripMenuItem1.Enabled = true;
                }
                else
                {
                    삭제ToolStripMenuItem1.Enabled = false;
                }
                if (is_edit_mokmu(array[11], array[5]))
                {
                    수정ToolStripMenuItem1.Enabled = true;
                }
                else
                {
                    수정ToolStripMenuItem1.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Linear search of the cached web records for the first one whose field 0 equals sno;
        /// returns "" when none match, which callers treat as missing.
        /// </summary>
        private string get_allnae_from_bokmusno(string sno)
        {
            string result = "";
            foreach (string item in ww_bokmu_web)
            {
                if (item.Split('レ')[0] == sno)
                {
                    return item;
                }
            }
            return result;
        }

        /// <summary>
        /// Deletion is allowed for the administrator account, for the record's writer, and for
        /// records with no writer.
        /// </summary>
        private bool is_dell_mokmu(string writer)
        {
            if (aa_name == "관리자")
            {
                return true;
            }
            if (aa_name == writer || writer == "")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same rules as is_dell_mokmu, plus ismy, which can allow editing by other users according
        /// to writer and target.
        /// </summary>
        private bool is_edit_mokmu(string writer, string daesang)
        {
            if (aa_name == "관리자")
            {
                return true;
            }
            if (aa_name == writer || writer == "")
            {
                return true;
            }
            return ismy(writer, daesang, "");
        }

        /// <summary>
        /// Asks the WinINet API first; if wininet.dll cannot be loaded or the API says not
        /// connected, the interface-and-ping check decides.
        /// </summary>
        public static bool IsConnectedToInternet()
        {
            try
            {
                if (InternetGetConnectedState(out int _, 0))
                {
                    return true;
                }
            }
            catch (DllNotFoundException)
            {
                // No wininet.dll off Windows: the network check below answers.
            }
            return CheckNetwork();
        }

        private static bool CheckNetwork()
        {
            // Requires an active network interface and then a loopback ping answered within 300
            // ms; with no interface the ping is skipped and the result is false.
            bool isNetworkAvailable = NetworkInterface.GetIsNetworkAvailable();
            bool flag = true;
            if (isNetworkAvailable)
            {
                flag = new Ping().Send("127.0.0.1", 300).Status == IPStatus.Success;
            }
            return isNetworkAvailable && flag;
        }

        private void tabControl_0_Click(object sender, EventArgs e)
        {
            // Clicking the first tab again while already on it, and while its title is not the
            // today label, resets the date picker to now.
            if (pre_tabcontrol0_selected_idx == 0 && tabControl_0.SelectedIndex == 0 && tabControl_0.SelectedTab.Text != "오늘")
            {
                dateTimePicker1.Value = DateTime.Now;
            }
            // Remembered after the check so the next click can tell a repeat click from a tab
            // change.
            pre_tabcontrol0_selected_idx = tabControl_0.SelectedIndex;
        }

        private void iGrid1c2_CellMouseUp(object sender, iGCellMouseUpEventArgs e)
        {
            Opacity = 1.0;
            // Only right clicks on non-empty cells set up the menu; the cell's AuxValue is the
            // item key used to decide which actions are allowed.
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && iGrid1c2.Cells[e.RowIndex, e.ColIndex].Value.ToString() != "")
            {
                set_contexmenu_iljung(iGrid1c2.Cells[e.RowIndex, e.ColIndex].AuxValue.ToString());
                iGrid1c2.Cells[e.RowIndex, e.ColIndex].Selected = true;
            }
        }

        private void iGrid1c2_CellDoubleClick(object sender, iGCellDoubleClickEventArgs e)
        {
            if (iGrid1c2.SelectedCells.Count == 0)
            {
                return;
            }
            // AuxValue starting with "m" and at least 10 characters is a date jump, with the date
            // as yyyymmdd in its second underscore-separated part.
            string text = iGrid1c2.SelectedCells[0].AuxValue.ToString();
            if (text.Length >= 10 && text[0].ToString() == "m")
            {
                string[] array = text.Split('_');
                // Picker date rebuilt as year plus conv_2num month and day, and compared as text,
                // so the picker is only reassigned when the date really differs.
                if (dateTimePicker1.Value.Year.ToString() + conv_2num(dateTimePicker1.Value.Month.ToString()) + conv_2num(dateTimePicker1.Value.Day.ToString()) != array[1])
                {
                    // Characters 0–3 are the year, 4–5 the month and 6–7 the day.
                    dateTimePicker1.Value = new DateTime(int.Parse(array[1].Substring(0, 4)), int.Parse(array[1].Substring(4, 2)), int.Parse(array[1].Substring(6, 2)));
                }
                tabControl_0.SelectedIndex = 0;
            }
            else if (!(text == "g") && text != "")
            {
                view_iljungform();
            }
        }

        private void button_print_Click(object sender, EventArgs e)
        {
            // Empty month and index -1 let the dialog defaults come from today's date and the
            // current school year.
            print_month_plane_calender("", -1);
        }

        public void print_month_plane_calender(string monthmm, int hakyundidx, string hak_sno, string username)
        {
            // Lets another caller print as a given school and user; the values stay in the form
            // fields after printing.
            aa_hak_sno = hak_sno;
            aa_name = username;
            print_month_plane_calender(monthmm, hakyundidx);
        }

        private void print_month_plane_calender(string monthmm, int hakyundidx)
        {
            // Clears the mode, the week or day line list and the date list so nothing from a
            // previous print remains.
            set_pp_iljung_ini();
            string text = "";
            bool flag = false;
            string text2 = "";
            int num = -1;
            string text3 = today_string;
            List<string> njj = new List<string>();
            string njjbb = "";
            if (monthmm != "")
            {
                text2 = monthmm;
            }
            else
            {
                // If the cached today string is not yyyymmdd it is rebuilt from the clock and
                // stored back.
                if (text3.Length != 8)
                {
                    DateTime now = DateTime.Now;
                    text3 = (today_string = now.Year.ToString() + conv_2num(now.Month.ToString()) + conv_2num(now.Day.ToString()));
                }
                // Month without a leading zero, e.g. "03" becomes "3", matching the month keys
                // used in the database.
                text2 = text3.Substring(4, 2).TrimStart('0');
            }
            // 0 and 1 are taken as given; any other value means the index is worked out from
            // today's date.
            if (hakyundidx == 0 || hakyundidx == 1)
            {
                num = hakyundidx;
            }
            else
            {
                if (gg_hakyundo == "")
                {
                    gg_hakyundo = inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear");
                }
                // Builds the twelve yyyymm keys of the school year: March to December of
                // gg_hakyundo, then January and February of the next year.
                List<string> list = new List<string>(12);
                for (int i = 3; i <= 12; i++)
                {
                    list.Add(gg_hakyundo + conv_2num(i.ToString()));
                }
                int num2 = int.Parse(gg_hakyundo) + 1;
                list.Add(num2 + "01");
                list.Add(num2 + "02");
                string item = text3.Substring(0, 6);
                // Today inside that span selects index 1, the current year; otherwise 0, the
                // previous year.
                if (list.Contains(item))
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
            }
            njj = new List<string>();
            njjbb = "";
            print_iljungForm print_iljungForm = new print_iljungForm();
            print_iljungForm.Ee_month = text2 + "월";
            print_iljungForm.Ee_hakyundidx = num;
            print_iljungForm.Ee_jj_list = gg_injung_bunryu_list_w;
            if (print_iljungForm.ShowDialog() == DialogResult.OK)
            {
                text = print_iljungForm.Ee_month;
                njjbb = print_iljungForm.Ee_jjbb;
                // Index 0 chosen in the dialog means the previous school year.
                if (print_iljungForm.Ee_hakyundidx == 0)
                {
                    flag = true;
                }
                print_iljung = print_iljungForm.Ee_ppjj;
                if (print_iljung != "")
                {
                    month_mmdd = print_iljungForm.Ee_ymdlist;
                    // For week and day modes the dialog's date decides the year instead,
                    // overriding the index chosen above.
                    flag = is_last_year(print_iljungForm.Ee_mmdd);
                    print_gigan = get_gigan(month_mmdd);
                    njj = print_iljungForm.Ee_jj_list_checked;
                }
            }
            else
            {
                return;
            }
            string text4 = "";
            string text5 = gg_hakyundo;
            // The previous school year uses the year number minus one, both for labels and for the
            // dates built while loading.
            if (flag)
            {
                text5 = (int.Parse(gg_hakyundo) - 1).ToString();
            }
            // The first character of the srr setting chooses the monthly layout and must exist:
            // "0" the plain sheet, "3" the calendar grid, anything else the sheet with weekdays
            // and notes.
            string text6 = inicls.IniControl.getIni(".\\print_monp.ini", "ssmonth", "srr");
            if (text6[0].ToString() == "3" || print_iljung == "1a")
            {
                print_calendar2 = true;
            }
            else
            {
                print_calendar2 = false;
            }
            // Builds the day cells first; load_iljungnae_print looks up dates in month_mmdd, so
            // the order of these two calls matters.
            load_month_print_nae(text, flag, text5);
            load_iljungnae_print();
            if (print_iljung == "")
            {
                // Empty mode is the monthly print, dispatched on the srr layout character.
                dravalio.schoolmaster.monthp.Form1 form = new dravalio.schoolmaster.monthp.Form1();
                if (text6[0].ToString() == "0")
                {
                    form.save_monthp_hml(text, month_dd, month_naep, month_ilsu, weektarr, text4, text5);
                }
                else if (text6[0].ToString() == "3")
                {
                    print_do_calendar2(text5, text);
                }
                else
                {
                    form.save_monthp_se_hml(text, month_dd, month_yuil, month_naep, month_ilsu, text4, text5, month_bigop);
                }
            }
            else if (print_iljung == "1a")
            {
                print_do_calendar2_week();
            }
            else if (print_iljung == "1")
            {
                // Weekly mode pads the line list so dates with no entries still appear in the
                // printout.
                add_bin_mmdd(pp_iljungnae, month_mmdd);
                // Ee_jjbb "1" chooses the category-split weekly layout with the checked category
                // list.
                if (njjbb == "1")
                {
                    // hml_prt chooses the hml_prt writer; otherwise a Form_hwp window is shown and
                    // fills the document.
                    if (hml_prt)
                    {
                        new hml_prt(1).h_sms_weekplan2(pp_iljungnae, print_gigan, njj);
                    }
                    else
                    {
                        print_do_iljung_week2(pp_iljungnae, print_gigan, njj);
                    }
                }
                else if (hml_prt)
                {
                    new hml_prt(1).h_sms_weekplan1(pp_iljungnae, print_gigan);
                }
                else
                {
                    print_do_iljung_week(pp_iljungnae, print_gigan);
                }
            }
            else if (print_iljung == "2")
            {
                if (hml_prt)
                {
                    new hml_prt(1).h_sms_dayplan1(pp_iljungnae, print_gigan);
                }
                else
                {
                    print_do_iljung_day(pp_iljungnae, print_gigan);
                }
            }
        }

        /// <summary>
        /// Appends one placeholder line for each date in gigan that has no entry in nae (matched on
        /// field 0), as "dateレレnのレレ" with a running n.
        /// </summary>
        private void add_bin_mmdd(List<string> nae, List<string> gigan)
        {
            int num = 0;
            List<string> list = new List<string>();
            // Example: dates A, B, C with only B present adds "Aレレ0のレレ" and "Cレレ1のレレ"; the counter
            // keeps placeholders distinct.
            foreach (string i in gigan)
            {
                bool flag = false;
                foreach (string item in nae)
                {
                    if (i == item.Split('レ')[0])
                    {
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    list.Add(i + "レレ" + num + "のレレ");
                    num++;
                }
            }
            // Placeholders are collected first and appended afterwards because nae is being
            // enumerated in the inner loop.
            foreach (string item2 in list)
            {
                nae.Add(item2);
            }
        }

        /// <summary>
        /// Reads a yyyymmdd date, stores it as "m.d" in print_week_last_mmdd (e.g. month "03", day
        /// "07" gives "3.7"), and returns true when the date lies outside the span formed by
        /// gg_hakyundo months March–December and gg_hakyundo2 January–February.
        /// </summary>
        private bool is_last_year(string ymdlist)
        {
            // Reset first, so empty or malformed input leaves no stale week date for the "1a"
            // query.
            print_week_last_mmdd = "";
            if (ymdlist == "")
            {
                return false;
            }
            string text = ymdlist;
            if (text.Length != 8)
            {
                return false;
            }
            string text2 = text.Substring(0, 4);
            string text3 = text.Substring(4, 2);
            string text4 = text.Substring(6, 2);
            print_week_last_mmdd = text3.TrimStart('0') + "." + text4.TrimStart('0');
            if (text2 == gg_hakyundo && text3 != "01" && text3 != "02")
            {
                return false;
            }
            if (text2 == gg_hakyundo2 && (text3 == "01" || text3 == "02"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same test as the string overload, applied to the last date in the list.
        /// </summary>
        private bool is_last_year(List<string> ymdlist)
        {
            print_week_last_mmdd = "";
            if (ymdlist.Count == 0)
            {
                return false;
            }
            string text = ymdlist[ymdlist.Count - 1];
            if (text.Length != 8)
            {
                return false;
            }
            string text2 = text.Substring(0, 4);
            string text3 = text.Substring(4, 2);
            string text4 = text.Substring(6, 2);
            print_week_last_mmdd = text3.TrimStart('0') + "." + text4.TrimStart('0');
            if (text2 == gg_hakyundo && text3 != "01" && text3 != "02")
            {
                return false;
            }
            if (text2 == gg_hakyundo2 && (text3 == "01" || text3 == "02"))
            {
                return false;
            }
            return true;
        }

        private void set_pp_iljung_ini()
        {
            print_iljung = "";
            pp_iljungnae.Clear();
            month_mmdd.Clear();
        }

        /// <summary>
        /// Sort rank for a category: its entry in the parallel gg_injung_bunryu_sun list when
        /// known, 900 for a blank category, 500 for any other unknown one; duty lines use a fixed
        /// 970 instead.
        /// </summary>
        private int get_bunryu_sunbun(string bunryu)
        {
            int result = 500;
            int num = gg_injung_bunryu_list.IndexOf(bunryu);
            if (num != -1)
            {
                result = gg_injung_bunryu_sun[num];
            }
            else if (bunryu == "")
            {
                result = 900;
            }
            else
            {
                result = 500;
            }
            return result;
        }

        private void print_do_iljung_week(List<string> pp_nae, string gigan)
        {
            // Each print opens a new Form_hwp window, which writes the document itself.
            Form_hwp form_hwp = new Form_hwp();
            form_hwp.Show();
            form_hwp.sms_weekplan1("", pp_nae, gigan);
        }

        private void print_do_iljung_week2(List<string> pp_nae, string gigan, List<string> njj)
        {
            Form_hwp form_hwp = new Form_hwp();
            form_hwp.Show();
            form_hwp.sms_weekplan2("", pp_nae, gigan, njj);
        }

        private void print_do_iljung_day(List<string> pp_nae, string gigan)
        {
            Form_hwp form_hwp = new Form_hwp();
            form_hwp.Show();
            form_hwp.sms_dayplan1("", pp_nae, gigan);
        }

        /// <summary>
        /// Sunday-first index of a weekday, which is also the number of blank cells before the
        /// first day of the week; e.g. Wednesday ("수") gives 3. Unknown names give 0.
        /// </summary>
        private int get_firstidx_fromyuil(string yuil)
        {
            if (yuil == "일")
            {
                return 0;
            }
            if (yuil == "월")
            {
                return 1;
            }
            if (yuil == "화")
            {
                return 2;
            }
            if (yuil == "수")
            {
                return 3;
            }
            if (yuil == "목")
            {
                return 4;
            }
            if (yuil == "금")
            {
                return 5;
            }
            if (yuil == "토")
            {
                return 6;
            }
            return 0;
        }

        /// <summary>
        /// Number of blank cells after a day to reach Saturday; e.g. Wednesday gives 3, Saturday 0.
        /// Unknown names give 0.
        /// </summary>
        private int get_lastidx_fromyuil(string yuil)
        {
            if (yuil == "일")
            {
                return 6;
            }
            if (yuil == "월")
            {
                return 5;
            }
            if (yuil == "화")
            {
                return 4;
            }
            if (yuil == "수")
            {
                return 3;
            }
            if (yuil == "목")
            {
                return 2;
            }
            if (yuil == "금")
            {
                return 1;
            }
            if (yuil == "토")
            {
                return 0;
            }
            return 0;
        }

        private void load_month_print_nae(string mm, bool lastyear, string hakyundo)
        {
            // Week and day modes use no month grid.
            if (print_iljung == "1" || print_iljung == "2")
            {
                return;
            }
            // January and February fall in the calendar year after the school year, so the year
            // used in dates is bumped by one.
            if (mm == "1" || mm == "2")
            {
                hakyundo = (int.Parse(hakyundo) + 1).ToString();
            }
            bool flag = false;
            // gyangsic/ending "1" keeps neighbouring-month days in the padded weeks; any other
            // value blanks them.
            if (inicls.IniControl.getIni(".\\print_monp.ini", "gyangsic", "ending") == "1")
            {
                flag = false;
            }
            else
            {
                flag = true;
            }
            string text = "";
            int num = -1;
            weektarr.Clear();
            month_naep.Clear();
            month_bigop.Clear();
            month_mmdd.Clear();
            month_dd.Clear();
            month_ilsu.Clear();
            month_yuil.Clear();
            // The previous school year has its own database file.
            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb";
            if (lastyear)
            {
                connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md_old.mdb";
            }
            OleDbConnection oleDbConnection = new OleDbConnection(connectionString);
            oleDbConnection.Open();
            // Serial of the 12.31 row is read once and cached; January and February queries need
            // it.
            if (mdno1231 == "")
            {
                OleDbCommand charge = new OleDbCommand("Select mdno From sm_mdm Where amd = '12.31'", oleDbConnection);
                OleDbDataReader oleDbDataReader = charge.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    mdno1231 = oleDbDataReader[0].ToString();
                }
                oleDbDataReader.Close();
            }
            cd_weeknum_p = 0;
            // amd holds "m.d" text, so LIKE "%1.%" also matches "11.05"; for months 1 and 2 only
            // rows after 12.31 are kept, which drops November and December.
            string text2 = "Select amd, ay, atweek, bcolor From sm_mdm Where amd like ? order by mdno";
            if (mm == "1" || mm == "2")
            {
                text2 = "Select amd, ay, atweek, bcolor From sm_mdm Where mdno > ? and amd like ? order by mdno";
            }
            OleDbCommand oleDbCommand = new OleDbCommand(text2, oleDbConnection);
            if (mm == "1" || mm == "2")
            {
                oleDbCommand.Parameters.AddWithValue("?", long.Parse(mdno1231));
            }
            oleDbCommand.Parameters.AddWithValue("?", "%" + mm + ".%");
            OleDbDataReader oleDbDataReader2 = oleDbCommand.ExecuteReader();
            // Collects each distinct week key in serial order; cd_weeknum_p counts the weeks in
            // the month.
            while (oleDbDataReader2.Read())
            {
                string item = oleDbDataReader2[2].ToString();
                if (!weektarr.Contains(item))
                {
                    weektarr.Add(item);
                    cd_weeknum_p++;
                }
            }
            // Calendar-week mode replaces the month's weeks with the single week holding
            // print_week_last_mmdd.
            if (print_iljung == "1a")
            {
                cd_weeknum_p = 1;
                weektarr.Clear();
                text2 = "Select amd, ay, atweek, bcolor From sm_mdm Where amd = ? order by mdno";
                oleDbCommand = new OleDbCommand(text2, oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("?", print_week_last_mmdd);
                oleDbDataReader2 = oleDbCommand.ExecuteReader();
                while (oleDbDataReader2.Read())
                {
                    string item2 = oleDbDataReader2[2].ToString();
                    if (!weektarr.Contains(item2))
                    {
                        weektarr.Add(item2);
                    }
                }
            }
            set_calendar2_ini();
            string text3 = "";
            // One placeholder per week, e.g. three weeks give "?, ?, ?" after the trailing comma
            // is trimmed, each bound to one week key below.
            for (int i = 0; i < weektarr.Count; i++)
            {
                text3 = text3 + "?, ";
            }
            text3 = text3.TrimEnd().TrimEnd(',');
            text2 = "Select amd, ay, atweek, bcolor, mdno From sm_mdm Where atweek in (" + text3 + ") order by mdno";
            oleDbCommand = new OleDbCommand(text2, oleDbConnection);
            for (int i = 0; i < weektarr.Count; i++)
            {
                oleDbCommand.Parameters.AddWithValue("?", weektarr[i]);
            }
            oleDbDataReader2 = oleDbCommand.ExecuteReader();
            while (oleDbDataReader2.Read())
            {
                string text4 = oleDbDataReader2[0].ToString();
                // text holds the previous row's weekday; while empty, this is the first row and
                // the grid is padded up to its weekday.
                if (text == "")
                {
                    text = oleDbDataReader2[1].ToString();
                    if (text != "일")
                    {
                        num = get_firstidx_fromyuil(text);
                        for (int j = 0; j < num; j++)
                        {
                            month_naep.Add("");
                            month_bigop.Add("");
                            month_mmdd.Add("");
                            // Blank cells use "ロ" in the day, count and weekday lists and "" in
                            // the date and content lists.
                            month_dd.Add("ロ");
                            month_ilsu.Add("ロ");
                            month_yuil.Add("ロ");
                            if (print_calendar2)
                            {
                                cd_ymd_p.Add("");
                                cd_ymd2_p.Add("");
                                cd_ilsu_p.Add("");
                            }
                        }
                    }
                }
                text = oleDbDataReader2[1].ToString();
                // With blanking on, days from other months become blank cells but still take a
                // slot, keeping seven cells per week.
                if (flag && text4.Split('.')[0] != mm)
                {
                    month_naep.Add("");
                    month_bigop.Add("");
                    month_mmdd.Add("");
                    month_dd.Add("ロ");
                    month_ilsu.Add("ロ");
                    month_yuil.Add("ロ");
                }
                else
                {
                    month_naep.Add("");
                    month_bigop.Add("");
                    // Date key is the school-year-adjusted year joined to the converted "m.d"
                    // text; these keys are what schedule items are matched against.
                    month_mmdd.Add(hakyundo + conv_mmdd_22(text4));
                    month_dd.Add(text4.Split('.')[1]);
                    month_ilsu.Add(oleDbDataReader2[3].ToString());
                    month_yuil.Add(oleDbDataReader2[1].ToString());
                }
                // The calendar-grid lists take every day, including other-month days, so its weeks
                // stay complete.
                if (print_calendar2)
                {
                    cd_ymd_p.Add(text4);
                    cd_ymd2_p.Add(hakyundo + conv_mmdd_22(text4));
                    cd_ilsu_p.Add(oleDbDataReader2[3].ToString());
                }
            }
            // Pads the last week out to Saturday so the cell count stays a multiple of seven.
            if (text != "토")
            {
                num = get_lastidx_fromyuil(text);
                for (int k = 0; k < num; k++)
                {
                    month_naep.Add("");
                    month_bigop.Add("");
                    month_mmdd.Add("");
                    month_dd.Add("ロ");
                    month_ilsu.Add("ロ");
                    month_yuil.Add("ロ");
                    if (print_calendar2)
                    {
                        cd_ymd_p.Add("");
                        cd_ymd2_p.Add("");
                        cd_ilsu_p.Add("");
                    }
                }
            }
            oleDbConnection.Close();
        }

        private void load_iljungnae_print()
        {
            // Start date for loading is the first real date cell; the calendar grid uses its own
            // list, which may start earlier with other-month days.
            string text = "";
            for (int i = 0; i < month_mmdd.Count; i++)
            {
                if (month_mmdd[i] != "")
                {
                    text = month_mmdd[i];
                    break;
                }
            }
            if (print_calendar2)
            {
                for (int j = 0; j < cd_ymd2_p.Count; j++)
                {
                    if (cd_ymd2_p[j] != "")
                    {
                        text = cd_ymd2_p[j];
                        break;
                    }
                }
            }
            // Nothing to fill when no cell has a date.
            if (text == "")
            {
                return;
            }
            string text2 = inicls.IniControl.getIni(".\\print_monp.ini", "ssmonth", "sjj");
            string text3 = inicls.IniControl.getIni(".\\print_monp.ini", "ssmonth", "shh");
            // srr characters are used separately: [0] merge style, [1] date-range handling, [2]
            // title form.
            string text4 = inicls.IniControl.getIni(".\\print_monp.ini", "ssmonth", "srr");
            string text5 = inicls.IniControl.getIni(".\\print_monp.ini", "ssmonth", "sdae");
            string text6 = inicls.IniControl.getIni(".\\print_monp.ini", "ssmonth", "sdam");
            int num = int.Parse(text);
            // Schedules are refetched only when none are loaded yet or the print starts before the
            // loaded range; a later start reuses the cache.
            if (ww_iljung_gigan_st == 0 || num < ww_iljung_gigan_st)
            {
                ww_iljung_gigan_st = num;
                ww_iljung_web = load_iljung_fromweb(ww_iljung_gigan_st.ToString(), aa_hak_sno, aa_name);
                make_ijung_nae();
            }
            // The third character of the sjj setting turns duty records on ("1") and must exist.
            // The reload starts from num and records it in ww_bokmu_gigan_st.
            if (text2[2].ToString() == "1" && (ww_bokmu_gigan_st == 0 || num < ww_bokmu_gigan_st))
            {
                ww_bokmu_gigan_st = num;
                ww_bokmu_web = load_bokmu_fromweb(ww_bokmu_gigan_st.ToString(), aa_hak_sno, "a", gg_hakyundo);
                make_bokmu_nae();
            }
            foreach (string item in ww_iljung_web)
            {
                string[] array = item.Split('レ');
                // Items with fewer than 21 fields or rejected by the print filters are skipped.
                if (array.Length < 21 || !is_print_item_iljung(array[2], array[8], array[10], text2, text3))
                {
                    continue;
                }
                string text7 = array[3];
                // sdae "1" appends the compacted target list in 【】 after the title.
                if (text5 == "1" && array[5] != "")
                {
                    text7 = text7 + "【" + fix_daesang(array[5]) + "】";
                }
                // Returns two parallel lists: [0] the text for each day the item covers, [1] that
                // day's date key.
                List<string>[] array2 = get_yymmdd_fix_contine(text7, array[6], text4[1].ToString(), month_mmdd);
                for (int k = 0; k < array2[0].Count; k++)
                {
                    int num2 = month_mmdd.IndexOf(array2[1][k]);
                    // Days outside this print's cells are ignored.
                    if (num2 == -1)
                    {
                        continue;
                    }
                    if (print_iljung == "1" || print_iljung == "2")
                    {
                        // Line format is "dateレrankレcategory+weekdayレtextレ"; empty texts and exact
                        // duplicates are not added.
                        string item2 = array2[1][k] + "レ" + get_bunryu_sunbun(array[7]) + "レ" + array[7] + get_chumbu_yuil(array2[1][k], print_iljung) + "レ" + array2[0][k] + "レ";
                        if (array2[0][k] != "" && !pp_iljungnae.Contains(item2))
                        {
                            pp_iljungnae.Add(item2);
                        }
                        continue;
                    }
                    // Monthly mode merges the title into the cell content and the person into the
                    // notes, both by the srr[0] style.
                    string text8 = month_naep[num2];
                    string text9 = fix_title_hakyun(array2[0][k], array[5], text4[2].ToString(), text5);
                    month_naep[num2] = get_hapnae(text8, text9, text4[0].ToString(), headd1);
                    string text10 = month_bigop[num2];
                    string text11 = fix_damdangja(array[11], array[13], text6, text4[0].ToString());
                    month_bigop[num2] = get_hapnae(text10, text11, text4[0].ToString(), "");
                }
                if (!print_calendar2)
                {
                    continue;
                }
                string text12 = fix_title_hakyun(text7, array[5], text4[2].ToString(), text5);
                string text13 = get_cd_gongji_nae_p(array[7], text12, array[6], "");
                // Items that produce notice text go to the notice lists; all others are placed
                // into the week grid.
                if (text13 != "")
                {
                    cd_gongji_p.Add(text13);
                    cd_gongji_sno_p.Add(array[0]);
                    cd_gongji_reply_p.Add(get_peply_fix(array[9], array[2]));
                    continue;
                }
                get_cd_week_insert_p(get_c2_nae(array, text4[2].ToString(), text5), array[6], array[0], get_peply_fix(array[9], array[2]));
            }
            // Duty records are added only when the third sjj character is "1".
            if (text2[2].ToString() != "1")
            {
                return;
            }
            foreach (string item3 in ww_bokmu_web)
            {
                string[] array3 = item3.Split('レ');
                // Only records with field 2 equal to "a" are printed.
                if (array3.Length < 21 || !(array3[2] == "a"))
                {
                    continue;
                }
                string jjtext2 = get_bokmu_print_nae(array3);
                List<string>[] array4 = get_yymmdd_fix_contine(jjtext2, array3[6], text4[1].ToString(), month_mmdd);
                for (int l = 0; l < array4[0].Count; l++)
                {
                    int num3 = month_mmdd.IndexOf(array4[1][l]);
                    if (num3 != -1)
                    {
                        if (print_iljung == "1" || print_iljung == "2")
                        {
                            // Duty lines use rank 970 in place of a category rank.
                            string item4 = array4[1][l] + "レ970レ" + array3[7] + get_chumbu_yuil(array4[1][l], print_iljung) + "レ" + array4[0][l] + "レ";
                            if (array4[0][l] != "" && !pp_iljungnae.Contains(item4))
                            {
                                pp_iljungnae.Add(item4);
                            }
                        }
                        else
                        {
                            month_naep[num3] = get_hapnae(month_naep[num3], array4[0][l], text4[0].ToString(), headd2);
                            // In monthly mode a duty entry clears that cell's notes.
                            month_bigop[num3] = "";
                        }
                    }
                }
                if (print_calendar2)
                {
                    get_cd_week_insert_p(get_c2_bok_nae(array3), array3[6], array3[0], get_peply_fix(array3[9], array3[2]));
                }
            }
        }

        /// <summary>
        /// Compacts grade entries "1학년" to "6학년" into their digits followed by one "학년", keeping
        /// other entries after them; e.g. "1학년, 3학년, X" becomes "1,3,학년,X".
        /// </summary>
        private string fix_daesang(string nn)
        {
            List<string> list = new List<string>();
            string text = "";
            string[] array = nn.Split(',');
            foreach (string item in array)
            {
                string text2 = item.Trim();
                if (text2 == "1학년" || text2 == "2학년" || text2 == "3학년" || text2 == "4학년" || text2 == "5학년" || text2 == "6학년")
                {
                    list.Add(text2[0].ToString());
                }
                else
                {
                    text = text + text2 + ",";
                }
            }
            if (list.Count > 0)
            {
                string text3 = "";
                foreach (string item2 in list)
                {
                    text3 = text3 + item2 + ",";
                }
                text = text3 + "학년," + text;
            }
            return text.TrimEnd(',');
        }

        /// <summary>
        /// Returns the person list for the notes only when sdam is "1" and srr[0] is not "1"; it
        /// prefers dd, falls back to ww, and drops any "(...)" part, so "A(x), B" becomes "A,B".
        /// </summary>
        private string fix_damdangja(string ww, string dd, string op5, string op3)
        {
            if (op5 != "1")
            {
                return "";
            }
            if (op3 == "1")
            {
                return "";
            }
            string text = dd;
            if (dd == "")
            {
                text = ww;
            }
            string text2 = "";
            string[] array = text.Split(',');
            foreach (string text3 in array)
            {
                string text4 = text3.Split('(')[0].Trim();
                if (text4 != "")
                {
                    text2 = text2 + text4 + ",";
                }
            }
            return text2.TrimEnd(',');
        }
    }
}
