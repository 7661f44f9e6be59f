/*
 * Startup window of the schedule module. It clears the ssj.ini login keys, prepares the local Jet
 * databases, then either logs in automatically from the saved record in sssd.smd, confirmed by a
 * web lookup, or lists the schools stored in susd.smd in a grid. From the grid a school can be
 * opened, which builds a user list for Form_ss_usetlistview, or deleted; the button registers a
 * new school after web checks. Results reach the caller only through ssj.ini keys and
 * Ee_start_mainform. set_amh must fill amh2 before any amho_rj_de call, and load_ini must set
 * hyundo before web lookups, which is why Load runs them first.
 */
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.kjuclass;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace dravalio.schoolmaster.school_schedule
{
    public class Form_ss_start : Form
    {
        public Form_ss_start()
        {
            // Sets the flag to "1" before the controls are built; FormClosed writes "0" back, so
            // the flag is "1" for the whole life of the form.
            IniControl.setIni(".\\tempset.ini", "doo", "jj2", "1");
            this.InitializeComponent();
        }

        /// <summary>
        /// Starts false and becomes true only on a successful login, either automatic in Load or
        /// manual in login_hak; the caller reads it after the form has closed.
        /// </summary>
        public bool Ee_start_mainform
        {
            get { return this.ee_start_mainform; }
            set { this.ee_start_mainform = value; }
        }

        /// <summary>
        /// Joins fixed entries of bibuk in a fixed order into amh2, the password handed to
        /// amho_rj_de. Changing an index or the order changes the key, and values already stored
        /// will no longer decrypt. The highest index used is 24, so bibuk needs at least 25
        /// entries.
        /// </summary>
        private void set_amh()
        {
            string text = this.bibuk[5] + this.bibuk[4] + this.bibuk[2] + this.bibuk[5] + this.bibuk[4] + this.bibuk[2] + this.bibuk[7] + this.bibuk[8] + this.bibuk[8] + this.bibuk[10];
            this.amh2 = text + this.bibuk[15] + this.bibuk[14] + this.bibuk[12] + this.bibuk[13] + this.bibuk[24] + this.bibuk[16];
        }

        private void Form_ss_start_Load(object sender, EventArgs e)
        {
            // Clears the previous session's identity so stale values never carry over; sno, aname
            // and hak_sno are written again only after a successful login below or in login_hak.
            IniControl.setIni(".\\ssj.ini", "login", "sno", "");
            IniControl.setIni(".\\ssj.ini", "login", "aname", "");
            IniControl.setIni(".\\ssj.ini", "login", "hak_sno", "");
            // set_amh comes before load_data_auto because that method decrypts with amh2. load_ini
            // comes before get_user_reg_info, which takes hyundo as the year.
            this.set_amh();
            this.set_ini();
            this.load_ini();
            this.copy_smmd();
            // With no connection the form closes at once and Ee_start_mainform stays false, so the
            // caller sees no login.
            if (!Form1.IsConnectedToInternet())
            {
                this.show_popup_message("컴퓨터가 인터넷에 연결이 안되어 있어서 일정관리 기능을 수행할 수 없습니다.", kjuclass.Form1.image_selection.삭제_);
                base.Close();
                return;
            }
            bool showList = true;
            // Automatic login is attempted only when loginout is not "1".
            string loginout = IniControl.getIni(".\\ssj.ini", "login", "loginout");
            // load_data_auto returns "" when no saved row exists. Splitting "" gives one element,
            // which fails the Length >= 6 test. Field order is userr, decrypted amh, jiyuk, hak,
            // usersno, haksno.
            string[] autoInfo = this.load_data_auto().Split(new char[] { 'レ' });
            // The user named 관리자 is never logged in automatically.
            if (loginout != "1" && autoInfo.Length >= 6 && autoInfo[0] != "" && autoInfo[0] != "관리자")
            {
                // The web reply is split on レ. Field 2 is decrypted with amh2 and must equal the
                // locally decrypted field autoInfo[1]; only then are the saved values copied into
                // ssj.ini.
                string[] regInfo = this.get_user_reg_info(autoInfo[4], autoInfo[0], autoInfo[5], this.hyundo).Split(new char[] { 'レ' });
                if (regInfo.Length >= 4 && this.amho_rj_de(regInfo[2], this.amh2) == autoInfo[1])
                {
                    IniControl.setIni(".\\ssj.ini", "login", "jiyuk", autoInfo[2]);
                    IniControl.setIni(".\\ssj.ini", "login", "ahak", autoInfo[3]);
                    IniControl.setIni(".\\ssj.ini", "login", "hak_sno", autoInfo[5]);
                    IniControl.setIni(".\\ssj.ini", "login", "sno", autoInfo[4]);
                    IniControl.setIni(".\\ssj.ini", "login", "aname", autoInfo[0]);
                    this.ee_start_mainform = true;
                    showList = false;
                }
            }
            // When there was no automatic login, the grid is filled. If it stays empty,
            // loadcopy_susd restores susd.smd from its backup.
            if (showList)
            {
                this.load_data();
                this.loadcopy_susd();
                return;
            }
            // Reached only after an automatic login, so the form closes with Ee_start_mainform
            // true.
            base.Close();
        }

        private void Form_ss_start_Shown(object sender, EventArgs e)
        {
            // Mono raises Shown even after Load has closed the form.
            if (base.IsDisposed)
            {
                return;
            }
            // Shows a tooltip with blank text for one millisecond. The temp_ss folder is then
            // created if absent on each Shown.
            this.toolTip1.Show(" ", this, 1, 1, 1);
            string path = "temp_ss";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        private void Form_ss_start_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void Form_ss_start_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the flag set in the constructor, whichever path closed the form.
            IniControl.setIni(".\\tempset.ini", "doo", "jj2", "0");
        }

        /// <summary>
        /// Makes sure bin_ss exists, then refreshes its copies of both databases.
        /// </summary>
        private void copy_smmd()
        {
            string path = "bin_ss";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            // A database not made yet is made from its schema when first opened.
            foreach (string f in new string[] { "sm_md.mdb", "sm_md_old.mdb" })
            {
                OleDbConnection connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + f);
                connection.Open();
                connection.Close();
            }
            // The overwrite flag is true, so bin_ss always holds the current files. The
            // connections above are closed first, so this process holds no lock on them.
            File.Copy("sm_md.mdb", path + "\\sm_md.mdb", true);
            File.Copy("sm_md_old.mdb", path + "\\sm_md_old.mdb", true);
        }

        private void load_ini()
        {
            // hyundo is read from inis.ini, appended to the title, sent as the year to web
            // lookups, and passed on to Form_ss_usetlistview.
            this.hyundo = IniControl.getIni(".\\inis.ini", "ayear", "ayear");
            this.Text = this.Text + " " + this.hyundo;
        }

        private void set_ini()
        {
            Icon = ss_dlg.ico("sms.ico");
            학교로그인ToolStripMenuItem.Image = ss_dlg.img(".\\imag\\HomeHS");
            학교삭제ToolStripMenuItem.Image = ss_dlg.img(".\\imag\\Remove");
        }

        /// <summary>
        /// Registers a school. It checks the connection, shows the school picker and then an
        /// addition quiz, and asks the web service for the school's status and its hakse.amh file.
        /// When the password from the picker equals the file's decoded content and a number came
        /// back, it inserts the school. Every failure shows a message and stops.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (!Form1.IsConnectedToInternet())
            {
                this.show_popup_message("컴퓨터가 인터넷에 연결되지 않았습니다. 인터넷 연결을 확인하시기 바랍니다.", kjuclass.Form1.image_selection.삭제_);
                return;
            }
            pop_select_school pop_select_school = new pop_select_school();
            pop_select_school.Ee_only_hak = "1";
            if (pop_select_school.ShowDialog() == DialogResult.OK)
            {
                string ee_jj = pop_select_school.Ee_jj;
                // Ee_jj "1" selects the Ee_hname/Ee_pass pair, and any other value selects
                // Ee_jname/Ee_jpass; region comes from Ee_jiyuk either way.
                string text = (ee_jj == "1") ? pop_select_school.Ee_jiyuk : pop_select_school.Ee_jiyuk;
                string text2 = (ee_jj == "1") ? pop_select_school.Ee_hname : pop_select_school.Ee_jname;
                string text3 = (ee_jj == "1") ? pop_select_school.Ee_pass : pop_select_school.Ee_jpass;
                string ee_sno = pop_select_school.Ee_sno;
                pop_queForm1 pop_queForm = new pop_queForm1();
                // Anything but Yes from the quiz counts as a failed attempt, and the form is
                // closed.
                if (pop_queForm.ShowDialog() != DialogResult.Yes)
                {
                    this.show_popup_message("등록에 실패했습니다. 덧셈 문제를 다시 확인해보시고 시도해보세요.", kjuclass.Form1.image_selection.닫기_);
                    Cursor.Current = Cursors.Default;
                    base.Close();
                    this.end_count++;
                    if (this.end_count > 5)
                    {
                        base.Close();
                    }
                    return;
                }
                // text4 stays "" unless the status reply carries a value, and the insert below
                // requires it to be non-empty.
                string text4 = "";
                try
                {
                    // webdown is emptied and recreated so a hakse.amh left by an earlier attempt
                    // can never be read as this school's reply. Failures, such as the folder not
                    // existing, are ignored.
                    Directory.Delete(".\\webdown", true);
                }
                catch
                {
                }
                try
                {
                    Directory.CreateDirectory(".\\webdown");
                }
                catch
                {
                }
                dravalio.web_hamsu.Form1 form = new dravalio.web_hamsu.Form1(1);
                string school_gul_reg = form.get_school_gul_reg(text, text2);
                if (school_gul_reg.Contains("レ"))
                {
                    string[] array = school_gul_reg.Split(new char[] { 'レ' });
                    string a = array[0].Trim();
                    // Field 2 of the reply becomes text4, which is later stored as haksno.
                    text4 = array[2];
                    // The school is accepted if any one holds: field 1 is "2" or "0", or field 0
                    // is "2" or "9". It is rejected only when none holds.
                    if (array[1].Trim() != "2" && array[1].Trim() != "0" && a != "2" && a != "9")
                    {
                        this.show_popup_message("스쿨마스터 사용을 위한 정식적으로 등록된 학교가 아닙니다.", kjuclass.Form1.image_selection.삭제_);
                        return;
                    }
                }
                else
                {
                    this.show_popup_message("학교사용신청을 하지 않은 학교이거나 학교인증을 받는데 실패했습니다.", kjuclass.Form1.image_selection.삭제_);
                    return;
                }
                string hak_bibun = form.get_hak_bibun(text, text2);
                // A reply of "ロ" is treated as failure.
                if (hak_bibun == "ロ")
                {
                    this.show_popup_message("학교사용신청을 하지 않은 학교이거나 학교인증을 받는데 실패했습니다.", kjuclass.Form1.image_selection.삭제_);
                    return;
                }
                string text6 = "ロ";
                if (File.Exists(".\\webdown\\hakse.amh"))
                {
                    // get_amfromfile deletes this file after reading it, because its path contains
                    // webdown.
                    text6 = this.get_amfromfile(".\\webdown\\hakse.amh");
                }
                else
                {
                    this.show_popup_message("학교사용신청을 하지 않은 학교이거나 학교인증을 받는데 실패했습니다.", kjuclass.Form1.image_selection.삭제_);
                    return;
                }
                // Example: the picker gives pass "abcd" and the file decodes to "abcd" with text4
                // "123". A hak row is inserted, an .amk file named after the new ano is written,
                // and the grid is reloaded.
                if (text3 == text6 && text4 != "")
                {
                    string hakname = this.update_hak(text, text2, text4);
                    this.make_armh_withhangle(text2 + "초등학교", hakname + ".amk");
                    this.load_data();
                    return;
                }
                // A decoded value shorter than 30 characters counts as a wrong password. Anything
                // else falls through to the general error.
                if (text6 != "ロ" && text6.Length < 30)
                {
                    this.show_popup_message("학교비밀번호가 맞지 않습니다.", kjuclass.Form1.image_selection.삭제_);
                    return;
                }
                this.show_popup_message("학교사용신청을 하지 않은 학교이거나 학교등록시 오류가 발생했습니다.", kjuclass.Form1.image_selection.삭제_);
            }
        }

        /// <summary>
        /// Rebuilds the grid from table hak in ano order. The Jet password comes from logdbarm.smp
        /// through get_amfromfile. jiyuk goes to Column1, ahak to Column2, haksno to hidden Column3
        /// and ano to hidden Column4. Rows whose region is 테스트 or 개인 are skipped. ClearSelection
        /// leaves no row chosen, so login_hak and delete do nothing until the user clicks.
        /// </summary>
        private void load_data()
        {
            this.dataGridView1.Rows.Clear();
            OleDbConnection connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Jet OLEDB:Database Password=" + this.get_amfromfile("logdbarm.smp") + ";Data Source=susd.smd");
            connection.Open();
            OleDbDataReader oleDbDataReader = new OleDbCommand("Select jiyuk, ahak, haksno, ano From hak order by ano", connection).ExecuteReader();
            while (oleDbDataReader.Read())
            {
                string text = oleDbDataReader[0].ToString();
                if (text != "테스트" && text != "개인")
                {
                    this.dataGridView1.Rows.Add(new object[]
                    {
                        text,
                        oleDbDataReader[1].ToString(),
                        oleDbDataReader[2].ToString(),
                        oleDbDataReader[3].ToString()
                    });
                }
            }
            oleDbDataReader.Close();
            connection.Close();
            this.dataGridView1.ClearSelection();
        }

        /// <summary>
        /// Reads only the row where sno = 1 and joins its six fields with レ. The amh field is
        /// decrypted with amh2. If several rows match, the last one with a non-empty userr wins.
        /// With none the result is "".
        /// </summary>
        private string load_data_auto()
        {
            string result = "";
            OleDbConnection connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Jet OLEDB:Database Password=" + this.get_amfromfile("logdbarm.smp") + ";Data Source=sssd.smd");
            connection.Open();
            OleDbDataReader oleDbDataReader = new OleDbCommand("Select userr, amh, jiyuk, hak, usersno, haksno From auto where sno = 1", connection).ExecuteReader();
            while (oleDbDataReader.Read())
            {
                if (oleDbDataReader[0].ToString() != "")
                {
                    result = string.Concat(new string[]
                    {
                        oleDbDataReader[0].ToString(),
                        "レ",
                        this.amho_rj_de(oleDbDataReader[1].ToString(), this.amh2),
                        "レ",
                        oleDbDataReader[2].ToString(),
                        "レ",
                        oleDbDataReader[3].ToString(),
                        "レ",
                        oleDbDataReader[4].ToString(),
                        "レ",
                        oleDbDataReader[5].ToString()
                    });
                }
            }
            oleDbDataReader.Close();
            connection.Close();
            return result;
        }

        /// <summary>
        /// Runs only when the grid is empty. If backup_db\s exists it replaces susd.smd and the
        /// grid is reloaded. The registry key is removed in either case, with no message.
        /// </summary>
        private void loadcopy_susd()
        {
            if (this.dataGridView1.Rows.Count == 0)
            {
                if (File.Exists("backup_db\\s"))
                {
                    File.Copy("backup_db\\s", "susd.smd", true);
                    this.load_data();
                }
                this.reg_position_delete(false);
            }
        }

        /// <summary>
        /// Deletes the whole window-position key tree under HKEY_CURRENT_USER. Any exception, such
        /// as the key not existing, is swallowed. A message appears only when showmessage is true.
        /// </summary>
        private void reg_position_delete(bool showmessage)
        {
            try
            {
                Registry.CurrentUser.DeleteSubKeyTree("Software\\BelbeVel\\SchoolMaster\\2012");
                if (showmessage)
                {
                    this.show_popup_message("스쿨마스터 실행창 위치를 초기화 했습니다.", kjuclass.Form1.image_selection.확인_);
                }
            }
            catch
            {
                if (showmessage)
                {
                    this.show_popup_message("스쿨마스터 실행창 위치를 초기화하는데 실패했습니다.", kjuclass.Form1.image_selection.닫기_);
                }
            }
        }

        /// <summary>
        /// Inserts the school with "초등학교" appended to its name. It then reads back ano with a
        /// second query on the same three values and returns the ano of the first row found.
        /// </summary>
        private string update_hak(string jiyuk, string hakname, string hak_sno)
        {
            string text = hakname + "초등학교";
            OleDbConnection connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Jet OLEDB:Database Password=" + this.get_amfromfile("logdbarm.smp") + ";Data Source=susd.smd");
            connection.Open();
            // Values are bound as ? placeholders. OleDb matches these by position, not name, so
            // the AddWithValue order must follow the column order in each statement.
            string cmdText = "insert into hak(jiyuk, ahak, haksno) values(?, ?, ?)";
            OleDbCommand insertCommand = new OleDbCommand(cmdText, connection);
            insertCommand.Parameters.AddWithValue("@jiyuk", jiyuk ?? "");
            insertCommand.Parameters.AddWithValue("@ahak", text);
            insertCommand.Parameters.AddWithValue("@haksno", hak_sno ?? "");
            insertCommand.ExecuteNonQuery();
            string cmdText2 = "Select ano From hak Where ahak = ? and jiyuk = ? and haksno = ?";
            OleDbCommand selectCommand = new OleDbCommand(cmdText2, connection);
            selectCommand.Parameters.AddWithValue("@ahak", text);
            selectCommand.Parameters.AddWithValue("@jiyuk", jiyuk ?? "");
            selectCommand.Parameters.AddWithValue("@haksno", hak_sno ?? "");
            OleDbDataReader oleDbDataReader = selectCommand.ExecuteReader();
            oleDbDataReader.Read();
            text = oleDbDataReader[0].ToString();
            oleDbDataReader.Close();
            connection.Close();
            return text;
        }

        /// <summary>
        /// Sends sno, username and haksnoo joined by レ, together with the year, to the web helper
        /// and returns its raw reply. The helper form is disposed before returning.
        /// </summary>
        private string get_user_reg_info(string sno, string username, string haksnoo, string hakyundo)
        {
            string result = "";
            string a_userpass = sno + "レ" + username + "レ" + haksnoo;
            dravalio.web_hamsu_ss.Form1 x_web = new dravalio.web_hamsu_ss.Form1(1);
            result = x_web.ss_select_userpass2(a_userpass, hakyundo);
            x_web.Dispose();
            return result;
        }

        /// <summary>
        /// Replaces the file with the 5-character marker followed by juso, written as UTF-16.
        /// get_amfromfile on this file therefore returns juso unchanged.
        /// </summary>
        private void make_armh_withhangle(string juso, string filename)
        {
            if (File.Exists(filename))
            {
                File.Delete(filename);
            }
            string input = "ロヲレ98" + juso;
            using (StreamWriter streamWriter = new StreamWriter(filename, false, Encoding.Unicode))
            {
                streamWriter.Write(input);
            }
        }

        /// <summary>
        /// Reads the whole file as UTF-16 and deletes it if the path contains webdown. Text that
        /// starts with the 5-character marker is returned minus the marker; anything else goes to
        /// get_amfromstring. Also supplies the database password from logdbarm.smp.
        /// </summary>
        private string get_amfromfile(string filename)
        {
            string text = "";
            using (StreamReader streamReader = new StreamReader(filename, Encoding.Unicode))
            {
                text = streamReader.ReadToEnd();
            }
            try
            {
                if (filename.Contains("webdown"))
                {
                    File.Delete(filename);
                }
            }
            catch
            {
            }
            if (text.Length < 5)
            {
                return this.get_amfromstring(text);
            }
            if (text.Substring(0, 5) == "ロヲレ98")
            {
                return text.Substring(5);
            }
            return this.get_amfromstring(text);
        }

        /// <summary>
        /// Rebuilds a string from positions inside armho. Character 2 is a shift. Character 3 minus
        /// a fixed offset is the output length. Character 4 minus the same offset, plus 60, is the
        /// first position read. Each later output character moves the position forward by the next
        /// header character minus the offset, and each output character is the character at that
        /// position minus the shift. A length of 0 gives "". Input shorter than 5 characters, or a
        /// position past the end, makes indexing throw.
        /// </summary>
        private string get_amfromstring(string armho)
        {
            string text = armho;
            int num13 = text[2];
            int num14 = text[3] - 9030;
            string text2 = "";
            int num15 = text[4] - 9030 + 60;
            int num16 = 4;
            for (int i = 0; i < num14; i++)
            {
                if (num16 != 4)
                {
                    num15 += text[num16] - 9030;
                }
                int num17 = text[num15] - num13;
                text2 += Convert.ToChar(num17).ToString();
                num16++;
            }
            return text2;
        }

        private string amho_rj(string nn, string pass)
        {
            if (nn == "" || pass == "")
            {
                return nn;
            }
            pass = this.conv_16string(pass);
            string s = pass + pass;
            byte[] key = Encoding.ASCII.GetBytes(s);
            byte[] array = Encoding.ASCII.GetBytes(pass);
            Array.Reverse(array);
            byte[] iv = array;
            MemoryStream memoryStream = null;
            CryptoStream cryptoStream = null;
            StreamWriter streamWriter = null;
            RijndaelManaged rijndaelManaged = null;
            rijndaelManaged = new RijndaelManaged();
            rijndaelManaged.Key = key;
            rijndaelManaged.IV = iv;
            ICryptoTransform transform = rijndaelManaged.CreateEncryptor(rijndaelManaged.Key, rijndaelManaged.IV);
            memoryStream = new MemoryStream();
            cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
            streamWriter = new StreamWriter(cryptoStream);
            streamWriter.Write(nn);
            if (streamWriter != null)
            {
                streamWriter.Close();
            }
            if (cryptoStream != null)
            {
                cryptoStream.Close();
            }
            if (memoryStream != null)
            {
                memoryStream.Close();
            }
            if (rijndaelManaged != null)
            {
                rijndaelManaged.Clear();
            }
            return Convert.ToBase64String(memoryStream.ToArray());
        }

        /// <summary>
        /// Reverses the encryption: 16-character text from conv_16string, repeated twice as a
        /// 32-byte ASCII key, with that text's bytes reversed as the IV. Input is Base64. Empty
        /// text or password returns nn unchanged, so before set_amh has run a stored value comes
        /// back as is. Any failure, such as bad Base64 or a wrong key, returns "".
        /// </summary>
        private string amho_rj_de(string nn, string pass)
        {
            if (nn == "" || pass == "")
            {
                return nn;
            }
            pass = this.conv_16string(pass);
            string s = pass + pass;
            byte[] key = Encoding.ASCII.GetBytes(s);
            byte[] array = Encoding.ASCII.GetBytes(pass);
            Array.Reverse(array);
            byte[] iv = array;
            try
            {
                MemoryStream memoryStream = null;
                CryptoStream cryptoStream = null;
                StreamReader streamReader = null;
                RijndaelManaged rijndaelManaged = null;
                string result = null;
                rijndaelManaged = new RijndaelManaged();
                rijndaelManaged.Key = key;
                rijndaelManaged.IV = iv;
                ICryptoTransform transform = rijndaelManaged.CreateDecryptor(rijndaelManaged.Key, rijndaelManaged.IV);
                memoryStream = new MemoryStream(Convert.FromBase64String(nn));
                cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Read);
                streamReader = new StreamReader(cryptoStream);
                result = streamReader.ReadToEnd();
                if (streamReader != null)
                {
                    streamReader.Close();
                }
                if (cryptoStream != null)
                {
                    cryptoStream.Close();
                }
                if (memoryStream != null)
                {
                    memoryStream.Close();
                }
                if (rijndaelManaged != null)
                {
                    rijndaelManaged.Clear();
                }
                return result;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Repeats pass until it is 16 characters long. Example: "abc" gives "abcabcabcabcabca". An
        /// empty pass never enters the inner loop and yields "1234567890123456"; the encrypt and
        /// decrypt methods return early on empty input before calling this.
        /// </summary>
        private string conv_16string(string pass)
        {
            string text = "";
            for (int i = 0; i < 16; i++)
            {
                for (int j = 0; j < pass.Length; j++)
                {
                    text += pass[j].ToString();
                    if (text.Length == 16)
                    {
                        return text;
                    }
                }
            }
            return "1234567890123456";
        }

        /// <summary>
        /// Decodes a comma-separated list. The digit at index 2 is the last index to skip, and the
        /// digit at index 3 is subtracted from each remaining number. Example: "ab13,x,70,71"
        /// splits into four parts, reading starts at part 2, and 70-3 and 71-3 give "CD". Input
        /// under 4 characters, or any parse error, is returned unchanged.
        /// </summary>
        private string new_amho_hadok(string nae)
        {
            string result;
            try
            {
                if (nae.Length < 4)
                {
                    result = nae;
                }
                else
                {
                    string text = "";
                    int num = int.Parse(nae[2].ToString());
                    int num2 = int.Parse(nae[3].ToString());
                    for (int i = num + 1; i < nae.Split(new char[] { ',' }).Length; i++)
                    {
                        char c = (char)(Convert.ToInt32(nae.Split(new char[] { ',' })[i]) - num2);
                        text += c.ToString();
                    }
                    result = text;
                }
            }
            catch
            {
                result = nae;
            }
            return result;
        }

        /// <summary>
        /// Shows a modal message box placed from this window's top-level location and size, and
        /// disposes it once closed.
        /// </summary>
        private void show_popup_message(string aa, kjuclass.Form1.image_selection icon)
        {
            kjuclass.Form1 form = new kjuclass.Form1(1, true, aa, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.가운데_정렬)
            {
                kju_margin_x = 20,
                kju_image_view = true,
                kju_image_size = new Size(40, 40),
                kju_image = icon,
                kju_Parent_location = this.TopLevelControl.Location,
                kju_Parent_size = this.TopLevelControl.Size,
                kju_X_move = -10
            };
            form.ShowDialog();
            form.Dispose();
        }

        /// <summary>
        /// Clicks on headers have index -1 and are ignored. Otherwise the clicked row is selected,
        /// both menu items are relabelled with its school name, and the menu opens just beside the
        /// cursor.
        /// </summary>
        private void dataGridView1_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                this.dataGridView1.Rows[e.RowIndex].Selected = true;
                if (this.dataGridView1.SelectedCells.Count > 0 && this.dataGridView1.SelectedRows[0].Index >= 0)
                {
                    string hakname = this.dataGridView1["Column2", this.dataGridView1.SelectedRows[0].Index].FormattedValue.ToString();
                    this.학교로그인ToolStripMenuItem.Text = hakname + " 로그인";
                    this.학교삭제ToolStripMenuItem.Text = hakname + " 삭제";
                    Point position = new Point(Control.MousePosition.X + 7, Control.MousePosition.Y - 10);
                    this.contextMenuStrip1.Show(position);
                }
            }
        }

        private void 학교로그인ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.login_hak();
        }

        /// <summary>
        /// Shares login_hak with the menu item. The row used is the current selection, not the
        /// cell's event data.
        /// </summary>
        private void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.login_hak();
        }

        /// <summary>
        /// Opens the selected school. It stores region and name in ssj.ini, reads table usd for
        /// that school and builds one list entry per user, then shows Form_ss_usetlistview while
        /// this form is hidden. A chosen user is written to ssj.ini and the form closes with
        /// Ee_start_mainform true; a cancelled dialog makes this form visible again.
        /// </summary>
        private void login_hak()
        {
            if (this.dataGridView1.SelectedCells.Count == 0)
            {
                return;
            }
            int rowIndex = this.dataGridView1.SelectedCells[0].RowIndex;
            if (rowIndex < 0)
            {
                return;
            }
            string text = this.dataGridView1["Column1", rowIndex].FormattedValue.ToString();
            string text2 = this.dataGridView1["Column2", rowIndex].FormattedValue.ToString();
            string text3 = this.dataGridView1["Column3", rowIndex].FormattedValue.ToString();
            this.dataGridView1["Column4", rowIndex].FormattedValue.ToString();
            // An empty Column3 means the row has no haksno, so login is refused.
            if (text3 == "")
            {
                this.show_popup_message("올바르게 등록된 학교가 아닙니다. 등록된 학교를 삭제하신 후 다시 등록해 보세요.", kjuclass.Form1.image_selection.삭제_);
                return;
            }
            IniControl.setIni(".\\ssj.ini", "login", "jiyuk", text);
            // Cuts the last 4 characters, the "초등학교" that update_hak appended. The usd query below
            // still matches on the full name.
            IniControl.setIni(".\\ssj.ini", "login", "ahak", text2.Substring(0, text2.Length - 4));
            List<string> list = new List<string>();
            OleDbConnection connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Jet OLEDB:Database Password=" + this.get_amfromfile("logdbarm.smp") + ";Data Source=susd.smd");
            connection.Open();
            OleDbCommand command = new OleDbCommand("Select aname, ayear, aban, amho, sp2 From usd Where jiyuk = ? and ahak = ?", connection);
            command.Parameters.AddWithValue("@jiyuk", text);
            command.Parameters.AddWithValue("@ahak", text2);
            OleDbDataReader oleDbDataReader = command.ExecuteReader();
            while (oleDbDataReader.Read())
            {
                string text4 = oleDbDataReader[1].ToString();
                string text5 = oleDbDataReader[0].ToString();
                // Users named 교육과정담당자 and rows whose ayear is "0" are left out.
                if (!(text5 == "교육과정담당자") && !(text4 == "0"))
                {
                    string text6 = oleDbDataReader[3].ToString();
                    if (text6 != "" && text6 != "0")
                    {
                        // A value of "0" stays "0" here and is turned into "" just below. Any
                        // other non-empty value is decoded by new_amho_hadok.
                        text6 = this.new_amho_hadok(text6);
                    }
                    if (text6 == "0")
                    {
                        text6 = "";
                    }
                    string text7 = oleDbDataReader[4].ToString();
                    if (text7 == "0")
                    {
                        text7 = "";
                    }
                    // Entries take the form name(전담)レレpasswordレsp2, or
                    // name(ayear-aban)レレpasswordレsp2 otherwise.
                    if (text4 == "전담")
                    {
                        list.Add(text5 + "(전담)レレ" + text6 + "レ" + text7);
                    }
                    else
                    {
                        list.Add(string.Concat(new string[]
                        {
                            text5,
                            "(",
                            text4,
                            "-",
                            oleDbDataReader[2].ToString(),
                            ")レレ",
                            text6,
                            "レ",
                            text7
                        }));
                    }
                }
            }
            oleDbDataReader.Close();
            connection.Close();
            base.Visible = false;
            Form_ss_usetlistview form_ss_usetlistview = new Form_ss_usetlistview();
            form_ss_usetlistview.Ee_hakyundo = this.hyundo;
            form_ss_usetlistview.Ee_haksno = text3;
            form_ss_usetlistview.Ee_dblist = list;
            form_ss_usetlistview.Ee_hakname = text2;
            if (form_ss_usetlistview.ShowDialog() != DialogResult.OK)
            {
                base.Visible = true;
                return;
            }
            string ee_user_sno = form_ss_usetlistview.Ee_user_sno;
            string ee_user_name = form_ss_usetlistview.Ee_user_name;
            if (ee_user_sno != "")
            {
                IniControl.setIni(".\\ssj.ini", "login", "sno", ee_user_sno);
                IniControl.setIni(".\\ssj.ini", "login", "aname", ee_user_name);
                IniControl.setIni(".\\ssj.ini", "login", "hak_sno", text3);
                this.Ee_start_mainform = true;
                base.Close();
                return;
            }
        }

        /// <summary>
        /// Asks for confirmation, deletes the hak row by its ano from hidden Column4, and reloads
        /// the grid.
        /// </summary>
        private void 학교삭제ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.dataGridView1.SelectedCells.Count == 0)
            {
                return;
            }
            int rowIndex = this.dataGridView1.SelectedCells[0].RowIndex;
            if (rowIndex < 0)
            {
                return;
            }
            string text = this.dataGridView1["Column1", rowIndex].FormattedValue.ToString();
            string text2 = this.dataGridView1["Column2", rowIndex].FormattedValue.ToString();
            string text3 = this.dataGridView1["Column4", rowIndex].FormattedValue.ToString();
            this.dataGridView1["Column3", rowIndex].FormattedValue.ToString();
            kjuclass.Form1 form = new kjuclass.Form1(2, true, string.Concat(new string[]
            {
                text,
                "-",
                text2,
                "를 삭제할까요?"
            }), "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.가운데_정렬)
            {
                kju_margin_x = 20,
                kju_image_view = true,
                kju_image_size = new Size(40, 40),
                kju_image = kjuclass.Form1.image_selection.낙서_,
                kju_Parent_location = this.TopLevelControl.Location,
                kju_Parent_size = this.TopLevelControl.Size,
                kju_X_move = -10
            };
            // No and Cancel both return without deleting.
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
            OleDbConnection connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Jet OLEDB:Database Password=" + this.get_amfromfile("logdbarm.smp") + ";Data Source=susd.smd");
            connection.Open();
            OleDbCommand deleteCommand = new OleDbCommand("delete from hak where ano = ?", connection);
            deleteCommand.Parameters.AddWithValue("@ano", text3);
            deleteCommand.ExecuteNonQuery();
            connection.Close();
            this.load_data();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// MultiSelect off with FullRowSelect makes SelectedCells[0] stand for one whole row. That
        /// is what login_hak and the delete handler rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            this.dataGridView1 = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.button1 = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.학교로그인ToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.학교삭제ToolStripMenuItem = new ToolStripMenuItem();
            this.toolTip1 = new ToolTip(this.components);
            ((ISupportInitialize)this.dataGridView1).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            base.SuspendLayout();
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle.BackColor = SystemColors.Control;
            dataGridViewCellStyle.Font = new Font("굴림", 9f, FontStyle.Regular, GraphicsUnit.Point, 129);
            dataGridViewCellStyle.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[]
            {
                this.Column1,
                this.Column2,
                this.Column3,
                this.Column4
            });
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.Location = new Point(9, 6);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 27;
            this.dataGridView1.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(389, 208);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellMouseDoubleClick += this.dataGridView1_CellMouseDoubleClick;
            this.dataGridView1.CellMouseUp += this.dataGridView1_CellMouseUp;
            this.Column1.HeaderText = "지역";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 60;
            this.Column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.HeaderText = "학교명";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column3.HeaderText = "고유번호";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Visible = false;
            this.Column4.HeaderText = "ano";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Visible = false;
            this.button1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.button1.BackColor = Color.Honeydew;
            this.button1.FlatStyle = FlatStyle.Popup;
            this.button1.Location = new Point(274, 219);
            this.button1.Name = "button1";
            this.button1.Size = new Size(120, 24);
            this.button1.TabIndex = 1;
            this.button1.Text = "학교 등록";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += this.button1_Click;
            this.label1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.DimGray;
            this.label1.Location = new Point(3, 242);
            this.label1.Name = "label1";
            this.label1.Size = new Size(245, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "◈ 학교명이 없으면 학교등록을 먼저 하세요.";
            this.label2.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.DimGray;
            this.label2.Location = new Point(3, 222);
            this.label2.Name = "label2";
            this.label2.Size = new Size(193, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "◈ 학교를 클릭해서 로그인 하세요.";
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[]
            {
                this.학교로그인ToolStripMenuItem,
                this.toolStripSeparator1,
                this.학교삭제ToolStripMenuItem
            });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(139, 54);
            this.학교로그인ToolStripMenuItem.Name = "학교로그인ToolStripMenuItem";
            this.학교로그인ToolStripMenuItem.Size = new Size(138, 22);
            this.학교로그인ToolStripMenuItem.Text = "학교 로그인";
            this.학교로그인ToolStripMenuItem.Click += this.학교로그인ToolStripMenuItem_Click;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(135, 6);
            this.학교삭제ToolStripMenuItem.Name = "학교삭제ToolStripMenuItem";
            this.학교삭제ToolStripMenuItem.Size = new Size(138, 22);
            this.학교삭제ToolStripMenuItem.Text = "학교 삭제";
            this.학교삭제ToolStripMenuItem.Click += this.학교삭제ToolStripMenuItem_Click;
            base.AutoScaleDimensions = new SizeF(7f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(406, 265);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.button1);
            base.Controls.Add(this.dataGridView1);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "Form_ss_start";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "스쿨마스터 일정관리";
            base.FormClosing += this.Form_ss_start_FormClosing;
            base.FormClosed += this.Form_ss_start_FormClosed;
            base.Load += this.Form_ss_start_Load;
            base.Shown += this.Form_ss_start_Shown;
            ((ISupportInitialize)this.dataGridView1).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private bool ee_start_mainform;

        /// <summary>
        /// Counts failed quiz attempts in button1_Click.
        /// </summary>
        private int end_count;

        /// <summary>
        /// Stays "" until load_ini reads the year from inis.ini.
        /// </summary>
        private string hyundo = "";

        /// <summary>
        /// Source strings for set_amh, which reads indices up to 24.
        /// </summary>
        private string[] bibuk = new string[] {
            "x",
            "x",
            "x",
            "x",
            "x",
            "x",
            "x",
            "x",
            "x",
            "x",
            "x",
            "x",
            "x",
            "x",
            "x",
            "x",
            "x",
            "x",
            "x",
            "x",
            "x",
            "x",
            "x",
            "x",
            "x",
            "x"
        };

        /// <summary>
        /// Stays "" until set_amh runs. With "" as the password, amho_rj_de returns its input
        /// without decrypting.
        /// </summary>
        private string amh2 = "";

        private IContainer components;

        private DataGridView dataGridView1;

        private Button button1;

        private Label label1;

        private Label label2;

        private ContextMenuStrip contextMenuStrip1;

        private ToolStripMenuItem 학교로그인ToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator1;

        private ToolStripMenuItem 학교삭제ToolStripMenuItem;

        private DataGridViewTextBoxColumn Column1;

        private DataGridViewTextBoxColumn Column2;

        private DataGridViewTextBoxColumn Column3;

        private DataGridViewTextBoxColumn Column4;

        private ToolTip toolTip1;
    }
}
