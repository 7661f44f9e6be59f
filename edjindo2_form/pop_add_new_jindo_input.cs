/*
 * Collects one progress entry (subject, unit, content, pages, materials, notes, keywords, and
 * either a standard text or an activity) and, on confirmation, packs the values into a
 * 'レ'-separated string exposed as PackedEntry. The caller fills the ee_ fields through properties,
 * and Load copies them into the controls. If no date is preset, the form enters single-period
 * mode. It asks for a date and period when shown, resolves ee_hakgi and sgno from year_table.mdb,
 * and on confirmation writes the entry straight into sj{ee_hakgi}.mdb through pop_add_new_jindo.
 * Choosing a subject runs load_jindo_nae, which refills the unit, content and standard lists and
 * then lets set_chang_che switch the layout for the activity subject group. The handlers share
 * ee_hakgi, subj_table, sgno and add_one_chasi, so the order of date, period and subject choices
 * decides which lookups run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data.OleDb;
using System.ComponentModel;
using System.Windows.Forms;
using sm_main;
using dravalio.schoolmaster.edjindo2_form2;
using dravalio.schoolmaster.setting_enb;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.kjuclass;
using haksa_com1;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.edjindo2_form
{
    public partial class pop_add_new_jindo_input : Form
    {
        /// <summary>
        /// Selects the database file sj{ee_hakgi}.mdb. While it is empty, load_jindo_nae does
        /// nothing; load_mmddcc can replace it with the "1" or "2" returned by get_hakgi.
        /// </summary>
        string ee_hakgi = "";
        /// <summary>
        /// Names offered in comboBox1. When the caller leaves this list empty, load_subjlist
        /// fetches it from pop_add_new_jindo.
        /// </summary>
        List<string> ee_subjlist = new List<string>();
        string ee_ayear = "";
        /// <summary>
        /// Switches subject parsing to the dash-separated form in load_jindo_nae, changche_page and
        /// the single-period save. Load also sets it when the ini value for ayear is "0".
        /// </summary>
        bool ee_jundam = false;
        /// <summary>
        /// An empty value makes set_nae enter single-period mode.
        /// </summary>
        string ee_mmddcc = ""; //선택한 날짜
        /// <summary>
        /// For subjects starting with "A" or "B" when ee_jundam is false, these caller-supplied
        /// lists are merged into the standard candidates.
        /// </summary>
        List<string> ee_hakja_sungchigijun_a = new List<string>();
        List<string> ee_hakja_sungchigijun_b = new List<string>();

        /// <summary>
        /// set_nae only reads these into the controls. Confirmation does not write them back; the
        /// edited result leaves the form only through PackedEntry.
        /// </summary>
        string ee_subj = ""; //진도내용 불러오기
        string ee_dan = "";
        string ee_nae = "";
        string ee_page = "";
        string ee_page2 = "";
        string ee_jun = "";
        string ee_bigo = "";
        string ee_jujaea = "";
        string ee_sungchi = "";
        string ee_young = "";
        string ee_gojung = "";

        /// <summary>
        /// 'レ'-separated reference to an entry that is deleted after a successful single-period
        /// save. button_jin_Click sets it from pop_sj.
        /// </summary>
        string ee_jin_dell = "";
        /// <summary>
        /// Result string built by set_nae_input. Its thirteen fields run from the subject to
        /// ee_hakgi.
        /// </summary>
        string ee_nn = "";
        /// <summary>
        /// Each sgno saved successfully is appended without a duplicate check, so repeated saves
        /// can list the same slot twice.
        /// </summary>
        List<string> ee_changed_sgno = new List<string>();

        /// <summary>
        /// Table name derived from the subject by load_jindo_nae and reused by set_sgno, the
        /// subject handler and the save.
        /// </summary>
        string subj_table = "";
        /// <summary>
        /// The anow value from year_table for the chosen date and period. It is empty until both
        /// are chosen and a row matches.
        /// </summary>
        string sgno = "";
        /// <summary>
        /// True when the form opened without a date. This enables the date button, the period combo
        /// and the direct database write.
        /// </summary>
        bool add_one_chasi = false;
        /// <summary>
        /// Cached threshold from time_table, where -1 means not loaded. If time_table returns no
        /// row it stays -1 and is queried again on the next call.
        /// </summary>
        int st2 = -1;

        public pop_add_new_jindo_input()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Ee_subjlist and Ee_ayear are write-only. The list getters return the stored List
        /// references themselves, so the caller and the form share one list.
        /// </summary>
        public string Ee_hakgi { get => ee_hakgi; set => ee_hakgi = value; }
        public List<string> Ee_subjlist { set => ee_subjlist = value; }
        public bool Ee_jundam { get => ee_jundam; set => ee_jundam = value; }
        public string Ee_ayear { set => ee_ayear = value; }
        public string SelectedDate { get => ee_mmddcc; set => ee_mmddcc = value; }
        public List<string> Ee_hakja_sungchigijun_a { get => ee_hakja_sungchigijun_a; set => ee_hakja_sungchigijun_a = value; }
        public List<string> Ee_hakja_sungchigijun_b { get => ee_hakja_sungchigijun_b; set => ee_hakja_sungchigijun_b = value; }
        public string Ee_subj { get => ee_subj; set => ee_subj = value; }
        public string Unit { get => ee_dan; set => ee_dan = value; }
        public string Content { get => ee_nae; set => ee_nae = value; }
        public string Ee_page { get => ee_page; set => ee_page = value; }
        public string Ee_page2 { get => ee_page2; set => ee_page2 = value; }
        public string Materials { get => ee_jun; set => ee_jun = value; }
        public string Ee_bigo { get => ee_bigo; set => ee_bigo = value; }
        public string Keywords { get => ee_jujaea; set => ee_jujaea = value; }
        public string Ee_sungchi { get => ee_sungchi; set => ee_sungchi = value; }
        public string Ee_young { get => ee_young; set => ee_young = value; }
        public string Ee_gojung { get => ee_gojung; set => ee_gojung = value; }
        public string Ee_jin_dell { get => ee_jin_dell; set => ee_jin_dell = value; }
        public string PackedEntry { get => ee_nn; set => ee_nn = value; }
        public List<string> Ee_changed_sgno { get => ee_changed_sgno; set => ee_changed_sgno = value; }

        /// <summary>
        /// Fills the subject list before set_nae adds it to comboBox1, and loads the keyword items
        /// before set_nae copies the incoming values.
        /// </summary>
        private void pop_add_new_jindo_input_Load(object sender, EventArgs e)
        {
            if (ee_ayear == "")
            {
                // The "0" check runs only when the caller did not supply Ee_ayear.
                ee_ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
                if (ee_ayear == "0")
                {
                    ee_jundam = true;
                }
            }
            load_subjlist();  

            toolTip1.SetToolTip(button_jin, "진도표에서 지도내용을 불러올 수 있습니다.");
            set_jujae_item(); //주재어 불러오기

            set_nae();
        }
        /// <summary>
        /// A non-empty list from the caller is kept as is. Otherwise a temporary pop_add_new_jindo
        /// is created only to call get_subjlist and is then disposed.
        /// </summary>
        private void load_subjlist()
        {
            if (ee_subjlist.Count != 0) return;
            pop_add_new_jindo pnj = new pop_add_new_jindo(1);
            ee_subjlist = pnj.get_subjlist(ee_jundam);
            pnj.Dispose();
        }

        /// <summary>
        /// Selecting the subject raises comboBox1_SelectedIndexChanged, which reloads the lists and
        /// clears textBox_sungchi. The text fields are therefore assigned afterwards, so the
        /// incoming values survive the reload.
        /// </summary>
        private void set_nae()
        {
            if (ee_mmddcc != "")
            {
                this.button_mmdd.Text = ee_mmddcc;
            }
            else
            {
                // No preset date, so the period combo and its label are shown, and Shown will open
                // the date picker.
                add_one_chasi = true;
                comboBox_goysi.Visible = label_goysi.Visible = true;
            }

            if(ee_jundam)
            {
                // Sort works in place, so a list passed in through Ee_subjlist is reordered for
                // the caller too.
                ee_subjlist.Sort();
            }

            foreach (string aa in ee_subjlist)
            {
                if (aa != "") comboBox1.Items.Add(aa);
            }
            // If no item equals ee_subj exactly, nothing is selected and no database lists are
            // loaded.
            if (ee_subj != "")
            {
                for (int ss = 0; ss < comboBox1.Items.Count; ss++)
                {
                    if (comboBox1.Items[ss].ToString() == ee_subj)
                    {
                        comboBox1.SelectedIndex = ss;
                        break;
                    }
                }
            }
            comboBox2.Text = ee_dan;
            this.textBox_nae.Text = ee_nae;
            this.textBox3.Text = ee_page;
            this.textBox4.Text = ee_page2;
            this.textBox5.Text = ee_jun;
            this.textBox6.Text = ee_bigo;
            this.textBox_jujae.Text = ee_jujaea;
            this.textBox_sungchi.Text = ee_sungchi;
            // Only the exact string "True" checks the box.
            if (ee_gojung == "True") this.checkBox_gojung.Checked = true;

            // Matches the saved activity against the items set_chang_che has just loaded. The loop
            // does not break, so the last equal item is selected.
            if (is_changche(comboBox1.Text) && ee_young != "")
            {
                for (int ss = 0; ss < comboBox_sungchi.Items.Count; ss++)
                {
                    if (comboBox_sungchi.Items[ss].ToString() == ee_young)
                    {
                        comboBox_sungchi.SelectedIndex = ss;
                    }
                }
            }
        }

        /// <summary>
        /// Needs both a subject and ee_hakgi. It reads sdan, ssub and sp3 in sno order. Distinct
        /// units go to comboBox2 and distinct ssub texts, after SubjectNameHelper.get_continue_nae,
        /// go to comboBox3. Each line of sp3 becomes a standard candidate, and the candidates are
        /// merged with the extra lists, sorted and placed in comboBox_sungchi.
        /// </summary>
        private void load_jindo_nae()
        {
            if (comboBox1.Text == "") return;
            if (ee_hakgi == "") return;

            this.comboBox2.Items.Clear();
            this.comboBox3.Items.Clear();
            this.comboBox_sungchi.Items.Clear();

            this.textBox_sungchi.Text = "";
            this.subj_table = "";

            OleDbConnection Connsj = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + ee_hakgi + ".mdb");
            Connsj.Open();
            string cmd = "";
            string sgs = null;
            if (ee_jundam)
            {
                string[] nn = comboBox1.Text.Split('-');
                // Expects at least three dash parts; "A-3-X" gives ["A","3","X"] and the table
                // "3A_X".
                this.subj_table = nn[1] + nn[0][0] + "_" + nn[2];
                cmd = "Select sdan, ssub, sp3 From " + subj_table + " order by sno";
            }
            else
            {
                // Otherwise the table name is just the first character of the subject.
                this.subj_table = comboBox1.Text[0].ToString();
                if (subj_table == "바" || subj_table == "슬" || subj_table == "즐")
                {
                    // The three subjects starting with 바, 슬 or 즐 share the table 통, and the rows
                    // are filtered later by character.
                    this.subj_table = "통";
                    cmd = "Select sdan, ssub, sp3 From " + subj_table + " order by sno";
                }
                else if (subj_table == "자" || subj_table == "동" || subj_table == "봉" || subj_table == "진")
                {
                    // get_chang_young is called before subj_table is overwritten with "창", because
                    // it needs the original first character. Its result filters the sgs column.
                    sgs = get_chang_young(subj_table);
                    this.subj_table = "창";
                    cmd = "Select sdan, ssub, sp3 From " + subj_table + " where sgs = ? order by sno";
                }
                else cmd = "Select sdan, ssub, sp3 From " + subj_table + " order by sno";
            }

            List<string> ll = new List<string>();

            OleDbCommand Cmd = new OleDbCommand(cmd, Connsj);
            // OleDb binds '?' placeholders by position, so the one parameter matches the sgs
            // placeholder.
            if (sgs != null) Cmd.Parameters.AddWithValue("@sgs", sgs);
            OleDbDataReader DataReader1;
            DataReader1 = Cmd.ExecuteReader();
            while (DataReader1.Read())
            {
                string dan = DataReader1[0].ToString();
                string nae = SubjectNameHelper.get_continue_nae(DataReader1[1].ToString());
                string sub = DataReader1[2].ToString(); //주제어 가져오기

                // The Contains checks keep each unit and content once, in the order of first
                // appearance by sno.
                if (dan != "" && !comboBox2.Items.Contains(dan)) this.comboBox2.Items.Add(dan);
                if (nae != "" && !comboBox3.Items.Contains(nae)) this.comboBox3.Items.Add(nae);

                //활동 내용으로에서 주제어 쪽이 길면 나눠서 가져옴
                if (sub.Length > 2)
                {
                    // CRLF is replaced by 'ロ' and split on it, so each line of sp3 becomes a
                    // separate candidate. Values of two characters or fewer are skipped whole.
                    string[] ss = sub.Replace("\r\n", "ロ").Split('ロ');
                    foreach (string s in ss)
                    {
                        string ss2 = s.Trim();
                        if (ss2 != "")
                        {
                            bool is_ok = true;
                            //국영수 등이 아닐 경우 바른생활 등 체크
                            if (comboBox1.Text[0].ToString() == "바" || comboBox1.Text[0].ToString() == "슬" || comboBox1.Text[0].ToString() == "즐")
                            {
                                // Table 통 holds all three of those subjects, so a line is kept
                                // only when its third character equals the subject's first
                                // character.
                                if(ss2[2].ToString() != comboBox1.Text[0].ToString())
                                {
                                    is_ok = false;
                                }
                            }
                            if(is_ok)
                            {
                                if (!ll.Contains(ss2)) ll.Add(ss2);
                            }
                        }
                    }
                }
            }
            DataReader1.Close();
            Connsj.Close();

            //중등은 따로 적용함
            if (ee_jundam)
            {
                string[] nn = comboBox1.Text.Split('-');
                // Subjects starting with "A" or "B" with three or more parts also read gsisup.mdb.
                // For "B-2-X" this queries table hakja2 with jj = "b".
                if ((nn[0] == "A" || nn[0] == "B") && nn.Length >= 3)
                {
                    OleDbConnection Connsj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=gsisup.mdb");
                    Connsj2.Open();
                    OleDbCommand Cmd2 = new OleDbCommand("Select nn From hakja" + nn[1] + " Where jj = ?", Connsj2);
                    Cmd2.Parameters.AddWithValue("@jj", nn[0].ToLower());
                    OleDbDataReader DataReader2 = Cmd2.ExecuteReader();
                    while (DataReader2.Read())
                    {
                        string aa = DataReader2[0].ToString();
                        if (aa != "" && !ll.Contains(aa)) ll.Add(aa);
                    }
                    DataReader2.Close();
                    Connsj2.Close();
                }
            }
            else
            {
                // Outside ee_jundam mode the extra candidates come from the caller's lists rather
                // than a database.
                if (comboBox1.Text[0].ToString() == "A")
                {
                    foreach (string aa in ee_hakja_sungchigijun_a)
                    {
                        if (!ll.Contains(aa)) ll.Add(aa);
                    }
                }
                else if (comboBox1.Text[0].ToString() == "B")
                {
                    foreach (string aa in ee_hakja_sungchigijun_b)
                    {
                        if (!ll.Contains(aa)) ll.Add(aa);
                    }
                }
            }

            // Empty strings are dropped after sorting, so the combo only shows real candidates.
            ll.Sort();
            foreach(string aa in ll)
            {
                if(aa != "") comboBox_sungchi.Items.Add(aa);
            }

            // Runs last because for the activity group it clears comboBox_sungchi and replaces the
            // standards just added.
            set_chang_che();
        }

        /// <summary>
        /// For the activity group it hides the standards text box and turns comboBox_sungchi into a
        /// fixed list of the names after 'レ' in each get_haldonglist entry. An entry is kept when
        /// its first character equals the subject's, or for every entry when the subject starts
        /// with 창.
        /// </summary>
        private void set_chang_che() //창체는 범교과처럼 예외적으로 처리.
        {
            string sub = comboBox1.Text[0].ToString();
            if (sub == "창" || sub == "자" || sub == "동" || sub == "봉" || sub == "진")
            {
                textBox_sungchi.Visible = label16.Visible = false;
                comboBox_sungchi.Items.Clear();
                label15.Text = "◆ 활 동:";
                comboBox_sungchi.DropDownStyle = ComboBoxStyle.DropDownList;

                edjindo2_form2.edjindo k = new edjindo2_form2.edjindo(1);
                List<string> ll = k.get_haldonglist(ee_ayear, true);
                k.Dispose();

                foreach (string aa in ll)
                {
                    string[] nn = aa.Split('レ');
                    if (nn.Length >= 2)
                    {
                        string sub2 = nn[0][0].ToString();
                        if (sub2 == sub || sub == "창")
                        {
                            comboBox_sungchi.Items.Add(nn[1]);
                        }
                    }
                }
                // A blank item lets the user choose no activity, because DropDownList accepts no
                // typed text.
                comboBox_sungchi.Items.Add("");

                label3.Text = "◆ 영역:";
                // textBox3 becomes read-only and holds the area text. For a subject starting with
                // 창, get_chang_young returns "".
                textBox3.Text = get_chang_young(comboBox1.Text[0].ToString());
                textBox3.ReadOnly = true;
            }
            else
            {
                textBox_sungchi.Visible = label16.Visible = true;
                label15.Text = "◆ 성취기준:";
                comboBox_sungchi.DropDownStyle = ComboBoxStyle.DropDown;

                label3.Text = "◆ 쪽수:";
                // Leaving the activity group clears textBox3, so a page number typed earlier is
                // lost.
                textBox3.Text = "";
                textBox3.ReadOnly = false;
            }
        }
        /// <summary>
        /// Returns a fixed text for 자, 동, 봉 or 진 and "" for any other character. For 자, the text
        /// depends on whether ee_ayear is "1" through "4".
        /// </summary>
        private string get_chang_young(string sub) //창체는 범교과처럼 예외적으로 처리.
        {
            string young = "";
            if (sub == "자")
            {
                if(ee_ayear == "1" || ee_ayear == "2" || ee_ayear == "3" || ee_ayear == "4")
                {
                    young = "자율⋅자치활동";
                }
                else
                {
                    young = "자율활동";
                }
            }
            else if (sub == "동")
            {
                young = "동아리활동";
            }
            else if (sub == "봉")
            {
                young = "봉사활동";
            }
            else if (sub == "진")
            {
                young = "진로활동";
            }
            return young;
        }

        /// <summary>
        /// If single-period mode already resolved an sgno, pandan_sgno_suupil2 runs again with the
        /// subj_table the reload just derived.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            load_jindo_nae();
            if(sgno != "" && add_one_chasi)
            {
                pop_add_new_jindo ee = new pop_add_new_jindo(1);
                ee.pandan_sgno_suupil2(sgno, ee_hakgi, subj_table);
                ee.Dispose();
            }
        }

        /// <summary>
        /// Choosing or typing in comboBox3 overwrites textBox_nae entirely; comboBox_sungchi does
        /// the same to textBox_sungchi.
        /// </summary>
        private void comboBox3_TextChanged(object sender, EventArgs e)
        {
            this.textBox_nae.Text = comboBox3.Text;
        }

        private void comboBox_sungchi_TextChanged(object sender, EventArgs e)
        {
            this.textBox_sungchi.Text = comboBox_sungchi.Text;
        }

        /// <summary>
        /// Appends the chosen keyword to the comma list in textBox_jujae. With text "a, P",
        /// choosing "P-Q" removes the prefix P and gives "a, P-Q". A keyword already present leaves
        /// the text unchanged, and items containing "***" are ignored.
        /// </summary>
        private void comboBox4_SelectedIndexChanged(object sender, EventArgs e) //주제어 추가
        {
            string sub = ((ComboBox)sender).Text.Replace(" ▒", "");
            string jujae = textBox_jujae.Text;
            if (sub != "" && !sub.Contains("***"))
            {
                if (jujae == "")
                {
                    this.textBox_jujae.Text = sub;
                } 
                else
                {
                    string sub0 = "";
                    string[] ss = sub.Split('-');
                    if (ss.Length >= 2)
                    {
                        sub0 = ss[0];
                    }

                    List<string> ll = new List<string>();                    
                    foreach(string ss2 in jujae.Split(','))
                    {
                        string ss3 = ss2.Trim();
                        if (ss3 != "" && ss3 != sub0)
                        {
                            ll.Add(ss3);
                        }
                    }
                    if (!ll.Contains(sub.Trim())) 
                    {
                        string ss4 = "";
                        foreach (string ss5 in ll)
                        {
                            ss4 += ss5 + ", ";
                        }
                        this.textBox_jujae.Text = ss4 + sub.Trim();
                    }
                }
            }
        }

        /// <summary>
        /// The dialog closes with OK only when set_nae_input succeeds; otherwise it stays open.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (set_nae_input())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Checks date, period, subject, unit and content in that order and stops at the first
        /// failure, focusing that field. It then builds PackedEntry and, in single-period mode,
        /// also saves to the database. It returns false to keep the form open.
        /// </summary>
        private bool set_nae_input() //확인 누른 후
        {
            // The button keeps text containing "날짜" until a date has been picked.
            if(button_mmdd.Text.Contains("날짜"))
            {
                show_popup_message("새로운 진도를 입력할 날짜를 선택하셔야 합니다.", kjuclass.Form1.image_selection.W);
                this.button_mmdd.Focus();
                return false;
            }
            if(add_one_chasi && this.comboBox_goysi.Text == "")
            {
                show_popup_message("날짜 옆의 교시를 선택하셔야 합니다.", kjuclass.Form1.image_selection.W);
                this.comboBox_goysi.Focus();
                return false;
            }
            if (this.comboBox1.Text == "")
            {
                show_popup_message("과목을 선택하셔야 합니다.", kjuclass.Form1.image_selection.W);
                return false;
            }
            if (this.comboBox2.Text == "")
            {
                show_popup_message("단원명을 입력하거나 선택하세요.", kjuclass.Form1.image_selection.W);
                this.comboBox2.Focus();
                return false;
            }
            if (this.textBox_nae.Text == "")
            {
                show_popup_message("학습내용을 입력하세요.", kjuclass.Form1.image_selection.W);
                this.textBox_nae.Focus();
                return false;
            }
            
            // For the activity group, the chosen activity goes into young and the standard text is
            // blanked. For the 바, 슬 and 즐 subjects, young is the subject's first character.
            string sungchi = this.textBox_sungchi.Text;
            string young = "";
            string young2 = this.comboBox1.Text[0].ToString();
            if (young2 == "창" || young2 == "자" || young2 == "동" || young2 == "봉" || young2 == "진")
            {
                young = this.comboBox_sungchi.Text; //활동내역(창체용)
                sungchi = "";
            }
            else if (young2 == "바" || young2 == "슬" || young2 == "즐")
            {
                young = young2; //활동내역(바른,슬기로운,즐거운생활)용
            }
            // gojung ("1"/"0") goes into PackedEntry, while gojung2 ("g"/"") goes into the
            // database string.
            string gojung = "0";
            string gojung2 = "";
            if (checkBox_gojung.Checked)
            {
                gojung = "1";
                gojung2 = "g";
            }

            string chasi = "";
            if(add_one_chasi)
            {
                // Month and day lose their leading zeros, and the zero-based period index is
                // appended. Parts "03" and "05" with the first period give "3.5-0".
                string[] nn = this.button_mmdd.Text.Split('(')[0].Trim().Split('-');               
                chasi = nn[1].TrimStart('0') + "." + nn[2].TrimStart('0') + "-" + this.comboBox_goysi.SelectedIndex.ToString();
                
            }

            // chasi stays empty when a date was preset, so that field is blank in PackedEntry.
            ee_nn = comboBox1.Text + "レ" + comboBox2.Text + "レ" + textBox_nae.Text + "レ" + textBox3.Text + "レ" + textBox4.Text + "レ" + textBox5.Text + "レ" + textBox6.Text + "レ" + textBox_jujae.Text + "レ" + sungchi + "レ" + gojung + "レ" + young + "レ" + chasi + "レ" + ee_hakgi;
            if(add_one_chasi) //1회만 추가하는 경우
            {
                // Without a resolved sgno the save is refused silently, with no message shown.
                if (sgno == "") return false;
                string[] nn = comboBox1.Text.Split('-');
                // In three-part mode the table is rebuilt here from a subject with at least three
                // dash-separated parts. Otherwise the table chosen by load_jindo_nae is kept.
                if (ee_jundam && nn.Length >= 3) subj_table = nn[1] + nn[0][0].ToString() + "_" + nn[2];

                // Uses a different field order from PackedEntry: ee_hakgi and the table come
                // first, sgno and gojung2 last, and the subject name and chasi are left out.
                string ss = ee_hakgi + "レ" + subj_table + "レ" + comboBox2.Text + "レ" + textBox_nae.Text + "レ" + textBox3.Text + "レ" + textBox4.Text + "レ" + textBox5.Text + "レ" + textBox6.Text + "レ" + textBox_jujae.Text + "レ" + sungchi + "レ" + young + "レ" + sgno + "レ" + gojung2;
                OleDbConnection Connsj = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + ee_hakgi + ".mdb");
                Connsj.Open();

                OleDbConnection Connyt = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
                Connyt.Open();
                
                pop_add_new_jindo ee = new pop_add_new_jindo(1);
                // A result of "0" skips deletion, reapply and recording, and makes the method
                // return false. Any other value continues; values other than "1" are also passed
                // to gojung_remove after the reapply.
                string return_value = ee.add_jindo_nae_db(ss, true, Connsj, Connyt);
                if (return_value != "0")
                {
                    //진도입력시 수정인 경우
                    if(ee_jin_dell != "" && ee_jin_dell.Split('レ').Length >= 3)
                    {
                        // The previous entry is deleted after the new one is added, on the same
                        // connection.
                        dell_jin_jindo(ee_jin_dell, Connsj);
                        ee_jin_dell = ""; //이걸 안하면 다른걸 수정해도 자꾸 수정하기 전 input form을 띄워서 삭제됨.
                    }
                    // set_jucha_jindo_new_subj runs under a wait cursor on the two connections
                    // already open.
                    Cursor.Current = Cursors.WaitCursor;
                    apply_alldata.Form1 ed = new apply_alldata.Form1("1");
                    ed.set_jucha_jindo_new_subj(ee_hakgi, "", Connyt, Connsj);
                    ed.Dispose();
                    if (return_value != "1")
                    {
                        ee.gojung_remove(return_value, Connsj, Connyt);
                    }
                    ee_changed_sgno.Add(sgno);
                    Cursor.Current = Cursors.Default;
                }

                // The connections are closed only after every helper has used them, since the
                // helpers receive them open.
                ee.Dispose();
                Connsj.Close();
                Connyt.Close();
                if (return_value == "0")
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The second part names the table and the third is placed unquoted in the where clause on
        /// sno2, so it must be numeric text.
        /// </summary>
        private void dell_jin_jindo(string nn, OleDbConnection Connsj)
        {
            string[] ss = nn.Split('レ');
            if(ss.Length >= 3) //ee_nn, ':original_data_nn'과 같아야함.
            {
                OleDbCommand cmd3 = new OleDbCommand("delete from " + ss[1] + " where sno2 = " + ss[2], Connsj);
                cmd3.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Shows a modal message box placed relative to the top-level form. The dialog result is
        /// ignored.
        /// </summary>
        private void show_popup_message(string aa, kjuclass.Form1.image_selection icon)
        {
            kjuclass.Form1 ap = new kjuclass.Form1(1, true, aa, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.Center);
            ap.kju_margin_x = 20;
            ap.kju_image_view = true;
            ap.kju_image_size = new Size(40, 40);
            ap.kju_image = icon;
            ap.kju_Parent_location = this.TopLevelControl.Location;
            ap.kju_Parent_size = this.TopLevelControl.Size;
            ap.kju_X_move = -10;
            ap.ShowDialog();

            ap.Dispose();
        }

        /// <summary>
        /// int.Parse needs ee_ayear to be numeric text. comboBox4 is handed to pop_set_jujaea
        /// through jujae_item.
        /// </summary>
        private void set_jujae_item()
        {
            if (ee_ayear == "")
            {
                ee_ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
            }

            pop_set_jujaea ps = new pop_set_jujaea(int.Parse(ee_ayear));
            ps.jujae_item = comboBox4;
        }

        /// <summary>
        /// Opens pop_sj with the current values. On OK it copies the returned values back and keeps
        /// Ee_sno2 in ee_jin_dell, so the next single-period save deletes that entry. For the
        /// activity group, textBox3 is left as set_chang_che set it.
        /// </summary>
        private void button_jin_Click(object sender, EventArgs e)
        {
            if (comboBox1.Text == "")
            {
                show_popup_message("과목을 먼저 선택하세요.", kjuclass.Form1.image_selection.J);
                return;
            }

            pop_sj ee = new pop_sj();
            ee.Ee_jj = "1";
            ee.Ee_hh = ee_hakgi;

            string nn = get_jin_subjname(comboBox1.Text);

            ee.Ee_nn = nn;
            ee.Ee_dan = comboBox2.Text;
            ee.Ee_nae = textBox_nae.Text;
            ee.Ee_jujae = textBox_jujae.Text;
            ee.Ee_bigo = textBox6.Text;
            if (is_changche(nn))
            {
                ee.Ee_haldong = comboBox_sungchi.Text;
                ee.Ee_changche = true;
                ee.Ee_page = changche_page(comboBox1.Text);
                ee.Ee_changche = true;
            }
            else
            {
                ee.Ee_page = textBox3.Text;
            }

            ee.Ee_page2 = textBox4.Text;
            ee.Ee_sungchi = textBox_sungchi.Text;
            ee.Ee_jun = textBox5.Text;
            if(ee_jundam)
            {
                ee.Ee_jundam = true;
            }

            if (ee.ShowDialog() == DialogResult.OK)
            {
                ee_jin_dell = ee.Ee_sno2;
                comboBox2.Text = ee.Ee_dan;
                textBox_nae.Text = ee.Ee_nae;
                textBox_jujae.Text = ee.Ee_jujae;
                textBox6.Text = ee.Ee_bigo;

                if (is_changche(nn))
                {
                    string ss = ee.Ee_haldong;
                    // Like set_nae, this has no break, so the last item equal to the returned
                    // activity is selected.
                    for (int ss2 = 0; ss2 < comboBox_sungchi.Items.Count; ss2++)
                    {
                        if (comboBox_sungchi.Items[ss2].ToString() == ss)
                        {
                            comboBox_sungchi.SelectedIndex = ss2;
                        }
                    }
                }
                else
                {
                    textBox3.Text = ee.Ee_page;
                }               

                textBox4.Text = ee.Ee_page2;
                textBox_sungchi.Text = ee.Ee_sungchi;
                textBox5.Text = ee.Ee_jun;
            }
        }

        /// <summary>
        /// Names with more than two dash parts are returned unchanged. The three short forms map to
        /// longer names, the four activity names get "(창체)" appended, and anything else passes
        /// through unchanged.
        /// </summary>
        private string get_jin_subjname(string nn)
        {
            string[] nn2 = nn.Split('-');
            if(nn2.Length > 2)
            {
                return nn;
            }
            else if (nn == "즐생")
            {
                return "즐거운생활";
            }
            else if (nn == "바생")
            {
                return "바른생활";
            }
            else if (nn == "슬생")
            {
                return "슬기로운생활";
            }
            else if (nn == "자율" || nn == "동아리" || nn == "봉사" || nn == "진로")
            {
                return nn + "(창체)";
            }
            else
            {
                return nn;
            }
        }

        /// <summary>
        /// True only when the first character is one of the five activity characters; an empty name
        /// gives false.
        /// </summary>
        private bool is_changche(string nn)
        {
            if (nn == "") return false;
            string nn2 = nn[0].ToString();
            if(nn2 == "창" || nn2 == "자" || nn2 == "동" || nn2 == "봉" || nn2 == "진")
            {
                return true;
            } else
            {
                return false;
            }
        }

        /// <summary>
        /// Outside ee_jundam mode, "X" gives "X활동". In ee_jundam mode, a name with three or more
        /// parts gives "" when its first part is "창체" and the whole name plus "활동" otherwise;
        /// shorter names give "".
        /// </summary>
        private string changche_page(string nn)
        {
            if (ee_jundam)
            {
                string[] nn2 = nn.Split('-');
                if (nn2.Length >= 3)
                {
                    if (nn2[0] == "창체")
                    {
                        return "";
                    }
                    else
                    {
                        return nn + "활동";
                    }
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return nn + "활동";
            }
        }

       

        private void button_mmdd_Click(object sender, EventArgs e)
        {           
            // The date is fixed when the caller preset one.
            if (!add_one_chasi) return;
            load_mmddcc();
        }

        /// <summary>
        /// Ignores a cancelled pick or a repeat of the current text. When year_table has no row for
        /// the day, a warning is shown and the old date is kept. A text containing "(일)" also gets
        /// a warning afterwards, but by then the date and sgno are already set.
        /// </summary>
        private void load_mmddcc()
        {
            string mmddcc = "";
            Form_mmdd_select yp = new Form_mmdd_select();
            yp.Ee_one_select = true;
            if (yp.ShowDialog() == DialogResult.OK)
            {
                mmddcc = yp.Ee_rr2;
            }
            yp.Dispose();

            if (mmddcc != "" && mmddcc != this.button_mmdd.Text)
            {
                string[] md = get_mmdd(mmddcc);
                string aa = get_hakgi(md[0]);
                if (aa == "")
                {
                    show_popup_message("일요일은 수업이 없는 날입니다. 수업이 있는 날짜를 선택하세요.", kjuclass.Form1.image_selection.W);
                    return;
                }
                
                this.button_mmdd.Text = mmddcc;

                if (ee_hakgi != aa)
                {
                    ee_hakgi = aa;
                    // The database file depends on ee_hakgi, so a change reloads the lists.
                    load_jindo_nae();
                }

                if (add_one_chasi)
                {
                    set_sgno(md[0]);
                }
                if (button_mmdd.Text.Contains("(일)"))
                {
                    show_popup_message("일요일은 수업이 없는 날입니다. 수업하는 날짜를 선택하세요.", kjuclass.Form1.image_selection.W);
                }
            }
        }

        /// <summary>
        /// sgno is reset first and stays empty until a period is chosen. If several rows match, the
        /// last one read wins.
        /// </summary>
        private void set_sgno(string md)
        {
            sgno = "";
            if (comboBox_goysi.Text != "")
            {
                OleDbConnection Connyt = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
                Connyt.Open();
                OleDbCommand Cmd = new OleDbCommand("Select anow From year_table Where adate = ? and achasi = ?", Connyt);
                Cmd.Parameters.AddWithValue("@adate", md);
                // achasi is compared with the zero-based index as text, so the first period
                // queries "0".
                Cmd.Parameters.AddWithValue("@achasi", this.comboBox_goysi.SelectedIndex.ToString());
                OleDbDataReader DataReader1;
                DataReader1 = Cmd.ExecuteReader();
                while (DataReader1.Read())
                {
                    sgno = DataReader1[0].ToString();
                }
                DataReader1.Close();
                Connyt.Close();
            }
            if (sgno != "" && add_one_chasi)
            {
                pop_add_new_jindo ee = new pop_add_new_jindo(1);
                ee.pandan_sgno_suupil2(sgno, ee_hakgi, subj_table);
                ee.Dispose();
            }
        }

        /// <summary>
        /// "YYYY-03-05(x)" gives {"3.5", "YYYY"}, and the first element is the adate key used in
        /// year_table. Only leading zeros are trimmed, so "10" stays "10".
        /// </summary>
        private string[] get_mmdd(string md)
        {
            string[] nn = md.Split('-');
            return new string[] { nn[1].TrimStart('0') + "." + nn[2].TrimStart('0').Split('(')[0].TrimEnd(), nn[0] };
        }

        /// <summary>
        /// Takes the lowest ano for the date; no row gives "". With st2 = 100, ano 99 gives "1" and
        /// ano 100 gives "2". If st2 is still -1, every found date gives "2".
        /// </summary>
        private string get_hakgi(string md)
        {
            load_2hakgi();
            string ano = "";
            OleDbConnection Connyt = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Connyt.Open();
            OleDbCommand Cmd = new OleDbCommand("Select ano, asubj, ailsu, anow From year_table Where adate = ? order by ano", Connyt);
            Cmd.Parameters.AddWithValue("@adate", md);
            OleDbDataReader DataReader1;
            DataReader1 = Cmd.ExecuteReader();
            while (DataReader1.Read())
            {
                ano = DataReader1[0].ToString();
                break;
            }
            DataReader1.Close();
            Connyt.Close();
            if (ano == "") return "";
            if (st2 > int.Parse(ano))
            {
                return "1";
            }
            else
            {
                return "2";
            }

        }

        /// <summary>
        /// Loads the time_table value at most once per form, since st2 is cached after the first
        /// successful read.
        /// </summary>
        private void load_2hakgi()
        {
            if (st2 != -1) return;
            OleDbConnection Connyt = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Connyt.Open();
            string st = "";
            OleDbCommand Cmd = new OleDbCommand("Select st2 From time_table Where u1 = '2'", Connyt);
            OleDbDataReader DataReader1;
            DataReader1 = Cmd.ExecuteReader();
            while (DataReader1.Read())
            {
                st = DataReader1[0].ToString();
                break;
            }
            DataReader1.Close();
            if (st != "") st2 = int.Parse(st);
            Connyt.Close();
        }

        private void comboBox_goysi_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A period change re-resolves sgno only after a date has been picked.
            if (!button_mmdd.Text.Contains("날짜"))
            {
                string[] md = get_mmdd(button_mmdd.Text);
                set_sgno(md[0]);
            }
        }

        /// <summary>
        /// Runs after Load, so in single-period mode the date picker opens with the subject lists
        /// already filled.
        /// </summary>
        private void pop_add_new_jindo_input_Shown(object sender, EventArgs e)
        {
            if(add_one_chasi)
            {
                load_mmddcc();
            }
        }
    }
}
