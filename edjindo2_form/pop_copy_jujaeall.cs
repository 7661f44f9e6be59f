/*
 * Fills a checklist of subjects or year-class-subject entries, then copies keyword text (column
 * sp_t) from per-semester example databases into per-semester grade databases, or blanks it there.
 * On load the list comes either from jundam.mdb (when the ayear ini value is "0") or from a comma
 * list in orid.ini. OK runs copy_jujaea or dell_jujaea and closes with DialogResult.OK only when
 * that returns true. Copying maps each checked item to a short code, uses get_alltable to find the
 * source table and fix_sub to find the target table. Each copied value passes through fix_jujae's
 * filtering, set_jujaea's merging and fix_100string's trimming. The caller sets the mode index and
 * the three keyword lists before showing the form, because the filters read those lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.edjindo2_form
{
    public partial class pop_copy_jujaeall : Form
    {

        /// <summary>
        /// Index applied to comboBox2 on load; the combo has three entries, so only 0 to 2 stick,
        /// and anything else falls back to 0.
        /// </summary>
        int exjj = 0;
        
        /// <summary>
        /// Space-free keywords accepted by the combined filter; the two lists below serve the other
        /// two combo choices.
        /// </summary>
        List<string> jujae_list_fix = new List<string>();
        List<string> jujae_list_fix_an = new List<string>();
        List<string> jujae_list_fix_bum = new List<string>();
        /// <summary>
        /// When true, fix_sub leaves subject codes unchanged, so copies go to a table named by the
        /// full code.
        /// </summary>
        bool ee_jundam = false;

        /// <summary>
        /// Set by set_listview_items during Load and read later by get_alltable, so copying depends
        /// on Load having run first.
        /// </summary>
        string ayear = "";

        public pop_copy_jujaeall()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Read by pop_copy_jujaeall_Load, so it must be set before the form is shown.
        /// </summary>
        public int SelectedModeIndex
        {
            get { return exjj; }
            set { exjj = value; }
        }
        /// <summary>
        /// Setters replace the list object itself; each filter only calls Contains on its list, so
        /// entries must already have their spaces removed.
        /// </summary>
        public List<string> Ee_jujae_list_fix
        {
            get { return jujae_list_fix; }
            set { jujae_list_fix = value; }
        }
        public List<string> Ee_jujae_list_fix_an
        {
            get { return jujae_list_fix_an; }
            set { jujae_list_fix_an = value; }
        }
        public List<string> Ee_jujae_list_fix_bum
        {
            get { return jujae_list_fix_bum; }
            set { jujae_list_fix_bum = value; }
        }
        /// <summary>
        /// Also read by fix_sub when deciding whether to fold codes into "창".
        /// </summary>
        public bool Ee_jundam
        {
            get { return ee_jundam; }
            set { ee_jundam = value; }
        }

        private void pop_copy_jujaeall_Load(object sender, EventArgs e)
        {
            // Setting an index outside the combo's three items throws, and the catch then selects
            // the first entry.
            try
            {
                comboBox2.SelectedIndex = exjj;
            }
            catch
            {
                comboBox2.SelectedIndex = 0;
            }
            set_listview_items();
        }
        /// <summary>
        /// Chooses the list source from the login ayear value in usd.ini: "0" lists rows from
        /// jundam.mdb, and any other value lists the subjects configured for that year.
        /// </summary>
        void set_listview_items()
        {
            ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");

            if (ayear == "0")
            {
                set_listview_items_jd();
                return;
            }
            set_listview_items_damil();
        }

        /// <summary>
        /// Each comma-separated piece becomes one checkbox item, so an item's first character later
        /// serves as its subject code.
        /// </summary>
        void set_listview_items_damil()
        {
            listView_subjlist.Items.Clear();
            
            string subjlong = IniControl.getIni(".\\orid.ini", "subjlong", ayear);
            // For years "1" and "2" the ini value is ignored and this fixed five-subject list is
            // used.
            if (ayear == "1" || ayear == "2")
            {
                subjlong = "국어,수학,통합,창체,안전";
            }

            List<string> subjlongs = new List<string>(subjlong.Split(','));
            for (int i = 0; i < subjlongs.Count; i++)
            {
                listView_subjlist.Items.Add(subjlongs[i]);
            }
        }
        /// <summary>
        /// Each row becomes an item "jsubj-jyear-jban", in year, class, subject order; copy_jujaea
        /// and dell_jujaea later split it on '-'.
        /// </summary>
        void set_listview_items_jd()
        {
            listView_subjlist.Items.Clear();

            List<string> list = new List<string>();

            OleDbConnection con = new OleDbConnection();
            con.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=jundam.mdb";
            con.Open();
            OleDbCommand cmd = new OleDbCommand("Select jyear, jban, jsubj From jundam order by jyear, jban, jsubj", con);
            OleDbDataReader rs = cmd.ExecuteReader();
            while (rs.Read())
            {
                string r = rs[2].ToString() + "-" + rs[0].ToString() + "-" + rs[1].ToString();
                list.Add(r);
            }
            rs.Close();
            con.Close();

            for (int i = 0; i < list.Count; i++)
            {
                listView_subjlist.Items.Add(list[i]);
            }
        }

        /// <summary>
        /// The delete option is checked first and copying is skipped when it is chosen. A false
        /// result leaves the dialog open so the user can change the selection.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {

            if (radioButton_o3.Checked)
            {
                if (dell_jujaea())
                {
                    DialogResult = DialogResult.OK;
                }
                return;
            }

            if (copy_jujaea())
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listView_subjlist.Items.Count; i++)
            {
                listView_subjlist.Items[i].Checked = true;
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listView_subjlist.Items.Count; i++)
            {
                listView_subjlist.Items[i].Checked = false;
            }
        }

        /// <summary>
        /// Returns false without writing when nothing is checked or the user declines the overwrite
        /// prompt. Otherwise it processes every checked subject in each chosen semester and returns
        /// true.
        /// </summary>
        bool copy_jujaea()
        {
            //주제어 넣기~

            if (listView_subjlist.CheckedItems.Count < 1)
            {
                kjuclass.Form1 frm_pp = new kjuclass.Form1(1, true, "먼저 해당 과목을 체크해 주세요.", "확 인", "", "", kjuclass.Form1.poptext_aligion.center);
                frm_pp.kju_Parent_location = this.Location;
                frm_pp.kju_Parent_size = this.Size;
                frm_pp.kju_image_view = true;
                frm_pp.kju_image = kjuclass.Form1.image_selection.exclamation;
                frm_pp.ShowDialog();

                return false;
            }

            // Only the replace option asks for confirmation. No and Cancel abort; Yes or any other
            // result goes on with the copy.
            if (radioButton_o2.Checked)
            {
                //기존 내용 삭제 후 시작
                kjuclass.Form1 frm_pp = new kjuclass.Form1(2, true, "선택한 교과의 기존에 입력된 모든 주제어를 삭제하고 선택한 주제어를 넣을까요?", "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.center);
                frm_pp.kju_margin_x = 20;
                frm_pp.kju_image_view = true;
                frm_pp.kju_image_size = new Size(40, 40);
                frm_pp.kju_image = kjuclass.Form1.image_selection.warning;
                frm_pp.kju_Parent_location = this.Location;
                frm_pp.kju_Parent_size = this.Size;
                frm_pp.kju_X_move = -10;
                DialogResult dr = frm_pp.ShowDialog();
                switch (dr)
                {
                    case DialogResult.Yes:
                        //기존 내용 삭제 후 시작
                        break;
                    case DialogResult.No:
                        return false;
                    case DialogResult.Cancel:
                        return false;
                }
                frm_pp.Dispose();
            }

            // A three-part item such as "국어-3-2" becomes year, first subject letter, '_' and
            // class: "3국_2". A one-part item such as "국어" becomes just "국".
            List<string> list = new List<string>();
            foreach (ListViewItem item in listView_subjlist.CheckedItems)
            {
                string[] rr = item.Text.Split('-');
                if (rr.Length >= 3)
                {
                    list.Add(rr[1] + rr[0][0].ToString() + "_" + rr[2]);
                }
                else
                {
                    string rt = rr[0][0].ToString();
                    list.Add(rt);
                }
            }

            // "1" makes set_jujaea append to existing text; "2" makes it replace the text.
            string jj = "1";
            if (radioButton_o2.Checked)
            {
                jj = "2";
            }

            if (list.Count == 0)
            {
                //먼저 교과를 선택 하시기 바람.
                show_popup_message("먼저 교과를 선택 하시기 바랍니다.", kjuclass.Form1.image_selection.exclamation);
                return false;
            }

            //1 = 1학기
            //2 = 2학기

            //저장할 학기 선택
            List<string> semester_list = new List<string>();
            // The three semester radio buttons share one group box, so exactly one is checked and
            // the list holds "1", "2" or both.
            if (radioButton_12hak.Checked || radioButton_1hak.Checked)
            {
                semester_list.Add("1");
            }
            if (radioButton_12hak.Checked || radioButton_2hak.Checked)
            {
                semester_list.Add("2");
            }

            progressBar1.Visible = true;
            //과목 갯수 * 학기 갯수 + 예비 1
            int pb = (list.Count * semester_list.Count) + 1;
            // One step per subject per semester, plus one spare. For 3 subjects over both
            // semesters the maximum is 7, the loops reach 6, and the final assignment sets 7.
            progressBar1.Maximum = pb;
            progressBar1.Value = 0;

            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor; //마우스 모레시계로 변경해서 잠시 대기 요청

            foreach (string s_i in semester_list)
            {
                //학기 선택후 처리
                //1학기 or 2학기 sjall에서

                OleDbConnection con1 = new OleDbConnection();
                // Target database for this semester, whose subject tables are updated.
                con1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + s_i + ".mdb"; //과목별성적 해당 학기

                con1.Open();

                OleDbConnection con2 = new OleDbConnection();
                // Source database holding the example keywords for the same semester.
                con2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sjall" + s_i + "_j.mdb"; //과목별성적 해당 학기 예시

                con2.Open();

                foreach (string ss_i in list)
                {
                    // Source table name comes from get_alltable; the target table inside the loop
                    // comes from fix_sub, so the two may differ for the same code.
                    string alltablename = get_alltable(ss_i);

                    OleDbCommand com = new OleDbCommand("Select sp_t, sgs, sgt, ssub From " + alltablename, con2);
                    OleDbDataReader r = com.ExecuteReader();
                    while (r.Read())
                    {
                        //복사 위치
                        string toplace = fix_sub(ss_i);

                        //복사 내용
                        string ctt = r[0].ToString();
                        // Keeps only the keywords allowed by the combo choice; when none survive,
                        // the row is skipped and no target row is touched.
                        ctt = fix_jujae(ctt);
                        if (ctt != "")
                        {
                            // Target rows are matched on sgs by default. A source table whose name
                            // contains "창" matches ssub against the source ssub, and one
                            // containing "안" matches ssub against the source sgt. "창" is tested
                            // first.
                            string new_strr = "Select sp_t, sno2 From " + toplace + " where sgs = ?";
                            string key_value = r[1].ToString();
                            if (alltablename.Contains("창"))
                            {
                                new_strr = "Select sp_t, sno2 From " + toplace + " where ssub = ?";
                                key_value = r[3].ToString();
                            }
                            else if (alltablename.Contains("안"))
                            {
                                new_strr = "Select sp_t, sno2 From " + toplace + " where ssub = ?";
                                key_value = r[2].ToString();
                            }
                            OleDbCommand com_in = new OleDbCommand(new_strr, con1);
                            com_in.Parameters.AddWithValue("?", key_value);
                            OleDbDataReader r_in = com_in.ExecuteReader();
                            while (r_in.Read())
                            {
                                // Merges with the existing value in append or replace mode, then
                                // trims the result to about 100 characters along comma boundaries.
                                string setctt = set_jujaea(r_in[0].ToString(), ctt, jj);
                                setctt = fix_100string(setctt);

                                // Writes only when the text actually changed, addressing the row
                                // by its sno2 value.
                                if (r_in[0].ToString() != setctt)
                                {
                                    OleDbCommand com_update = new OleDbCommand("update " + toplace + " set sp_t = ? where sno2 = ?", con1);
                                    com_update.Parameters.AddWithValue("?", setctt);
                                    com_update.Parameters.AddWithValue("?", r_in[1]);
                                    com_update.ExecuteNonQuery();
                                }

                            }
                            r_in.Close();
                        }

                    }
                    r.Close();

                    progressBar1.Value = progressBar1.Value + 1;
                }

                con2.Close();
                con1.Close();
            }

            progressBar1.Value = pb;

            System.Windows.Forms.Cursor.Current = Cursors.Default; //원래의 마우스 커서로 변경

            return true;
        }

        /// <summary>
        /// Uses the same checks, code mapping, semester choice and progress counting as
        /// copy_jujaea, but blanks sp_t instead of copying. Unlike copying, the confirmation is
        /// always asked.
        /// </summary>
        bool dell_jujaea()
        {
            //일괄삭제

            if (listView_subjlist.CheckedItems.Count < 1)
            {
                kjuclass.Form1 frm_pp = new kjuclass.Form1(1, true, "먼저 해당 과목을 체크해 주세요.", "확 인", "", "", kjuclass.Form1.poptext_aligion.center);
                frm_pp.kju_Parent_location = this.Location;
                frm_pp.kju_Parent_size = this.Size;
                frm_pp.kju_image_view = true;
                frm_pp.kju_image = kjuclass.Form1.image_selection.exclamation;
                frm_pp.ShowDialog();

                return false;
            }

            kjuclass.Form1 frm_ppe = new kjuclass.Form1(2, true, "선택한 교과의 기존에 입력된 모든 주제어를 삭제하시겠습니까? ", "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.center);
            frm_ppe.kju_margin_x = 20;
            frm_ppe.kju_image_view = true;
            frm_ppe.kju_image_size = new Size(40, 40);
            frm_ppe.kju_image = kjuclass.Form1.image_selection.warning;
            frm_ppe.kju_Parent_location = this.Location;
            frm_ppe.kju_Parent_size = this.Size;
            frm_ppe.kju_X_move = -10;
            DialogResult dr = frm_ppe.ShowDialog();
            switch (dr)
            {
                case DialogResult.Yes:
                    //기존 내용 삭제 후 시작
                    break;
                case DialogResult.No:
                    return false;
                case DialogResult.Cancel:
                    return false;
            }
            frm_ppe.Dispose();

            // Same item-to-code mapping as in copy_jujaea.
            List<string> list = new List<string>();
            foreach (ListViewItem item in listView_subjlist.CheckedItems)
            {
                string[] rr = item.Text.Split('-');
                if (rr.Length >= 3)
                {
                    list.Add(rr[1] + rr[0][0].ToString() + "_" + rr[2]);
                }
                else
                {
                    string rt = rr[0][0].ToString();
                    list.Add(rt);
                }
            }

            if (list.Count == 0)
            {
                //먼저 교과를 선택 하시기 바람.
                show_popup_message("먼저 교과를 선택 하시기 바랍니다.", kjuclass.Form1.image_selection.exclamation);
                return false;
            }

            //저장할 학기 선택
            List<string> semester_list = new List<string>();
            if (radioButton_12hak.Checked || radioButton_1hak.Checked)
            {
                semester_list.Add("1");
            }
            if (radioButton_12hak.Checked || radioButton_2hak.Checked)
            {
                semester_list.Add("2");
            }

            progressBar1.Visible = true;
            //과목 갯수 * 학기 갯수 + 예비 1
            int pb = (list.Count * semester_list.Count) + 1;
            progressBar1.Maximum = pb;
            progressBar1.Value = 0;

            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor; //마우스 모레시계로 변경해서 잠시 대기 요청

            bool jundam_action = false;
            string act = "";
            foreach (string s_i in semester_list)
            {
                //학기 선택후 처리

                OleDbConnection con1 = new OleDbConnection();
                // Only the grade database is opened here; no example database is involved.
                con1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + s_i + ".mdb"; //과목별성적 해당 학기

                con1.Open();

                foreach (string subjl_i in list)
                {

                    // The five codes 자, 동, 봉, 진 and 안 all collapse to "창", so any of them clears
                    // the "창" table.
                    string subj_ii = fix_chang3(subjl_i);
                    // The "창" and "통" statements list their codes inline and have no placeholder,
                    // so a parameter is added only for other codes.
                    bool subj_param = subj_ii != "창" && subj_ii != "통";

                    // Clears sp_t on every row of the subject's own table, with no condition.
                    act = "update " + subj_ii + " set sp_t = ''";
                    OleDbCommand com = new OleDbCommand(act, con1);
                    com.ExecuteNonQuery();

                    // "통" also clears the three tables 바, 슬 and 즐.
                    if (subj_ii == "통")
                    {
                        act = "update 바 set sp_t = ''";
                        OleDbCommand comn = new OleDbCommand(act, con1);
                        comn.ExecuteNonQuery();
                        act = "update 슬 set sp_t = ''";
                        OleDbCommand comnn = new OleDbCommand(act, con1);
                        comnn.ExecuteNonQuery();
                        act = "update 즐 set sp_t = ''";
                        OleDbCommand comnnn = new OleDbCommand(act, con1);
                        comnnn.ExecuteNonQuery();
                    }

                    // The tongnae and tong_h tables hold rows for several subjects, so only rows
                    // whose subj matches are cleared. "창" and "통" expand to their member codes.
                    act = "update tongnae set sp_t = '' where subj = ?";
                    if (subj_ii == "창")
                    {
                        act = "update tongnae set sp_t = '' where subj in ('자', '동', '봉', '진', '안')";
                    }
                    else if (subj_ii == "통")
                    {
                        act = "update tongnae set sp_t = '' where subj in ('바', '슬', '즐')";
                    }
                    OleDbCommand com_tongnae = new OleDbCommand(act, con1);
                    if (subj_param) com_tongnae.Parameters.AddWithValue("?", subj_ii);
                    com_tongnae.ExecuteNonQuery();

                    act = "update tong_h set sp_t = '' where subj = ?";
                    if (subj_ii == "창")
                    {
                        act = "update tong_h set sp_t = '' where subj in ('자', '동', '봉', '진', '안')";
                    }
                    else if (subj_ii == "통")
                    {
                        act = "update tong_h set sp_t = '' where subj in ('바', '슬', '즐')";
                    }
                    OleDbCommand com_tongh = new OleDbCommand(act, con1);
                    if (subj_param) com_tongh.Parameters.AddWithValue("?", subj_ii);
                    com_tongh.ExecuteNonQuery();

                    if (jundam_action)
                    {
                        act = "update 행 set sp_t = '' where subj = ?";
                        if (subj_ii == "창")
                        {
                            act = "update 행 set sp_t = '' where subj in ('자', '동', '봉', '진', '안')";
                        }
                        else if (subj_ii == "통")
                        {
                            act = "update 행 set sp_t = '' where subj in ('바', '슬', '즐')";
                        }
                        OleDbCommand com_hanggi = new OleDbCommand(act, con1);
                        if (subj_param) com_hanggi.Parameters.AddWithValue("?", subj_ii);
                        com_hanggi.ExecuteNonQuery();
                    }

                    progressBar1.Value = progressBar1.Value + 1;
                }

                con1.Close();
            }

            if ((ee_jundam) && jundam_action)
            {
                string md_baseno = "";
                OleDbConnection con2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
                con2.Open();
                OleDbCommand cm2 = new OleDbCommand("Select baseno From basesmmd Where abase = '4'", con2);
                OleDbDataReader r2 = cm2.ExecuteReader();
                while (r2.Read())
                {
                    md_baseno = r2[0].ToString();
                }
                r2.Close();

                if (md_baseno != "")
                {
                    //md_baseno부터는 2학기
                    string mdno_sql = "";
                    if (radioButton_12hak.Checked)
                    {

                    }
                    else if (radioButton_1hak.Checked)
                    {
                        mdno_sql = " and mdno < " + md_baseno;
                    }
                    else if (radioButton_2hak.Checked)
                    {
                        mdno_sql = " and mdno >= " + md_baseno;
                    }

                    
                    foreach (string subjl_i in list)
                    {
                        string subj_ii = fix_chang3(subjl_i);

                        act = "update 행 set sp_t = '' where subj = ?" + mdno_sql;
                        if (subj_ii == "창")
                        {
                            act = "update 행 set sp_t = '' where subj in ('자', '동', '봉', '진', '안')" + mdno_sql;
                        }
                        else if (subj_ii == "통")
                        {
                            act = "update 행 set sp_t = '' where subj in ('바', '슬', '즐')" + mdno_sql;
                        }
                        OleDbCommand com_mdm_ = new OleDbCommand(act, con2);
                        if (subj_ii != "창" && subj_ii != "통") com_mdm_.Parameters.AddWithValue("?", subj_ii);
                        com_mdm_.ExecuteNonQuery();
                    }
                }
                con2.Close();
            }

            progressBar1.Value = pb;

            System.Windows.Forms.Cursor.Current = Cursors.Default; //원래의 마우스 커서로 변경

            return true;
        }

        /// <summary>
        /// Append mode ("1") returns the new text when the old one is empty. Otherwise it adds each
        /// new keyword after ", " unless it already appears in the old text. Any other mode returns
        /// the new text unchanged.
        /// </summary>
        string set_jujaea(string nn1, string nn2, string jj)
        {
            if (jj == "1")
            {
                if (nn1 == "") return nn2;

                string ree = nn1;
                List<string> list = new List<string>(nn2.Split(','));
                foreach (string s in list)
                {
                    string aaa = s.Trim();
                    if (aaa != "")
                    {
                        string xnn = nn1.Replace(" ", "");
                        string xaaa = aaa.Replace(" ", "");

                        // The check is a substring test with spaces removed and uses the original
                        // text, not the growing result. With old "교통 안전" and new "교통안전, 독도", only
                        // ", 독도" is added.
                        if (!xnn.Contains(xaaa))
                        {
                            ree = ree + ", " + aaa;
                        }
                    }
                }
                return ree;
            }
            return nn2;
        }

        /// <summary>
        /// Target table name for a copy. In jundam mode the full code is used as is; otherwise the
        /// five 창-type codes map to "창".
        /// </summary>
        string fix_sub(string sub)
        {
            if (ee_jundam) return sub;
            if (sub == "자" ||
                sub == "동" ||
                sub == "봉" ||
                sub == "진" ||
                sub == "안")
            {
                return "창";
            }
            return sub;
        }
        
        /// <summary>
        /// A code with '_' such as "3국_2" takes its year from the first character and its subject
        /// from the second. A code with no '_' such as "국" uses ayear as the year. The subject and
        /// year go to SubjectNameHelper together with the '_'-split gumjung subj list from smm.ini,
        /// and the year is prefixed to the helper's result.
        /// </summary>
        string get_alltable(string tt)
        {
            string[] t = tt.Split('_');
            if (t.Length >= 2)
            {
                // Checks the first character of the part after '_' and returns "1창" outright when
                // it is "창".
                if (t[1][0].ToString() == "창")
                {
                    return "1창";
                }
                else
                {
                    string num1 = t[0][0].ToString(); //학년
                    string num2 = fix_chang2(t[0][1].ToString()); //교과명

                    string[] gsubares = IniControl.getIni(".\\smm.ini", "gumjung", "subj").Split('_');
                    string xsubj_ar = smhamsu.SubjectNameHelper.get_gumsubj_a_subj1(num1, num2, gsubares);

                    string rrerr = num1 + xsubj_ar;
                    // A year-0 result for "창" is redirected to the year-1 table.
                    if (rrerr == "0창") rrerr = "1창";
                    return rrerr;
                }
            }

            string ttend = fix_chang2(tt);
            string[] xgsubjares = IniControl.getIni(".\\smm.ini", "gumjung", "subj").Split('_');
            string xxsubj_ar = smhamsu.SubjectNameHelper.get_gumsubj_a_subj1(ayear, ttend, xgsubjares);
            return fix_chang(ayear + xxsubj_ar);
        }
        /// <summary>
        /// Needs at least two characters: a year character followed by a subject. It rewrites 자, 동,
        /// 봉 or 진 in second place to "창", so "3진" becomes "3창".
        /// </summary>
        string fix_chang(string an)
        {
            string trt = an[1].ToString();
            if (trt == "자" ||
                trt == "동" ||
                trt == "봉" ||
                trt == "진" )
            {
                return an[0].ToString() + "창";
            }
            return an;
        }

        /// <summary>
        /// Unlike fix_chang3 and fix_sub, this leaves "안" unchanged, so 안 still gets its own source
        /// table.
        /// </summary>
        string fix_chang2(string s)
        {
            if (s == "자" ||
                s == "동" ||
                s == "봉" ||
                s == "진")
            {
                return "창";
            }
            return s;
        }

        string fix_chang3(string n)
        {
            if (n == "자" ||
                n == "동" ||
                n == "봉" ||
                n == "진" ||
                n == "안" )
            {
                return "창";
            }
            return n;
        }

        /// <summary>
        /// Modal notice centred on this form with the given icon; it is disposed once closed.
        /// </summary>
        void show_popup_message(string aa, kjuclass.Form1.image_selection icon)
        {
            kjuclass.Form1 frm_pp = new kjuclass.Form1(1, true, aa, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.center);
            frm_pp.kju_margin_x = 20;
            frm_pp.kju_image_view = true;
            frm_pp.kju_image_size = new Size(40, 40);
            frm_pp.kju_image = icon;
            frm_pp.kju_Parent_location = this.Location;
            frm_pp.kju_Parent_size = this.Size;
            frm_pp.kju_X_move = -10;
            frm_pp.ShowDialog();
            frm_pp.Dispose();
        }

        /// <summary>
        /// Chooses the filter by the combo's visible text. Text matching none of the three entries
        /// returns the input unchanged.
        /// </summary>
        string fix_jujae(string nn)
        {
            string sele = comboBox2.Text;
            if (sele == "범교과 + 7대안전")
            {
                return filter_myhak_all(nn);
            }
            if (sele == "7대안전")
            {
                return filter_myhak_an(nn);
            }
            if (sele == "범교과")
            {
                return filter_myhak_bum(nn);
            }
            return nn;
        }

        string filter_myhak_all(string nn)
        {
            //받은 nn을 등록 주제어만 남기고 다시 반환
            string cut = "";
            // Each piece is compared without spaces but kept as written. Input "A, B" with only A
            // and B listed yields "A, B".
            List<string> list = new List<string>(nn.Split(','));
            foreach (string s in list)
            {
                string n = s.Trim().Replace(" ", "");
                if (n != "" && jujae_list_fix.Contains(n))
                {
                    cut = cut + s + ",";
                }
            }
            return cut.Trim().TrimEnd(',');
        }
        string filter_myhak_an(string nn)
        {
            //받은 nn을 등록 주제어만 남기고 다시 반환
            string cut = "";
            List<string> list = new List<string>(nn.Split(','));
            foreach (string s in list)
            {
                string n = s.Trim().Replace(" ", "");
                if (n != "" && jujae_list_fix_an.Contains(n))
                {
                    cut = cut + s + ", ";
                }
            }
            return cut.Trim().TrimEnd(',');
        }
        string filter_myhak_bum(string nn)
        {
            //받은 nn을 등록 주제어만 남기고 다시 반환
            string cut = "";
            List<string> list = new List<string>(nn.Split(','));
            foreach (string s in list)
            {
                string n = s.Trim().Replace(" ", "");
                if (n != "" && jujae_list_fix_bum.Contains(n))
                {
                    cut = cut + s + ", ";
                }
            }
            return cut.Trim().TrimEnd(',');
        }

        /// <summary>
        /// Text under 100 characters is returned unchanged. Longer text is rebuilt one piece at a
        /// time and stops before a piece would push the running text past 100 characters.
        /// </summary>
        string fix_100string(string nn)
        {
            if (nn.Length < 100) return nn;
            //받은 nn을 100자 넘으면 잘라서 반환
            string cut = "";
            List<string> list = new List<string>(nn.Split(','));
            foreach (string s in list)
            {
                string n = s.Trim();
                // The length test includes the trailing ", ". With 30-character pieces the running
                // lengths are 32, 64 and 96, and the fourth would reach 128, so three pieces are
                // returned.
                string m = cut + n + ", ";
                int kk = m.Length;
                if (kk > 100)
                {
                    return cut.Trim().TrimEnd(',');
                }
                cut = m;
            }
            return cut.Trim().TrimEnd(',');
        }
    }
}
