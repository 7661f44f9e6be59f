/*
 * Runs the weekly booking timetable for special rooms. load_tb_db_fromweb pulls bookings, per-week
 * removals of fixed entries, the room-name record and the fixed timetable from web services into
 * the shared tw_tb_* lists, and sets tb_db_load. ad_gv_tb then merges those lists for the chosen
 * week and room into a ten-period by five-day grid. Context-menu handlers write booking and
 * removal records back and broadcast a UDP "t" message after each change. tb_gv_stok switches off
 * the combobox handlers while code changes a selection, so the grid is redrawn only once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TenTec.Windows.iGridLib;
using System.Xml.Serialization;

namespace dravalio.schoolmaster.school_schedule
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Draws the grid for the selected week and room. It loads the data on first use, builds
        /// one text list per slot, and then copies those lists into the cells.
        /// </summary>
        private void ad_gv_tb()
        {
            // With no week chosen there is nothing to draw.
            if (comboBox_tb_gigan.Text == "") return;
            // The data is loaded only once; load_tb_db_fromweb sets tb_db_load only after it has
            // parsed everything.
            if(tb_db_load==false) load_tb_db_fromweb();
            // Picks the first room with tb_gv_stok off, so combobox_tb_name_SelectedIndexChanged
            // does not call back into this method halfway through.
            if(combobox_tb_name.Items.Count>0 && combobox_tb_name.SelectedIndex==-1)
            {
                tb_gv_stok= false;
                combobox_tb_name.SelectedIndex = 0;
                tb_gv_stok = true;
            }
            // An empty room list after loading means no room names exist yet, so the user is sent
            // to the admin setting.
            if(combobox_tb_name.Text=="")
            {
                show_popup_message("일정-관리자로 로그인해서 환경설정에 가서 <특별실 종류 설정>을 먼저 하신 후에 사용하세요.", kjuclass.Form1.image_selection.IS_01정보);
                return;
            }
            // w0 selects this week's list in tw_tb_db_list and matches the week field of the
            // removal keys checked below.
            int w0 = tb_tweekt_list.IndexOf(comboBox_tb_gigan.Text);
            string yy = combobox_tb_name.Text;
            // The 50 slots are 5 days by 10 periods, numbered day*10 + period-1 as in get_tb_idx.
            // For example, 화 3교시 is slot 12.
            List<List<string>> view_list = new List<List<string>>();
            // Collects slots whose first line is a confirmed holder, and these are painted green
            // afterwards.
            List<int> uebbul= new List<int>();
            for(int i=0; i<50; i++)
            {
                view_list.Add(new List<string>());
            }
            // Fixed timetable entries for this room go in first, marked ◈. An entry is skipped
            // when a removal key "room ム slot ム label ム w0" is in tw_tb_db_list_dell.
            for(int i=0; i<tw_tb_gg_list.Count; i++)
            {
                string[] seg = tw_tb_gg_list[i].Split('ム');
                if (seg.Length >= 3)
                {
                    if(seg[0]==yy)
                    {
                        if(tw_tb_db_list_dell.Contains(tw_tb_gg_list[i] + "ム" + w0.ToString())==false)
                            view_list[int.Parse(seg[1])].Add("◈ " + seg[2]);
                    }
                }
            }
            // Bookings are taken in stored order. The first one to reach an empty slot becomes ●,
            // and later ones become ◎ waiting entries, so list position alone decides priority.
            for (int i=0; i<tw_tb_db_list[w0].Count; i++)
            {
                string[] seg = tw_tb_db_list[w0][i].Split('ム');
                if(seg.Length >= 3 && seg[0]==yy)
                {
                    int ss = int.Parse(seg[1]);
                    if(view_list[ss].Count>0)
                    {
                        // The slot starts with a fixed entry.
                        if(view_list[ss][0][0].ToString()=="◈")
                        {
                            // A booking whose name equals the fixed label confirms that entry
                            // instead of queueing behind it.
                            if (view_list[ss][0] == "◈ " + seg[2])
                            {
                                view_list[ss][0] = "● " + seg[2];
                                uebbul.Add(ss);
                            }
                            else
                            {
                                // A (전담) booker takes over the fixed slot only if tw_tb_jd_list
                                // pairs this room, the fixed label (Substring(2) drops the marker
                                // and space), and that teacher.
                                if(seg[2].Contains("(전담)"))
                                {
                                    if (tw_tb_jd_list.Contains(yy + "ム"+view_list[ss][0].Substring(2) + "ム" + seg[2]))
                                    {
                                        view_list[ss][0] = "● " + seg[2];
                                        uebbul.Add(ss);
                                    }
                                    else
                                    {
                                        view_list[ss].Add("◎ " + seg[2]);
                                    }
                                }
                                else
                                {
                                    view_list[ss].Add("◎ " + seg[2]);
                                }
                            }
                        }
                        else
                        {
                            // The first line is already a confirmed booking, so this one waits.
                            view_list[ss].Add("◎ " + seg[2]);
                        }
                    }
                    else
                    {
                        view_list[ss].Add("● " + seg[2]);
                        uebbul.Add(ss);
                    }
                }
            }
            // Rows must exist before set_yuil_mmdd paints blank columns. Re-adding the rows also
            // drops the colours from the previous draw.
            set_dv_tb_gyosi();
            // Always holds five headers, with blanks for days outside the week.
            List<string> tbyuil = set_yuil_mmdd();
            int kk = 0;
            // j is the column (day) and i is the row (period). kk walks slots 0 to 49 in the same
            // day-major order as view_list, and a blank day skips its 10 slots.
            for (int j = 0; j < 5; j++)
            {
                if (tbyuil[j] != "")
                {
                    for (int i = 0; i < 10; i++)
                    {
                        string nn = "";
                        foreach (string each in view_list[kk])
                        {
                            nn = nn + each + "\r\n";
                        }
                        // Lines are joined with CRLF and the trailing break is dropped. The
                        // reserve and cancel handlers split this cell text back into lines.
                        dataGridView_tb[j, i].Value = nn.TrimEnd('\n').TrimEnd('\r');
                        if (uebbul.Contains(kk) == true) dataGridView_tb[j, i].Style.BackColor = Color.PaleGreen;
                        kk++;
                    }
                }
                else kk += 10;
            }
        }
        /// <summary>
        /// Parses the week text as "&lt;year&gt;년 M.D~M.D" and builds five column headers of the
        /// form "요일 (M.D)". It also writes those headers to the grid and greys out days that have
        /// no header.
        /// </summary>
        private List<string> set_yuil_mmdd()
        {
            List<string> gv_yuil = new List<string>();
            string[] seg = comboBox_tb_gigan.Text.Split('년');
            // Text without 년 yields five blanks and leaves the grid headers untouched.
            if (seg.Length < 2)
            {
                for (int i = 0; i < 5; i++)
                {
                    gv_yuil.Add("");
                }
                return gv_yuil;
            }
            string[] sseg = seg[1].Trim().Split('~');
            string[] bbgn = sseg[0].Split('.');
            string[] eend = sseg[1].Split('.');
            // The start date comes from the year and the first M.D. Malformed numbers make
            // int.Parse throw.
            DateTime gg = new DateTime(int.Parse(seg[0]), int.Parse(bbgn[0]), int.Parse(bbgn[1]));
            string[] nn_kk = { "월", "화", "수", "목", "금" };
            // DayOfWeek.ToString gives the English enum name whatever the culture, which is what
            // tb_yuil_idx expects. A weekend start gives -1 and five blanks.
            int q0 = tb_yuil_idx(gg.DayOfWeek.ToString());
            if (q0 == -1)
            {
                for (int i = 0; i < 5; i++)
                {
                    gv_yuil.Add("");
                }
            }
            else
            {
                // For example, a start on Wednesday gives q0 = 2, so two blanks come first and
                // then 수, 목, 금 with consecutive dates, which keeps the count at five.
                if (q0 != 0)
                {
                    for (int i = 0; i < q0; i++)
                    {
                        gv_yuil.Add("");
                    }
                }
                for (int i = q0; i < nn_kk.Length; i++)
                {
                    gv_yuil.Add(nn_kk[i] + " (" + gg.Month.ToString() + "." + gg.Day.ToString() + ")");
                    gg = gg.AddDays(1);
                }
            }
            // Blank columns are greyed on all 10 rows, and ad_gv_tb leaves their text empty.
            for (int i = 0; i < gv_yuil.Count; i++)
            {
                dataGridView_tb.Columns[i].HeaderText = gv_yuil[i];
                if (gv_yuil[i] == "")
                {
                    for (int j = 0; j < 10; j++)
                    {
                        dataGridView_tb[i, j].Style.BackColor = Color.Gainsboro;
                    }
                }
            }
            return gv_yuil;
        }
        /// <summary>
        /// Fills every booking-related list from the server reply and then from the fixed-timetable
        /// text. It finishes by appending room names to combobox_tb_name.
        /// </summary>
        private void load_tb_db_fromweb()
        {
            // Booking lists and the room-record id are reset here. The fixed and 전담 lists are
            // cleared further down, and only when new fixed text arrives.
            clear_list();
            List<string> yyyy = new List<string>();
            // Reads Items[0], so the week combobox must already be filled. The query key is "1",
            // conv_2num of the week index, and "00", laid out like the booking keys with column
            // and row zero.
            int w0 = tb_tweekt_list.IndexOf(comboBox_tb_gigan.Items[0].ToString());
            string gg_nae = "";
            string kk_data = "1" + conv_2num(w0.ToString()) + "00";
            // Records are split on ヲ and fields on レ. Records with fewer than 9 fields are
            // ignored, and field 1 is the record kind.
            string[] seg = get_web_tb_db_nae(aa_hak_sno, kk_data).Split('ヲ');
            foreach (string each in seg)
            {
                string[] eee = each.Split('レ');
                if (eee.Length >= 9)
                {
                    if (eee[1] == "a")
                    {
                        // An 'a' booking goes into the list for its week (field 5) as "room ム slot
                        // ム name". The current user's own bookings are also copied once each to
                        // tw_tb_mymy_list for the my-bookings popup.
                        tw_tb_db_list[int.Parse(eee[5])].Add(eee[2] + "ム" + eee[3] + "ム" + eee[4]);
                        if (eee[4] == tb_name)
                        {
                            string ttt = eee[2] + "ム" + eee[6] + "ム" + eee[7] + "ム" + eee[5] + "ム" + eee[0];
                            if (tw_tb_mymy_list.Contains(ttt) == false)
                            {
                                tw_tb_mymy_list.Add(ttt);
                            }
                        }
                    }
                    else if (eee[1] == "d")
                    {
                        // A 'd' record hides one fixed entry for one week, using the same key
                        // ad_gv_tb checks.
                        tw_tb_db_list_dell.Add(eee[2] + "ム" + eee[3] + "ム" + eee[4] + "ム" + eee[5]);
                    }
                    else if (eee[1] == "t")
                    {
                        // 't' is the room-name record. Its id is kept so set_tb_setting updates it
                        // rather than inserting a second one, and empty names are skipped.
                        tb_name_wedb_sno = eee[0];
                        string[] sg = eee[2].Split('コ');
                        foreach (string n in sg)
                        {
                            if (n != "") if (yyyy.Contains(n) == false) yyyy.Add(n);
                        }
                    }
                    else if (eee[1] == "g")
                    {
                        // A 'g' record carries the fixed timetable text, and the loop stops here,
                        // so records after it are not read.
                        gg_nae = eee[2];
                        tb_load_gg_nae = true;
                        break;
                    }
                }
            }
            // Otherwise the text is read from a web file. Once tb_load_gg_nae is set this yields
            // "", so later reloads keep the fixed and 전담 lists parsed earlier.
            if (tb_load_gg_nae == false)
            {
                gg_nae = load_tb_gg();
            }
            if (gg_nae != "")
            {
                tw_tb_gg_list.Clear();
                tw_tb_jd_list.Clear();
                tw_jd_my_list.Clear();
                // Part 0 holds the room timetables and part 1 holds (전담) teacher assignments. Text
                // without a ム leaves all three lists empty.
                string[] kkk = gg_nae.Split('ム');
                if (kkk.Length >= 2)
                {
                    // Each コ group is "room ヲ entries". Each entry is day_period_a_b and is stored
                    // with the label "a-b"; for example, 화_3_a_b becomes "room ム 12 ム a-b".
                    // Unknown days are dropped.
                    string[] ss1 = kkk[0].Split('コ');
                    foreach (string s1 in ss1)
                    {
                        string[] w1 = s1.Split('ヲ');
                        if (w1.Length >= 2)
                        {
                            // Room names from the fixed timetable are used only when no 't' record
                            // exists.
                            if (tb_name_wedb_sno == "")
                            {
                                if (yyyy.Contains(w1[0]) == false) yyyy.Add(w1[0]);
                            }
                            string[] s2 = w1[1].Split('レ');
                            foreach (string w in s2)
                            {
                                string[] ss = w.Split('_');
                                if (ss.Length >= 4)
                                {
                                    int ec = get_tb_idx(ss[0], ss[1]);
                                    if (ec >= 0)
                                    {
                                        tw_tb_gg_list.Add(w1[0] + "ム" + ec.ToString() + "ム" + ss[2] + "-" + ss[3]);
                                    }
                                }
                            }
                        }
                    }
                    // Each group is "teacher ヲ … ヲ entries". In an entry a_b_…_room, the pair
                    // "a-b" is the label compared with fixed labels in ad_gv_tb.
                    string[] nnn = kkk[1].Split('コ');
                    foreach (string s in nnn)
                    {
                        string[] sddd = s.Split('ヲ');
                        if (sddd.Length >= 3)
                        {
                            string[] ddd = sddd[2].Split('レ');
                            foreach (string d in ddd)
                            {
                                string[] aaa = d.Split('_');
                                if (aaa.Length >= 4)
                                {
                                    if (aaa[3] != "")
                                    {
                                        if (tb_name_wedb_sno == "")
                                        {
                                            if (yyyy.Contains(aaa[3]) == false) yyyy.Add(aaa[3]);
                                        }
                                    }
                                    tw_tb_jd_list.Add(aaa[3] + "ム" + aaa[0] + "-" + aaa[1] + "ム" + sddd[0] + "(전담)");
                                    // For a logged-in (전담) teacher, their own room/label pairs go
                                    // to tw_jd_my_list, which lets reserve and cancel treat those
                                    // fixed lines as theirs.
                                    if (tb_jundam == true)
                                    {
                                        if (aa_name == sddd[0] + "(전담)")
                                        {
                                            tw_jd_my_list.Add(aaa[3] + "ム" + aaa[0] + "-" + aaa[1]);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Names are sorted and only missing ones are added, so items already present keep
            // their place.
            yyyy.Sort();
            foreach (string n in yyyy)
            {
                if (combobox_tb_name.Items.Contains(n) == false) combobox_tb_name.Items.Add(n);
            }
            tb_db_load = true;
        }
        /// <summary>
        /// Empties the booking lists for every week index, plus the removal keys, own bookings and
        /// room-record id.
        /// </summary>
        private void clear_list()
        {
            tb_name_wedb_sno = "";
            tw_tb_db_list_dell.Clear();
            tw_tb_mymy_list.Clear();
            for(int i=0; i<tb_tweekt_list.Count; i++)
            {
                tw_tb_db_list[i].Clear();
            }
        }
        /// <summary>
        /// Maps a day name and period string to slot day*10 + period-1; for example, 목 and "5" give
        /// 34. An unknown day gives -1, and a non-numeric period throws.
        /// </summary>
        private int get_tb_idx(string yuil,string gysi)
        {
            if (yuil == "월") return int.Parse(gysi) - 1;
            if (yuil == "화") return 9+int.Parse(gysi);
            if (yuil == "수") return 19+int.Parse(gysi);
            if (yuil == "목") return 29+int.Parse(gysi);
            if (yuil == "금") return 39+int.Parse(gysi);
            return -1;
        }
        /// <summary>
        /// Converts DayOfWeek names to column 0 to 4. Weekend days give -1.
        /// </summary>
        private int tb_yuil_idx(string yuil)
        {
            if (yuil == "Monday") return 0;
            if (yuil == "Tuesday") return 1;
            if (yuil == "Wednesday") return 2;
            if (yuil == "Thursday") return 3;
            if (yuil == "Friday") return 4;
            return -1;
        }
        /// <summary>
        /// Maps a grid column and row to the same slot number as get_tb_idx. For example, (3, 4)
        /// gives 34, matching 목 5교시. Columns outside 0 to 4 give 0.
        /// </summary>
        private int get_gv_idx(int cc, int rr)
        {
            if (cc == 0) return rr;
            if (cc == 1) return 10 + rr;
            if (cc == 2) return 20 + rr;
            if (cc == 3) return 30 + rr;
            if (cc == 4) return 40 + rr;
            return 0;
        }
        /// <summary>
        /// Reads the fixed timetable text for this region and school from a web text file. It
        /// returns "" once the text has been loaded.
        /// </summary>
        private string load_tb_gg()
        {
            if (tb_load_gg_nae) return "";
            string nn = "";
            web_hamsu_ss.Form1 frm = new web_hamsu_ss.Form1(1);
            string cc = frm.read_web_textfile_nae("now/tukbulsil", aa_jiyuk, aa_schoolname);
            frm.Dispose();
            // "ロ" or a long reply starting with Http404_error counts as a failure. cc becomes "",
            // so the flag stays off and a later load tries again.
            if (cc == "ロ" || (cc.Length > 50 && cc.StartsWith("Http404_error")))
            {
                cc = "";
            }
            else if (cc == "#0")
            {
                // "#0" means empty content but still counts as loaded.
                nn = "";
            }
            else if (cc.Contains("ム"))
            {
                // Only text containing ム is accepted as a timetable. Other non-empty text gives ""
                // yet still sets the flag.
                nn = cc;
            }
            if (cc != "" && tb_load_gg_nae == false)
            {
                tb_load_gg_nae = true;
                add_gg_nae(aa_hak_sno, nn);
            }
            return nn;
        }
        private void add_gg_nae(string haksno, string nn)
        {
        }
        /// <summary>
        /// Lets the admin account edit the room-name list and saves it to the web record.
        /// </summary>
        private void set_tb_setting()
        {
            if (aa_name != "관리자")
            {
                show_popup_message("특별실 설정은 관리자만 가능합니다. 일정관리-관리자로 로그인해서 설정하세요.", kjuclass.Form1.image_selection.IS_01정보);
                return;
            }
            if (tb_db_load == false)
            {
                // The week items are loaded first because load_tb_db_fromweb reads Items[0].
                if (comboBox_tb_gigan.Items.Count == 0) load_cmbo_tb_mmdd();
                load_tb_db_fromweb();
            }
            List<string> yyyy = new List<string>();
            for (int i = 0; i < combobox_tb_name.Items.Count; i++)
            {
                yyyy.Add(combobox_tb_name.Items[i].ToString());
            }
            yyyy.Sort();
            // nn is a snapshot of the names before the dialog, each followed by コ.
            string nn = "";
            foreach (string n in yyyy)
            {
                if (n != "") nn = nn + n + "コ";
            }
            pop_tb_setting ff = new pop_tb_setting();
            // The dialog receives this same list, and zz is rebuilt from it after OK.
            ff.Ee_nae = yyyy;
            if (ff.ShowDialog() == DialogResult.OK)
            {
                yyyy.Sort();
                string zz = "";
                foreach (string n in yyyy)
                {
                    if (n != "") zz = zz + n + "コ";
                }
                // An unchanged list is skipped only when a record already exists. Without a record
                // the names, possibly taken from the fixed timetable, are saved.
                if (tb_name_wedb_sno != "" && nn == zz) return;
                // The separator after the last name is dropped. Parsing of 't' records skips empty
                // pieces either way.
                zz = zz.TrimEnd('コ');
                if (tb_name_wedb_sno == "")
                {
                    add_tbname_webdb(aa_hak_sno, aa_name, zz);
                }
                else
                {
                    edit_tbname_webdb(aa_hak_sno, tb_name_wedb_sno, zz);
                }
                // Other instances are told to reload. The combobox is emptied so refresh_tb can
                // refill it.
                send_to_brodecast_udp_asc(udp_head2 + "t");
                combobox_tb_name.Items.Clear();
                refresh_tb(false);
            }
        }
        /// <summary>
        /// Books the selected cell for tb_name. The user is asked to confirm when the booking will
        /// only be a waiting entry.
        /// </summary>
        private void 예약하ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView_tb.SelectedCells.Count == 0)
            {
                show_popup_message("해당 시간을 선택하세요.", kjuclass.Form1.image_selection.IS_01정보);
                return;
            }
            int gv_rr = dataGridView_tb.SelectedCells[0].RowIndex;
            int gv_cc = dataGridView_tb.SelectedCells[0].ColumnIndex;

            bool disk = false;
            // Each line of the cell starts with a marker and a space, so Substring(2) yields the
            // name or label.
            string[] cccc = dataGridView_tb[gv_cc, gv_rr].FormattedValue.ToString().Replace("\r\n", "レ").Split('レ');
            for (int i = 0; i < cccc.Length; i++)
            {
                string eee = cccc[i];
                if (eee != "")
                {
                    string nnn = eee.Substring(2);
                    // The user's own name on any line means a second booking is refused.
                    if (nnn == tb_name)
                    {
                        show_popup_message("이미 예약되어 있습니다.", kjuclass.Form1.image_selection.IS_09느낌표);
                        return;
                    }
                    // A (전담) teacher's own fixed label on the first line does not count as
                    // occupied. Any other non-empty line makes the new booking a waiting entry.
                    if (i == 0 && tb_jundam == true)
                    {
                        string qqq = combobox_tb_name.Text + "ム" + nnn;
                        if (tw_jd_my_list.Contains(qqq) == false)
                        {
                            disk = true;
                        }
                    }
                    else
                    {
                        disk = true;
                    }
                }
            }
            if (disk == true)
            {
                // Yes continues, and No or Cancel abandon the booking.
                kjuclass.Form1 kk = new kjuclass.Form1(2, true, "이미 선순위 예약자가 있습니다. 대기자로 예약을 할까요?", "예", "아니오", "취소");
                kk.kju_margin_x = 20;
                kk.kju_image_view = true;
                kk.kju_image_size = new System.Drawing.Size(40,40);
                kk.kju_image = kjuclass.Form1.image_selection.IS_14질문;
                kk.kju_Parent_location = TopLevelControl.Location;
                kk.kju_Parent_size = TopLevelControl.Size;
                kk.kju_X_move = -10;
                DialogResult kw = kk.ShowDialog();
                if (kw == DialogResult.Yes)
                {
                }
                else if (kw == DialogResult.No)
                {
                    return;
                }
                else if (kw == DialogResult.Cancel)
                {
                    return;
                }
                kk.Dispose();
            }
            int ww = tb_tweekt_list.IndexOf(comboBox_tb_gigan.Text);
            // The key is "1", conv_2num of the week index, then the column digit (0 to 4) and row
            // digit (0 to 9). For example, column 2, row 4 ends in "24". Cancel builds the same
            // key.
            string ttt = "1" + conv_2num(ww.ToString()) + gv_cc.ToString() + gv_rr.ToString();
            // Kind 'a', then room, slot, booker, week, school number, key and column header,
            // followed by two empty fields. No priority is sent because ad_gv_tb ranks bookings by
            // their stored order.
            string nn = "aレ" + combobox_tb_name.Text + "レ" + get_gv_idx(gv_cc,gv_rr).ToString() + "レ" + tb_name + "レ" + ww.ToString() + "レ" + aa_hak_sno + "レ" + ttt + "レ" + dataGridView_tb.Columns[gv_cc].HeaderText + "レレ";
            // The grid is refreshed and the broadcast sent only after the server reports success.
            if(add_tb_webdb(nn) == true)
            {
                refresh_tb(false);
                send_to_brodecast_udp_asc(udp_head2 + "t");
            }
        }
        /// <summary>
        /// Cancels the user's line in the selected cell. Fixed lines are hidden for this week,
        /// while bookings are deleted.
        /// </summary>
        private void 예약취소ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(dataGridView_tb.SelectedCells.Count == 0)
            {
                show_popup_message("삭제할 시간을 선택하세요.", kjuclass.Form1.image_selection.IS_01정보);
                return;
            }
            int gv_rr = dataGridView_tb.SelectedCells[0].RowIndex;
            int gv_cc = dataGridView_tb.SelectedCells[0].ColumnIndex;
            string gg = "";
            string[] cccc = dataGridView_tb[gv_cc, gv_rr].FormattedValue.ToString().Replace("\r\n", "レ").Split('レ');
            string ename = tb_name;
            foreach (string eee in cccc)
            {
                if (eee != "")
                {
                    string nnn = eee.Substring(2);
                    if (nnn == tb_name)
                    {
                        // A ◈ line is a fixed entry ("1"); anything else is a booking ("2"). Only
                        // the first matching line is used.
                        if (eee[0].ToString() == "◈")
                        {
                            gg = "1";
                            break;
                        }
                        else
                        {
                            gg = "2";
                            break;
                        }
                    }
                    // A (전담) teacher may also cancel a line carrying their own fixed label. That
                    // label then becomes the name sent.
                    if(tb_jundam)
                    {
                        string www = combobox_tb_name.Text + "ム" + nnn;
                        if(tw_jd_my_list.Contains(www))
                        {
                            ename = nnn;
                            if (eee[0].ToString() == "◈")
                            {
                                gg = "1";
                                break;
                            }
                            else
                            {
                                gg = "2";
                                break;
                            }
                        }
                    }
                }
            }
            if (gg == "")
            {
                show_popup_message("선생님께서 예약한 내용이 없습니다.", kjuclass.Form1.image_selection.IS_09느낌표);
                return;
            }
            int vv = gv_rr + 1;
            // Uses the header without spaces plus the period, so row 2 reads "3교시".
            string mm = "《 " + dataGridView_tb.Columns[gv_cc].HeaderText.Replace(" ","") + " " + vv.ToString() + "교시 》" + "의 예약을 취소할까요?";
            kjuclass.Form1 cc = new kjuclass.Form1(2, true, mm, "예", "아니오", "취소");
            cc.kju_margin_x = 20;
            cc.kju_image_view = true;
            cc.kju_image_size = new System.Drawing.Size(40,40);
            cc.kju_image = kjuclass.Form1.image_selection.IS_14질문;
            cc.kju_Parent_location = TopLevelControl.Location;
            cc.kju_Parent_size = TopLevelControl.Size;
            cc.kju_X_move = -10;
            DialogResult kw = cc.ShowDialog();
            if (kw == DialogResult.Yes)
            {
            }
            else if (kw == DialogResult.No)
            {
                return;
            }
            else if (kw == DialogResult.Cancel)
            {
                return;
            }
            cc.Dispose();
            int ww = tb_tweekt_list.IndexOf(comboBox_tb_gigan.Text);
            string ttt = "1" + conv_2num(ww.ToString()) + gv_cc.ToString() + gv_rr.ToString();
            // A fixed entry is not deleted. A 'd' record for this week is added instead, and its
            // room/slot/label/week fields form the key ad_gv_tb checks in tw_tb_db_list_dell.
            if (gg == "1")
            {
                string nn = "dレ" + combobox_tb_name.Text + "レ" + get_gv_idx(gv_cc, gv_rr).ToString() + "レ" + ename + "レ" + ww.ToString() + "レ" + aa_hak_sno + "レ" + ttt + "レレレ";
                if (add_tb_webdb(nn) == true)
                {
                    refresh_tb(false);
                    send_to_brodecast_udp_asc(udp_head2 + "t");
                }
            }
            else if (gg == "2")
            {
                // A booking is deleted by the user's name (or label) and the cell key.
                if (del_tb_webdb(aa_hak_sno, ename, ttt) == true)
                {
                    refresh_tb(false);
                    send_to_brodecast_udp_asc(udp_head2 + "t");
                }
            }
        }
        /// <summary>
        /// Sends one 'a' or 'd' record for school year gg_hakyundo. A reply of "1" means success.
        /// </summary>
        private bool add_tb_webdb(string nn)
        {
            web_hamsu_ss.Form1 ff = new web_hamsu_ss.Form1(1);
            string c0 = ff.sstb_insert(gg_hakyundo, nn);
            ff.Dispose();
            if (c0 == "1") return true;
            return false;
        }
        /// <summary>
        /// Deletes the booking matching the school, name and cell key. A reply of "1" means
        /// success.
        /// </summary>
        private bool del_tb_webdb(string haksno, string hakban, string ttt)
        {
            web_hamsu_ss.Form1 ff = new web_hamsu_ss.Form1(1);
            string c0 = ff.sstb_del_a(haksno, gg_hakyundo, hakban, ttt);
            ff.Dispose();
            if (c0 == "1") return true;
            return false;
        }
        /// <summary>
        /// Returns the raw reply text, which load_tb_db_fromweb splits into records.
        /// </summary>
        private string get_web_tb_db_nae(string haksno, string ttt)
        {
            web_hamsu_ss.Form1 ff = new web_hamsu_ss.Form1(1);
            string c0 = ff.sstb_select_all_tb(haksno, ttt, gg_hakyundo);
            ff.Dispose();
            return c0;
        }
        /// <summary>
        /// Inserts a new room-name record. A reply of "1" means success.
        /// </summary>
        private bool add_tbname_webdb(string haksno, string userr, string nn)
        {
            web_hamsu_ss.Form1 ff = new web_hamsu_ss.Form1(1);
            string c0 = ff.sstb_insert_name(gg_hakyundo, haksno, userr, nn);
            ff.Dispose();
            if (c0 == "1") return true;
            return false;
        }
        private string get_tbname_webdb(string haksno)
        {
            web_hamsu_ss.Form1 ff = new web_hamsu_ss.Form1(1);
            string c0 = ff.sstb_select_tb_name(haksno, gg_hakyundo);
            ff.Dispose();
            return c0;
        }
        /// <summary>
        /// Updates the room-name record with id dbsno. A reply of "1" means success.
        /// </summary>
        private bool edit_tbname_webdb(string haksno, string dbsno, string nn)
        {
            web_hamsu_ss.Form1 ff = new web_hamsu_ss.Form1(1);
            string c0 = ff.sstb_update_tb_name(haksno, gg_hakyundo, dbsno, nn);
            ff.Dispose();
            if (c0 == "1") return true;
            return false;
        }
        /// <summary>
        /// Rebuilds 10 empty rows headed "1" to "10" with five cells each. Selection is cleared so
        /// that no old cell is picked up by the menu handlers.
        /// </summary>
        private void set_dv_tb_gyosi()
        {
            dataGridView_tb.Rows.Clear();
            for (int i = 1; i < 11; i++)
            {
                dataGridView_tb.Rows.Add("", "", "", "", "");
                dataGridView_tb.Rows[i - 1].HeaderCell.Value = i.ToString();
            }
            dataGridView_tb.ClearSelection();
        }
        /// <summary>
        /// Steps to the next week within range. The selection change redraws the grid through the
        /// combobox handler.
        /// </summary>
        private void button_forward_Click(object sender, EventArgs e)
        {
            int ss = comboBox_tb_gigan.SelectedIndex + 1;
            if (comboBox_tb_gigan.Items.Count > ss)
            {
                comboBox_tb_gigan.SelectedIndex = ss;
            }
        }
        /// <summary>
        /// Steps to the previous week and stops at the first one.
        /// </summary>
        private void button_back_Click(object sender, EventArgs e)
        {
            int ss = comboBox_tb_gigan.SelectedIndex - 1;
            if (ss >= 0)
            {
                comboBox_tb_gigan.SelectedIndex = ss;
            }
        }

        /// <summary>
        /// Selects the clicked cell, because the menu handlers read SelectedCells[0], and then
        /// opens the menu beside the cursor.
        /// </summary>
        private void dataGridView_tb_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                dataGridView_tb[e.ColumnIndex, e.RowIndex].Selected = true;
                Point vp = new Point(System.Windows.Forms.Control.MousePosition.X + 5, System.Windows.Forms.Control.MousePosition.Y - 5);
                contextMenuStrip3.Show(vp);
            }
        }

        /// <summary>
        /// tb_gv_stok is off while code changes selections, which prevents extra redraws.
        /// </summary>
        private void comboBox_tb_gigan_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tb_gv_stok) ad_gv_tb();
        }

        private void combobox_tb_name_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tb_gv_stok) ad_gv_tb();
        }

        /// <summary>
        /// Opens the my-bookings popup only if none is open under that name. The popup is given
        /// tw_tb_mymy_list and reports back through DieaseUpdateEventMethod.
        /// </summary>
        private void button_tbmy_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms["pop_tb_myviewForm2"] == null)
            {
                tb_myviewff = new pop_tb_myviewForm2();
                tb_myviewff.Ee_nae = tw_tb_mymy_list;
                tb_myviewff.FormSendEvent += new pop_tb_myviewForm2.FormSendDataHandler(DieaseUpdateEventMethod);
                tb_myviewff.Show();
            }
        }
        /// <summary>
        /// Handles a popup message. One with three or more ム-separated parts means "room ム week
        /// index ム …" and jumps to that week and room; otherwise seg[1] is used as a booking key to
        /// delete.
        /// </summary>
        private void DieaseUpdateEventMethod(Object arg)
        {
            this.Activate();
            string[] seg = arg.ToString().Split('ム');
            if (seg.Length >= 3)
            {
                // Redraw stays off across both selection changes, and a single ad_gv_tb follows.
                tb_gv_stok = false;
                string gg = tb_tweekt_list[int.Parse(seg[1])];
                for (int i = 0; i < comboBox_tb_gigan.Items.Count; i++)
                {
                    if (comboBox_tb_gigan.Items[i].ToString() == gg)
                    {
                        comboBox_tb_gigan.SelectedIndex = i;
                        break;
                    }
                }
                for (int i = 0; i < combobox_tb_name.Items.Count; i++)
                {
                    if (combobox_tb_name.Items[i].ToString() == seg[0])
                    {
                        combobox_tb_name.SelectedIndex = i;
                        break;
                    }
                }
                tb_gv_stok = true;
                ad_gv_tb();
            }
            else
            {
                if (del_tb_webdb(aa_hak_sno, tb_name, seg[1]) == true)
                {
                    refresh_tb(false);
                    send_to_brodecast_udp_asc(udp_head2 + "t");
                }
            }
        }
        /// <summary>
        /// Pushes the current own-booking list to the popup if it is open.
        /// </summary>
        private void send_myviewfrm()
        {
            if (Application.OpenForms["pop_tb_myviewForm2"] != null)
            {
                tb_myviewff.refresh_myform(tw_tb_mymy_list);
            }
        }
        private void button_tb_hwp_Click(object sender, EventArgs e)
        {

        }
        protected override void Dispose(bool disposing)
        {
            // A window disposed without closing stops listening too: its receiver would otherwise
            // call Invoke on the disposed window.
            stop_udp_searve();
            // Designer components are released only on explicit disposal and not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
