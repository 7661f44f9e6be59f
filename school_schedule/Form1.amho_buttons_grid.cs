/*
 * Handles part of the main schedule form: text encryption helpers, tab and button handlers, the
 * settings dialog, and loading grid data. amho_rj and amho_rj_de encrypt and decrypt with
 * Rijndael, using a key and IV built from a password that conv_16string first stretches or cuts to
 * 16 characters. get_amfromstring pulls characters out of a string using offsets stored in that
 * same string. Tab, combo and button handlers end in load_data_auto, which picks a loader by the
 * selected tab's caption. The refresh_* methods reset a period start field and clear grids before
 * reloading. Tab captions and button_add.Text are compared as literal strings, so they must match
 * the text set in the designer and in set_tabcontrol_selection_setting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TenTec.Windows.iGridLib;
using System.IO.Ports;
using dravalio.schoolmaster.kjuclass;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using dravalio.schoolmaster.inicls;



namespace dravalio.schoolmaster.school_schedule
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Reads a hidden string out of armho using positions stored in armho itself. Char 3 (minus
        /// 9030) gives how many characters to read, char 4 gives the first position (plus 60), and
        /// chars 5, 6 and so on give the step to each later position. Each result char is the char
        /// at that position minus the code of char 2. Example: if char 3 is code 9032, char 4 is
        /// 9031 and char 5 is 9035, it reads positions 61 and 66. armho must be long enough for
        /// every computed position, or indexing throws.
        /// </summary>
        string get_amfromstring(string armho)
        {
            string yenta = armho;

            string pass = "";
            // The first read position is fixed at 60 plus the offset in char 4; later positions
            // build on it cumulatively.
            int rtn = (Convert.ToInt32(yenta[4]) - 9030) + 60;
            // If char 3's code is 9030 or lower, the loop never runs and an empty string is
            // returned.
            for (int i = 0; i < (Convert.ToInt32(yenta[3]) - 9030); i++)
            {
                // The first pass (i == 0) uses rtn as set above; each later pass adds the offset
                // from char i+4.
                if (i != 0) rtn = rtn + (Convert.ToInt32(yenta[i + 4]) - 9030);

                // Char 2 is a shared shift subtracted from every picked char. A result below 0
                // makes Convert.ToChar throw OverflowException.
                int wk = Convert.ToInt32(yenta[rtn]) - Convert.ToInt32(yenta[2]);
                pass = pass + Convert.ToChar(wk).ToString();
            }

            return pass;
        }

        /// <summary>
        /// Encrypts nn and returns the ciphertext as Base64. An empty nn or pass is returned
        /// unchanged, not encrypted. Rijndael here keeps its default 128-bit block, CBC mode and
        /// PKCS7 padding. amho_rj_de reverses it only when given the same pass, because both derive
        /// the key and IV the same way.
        /// </summary>
        string amho_rj(string nn, string pass)
        {
            if (nn == "" || pass == "") return nn;

            // Both methods normalise the password the same way, so 16 characters here give 32 key
            // bytes below. Without this, the Key setter would throw for most password lengths.
            pass = conv_16string(pass);

            //Rijndael클래스를 사용하기 위해서는 Key변수와 IV변수의 byte[]배열형을 입력해줘야한다
            //Key와 IV는 대칭키 알고리즘 이기 때문에 2곳 모두에서 같은것을 사용해야한다 
            byte[] keyuu = null;
            byte[] IVdd = null;

            // The 16-character password doubled gives 32 ASCII bytes, a 256-bit key.
            string uu = pass + pass;
            keyuu = System.Text.Encoding.ASCII.GetBytes(uu);


            byte[] ivuu = System.Text.Encoding.ASCII.GetBytes(pass);
            // The IV is the same 16 password bytes in reverse order, which matches the 16-byte
            // block size.
            Array.Reverse(ivuu);
            IVdd = ivuu;

            System.IO.MemoryStream crytoStreamUu = null;                    //입력받은 문자열을 byte형식으로 입력받을 메모리스트림
            CryptoStream crytoStreamUu2 = null;                             //메모리스트림변수를 이용한 암호화된 스트림 데이터를 만들기위한 변수
            System.IO.StreamWriter swUu = null;                             //입력받은 문자열을 cryptostream을 이용해 암호화 시키고 메모리스트림에 넣음
            System.Security.Cryptography.RijndaelManaged RMCryptoUu = null; //실제 라인달 클래스를 사용하기위한 객체
            //Rijndael Class를 이용해 암호화 해주는 클래스

            RMCryptoUu = new System.Security.Cryptography.RijndaelManaged();
            RMCryptoUu.Key = keyuu;      //32바이트 키값
            RMCryptoUu.IV = IVdd;        //16바이트
            System.Security.Cryptography.ICryptoTransform ct = RMCryptoUu.CreateEncryptor(RMCryptoUu.Key, RMCryptoUu.IV); //운영자가 설정한 키와 기타 속성들을 셋팅하여 암호화 변환기 만들기

            crytoStreamUu = new System.IO.MemoryStream();                       //입력받은 문자열을 바이트 배열의 메모리스트림
            crytoStreamUu2 = new CryptoStream(crytoStreamUu, ct, CryptoStreamMode.Write); //바이트 배열의 입력받은 문자
            swUu = new System.IO.StreamWriter(crytoStreamUu2);

            // StreamWriter encodes nn as UTF-8 before it reaches the encryptor, and amho_rj_de
            // reads it back with a StreamReader.
            swUu.Write(nn);   //crytoStream에 암호화 한 데이터 입력 완료!  (writer는 입력 바이트배열이 char형식이상이어야하는 제약이 있고 write text형식만 가능하다
            //Write바이트 배열은 BaseStream을 사용해야한다 

            //사용이 끝난 변수를 닫아주는것이 좋음
            if (swUu != null) swUu.Close();
            if (crytoStreamUu2 != null) crytoStreamUu2.Close();
            if (crytoStreamUu != null) crytoStreamUu.Close();
            // Clear releases the Rijndael object's resources, including the key it holds.
            if (RMCryptoUu != null) RMCryptoUu.Clear();

            // MemoryStream.ToArray still returns the buffer after Close, so the result can be read
            // here.
            return Convert.ToBase64String(crytoStreamUu.ToArray()); //메모리스트림 byte 배열로 변환후 문자열로 보이게 변환시켜서 출력해줌
        }

        /// <summary>
        /// Decrypts Base64 text made by amho_rj with the same password. Any failure returns "",
        /// including bad Base64, a wrong password or corrupt data. Callers therefore cannot tell a
        /// failure apart from text that was empty before encryption. Empty nn or pass is returned
        /// unchanged, matching amho_rj.
        /// </summary>
        string amho_rj_de(string nn, string pass)
        {
            if (nn == "" || pass == "") return nn;

            // The key and IV must be built exactly as in amho_rj (16-char normalisation, doubled
            // key, reversed IV), or decryption produces garbage or a padding error.
            pass = conv_16string(pass);

          
            byte[] keyuu = null;
            byte[] IVdd = null;

            string uu = pass + pass;
            keyuu = System.Text.Encoding.ASCII.GetBytes(uu);  

            //암 해제
            byte[] ivuu = System.Text.Encoding.ASCII.GetBytes(pass);
            Array.Reverse(ivuu);
            IVdd = ivuu;

            try
            {
                System.IO.MemoryStream crytoStreamUu = null;
                CryptoStream crytoStreamUu2 = null;
                System.IO.StreamReader swUu = null;
                System.Security.Cryptography.RijndaelManaged RMCryptoUu = null;
                //Rijndael Class를 이용해 복호화 해주는 클래스

                string restore = null;

                RMCryptoUu = new System.Security.Cryptography.RijndaelManaged();
                RMCryptoUu.Key = keyuu;      //32바이트 키값
                RMCryptoUu.IV = IVdd;        //16바이트
                System.Security.Cryptography.ICryptoTransform ct = RMCryptoUu.CreateDecryptor(RMCryptoUu.Key, RMCryptoUu.IV); //운영자가 설정한 키와 기타 속성들을 셋팅하여 복호화 변환기 만들기

                // Convert.FromBase64String throws FormatException on text that isn't Base64; the
                // catch below turns that into "".
                crytoStreamUu = new System.IO.MemoryStream(Convert.FromBase64String(nn));  //문자열을 byte형으로 변환시켜  메모리스트림에 
                //Base64로 인코딩 된 문자열을 바이트 배열 형식으로 변환은 Convert.FromBase64String을 이용하면된다
                crytoStreamUu2 = new CryptoStream(crytoStreamUu, ct, CryptoStreamMode.Read); //위에서만든걸 디코딩
                swUu = new System.IO.StreamReader(crytoStreamUu2);   //crytoStreamUu2도 바이트형으로 저장되어 있기때문에 StreamReader를 이용해 문자형식으로 읽어들여서 복호화를 함
                // The padding of the last block is checked while reading. With a wrong key that
                // check usually fails and throws a CryptographicException, which is caught below.
                restore = swUu.ReadToEnd();

                //사용이 끝난 변수를 닫아주는것이 좋음
                if (swUu != null) swUu.Close();
                if (crytoStreamUu2 != null) crytoStreamUu2.Close();
                if (crytoStreamUu != null) crytoStreamUu.Close();
                if (RMCryptoUu != null) RMCryptoUu.Clear();

                return restore;
            }
            catch
            {
                return "";
            }
        }
        
        /// <summary>
        /// Repeats the password's characters in a cycle until exactly 16 are collected, so longer
        /// passwords are cut to their first 16. Example: "abc" gives "abcabcabcabcabca". Each outer
        /// pass adds at least one character for any non-empty input, so 16 passes always reach 16.
        /// An empty pass adds nothing and falls through to the fixed string below. amho_rj and
        /// amho_rj_de return early on empty pass, so they never reach that case.
        /// </summary>
        string conv_16string(string pass)
        {
            string rtn = "";
            for (int j = 0; j < 16; j++)
            {
                for (int i = 0; i < pass.Length; i++)
                {
                    rtn = rtn + pass[i].ToString();
                    // The length is checked after every single append, so the result never goes
                    // past 16.
                    if (rtn.Length == 16) return rtn;
                }
            }

            return "1234567890123456"; //err
        }
        /// <summary>
        /// Shows pictureBox_mun with an image loaded from a relative path when vv is true.
        /// Otherwise it hides the box and drops the image reference.
        /// </summary>
        void visual_munstar(bool vv)
        {
            if (vv)
            {
                pictureBox_mun.Image = ss_dlg.img("imag\\ss_guk.gif");

                pictureBox_mun.Visible = true;
            }
            else
            {
                pictureBox_mun.Image = null;
                pictureBox_mun.Visible = false;
            }
        }

        private void checkBox_memo_CheckedChanged(object sender, EventArgs e)
        {
            set_view_memo();
        }

        /// <summary>
        /// Shows or hides the memo pane (Panel2) to match checkBox_memo. A refresh runs only when
        /// the pane is collapsed.
        /// </summary>
        void set_view_memo()
        {
            if (checkBox_memo.Checked)
            {
                splitContainer1.Panel2Collapsed = false;
            }
            else
            {
                splitContainer1.Panel2Collapsed = true;

                splitContainer1.Refresh();
            }
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            tabControl1.Refresh();
        }

        private void Form1_SizeChanged(object sender, EventArgs e)
        {
            splitContainer1.Refresh();
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting the search tab loads nothing. Search results come from
            // Button_refresh_Click or the search code itself.
            if (tabControl1.SelectedTab.Text == "검색")
            {
                return;
            }

            set_tabcontrol_selection_setting();

            load_data_auto();
        }

        /// <summary>
        /// The text set on button_add here is what Button_add_Click compares against to pick which
        /// dialog to open.
        /// </summary>
        void set_tabcontrol_selection_setting()
        {
            if (tabControl1.SelectedTab.Text == "복무")
            {
                button_add.Text = "복무 추가";
                button_add.BackColor = Color.Chocolate;
            }
            else
            {
                button_add.Text = "일정 추가";
                button_add.BackColor = Color.BlueViolet;
            }

            set_printscreen_buttonvisual();
        }

        void set_printscreen_buttonvisual()
        {
            // The print-screen button shows only on the 일정 tab when the inner tabControl_0 is on
            // its third page (index 2).
            button_printscreen.Visible = false;

            if (tabControl1.SelectedTab.Text == "일정" && tabControl_0.SelectedIndex == 2)
            {
                button_printscreen.Visible = true;
            }
        }
        
        /// <summary>
        /// Loads the weather page into webBrowser1 and sets the scroll offsets that
        /// WebBrowser1_DocumentCompleted applies. If there is no internet connection, it shows a
        /// popup and returns without loading.
        /// </summary>
        void load_weather()
        {
            if (!IsConnectedToInternet())
            {
                show_popup_message("컴퓨터가 인터넷에 연결되지 않아서 날씨 정보를 불러올 수가 없습니다.", kjuclass.Form1.image_selection.clock_blu);
                return;
            }

            // The wait cursor is switched back to Default in WebBrowser1_DocumentCompleted once
            // the page arrives.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            jj_weather = "1";


            // The URL is read from the "da" key of setm.ini's weather section only while
            // weather_uu is empty. Later calls reuse the cached value.
            if (weather_uu == "")
            {
                weather_uu = ".\\setm.ini".getIni("weather", "da");
            }


            if (jj_weather == "1")
            {


                // These offsets are not used here. They are read after loading, when the page is
                // scrolled into view.
                wsc_x = 45;
                wsc_y = 100;
            }
            else if (jj_weather == "2")
            {
                weather_uu = "https://www.google.com/search?q=%EB%82%A0%EC%94%A8&rlz=1C1CAFA_enKR782KR783&oq=%EB%82%A0%EC%94%A8&aqs=chrome..69i57j35i39j0l4.4708j0j8&sourceid=chrome&ie=UTF-8";
                wsc_x = 137;
                wsc_y = 170;
            }
            else
            {
                weather_uu = ".\\setm.ini".getIni("weather", "na");
                wsc_x = 25;
                wsc_y = 200;
            }

            
            // Navigate returns right away; the page loads asynchronously and the scroll happens in
            // the DocumentCompleted handler.
            webBrowser1.Navigate(weather_uu);
        }
        private void WebBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Scrolls the loaded page to the wsc_x and wsc_y offsets chosen in load_weather, then
            // restores the cursor.
            webBrowser1.Document.Window.ScrollTo(wsc_x, wsc_y);

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// Opens pop_setting with the current user, school, year, colour and port values, then acts
        /// on what it reports back. On OK: "tb" applies special-room settings only;
        /// Ee_update_direct sets update_direct and closes the form; otherwise it reloads school
        /// settings and saves any colour change before reloading. On Cancel, the schedule is still
        /// refreshed if the dialog reports a web DB change.
        /// </summary>
        private void Button_setting_Click(object sender, EventArgs e)
        {
            pop_setting fm = new pop_setting();
            fm.Ee_user = aa_name;
            fm.Ee_hak_sno = aa_hak_sno;
            fm.Ee_user_sno = aa_user_sno;
            fm.Ee_user_amh = aa_amho;
            fm.Ee_hakyundo = gg_hakyundo;
            fm.Ee_user_color = myschedule_color;
            fm.Ee_port = port.ToString();
            fm.Ee_portok = portok;

            if (fm.ShowDialog() == DialogResult.OK)
            {
                if (fm.Ee_donejj == "tb")  // 특별실
                {
                    set_tb_setting();
                }
                else
                {
                    if (fm.Ee_update_direct)
                    {
                        update_direct = true;
                        // update_direct is set before Close, so it already holds true while the
                        // form is closing.
                        this.Close();
                    }
                    else
                    {
                        if (fm.Ea_changed_haksetting)
                        {
                            load_school_webini(aa_hak_sno, gg_hakyundo);
                        }

                        if (fm.Ea_changed_userbibun)
                        {
                            this.Close();
                            // Returning here stops the colour save and reload from running on a
                            // form that is already closing.
                            return;
                        }

                        string gg = fm.Ee_user_color;

                        // The colour is sent to the web only when it differs from the current one.
                        // A temporary web_hamsu_ss.Form1 is created for that one call and disposed
                        // right after.
                        if (gg != myschedule_color)
                        {
                            myschedule_color = gg;
                            dravalio.web_hamsu_ss.Form1 ff = new web_hamsu_ss.Form1(1);
                            ff.ss_update_user_s8(aa_user_sno, gg_hakyundo, myschedule_color);
                            ff.Dispose();
                        }

                        // The ini settings are reloaded before refresh_iljung so the refreshed
                        // schedule uses the new values.
                        load_ini_setting();
                        refresh_iljung();
                    }
                }
            }
            else
            {
                if (fm.Ea_changed_webdb)
                {
                    refresh_iljung();
                }
            }
        }

        private void Button_refresh_Click(object sender, EventArgs e)
        {
            // School settings and the web user list are reloaded first on every refresh. Then the
            // current tab decides what to reload. Any tab not matched below falls back to
            // refresh_iljung.
            refresh_setting();
            string jj = tabControl1.SelectedTab.Text;
            if (jj == "복무")
            {
                refresh_bokmu();
                return;
            }
            if(jj == "검색")
            {
                refresh_search();
                return;
            }

            if (jj == "특별실")
            {
                refresh_tb(true);
                return;
            }
            refresh_iljung();
        }
        void refresh_setting()
        {
            load_school_webini(aa_hak_sno, gg_hakyundo);
            gg_web_userlist = get_username_list_fromweb(aa_hak_sno, gg_hakyundo);
        }
        void refresh_iljung()
        {
            // The schedule period start is reset to 0 and the grids are cleared before
            // load_data_auto fills them again.
            ww_iljung_gigan_st = 0;
            grid_iljung_clear();
            load_data_auto();
        }
        void refresh_bokmu()
        {
            // Same reset-clear-reload order as refresh_iljung, applied to the duty (복무) period and
            // grid.
            ww_bokmu_gigan_st = 0;
            grid_bokmu_clear();
            load_data_auto();
        }
        void refresh_search()
        {
            load_data_auto();
        }

        private void Button_user_Click(object sender, EventArgs e)
        {
            // Asks Yes/No/Cancel before logging out. No and Cancel return. Any other result writes
            // loginout=1 to ssj.ini, sets logout and closes the form.
            kjuclass.Form1 pop = new kjuclass.Form1(kjuclass.Form1.okno.YesNoCancel, true, "로그아웃 하시겠습니까?", "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.mid)
            {
                kju_margin_x = 20,
                kju_image_view =  true,
                kju_image_size = new Size(40, 40),
                kju_image = kjuclass.Form1.image_selection.key_32x32,
                kju_Parent_location = this.TopLevelControl.Location,
                kju_Parent_size = this.TopLevelControl.Size,
                kju_X_move = -10
            };
            DialogResult result1 = pop.ShowDialog();

            if (result1 == DialogResult.No)
            {
                return;
            }
            else if (result1 == DialogResult.Cancel)
            {
                return;
            }

            pop.Dispose();
            ".\\ssj.ini".setIni("login", "loginout", "1");
            logout = true;
            this.Close();
        }

        private void Button_add_Click(object sender, EventArgs e)
        {
            // Dispatches on the button caption set by set_tabcontrol_selection_setting, so the two
            // strings here must match it exactly.
            if (button_add.Text == "일정 추가")
            {
                add_gong_iljung();
            }
            else if (button_add.Text == "복무 추가")
            {
                add_bokmu();
            }
        }
        /// <summary>
        /// Opens the duty-entry dialog with the current writer, school, year, user list and today's
        /// date. On OK, it refreshes the duty grid and broadcasts udp_head2 followed by "a" over
        /// UDP.
        /// </summary>
        void add_bokmu()
        {
            pop_add_bokmu dd = new pop_add_bokmu();
            dd.Ee_writer = aa_name;
            dd.Ee_haksno = aa_hak_sno;
            dd.Ee_hakyundo = gg_hakyundo;
            dd.Ee_userlist = gg_web_userlist;
            dd.Ee_group_user = gg_group_user;
            dd.Ee_gijun_yymmdd = today_string;

            if (dd.ShowDialog() == DialogResult.OK)
            {
                refresh_bokmu();

                send_to_brodecast_udp_asc(udp_head2 + "a");
            }
        }
        void add_gong_iljung()
        {
            // The date range passed in is the dateTimePicker1 min/max range, which limits the
            // dates the dialog offers.
            Form_add_injung dd = new Form_add_injung();
            dd.Ee_writer = aa_name;
            dd.Ee_haksno = aa_hak_sno;
            dd.Ee_hakyundo = gg_hakyundo;
            dd.Ee_userlist = gg_web_userlist;
            dd.Ee_group_user = gg_group_user;
            dd.Ee_bunryu_list = gg_injung_bunryu_list_w;
            dd.Ee_dt_maxdate = dateTimePicker1.MaxDate;
            dd.Ee_dt_mindate = dateTimePicker1.MinDate;
            dd.Ee_gijun_yymmdd = today_string;

            if (dd.ShowDialog() == DialogResult.OK)
            {
                refresh_iljung();

                // The UDP broadcast udp_head2 followed by "0" is sent only when the dialog reports
                // Ee_jj as "0". Other saved entries only refresh the local grid.
                if (dd.Ee_jj == "0")
                {
                    send_to_brodecast_udp_asc(udp_head2 + "0");
                }
            }
        }
               
            

        /// <summary>
        /// Clicking column 3 opens the schedule view form. Any other click toggles the row's
        /// height. A short row (under 28 px) expands only when its c10 cell holds "1". A taller row
        /// collapses back to 24 px.
        /// </summary>
        private void IGrid1_CellClick(object sender, iGCellClickEventArgs e)
        {
            Opacity = 1.0;
            iGrid iGrid1 = (iGrid)sender;

            if (e.ColIndex == 3)
            {
                view_iljungform();
                return;
            }

            if (iGrid1.Rows[e.RowIndex].Height < 28)
            {
                if (iGrid1.Cells[e.RowIndex, "c10"].Value.ToString() == "1")
                {
                    // c0 is hidden while AutoHeight runs and shown again afterwards, so the new
                    // row height is measured without that column.
                    iGrid1.Cols["c0"].Visible = false;
                    iGrid1.Rows[e.RowIndex].AutoHeight();
                    iGrid1.Cols["c0"].Visible = true;
                }
            }
            else
            {
                // The cell height is set one pixel below the row height when collapsing. This
                // keeps the row under the 28 px test, so the next click expands it again.
                iGrid1.Rows[e.RowIndex].NormalCellHeight = 23; 
                iGrid1.Rows[e.RowIndex].Height = 24;
            }
        }

        /// <summary>
        /// Checked check boxes get a Maroon label and unchecked ones get DimGray, so the active
        /// filters stand out.
        /// </summary>
        void set_checkbox_color(CheckBox cc)
        {
            if (cc.Checked)
            {
                cc.ForeColor = Color.Maroon;
            }
            else
            {
                cc.ForeColor = Color.DimGray;
            }
        }

        /// <summary>
        /// Recolours every filter check box and radio button on the schedule tabs after any of them
        /// changes state.
        /// </summary>
        void set_iljungjuncheckboxall_color()
        {
            set_checkbox_color(checkBox1_hide);
            set_checkbox_color(checkBox1_pulchigi);
            set_raidio_button_color(radioButton_iljung1);
            set_raidio_button_color(radioButton_iljung2);
            set_raidio_button_color(radioButton_iljung3);
            set_checkbox_color(checkBox1_hide2);
            set_checkbox_color(checkBox1_pulchigi2);

            set_raidio_button_color(radioButton_r0);
            set_raidio_button_color(radioButton_r1);
            set_raidio_button_color(radioButton_r2);
        }

        /// <summary>
        /// Same rule as set_checkbox_color, but checked radio buttons use Crimson.
        /// </summary>
        void set_raidio_button_color(RadioButton ra)
        {
            if (ra.Checked)
            {
                ra.ForeColor = Color.Crimson;
            }
            else
            {
                ra.ForeColor = Color.DimGray;
            }
        }

        private void TabControl_0_SelectedIndexChanged(object sender, EventArgs e)
        {
            // stok gates every reaction, so index changes made before stok is true trigger no
            // reload or ini write.
            if (stok)
            {
                set_printscreen_buttonvisual();
                set_dateview_comboxitems();
                load_data_auto();
            }
        }

        private void ComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stok)
            {
                // The period is recomputed before the reload, because the loaders and the week
                // grid header rely on maxgigan1, maxgigan2 and maxgigan2num. The combo index is
                // then saved per inner tab.
                set_visula_gigan();
                reload_data_auto();
                save_dataview_comboxidx();
            }
        }
        /// <summary>
        /// Turns the combo text into a period end date stored as year plus conv_2num month and day.
        /// In day view (index 0), "N 일" ends N-1 days after the picker date. In week view (index
        /// 1), "N 주" covers N*7 days. Example: "2 주" gives 14 days, an end 13 days after the start,
        /// and maxgigan2num of 24. double.Parse and int.Parse throw if the stripped text isn't a
        /// number.
        /// </summary>
        void set_visula_gigan()
        {
            if (tabControl_0.SelectedIndex == 0)
            {
                string jj = comboBox1.Text.Replace(" 일", "");
                DateTime jj2 = dateTimePicker1.Value;
                DateTime dd = jj2.AddDays(double.Parse(jj) - 1);
                maxgigan1 = dd.Year.ToString() + conv_2num(dd.Month.ToString()) + conv_2num(dd.Day.ToString());
            }
            if (tabControl_0.SelectedIndex == 1)
            {
                string jj = comboBox1.Text.Replace(" 주", "");
                DateTime jj2 = dateTimePicker1.Value;
                maxgigan2num = int.Parse(jj) * 7; // 일 수 
                DateTime dd = jj2.AddDays(maxgigan2num - 1);  // 일 수 
                // Day columns in iGrid1c start at index 10, so adding 10 turns the day count into
                // an exclusive column bound.
                maxgigan2num = maxgigan2num + 10;
                maxgigan2 = dd.Year.ToString() + conv_2num(dd.Month.ToString()) + conv_2num(dd.Day.ToString());
                set_igrid1c_column_visual();
            }
        }

        /// <summary>
        /// Builds iGrid1c's three-row header for week view. Each column from 10 up to maxgigan2num
        /// gets a day number in row 0 and a weekday in row 1, with Sundays red and Saturdays
        /// orange. The column's date goes into gigan_c_date and the days per month are counted.
        /// Columns past the range are hidden, and row 2 is rebuilt with month labels spanning their
        /// days. yuillist_calandar must hold at least maxgigan2num-10 entries.
        /// </summary>
        void set_igrid1c_column_visual()
        {
            gigan_c_date.Clear();
            set_yuil_list_calandar();
            List<int> mons = new List<int>();
            List<int> monsinlist = new List<int>();
            int ky = 0;
            DateTime kyd = dateTimePicker1.Value;
            for (int i = 10; i < maxgigan2num; i++)
            {
                iGrid1c.Cols[i].Visible = true;

                int aday = kyd.Day;
                string ppd = aday.ToString();
                string yyill = yuillist_calandar[ky];
                iGrid1c.Header.Cells[1, i].Value = yyill; 
                iGrid1c.Header.Cells[0, i].Value = ppd;
                int amon = kyd.Month;
                // Because the dates are consecutive, each month forms one unbroken run. mons keeps
                // months in order of first appearance, and monsinlist counts the days in each.
                int inmoni = mons.IndexOf(amon);
                if (inmoni == -1)
                {
                    mons.Add(amon);
                    monsinlist.Add(1);
                }
                else
                {
                    monsinlist[inmoni] = monsinlist[inmoni] + 1;
                }


                // The date is stored as an int made of the year followed by conv_2num of month and
                // day, one entry per visible day column in column order.
                gigan_c_date.Add(int.Parse(kyd.Year.ToString() + conv_2num(amon.ToString()) + conv_2num(ppd)));
                ky++;
                kyd = kyd.AddDays(1);
                if (yyill == "일")
                {
                    iGrid1c.Header.Cells[0, i].BackColor = iGrid1c.Header.Cells[1, i].BackColor = Color.Red;
                }
                else if (yyill == "토")
                {
                    iGrid1c.Header.Cells[0, i].BackColor = iGrid1c.Header.Cells[1, i].BackColor = Color.Orange;
                }
                else
                {
                    iGrid1c.Header.Cells[0, i].BackColor = iGrid1c.Header.Cells[1, i].BackColor = Color.White;
                }
            }

            for (int i = maxgigan2num; i < iGrid1c.Cols.Count; i++)
            {
                iGrid1c.Cols[i].Visible = false;
            }

            // Header row 2 is removed and re-added to drop the month spans from the previous
            // build. Header cells 0 and 2 of row 0 are then set to span all three rows again.
            iGrid1c.Header.Rows.RemoveAt(2);
            iGrid1c.Header.Rows.Add();
            iGrid1c.Header.Cells[0, 0].SpanRows = 3;
            iGrid1c.Header.Cells[0, 2].SpanRows = 3;

            int aa = 10;
            for (int i = 0; i < mons.Count; i++)
            {
                // aa starts at the first day column and moves forward by each month's day count,
                // so every label lands on that month's first column. Example: 4 days in one month
                // and 10 in the next give a 4-column label at 10 and a 10-column label at 14.
                iGrid1c.Header.Cells[2, aa].SpanCols = monsinlist[i];
                iGrid1c.Header.Cells[2, aa].Value = mons[i].ToString() + "월";
                // The second and fourth month labels get a darker shade, so neighbouring months
                // alternate.
                if (i == 1 || i == 3)
                    iGrid1c.Header.Cells[2, aa].BackColor = Color.Gainsboro;
                else
                    iGrid1c.Header.Cells[2, aa].BackColor = Color.WhiteSmoke;
                aa = aa + monsinlist[i];
            }
        }

        /// <summary>
        /// Saves comboBox1's index to ssj.ini under a separate key for each inner tab
        /// (viewdate_idx0 to viewdate_idx2). This lets each view keep its own period choice.
        /// </summary>
        void save_dataview_comboxidx()
        {
            if (tabControl_0.SelectedIndex == 0)
            {
                ".\\ssj.ini".setIni("ssset", "viewdate_idx0", comboBox1.SelectedIndex.ToString());
            }
            else if (tabControl_0.SelectedIndex == 1)
            {
                ".\\ssj.ini".setIni("ssset", "viewdate_idx1", comboBox1.SelectedIndex.ToString());
            }
            else if (tabControl_0.SelectedIndex == 2)
            {
                ".\\ssj.ini".setIni("ssset", "viewdate_idx2", comboBox1.SelectedIndex.ToString());
            }
        }

        /// <summary>
        /// Sets up the schedule, reply, week, duty and search grids. Columns c0 and c6 are kept out
        /// of selection, and iGrid1c gets the flat three-row header that set_igrid1c_column_visual
        /// fills in.
        /// </summary>
        void set_g1_grid_ini()
        {            
            iGrid1.Cols["c0"].IncludeInSelect = false;
            iGrid1.Cols["c6"].IncludeInSelect = false;
            iGrid1.Cols[0].CellStyle.FitContentsInViewport = iGCellFitContentsInViewport.Always;
            iGrid1.RowTextVisible = true;

            iGrid_reply.Cols["c0"].IncludeInSelect = false;
            iGrid_reply.Cols["c6"].IncludeInSelect = false;
            iGrid_reply.Cols[0].CellStyle.FitContentsInViewport = iGCellFitContentsInViewport.Always;
            iGrid_reply.RowTextVisible = true;

            iGrid1c.Cols["c0"].IncludeInSelect = false;
            iGrid1c.Cols["c6"].IncludeInSelect = false;
            iGrid1c.SelRowsBackColor = Color.FromArgb(30, Color.LightSkyBlue);
            iGrid1c.Header.Rows.Count = 3;
            iGrid1c.Header.UseXPStyles = false;
            iGrid1c.Header.Appearance = iGControlPaintAppearance.Flat;
            iGrid1c.Header.BackColor = Color.WhiteSmoke;
            iGrid1c.Header.ForeColor = Color.Black;
            iGrid1c.Header.AllowPress = false;

            iGrid_bokmu.Cols["c0"].IncludeInSelect = false;
            iGrid_bokmu.Cols["c6"].IncludeInSelect = false;
            iGrid_bokmu.Cols[0].CellStyle.FitContentsInViewport = iGCellFitContentsInViewport.Always;
            iGrid_bokmu.RowTextVisible = true;

            iGrid_search.Cols["c6"].IncludeInSelect = false;
            iGrid_search.RowTextVisible = true;
        }

        void grid_iljung_clear()
        {
            iGrid1.Rows.Clear();
            iGrid1c.Rows.Clear();
            iGrid1c2.Rows.Clear();
            iGrid_reply.Rows.Clear();
        }
        void grid_bokmu_clear()
        {
            iGrid_bokmu.Rows.Clear();
        }
        void grid_search_clear()
        {
            iGrid_search.Rows.Clear();
        }
        void reload_data_auto()
        {
            // Both the schedule and duty grids are cleared, whichever tab is shown; then only the
            // current tab is reloaded.
            grid_iljung_clear();
            grid_bokmu_clear();

            load_data_auto();
        }
        /// <summary>
        /// Central loader chosen by the outer tab's caption. 회신 is matched with Contains, so its
        /// caption may carry extra text, and comboBox1 is hidden for it. A caption that matches
        /// none of these loads nothing.
        /// </summary>
        void load_data_auto()
        {
            string syntab = tabControl1.SelectedTab.Text;
            if (syntab == "일정")
            {
                load_injung_gd();
            }
            else if (syntab.Contains("회신"))
            {
                comboBox1.Visible = false;
                load_reply_gd();
            }
            else if (syntab == "복무")
            {
                load_bokmu_gd();
            }
            else if (syntab == "날씨")
            {
                load_weather();
            }
            else if (syntab == "검색")
            {
                search_iljung(false);
            }
            else if (syntab == "특별실")
            {
                load_tb_gd();
            }
        }
        void load_injung_gd()
        {
            // comboBox1 is hidden for the day view (index 0) and shown for the week and third
            // views, then the matching loader runs.
            if (tabControl_0.SelectedIndex == 0)
            {
                comboBox1.Visible = false;
                load_injung_gd1();
            }
            else if (tabControl_0.SelectedIndex == 1)
            {
                comboBox1.Visible = true;
                load_injung_gd2();
            }
            else if (tabControl_0.SelectedIndex == 2)
            {
                comboBox1.Visible = true;
                load_injung_gd3();
            }
        }
        
    }
}
