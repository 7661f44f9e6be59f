/*
 * Loads schedule posts, duty records and search results from the dravalio.web_hamsu_ss service as
 * 'ヲ'-separated records of 'レ'-separated fields, and turns them into sorted display lists plus
 * reply and request lists for the grids. Each load_ww_*_fromweb method checks the connection,
 * settles a yyyyMMdd start in its ww_*_gigan_st field, replaces the matching ww_*_web list and
 * then calls its make_*_nae method, so the raw list is always filled before the rebuild runs.
 * Helper methods test comma-separated date periods against today_string, format dates and
 * weekdays, and decide through ismy whether a post concerns the current user. The remaining
 * handlers resize grid rows, reload when the calendar or filter boxes change, and look up fields
 * of a raw record by its serial for the context menu.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO.Compression;
using TenTec.Windows.iGridLib;
using System.Net.NetworkInformation;

namespace dravalio.schoolmaster.school_schedule
{
    public partial class Form1 : Form
    {
        // 클릭시 새로고침 기능
        private void load_ww_iljung_fromweb()
        {
            // Offline, nothing is fetched or rebuilt: ww_iljung_gigan_st and the current lists
            // keep their values, so a later call tries again.
            if (Form1.IsConnectedToInternet() == false)
            {
                this.show_popup_message("컴퓨터가 인터넷에 연결되지 않아서 데이터를 불러오지 못했습니다.", kjuclass.Form1.image_selection.Cancel);
                return;
            }

            // 첫방문시 ww_iljung_gigan_st값이 0이므로 이번 주 일요일 자료부터 불러오면 된다.
            if (this.ww_iljung_gigan_st == 0)
            {
                // Only the date part of the picker value is used. The offset from
                // conv_yuil_idxm_from_english moves it back to that week's Sunday: a Wednesday
                // gets -3 and lands three days earlier, and a Sunday gets 0 and stays put.
                DateTime dt = this.dateTimePicker1.Value;
                int idxm = this.conv_yuil_idxm_from_english(dt.DayOfWeek.ToString());
                if (idxm != 0)
                {
                    dt = dt.AddDays(idxm);
                }
                // The year and the conv_2num month and day are parsed into an int in yyyyMMdd
                // digit order. Later branches compare it numerically with today_int, which matches
                // calendar order only because both keep that layout.
                string tmp_ymd = dt.Year.ToString() + this.conv_2num(dt.Month.ToString()) + this.conv_2num(dt.Day.ToString());
                this.ww_iljung_gigan_st = int.Parse(tmp_ymd);
                // 이번주 일요일일자값을 저장하게 한다.
            }
            else if (this.ww_iljung_gigan_st.ToString().Length != 8)
            { // 그동안 가져온 데이터가 yyyyMMdd값이 아니면 오류가 나서 멈출테니
                // Any stored value that is not eight digits long is replaced by today_int, and the
                // fetch continues from there instead of returning.
                this.ww_iljung_gigan_st = this.today_int;
                // 돌아와서 오늘날로 강제 리셋시켜서 쉼 없이 달리게 합시다.
            }
            else
            {
                // When this returns, neither ww_iljung_web nor the display lists are rebuilt, so
                // the grid keeps showing the previous load.
                if (this.ww_iljung_gigan_st <= this.today_int)
                { // 시작일자가 오늘날짜 이전이면 다시 가져오지 않는다.
                    return;
                }
                // Reached only when the stored start lies after today. Characters 0–3 of
                // today_string are the year and 4–5 the month; in January or February, or when the
                // year differs from gg_hakyundo, the start moves to March 1 of the year before
                // gg_hakyundo.
                if (this.today_string.Substring(0, 4) == this.gg_hakyundo && this.isnot_12(this.today_string.Substring(4, 2)))
                { // 연도가 현재 학년도고 1,2월이 아니면 학년도 3월1일부터
                    this.ww_iljung_gigan_st = int.Parse(this.gg_hakyundo + "0301");
                }
                else
                { // 그 외에는 학년도 전해 3월1일부터
                    // gg_hakyundo must be a numeric year string or int.Parse throws. One is
                    // subtracted and 0301 appended, so a school year Y gives a start of March 1 of
                    // Y-1.
                    int ido = int.Parse(this.gg_hakyundo) - 1;
                    this.ww_iljung_gigan_st = int.Parse(ido.ToString() + "0301");
                }
            }

            // The stored start is passed as text along with aa_hak_sno and aa_name. The returned
            // list replaces ww_iljung_web entirely before make_ijung_nae rebuilds every derived
            // list from it.
            this.ww_iljung_web = this.load_iljung_fromweb(this.ww_iljung_gigan_st.ToString(), this.aa_hak_sno, this.aa_name);
            // 그리드에 그릴 내용을 만든다
            this.make_ijung_nae();
        }

        //  복무
        private void load_ww_bokmu_fromweb()
        {
            // Same offline guard as the schedule load; ww_bokmu_gigan_st is left untouched.
            if (Form1.IsConnectedToInternet() == false)
            {
                this.show_popup_message("컴퓨터가 인터넷에 연결되지 않아서 데이터를 불러오지 못했습니다.", kjuclass.Form1.image_selection.Cancel);
                return;
            }

            // 첫방문시 ww_bokmu_gigan_st값이 0 이면 오늘 일자를 저장한다
            if (this.ww_bokmu_gigan_st == 0)
            {
                // Unlike the schedule load, a first visit starts from today_int itself rather than
                // from the week's Sunday.
                this.ww_bokmu_gigan_st = this.today_int;
            }
            else if (this.ww_bokmu_gigan_st.ToString().Length != 8)
            { // 그동안 가져온 데이터가 yyyyMMdd값이 아니면 오류가 나서 멈출테니
                ww_bokmu_gigan_st = this.today_int;
                // 돌아와서 오늘날로 강제 리셋시켜서 쉼 없이 달리게 합시다.
            }
            else
            {
                if (this.ww_bokmu_gigan_st <= this.today_int)
                { // 시작일자가 오늘날짜 이전이면 다시 가져오지 않는다.
                    return;
                }
                // The same March 1 school-year rule as the schedule loader applies, and the result
                // is stored in ww_bokmu_gigan_st.
                if (this.today_string.Substring(0, 4) == this.gg_hakyundo && this.isnot_12(this.today_string.Substring(4, 2)))
                { // 연도가 현재 학년도고 1,2월이 아니면 학년도 3월1일부터
                    ww_bokmu_gigan_st = int.Parse(this.gg_hakyundo + "0301");
                }
                else
                { // 그 외에는 학년도 전해 3월1일부터
                    int ido = int.Parse(this.gg_hakyundo) - 1;
                    ww_bokmu_gigan_st = int.Parse(ido.ToString() + "0301");
                }
            }

            // The constant "a" and gg_hakyundo go to ss_select_bokmuall_yymmdd unchanged.
            // make_bokmu_nae then expands the result into one entry per listed date.
            this.ww_bokmu_web = this.load_bokmu_fromweb(this.ww_bokmu_gigan_st.ToString(), this.aa_hak_sno,"a",this.gg_hakyundo);
            // 그리드에 그릴 내용을 만든다
            this.make_bokmu_nae();
        }

        //  검색 - 1년동안의 것에 대하여 가져온다
        private void load_ww_search_fromweb()
        {
            // Offline, ww_search_web keeps the previous search result and nothing is redrawn.
            if (Form1.IsConnectedToInternet() == false)
            {
                this.show_popup_message("컴퓨터가 인터넷에 연결되지 않아서 데이터를 불러오지 못했습니다.", kjuclass.Form1.image_selection.Cancel);
                return;
            }

            // An unchecked box leaves its argument as an empty string, so with both boxes
            // unchecked both year arguments sent to the search are empty. Each checked box
            // contributes the value in its Tag.
            string gg1 = "";
            string gg2 = "";
            if (checkBox_s1.Checked)
            {
                gg1 = checkBox_s1.Tag.ToString();
            }
            if (checkBox_s2.Checked)
            {
                gg2 = checkBox_s2.Tag.ToString();
            }

            // Only ww_search_web is replaced here. The search text and the field chosen in
            // textBox_serch and comboBox_searchdae are read inside load_search_fromweb.
            this.ww_search_web = this.load_search_fromweb(gg1, gg2, this.aa_hak_sno, this.aa_name);

            // 그리드에 그릴 내용을 만든다
            this.make_search_nae();
        }

        //  1,2월이 아닌지 검사
        private bool isnot_12(string a)
        {
            // Returns false only for the exact strings "01" and "02"; a month written as "1"
            // without a leading zero counts as not January or February.
            if (a != "01" && a != "02") return true;
            return false;
        }

        // 일정을 ww_iljung 에 만들기
        private void make_ijung_nae()
        {
            // The five derived lists are emptied so a reload never keeps entries from an older
            // ww_iljung_web. gg_injung_bunryu_list, its colours and its order numbers are not
            // cleared, so categories registered below stay across reloads.
            this.ww_iljung.Clear();
            this.ww_iljung_reply_all.Clear();
            this.ww_iljung_reply_sno.Clear();
            this.ww_iljung_myreply_sno_ww.Clear();
            this.ww_iljung_myrequest_list.Clear();

            for (int i = 0; i < this.ww_iljung_web.Count; i++)
            {
                // Each raw record is split on 'レ' and skipped when it has fewer than 21 fields,
                // which keeps every index used below in range. Field 14 holds the parent serial
                // for replies and is empty for top-level posts.
                string[] yy = this.ww_iljung_web[i].Split('レ');
                if (yy.Length >= 21)
                {
                    if (yy[14] == "")
                    {  // 붙은답글이 없는 항목은
                        int bunryu_sun = 500;
                        // The category in field 7 picks a sort order: a known category uses its
                        // stored order number, an empty one gets 900, and an unseen one is
                        // registered with the last stored order plus one, or 100 when none exist.
                        // For example, with stored orders 100, 101 and 102, a new category gets
                        // 103.
                        int tmp_idx = this.gg_injung_bunryu_list.IndexOf(yy[7]);
                        if (tmp_idx != -1)
                        {
                            bunryu_sun = this.gg_injung_bunryu_sun[tmp_idx];
                        }
                        else
                        {
                            if (yy[7] == "")
                            {
                                bunryu_sun = 900;
                            }
                            else
                            {
                                if (this.gg_injung_bunryu_sun.Count > 0)
                                {
                                    bunryu_sun = this.gg_injung_bunryu_sun[this.gg_injung_bunryu_sun.Count - 1] + 1;
                                    // 기존 마지막 값에 1을 더한다.
                                }
                                else
                                {
                                    bunryu_sun = 100;
                                }
                                // The three category lists are appended together, so one index
                                // gives a category's name, its default colour and its order.
                                this.gg_injung_bunryu_list.Add(yy[7]);
                                this.gg_injung_bunryu_color.Add(this.get_bunryu_giboncolor(yy[7]));
                                this.gg_injung_bunryu_sun.Add(bunryu_sun);
                            }
                        }

                        // The display string begins with the order number joined directly to field
                        // 17, so the Sort below groups rows by category order first and then by
                        // field 17. The remaining 'レ' parts are: category, serial (field 0),
                        // fields 5, 3, 4 and 12, the writer (field 11), fields 6 and 9, the raw
                        // index i into ww_iljung_web, the part of field 8 before 'ム', field 13 and
                        // the done flag (field 19).
                        this.ww_iljung.Add(bunryu_sun.ToString() + yy[17] + "レ" + yy[7] + "レ" + yy[0] + "レ" + yy[5] + "レ" + yy[3] + "レ" + yy[4] + "レ" + yy[12] + "レ" + yy[11] + "レ" + yy[6] + "レ" + yy[9] + "レ" + i.ToString() + "レ" + yy[8].Split('ム')[0] + "レ" + yy[13] + "レ" + yy[19]);
                        // 담당요청이 있고 완료되지 않았으며 남이 쓴 글 중 내 담당인 경우
                        if (yy[9] != "" && yy[19] != "1" && yy[11] != this.aa_name && this.ismy(yy[11], yy[5], yy[13])==true)
                        { 
                            // Only the serial is kept. pandan_myrequest_isin later checks it
                            // against serials the user has replied to and against aa_done and
                            // aa_hide.
                            this.ww_iljung_myrequest_list.Add(yy[0]);
                        }
                    }
                    else
                    { // 답글
                        // Replies do not become display rows. The raw record goes to
                        // ww_iljung_reply_all and its parent serial goes to ww_iljung_reply_sno at
                        // the same position; get_reply_num counts the replies per parent from that
                        // list.
                        this.ww_iljung_reply_all.Add(this.ww_iljung_web[i]);
                        this.ww_iljung_reply_sno.Add(yy[14]);
                        if (yy[11] == this.aa_name)
                        { // 내가 쓴 글
                            // A parent serial listed here means the user has replied to it, which
                            // removes that request from the alert in pandan_myrequest_isin.
                            this.ww_iljung_myreply_sno_ww.Add(yy[14]);
                        }
                    }
                }
            }
            // The default string sort orders rows by the leading order number and then by field
            // 17.
            this.ww_iljung.Sort();

            // 담당요청이 왔는데 읽지 않았을 경우 그것 보여주기
            this.pandan_myrequest_isin();
            // 컨트이 시스템 답글
            this.load_cchh_reply();
        }

        /// <summary>
        /// Fetches extra reply records for aa_hak_sno, splits them on 'ヲ' and appends each
        /// non-empty piece whole to both ww_iljung_reply_all and ww_iljung_reply_sno. It never
        /// clears these lists, so it must run after the clearing in make_ijung_nae or reloads would
        /// repeat entries.
        /// </summary>
        private void load_cchh_reply()
        {
            var hak = new dravalio.web_hamsu_ss.Form1(1);
            string[] sds = hak.ss_select_suhap_reply_hak(this.aa_hak_sno).Split('ヲ');
            foreach (string sd in sds)
            {
                if (sd != "")
                {
                    this.ww_iljung_reply_all.Add(sd);
                    this.ww_iljung_reply_sno.Add(sd);
                }
            }
        }

        // 검색용을 ww_search_reply 에 만들기
        private void make_search_nae()
        {
            // Mirrors make_ijung_nae for the search result, but it keeps no category registry,
            // does not sort and does not update the alert icon.
            this.ww_search.Clear();
            this.ww_search_reply_all.Clear();
            this.ww_search_reply_sno.Clear();
            this.ww_search_myreply_sno_ww.Clear();
            this.ww_search_myrequest_list.Clear();

            for (int i = 0; i < this.ww_search_web.Count; i++)
            {
                string[] yy = this.ww_search_web[i].Split('レ');
                if (yy.Length >= 21)
                {
                    if (yy[14] == "")
                    {  // 붙은답글이 없는 항목은 logdate 월일 만 구한다
                        // The first ten characters of field 15 replace the category order at the
                        // front. Substring throws if field 15 is shorter than ten characters, so
                        // every top-level search record needs it.
                        string mld = yy[15].Substring(0, 10);
                        // Apart from the first part, the layout matches the schedule rows part for
                        // part, so the same column reading applies; the index i here points into
                        // ww_search_web.
                        this.ww_search.Add(mld + "レ" + yy[7] + "レ" + yy[0] + "レ" + yy[5] + "レ" + yy[3] + "レ" + yy[4] + "レ" + yy[12] + "レ" + yy[11] + "レ" + yy[6] + "レ" + yy[9] + "レ" + i.ToString() + "レ" + yy[8].Split('ム')[0] + "レ" + yy[13] + "レ" + yy[19]);
                        // 담당요청이 있고 완료되지 않았으며 남이 쓴 글 중 내 담당인 경우
                        if (yy[9] != "" && yy[19] != "1" && yy[11] != this.aa_name && this.ismy(yy[11], yy[5], yy[13]) == true)
                        {
                            this.ww_search_myrequest_list.Add(yy[0]);
                        }
                    }
                    else
                    { // 답글
                        // Replies go to the search-specific lists. get_reply_num reads only
                        // ww_iljung_reply_sno, so it does not count these.
                        this.ww_search_reply_all.Add(this.ww_search_web[i]);
                        this.ww_search_reply_sno.Add(yy[14]);
                        if (yy[11] == this.aa_name)
                        { // 내가 쓴 글
                            this.ww_search_myreply_sno_ww.Add(yy[14]);
                        }
                    }
                }
            }
        }

        // 복무를 ww_bokmu 에 만들기
        private void make_bokmu_nae()
        {
            // Each duty record with at least 21 fields becomes one entry per comma-separated date
            // in field 6, and empty pieces from doubled or trailing commas are skipped. A record
            // listing two dates therefore gives two entries that share one serial.
            this.ww_bokmu.Clear();
            for (int i = 0; i < this.ww_bokmu_web.Count; i++)
            {
                string[] yy = this.ww_bokmu_web[i].Split('レ');
                if (yy.Length >= 21)
                {
                    foreach (string tt in yy[6].Split(','))
                    {
                        if (tt != "")
                        {
                            // The piece is parsed as yyyyMMdd. A piece that is not a valid
                            // eight-digit date makes int.Parse or the DateTime constructor throw
                            // and stops the whole rebuild.
                            string bbmd= this.get_bokmu_bunryu_ymd(tt);
                            string[] dd = this.get_bokmu_daesang(yy[5]);
                            // Entries start with the raw yyyyMMdd date, so the Sort below orders
                            // them by date. Then come the display label, the serial, the target
                            // summary, fields 7, 3 and 4, the writer (field 11) and the remaining
                            // targets.
                            this.ww_bokmu.Add(tt + "レ" + bbmd + "レ" + yy[0] + "レ" + dd[0] + "レ" + yy[7] + "レ" + yy[3] + "レ" + yy[4] + "レ" + yy[11] + "レ" + dd[1]);
                        }
                    }
                }
            }
            this.ww_bokmu.Sort();
        }

        // 대상 분류하기
        private string[] get_bokmu_daesang(string dd)
        {
            // Returns a pair: a short label and the other names. For "A,B,C" the label is "A 외.."
            // and the loop builds "B, C, ", which TrimEnd and then TrimEnd(',') cut to "B, C". A
            // single name becomes the label with an empty rest, and empty input gives two empty
            // strings.
            string dae = "";
            string dun = "";
            if (dd != "")
            {
                string[] tt = dd.Split(',');
                if (tt.Length >= 2)
                {
                    dae = tt[0] + " 외..";
                    for (int i = 1; i < tt.Length; i++)
                    {
                        dun = dun + tt[i] + ", ";
                    }
                    dun = dun.TrimEnd().TrimEnd(',');
                }
                else
                {
                    dae = dd;
                }
            }
            return new string[] { dae, dun };
        }

        // 분류하기 -> 일자별로 풀어서 분류하기
        private string get_bokmu_bunryu_ymd(string ymd)
        {
            // Expects at least eight characters in yyyyMMdd order. For month 03 and day 05 the
            // result is "3월", "5일" and the bracketed weekday on three lines, because the parsed
            // ints drop leading zeros.
            int mm = int.Parse(ymd.Substring(4, 2));
            int dd = int.Parse(ymd.Substring(6, 2));
            // 요일구하기
            this.date_t = new DateTime(int.Parse(ymd.Substring(0, 4)), mm, dd);
            // The built date is also stored in the date_t field, replacing its previous value; an
            // impossible day such as month 02 day 30 throws when the date is built.
            string yu = this.GetDayOfWeek(this.date_t);
            // 일붙별자연월일
            return mm.ToString() + "월" + "\r\n" + dd.ToString() + "일" + "\r\n" + "[" + yu + "]";
        }

        // 요일 구하기
        private string GetDayOfWeek(DateTime dateTime)
        {
            // Each of the seven DayOfWeek values maps to one Korean character, so the initial
            // empty string remains only for a value outside them.
            string result = string.Empty;
            DayOfWeek dayOfWeek = dateTime.DayOfWeek;
            switch (dayOfWeek)
            {
                case DayOfWeek.Monday:
                    result = "월";
                    break;
                case DayOfWeek.Tuesday:
                    result = "화";
                    break;
                case DayOfWeek.Wednesday:
                    result = "수";
                    break;
                case DayOfWeek.Thursday:
                    result = "목";
                    break;
                case DayOfWeek.Friday:
                    result = "금";
                    break;
                case DayOfWeek.Saturday:
                    result = "토";
                    break;
                case DayOfWeek.Sunday:
                    result = "일";
                    break;
            }
            return result;
        }

        // ww_myrequest의 항목이 ww_myreply_sno_ww에 없으면 표시해 주기 (완료도 포함)
        private bool pandan_myrequest_isin()
        {
            // Without the picture box, false is returned and the request list is not examined.
            if (this.pictureBox_mun == null) return false;

            foreach (string a in this.ww_iljung_myrequest_list)
            {
                // The first request serial that the user has not replied to and that is in neither
                // aa_done nor aa_hide shows the icon and ends the scan.
                if (this.ww_iljung_myreply_sno_ww.Contains(a) == false && this.aa_done.Contains(a) == false && this.aa_hide.Contains(a) == false)
                {
                    this.pictureBox_mun.Visible = true;
                    return true;
                }
            }
            // Reached when the list is empty or every request is answered, done or hidden, so the
            // icon is hidden again after a reload.
            this.pictureBox_mun.Visible = false;
            return false;
        }

        // 일정분류별 배경색상 마을별 자동배정 gg_injung_bunryu_color 값과 반드시 같을것
        private string get_bunryu_giboncolor(string bb)
        {
            // Returns a fixed numeric string for each of four category names and an empty string
            // for any other name, including categories first registered in make_ijung_nae.
            if (bb == "공지")
            {
                return "-2302756";
            }
            else if (bb == "행사")
            {
                return "-983041";
            }
            else if (bb == "공문보고")
            {
                return "-6943";
            }
            else if (bb == "일정")
            {
                return "-657956";
            }
            else
            {
                return "";
            }
        }

        // 인터넷에서 일정 가져오기
        private List<string> load_iljung_fromweb(string fromyymmdd, string haksno, string username)
        {
            List<string> tt = new List<string>();
            // The helper is created with argument 1 and disposed right after its 'ヲ'-separated
            // result is split. Empty pieces, such as the one after a trailing separator, are
            // dropped below.
            dravalio.web_hamsu_ss.Form1 web_hamsu_ss = new dravalio.web_hamsu_ss.Form1(1);
            string[] results = web_hamsu_ss.ss_select_all_yymmdd(fromyymmdd, haksno, username, this.gg_hakyundo).Split('ヲ');
            web_hamsu_ss.Dispose();
            foreach (string result in results)
            {
                if (result != "")
                {
                    tt.Add(result);
                }
            }
            return tt;
        }

        // 인터넷에서 검색 가져오기
        private List<string> load_search_fromweb(string hakyundo1, string hakyundo2, string haksno, string username)
        {
            List<string> tt = new List<string>();
            string[] results =null;

            // The search text and the chosen field are read from the controls when this method is
            // called.
            string st = this.textBox_serch.Text;
            string dtt = this.comboBox_searchdae.Text;

            dravalio.web_hamsu_ss.Form1 web_hamsu_ss = new dravalio.web_hamsu_ss.Form1(1);
            // The combo text picks the query by exact match. Three captions call the variants that
            // also receive the search text st; any other text, including none, calls
            // ss_select_all_hakyundo, which gets no search text.
            if(dtt == "제목")
            {
                results = web_hamsu_ss.ss_select_all_hakyundo_title(hakyundo1, hakyundo2, haksno, username,st, this.gg_hakyundo).Split('ヲ');
            }
            else if (dtt == "내용")
            {
                results = web_hamsu_ss.ss_select_all_hakyundo_nae(hakyundo1, hakyundo2, haksno, username, st, this.gg_hakyundo).Split('ヲ');
            }
            else if (dtt == "작성자")
            {
                results = web_hamsu_ss.ss_select_all_hakyundo_writer(hakyundo1, hakyundo2, haksno, username, st, this.gg_hakyundo).Split('ヲ');
            }
            else
            {
                results = web_hamsu_ss.ss_select_all_hakyundo(hakyundo1, hakyundo2, haksno, username, this.gg_hakyundo).Split('ヲ');
            }
            web_hamsu_ss.Dispose();
            foreach (string result in results)
            {
                if (result != "")
                {
                    tt.Add(result);
                }
            }
            return tt;
        }

        // 인터넷에서 복무 가져오기
        private List<string> load_bokmu_fromweb(string fromyymmdd, string haksno, string jj, string hakyundo)
        {
            // Same fetch, split and filter steps as load_iljung_fromweb; jj and hakyundo are
            // passed to ss_select_bokmuall_yymmdd unchanged.
            List<string> tt = new List<string>();
            dravalio.web_hamsu_ss.Form1 web_hamsu_ss = new dravalio.web_hamsu_ss.Form1(1);
            string[] results = web_hamsu_ss.ss_select_bokmuall_yymmdd(fromyymmdd, haksno, jj, hakyundo).Split('ヲ');
            web_hamsu_ss.Dispose();
            foreach (string result in results)
            {
                if (result != "")
                {
                    tt.Add(result);
                }
            }
            return tt;
        }

        // 무지개색
        private Color get_calendar_backcolor()
        {
            // Alternates through cbcolornum_togle: when it is 1 the result is PaleGreen and the
            // flag becomes 0, otherwise the result is YellowGreen and the flag becomes 1.
            // Successive calls therefore switch between the two colours.
            if(this.cbcolornum_togle == 1)
            {
                this.cbcolornum_togle = 0;
                return Color.PaleGreen;
            }
            else
            {
                this.cbcolornum_togle = 1;
                return Color.YellowGreen;
            }
        }

        // 오늘이 기간에 포함되어 있는지
        private bool is_today(string gg)
        {
            // An empty period always counts as including today.
            if(gg=="")
            {
                return true;
            }
            // Entries are compared as strings, which follows date order because each is eight
            // digits. The scan returns false at the first entry that starts after today, so
            // entries are expected in ascending order, and an entry with more than one '~' matches
            // neither branch and is passed over. Example: with entries D1 and S~E, where D1 is
            // before today and S ≤ today ≤ E, the first is skipped and the second returns true.
            string[] gigan = gg.Split(',');
            foreach (string a in gigan)
            {
                // 짧은 형식(yyyyMMdd) 혹은 긴형식(yyyyMMdd~yyyyMMdd)
                string[] bb = a.Split('~');
                if (bb.Length == 1)
                {
                    if(a == this.today_string)
                    {  //  같은 날이면 표시할 것
                        return true;
                    }
                    else if (string.Compare(this.today_string, bb[0]) < 0)
                    {  // 시작날짜가 오늘 날짜 이후이면 통과한다.
                        return false;
                    }
                    // 시작날짜가 오늘 날짜 이전이라면 다음 것을 본다.
                }
                else if (bb.Length == 2)
                {
                    if (string.Compare(this.today_string, bb[0]) >= 0 && string.Compare(this.today_string, bb[1]) <= 0)
                    {  // 기간보다 크거나 같고 완료일보다 작거나 같으면
                        return true;
                    }
                    else if (string.Compare(this.today_string, bb[0]) < 0)
                    {  // 시작날짜가 오늘 날짜 이후이면 통과한다.
                        return false;
                    }
                    // 시작날짜가 오늘 날짜 이전이라면 다음 것을 본다.
                }
            }
            return false;
        }

        // 기간안에 들어오는 그릴것 가져오기
        private string get_giganok(string gg, string gmax)
        {
            // 기간이 없으면 무조건 통과!
            if (gg == "")
            {
                return "";
            }
            // Returns the first entry that touches the window from today_string to gmax inclusive,
            // or "0" when none does; an empty period gives "", which callers can tell apart from a
            // miss. A range matches when its start or its end falls inside the window, or when it
            // starts on or before today and ends on or after gmax. Example: with a window from
            // today to six days later, a range from three days ago to two days ahead matches by
            // its end.
            string[] gigan = gg.Split(',');
            foreach (string a in gigan)
            {
                // 짧은 형식(yyyyMMdd) 혹은 긴형식(yyyyMMdd~yyyyMMdd)
                string[] bb = a.Split('~');
                if (bb.Length == 1)
                {
                    if (string.Compare(this.today_string, bb[0]) <= 0 && string.Compare(gmax, bb[0]) >= 0)
                    {  // 오늘보다 크거나 같고 값일보다 작거나 같으면 - 하나인 날짜일정
                        return a;
                    }
                    // 오늘보다 작다면 다음것을 본다.
                }
                else if (bb.Length == 2)
                {
                    if (string.Compare(this.today_string, bb[0]) <= 0 && string.Compare(gmax, bb[0]) >= 0)
                    {  // 시작일보다 크거나 같고 최대값일보다 작거나 같으면
                        return a;
                    }
                    if (string.Compare(this.today_string, bb[1]) <= 0 && string.Compare(gmax, bb[1]) >= 0)
                    {  // 완료일보다 크거나 같고 최대값일보다 작거나 같으면
                        return a;
                    }
                    if (string.Compare(this.today_string, bb[0]) >= 0 && string.Compare(gmax, bb[1]) <= 0)
                    {  // 기간이 오늘부터 최대값일까지를 모두 포함하면
                        return a;
                    }
                }
            }
            return "0";
        }

        // 첨부파일배경색을 위한 기간적용된 색으로 분류하기
        private string get_giganok2(string gg)
        {
            // 기간이 없으면 무조건 통과!
            if (gg == "")
            {
                return "1";
            }
            // Only an entry exactly equal to today_string counts. A range entry never matches,
            // even when today lies inside it, and the result is the string "1" or "0".
            List<string> gigan = new List<string>(gg.Split(','));

            if (gigan.Contains(this.today_string))
            {
                return "1";
            }
            return "0";
        }

        // 첨부파일배경색을 위한 기간적용된 색으로 분류하기
        private bool get_giganok3(int nowymd, string maxymd)
        {
            try
            {
                // Both values are compared as yyyyMMdd ints. A maxymd that int.Parse rejects makes
                // the catch return false.
                if (nowymd <= int.Parse(maxymd))
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        // 기간을 형식에 맞추어 고치기
        private string fix_gigan(string gg)
        {
            if (gg == "")
            {
                return "";
            }
            // The split on '~' tells a single date from a range. Only the first eight characters
            // of each part are read, so longer parts are accepted and shorter ones give an empty
            // result.
            string[] gigan = gg.Split('~');
            if (gigan.Length == 1)
            {
                // 짧은 형식(yyyyMMdd)
                if (gg.Length >= 8)
                {
                    // Month and day are parsed to ints, so month 03 day 05 renders as "3.5"
                    // followed by the Korean weekday in parentheses. An impossible date throws
                    // from the DateTime constructor.
                    int mm1 = int.Parse(gg.Substring(4, 2));
                    int dd1 = int.Parse(gg.Substring(6, 2));
                    DateTime ds1 = new DateTime(int.Parse(gg.Substring(0, 4)), mm1, dd1);
                    return mm1.ToString() + "." + dd1.ToString() + "(" + this.conv_yuil_hangle(ds1.DayOfWeek.ToString()) + ")";
                }
                return "";
            }
            // 긴형식(yyyyMMdd~yyyyMMdd)
            else if (gigan[0].Length >= 8 && gigan[1].Length >= 8)
            { // 바로 됨
                // Both ends are formatted the same way and joined by '~'; any third part after
                // another '~' is ignored.
                int mm1 = int.Parse(gigan[0].Substring(4, 2));
                int dd1 = int.Parse(gigan[0].Substring(6, 2));
                DateTime ds1 = new DateTime(int.Parse(gigan[0].Substring(0, 4)), mm1, dd1);
                int mm2 = int.Parse(gigan[1].Substring(4, 2));
                int dd2 = int.Parse(gigan[1].Substring(6, 2));
                DateTime ds2 = new DateTime(int.Parse(gigan[1].Substring(0, 4)), mm2, dd2);
                return mm1.ToString() + "." + dd1.ToString() + "(" + this.conv_yuil_hangle(ds1.DayOfWeek.ToString()) + ")" + "~" + mm2.ToString() + "." + dd2.ToString() + "(" + this.conv_yuil_hangle(ds2.DayOfWeek.ToString()) + ")";
            }
            return "";

        }

        // 요일 번역(일~토)
        private string conv_yuil_hangle(string yu)
        {
            // Expects the English names that DayOfWeek.ToString() produces whatever the current
            // culture is; any other string gives an empty result.
            if (yu == "Sunday")
            {
                return "일";
            }
            else if (yu == "Monday")
            {
                return "월";
            }
            else if (yu == "Tuesday")
            {
                return "화";
            }
            else if (yu == "Wednesday")
            {
                return "수";
            }
            else if (yu == "Thursday")
            {
                return "목";
            }
            else if (yu == "Friday")
            {
                return "금";
            }
            else if (yu == "Saturday")
            {
                return "토";
            }
            return "";
        }

        // 요일 번역(영어->+-값) 일월화수목금토
        private int conv_yuil_idxm_from_english(string yu)
        {
            // Returns the number of days to add to reach the Sunday that starts the week: 0 for
            // Sunday down to -6 for Saturday. An unknown name also gives 0, leaving the date
            // unchanged.
            if (yu == "Sunday")
            {
                return 0;
            }
            else if (yu == "Monday")
            {
                return -1;
            }
            else if (yu == "Tuesday")
            {
                return -2;
            }
            else if (yu == "Wednesday")
            {
                return -3;
            }
            else if (yu == "Thursday")
            {
                return -4;
            }
            else if (yu == "Friday")
            {
                return -5;
            }
            else if (yu == "Saturday")
            {
                return -6;
            }
            return 0;
        }

        // 내가 담당자 혹은 담임인지 판단
        private bool ismy(string writer, string dd, string damdangja)
        {
            // 로그인프로그램에서 받아온 사용자 이름을 aa_name 에 넣어서 사용함

            if (dd == "") return true;    // 전체 학생일 경우
            else if (writer == this.aa_name) return true;   // 내가 쓴 글인 경우
            else if (damdangja.Contains(this.aa_name)) return true; // 담당자로 들어있을 때
            else
            {  // 요거슨 학급 정하는 것
                // Reached only when targets are given, someone else wrote the post and damdangja
                // does not contain aa_name as a substring. Each comma-separated target is tried in
                // turn, and the first rule it meets returns true: the user's own name, a
                // whole-school keyword checked against aa_hakyun, a grade equal to aa_hakyun, the
                // 전담 keyword, or membership in a gg_group_user group.
                foreach (string a in dd.Split(','))
                {
                    if (a != "")
                    {
                        if (a == this.aa_name)
                        {  // 담임선생님어야 한다
                            return true;
                        }
                        else if (a == "전학년")
                        {  // 담임이면 학년에 포함되므로
                            // A keyword that does not match aa_hakyun does not end the check; the
                            // same target still goes through the later tests.
                            if (this.aa_hakyun == "1학년" || this.aa_hakyun == "2학년" || this.aa_hakyun == "3학년" || this.aa_hakyun == "4학년" || this.aa_hakyun == "5학년" || this.aa_hakyun == "6학년")
                            {
                                return true;
                            }
                        }
                        else if (a == "전교사")
                        {  // 담임이면 학년에 포함되므로
                            if (this.aa_hakyun == "1학년" || this.aa_hakyun == "2학년" || this.aa_hakyun == "3학년" || this.aa_hakyun == "4학년" || this.aa_hakyun == "5학년" || this.aa_hakyun == "6학년" || this.aa_hakyun == "전담")
                            {
                                return true;
                            }
                        }
                        // A target such as "3학년" has three characters with "학년" from index 1, and
                        // it matches only when aa_hakyun is exactly that grade.
                        if (a.Length == 3 && a.Substring(1) == "학년")
                        {  // 전체 1~6 학년
                            if (a == this.aa_hakyun)
                            {  // 담임선생님어야 한다.
                                return true;
                            }
                        }
                        // 자기가 학과담당일 경우에 해당되는 경우
                        if (a == "전담" && this.aa_hakyun == "전담")
                        {
                            return true;
                        }

                        // 그룹에 들어 있을 경우
                        string namdan = "";
                        // gg_group_user maps a group name to a comma-separated member list. A
                        // trailing comma is trimmed before splitting, and the user must equal one
                        // member exactly.
                        if (gg_group_user.TryGetValue(a, out namdan))
                        {
                            if (namdan != "")
                            {
                                List<string> exam = new List<string>(namdan.TrimEnd(',').Split(','));
                                if (exam.Contains(this.aa_name) == true)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            // Returned when every target fails every rule.
            return false;
        }

        #region 자료 그리기

        // 일정
        private void set_g1_view()
        {
            // 행 축소에 따른 내부 자동 높이 조절
            if (checkBox1_pulchigi.Checked == true)
            {
                // With the expand box checked, rows whose c10 cell holds "1" are sized to their
                // content. Column c0 is hidden during this, and the finally block shows it again
                // and ends the update even if a cell read throws.
                this.iGrid1.BeginUpdate();
                try
                {
                    this.iGrid1.Cols["c0"].Visible = false;
                    foreach (iGRow row in this.iGrid1.Rows)
                    {
                        if (row.Type == iGRowType.Normal)
                        {
                            // Value.ToString() needs a value in c10 on every normal row; rows of
                            // other types are skipped by the Type test.
                            if (row.Cells["c10"].Value.ToString() == "1")
                            {
                                row.AutoHeight();
                            }
                        }
                    }
                }
                finally
                {
                    this.iGrid1.Cols["c0"].Visible = true;
                    this.iGrid1.EndUpdate();
                }
            }
            else
            {
                this.iGrid1.BeginUpdate();
                try
                {
                    foreach (iGRow row in this.iGrid1.Rows)
                    {
                        if (row.Type == iGRowType.Normal)
                        {
                            if (row.Cells["c10"].Value.ToString() == "1")
                            {
                                // With the box unchecked, the same marked rows get fixed heights
                                // of 23 for the cell and 24 for the row.
                                row.NormalCellHeight = 23;
                                row.Height = 24;
                            }
                        }
                    }
                }
                finally
                {
                    this.iGrid1.EndUpdate();
                }
            }
        }

        // 일정답글 - 추가됨
        private void set_g_reply_view()
        {
            // 행 축소에 따른 내부 자동 높이 조절
            if (checkBox1_pulchigi2.Checked == true)
            {
                // Same sizing rules as set_g1_view, applied to iGrid_reply under
                // checkBox1_pulchigi2.
                this.iGrid_reply.BeginUpdate();
                try
                {
                    this.iGrid_reply.Cols["c0"].Visible = false;
                    foreach (iGRow row in this.iGrid_reply.Rows)
                    {
                        if (row.Type == iGRowType.Normal)
                        {
                            if (row.Cells["c10"].Value.ToString() == "1")
                            {
                                row.AutoHeight();
                            }
                        }
                    }
                }
                finally
                {
                    this.iGrid_reply.Cols["c0"].Visible = true;
                    this.iGrid_reply.EndUpdate();
                }
            }
            else
            {
                this.iGrid_reply.BeginUpdate();
                try
                {
                    foreach (iGRow row in this.iGrid_reply.Rows)
                    {
                        if (row.Type == iGRowType.Normal)
                        {
                            if (row.Cells["c10"].Value.ToString() == "1")
                            {
                                row.NormalCellHeight = 23;
                                row.Height = 24;
                            }
                        }
                    }
                }
                finally
                {
                    this.iGrid_reply.EndUpdate();
                }
            }
        }

        // 복무
        private void set_bokmu_view()
        {
            // The duty grid has no expand option, so marked rows always get the fixed heights.
            iGrid ig = this.iGrid_bokmu;
            ig.BeginUpdate();
            try
            {
                foreach (iGRow row in ig.Rows)
                {
                    if (row.Type == iGRowType.Normal)
                    {
                        if (row.Cells["c10"].Value.ToString() == "1")
                        {
                            row.NormalCellHeight = 23;
                            row.Height = 24;
                        }
                    }
                }
            }
            finally
            {
                ig.EndUpdate();
            }
        }

        // 검색
        private void set_search_view()
        {
            // An empty search grid is left alone, without BeginUpdate or EndUpdate.
            if(this.iGrid_search.Rows.Count == 0){
                return;
            }

            if (checkBox_spulchigi.Checked == true)
            {
                // Unlike the schedule grids, column c0 stays visible while these rows are
                // auto-sized.
                this.iGrid_search.BeginUpdate();
                try
                {
                    foreach (iGRow row in this.iGrid_search.Rows)
                    {
                        if (row.Type == iGRowType.Normal)
                        {
                            if (row.Cells["c10"].Value.ToString() == "1")
                            {
                                row.AutoHeight();
                            }
                        }
                    }
                }
                finally
                {
                    this.iGrid_search.EndUpdate();
                }
            }
            else
            {
                this.iGrid_search.BeginUpdate();
                try
                {
                    foreach (iGRow row in this.iGrid_search.Rows)
                    {
                        if (row.Type == iGRowType.Normal)
                        {
                            if (row.Cells["c10"].Value.ToString() == "1")
                            {
                                row.NormalCellHeight = 23;
                                row.Height = 24;
                            }
                        }
                    }
                }
                finally
                {
                    this.iGrid_search.EndUpdate();
                }
            }
        }

        // 글자마다 줄바꾸어 세로로 쓰기
        private string fix_bunryu1(string nn)
        {
            string ss = "";
            // Spaces are removed first, so input made only of spaces returns empty. Each remaining
            // character is followed by CR LF and the last pair is trimmed, so "AB" becomes A, a
            // line break, then B.
            nn = nn.Replace(" ", "");
            if (nn == "")
            {
                return "";
            }
            for (int i = 0; i < nn.Length; i++)
            {
                ss = ss + nn[i] + "\r\n";
            }
            return ss.TrimEnd('\n').TrimEnd('\r');
        }

        // 답글 갯수 가져오기
        private string get_reply_num(string n)
        {
            // Counts exact matches of n in ww_iljung_reply_sno only. Zero matches and an empty n
            // both give an empty string instead of "0".
            if (n == "")
            {
                return "";
            }
            else
            {
                int numb = 0;
                foreach (string a in this.ww_iljung_reply_sno)
                {
                    if (a == n)
                    {
                        numb++;
                    }
                }
                if(numb == 0)
                {
                    return "";
                }
                return numb.ToString();
            }
        }


        #endregion

        #region 마우스 이벤트 처리

        //calendar control 날짜 변경시
        private void DateTimePicker1_ValueChanged(object sender, EventArgs e)
        {   //calendar 컨트롤로 주간 가져오기
            // While the calendar drop-down is open, value changes do not reload. The single reload
            // happens in dateTimePicker1_CloseUp, and changes made with the drop-down closed
            // reload at once.
            if (this.dt_dropdowned == false)
            {
                this.set_today();
                // 자료 갱신하기
                this.reload_data_auto();
            }
        }

        // 캘린더 드롭다운 상태기록하기
        private void dateTimePicker1_DropDown(object sender, EventArgs e)
        {
            // This flag is set here and cleared only in dateTimePicker1_CloseUp; until then
            // ValueChanged skips its reload.
            this.dt_dropdowned = true;
        }

        //캘린더 닫힌 뒤에 새로 기록하기
        private void dateTimePicker1_CloseUp(object sender, EventArgs e)
        {
            this.dt_dropdowned = false;
            // The flag is reset first so later value changes reload again; set_today and
            // reload_data_auto then run in the same order as in ValueChanged.
            this.set_today();
            // 자료 갱신하기
            this.reload_data_auto();
        }

        // 일정에 체크박스에 대한 이벤트
        private void CheckBox1_gong_Click(object sender, EventArgs e)
        {
            // The cast assumes the sender is a CheckBox. Each of these box handlers updates the
            // box colour through set_checkbox_color before acting.
            CheckBox a = (CheckBox)sender;
            this.set_checkbox_color(a);
            // 자료 갱신하기
            this.reload_data_auto();
        }
        private void CheckBox1_my_Click(object sender, EventArgs e) {
            CheckBox a = (CheckBox)sender;
            this.set_checkbox_color(a);
            // 자료 갱신하기
            this.reload_data_auto();
        }

        private void CheckBox1_hide_Click(object sender, EventArgs e)
        {
            CheckBox a = (CheckBox)sender;
            this.set_checkbox_color(a);
            // 자료 갱신하기
            this.reload_data_auto();
        }

        private void CheckBox1_allview_Click(object sender, EventArgs e)
        {
            CheckBox a = (CheckBox)sender;
            this.set_checkbox_color(a);
            // 자료 갱신하기
            this.reload_data_auto();
        }

        private void CheckBox1_pulchigi_Click(object sender, EventArgs e)
        {
            CheckBox a = (CheckBox)sender;
            // The expand option only recalculates the row heights of iGrid1 and does not reload
            // data.
            this.set_checkbox_color(a);
            // 점 그리드 보기
            this.set_g1_view();
        }

        // 그리드 일정 마우스 우측버튼 이벤트
        private void IGrid1_CellMouseUp(object sender, iGCellMouseUpEventArgs e)
        {
            iGrid ig = (iGrid)sender;
            // Acts only on a right click on a data row whose c1 cell is not empty. The
            // three-argument set_contexmenu_iljung gets c4 where the one-argument overload passes
            // the writer, c8 as the serial, and the assignees found by looking c8 up in the raw
            // records.
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && ig.Cells[e.RowIndex, "c1"].Value.ToString() != "")
            {
                this.igrid_clicked_rowidx = e.RowIndex;
                this.set_contexmenu_iljung(ig.Cells[e.RowIndex, "c4"].Value.ToString(), ig.Cells[e.RowIndex, "c8"].Value.ToString(), this.get_ww_nae_from_damdangja(ig.Cells[e.RowIndex, "c8"].Value.ToString()));
                ig.Rows[e.RowIndex].Selected = true;
            }

            // This runs on every mouse-up, whatever the button. On the search tab it turns off
            // both the hide and the show items.
            if(this.tabControl1.SelectedTab.Text == "검색")
            {
                this.숨기기ToolStripMenuItem.Visible = this.보이기ToolStripMenuItem.Visible = false;
            }

        }

        // 온라인 답글 선택후 상위 데이터 가져오기a
        private string get_ww_nae_from_sno(string sno)
        {
            // The tab caption decides which raw list is searched. The first record whose field 0
            // equals sno is returned whole, or an empty string if none matches.
            if (this.tabControl1.SelectedTab.Text == "검색")
            {
                foreach (string a in this.ww_search_web)
                {
                    string[] cc = a.Split('レ');
                    if (cc[0] == sno)
                    {
                        return a;
                    }
                }
            }
            else
            {
                foreach (string a in this.ww_iljung_web)
                {
                    string[] cc = a.Split('レ');
                    if (cc[0] == sno)
                    {
                        return a;
                    }
                }
            }
            return "";
        }

        // 온라인 답글 선택후 상위 데이터 가져오기b
        private string get_ww_nae_from_damdangja(string sno)
        {
            // Returns field 13 of the first record whose field 0 equals sno. If a matching record
            // has fewer than 14 fields it throws inside the loop and the catch returns an empty
            // string; no match also gives an empty string.
            if (this.tabControl1.SelectedTab.Text == "검색")
            {
                try
                {
                    foreach (string a in this.ww_search_web)
                    {
                        string[] cc = a.Split('レ');
                        if (cc[0] == sno)
                        {
                            return cc[13];
                        }
                    }
                    return "";
                }
                catch
                {
                    return "";
                }
            }
            else
            {
                try
                {
                    foreach (string a in this.ww_iljung_web)
                    {
                        string[] cc = a.Split('レ');
                        if (cc[0] == sno)
                        {
                            return cc[13];
                        }
                    }
                    return "";
                }
                catch
                {
                    return "";
                }
            }
        }

        // 온라인 답글 선택후 상위 데이터 가져오기c
        private string get_ww_nae_from_bunryu(string sno)
        {
            // Same lookup, returning field 7, the category that make_ijung_nae uses for sort
            // order.
            if (this.tabControl1.SelectedTab.Text == "검색")
            {
                try
                {
                    foreach (string a in this.ww_search_web)
                    {
                        string[] cc = a.Split('レ');
                        if (cc[0] == sno)
                        {
                            return cc[7];
                        }
                    }
                    return "";
                }
                catch
                {
                    return "";
                }
            }
            else
            {
                try
                {
                    foreach (string a in this.ww_iljung_web)
                    {
                        string[] cc = a.Split('レ');
                        if (cc[0] == sno)
                        {
                            return cc[7];
                        }
                    }
                    return "";
                }
                catch
                {
                    return "";
                }
            }
        }

        // 온라인 답글 선택후 상위 데이터 가져오기d 결재여부
        private string get_ww_nae_from_hakdone(string sno)
        {
            // Same lookup, returning field 19, which make_ijung_nae and make_search_nae treat as
            // finished when it is "1".
            if (this.tabControl1.SelectedTab.Text == "검색")
            {
                try
                {
                    foreach (string a in this.ww_search_web)
                    {
                        string[] cc = a.Split('レ');
                        if (cc[0] == sno)
                        {
                            return cc[19];
                        }
                    }
                    return "";
                }
                catch
                {
                    return "";
                }
            }
            else
            {
                try
                {
                    foreach (string a in this.ww_iljung_web)
                    {
                        string[] cc = a.Split('レ');
                        if (cc[0] == sno)
                        {
                            return cc[19];
                        }
                    }
                    return "";
                }
                catch
                {
                    return "";
                }
            }
        }

        // 온라인 답글 선택후 상위 데이터 가져오기e 작성자
        private string get_ww_nae_from_writer(string sno)
        {
            // Same lookup, returning field 11, the writer that other methods compare with aa_name.
            if (this.tabControl1.SelectedTab.Text == "검색")
            {
                try
                {
                    foreach (string a in this.ww_search_web)
                    {
                        string[] cc = a.Split('レ');
                        if (cc[0] == sno)
                        {
                            return cc[11];
                        }
                    }
                    return "";
                }
                catch
                {
                    return "";
                }
            }
            else
            {
                try
                {
                    foreach (string a in this.ww_iljung_web)
                    {
                        string[] cc = a.Split('レ');
                        if (cc[0] == sno)
                        {
                            return cc[11];
                        }
                    }
                    return "";
                }
                catch
                {
                    return "";
                }
            }
        }

        // 일정의 본글에 대한 우측 팝업메뉴 기록
        private void set_contexmenu_iljung(string sno)
        {
            string qqwriter = "";
            string qqdamdangja = "";
            // Only ww_iljung_web is scanned, whatever tab is selected. The loop does not stop at a
            // match, so the last record with this serial supplies the values. A record too short
            // for field 13 can set the writer while the assignee keeps its earlier value, and no
            // match leaves both empty.
            foreach (string a in this.ww_iljung_web)
            {
                string[] cc = a.Split('レ');
                if (cc[0] == sno)
                {
                    try
                    {
                        qqwriter = cc[11];
                        qqdamdangja = cc[13];
                    }
                    catch
                    {

                    }
                }
            }
            // Passes the values to the three-argument overload in the order writer, serial,
            // assignees.
            this.set_contexmenu_iljung(qqwriter, sno, qqdamdangja);
        }
        #endregion
    }
}
