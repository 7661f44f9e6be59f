/*
 * Settings dialog that shows the values in the local sett.ini and writes them back. Some keys are
 * written as soon as their combo box changes; the backup count, Saturday, event-subject and
 * auto-backup boxes and the port are written only by save_ini. When the window opens, a user for
 * whom reg_user_not() is true gets the web controls disabled and the local file; an online user
 * gets now/sett.ini from the web on a background thread before the controls are filled; an offline
 * user gets the local file. The copy in the user folder is the fallback: on close the local
 * sett.ini is copied there if a save was made, and otherwise copied back from it, which undoes the
 * immediate writes. The port panel lists conflicting ports read from the web and can suggest a
 * free one.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Microsoft.Win32;
using System.IO;
using dravalio.schoolmaster.inicls;
namespace dravalio.schoolmaster.setting_enb
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Read in FormClosed: true copies the local sett.ini to the user folder, false restores it
        /// from there. Both save buttons set it before closing.
        /// </summary>
        private bool saveok = false;
        /// <summary>
        /// Becomes true only in Form1_Shown. Until then, change handlers fired while Load fills the
        /// controls skip the pop_may dialog, and set_numericupdown_color does nothing.
        /// </summary>
        private bool stok = false;
        /// <summary>
        /// Set in Load when reg_user_not() is true. button5_Click reads it to force edith back to
        /// "1" after restoring the default settings.
        /// </summary>
        private bool notreguser = false;
        /// <summary>
        /// Set once the web copy of sett.ini has been applied. Together with gaeinuser, it decides
        /// whether the 5월 dialog (pop_may) may open.
        /// </summary>
        private bool webloadingok = false;
        /// <summary>
        /// True when usd.ini [login] jiyuk is "개인". Such users see button_jujae instead of
        /// button_gum and may open pop_may without a web load.
        /// </summary>
        private bool gaeinuser = false;


        /// <summary>
        /// wininet's connection check, used only by the static IsConnectedToInternet below.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int Description, int ReservedValue);

        /// <summary>
        /// The port read at load time. save_port_ini compares it with the chosen port to decide
        /// whether the port2 web file must be deleted.
        /// </summary>
        private string port_original = "";
        /// <summary>
        /// Joined in a fixed order into the last argument that both password handlers pass to
        /// down_one_file_fromweb.
        /// </summary>
        private string[] bibuk = { "X", "X", "X", "X", "X", "X", "X", "X", "X", "X", "X", "X" };
        /// <summary>
        /// Loaded from usd.ini [login] user on the first copy and reused afterwards.
        /// </summary>
        private string userdir = "";

        System.Threading.Thread webthread;
        /// <summary>
        /// Ports reported as in conflict. It stays empty until button8 loads them, so until then
        /// every port counts as free in save_port_ini and in the colour check.
        /// </summary>
        List<int> badport_list = new List<int>();
        /// <summary>
        /// -1 until sett.ini supplies port2. Neither the suggested port nor the upward search in
        /// button9_Click ever picks this value.
        /// </summary>
        int port2 = -1;

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ini설정들
        /// </summary>
        private void setting_ini()
        {
            // Fills every control from sett.ini. Setting SelectedIndex fires the change handlers,
            // so the keys those handlers write are written back at once, in normalised form.
            set_gumjung();
            load_hak2st();
            load_backupfilenum();
            load_toyo_ini();
            load_hangsasubj_ini();
            load_autobackup_ini();
            load_banghakweek_ini();
            load_bigo_danposi_ini();
            load_may_ini();
            load_changview_ini();
            load_newsisuhak_ini();
            load_port_ini();
            load_haksachange_ini();
        }

        private void set_gumjung()
        {
            // Any value other than "0", including a missing key, shows the textbook-publisher
            // label and button.
            string d = IniControl.getIni(".\\inis.ini", "schoolm", "setgumjung");
            if (d != "0")
            {
                label4.Visible = button2.Visible = true;
            }
        }

        /// <summary>
        /// 2학기 시작주 설정 ini
        /// </summary>
        private void load_hak2st()
        {
            // "1" selects index 0 and anything else selects index 1. The handler below writes the
            // reverse mapping, so index 0 stores "1" and index 1 stores "0".
            if (IniControl.getIni(".\\sett.ini", "set", "st2week") == "1")
                comboBox1.SelectedIndex = 0;
            else
                comboBox1.SelectedIndex = 1;
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            string t = "1";
            if (comboBox1.SelectedIndex == 1)
                t = "0";
            IniControl.setIni(".\\sett.ini", "set", "st2week", t);
        }

        /// <summary>
        /// 방학을 주에서 포함, 제외에 대한 ini설정
        /// </summary>
        private void load_banghakweek_ini()
        {
            // Index 1 stands for "1", and every other stored value selects index 0.
            if (IniControl.getIni(".\\sett.ini", "set", "bangno") == "1")
                comboBox_bangweek.SelectedIndex = 1;
            else
                comboBox_bangweek.SelectedIndex = 0;
        }

        private void comboBox_bangweek_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox_bangweek.SelectedIndex == 1)
                IniControl.setIni(".\\sett.ini", "set", "bangno", "1");
            else
                IniControl.setIni(".\\sett.ini", "set", "bangno", "0");
        }

        /// <summary>
        /// 비고 단원 표시 ini
        /// </summary>
        private void load_bigo_danposi_ini()
        {
            string p = "0";
            try
            {
                p = IniControl.getIni(".\\sett.ini", "set", "bigop");
            }
            catch { }

            try
            {
                // A value that is not a number, or an index the list does not have, throws, and
                // the catch falls back to index 0. For example "7" with four items selects index
                // 0.
                comboBox_bigodan.SelectedIndex = Int32.Parse(p);
            }
            catch
            {
                comboBox_bigodan.SelectedIndex = 0;
            }
        }

        private void comboBox_bigodan_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                IniControl.setIni(".\\sett.ini", "set", "bigop", comboBox_bigodan.SelectedIndex.ToString());
            }
            catch
            {
                IniControl.setIni(".\\sett.ini", "set", "bigop", "0");
            }
        }


        /// <summary>
        /// 토요휴업일 ini
        /// </summary>
        private void load_toyo_ini()
        {
            // Stored again only by save_ini, as the selected index, so "0" maps to index 0 and any
            // other value to index 1.
            if (IniControl.getIni(".\\sett.ini", "set", "toyoil") == "0")
                comboBox_toyo.SelectedIndex = 0;
            else
                comboBox_toyo.SelectedIndex = 1;
        }

        /// <summary>
        /// 시수표 행사적용과목 표시 ini
        /// </summary>
        private void load_hangsasubj_ini()
        {
            if (IniControl.getIni(".\\sett.ini", "set", "subjvisual") == "0")
                comboBox_hangsasubj.SelectedIndex = 0;
            else
                comboBox_hangsasubj.SelectedIndex = 1;
        }

        /// <summary>
        /// 백업파일 제한개수 ini
        /// </summary>
        private void load_backupfilenum()
        {
            // Defaults to 30. The parse only checks the value, so text that is not a whole number,
            // such as "error", is replaced by 30.
            textBox1.Text = "30";
            try
            {
                textBox1.Text = IniControl.getIni(".\\sett.ini", "set", "backupfilenum");
                Int32.Parse(textBox1.Text);
            }
            catch
            {
                textBox1.Text = "30";
            }

        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Shift with any key is swallowed, which also blocks shifted digits on the top row.
            if (e.Modifiers == Keys.Shift)
            {
                e.SuppressKeyPress = true;
                return;
            }
            // KeyValue 48 to 57 are the top-row digits. Every other key has its key press
            // suppressed except Backspace and the number-pad digits.
            if (e.KeyValue < 48 || e.KeyValue > 57)
            {
                e.SuppressKeyPress = true;
                if (e.KeyData == Keys.Back || e.KeyData == Keys.NumPad0 || e.KeyData == Keys.NumPad1 || e.KeyData == Keys.NumPad2 || e.KeyData == Keys.NumPad3 || e.KeyData == Keys.NumPad4 || e.KeyData == Keys.NumPad5 || e.KeyData == Keys.NumPad6 || e.KeyData == Keys.NumPad7 || e.KeyData == Keys.NumPad8 || e.KeyData == Keys.NumPad9)
                {
                    e.SuppressKeyPress = false;
                }
            }
        }

        /// <summary>
        /// 자동 백업 여부 ini
        /// </summary>
        private void load_autobackup_ini()
        {
            if (IniControl.getIni(".\\sett.ini", "set", "autobackup") == "0")
                comboBox_autobackup.SelectedIndex = 0;
            else
                comboBox_autobackup.SelectedIndex = 1;
        }

        private void load_may_ini()
        {
            string d = "0";
            try
            {
                d = IniControl.getIni(".\\sett.ini", "set", "maychang");
                // An "error" reply counts as "0". The parse below also maps any unusable value or
                // out-of-range index to index 0.
                if (d == "error") d = "0";
            }
            catch { }
            try
            {
                comboBox_may.SelectedIndex = Int32.Parse(d);
            }
            catch
            {
                comboBox_may.SelectedIndex = 0;
            }
        }

        private void comboBox_may_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                IniControl.setIni(".\\sett.ini", "set", "maychang", comboBox_may.SelectedIndex.ToString());
            }
            catch
            {
                IniControl.setIni(".\\sett.ini", "set", "maychang", "0");
            }
            // Index 2 shows the three values kept in maychang2. The pop_may editor opens only
            // after Form1_Shown has run and the web settings have been applied or the user is
            // personal, so the initial fill never opens it.
            if (comboBox_may.SelectedIndex == 2)
            {
                label_may.Visible = true;
                if (stok)
                {
                    if (webloadingok || gaeinuser)
                    {
                        pop_may pm = new pop_may();
                        pm.ShowDialog();
                    }
                }

                string[] ssl = IniControl.getIni(".\\sett.ini", "set", "maychang2").Split('-');
                // maychang2 holds three values joined by '-'. With fewer than three parts it is
                // reset to 30-30-30, and the label shows those defaults.
                if (ssl.Length >= 3)
                {
                    string s1 = ssl[0];
                    string s2 = ssl[1];
                    string s3 = ssl[2];
                    label_may.Text = "자율:" + s1 + " 통합:" + s2 + " 국어:" + s3;
                }
                else
                {
                    IniControl.setIni(".\\sett.ini", "set", "maychang2", "30-30-30");
                    label_may.Text = "자율:30 통합:30 국어:30";
                }
            }
            else
                label_may.Visible = false;
        }

        private void load_changview_ini()
        {
            string d = "0";
            try
            {
                d = IniControl.getIni(".\\sett.ini", "set", "changche");
                // Only "1" is kept; every other value becomes "0", so the box always gets a valid
                // index.
                if (d != "1") d = "0";
            }
            catch { }
            try
            {
                comboBox_changview.SelectedIndex = Int32.Parse(d);
            }
            catch
            {
                comboBox_changview.SelectedIndex = 0;
            }
        }

        private void comboBox_changview_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                IniControl.setIni(".\\sett.ini", "set", "changche", comboBox_changview.SelectedIndex.ToString());
            }
            catch
            {
                IniControl.setIni(".\\sett.ini", "set", "changche", "0");
            }
        }

        private void load_newsisuhak_ini()
        {
            try
            {
                // "0" selects index 0. Any other value, or an exception, selects index 1, and the
                // handler then stores "1".
                if (IniControl.getIni(".\\sett.ini", "set", "shownew") == "0")
                {
                    comboBox_newsiuhak.SelectedIndex = 0;
                }
                else
                {
                    comboBox_newsiuhak.SelectedIndex = 1;
                }
            }
            catch
            {
                comboBox_newsiuhak.SelectedIndex = 1;
            }
        }

        private void comboBox_newsiuhak_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                IniControl.setIni(".\\sett.ini", "set", "shownew", comboBox_newsiuhak.SelectedIndex.ToString());
            }
            catch
            {
                IniControl.setIni(".\\sett.ini", "set", "shownew", "1");
            }
        }

        private void load_haksachange_ini()
        {
            try
            {
                // The mapping is reversed here: "2" selects index 0 and anything else selects
                // index 1. The handler writes "2" for index 0 and "1" otherwise.
                if (IniControl.getIni(".\\sett.ini", "set", "edith") == "2")
                {
                    comboBox_haksachange.SelectedIndex = 0;
                }
                else
                {
                    comboBox_haksachange.SelectedIndex = 1;
                }
            }
            catch
            {
                comboBox_haksachange.SelectedIndex = 1;
            }
        }

        private void comboBox_haksachange_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (comboBox_haksachange.SelectedIndex == 0)
                {
                    IniControl.setIni(".\\sett.ini", "set", "edith", "2");
                }
                else
                {
                    IniControl.setIni(".\\sett.ini", "set", "edith", "1");
                }
            }
            catch
            {
                IniControl.setIni(".\\sett.ini", "set", "edith", "1");
            }
        }

        private void load_port_ini()
        {
            try
            {
                // "0" selects index 0 and anything else selects index 1. save_port_ini stores the
                // index.
                if (IniControl.getIni(".\\sett.ini", "set", "useudp") == "0")
                {
                    comboBox_gonggiuse.SelectedIndex = 0;
                }
                else
                {
                    comboBox_gonggiuse.SelectedIndex = 1;
                }
            }
            catch
            {
                comboBox_gonggiuse.SelectedIndex = 1;
            }
            try
            {
                string g = IniControl.getIni(".\\sett.ini", "set", "port");
                // A port that is not a number, or lies outside the range of the up-down control
                // (its Value setter throws then), lands in the catch. That skips port_original and
                // the port2 read as well.
                if (g != "error")
                {
                    int d = Int32.Parse(g);
                    numericUpDown1.Value = d;
                    port_original = d.ToString();
                }

                g = IniControl.getIni(".\\sett.ini", "set", "port2");
                if (g != "error")
                {
                    int d = Int32.Parse(g);
                    port2 = d;
                }
            }
            catch { }
        }

        private void save_port_ini()
        {
            try
            {
                IniControl.setIni(".\\sett.ini", "set", "useudp", comboBox_gonggiuse.SelectedIndex.ToString());
            }
            catch
            {
                IniControl.setIni(".\\sett.ini", "set", "useudp", "1");
            }
            try
            {
                IniControl.setIni(".\\sett.ini", "set", "port", numericUpDown1.Value.ToString());
            }
            catch
            {
                IniControl.setIni(".\\sett.ini", "set", "port", "53871");
            }

            int s_port = (int)numericUpDown1.Value;
            // useport2 is reset only when the chosen port is not in the conflict list; otherwise
            // it keeps its value. A changed port also removes the port2 file on the web.
            if (!badport_list.Contains(s_port))  //충돌없는 포트면
            {
                IniControl.setIni(".\\sett.ini", "set", "useport2", "0");

                if (port_original != numericUpDown1.Value.ToString())
                {
                    //통신포트2 삭제
                    dell_webfile_port2();
                }
            }
        }

        private bool dell_webfile_port2()
        {
            // Returns false without touching the web when is_reg_user_connectinternet() is false;
            // otherwise returns del_file's result.
            if (!smhamsu.Class1.is_reg_user_connectinternet()) return false;

            dravalio.web_hamsu.Form1 fff = new dravalio.web_hamsu.Form1(1);
            return fff.del_file("data/", "port2");
        }

        /// <summary>
        /// 교육과정 업로드용 패스워드 설정
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Needs a connection before anything is downloaded.
            if (!smhamsu.Class1.IsConnectedToInternet())
            {
                show_popup_message("컴퓨터가 인터넷에 연결되어 있지 않습니다. 먼저 인터넷연결을 확인하신 후에 다시 시도해 보세요.", kjuclass.Form1.image_selection.정보);
                return;
            }

            string fff = bibuk[1] + bibuk[0] + bibuk[5] + bibuk[4] + bibuk[2] + bibuk[7] + bibuk[8] + bibuk[8] + bibuk[10] + bibuk[11];

            dravalio.web_hamsu.Form1 w = new dravalio.web_hamsu.Form1(1);
            // On a successful download, the stored text is read back with get_amfromfile and
            // handed to the password form.
            if (w.down_one_file_fromweb("hak/", ".\\webdown\\", "sihak_pw", "sihak_pw", true, fff))
            {
                sisuhak_upload_pw.Form1 fm = new sisuhak_upload_pw.Form1(get_amfromfile(".\\webdown\\sihak_pw"));
                fm.ShowDialog();
                fm.Dispose();
            }
            else
            {
                // A failed download with the file still present on the web is reported as a read
                // error. If the file is absent, the form opens with "ロ" instead of a stored
                // password.
                if (w.file_exist("hak/sihak_pw"))
                {
                    show_popup_message("기존 암호를 읽어오는데 실패했습니다. 인터넷연결을 확인하시고 다시 시도해보세요.", kjuclass.Form1.image_selection.X);
                }
                else
                {
                    sisuhak_upload_pw.Form1 fm = new sisuhak_upload_pw.Form1("ロ");
                    fm.ShowDialog();
                    fm.Dispose();
                }
            }
            return;
        }

        private void make_armh_withhangle(string juso, string filename)
        {
            if (System.IO.File.Exists(filename))
            {
                System.IO.File.Delete(filename);
            }

            string s1 = "ロヲレ98" + juso;

            using (StreamWriter outfile = new StreamWriter(filename, false, Encoding.Unicode))
            {
                outfile.Write(s1);
            }
        }


        private void make_armh_withhangle_old(string juso, string filename)
        {
            int t = juso.Length + filename.Length + 18057 + 1;
            int s = 0;

            switch (t)
            {
                case 18066: int k = s - 2; int l = 704 + s; int w = 505 - s; int m = 201 + s; int n = w - k; int o = w - s; int p = m + s; int q = l - k; int r = w + k + m; int u = m + l; s = n + o; s = s + (p - r); s = s + q + o; s = s + n - p; s = s + u + k; s = s + r + p + o; s = s + q + n + u; s = s + n + p + 1400; s = s + r + p + o; s = s + q + n; s = s + n + p; s = s + r + p + o; s = s + q + n - 200; s = s + n + p; s = s + r + p; s = s + u + r + 670; break;
                case 18067: int x = s - 2; int y = 704 + s; int ku = 505 - s; int z = 201 + s; int a = ku - x; int b = ku - s; int c = z + s; int d = y - x; int e = ku + x + z; int v = z + y; s = a + b; s = s + (c - e); s = s + d + a; s = s + d + a + -100; s = s + d + b; s = s + a - c; s = s + v + x; s = s + e + c + b; s = s + a + c; s = s + a + c; s = s + e + c + b; s = s + d + a + v; s = s + a + c + 1200; s = s + e + c + b; s = s + e + c; s = s + v + e + 630; break;
                case 18068: int f = s - 2; int g = 704 + s; int ky = 505 - s; int h = 201 + s; int i = ky - f; int j = ky - s; int kk = h + s; int lk = g - f; int my = ky + f + h; int fy = h + g; s = i + j; s = s + (kk - my); s = s + lk + i; s = s + i + kk + 1600; s = s + my + kk + j; s = s + lk + i + -300; s = s + lk + j; s = s + i - kk; s = s + fy + f; s = s + my + kk + j; s = s + i + kk; s = s + my + kk; s = s + i + kk; s = s + my + kk + j; s = s + lk + i + fy; s = s + fy + my + 680; break;
                case 18069: int ny = s - 2; int pt = 704 + s; int ot = 505 - s; int qt = 201 + s; int rt = ot - ny; int st = ot - s; int kl = qt + s; int ml = pt - ny; int nl = ot + ny + qt; int ol = qt + pt; s = rt + st; s = s + (kl - nl); s = s + ml + rt; s = s + rt + kl; s = s + rt - kl; s = s + ol + ny; s = s + nl + kl + st; s = s + rt + kl; s = s + nl + kl; s = s + nl + kl + st; s = s + ml + rt + ol; s = s + rt + kl + 1410; s = s + nl + kl + st; s = s + ml + rt - 300; s = s + ml + st; s = s + ol + nl + 690; break;
            }

            StringBuilder c1 = new StringBuilder(700);
            Random r1 = new Random();

            int ss;

            for (ss = 0; ss < 60; ss++)
            {
                s++;
                c1.Append(Convert.ToChar(r1.Next(9033, 9041)));
            }

            int z1 = juso.Length * 5 + 60;
            for (ss = 0; ss <= z1; ss++)
            {
                s--;
                t++;
                c1.Append(Convert.ToChar(r1.Next(9033, 9123)));
                c1.Append(Convert.ToChar(r1.Next(21593, 64204)));
            }

            if (s < 9033)
            {
                s = 9033;
                t = 9040;
            }
            else if (s < 9038)
            {
                s = 9035;
                t = 9036;
            }
            else if (s < 9040)
            {
                s = 9037;
                t = 9042;
            }
            else
            {
                s = 9041;
                t = 9034;
            }

            int hy = r1.Next(33, 43);
            c1.Insert(0, Convert.ToChar(s));
            c1.Insert(1, Convert.ToChar(t));
            c1.Insert(2, Convert.ToChar(hy));
            c1.Insert(3, Convert.ToChar(juso.Length + 9030));

            int jg = Convert.ToInt32(c1[4]) - 9030 + 60;
            int gy = 4;

            for (ss = 0; ss < juso.Length; ss++)
            {
                if (gy != 4)
                {
                    jg = jg + (Convert.ToInt32(c1[gy]) - 9030);
                }
                z1 = Convert.ToInt32(juso[ss]) + hy;

                c1.Insert(jg, Convert.ToChar(z1));
                s = t + z1;
                gy++;
            }

            if (System.IO.File.Exists(filename))
            {
                try
                {
                    System.IO.File.Delete(filename);
                }
                catch
                { }
            }

            using (StreamWriter outfile1 = new StreamWriter(filename, false, Encoding.Unicode))
            {
                outfile1.Write(c1.ToString());
            }
        }

        private string get_amfromfile(string filename)
        {
            // Reads the whole file as UTF-16.
            string f = "";
            using (StreamReader sr = new StreamReader(filename, System.Text.Encoding.Unicode))
            {
                f = sr.ReadToEnd();
            }

            if (f.Length >= 5)
            {
                // Text that starts with the five-character prefix is returned without that prefix.
                // Anything else goes to get_amfromstring, which needs at least five characters.
                if (f.Substring(0, 5) == "ロヲレ98")
                    return f.Substring(5);
                else
                    return get_amfromstring(f);
            }
            else
            {
                return get_amfromstring(f);
            }
        }



        private string get_amfromstring(string armho)
        {
            string armh = armho;

            // Character 2 gives the amount subtracted from each stored character, character 3
            // minus 9030 gives the character count, and character 4 minus 9030 plus 60 gives the
            // position of the first character.
            int k = Convert.ToInt32(armh[2]);
            int l = Convert.ToInt32(armh[3]) - 9030;
            string m = "";

            int j = Convert.ToInt32(armh[4]) - 9030 + 60;
            int i = 4;
            for (int o = 0; o < l; o++)
            {
                // From the second character on, the position advances by the value at index i
                // minus 9030, starting at index 5. Example: if index 4 holds 9033, the first
                // character is at 63; if index 5 holds 9032, the second is at 65.
                if (i != 4)
                {
                    j = j + (Convert.ToInt32(armh[i]) - 9030);
                }
                int p = Convert.ToInt32(armh[j]) - k;
                m = m + Convert.ToChar(p);
                i = i + 1;
            }

            return m;
        }

        /// <summary>
        /// 인터넷이 연결되어 있는지 확인합니다.
        /// </summary>
        public static bool IsConnectedToInternet()
        {
            int Desc;
            return InternetGetConnectedState(out Desc, 0);

        }


        private void show_popup_message(string aa, kjuclass.Form1.image_selection icon)
        {
            // Modal message box placed relative to this form's location and size. The reply is not
            // used.
            kjuclass.Form1 ff = new kjuclass.Form1(1, true, aa, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.가운데);
            ff.kju_margin_x = 20;
            ff.kju_image_view = true;
            ff.kju_image_size = new Size(40, 40);
            ff.kju_image = icon;
            ff.kju_Parent_location = this.Location;
            ff.kju_Parent_size = this.Size;
            ff.kju_X_move = -10;

            DialogResult dr = ff.ShowDialog();
            ff.Dispose();
        }

        /// <summary>
        /// Writes the values that have no change handler, then the port settings. Both save buttons
        /// run it before sett.ini is uploaded or copied to the user folder.
        /// </summary>
        private void save_ini()
        {
            IniControl.setIni(".\\sett.ini", "set", "backupfilenum", textBox1.Text);
            IniControl.setIni(".\\sett.ini", "set", "toyoil", comboBox_toyo.SelectedIndex.ToString());
            IniControl.setIni(".\\sett.ini", "set", "subjvisual", comboBox_hangsasubj.SelectedIndex.ToString());
            IniControl.setIni(".\\sett.ini", "set", "autobackup", comboBox_autobackup.SelectedIndex.ToString());

            save_port_ini();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            if (IniControl.getIni(".\\usd.ini", "login", "jiyuk") == "개인")
            {
                gaeinuser = true;
                button_jujae.Visible = true;
                button_gum.Visible = false;
            }

            // The local file is copied to the user folder right after filling, so closing without
            // saving restores these same values.
            if (smhamsu.Class1.reg_user_not())
            {
                button1.Enabled = button2.Enabled = false;
                button1.FlatStyle = button2.FlatStyle = FlatStyle.System;
                button1.BackColor = button2.BackColor = Color.GhostWhite;
                label14.Visible = comboBox_newsiuhak.Enabled = false;
                comboBox_haksachange.Enabled = comboBox_gonggiuse.Enabled = button8.Visible = false;
                this.label16.BackColor = label17.BackColor = Color.Gray;
                label13.Visible = false;
                setting_ini();
                copy_db_to_user("sett.ini");
                notreguser = true;
            }
            else
            {
                // Online, the controls stay unfilled until the web thread returns. Offline, they
                // are filled from the local file, and the user-folder copy stays as it was.
                if (smhamsu.Class1.IsConnectedToInternet())
                {
                    start_web_load_thread();
                }
                else
                {
                    setting_ini();
                }
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Empties the download folder, removing the fetched password files. Directory.Delete
            // throws if .\webdown does not exist.
            System.IO.Directory.Delete(".\\webdown", true);
            System.IO.Directory.CreateDirectory(".\\webdown");
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (saveok)
            {
                copy_db_to_user("sett.ini");
            }
            else
            {
                // Overwrites the local sett.ini with the user-folder copy, discarding every value
                // the change handlers wrote during this session.
                copy_db_form_user("sett.ini");
            }
        }

        private void button3_Click(object sender, EventArgs e)    //확인
        {
            save_ini();
            // Set before the upload, so a failed upload keeps the window open, yet a later close
            // still keeps the local changes.
            saveok = true;

            if (smhamsu.Class1.reg_user_not())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                if (!smhamsu.Class1.IsConnectedToInternet())
                {
                    show_popup_message("인터넷연결을 확인하신 후 다시 시도해 보세요.", kjuclass.Form1.image_selection.X);
                    return;
                }

                string a = get_fromfile("sett.ini");
                dravalio.web_hamsu.Form1 w = new dravalio.web_hamsu.Form1(1);
                // Uploads the whole local sett.ini text to now/sett.ini. The window closes only
                // when edit_web_textfile returns true.
                if (w.edit_web_textfile("now/sett.ini", a))
                {
                    show_popup_message("환경 설정 사항을 클라우드에 저장했습니다.", kjuclass.Form1.image_selection.체크);
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                    show_popup_message("환경 설정 정보를 클라우드에 저장하지 못했습니다. 인터넷연결을 확인하신 후 다시 시도해 보세요.", kjuclass.Form1.image_selection.X);
            }
        }

        private void button6_Click(object sender, EventArgs e)  //내설정만 변경
        {
            // Same local save as the OK button, but nothing is uploaded.
            save_ini();
            saveok = true;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private string get_fromfile(string urll)
        {
            // Read with StreamReader's default encoding.
            StreamReader f = new StreamReader(urll);
            string outt = f.ReadToEnd();
            f.Close();

            return outt;
        }

        private void button2_Click(object sender, EventArgs e)  //검정교과서 설정
        {
            // The publisher dialog writes smm.ini itself, so its result is kept whatever saveok is
            // at close.
            set_gimjung.Form1 t = new dravalio.schoolmaster.set_gimjung.Form1();
            t.ShowDialog();
            t.Dispose();
        }

        private void button4_Click(object sender, EventArgs e)  //스쿨마스터 실행 위치 초기화
        {
            try
            {
                // Deletes a whole current-user registry subtree. A missing key throws, and the
                // catch reports the failure.
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree("Software\\BelbeVel\\SchoolMaster\\2012");
                show_popup_message("성공적으로 스쿨마스터 실행 위치를 초기화 했습니다.", kjuclass.Form1.image_selection.체크);
            }
            catch
            {
                show_popup_message("스쿨마스터 실행 위치를 초기화하는데 실패했습니다.", kjuclass.Form1.image_selection.X);
            }
        }

        ////아래는 인터넷 세팅값 쓰레드

        private void start_web_load_thread()    //웹상의 sett.ini 를 받아오는 쓰레드 실행
        {
            webthread = new System.Threading.Thread(new System.Threading.ThreadStart(loadweb_setlabel));
            // A background thread does not keep the process running if the window is closed during
            // the download.
            webthread.IsBackground = true;
            webthread.Start();
        }

        private void loadweb_setlabel()  //웹상의 sett.ini 를 받아온다.
        {
            dravalio.web_hamsu.Form1 f = new dravalio.web_hamsu.Form1(1);
            // Runs on the worker thread. The result reaches the controls only through Invoke,
            // because WinForms controls must be touched on the thread that created them.
            string k = f.get_web_textfile_loadingform("now/sett.ini", Encoding.UTF8);
            f.Dispose();

            event_webthred st = new event_webthred(do_working_threadwork);
            // The window may have closed meanwhile: then there is nothing to fill (the throw would end the program).
            try { this.Invoke(st, new object[] { k.Trim() }); } catch (InvalidOperationException) { }
        }

        public delegate void event_webthred(string msg);

        private void do_working_threadwork(string aaa)     //쓰레드에 넘어온 값으로 설정 파일을 저장하고 화면에 적용한다.
        {
            // Only a reply other than "ロ" that contains a [set] section replaces the local file.
            // The controls are filled either way.
            if (aaa != "ロ" && aaa.Contains("[set]"))
            {
                using (StreamWriter sw = new StreamWriter("sett.ini"))
                {
                    sw.Write(aaa);
                }
            }
            setting_ini();
            // Copying the applied file to the user folder makes Cancel restore the web version
            // rather than an older one.
            copy_db_to_user("sett.ini");
            webloadingok = true;
        }

        private void button5_Click(object sender, EventArgs e)
        {
            // Overwrites sett.ini with settini.ini and refills the controls. The user-folder copy
            // is untouched, so Cancel undoes the reset.
            System.IO.File.Copy("settini.ini", "sett.ini", true);
            if (notreguser)
            {
                // For these users the edith combo box is disabled, so the reset forces edith to
                // "1".
                IniControl.setIni(".\\sett.ini", "set", "edith", "1");
            }
            setting_ini();
        }

        private void copy_db_to_user(string dbname)
        {
            // Copies the working sett.ini over the user folder's copy.
            if (userdir == "") userdir = IniControl.getIni(".\\usd.ini", "login", "user");
            string file3 = dbname;
            string file4 = userdir + "\\" + dbname;
            System.IO.File.Copy(file3, file4, true);
        }

        private void copy_db_form_user(string dbname)
        {
            if (userdir == "") userdir = IniControl.getIni(".\\usd.ini", "login", "user");
            string file3 = userdir + "\\" + dbname;
            string file4 = dbname;
            System.IO.File.Copy(file3, file4, true);
        }

        private void button7_Click(object sender, EventArgs e)   //취소
        {
            saveok = false;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void button8_Click(object sender, EventArgs e)  //통신포트 더보기 버튼
        {
            // Enlarges the window to show the port panel, then loads the conflicts and rechecks
            // the current port.
            this.Size = new Size(441, 567);
            set_bad_port();
            set_numericupdown_color();
        }

        //충돌 포트 번호 불러오기
        private List<string> load_bad_port()
        {
            List<string> sllll = new List<string>();
            try
            {
                if (!smhamsu.Class1.is_reg_user_connectinternet()) return sllll;

                // The server is asked for the conflicts under "jiyuk_ahak" from usd.ini. Any
                // exception, or a user who is not registered or not online, yields an empty list.
                string ss = IniControl.getIni(".\\usd.ini", "login", "jiyuk") + "_" + IniControl.getIni(".\\usd.ini", "login", "ahak");
                return new dravalio.web_hamsu.Form1(1).select_b_port(ss);
            }
            catch
            {
                return sllll;
            }
        }

        //충돌 포트번호 설정
        private void set_bad_port()
        {
            List<string> ssl = load_bad_port();
            if (ssl == null || ssl.Count == 0)
            {
                this.textBox_port.Visible = false;
                this.button9.Visible = false;
                this.label_portok.Visible = false;
                return;
            }

            // Only the first entry's field count decides whether the panel is shown at all.
            if (ssl[0].Split('レ').Length < 6)
            {
                this.textBox_port.Visible = false;
                this.button9.Visible = false;
                this.label_portok.Visible = false;
                return;
            }


            badport_list.Clear();
            textBox_port.Text = "";
            this.label_portok.Visible = this.button9.Visible = this.textBox_port.Visible = true;

            StringBuilder ss = new StringBuilder();
            ss.Append("== 충돌 포트 현황 ==\r\n");

            bool more = true;
            foreach (string b in ssl)
            {
                string[] ssl2 = b.Split('レ');
                if (ssl2.Length >= 6)
                {
                    // Fields 2 and 3 bound the ports, the upper bound excluded. Field 5 equal to
                    // "0" makes the upper bound included and turns off the suggestion. Example:
                    // 53871 and 53874 list 53871 to 53873; with "0" they list up to 53874.
                    int sf = Int32.Parse(ssl2[2]);
                    int sg = Int32.Parse(ssl2[3]);
                    if (ssl2[5] == "0")
                    {
                        sg = sg + 1;    //단말수
                        more = false;
                    }
                    string hh = ssl2[1] + ": ";
                    bool ok = false;
                    for (int ii = sf; ii < sg; ii++)
                    {
                        if (!badport_list.Contains(ii))
                        {
                            badport_list.Add(ii);
                        }
                        hh = hh + ii.ToString() + ", ";
                        ok = true;
                    }
                    hh = hh.Trim().TrimEnd(',');
                    if (ok) ss.Append(hh + "\r\n");
                }
            }
            if (badport_list.Count > 0)
            {
                textBox_port.Text = ss.ToString();
            }

            int value = (int)numericUpDown1.Value;
            // Marks the current port against the freshly loaded list.
            if (badport_list.Contains(value))
            {
                label_portok.Text = "(충돌)";
                label_portok.ForeColor = Color.Red;
            }
            else
            {
                label_portok.Text = "(정상)";
                label_portok.ForeColor = Color.Blue;
            }

            // When no entry had field 5 equal to "0", the port after the highest conflict is kept
            // in button9's Tag as a suggestion, if it lies in 1024–65535 and is not port2.
            // Example: highest 53874 gives 53875.
            if (more && badport_list.Count > 0) //단말수 초과
            {
                badport_list.Sort();
                int po = badport_list[badport_list.Count - 1] + 1;
                if (po >= 1024 && po <= 65535 && po != port2)
                {
                    button9.Tag = po.ToString();
                }
            }
        }

        private void button9_Click(object sender, EventArgs e)   //포트 자동설정 버튼
        {
            try
            {
                // An empty Tag means there is no suggestion; then the search runs upward from the
                // current port and stops before 65535. A value that the up-down control rejects
                // throws and shows the error message.
                string aa = Convert.ToString(button9.Tag);
                if (aa != "")
                {
                    numericUpDown1.Value = Decimal.Parse(aa);
                }
                else
                {
                    int p = (int)numericUpDown1.Value;
                    for (int i = p; i < 65535; i++)
                    {
                        if (!badport_list.Contains(i) && i != port2)
                        {
                            numericUpDown1.Value = i;
                            break;
                        }
                    }
                }
                label_portok.Text = ""; label_portok.ForeColor = Color.Blue;
                label_portok.Visible = false;
            }
            catch
            {
                label_portok.Text = "(충돌)";
                label_portok.ForeColor = Color.Red;
                label_portok.Visible = true;
                show_popup_message("통신포트를 자동으로 설정하는 데 오류가 발생했습니다.\r\n아래에 충돌 포트 목록에 없는 번호를 사용하여 직접 설정해 보시기 바랍니다.", kjuclass.Form1.image_selection.X);
            }
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            set_numericupdown_color();
        }

        private void set_numericupdown_color()
        {
            // Does nothing before Form1_Shown, so port values set during loading are not coloured.
            if (!stok) return;

            int value = (int)numericUpDown1.Value;
            if (badport_list.Contains(value))
            {
                label_portok.ForeColor = numericUpDown1.ForeColor = Color.Red;
                label_portok.Text = "(충돌)";
                label_portok.Visible = true;
            }
            else
            {
                label_portok.Text = "";
                label_portok.Visible = false;
            }
        }

        private void button10_Click(object sender, EventArgs e)  //주제어(범교과), 7대안전영역 설정
        {
            dravalio.schoolmaster.setting_enb.pop_set_jujaea st = new pop_set_jujaea();
            // Opens the same dialog as button_jujae_Click, without disposing it afterwards.
            st.ShowDialog();
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            if (!new smhamsu.Class1().loginuserok(true))
            {
                this.Close();
            }
            // Set after the login check, even when that check has already closed the window.
            stok = true;
        }

        private void button_loginpw_Click(object sender, EventArgs e)    //교육과정담당자 로그인 패스워드 설정
        {
            if (!smhamsu.Class1.IsConnectedToInternet())
            {
                show_popup_message("컴퓨터가 인터넷에 연결되어 있지 않습니다. 먼저 인터넷연결을 확인하신 후에 다시 시도해 보세요.", kjuclass.Form1.image_selection.정보);
                return;
            }

            // Same flow as button1_Click, but for the sihak_pw_login file and its own form.
            string fff = bibuk[1] + bibuk[0] + bibuk[5] + bibuk[4] + bibuk[2] + bibuk[7] + bibuk[8] + bibuk[8] + bibuk[10] + bibuk[11];

            dravalio.web_hamsu.Form1 w = new dravalio.web_hamsu.Form1(1);
            if (w.down_one_file_fromweb("hak/", ".\\webdown\\", "sihak_pw_login", "sihak_pw_login", true, fff))
            {
                sisuhak_upload_pw.Form2 fm = new sisuhak_upload_pw.Form2(get_amfromfile(".\\webdown\\sihak_pw_login"));
                fm.ShowDialog();
                fm.Dispose();
            }
            else
            {
                if (w.file_exist("hak/sihak_pw_login"))
                {
                    show_popup_message("기존 암호를 읽어오는데 실패했습니다. 인터넷연결을 확인하시고 다시 시도해보세요.", kjuclass.Form1.image_selection.X);
                }
                else
                {
                    sisuhak_upload_pw.Form2 fm = new sisuhak_upload_pw.Form2("ロ");
                    fm.ShowDialog();
                    fm.Dispose();
                }
            }
            return;
        }

        private void button_time_Click(object sender, EventArgs e)   //일과시간 설정
        {
            dravalio.schoolmaster.setting_enb.pop_timeset pp = new pop_timeset();
            pp.ShowDialog();
        }

        private void label_may_Click(object sender, EventArgs e)
        {
            // Opens the editor under the same conditions as the change handler, then always
            // refreshes the label from maychang2, with the same 30-30-30 default.
            if (webloadingok || gaeinuser)
            {
                pop_may pm = new pop_may();
                pm.ShowDialog();
            }

            string[] ssl = IniControl.getIni(".\\sett.ini", "set", "maychang2").Split('-');
            if (ssl.Length >= 3)
            {
                string s1 = ssl[0];
                string s2 = ssl[1];
                string s3 = ssl[2];
                label_may.Text = "자율:" + s1 + " 통합:" + s2 + " 국어:" + s3;
            }
            else
            {
                IniControl.setIni(".\\sett.ini", "set", "maychang2", "30-30-30");
                label_may.Text = "자율:30 통합:30 국어:30";
            }
        }

   

        private void button_jujae_Click(object sender, EventArgs e)    //범교과주제 , 7대 안전 설정
        {
            // Reached only by personal users, who see this button in place of button_gum.
            pop_set_jujaea pp = new pop_set_jujaea();
            pp.ShowDialog();
            pp.Dispose();
        }

        private void button_gum_Click(object sender, EventArgs e)   //검정교과서 설정
        {
            // Hidden for personal users; otherwise the same as button2_Click.
            set_gimjung.Form1 t = new dravalio.schoolmaster.set_gimjung.Form1();
            t.ShowDialog();
            t.Dispose();
        }
    }
}
