/*
 * Lets the user tick subjects for term 1 and term 2, then rebuilds those subjects' progress tables
 * in sj1.mdb and sj2.mdb. The subject list comes either from an ini key (isdamim true) or from
 * distinct year-and-subject pairs in the jundam table of jundam.mdb (isdamim false). On the update
 * button the form may first download data, then turns each ticked item into table keys per term.
 * If "keep fixed progress" is ticked it snapshots the rows marked sp1 = 'g', has smhamsu.Class1
 * rebuild the tables, empties the companion "mm" and "cc" tables, and writes the snapshot rows
 * back. The fields isdamim and ayear decide the naming scheme for every step, and doini records
 * that a reset ran, which makes the form close and return OK.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace dravalio.schoolmaster.edjindoini {
    public partial class Form1 : Form {

        /// <summary>
        /// Grade key used for the ini lookups and passed to copy_jindo_table; set by
        /// set_checklistboxitem, set_selected_subjjindo_ini and set_ini_selected_jindo_all.
        /// </summary>
        private String ayear = "1";
        /// <summary>
        /// Toggle state for button2 and button3; ticking boxes by hand does not change these, so
        /// the button text reflects only the last button press.
        /// </summary>
        private Boolean selectall1 = false,selectall2 = false;
        /// <summary>
        /// isdamim picks the ini-subject scheme (true) or the jundam per-class scheme (false);
        /// doini turns true once set_ini_selectsubj_do gets past its empty-selection check, and
        /// from then on drives closing and the dialog result.
        /// </summary>
        private Boolean isdamim = true, doini = false;
        /// <summary>
        /// Tokens of the form key + 'レ' + term, e.g. "수학レ1" or "5_수_2レ2"; set_ini_selectsubj clears
        /// it first, but set_selected_subjjindo_ini appends to whatever is already there.
        /// </summary>
        private List<String> ee_nae = new List<String>();
        /// <summary>
        /// When true, button1 downloads before resetting, unless the usd.ini login/jiyuk value is
        /// "개인".
        /// </summary>
        private Boolean downssjall = true;

        /// <summary>
        /// With no argument the lists are filled as for grade "3".
        /// </summary>
        public Form1() {
            InitializeComponent();
            // The icon file is opened by a relative path, so it resolves against the current
            // working directory.
            this.Icon = new Icon("smico6.i");
            set_checklistboxitem("3");
        }
        public Form1(string year) {
            InitializeComponent();
            this.Icon = new Icon("smico6.i");
            set_checklistboxitem(year);
        }
        /// <summary>
        /// isdamim has to be assigned before set_checklistboxitem runs, because that value chooses
        /// where the subject list comes from.
        /// </summary>
        public Form1(string year,bool isdamim) {
            InitializeComponent();
            this.Icon = new Icon("smico6.i");
            this.isdamim = isdamim;
            set_checklistboxitem(year);
        }
        /// <summary>
        /// Skips InitializeComponent, so every control field stays null; this is why
        /// set_ini_selectsubj_do null-checks toolStripProgressBar1 and checkBox_go. The public
        /// reset methods can then run without showing the form.
        /// </summary>
        public Form1(int anyok) {
        }

        /// <summary>
        /// Hands out the list itself, so callers see later additions and clears.
        /// </summary>
        public List<string> Ee_nae { get => ee_nae; set => ee_nae = value; }
        /// <summary>
        /// Fills both term lists with the same items and records the grade in ayear.
        /// </summary>
        private void set_checklistboxitem(string year) {
            ayear = year;
            String[] tempp;
            if (isdamim) {
                // Reads the comma list for this grade from orid.ini [subjlong] and drops the ",창체"
                // entry, e.g. "국어,수학,창체" gives {"국어","수학"}.
                tempp = inicls.IniControl.getIni(".\\orid.ini", "subjlong", ayear).Replace(",창체", "").Split(',');
                // Grades 1 and 2 ignore the ini list and use this fixed set of three.
                if(ayear == "1" || ayear == "2") {
                    tempp = new String[] { "국어", "수학", "통합" };
                }
                foreach (String a in tempp) {
                    checkedListBox1.Items.Add(a);
                    checkedListBox2.Items.Add(a);
                }
            } else {
                List<String> tempo = new List<String>();
                // Each item is jyear followed by jsubj, e.g. "5" + "수학" gives "5수학"; later code
                // reads character 0 as the year and the rest as the subject, so this depends on
                // jyear being one character.
                OleDbConnection Connj = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=jundam.mdb");
                Connj.Open();
                OleDbCommand Commj = new OleDbCommand("Select jyear, jsubj From jundam order by jyear, jsubj",Connj);
                OleDbDataReader Readj = Commj.ExecuteReader();
                while (Readj.Read()) {
                    String a = Readj[1].ToString();
                    // These subject names are left out of the selectable list.
                    if (a != "창체" && a != "자율" && a != "동아" && a != "진로" && a != "봉사"
                        && a != "A" && a != "B") {
                        String addstring = Readj[0].ToString() + Readj[1].ToString();
                        // The query returns one row per class, so the same year+subject pair
                        // repeats; tempo keeps only its first occurrence.
                        if (!tempo.Contains(addstring)) {
                            tempo.Add(addstring);
                            checkedListBox1.Items.Add(addstring);
                            checkedListBox2.Items.Add(addstring);
                        }
                    }
                }
                Readj.Close();
                Connj.Close();
            }
        }
        /// <summary>
        /// Ticks or unticks every term-1 item and flips the button text to match.
        /// </summary>
        private void button2_Click(object sender,EventArgs e) {
            if (!selectall1) {
                for (int i = 0; i < checkedListBox1.Items.Count; i++) {
                    checkedListBox1.SetItemChecked(i,true);
                }
                selectall1 = true;
                button2.Text = "1학기 모두 해제";
            } else {
                for (int i = 0; i < checkedListBox1.Items.Count; i++) {
                    checkedListBox1.SetItemChecked(i,false);
                }
                selectall1 = false;
                button2.Text = "1학기 모두 선택";
            }
        }
        /// <summary>
        /// Same toggle as button2_Click, for the term-2 list.
        /// </summary>
        private void button3_Click(object sender,EventArgs e) {
            if (!selectall2) {
                for (int i = 0; i < checkedListBox2.Items.Count; i++) {
                    checkedListBox2.SetItemChecked(i,true);
                }
                selectall2 = true;
                button3.Text = "2학기 모두 해제";
            } else {
                for (int i = 0; i < checkedListBox2.Items.Count; i++) {
                    checkedListBox2.SetItemChecked(i,false);
                }
                selectall2 = false;
                button3.Text = "2학기 모두 선택";
            }
        }
        /// <summary>
        /// Any exception from the download, the key building or the database work lands in the
        /// catch popup. doini may already be true by then, in which case the form still closes
        /// below.
        /// </summary>
        private void button1_Click(object sender,EventArgs e) {
            this.Cursor = Cursors.WaitCursor;
            try {
                // The two extra true arguments select a variant of download_sjall;
                // set_ini_selected_jindo_all calls the one-argument form instead.
                if(downssjall && inicls.IniControl.getIni(".\\usd.ini", "login", "jiyuk") != "개인") {
					new smhamsu.Form_smhamsu(1).download_sjall("0",true,true);
				}

                set_ini_selectsubj();
                // Shown only when a reset was started (nothing selected gives the "select first" prompt alone).
                if (doini) new kjuclass.Form1(1,true,"선택하신 과목의 진도표를 초기화하였습니다."
                        ,"확 인","","",kjuclass.Form1.poptext_aligion.center)
                {
                    kju_image_view = true,kju_image = kjuclass.Form1.image_selection.@checked,
                    kju_Parent_location = Location,kju_Parent_size = Size
                }.ShowDialog();
            } catch {
                this.Cursor = Cursors.Default;
                new kjuclass.Form1(1,true,"진도표를 초기화하는데 실패했습니다. \r\n문제가 계속될 경우 백업해 놓으신 데이터로 복구를 해야합니다.."
                        ,"확 인","","",kjuclass.Form1.poptext_aligion.center) {
                    kju_image_view = true,kju_image = kjuclass.Form1.image_selection.error,
                    kju_Parent_location = Location,kju_Parent_size = Size
                }.ShowDialog();
            }
            // The cursor and progress bar are reset on both the success and the failure path.
            this.Cursor = Cursors.Default;
            toolStripProgressBar1.Value = 0;
            // The dialog closes only after a reset was attempted; with nothing ticked it stays
            // open so the user can pick subjects.
            if (doini) {
                Close();
            }
        }
        /// <summary>
        /// Copies the checked items into plain string lists so the same worker can also take lists
        /// supplied from outside through set_selected_subjjindo_ini.
        /// </summary>
        private void set_ini_selectsubj() {
            ee_nae.Clear();
            List<String> clb1 = new List<String>();
            List<String> clb2 = new List<String>();
            CheckedListBox.CheckedItemCollection checkl1 = checkedListBox1.CheckedItems;
            CheckedListBox.CheckedItemCollection checkl2 = checkedListBox2.CheckedItems;
            foreach (String a in checkl1) {
                clb1.Add(a);
            }
            foreach (String a in checkl2) {
                clb2.Add(a);
            }
            set_ini_selectsubj_do(clb1,clb2);
        }
        /// <summary>
        /// Builds two key lists per term. clb*_1 holds the keys passed to the copy methods and used
        /// when clearing tables, and clb*_2 holds the table names in sjN.mdb used for the snapshot.
        /// ee_nae is filled in the same pass, before the empty-selection check.
        /// </summary>
        private void set_ini_selectsubj_do(List<String> clb1,List<String> clb2) {
            List<String> clb1_1 = new List<String>();
            List<String> clb2_1 = new List<String>();
            List<String> clb1_2 = new List<String>();
            List<String> clb2_2 = new List<String>();
            // The jundam connection is opened only in the per-class scheme, because
            // select_jundamban is its only user.
            OleDbConnection Connj = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=jundam.mdb");
            if (!isdamim) { 
                Connj.Open();
            }
            List<String> ban_subj = new List<String>();
            foreach (String b in clb1) {
                if (isdamim) {
                    // The ini scheme keys on the first character only, e.g. "수학" gives "수", and
                    // both lists get the same key.
                    clb1_1.Add(b[0] + "");
                    clb1_2.Add(b[0] + "");
                    // One ee_nae token is added per name from fix_daim_gsj, so "통합" adds "바생レ1",
                    // "슬생レ1" and "즐생レ1".
                    string[] tempp = fix_daim_gsj(b).Split(',');
                    foreach (var bctt in tempp) {
                        ee_nae.Add(bctt + "レ1");
                    }
                } else {
                    ban_subj.Clear();
                    // Example: item "5수학" with jundam classes "1" and "2" gives clb1_1
                    // {"5_수_1","5_수_2"} and clb1_2 {"5수_1","5수_2"}; only the first subject
                    // character goes into the key.
                    ban_subj = select_jundamban(Connj,b.Substring(1),b[0] + "");
                    foreach (String c in ban_subj) {
                        String addstring = b[0] + "_" + b[1] + "_" + c;

                        clb1_1.Add(addstring); clb1_2.Add(b[0] + "" + b[1] + "_" + c);

                        ee_nae.Add(addstring + "レ1");
                    }
                }
            }
            // Same expansion for term 2; the ee_nae tokens end in "レ2".
            foreach (String b in clb2) {
                if (isdamim) {
                    clb2_1.Add(b[0] + "");
                    clb2_2.Add(b[0] + "");
                    string[] tempp = fix_daim_gsj(b).Split(',');
                    foreach (var bctt in tempp) {
                        ee_nae.Add(bctt + "レ2");
                    }
                } else {
                    ban_subj.Clear();
                    ban_subj = select_jundamban(Connj,b.Substring(1),b[0] + "");
                    foreach (String c in ban_subj) {
                        String addstring = b[0] + "_" + b[1] + "_" + c;

                        clb2_1.Add(addstring); clb2_2.Add(b[0] + "" + b[1] + "_" + c);

                        ee_nae.Add(addstring + "レ2");
                    }
                }
            }
            // Counts the ticked items, not the expanded keys, so a per-class subject with no
            // jundam rows still counts as a selection even though it produces nothing to copy.
            int temp1 = clb1.Count,temp2 = clb2.Count;

            if (temp1 + temp2 == 0) {
                new kjuclass.Form1(1,true,"먼저 초기화할 과목을 선택해 주세요.","확 인","ff","ff",kjuclass.Form1.poptext_aligion.center) {
                    kju_image_view = true,kju_image = kjuclass.Form1.image_selection.question,
                    kju_Parent_location = Location,kju_Parent_size = Size
                }.ShowDialog();
            } else {
                if (toolStripProgressBar1 != null) toolStripProgressBar1.Maximum = 100;
                // Set before any table work, so a failure further down still makes button1_Click
                // close the form.
                doini = true;
                List<string> keepjindo1 = new List<string>(), keepjindo2 = new List<string>();
                // Snapshot step: each row with sp1 = 'g' becomes one string made of the table name
                // followed by the 17 selected columns, joined with 'レ'. After splitting, index 0
                // is the table, 1 is sdan, 6 is sgs, 12 is ayoung and 17 is h.
                if (checkBox_go != null && checkBox_go.Checked) {
                    if (clb1_2.Count > 0) {
                        OleDbConnection Connkj1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
                        Connkj1.Open();
                        foreach (var ctf in clb1_2) {
                            // The table name is the clb1_2 key itself, e.g. "5수_1" or "수".
                            OleDbCommand Commkj = new OleDbCommand("Select sdan, ssub, sgno, scs, sct, sgs, sgt, sjun, stjun, sil, aweekt, ayoung, sp_t, sp1, sp2, sp3, h From " + ctf + " Where sp1 = 'g'", Connkj1);
                            OleDbDataReader Readkj = Commkj.ExecuteReader();
                            while (Readkj.Read()) {
                                keepjindo1.Add(ctf + "レ" + Readkj[0].ToString() + "レ" + Readkj[1].ToString() + "レ"
                                    + Readkj[2].ToString() + "レ" + Readkj[3].ToString() + "レ" + Readkj[4].ToString() + "レ"
                                    + Readkj[5].ToString() + "レ" + Readkj[6].ToString() + "レ" + Readkj[7].ToString() + "レ" + Readkj[8].ToString() + "レ"
                                    + Readkj[9].ToString() + "レ" + Readkj[10].ToString() + "レ" + Readkj[11].ToString() + "レ" + Readkj[12].ToString() + "レ"
                                    + Readkj[13].ToString() + "レ" + Readkj[14].ToString() + "レ" + Readkj[15].ToString() + "レ" + Readkj[16].ToString());
                            }
                            Readkj.Close();
                        }
                        Connkj1.Close();
                    }
                    // Same snapshot for term 2, taken from sj2.mdb.
                    if (clb2_2.Count > 0) {
                        OleDbConnection Connkj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
                        Connkj2.Open();
                        foreach (var ctf in clb2_2) {
                            OleDbCommand Commkj = new OleDbCommand("Select sdan, ssub, sgno, scs, sct, sgs, sgt, sjun, stjun, sil, aweekt, ayoung, sp_t, sp1, sp2, sp3, h From " + ctf + " Where sp1 = 'g'", Connkj2);
                            OleDbDataReader Readkj = Commkj.ExecuteReader();
                            while (Readkj.Read()) {
                                keepjindo2.Add(ctf + "レ" + Readkj[0].ToString() + "レ" + Readkj[1].ToString() + "レ"
                                    + Readkj[2].ToString() + "レ" + Readkj[3].ToString() + "レ" + Readkj[4].ToString() + "レ"
                                    + Readkj[5].ToString() + "レ" + Readkj[6].ToString() + "レ" + Readkj[7].ToString() + "レ" + Readkj[8].ToString() + "レ"
                                    + Readkj[9].ToString() + "レ" + Readkj[10].ToString() + "レ" + Readkj[11].ToString() + "レ" + Readkj[12].ToString() + "レ"
                                    + Readkj[13].ToString() + "レ" + Readkj[14].ToString() + "レ" + Readkj[15].ToString() + "レ" + Readkj[16].ToString());
                            }
                            Readkj.Close();
                        }
                        Connkj2.Close();
                    }
                }


                // The value in smm.ini [gumjung] subj is split on '_' and passed unchanged to the
                // copy methods.
                String[] gumjung = inicls.IniControl.getIni(".\\smm.ini", "gumjung", "subj").Split('_');
                smhamsu.Class1 tsdkdj = new smhamsu.Class1();
                // The ini scheme copies by grade with copy_jindo_table, and the per-class scheme
                // copies the full keys with copy_jindo_table_j. The bar is set to 50 between the
                // two terms.
                if (isdamim) {
                    if (clb1_1.Count > 0) {
                        tsdkdj.copy_jindo_table("sj",clb1_1,"1",ayear,gumjung);
                    }
                    if (toolStripProgressBar1 != null) toolStripProgressBar1.Value = 50;
                    if (clb2_1.Count > 0) {
                        tsdkdj.copy_jindo_table("sj",clb2_1,"2",ayear,gumjung);
                    }
                } else {
                    if (clb1_1.Count > 0) {
                        tsdkdj.copy_jindo_table_j("sj",clb1_1,"1",gumjung);
                    }
                    if (toolStripProgressBar1 != null) toolStripProgressBar1.Value = 50;
                    if (clb2_1.Count > 0) {
                        tsdkdj.copy_jindo_table_j("sj",clb2_1,"2",gumjung);
                    }
                    Connj.Close();
                }
                // After the copy, empties key+"mm" and key+"cc" in sj1.mdb for every term-1 key.
                // Per-class keys lose their first underscore ("5_수_1" becomes "5수_1"), and the ini
                // key "안" is skipped. Each key has its own empty catch, so a missing table does
                // not stop the rest.
                if (clb1_1.Count > 0) {
                    OleDbConnection Connkj1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
                    Connkj1.Open();
                    foreach (string ctf in clb1_1) {
                        try {
                            Boolean noted = false;
                            string temp = ctf;
                            if (!isdamim) {
                                var sds = ctf.Split('_');
                                temp = sds[0] + sds[1] + "_" + sds[2];
                            } else if (temp == "안") {
                                noted = true;
                            }
                            if (!noted) {
                                OleDbCommand Commkj2 = new OleDbCommand("delete from " + temp + "mm",Connkj1);
                                Commkj2.ExecuteNonQuery();
                                OleDbCommand Commkj = new OleDbCommand("delete from " + temp + "cc",Connkj1);
                                Commkj.ExecuteNonQuery();
                            }
                        } catch { }
                    }
                    // Restore step. For each kept row, look in the rebuilt table for a row with
                    // the same sdan and ssub whose sgs and ayoung also match. If one is found it
                    // is updated, otherwise the whole row is inserted. get_selectedno stops two
                    // kept rows from claiming the same sno2, so two identical kept rows end up on
                    // two different rows.
                    if (keepjindo1.Count > 0) {
                        List<String> get_selectedno = new List<string>();
                        foreach (var ctf in keepjindo1) {
                            string selct_Sno2 = "";
                            string[] sdss = ctf.Split('レ');
                            // Single quotes in the values are doubled so they fit inside SQL
                            // string literals.
                            OleDbCommand Commkj4 = new OleDbCommand("Select sno2, sgs, ayoung From " + sdss[0]
                                                        + " Where sdan = '" + sdss[1].Replace("'","''") + "' and ssub = '"
                                                        + sdss[2].Replace("'","''") + "'",Connkj1);
                            OleDbDataReader Readkj1 = Commkj4.ExecuteReader();
                            while (Readkj1.Read()) {
                                if (Readkj1[1].ToString() == sdss[6] && Readkj1[2].ToString() == sdss[12] && !get_selectedno.Contains(Readkj1[0].ToString())) {
                                    selct_Sno2 = Readkj1[0].ToString();
                                    get_selectedno.Add(selct_Sno2);
                                    break;
                                }
                            }
                            Readkj1.Close();
                            if (selct_Sno2 != "") {
                                // The update rewrites the stored columns except sdan, ssub, sgs,
                                // ayoung and aweekt, and marks the row sp1 = 'g'; sno2 is compared
                                // as an unquoted number.
                                OleDbCommand Commkj3 = new OleDbCommand("update " + sdss[0] + " set sgno = '" + sdss[3].Replace("'","''") + "', sp1 = 'g',"
                                + " scs = '" + sdss[4].Replace("'","''") + "', sct = '" + sdss[5].Replace("'","''") + "', sgt = '" + sdss[7].Replace("'","''") + "', sjun = '" + sdss[8].Replace("'","''") + "',"
                                + " stjun = '" + sdss[9].Replace("'","''") + "', sil = '" + sdss[10].Replace("'","''") + "', sp_t = '" + sdss[13].Replace("'","''") + "', sp2= '" + sdss[15].Replace("'","''") + "', sp3 = '" + sdss[16].Replace("'","''") + "', "
                                + "h = '" + sdss[17].Replace("'","''") + "' where sno2 = " + selct_Sno2, Connkj1);
                                Commkj3.ExecuteNonQuery();
                            } else {
                                // When no rebuilt row matches, the kept row is inserted with all
                                // 17 columns, sp1 included.
                                OleDbCommand Commkj3 = new OleDbCommand("insert into " + sdss[0] + " (sdan, ssub, sgno, scs, sct, sgs, sgt, sjun, stjun, sil, aweekt, ayoung, sp_t, sp1, sp2, sp3, h)"
                                    + " values('" + sdss[1].Replace("'","''") + "', '" + sdss[2].Replace("'","''") + "', '" + sdss[3].Replace("'","''") + "', '" + sdss[4].Replace("'","''") + "', '" + sdss[5].Replace("'","''") + "', "
                                    + "'" + sdss[6].Replace("'","''") + "', '" + sdss[7].Replace("'","''") + "', '" + sdss[8].Replace("'","''") + "', '" + sdss[9].Replace("'","''") + "', '" + sdss[10].Replace("'","''") + "', '" + sdss[11].Replace("'","''") + "', '" + sdss[12].Replace("'","''") + "', '"
                                    + sdss[13].Replace("'","''") + "', '" + sdss[14].Replace("'","''") + "', '" + sdss[15].Replace("'","''") + "', '" + sdss[16].Replace("'","''") + "', '" + sdss[17].Replace("'","''") + "')", Connkj1);
                                Commkj3.ExecuteNonQuery();
                            }
                        }
                    }



                    Connkj1.Close();
                }
                // Same clear-and-restore sequence for term 2 against sj2.mdb.
                if (clb2_1.Count > 0) {
                    OleDbConnection Connkj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
                    Connkj2.Open();
                    foreach (string ctf in clb2_1) {
                        try {
                            Boolean noted = false;
                            string temp = ctf;
                            if (!isdamim) {
                                var sds = ctf.Split('_');
                                temp = sds[0] + sds[1] + "_" + sds[2];
                            } else if (temp == "안") {
                                noted = true;
                            }
                            if (!noted) {
                                OleDbCommand Commkj23 = new OleDbCommand("delete from " + temp + "mm", Connkj2);
                                Commkj23.ExecuteNonQuery();
                                OleDbCommand Commkj2 = new OleDbCommand("delete from " + temp + "cc", Connkj2);
                                Commkj2.ExecuteNonQuery();
                            }
                        } catch { }
                    }
                    if (keepjindo2.Count > 0) {
                        List<String> get_selectedno = new List<string>();
                        foreach (var ctf in keepjindo2) {
                            string selct_Sno2 = "";
                            string[] sdss = ctf.Split('レ');
                            OleDbCommand Commkj43 = new OleDbCommand("Select sno2, sgs, ayoung From " + sdss[0]
                                                       + " Where sdan = '" + sdss[1].Replace("'","''") + "' and ssub = '"
                                                       + sdss[2].Replace("'","''") + "'", Connkj2);
                            OleDbDataReader Readkj1 = Commkj43.ExecuteReader();
                            while (Readkj1.Read()) {
                                if (Readkj1[1].ToString() == sdss[6] && Readkj1[2].ToString() == sdss[12] && !get_selectedno.Contains(Readkj1[0].ToString())) {
                                    selct_Sno2 = Readkj1[0].ToString();
                                    get_selectedno.Add(selct_Sno2);
                                    break;
                                }
                            }
                            Readkj1.Close();
                            if (selct_Sno2 != "") {
                                OleDbCommand Commkj4 = new OleDbCommand("update " + sdss[0] + " set sgno = '" + sdss[3].Replace("'","''") + "', sp1 = 'g',"
                                + " scs = '" + sdss[4].Replace("'","''") + "', sct = '" + sdss[5].Replace("'","''") + "', sgt = '" + sdss[7].Replace("'","''") + "', sjun = '" + sdss[8].Replace("'","''") + "',"
                                + " stjun = '" + sdss[9].Replace("'","''") + "', sil = '" + sdss[10].Replace("'","''") + "', sp_t = '" + sdss[13].Replace("'","''") + "', sp2= '" + sdss[15].Replace("'","''") + "', sp3 = '" + sdss[16].Replace("'","''") + "', "
                                + "h = '" + sdss[17].Replace("'","''") + "' where sno2 = " + selct_Sno2, Connkj2);
                                Commkj4.ExecuteNonQuery();
                            } else {
                                OleDbCommand Commkj3 = new OleDbCommand("insert into " + sdss[0] + " (sdan, ssub, sgno, scs, sct, sgs, sgt, sjun, stjun, sil, aweekt, ayoung, sp_t, sp1, sp2, sp3, h)"
                                    + " values('" + sdss[1].Replace("'","''") + "', '" + sdss[2].Replace("'","''") + "', '" + sdss[3].Replace("'","''") + "', '" + sdss[4].Replace("'","''") + "', '" + sdss[5].Replace("'","''") + "', "
                                    + "'" + sdss[6].Replace("'","''") + "', '" + sdss[7].Replace("'","''") + "', '" + sdss[8].Replace("'","''") + "', '" + sdss[9].Replace("'","''") + "', '" + sdss[10].Replace("'","''") + "', '" + sdss[11].Replace("'","''") + "', '" + sdss[12].Replace("'","''") + "', '"
                                    + sdss[13].Replace("'","''") + "', '" + sdss[14].Replace("'","''") + "', '" + sdss[15].Replace("'","''") + "', '" + sdss[16].Replace("'","''") + "', '" + sdss[17].Replace("'","''") + "')", Connkj2);
                                Commkj3.ExecuteNonQuery();
                            }
                        }
                    }

                    Connkj2.Close();
                }
                if (toolStripProgressBar1 != null) toolStripProgressBar1.Value = 100;
            }
        }
        /// <summary>
        /// Entry point for callers that already have the subject lists. Year "0" selects the jundam
        /// scheme, and any other value selects the ini scheme with that grade. The list items must
        /// be in the same format as the checklist items. It does no download and does not clear
        /// ee_nae first.
        /// </summary>
        public void set_selected_subjjindo_ini(String syear,List<String> subj1,List<String> subj2) {
            bool isdamim1 = true;
            if (syear == "0") {
                isdamim1 = false;
            }
            isdamim = isdamim1;
            ayear = syear;
            set_ini_selectsubj_do(subj1,subj2);
        }
        /// <summary>
        /// Expands the short ini names into the names used in the ee_nae tokens; any other name is
        /// returned unchanged.
        /// </summary>
        private String fix_daim_gsj(String a) {
            if (a == "안전") { return "안전한생활"; } 
            if (a == "통합") { return "바생,슬생,즐생"; } 
            return a;
        }
        /// <summary>
        /// Resets every subject of the logged-in grade for both terms, with no preservation of
        /// fixed rows. The grade comes from usd.ini, and the orid.ini [subj] list has "바,슬,즐"
        /// collapsed into "통" before it is copied.
        /// </summary>
        public void set_ini_selected_jindo_all(Boolean update_Sj) {
            ayear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
            String[] temp = inicls.IniControl.getIni(".\\orid.ini", "subj", ayear).Replace("바,슬,즐", "통").Split(',');
            if (update_Sj) {
				new smhamsu.Form_smhamsu(1).download_sjall("0");
			}
            List<String> tempp = new List<String>(temp);
            String[] gumjung = inicls.IniControl.getIni(".\\smm.ini", "gumjung", "subj").Split('_');
            smhamsu.Class1 tsdkdj = new smhamsu.Class1();
            tsdkdj.copy_jindo_table("sj",tempp,"1",ayear,gumjung);
            tsdkdj.copy_jindo_table("sj",tempp,"2",ayear,gumjung);

            OleDbConnection Connkj1 = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
            Connkj1.Open();
            OleDbConnection Connkj2 = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
            Connkj2.Open();

            // Each database has its own try, so a failure in sj1.mdb does not skip clearing
            // sj2.mdb; the key "안" is never cleared.
            foreach (string ctf in tempp) {
                try {
                    string temp2 = ctf;
                    if (temp2 != "안") {
                        OleDbCommand Commkj1 = new OleDbCommand("delete from " + temp2 + "mm", Connkj1);
                        Commkj1.ExecuteNonQuery();
                        OleDbCommand Commkj2 = new OleDbCommand("delete from " + temp2 + "cc", Connkj1);
                        Commkj2.ExecuteNonQuery();
                    }
                } catch { }
                try {
                    string temp2 = ctf;
                    if (temp2 != "안") {
                        OleDbCommand Commkj1 = new OleDbCommand("delete from " + temp2 + "mm", Connkj2);
                        Commkj1.ExecuteNonQuery();
                        OleDbCommand Commkj2 = new OleDbCommand("delete from " + temp2 + "cc", Connkj2);
                        Commkj2.ExecuteNonQuery();
                    }
                } catch { }
            }
            Connkj1.Close();
            Connkj2.Close();
        }
        /// <summary>
        /// OleDb binds '?' placeholders by position, so jyear has to be added before jsubj; the
        /// parameter names are ignored. Returns one jban string per matching row, in reader order,
        /// duplicates included.
        /// </summary>
        private List<String> select_jundamban(OleDbConnection Connj,String subj,String ayearr) {
            List<String> tempo = new List<string>();
            OleDbCommand Commjd = new OleDbCommand("Select jban From jundam Where jyear = ? and jsubj = ?", Connj);
            Commjd.Parameters.AddWithValue("@jyear", (object)ayearr ?? DBNull.Value);
            Commjd.Parameters.AddWithValue("@jsubj", (object)subj ?? DBNull.Value);
            OleDbDataReader Readjd = Commjd.ExecuteReader();
            while (Readjd.Read()) {
                String addstring = Readjd[0].ToString();
                tempo.Add(addstring);
            }
            Readjd.Close();
            return tempo;
        }

        #region 국사

        /// <summary>
        /// Calls the apply routine for a term only when "국어" is ticked in that term's list.
        /// </summary>
        private void set_guksun() {
            CheckedListBox.CheckedItemCollection checkl1 = checkedListBox1.CheckedItems;
            CheckedListBox.CheckedItemCollection checkl2 = checkedListBox2.CheckedItems;
            apply_guksun.Class1 app_guk = new apply_guksun.Class1();
            if (checkl1.Contains("국어")) {
                app_guk.guk_youl_apply_hakgi(ayear,"1");
            }
            if (checkl2.Contains("국어")) {
                app_guk.guk_youl_apply_hakgi(ayear,"2");
            }
        }

        #endregion


        #region 도구들
        /// <summary>
        /// 진도표 대상에으로 넣는거
        /// </summary>
        private bool insert_subj_jindo(String gumjung,String subj,String from_db,String to_db,String jong) {
            // Destination names are each subject character followed by jong and a digit 0–4, e.g.
            // subj "수" with jong "n" gives "수n0".."수n4". An unrecognised jong returns false before
            // any database is opened.
            String[] abc;
            if (jong == "n") {
                abc = new String[] { "n0","n1","n2","n3","n4" };
            } else if (jong == "h") {
                abc = new String[] { "h0","h1","h2","h3","h4" };
            } else if (jong == "y") {
                abc = new String[] { "y0","y1","y2","y3","y4" };
            } else {
                return false;
            }
            List<String> first = new List<string>();
            for (int i = 0; i < subj.Length; i++) {
                foreach (string a in abc) {
                    first.Add(subj[i] + a);
                }
            }
            int suche = 0;

            // For grades 5 and 6 the gumjung entry is chosen by subject; the switch compares the
            // whole subj string, so any other subj keeps index 0.
            if (ayear == "5" || ayear == "6") {

                switch (subj) {
                    case "실":
                        suche = 0;
                        break;
                    case "체":
                        suche = 1;
                        break;
                    case "음":
                        suche = 2;
                        break;
                    case "미":
                        suche = 3;
                        break;
                    case "영":
                        suche = 4;
                        break;
                }
            }
            // Source names put gumjung[suche] between the character and the suffix, so first[i]
            // and second[i] line up one to one.
            List<String> second = new List<string>();
            for (int i = 0; i < subj.Length; i++) {
                foreach (string a in abc) {
                    second.Add(subj[i].ToString() + gumjung[suche] + a);
                }
            }

            OleDbConnection Connkj1 = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + to_db);
            Connkj1.Open();
            for (int i = 0; i < second.Count; i++) {
                // SELECT ... INTO ... IN 'file' creates first[i] in to_db from second[i] in the
                // external database file from_db.
                OleDbCommand Commkj2 = new OleDbCommand("select * into " + first[i] + " from " + second[i] + " in '" + from_db + "'", Connkj1);
                Commkj2.ExecuteNonQuery();
            }
            Connkj1.Close();
            return true;
        }
        /// <summary>
        /// 국정원래로 진도표에 삽입
        /// </summary>
        private bool insert_gukjung_subj_jindo(String subj,String from_db,String to_db,String jong) {
            // Same copy as insert_subj_jindo, but the source and destination tables have the same
            // names.
            String[] abc;
            if (jong == "n") {
                abc = new String[] { "n0","n1","n2","n3","n4" };
            } else if (jong == "h") {
                abc = new String[] { "h0","h1","h2","h3","h4" };
            } else if (jong == "y") {
                abc = new String[] { "y0","y1","y2","y3","y4" };
            } else {
                return false;
            }
            List<String> first = new List<string>();
            for (int i = 0; i < subj.Length; i++) {
                foreach (string a in abc) {
                    first.Add(subj[i] + a);
                }
            }
            List<String> second = new List<string>();
            for (int i = 0; i < subj.Length; i++) {
                foreach (string a in abc) {
                    second.Add(subj[i] + a);
                }
            }

            OleDbConnection Connkj1 = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + to_db);
            Connkj1.Open();
            for (int i = 0; i < second.Count; i++) {
                OleDbCommand Commkj2 = new OleDbCommand("select * into " + first[i] + " from " + second[i] + " in '" + from_db + "'", Connkj1);
                Commkj2.ExecuteNonQuery();
            }
            Connkj1.Close();
            return true;
        }
        /// <summary>
        /// 압축 파일을 사용자 폴더에 풀어 놓음
        /// </summary>
        private void copy_subj(string filename,string userdir) {
            // Extracts every archive entry into userdir, deleting an existing file of the same
            // name first so the extract can write it; the password is read from logdbarm.smp.
            using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(filename)) {
                zip.Password = get_amfromfile("logdbarm.smp");
                foreach (Ionic.Zip.ZipEntry e in zip) {
                    string path2 = userdir + @"\" + e.FileName;
                    if (File.Exists(path2)) {
                        File.Delete(path2);
                    }
                    e.Extract(userdir);
                }
            }
        }
        /// <summary>
        /// Reads the file as UTF-16. The character at index 2 is a shift, the one at index 3 (less
        /// the offset) is the output length, and the one at index 4 (less the offset, plus 60) is
        /// the first read position. Each later step adds the next character (less the offset) to
        /// the position, and each output character is the character at that position minus the
        /// shift.
        /// </summary>
        private String get_amfromfile(string filename) {
            StreamReader sr_cver = new StreamReader(filename,Encoding.Unicode);
            String stCver = sr_cver.ReadToEnd();
            sr_cver.Close();
            int kk, tempi, read_end;
            string result;

            kk = Convert.ToInt32(stCver[2]); tempi = Convert.ToInt32(stCver[3]) - 9030;
            result = ""; read_end = Convert.ToInt32(stCver[4]) - 9030 + 60; int a = 4;
            for (int i = 0; i < tempi; i++) {
                if (a != 4) {
                    read_end += Convert.ToInt32(stCver[a]) - 9030;
                }
                string temps = Convert.ToChar(Convert.ToInt32(stCver[read_end]) - kk).ToString();
                result += temps;
                a++;
            }
            return result;

        }
        /// <summary>
        /// Returns false for the listed subject characters in grades 3–6 and true for everything
        /// else. The switch tests the ayear field, not the year argument.
        /// </summary>
        private bool is_gukjungsubj(string year,char subj) {
            bool isgukjungsubj = true;
            switch (ayear) {
                case "3":
                case "4":
                    if (subj == '영') {
                        isgukjungsubj = false;
                    }
                    break;
                case "5":
                case "6":
                    if (subj == '실' || subj == '체' || subj == '영' || subj == '미' || subj == '음') {
                        isgukjungsubj = false;
                    }
                    break;
            }
            return isgukjungsubj;
        }
        /// <summary>
        /// Deletes and recreates the .\bin folder, each step ignoring errors, then reports OK only
        /// if a reset ran.
        /// </summary>
        private void Form1_FormClosed(object sender,FormClosedEventArgs e) {
            try {
                Directory.Delete(@".\bin",true);
            } catch { }
            try {
                Directory.CreateDirectory(@".\bin");
            } catch { }
            if (doini) {
                DialogResult = System.Windows.Forms.DialogResult.OK;
            } else {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }
        private void Form1_Load(object sender,EventArgs e) {
        }
        /// <summary>
        /// Copies dbname from the working directory into the folder named by usd.ini login/user,
        /// overwriting any existing copy.
        /// </summary>
        private void copy_db_to_user(string dbname) {
            string userfile = inicls.IniControl.getIni(".\\usd.ini","login","user") + @"\" + dbname;
            File.Copy(dbname,userfile,true);
        }
        /// <summary>
        /// Reverse of copy_db_to_user: the copy in the user folder overwrites the one in the
        /// working directory.
        /// </summary>
        private void copy_db_form_user(string dbname) {
            string userfile = inicls.IniControl.getIni(".\\usd.ini","login","user") + @"\" + dbname;
            File.Copy(userfile,dbname,true);
        }

        #endregion
    }
}
