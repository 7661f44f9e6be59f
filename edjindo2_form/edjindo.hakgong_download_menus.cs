/*
 * Menu, button and check-box handlers for the edjindo progress-table form, centred on fetching the
 * school-shared progress database from the cloud and applying it. Both download paths fetch one
 * Access file into webdown, list its tables through get_hakgong_sjlist as "nameレsemester" entries,
 * apply the chosen entries with form_webserver.apply_webdown_chanhche_h, and then copy the
 * downloaded file over changche_h.mdb. The editing actions (add progress, move to another
 * date-period, remove from theme integration) follow the same order: re_select_cells(true) and a
 * backup, then the change, then a reload, set_tonghap_sisu and the data_changed, jucha_changed and
 * data_changed_timesave flags. When isjundam is set, combo box text is read as dash-separated
 * parts and year "0" selects the jundam table lookup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.subj_tong;

namespace dravalio.schoolmaster.edjindo2_form
{
    public sealed partial class edjindo : Form
    {
        private void 학교공유진도표내려받기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The interactive download; down_hakgongsj3 is the non-interactive route into the same
            // download.
            down_hakgongsj();
        }
        /// <summary>
        /// Downloads the shared file, asks which semester and whether to apply only the current
        /// subject, applies it, then reloads the grid. Returns early if the login check fails, if
        /// the file lists no entries, or if the choice dialog is not confirmed with OK.
        /// </summary>
        private void down_hakgongsj()
        {
            if (!new smhamsu.SubjectNameHelper().loginuserok())
            {
                return;
            }
            //일단은 cloud에 올라온 데이터를 webdown 폴더에 내려받는다.
            string _down_url1 = IniControl.getIni(@".\inis.ini", "server", "gong_time");
            // The fixed remote file name. The same name is the local file under webdown that is
            // opened and later copied to changche_h.mdb.
            string _down_url2 = "0학기-" + "0-창체";        //파일명.. 
            List<string> _down_list1 = new List<string>();
            _down_list1.Add(_down_url2);
            yeartime_cloudform_changche.form_webserver _web_server_down_class = new yeartime_cloudform_changche.form_webserver();
            dravalio.web_hamsu.Form1 _web_down = new dravalio.web_hamsu.Form1();
            // The list serves as both arguments of down_file_fromweb. On failure the else branch
            // at the end chooses between two messages.
            if (_web_down.down_file_fromweb(_down_url1, @".\webdown\", _down_list1, _down_list1, true, "0"))
            {
                string _hakgi = "0", _subj = "";
                //전담의 경우는 학년을 0으로 한다. 디비를 열때 필요하기 때문이다.
                string _useayear_str = ayear;
                if(isjundam)
                {
                    _useayear_str = "0";
                }

                // An empty result means the downloaded file has no matching entries for this year,
                // so there is nothing to offer.
                List<string> _filename_list = get_hakgong_sjlist(_useayear_str, "webdown\\" + _down_url2);
                if (_filename_list.Count == 0)
                {
                    _web_server_down_class.Dispose();
                    _web_down.Dispose();
                    this.Cursor = Cursors.Default;
                    show_popup_message("학교공유진도가 존재하지 않습니다.", kjuclass.Form1.image_selection.down_arrow_b);
                    return;
                }
                pop_downhkagong _pop_down_hk_gong = new pop_downhkagong();
                if (_pop_down_hk_gong.ShowDialog() == DialogResult.OK)
                {
                    // Ee_jj "1" limits the apply to the current combo subject. Ee_jj "2" passes an
                    // empty subject with the chosen semester. Any other value leaves _hakgi "0"
                    // and _subj empty.
                    if (_pop_down_hk_gong.Ee_jj == "1")
                    {
                        _hakgi = _pop_down_hk_gong.Ee_hh;
                        _subj = comboBox1.Text;

                        if (isjundam)
                        {
                            string[] _temp_xxx = comboBox1.Text.Split('-');
                            // Reshapes jundam combo text into the table-name form. For example
                            // "과학-3-1" splits into {"과학","3","1"} and becomes "3" + "과" + "_" +
                            // "1" = "3과_1".
                            _subj = _temp_xxx[1] + _temp_xxx[0][0].ToString() + "_" + _temp_xxx[2];
                        }
                    }
                    else if (_pop_down_hk_gong.Ee_jj == "2")
                    {
                        _hakgi = _pop_down_hk_gong.Ee_hh;
                    }
                }
                else
                {
                    this.Cursor = Cursors.Default;
                    return;
                }
                this.Cursor = Cursors.WaitCursor;
                // The selection is recorded and a backup taken before the apply writes anything.
                re_select_cells(true);
                backup_temp();
                // The second argument is false on this path; down_hakgongsj2 passes true.
                if (_web_server_down_class.apply_webdown_chanhche_h(_hakgi, false, true, _subj))
                {

                    _web_server_down_class.Dispose();
                    this.Cursor = Cursors.WaitCursor;
                    //이것은 호출하는 부분이지 반환받을 필요가 없다..
                    apply_alldata.Form1 _f1 = new apply_alldata.Form1(508);
                    _f1.ShowDialog();
                    // If set_ldb_fix reports true, reload_from is set and the form closes. The
                    // success message and reload below still run on this path.
                    if (set_ldb_fix(false))
                    {
                        reload_from = true;
                        this.Cursor = Cursors.Default;
                        this.Close();
                    }
                    show_popup_message("성공적으로 진도표를 다운받아서 적용하였습니다.   ", kjuclass.Form1.image_selection.check_mark_green_b);
                    re_load_data();
                    set_tonghap_sisu();
                    // These flags mark the grid as changed after the apply.
                    jucha_changed = true;
                    data_changed = true;
                    data_changed_timesave = true;
                }
                else
                {
                    _web_server_down_class.Dispose();
                }
                // Runs whether or not the apply succeeded, so after any confirmed attempt
                // changche_h.mdb becomes the downloaded file.
                File.Copy(@"webdown\" + _down_url2, "changche_h.mdb", true);
            }
            else
            {

                _web_server_down_class.Dispose();
                // Distinguishes a remote file that exists but could not be fetched from one that
                // is absent.
                if (_web_down.file_exist(_down_url1 + _down_url2))
                {
                    show_popup_message("학교공유 진도표를 내려받는데 실패했습니다.", kjuclass.Form1.image_selection.attention_mark_orange_b);
                }
                else
                {
                    show_popup_message("클라우드에 올라온 학교공유 진도표가 존재하지 않습니다.", kjuclass.Form1.image_selection.attention_mark_orange_b);
                }
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Applies shared progress without the semester dialog, for the names in sj_glist. It only
        /// asks the user to confirm, and stays silent when nothing matches.
        /// </summary>
        private void down_hakgongsj2(List<string> sj_glist)
        {
            if (!new smhamsu.SubjectNameHelper().loginuserok())
            {
                return;
            }
            // For a homeroom teacher, the four activity names are appended to the caller's own
            // list object, so the caller sees them after the call.
            if (!isjundam)
            {            
                //혹시나 몰라서 활동을 넣는다.
                sj_glist.Add("자율활동");
                sj_glist.Add("동아리활동");
                sj_glist.Add("봉사활동");
                sj_glist.Add("진로활동");
            }

            string _down_url1 = IniControl.getIni(@".\inis.ini", "server", "gong_time");
            string _down_url2 = "0학기-" + "0-창체";        //파일명.. 
            List<string> _down_list1 = new List<string>();
            _down_list1.Add(_down_url2);
            yeartime_cloudform_changche.form_webserver _web_server_down_class = new yeartime_cloudform_changche.form_webserver();
            dravalio.web_hamsu.Form1 _web_down = new dravalio.web_hamsu.Form1();
            if (_web_down.down_file_fromweb(_down_url1, @".\webdown\", _down_list1, _down_list1, true, "0"))
            {
                string _useayear_str = ayear;
                if (isjundam)
                {
                    _useayear_str = "0";
                }
                // Each entry is "tableレsemester". In jundam mode the table part is
                // "year_subject_rest", built by get_hakgong_sjlist.
                List<string> _filename_list = get_hakgong_sjlist(_useayear_str, "webdown\\" + _down_url2);

                string _sj1 = "";    //1학기의 진도를 가져온다.
                string _sj2 = "";    //2학기의 진도를 가져온다.
                foreach (string xx2 in _filename_list)
                {
                    // The caller's entries carry the semester like xx2; the activity names added
                    // above are plain and match either semester.
                    if (sj_glist.Contains(xx2) || sj_glist.Contains(xx2.Split('レ')[0]))
                    {
                        // Entries without a 'レ' part are ignored even when they match.
                        string[] _vxvs = xx2.Split('レ');
                        if (_vxvs.Length >= 2)
                        {                        

                            if (_vxvs[1] == "1")//1학기인 경우
                            {
                                // Semester-1 names are collected as a comma list. For example,
                                // entries "3_과학_1レ1" and "3_음악_1レ1" give "3과학_1,3음악_1," before the
                                // trailing comma is trimmed.
                                _sj1 = _sj1 + get_fix_subjname_gong(_vxvs[0]) + ",";
                            }
                            else if (_vxvs[1] == "2")//2학기인 경우
                            {
                                _sj2 = _sj2 + get_fix_subjname_gong(_vxvs[0]) + ",";
                            }
                        }
                    }
                }
                _sj1 = _sj1.TrimEnd(',');
                _sj2 = _sj2.TrimEnd(',');
                // No match in either semester ends the method silently, with no message.
                if(_sj1+_sj2 == "")
                {
                    _web_server_down_class.Dispose();
                    _web_down.Dispose();
                    this.Cursor = Cursors.Default;
                    return;
                }
                // A three-button confirm. DialogResult.No and Cancel both abort below, and any
                // other result proceeds to apply.
                kjuclass.Form1 _form1 = new kjuclass.Form1(2, true, "학교공유 진도가 있습니다. 적용시키겠습니까?", "적용시킴", "적용안함", "취소", kjuclass.Form1.poptext_aligion.left);
                _form1.kju_margin_x = 20;
                _form1.kju_image_view = true;
                _form1.kju_image_size = new Size(40, 40);
                _form1.kju_image = kjuclass.Form1.image_selection.check_mark_red_b;
                // When setsize is set, the dialog is positioned from the stored pr_point and
                // pr_size instead of the top-level window.
                if (setsize)
                {
                    _form1.kju_Parent_location = pr_point;
                    _form1.kju_Parent_size = pr_size;
                }
                else
                {
                    _form1.kju_Parent_location = this.TopLevelControl.Location;
                    _form1.kju_Parent_size = this.TopLevelControl.Size;
                }                
                _form1.kju_X_move = -10;                
                DialogResult _dialogresult = _form1.ShowDialog();
                if (_dialogresult == DialogResult.No)
                {
                    _web_server_down_class.Dispose();
                    _web_down.Dispose();
                    this.Cursor = Cursors.Default;
                    return;
                }
                else if (_dialogresult == DialogResult.Cancel)
                {
                    _web_server_down_class.Dispose();
                    _web_down.Dispose();
                    this.Cursor = Cursors.Default;
                    return;
                }
                _form1.Dispose();
                this.Cursor = Cursors.WaitCursor;
                // Each semester is applied only if it has names. The second argument is true here,
                // unlike in down_hakgongsj.
                if (_sj1 != "")
                {
                    _web_server_down_class.apply_webdown_chanhche_h("1", true, true, _sj1);
                }
                if (_sj2 != "")
                {
                    _web_server_down_class.apply_webdown_chanhche_h("2", true, true, _sj2);

                }
                // As in down_hakgongsj, the downloaded file replaces changche_h.mdb after the
                // apply.
                File.Copy(@"webdown\" + _down_url2, "changche_h.mdb", true);
                _web_server_down_class.Dispose();
                this.Cursor = Cursors.WaitCursor;
            }
            else
            {
                _web_server_down_class.Dispose();
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Drops the first underscore when there are at least three parts. "3_과학_1" becomes
        /// "3과학_1". Parts after the third are discarded, and a name with fewer than three parts is
        /// returned unchanged.
        /// </summary>
        private string get_fix_subjname_gong(string ss)
        {
            string[] _vvv2 = ss.Split('_');
            if(_vvv2.Length >= 3)
            {
                return _vvv2[0]+_vvv2[1] + "_" + _vvv2[2];
            }
            return ss;
        }

        /// <summary>
        /// Public entry point. Sets ayear and isjundam from ssyear ("0" means jundam) before
        /// running down_hakgongsj2, so these form fields stay changed after the call.
        /// </summary>
        public void down_hakgongsj3(List<string> sj_glist, string ssyear)
        {
            ayear = ssyear;
            if (ssyear == "0") //전담일 경우임.
            {
                isjundam = true;
            }
            else
            {
                isjundam = false;
            }
            down_hakgongsj2(sj_glist);
        }
        private void 바슬즐로구분해서출력ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // print_basuljul must be set before dodo_print, which reads it.
            print_basuljul = true;
            dodo_print();
        }

        private void 통합으로출력ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            print_basuljul = false;
            dodo_print();
        }
        /// <summary>
        /// Opens a Jet 4.0 connection to changche_h.mdb in the working directory, or to dbpathname
        /// when it is non-empty. It delegates to the connection overload and closes afterwards. The
        /// connection is not closed if the overload throws.
        /// </summary>
        private List<string> get_hakgong_sjlist(string syear, string dbpathname)
        {
            string _constr_sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=changche_h.mdb";
            if (dbpathname != "")
            {
                _constr_sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpathname;
            }
            //학교공유진도표의 값을 참조하여서 명단을 만든다.
            OleDbConnection _Conn_sj = new OleDbConnection(_constr_sj);
            _Conn_sj.Open();
            List<string> _returnlist = get_hakgong_sjlist(syear, _Conn_sj);
            _Conn_sj.Close();
            return _returnlist;
        }

        /// <summary>
        /// Brackets an identifier for Jet SQL and doubles any ']' so the name cannot end the
        /// bracket early. For example "a]b" becomes "[a]]b]".
        /// </summary>
        private static string sql_name(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Builds the distinct "nameレy_h" entries from every user table whose year column is '1',
        /// in table order and then sp1 order. An empty syear falls back to usd.ini [login] ayear,
        /// and "0" switches to the jundam lookup.
        /// </summary>
        private List<string> get_hakgong_sjlist(string syear, OleDbConnection Conn)
        {
            if (syear == "")
            {
                syear = IniControl.getIni(@".\usd.ini", "login", "ayear");
            }

            //학교공유진도표의 값을 참조하여서 명단을 만든다.
            List<string> _subj = new List<string>();
            List<string> _y1_y2 = new List<string>();
            List<string> _y1_y2_2 = new List<string>();
            // In jundam mode each subject table name is split on '_'. The first character of its
            // first part is taken as the year and the second as the subject letter. For example
            // "3과학_1" records "3" and "과".
            if (syear == "0")
            {
                g_siilsu_get.Form1 _g_Form1 = new g_siilsu_get.Form1(1);
                _subj = _g_Form1.jundam_subj_tablelist("");
                _g_Form1.Dispose();
                foreach (string xss in _subj)
                {
                    string[] _yy = xss.Split('_');
                    if (_yy.Length >= 2)
                    {
                        _y1_y2.Add(_yy[0][0].ToString());
                        _y1_y2_2.Add(_yy[0][1].ToString());
                    }
                }
            }
            List<string> _one_file = new List<string>(100);
            List<string> _sj_list = new List<string>();
            // The schema query returns user tables only. Column 2 of each row is the table name.
            DataTable _myTable = Conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

            for (int i = 0; i < _myTable.Rows.Count; i++)
            {
                string _mtablename = _myTable.Rows[i].ItemArray[2].ToString();
                // Tables whose names contain "TMPCLP" are skipped.
                if (!_mtablename.Contains("TMPCLP"))
                {
                    _sj_list.Add(_mtablename);
                }
            }
            if (syear != "0")
            {
                foreach (string dbfile in _sj_list)
                {
                    // The column name is built as "y" + year, so year "3" filters on [y3] = '1'.
                    // Both identifiers go through sql_name.
                    OleDbCommand _cmd1 = new OleDbCommand("Select y_h From " + sql_name(dbfile) + " Where " + sql_name("y" + syear) + " = '1' order by sp1", Conn);
                    OleDbDataReader _reader = _cmd1.ExecuteReader();
                    while (_reader.Read())
                    {
                        string vv2 = dbfile + "レ" + _reader[0].ToString();
                        // Entries are deduplicated with a linear Contains, so a repeated y_h value
                        // within or across tables appears once.
                        if (!_one_file.Contains(vv2))
                            _one_file.Add(vv2);
                    }
                    _reader.Close();
                }
            }
            else //전담선생님일 경우
            {
                foreach (string dbfile in _sj_list)
                {
                    // A table is queried once for each jundam subject whose letter equals the
                    // table's first character, using that subject's year column.
                    string _pck_char = dbfile[0].ToString();
                    for (int xu7 = 0; xu7 < _y1_y2_2.Count; xu7++)
                    {
                        if (_y1_y2_2[xu7] == _pck_char)
                        {
                            OleDbCommand _cmd1 = new OleDbCommand("Select y_h From " + sql_name(dbfile) + " Where " + sql_name("y" + _y1_y2[xu7]) + " = '1' order by sp1", Conn);
                            OleDbDataReader _reader = _cmd1.ExecuteReader();
                            while (_reader.Read())
                            {
                                // The entry is keyed by the jundam subject name with an underscore
                                // after its first character, not by the table name. For example
                                // "3과학_1" becomes "3_과학_1レ" + y_h.
                                string vv2 = _subj[xu7][0].ToString() + "_" + _subj[xu7].Substring(1) + "レ" + _reader[0].ToString();
                                if (!_one_file.Contains(vv2))
                                    _one_file.Add(vv2);
                            }
                            _reader.Close();
                        }
                    }
                }

            }
            return _one_file;

        }
        /// <summary>
        /// Opens the two-semester view. Before that it saves registry settings and copies each
        /// backup_file_arr file into bin, overwriting earlier copies.
        /// </summary>
        private void button12hak_Click(object sender, EventArgs e)
        {
            save_regi();
            if (!Directory.Exists("bin"))
                Directory.CreateDirectory("bin");

            foreach(string xpe in backup_file_arr)
            {
                File.Copy(xpe, @"bin\" + xpe, true);
            }
            List<string> xx1 = new List<string>();
            for (int i = 0; i < comboBox1.Items.Count; i++)
            {
                xx1.Add(comboBox1.Items[i].ToString());
            }

            // This form is hidden while the modal view is open and shown again afterwards.
            this.Visible = false;
            Form_12hakgiview _dravalio_jeongbo_class = new Form_12hakgiview();
            _dravalio_jeongbo_class.Ee_subidx = comboBox1.SelectedIndex;
            _dravalio_jeongbo_class.Ee_subjlist = xx1;
            _dravalio_jeongbo_class.Isjundam = isjundam;
            if (isjundam)
            {
                _dravalio_jeongbo_class.E_halgong_list = halgong_list;
            }
            _dravalio_jeongbo_class.Ee_schoolsisu = tong_schoolsisu;
            _dravalio_jeongbo_class.ShowDialog();
            this.Visible = true;
            // Both results are read before Dispose.
            bool _returnwork = _dravalio_jeongbo_class.Ee_changed;
            bool _returnwork_save = _dravalio_jeongbo_class.Ee_changed_saved;
            _dravalio_jeongbo_class.Dispose();
            
            if (_returnwork)
            {
                // On a change, selection and undo state are captured, and the data is reloaded
                // from the database.
                re_select_cells(true);
                backup_db_undoredo2();
                Cursor.Current = Cursors.WaitCursor;
                load_data();
                data_changed = true;
                do_setchasi = true;
                data_changed_timesave = true;
                set_tonghap_sisu();

                
                Cursor.Current = Cursors.Default;
            }
            // Runs after the change branch, so when both results are true data_changed ends false
            // and jucha_changed ends true.
            if (_returnwork_save)
            {
                data_changed = false;
                jucha_changed = true;
            }
        }      
        /// <summary>
        /// Switches between single-line rows (height 23, no auto-size, no wrap setting) and wrapped
        /// rows (height 30, auto-size over all cells, wrap on) for Column2.
        /// </summary>
        private void checkBox_oneline_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_oneline.Checked == true)
            {                
                dataGridView1.RowTemplate.Height = 23;
                dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                DataGridViewCellStyle _cellstyle4 = new DataGridViewCellStyle();
                _cellstyle4.WrapMode = DataGridViewTriState.NotSet;                
                Column2.DefaultCellStyle = _cellstyle4;
                // The grid is reloaded only when stok is set, because RowTemplate affects rows
                // created afterwards.
                if (stok)
                {
                   re_load_data();
                }
            }
            else
            {
                dataGridView1.RowTemplate.Height = 30;
                dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                DataGridViewCellStyle _cellstyle4 = new DataGridViewCellStyle();
                _cellstyle4.WrapMode = DataGridViewTriState.True;                
                Column2.DefaultCellStyle = _cellstyle4;

                if (stok)
                {
                    re_load_data();
                }
            }
        }

        /// <summary>
        /// Persists the box's Checked state to smm.ini [subjindo] oneline as "1" or "0".
        /// </summary>
        private void checkBox_oneline_Click(object sender, EventArgs e)
        {
            string _basul1 = "0";
            if (checkBox_oneline.Checked == true)
            {
                _basul1 = "1";
            }
            IniControl.setIni(@".\smm.ini", "subjindo", "oneline", _basul1);
        }
        private void 학교공유진도표설정ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only homeroom teachers may use this.
            if(isjundam)
            {
                show_popup_message("본 기능은 담임에게만 제공됩니다.", kjuclass.Form1.image_selection.down_arrow_b);
                return;
            }
            // Writes goga = "1" and the current subject to tempset.ini before the edjindo2_form3
            // editor opens modally.
            IniControl.setIni(@".\tempset.ini", "set", "goga", "1");
            IniControl.setIni(@".\tempset.ini", "set", "goga2", comboBox1.Text);
            Form f = new edjindo2_form3.edjindo() { Ee_ayear = ayear };
            f.ShowDialog();
        }

        /// <summary>
        /// For non-superusers the textbook combo cannot be changed here. A message explains where
        /// to change it, its wording depending on geinuser.
        /// </summary>
        private void comboBox_gumjung_MouseDown(object sender, MouseEventArgs e)
        {
            if (!superuser)
            {
                if (geinuser)
                {
                    show_popup_message2("검정교과는 여기에서 바꿀 수 없습니다. \r\n검정교과는 메인화면에서 오른쪽 위에 있는 《환경설정》에서 바꾼 다음 《진도표업데이트》를 하시면 됩니다.", kjuclass.Form1.image_selection.check_mark_green_b);
                }
                else
                {
                    show_popup_message2("검정교과는 여기에서 바꿀 수 없습니다. 《진도표업데이트》를 하시면 자동으로 학교에서 설정한 검정교과로 바뀌어 적용이됩니다.\r\n★★ 진도표업데이트 후에도 검정교과종류가 다른 경우는 교육과정 담당자로 로그인하셔서 《검정교과설정》에서 바꾸시기 바랍니다.", kjuclass.Form1.image_selection.check_mark_green_b);
                }
                // Clears gumjung_copy and moves focus to button1.
                gumjung_copy = false;
                button1.Focus();
            }
        }

        private void 주제통합에서제외ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            outlist_jujaetinghap_sj();
        }

        /// <summary>
        /// Removes the selected theme-integration rows from theme integration, then rebuilds and
        /// reloads. Jundam teachers are refused.
        /// </summary>
        private void outlist_jujaetinghap_sj()
        {
            if (isjundam)
            {
                show_popup_message("전담교사는 본 메뉴를 사용할 수 없습니다.", kjuclass.Form1.image_selection.check_mark_green_b);
                return;
            }
            List<string> outoutlist = get_jujaetonghal_senolist();
            if (outoutlist.Count == 0)
            {
                show_popup_message("선택한 진도에는 주제통합으로 선택된 진도가 없습니다.", kjuclass.Form1.image_selection.check_mark_green_b);
                return;
            }

            pop_confirm_outlist _xxfrom1 = new pop_confirm_outlist();
            if (_xxfrom1.ShowDialog() != DialogResult.OK)
            {
                _xxfrom1.Dispose();
                return;
            }
            _xxfrom1.Dispose();

            // Selection and a backup are captured after the confirm dialog and before any change.
            re_select_cells(true);
            backup_temp();
            popup_subj_edit _xxfrom = new popup_subj_edit(1);
            foreach (string xe in outoutlist)
            {
                // Each selected row's spi value is removed with the current semester.
                _xxfrom.outlist_jujae("", xe, false, false, get_hakgi());                
            }
            _xxfrom.Dispose();
            if (!isjundam)
            {
                Cursor.Current = Cursors.WaitCursor;
                popup_subj_edit _xxfrom1_ = new popup_subj_edit(1);
                // After the removals, fix_jujaetong_subj_jindo_new is run once for the semester.
                _xxfrom1_.fix_jujaetong_subj_jindo_new(get_hakgi(), "", false);
                _xxfrom1_.Dispose();
                Cursor.Current = Cursors.Default;
            }
            apply_alldata.Form1 _xxx1 = new apply_alldata.Form1(508);            
            _xxx1.ShowDialog();
            _xxx1.Dispose();
            // As after the download, set_ldb_fix returning true sets reload_from and closes the
            // form. The reload and flag updates below still run.
            if (set_ldb_fix(false))
            {
                reload_from = true;
                this.Close();
            }
            load_data();
            jucha_changed = true;
            data_changed = true;
            // Unlike the two-semester view, this path leaves do_setchasi false.
            do_setchasi = false;
            data_changed_timesave = true;
            set_tonghap_sisu();
        }
        /// <summary>
        /// Collects the xcolumn_spi value once per distinct selected row whose is_hjg is "2". Rows
        /// appear in SelectedCells order, and the list is empty when none qualify.
        /// </summary>
        private List<string> get_jujaetonghal_senolist()
        {
            List<int> _chk1 = new List<int>();
            List<string> _vvlist = new List<string>();
            DataGridViewSelectedCellCollection _xx_sc = dataGridView1.SelectedCells;
            for (int i = 0; i < _xx_sc.Count; i++)
            {
                int _xxr = _xx_sc[i].RowIndex;
                if (is_hjg(_xxr) == "2")
                {
                    if (!_chk1.Contains(_xxr))
                    {
                        _chk1.Add(_xxr);
                        _vvlist.Add(dataGridView1[xcolumn_spi, _xxr].FormattedValue.ToString());
                    }
                }
            }
            return _vvlist;
        }

        /// <summary>
        /// Opens lesson study for the first selected cell's row. Subject and year come from the
        /// combo box, and the unit fields come from Column1, Column2, Column5 and Column3 of that
        /// row.
        /// </summary>
        private void 차시학습바로가기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedCells.Count == 0)
            {
                return;
            }

            int _chasi_selectd_rr = dataGridView1.SelectedCells[0].RowIndex;
            int _chasi_selectd_cc = dataGridView1.SelectedCells[0].ColumnIndex;
            if (_chasi_selectd_rr < 0 || _chasi_selectd_cc < 0)
            {
                return;
            }
            string _usehakgi = get_hakgi();
            string _usesubj = comboBox1.Text;
            string _usessyear = ayear;
            if (isjundam)
            {
                //전담이면 형식은 xxx-3-1 으로 나온다
                string[] _xxxx = _usesubj.Split('-');
                if (_xxxx.Length >= 3)
                {
                    _usesubj = _xxxx[0];
                    _usessyear = _xxxx[1];
                }
            }
            // For the integrated subject, the row's Column10 value with "생" appended is used as
            // the subject.
            if (_usesubj == "통합")
            {
                _usesubj = dataGridView1["Column10", _chasi_selectd_rr].FormattedValue.ToString() + "생";
            }

            if (_usessyear == "" || _usesubj == "")
            {
                MessageBox.Show("해당 항목은 차시학습이 지원되지 않습니다.");
                return;
            }

            string _table_name = dataGridView1["Column1", _chasi_selectd_rr].FormattedValue.ToString();
            string _table_subjname = dataGridView1["Column2", _chasi_selectd_rr].FormattedValue.ToString();
            string _table_sgno = dataGridView1["Column5", _chasi_selectd_rr].FormattedValue.ToString();
            string _table_sno2 = dataGridView1["Column3", _chasi_selectd_rr].FormattedValue.ToString();
                                    
            sm_todaywork.Form1 _form1 = new sm_todaywork.Form1(1);
            _form1.open_chasi_haksup(_usessyear, _usehakgi, _usesubj, _table_name, _table_subjname, _table_sgno, _table_sno2);
            _form1.Dispose();
        }

        /// <summary>
        /// Builds "year_subject" keys for the approved-textbook view. Jundam builds them from the
        /// combo items, homeroom from a fixed subject list for ayear.
        /// </summary>
        private void button7_Click_1(object sender, EventArgs e)
        {
            List<string> gubunlist = new List<string>();
            if (isjundam)
            {
                //형식은 xxx-3-1 으로 나온다
                for (int i = 0; i < comboBox1.Items.Count; i++)
                {
                    string[] _xxxx = comboBox1.Items[i].ToString().Split('-');
                    string _ff2 = _xxxx[0][0].ToString();
                    // Only combo items whose subject starts with one of these eight letters are
                    // kept. "과학-3-1" yields "3_과학", and duplicates are skipped.
                    if (_ff2 == "실" || _ff2 == "체" || _ff2 == "음" || _ff2 == "미"
                        || _ff2 == "영" || _ff2 == "사" || _ff2 == "수" || _ff2 == "과")
                    {
                        string sss1 = _xxxx[1] + "_" + _xxxx[0];
                        if (!gubunlist.Contains(sss1))
                        {
                            gubunlist.Add(sss1);
                        }
                    }
                }
                if (gubunlist.Count == 0)
                {
                    show_popup_message("선생님께서 맡은 과목에는 검정교과서가 없습니다.", kjuclass.Form1.image_selection.check_mark_green_b);
                    return;
                }
            }
            else
            {
                gubunlist.Add(ayear+"_사회");
                gubunlist.Add(ayear+"_수학");
                gubunlist.Add(ayear+"_과학");
                gubunlist.Add(ayear+"_체육");
                gubunlist.Add(ayear + "_음악");
                gubunlist.Add(ayear+"_미술");
                gubunlist.Add(ayear+"_영어");                
                // Years 5 and 6 add 실과. Years 1 and 2 return before the view is shown. The seven
                // keys added above are then unused.
                if (ayear == "5" || ayear == "6")
                {
                    gubunlist.Add(ayear+"_실과");
                }
                else if (ayear == "1" || ayear == "2")
                {
                    return;
                }
            }
            pop_gumjungview _xz = new pop_gumjungview() { Ee_subj = gubunlist };            
            _xz.ShowDialog();
            _xz.Dispose();
        }

        /// <summary>
        /// Opens the add-progress dialog. On cancel it rolls back the backup taken here; on success
        /// it reloads and selects the rows that changed.
        /// </summary>
        private void button_addsj_Click(object sender, EventArgs e)
        {
            // The flags are kept so cancelling can restore them after the undo.
            bool q1 = data_changed;
            bool q2 = jucha_changed;
            re_select_cells(true);
            backup_temp();
            // Pending edits are written first. For 통합, the weekly progress is then rebuilt with
            // set_jucha_jindo_new_subj.
            if (data_changed)
            {
                save_db();
                if (comboBox1.Text == "통합")
                {
                    if (data_changed || jucha_changed)
                    {
                        apply_alldata.Form1 _xxx1 = new apply_alldata.Form1("1");
                        _xxx1.set_jucha_jindo_new_subj(get_hakgi(), "통");
                        _xxx1.Dispose();
                    }
                }
            }            
            if(isjundam)
            {
                pop_add_new_jindo_input _pop_add_jindo_input = new pop_add_new_jindo_input();
                
                if(_pop_add_jindo_input.ShowDialog() == DialogResult.OK)
                {
                    load_data();
                    set_tonghap_sisu();
                    bool current_cell_set = false;
                    List<string> _ccsgno = _pop_add_jindo_input.Ee_changed_sgno;
                    // Sort and Reverse reorder the dialog's own list by string order, descending,
                    // so "3" comes before "12".
                    _ccsgno.Sort();
                    _ccsgno.Reverse();
                    foreach (string sgno in  _ccsgno)
                    {                        
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            // The first matching row becomes CurrentCell in Column2. Later matches
                            // are added to the selection.
                            if (dataGridView1["Column_sgno", i].FormattedValue.ToString() == sgno)
                            {
                                if (current_cell_set)
                                {
                                    dataGridView1["Column2",i].Selected = true;
                                }
                                else
                                {
                                    dataGridView1.CurrentCell = dataGridView1["Column2", i];
                                    current_cell_set = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Cancel undoes the backup taken above when undo is available. The restored
                    // flags discard changes from the save step.
                    if (picturebox_undo_enable)
                    {
                        do_undo();
                        set_undo_redo_button();
                    }
                    data_changed = q1;
                    jucha_changed = q2;
                }
            }
            else
            {                
                pop_add_new_jindo _pop_add_jindo = new pop_add_new_jindo();
                _pop_add_jindo.Ee_hakja_sungchigijun_a = hakja_sungchigijun_a;
                _pop_add_jindo.Ee_hakja_sungchigijun_b = hakja_sungchigijun_b;
                if (_pop_add_jindo.ShowDialog() == DialogResult.OK)
                {
                    // For homeroom teachers, an OK result with an empty Ee_changed_jj skips both
                    // the reload and the undo.
                    if (_pop_add_jindo.Ee_changed_jj != "")
                    {
                        load_data();
                        set_tonghap_sisu();

                        bool current_cell_set = false;
                        List<string> _ccsgno = _pop_add_jindo.Ee_changed_sgno;
                        _ccsgno.Sort();
                        _ccsgno.Reverse();
                        foreach (string sgno in _ccsgno)
                        {
                            for (int i = 0; i < dataGridView1.Rows.Count; i++)
                            {
                                if (dataGridView1["Column_sgno", i].FormattedValue.ToString() == sgno)
                                {
                                    if (current_cell_set)
                                    {
                                        dataGridView1["Column2", i].Selected = true;
                                    }
                                    else
                                    {
                                        dataGridView1.CurrentCell = dataGridView1["Column2", i];
                                        current_cell_set = true;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (picturebox_undo_enable)
                    {
                        do_undo();
                        set_undo_redo_button();
                    }
                    data_changed = q1;
                    jucha_changed = q2;
                }
            }
        }

        /// <summary>
        /// Requires exactly one distinct selected row. No selection returns silently, and more than
        /// one shows a message.
        /// </summary>
        private void 날짜교시옮기기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<int> _chk1 = new List<int>();
            DataGridViewSelectedCellCollection _xx_sc = dataGridView1.SelectedCells;
            for (int i = 0; i < _xx_sc.Count; i++)
            {
                int _xxr = _xx_sc[i].RowIndex;
                if (!_chk1.Contains(_xxr))
                {
                    _chk1.Add(_xxr);
                }
            }
            if (_chk1.Count < 1)
            {
                return;
            }
            if (_chk1.Count > 1)
            {
                show_popup_message("다른 날짜-교시로 바꾸려는 진도를 한개만 선택하세요.", kjuclass.Form1.image_selection.check_mark_green_b);
                return;
            }

            int t_rr = dataGridView1.SelectedCells[0].RowIndex;
            int t_cc = dataGridView1.SelectedCells[0].ColumnIndex;
            if (t_rr < 0)
            {
                return;
            }
            change_jindo_mmdd(t_rr, t_cc);
        }
        /// <summary>
        /// Moves one progress row to another date and period. Rows with no date, and event,
        /// theme-integration or fixed rows reported by is_hjg, are refused.
        /// </summary>
        private void change_jindo_mmdd(int rr, int cc)
        {
            if (dataGridView1.Rows[rr].HeaderCell.FormattedValue.ToString() == "")
            {
                show_popup_message("날짜가 배정되지 않은 차시는 바꿀 수 없습니다.", kjuclass.Form1.image_selection.check_mark_green_b);
                return;
            }
            string ss = is_hjg(rr);
            if (ss != "")
            {
                string _msg = "선택한 진도는 행사로 설정되어 있어서 변경 불가능합니다.\r\n변경을 하려면 먼저 행사를 삭제해야 합니다.";
                // is_hjg "2" is theme integration and "3" is fixed progress. Any other non-empty
                // value gets the event message.
                if (ss == "2")
                {
                    _msg = "선택한 진도는 주제통합으로 설정되어 있어서 변경 불가능합니다.\r\n변경을 하려면 먼저 주제통합에서 제외해야 합니다.";
                }
                else if (ss == "3")
                {
                    _msg = "선택한 진도는 고정진도로 설정되어 있어서 변경 불가능합니다.\r\n변경을 하려면 먼저 고정진도를 해제해야 합니다.";
                }
                show_popup_message(_msg, kjuclass.Form1.image_selection.check_mark_green_b);
                return;
            }

            // Pending edits are saved first, as in button_addsj_Click.
            if (data_changed)
            {
                save_db();
                if (comboBox1.Text == "통합")
                {
                    if (data_changed || jucha_changed)
                    {
                        apply_alldata.Form1 _xxx1 = new apply_alldata.Form1("1");
                        _xxx1.set_jucha_jindo_new_subj(get_hakgi(), "통");
                        _xxx1.Dispose();
                    }
                }
            }
            
            string _mmdd = "";
            // The header is split on '주' and the trimmed text after the first '주' becomes the
            // date. For example "12주 3/5" gives "3/5". A header without '주' gives an empty date.
            string[] _vvv = dataGridView1.Rows[rr].HeaderCell.FormattedValue.ToString().Split('주');
            if (_vvv.Length >= 2)
            {
                _mmdd = _vvv[1].Trim();
            }
            string _sgnooko = dataGridView1["Column_sgno",rr].FormattedValue.ToString();

            pop_change_mmdd _chg = new pop_change_mmdd();
            _chg.Ee_load_db_hakgi = get_hakgi();
            _chg.Ee_load_db_sub = comboBox1.Text;
            _chg.Ee_load_db_sgno = _sgnooko;
            _chg.Ee_load_db_st2 = secondTermCode;
            _chg.Ee_load_db_mmdd = _mmdd;
            if (_chg.ShowDialog() == DialogResult.OK)
            {
                string _vvsgno = _chg.Sgnook;
                string _vvsubj = _chg.Subjar;
                // An empty Sgnook means nothing was chosen, so nothing is changed.
                if(_vvsgno != "")
                {
                    re_select_cells(true);
                    backup_temp();
                    Cursor.Current = Cursors.WaitCursor;
                    // The semester database sj{hakgi}.mdb and year_table.mdb are opened once and
                    // shared by the move, the progress rebuild and load_data.
                    OleDbConnection Conn1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + get_hakgi() + ".mdb");
                    Conn1.Open();
                    OleDbConnection Conn2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
                    Conn2.Open();
                    // The first character of the combo text is passed as the subject key.
                    if (do_drag_move_mmdd(comboBox1.Text[0].ToString(), _vvsubj, _sgnooko, _vvsgno, get_hakgi(), Conn1, Conn2))
                    {
                        apply_alldata.Form1 _apm1 = new apply_alldata.Form1("1");
                        _apm1.set_jucha_jindo_new_subj(get_hakgi(), "", Conn2, Conn1);
                        _apm1.Dispose();
                        
                        load_data(Conn1);
                        set_tonghap_sisu();
                    }

                    // The connections are closed whether or not the move succeeded.
                    Conn1.Close();
                    Conn2.Close();
                    Cursor.Current = Cursors.Default;
                    int llss = -1;
                    // Finds the first row now holding the target sgno so the moved item can be
                    // selected.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if(_vvsgno == dataGridView1["Column_sgno", i].FormattedValue.ToString())
                        {
                            llss = i;
                            break;
                        }
                    }
                    if (llss >= 0)
                    {
                        // A column index of -1 falls back to Column2. Column2 is selected in
                        // either case.
                        if (cc == -1)
                        {
                            dataGridView1.CurrentCell = dataGridView1["Column2", llss];
                        }
                        else
                        {
                            dataGridView1.CurrentCell = dataGridView1[cc, llss];
                        }
                        dataGridView1["Column2", llss].Selected = true;
                    }
                }                
            }
            // Disposed on every path that reaches here, including a cancelled dialog.
            _chg.Dispose();            
        }
    }
}
