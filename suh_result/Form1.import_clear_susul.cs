/*
 * Imports performance-assessment results saved in another folder into the local bname.mdb, and
 * handles editing of per-student results in listView1. For each item, SubItems[0] is the student
 * name, [1] and [2] hold the result set from a result button, [3] holds the written comment, and
 * [4] holds 'レ'-separated cumulative-record marks. Handlers that edit an item set nnchanged and
 * usually call input_result_to_datagridview_from_listview so dataGridView1 follows the list.
 * pre_listView1_idx records the last selected row. When nothing is selected, stepping, leaving the
 * text box and phrase buttons fall back to that row. checkBox_susul (comment mode) and checkBox_nu
 * (cumulative-record mode) exclude each other and decide which subitems the handlers touch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Media;
using System.Windows.Forms;

using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.input_sub_suh;
using dravalio.schoolmaster.input_sub_jnuu;
using dravalio.schoolmaster.db_out_in;
using image_selection = dravalio.schoolmaster.kjuclass.Form1.image_selection;
using poptext_aligion = dravalio.schoolmaster.kjuclass.Form1.poptext_aligion;


namespace dravalio.schoolmaster.suh_result
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Imports results from a chosen folder. It checks that the folder holds suh_s.mdb,
        /// bname.mdb and usd.ini and that its owner fits this user. It then lists candidate tables
        /// in the source bname.mdb and lets the user pick some in pop_selectsubj. For each pick, it
        /// copies any missing table, maps source r-columns to local ones through matching items in
        /// suh_s.mdb, and writes every non-empty source value into the row with the same bno.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            if (checkBox_susul.Checked)
            {
                textBox_susul.SelectionStart = textBox_susul.Text.Length;
                textBox_susul.Focus();
                textBox_susul.ScrollToCaret();
            }
            else
            {
                listView1.Focus();
            }

            // Saves the current edits before the import, because load_suh at the end reloads the
            // screen from the databases.
            save_nae();

            //선택된 과목결과를 가져와라.
            string sta_folder = bibuk[5] + bibuk[4] + bibuk[2] + bibuk[9] + bibuk[12] + bibuk[5] + bibuk[13] + bibuk[9] + bibuk[12] + bibuk[5] + bibuk[13];

            // The dialog returns the chosen folder. An empty string marks a failure and "ロ" marks
            // a silent exit; both are handled below.
            db_out_in.Form1 ffs = new db_out_in.Form1(1, this.Location, this.Size);
            string sfolder = ffs.load_db_from_file("bin", "*.smbd;*.suhr|*.smbd;*.suhr", "수행평가 결과 불러오기", sta_folder, false);
            ffs.Dispose();

            if (sfolder == "")
            {
                show_popup_message("파일을 불러오는 데 실패했습니다.", image_selection.경고1);
                return;
            }

            if (sfolder == "ロ")
            {
                return;
            }
            //불러올 폴더에 suh_s.mdb bname.mdb usd.ini 가 있어야 불러오기 할 수 있다.

            string[] sarr = { "suh_s.mdb", "bname.mdb", "usd.ini" };
            // All three files must be present. One missing file stops the import before any
            // connection is opened.
            foreach (string ss in sarr)
            {
                if (!File.Exists(sfolder + "\\" + ss))
                {
                    show_popup_message("불러올 파일이 정상적이지 않습니다.", image_selection.경고1);
                    return;
                }
            }

            // A year of "0" in usd.ini marks a single-subject (non-homeroom) setup, going by the
            // messages below. The ownership rules by (local year, source year) are: both non-zero
            // means year and user must match; local non-zero with source "0" is accepted without a
            // user check; both "0" means user must match; local "0" with a non-zero source fails
            // the first check below.
            string myban = IniControl.getIni(".\\usd.ini", "login", "aban");
            string my_year = IniControl.getIni(".\\usd.ini", "login", "ayear");
            string frm_year = IniControl.getIni(@".\" + sfolder + "\\usd.ini", "login", "ayear");
            if (frm_year != "0")
            {
                if (my_year != frm_year) { show_popup_message("불러올 파일은 선생님반의 자료가 아닙니다.", image_selection.느낌표1); return; }
                if (IniControl.getIni(".\\usd.ini", "login", "user") != IniControl.getIni(@".\" + sfolder + "\\usd.ini", "login", "user"))
                {
                    show_popup_message("불러올 파일은 선생님반의 자료가 아닙니다.", image_selection.느낌표1); return;
                }
            }

            if (my_year == "0")
            {
                if (frm_year == "0") { if (IniControl.getIni(".\\usd.ini", "login", "user") != IniControl.getIni(@".\" + sfolder + "\\usd.ini", "login", "user"))
                    {
                        show_popup_message("불러올 파일은 선생님의 자료가 아닙니다.", image_selection.느낌표1); return;
                    }
                }
                else { show_popup_message("불러올 파일은 전담용 파일이 아닙니다.", image_selection.느낌표1); return; }
            }

            //선택된 과목결과를 담기
            List<string> ncode = new List<string>(15);
            // Connection to the source bname.mdb. It stays open through the selection dialog and
            // the copy loop, and every early return after this point closes it.
            OleDbConnection sConn2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sfolder + "\\bname.mdb");
            sConn2.Open();

            // A homeroom user importing a single-subject file only accepts tables named
            // subject_year_class for the user's own year and class. The other cases accept any
            // table whose prefix before '_' is a known subject name or "A"/"B".
            if (my_year != "0" && frm_year == "0")
            {
                // Reads the comma-separated subject list stored in orid.ini under section
                // subjlong, key ayear. Each entry becomes a table name such as s_3_2 for year 3,
                // class 2.
                string[] arr = IniControl.getIni(".\\orid.ini", "subjlong",ayear).Split(',');
                List<string> oriarr = new List<string>(20);

                foreach (string s in arr)
                {
                    oriarr.Add(s + "_" + my_year + "_" + myban);
                }
                oriarr.Add("A_" + my_year + "_" + myban);
                oriarr.Add("B_" + my_year + "_" + myban);

                // Column 2 of the OLE DB Tables schema row is TABLE_NAME. Tables whose names
                // contain TMPCLP are skipped here and in every other table scan in this method.
                DataTable dbTable = sConn2.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                for (int i = 0; i < dbTable.Rows.Count; i++)
                {
                    string sta = dbTable.Rows[i].ItemArray[2].ToString();
                    if (!sta.Contains("TMPCLP"))
                    {
                        if (oriarr.Contains(sta)) { ncode.Add(sta); }
                    }
                }
            }
            else
            {
                List<string> oriarr = new List<string>(new string[] { "국어", "사회", "도덕", "수학", "과학", "실과", "체육", "음악", "미술", "영어", "바생", "즐생", "슬생", "창체", "통합", "A", "B" });
                DataTable dbTable = sConn2.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                for (int i = 0; i < dbTable.Rows.Count; i++)
                {
                    string sta = dbTable.Rows[i].ItemArray[2].ToString();
                    if (!sta.Contains("TMPCLP"))
                    {
                        string[] starr = sta.Split('_');
                        // Only the part before the first '_' is compared. For example, "수학_4_1"
                        // passes through its prefix "수학", and a table named just "A" passes as
                        // itself.
                        if (oriarr.Contains(starr[0])) { ncode.Add(sta); }
                    }
                }
            }

            // Stops with a message when no source table qualifies, so the dialog never opens with
            // an empty list.
            if (ncode.Count == 0) { sConn2.Close(); show_popup_message("선택하신 파일에는 입력된 수행평가 결과가 존재하지 않습니다.", image_selection.느낌표1); return; }

            //폼5 fom5를 연다
            pop_selectsubj fom5 = new pop_selectsubj();
            // The dialog gets the same List object, not a copy. The loop after the dialog walks
            // ncode, so any change the dialog makes to this list is what gets imported.
            fom5.Ee_subj = ncode;
            // Ee_jundam is set when either side is a single-subject setup, the same cases in which
            // conv_st may rename tables.
            if (my_year == "0" || frm_year == "0") { fom5.Ee_jundam = true; }

            if (fom5.ShowDialog() != DialogResult.OK)
            {
                sConn2.Close();
                return;
            }

            //선택된 과목을 내려준다.
            Cursor.Current = Cursors.WaitCursor;
            // Three more connections: the local bname.mdb (hhConn) receives the data, and the
            // local and source suh_s.mdb (aConn, sConn) are only read to match assessment items.
            // All four are closed together after the loop.
            OleDbConnection hhConn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bname.mdb");
            hhConn.Open();
            OleDbConnection aConn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=suh_s.mdb");
            aConn.Open();
            OleDbConnection sConn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sfolder + "\\suh_s.mdb");
            sConn.Open();

            List<string> tablenamelist = new List<string>();

            // Lists the local tables once, before the loop, to decide whether a selected table
            // must be copied in whole.
            DataTable dbTable2 = hhConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            for (int i = 0; i < dbTable2.Rows.Count; i++)
            {
                string sta = dbTable2.Rows[i].ItemArray[2].ToString();
                if (!sta.Contains("TMPCLP"))
                {
                    tablenamelist.Add(sta);
                }
            }

            foreach (string s in ncode)
            {
                // Works out the local table name. For example, with local year 3 and source year
                // "0", the source table "국어_3_2" maps to local "국어". In every other case the name
                // is kept.
                string getsubjname = conv_st(my_year, frm_year, s);

                // For local years 1 and 2 importing from a single-subject file, the source subject
                // "안전" is stored under "창체".
                if (my_year == "1" || my_year == "2")
                {
                    if (frm_year == "0")
                    {
                        if (getsubjname == "안전") { getsubjname = "창체"; }
                    }
                }

                //usd에 등록된 과목테이블복사
                if (!tablenamelist.Contains(getsubjname))
                {
                    // SELECT ... INTO with an IN clause copies the whole source table, data
                    // included, into the local database. Single quotes in the path are doubled so
                    // the quoted file path stays one string literal.
                    OleDbCommand aCmd = new OleDbCommand("select * into " + quote_name(getsubjname) + " from " + quote_name(s) + " in '" + (sfolder + @"\bname.mdb").Replace("'", "''") + "'", hhConn);
                    aCmd.ExecuteNonQuery();
                }

                //r로 시작하는 컬럼을 모은다.
                List<string> well_ok = new List<string>();
                List<string> well_okto = new List<string>();

                // Collects the source table's columns that start with "r", sorted by
                // ORDINAL_POSITION. Column 3 of the Columns schema row is COLUMN_NAME. The order
                // matters, because the mapped names returned below are matched to these by index.
                DataView dataview2 = new DataView(sConn2.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, s, null }));
                dataview2.Sort = "ORDINAL_POSITION";
                for (int i = 0; i < dataview2.Count; i++)
                {
                    string sta = dataview2[i].Row.ItemArray[3].ToString();
                    if (sta != "")
                    {
                        if (sta.Substring(0, 1) == "r")
                        {
                            well_ok.Add(sta); //sConn2에서의 r속성
                        }
                    }
                }

                // Same scan on the local table, used only to tell whether a mapped column already
                // exists.
                DataView dataview = new DataView(hhConn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, getsubjname, null }));
                dataview.Sort = "ORDINAL_POSITION";
                for (int i = 0; i < dataview.Count; i++)
                {
                    string sta = dataview[i].Row.ItemArray[3].ToString();
                    if (sta != "")
                    {
                        if (sta.Substring(0, 1) == "r")
                        {
                            well_okto.Add(sta); //bname.mdb에서의 b의 r속성
                        }
                    }
                }

                // Returns one entry per well_ok column, in the same order. Each entry is the local
                // column name, or "" when the item could not be matched.
                List<string> samesubj_same = get_columename_suhp_same(s, getsubjname, well_ok, sConn, aConn);

                for (int i = 0; i < well_ok.Count; i++)
                {
                    string cur_sverstr = samesubj_same[i];
                    // Unmatched source columns are skipped. A matched column missing locally is
                    // first added as a memo column, and then source values are copied row by row
                    // keyed on bno.
                    if (cur_sverstr != "")
                    {
                        //컬럼만들기
                        if (!well_okto.Contains(cur_sverstr)) { OleDbCommand aCmdrr = new OleDbCommand("alter table " + quote_name(getsubjname) + " add column " + quote_name(cur_sverstr) + " memo", hhConn); aCmdrr.ExecuteNonQuery(); }

                        //불러옵니다.
                        OleDbCommand aCmd2 = new OleDbCommand("Select bno, " + quote_name(well_ok[i]) + " From " + quote_name(s) + " order by bno", sConn2);
                        OleDbDataReader ssReader = aCmd2.ExecuteReader();
                        while (ssReader.Read())
                        {
                            // Empty source values are not written, so an import never blanks a
                            // result that already exists locally. Source rows whose bno has no
                            // local row update nothing.
                            if (ssReader[1].ToString() != "")
                            {
                                //내려준다.

                                OleDbCommand uCmd = new OleDbCommand("update " + quote_name(getsubjname) + " set " + quote_name(cur_sverstr) + " = ? where bno = ?", hhConn);
                                // The value is bound as a long text parameter, so memo-sized
                                // comments are passed whole and need no quote escaping.
                                uCmd.Parameters.Add("@val", OleDbType.LongVarWChar).Value = ssReader[1].ToString();
                                uCmd.Parameters.AddWithValue("@bno", ssReader[0]);
                                uCmd.ExecuteNonQuery();
                            }
                        }
                        ssReader.Close(); ssReader.Dispose();
                    }
                }
            }

            sConn2.Close();
            hhConn.Close();
            aConn.Close();
            sConn.Close();

            Cursor.Current = Cursors.Default;

            show_popup_message("선택하신 항목을 성공적으로 불러왔습니다.",image_selection.완료);

            // Reloads the current subject from the databases so the list view shows the imported
            // values.
            load_suh();

            //임시설정파일에 저장
            IniControl.setIni(".\\tempset.ini", "set", "timem", "수행평가 결과 입력 작업 후");
        }

        /// <summary>
        /// Wraps a table or column name in brackets for Jet SQL, for example "국어_3_2" becomes
        /// "[국어_3_2]". A name that already contains '[' or ']' throws ArgumentException instead of
        /// producing a broken identifier.
        /// </summary>
        private static string quote_name(string name)
        {
            if (name.IndexOfAny(new char[] { '[', ']' }) >= 0) { throw new ArgumentException(name); }
            return "[" + name + "]";
        }

        /// <summary>
        /// Maps source result columns to local ones. An assessment item is found by its prim number
        /// in the source suh_s.mdb and matched in the local suh_s.mdb by equal sdan, anae and
        /// ayung. The returned list has exactly one entry per from_prim element, "" where no match
        /// exists.
        /// </summary>
        List<string> get_columename_suhp_same(string fromsubj_tablename, string tosubj_tablename, List<string> from_prim, OleDbConnection Conn_suhfrom, OleDbConnection Conn_suhto)
        {
            // Reorders an underscored name into the suh_s.mdb table name. For example, "수학_4_1"
            // becomes "4수학": the second part goes in front of the first, and any later parts are
            // dropped.
            string[] f1 = fromsubj_tablename.Split('_');
            if (f1.Length > 1)
            {
                fromsubj_tablename = f1[1] + f1[0];
            }

            string[] f2 = tosubj_tablename.Split('_');
            if (f2.Length > 1)
            {
                tosubj_tablename = f2[1] + f2[0];
            }

            List<string> str_arr = new List<string>();
            
            foreach (string ns in from_prim)
            {
                // Strips every 'r' and 'a' to get the item number, and remembers a trailing-style
                // 'a' variant. For example, "r12a" gives prim 12 with suffix "a", and "r12" gives
                // prim 12 with no suffix.
                string nname = ns.Replace("r", "").Replace("a", "");
                string ka = "";
                string a2 = "";
                if (ns.Contains("a")) { a2 = "a"; }

                long primno;
                // A name that does not reduce to a number still adds "" so the list stays aligned
                // with from_prim.
                if (!long.TryParse(nname, out primno)) { str_arr.Add(ka); continue; }


                //sdan. anae, a
                string mysdan = ""; string myanae = ""; string myayung = "";

                // Only the first matching row is read. If none exists, the three fields stay empty
                // and the lookup below is skipped.
                OleDbCommand aCmd2 = new OleDbCommand("Select sdan, anae, ayung From " + quote_name(fromsubj_tablename) + " Where prim = " + primno.ToString(), Conn_suhfrom);
                OleDbDataReader ssReader = aCmd2.ExecuteReader();
                while (ssReader.Read())
                {
                    mysdan = ssReader[0].ToString();
                    myanae = ssReader[1].ToString();
                    myayung = ssReader[2].ToString();
                    break;
                }
                ssReader.Close();

                // An item with an empty anae is treated as unmatched and maps to "".
                if (myanae != "")
                {
                    //찾아본다.
                    OleDbCommand aCmd = new OleDbCommand("Select prim From " + quote_name(tosubj_tablename) + " Where sdan = '" + mysdan.Replace("'", "''") + "' and anae = '" + myanae.Replace("'", "''") + "' and ayung = '" + myayung.Replace("'", "''") + "'", Conn_suhto);
                    ssReader = aCmd.ExecuteReader();
                    while (ssReader.Read())
                    {
                        // Builds the local column name from the first local item with the same
                        // sdan, anae and ayung. For example, source "r12a" whose item matches
                        // local prim 7 becomes "r7a".
                        ka = "r" + ssReader[0].ToString() + a2;
                        break;
                    }
                    ssReader.Close();
                }
                str_arr.Add(ka);
            }

            return str_arr;
        }

        /// <summary>
        /// Strips the "_year_class" part from a table name only when a homeroom user (non-zero
        /// my_year) imports a single-subject file (from_year "0"); otherwise the name is returned
        /// unchanged.
        /// </summary>
        string conv_st(string my_year, string from_year, string nn)
        {
            if (my_year != "0" && from_year == "0")
            {
                return nn.Split('_')[0];
            }
            return nn;
        }

        /// <summary>
        /// Clears results after asking for the scope. DialogResult.Yes leads to the checked-items
        /// branch and No to the all-items branch; Cancel returns. In comment mode only SubItems[3]
        /// is cleared; otherwise [1] and [2] are cleared, plus [4] when cumulative-record mode is
        /// on.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {
            if (checkBox_susul.Checked)
            {
                textBox_susul.SelectionStart = textBox_susul.Text.Length;
                textBox_susul.Focus();
                textBox_susul.ScrollToCaret();
            }
            else
            {
                listView1.Focus();
            }

            if (listView1.Items.Count == 0)
            {
                return;
            }

            string jj = "1";
            // Three-button confirmation dialog; any result other than Yes, No or Cancel leaves jj
            // at "1".
            kjuclass.Form1 ffb = new kjuclass.Form1(3, true, "선택된 수행평가 항목의 입력 결과를 지울까요?", "체크된 학생", "모든 학생", "취소", poptext_aligion.가운데);
            ffb.kju_margin_x = 20;
            ffb.kju_image_view = true;
            ffb.kju_image_size = new Size(40, 40);
            ffb.kju_image = image_selection.물음표1;
            ffb.kju_Parent_location = this.TopLevelControl.Location ;
            ffb.kju_Parent_size = this.TopLevelControl.Size;
            ffb.kju_X_move = -10;
            DialogResult dr3 = ffb.ShowDialog();
            if (dr3 == DialogResult.Yes) { jj = "1"; }
            else if (dr3 == DialogResult.No) { jj = "2"; }
            else if (dr3 == DialogResult.Cancel) { return; }
            ffb.Dispose();
            //yes모든학생, 
            if (jj == "2")
            {
                // The grid row to blank is the row of the first selected cell in dataGridView1,
                // whatever student the list rows belong to. Only its Column5 value is reset.
                int g = dataGridView1.SelectedCells[0].RowIndex;
                foreach (ListViewItem lvi in listView1.Items)
                {
                    if (checkBox_susul.Checked)
                    {
                        lvi.SubItems[3].Text = "";
                    }
                    else
                    {
                        lvi.SubItems[1].Text = "";
                        lvi.SubItems[2].Text = "";
                        if (checkBox_nu.Checked) { lvi.SubItems[4].Text = ""; }
                    }
                }
                dataGridView1["Column5", g].Value = "";
                nnchanged = true;
            }
            else if (jj == "1")
            {
                // With no checked items, this branch falls back to the single selected item. With
                // neither checked nor selected items, nothing is cleared and nnchanged is left as
                // it was.
                if (listView1.CheckedItems.Count == 0)
                {
                    if (listView1.SelectedItems.Count > 0)
                    {
                        if (checkBox_susul.Checked)
                        {
                            listView1.SelectedItems[0].SubItems[3].Text = "";
                        }
                        else
                        {
                            listView1.SelectedItems[0].SubItems[1].Text = "";
                            listView1.SelectedItems[0].SubItems[2].Text = "";
                            if (checkBox_nu.Checked) { listView1.SelectedItems[0].SubItems[4].Text = ""; }
                        }
                        int g = dataGridView1.SelectedCells[0].RowIndex;
                        dataGridView1["Column5", g].Value = "";
                        nnchanged = true;
                    }
                }
                else
                {
                    int g = dataGridView1.SelectedCells[0].RowIndex;
                    foreach (ListViewItem lvi in listView1.CheckedItems)
                    {
                        if (checkBox_susul.Checked)
                        {
                            lvi.SubItems[3].Text = "";
                        }
                        else
                        {
                            lvi.SubItems[1].Text = "";
                            lvi.SubItems[2].Text = "";
                            if (checkBox_nu.Checked) { lvi.SubItems[4].Text = ""; }
                        }
                    }
                    dataGridView1["Column5", g].Value = "";
                    nnchanged = true;
                }
            }
            // The comment box shows the selected student's cleared text, or save_nae would write the old text back.
            if (checkBox_susul.Checked && listView1.SelectedItems.Count > 0)
                textBox_susul.Text = listView1.SelectedItems[0].SubItems[3].Text;
            // Redraws the cumulative-record buttons for the selected item after clearing, so
            // buttons for a cleared SubItems[4] go back to the unselected colour.
            if (checkBox_nu.Checked)
            {
                if (listView1.SelectedItems.Count > 0)
                {
                    ini_nubutton_color();
                    string am = listView1.SelectedItems[0].SubItems[4].Text;
                    if (am != "")
                    {
                        // Each 'レ'-separated segment belongs to the button group with the same
                        // index, and its first character is compared with button Tags. For
                        // example, "AレレC" highlights the "A" button of group 0 and the "C" button
                        // of group 2, and skips group 1.
                        string[] arr = am.Split('レ');
                        for (int i = 0; i < arr.Length; i++)
                        {
                            if (arr[i] == "") { continue; }
                            string str = arr[i][0].ToString();
                            foreach (Button s in button_nuarr[i])
                            {
                                if (s.Tag.ToString() == str)
                                {
                                    s.BackColor = Color.GreenYellow;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void listView1_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Shows the selected student's name, taken from SubItems[0], in label2. Does nothing when
        /// the list is empty or has no selection.
        /// </summary>
        void set_student_name()
        {
            if (listView1.Items.Count == 0)
            {
                return;
            }

            if (listView1.SelectedItems.Count == 0)
            {
                return;
            }

            if (listView1.SelectedItems[0].Index != -1)
            {
                label2.Text = listView1.SelectedItems[0].SubItems[0].Text;
            }
        }
        

        /// <summary>
        /// Comment mode hides the column at columnHeader2 (width 0) and shows the one at
        /// columnHeader4 (width 85); leaving the mode swaps them back. The grid is then refilled
        /// from the list view.
        /// </summary>
        private void checkBox_susul_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            if (cb.Checked)
            {
                cb.ForeColor = Color.Crimson;
                cb.Font = new Font(this.Font, FontStyle.Bold);
                panel_susul.Visible = true;
                columnHeader2.Width = 0;
                columnHeader4.Width = 85;
            }
            else
            {
                cb.ForeColor = Color.Black;
                cb.Font = new Font(this.Font, FontStyle.Regular);
                panel_susul.Visible = false;
                columnHeader2.Width = 85;
                columnHeader4.Width = 0;
            }
            input_result_to_datagridview_from_listview();
        }

        private void button15_Click(object sender, EventArgs e)
        {
            pre_st();
        }

        /// <summary>
        /// Moves to the previous student. The text box is committed into the current item first, so
        /// the move never loses typed text. Selecting the new row raises
        /// listView1_SelectedIndexChanged, which loads that student's comment into the text box.
        /// </summary>
        private void pre_st()
        {
            if (listView1.Items.Count == 0)
            {
                return;
            }

            // Plays the navigation sound when checkBox1 is ticked; playback errors are ignored.
            if (checkBox1.Checked)
            {
                try { sp.Play(); } catch { }
            }

            // With no selection, the text is written to the row recorded in pre_listView1_idx and
            // that row is reselected, so SelectedItems[0] below is valid.
            if (listView1.SelectedItems.Count == 0)
            {
                listView1.Items[pre_listView1_idx].SubItems[3].Text = textBox_susul.Text;
                listView1.Items[pre_listView1_idx].Selected = true;
            }
            else
            {
                listView1.SelectedItems[0].SubItems[3].Text = textBox_susul.Text;
            }
            nnchanged = true;
            input_result_to_datagridview_from_listview();

            int g = listView1.SelectedItems[0].Index;
            // At the first row no move happens; the message is shown and focus stays where it is.
            if (g == 0)
            {
                show_popup_message("첫번째 학생입니다.", image_selection.완료);
                return;
            }
            else
            {
                int h = g - 1;
                listView1.Items[h].Selected = true;
                try { listView1.EnsureVisible(h); }
                catch { }

                if (checkBox_susul.Checked)
                {
                    textBox_susul.SelectionStart = textBox_susul.Text.Length;
                    textBox_susul.Focus();
                    textBox_susul.ScrollToCaret();
                }
                else
                {
                    listView1.Focus();
                }
            }
        }

        private void button16_Click(object sender, EventArgs e)
        {
            next_st();
        }

        /// <summary>
        /// Same commit-then-move steps as pre_st, but forward.
        /// </summary>
        private void next_st()
        {
            if (listView1.Items.Count == 0)
            {
                return;
            }

            if (checkBox1.Checked)
            {
                try { sp.Play(); } catch { }
            }

            if (listView1.SelectedItems.Count == 0)
            {
                listView1.Items[pre_listView1_idx].SubItems[3].Text = textBox_susul.Text;
                listView1.Items[pre_listView1_idx].Selected = true;
            }
            else
            {
                listView1.SelectedItems[0].SubItems[3].Text = textBox_susul.Text;
            }
            nnchanged = true;
            input_result_to_datagridview_from_listview();

            int g = listView1.SelectedItems[0].Index + 1;
            // The end is measured against namelist.Count, not the item count. For example, with 25
            // names and row 24 selected, g becomes 25, the last-student message appears, and no
            // move happens.
            if (g >= namelist.Count)
            {
                show_popup_message("가장 마지막 학생입니다.", image_selection.완료);
                return;
            }
            else
            {
                listView1.Items[g].Selected = true;
                try { listView1.EnsureVisible(g); }
                catch { }

                if (checkBox_susul.Checked)
                {
                    textBox_susul.SelectionStart = textBox_susul.Text.Length;
                    textBox_susul.Focus();
                    textBox_susul.ScrollToCaret();
                }
                else
                {
                    listView1.Focus();
                }
            }
        }

        /// <summary>
        /// Syncs the editor with the new selection: name label, comment text, pre_listView1_idx,
        /// and the highlight state of the cumulative-record buttons decoded from SubItems[4].
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {
                set_student_name();
                textBox_susul.Text = listView1.SelectedItems[0].SubItems[3].Text;
                // Recorded so later handlers can find this row again when the list loses its
                // selection.
                pre_listView1_idx = listView1.SelectedItems[0].Index;

                //nu수행평가 색칠
                ini_nubutton_color();
                // Resets every button first, so marks left over from the previous student do not
                // stay lit.
                string am = listView1.SelectedItems[0].SubItems[4].Text;
                if (am != "")
                {
                    string[] arr = am.Split('レ');

                    for (int i = 0; i < arr.Length; i++)
                    {
                        if (arr[i] != "")
                        {
                            string str = arr[i][0].ToString();
                            foreach (Button s in button_nuarr[i])
                            {
                                if (s.Tag.ToString() == str)
                                {
                                    s.BackColor = Color.GreenYellow;
                                    break;
                                }
                            }
                        }
                    }
                }

                if (checkBox_susul.Checked)
                {
                    textBox_susul.SelectionStart = textBox_susul.Text.Length;
                    textBox_susul.Focus();
                    textBox_susul.ScrollToCaret();
                }
                else
                {
                    listView1.Focus();
                }
            }
        }

        /// <summary>
        /// Sets every button in every group of button_nuarr to WhiteSmoke. The group click handlers
        /// treat this colour as "not selected".
        /// </summary>
        private void ini_nubutton_color()
        {
            for (int i = 0; i < button_nuarr.Count; i++)
            {
                foreach (Button s in button_nuarr[i])
                {
                    s.BackColor = Color.WhiteSmoke;
                }
            }
        }

        /// <summary>
        /// Opens the phrase window only while sff is null, so at most one stays open. The window
        /// reports phrases, and a closing signal, through DieaseUpdateEventMethod.
        /// </summary>
        private void button14_Click(object sender, EventArgs e)
        {
            if (sff == null)
            {
                sff = new inputsub_jnuu();
                sff.Ees_suhang = true;
                sff.Ees_hakgi = get_hakgi();
                sff.Ees_subj = get_selectsubj_listname();
                sff.FormSendEvent += new inputsub_jnuu.FormSendDataHandler(DieaseUpdateEventMethod);
                sff.Show();
            }
        }

        /// <summary>
        /// Receives text from the phrase window. An empty string is ignored, and "レ" means the
        /// window is gone, so sff is reset to allow reopening. Other text is appended to the
        /// comment unless it already appears anywhere in it as a substring.
        /// </summary>
        private void DieaseUpdateEventMethod(object arg)
        {
            string s = arg.ToString();
            if (s == "") { return; }
            if (s == "レ") { sff = null; return; }

            if (textBox_susul.Text.Contains(s))
            {
                show_popup_message("이미 같은 내용이 포함되어 있습니다.", image_selection.느낌표1);
                return;
            }

            if (textBox_susul.Text == "")
            {
                textBox_susul.Text = s;
            }
            else
            {
                // Joins sentences with one period. For example, "Good work.  " plus "Tries hard"
                // gives "Good work. Tries hard", because trailing spaces and every trailing '.'
                // are removed before ". " is added.
                textBox_susul.Text = textBox_susul.Text.Trim().TrimEnd('.') + ". " + s;
            }

            textBox_susul.SelectionStart = textBox_susul.Text.Length;
            textBox_susul.Focus();
            textBox_susul.ScrollToCaret();
            nnchanged = true;
        }

        /// <summary>
        /// Opens the example-sentence window once, for the table and prim of the selected
        /// assessment item, and clears sff2 through DieaseUpdateEventMethod2 when it closes.
        /// </summary>
        private void button17_Click(object sender, EventArgs e)
        {
            if (sff2 == null)
            {
                string[] starr = get_ayear_selectsubj_prim();

                sff2 = new edjindo2_form.ex_suhForm();
                sff2.Ee_subjtable = starr[0];
                sff2.Ee_prim = starr[1];
                sff2.FormSendEvent2 += new edjindo2_form.ex_suhForm.FormSendDataHandler(DieaseUpdateEventMethod2);
                sff2.Show();
            }
        }

        private void DieaseUpdateEventMethod2(object arg)
        {
            string s = arg.ToString();
            if (s == "") { return; }
            if (s == "レ") { sff2 = null; return; }
            // The phrase is normalised to end in exactly one period, for example "abc.." becomes
            // "abc.". The duplicate check below compares this normalised form.
            s = suff.conv_umi_to_im(s).Trim().TrimEnd('.') + ".";

            if (textBox_susul.Text.Contains(s))
            {
                show_popup_message("이미 같은 내용이 포함되어 있습니다.", image_selection.느낌표1);
                return;
            }

            if (textBox_susul.Text == "")
            {
                textBox_susul.Text = s;
            }
            else
            {
                textBox_susul.Text = textBox_susul.Text.Trim().TrimEnd('.') + ". " + s;
            }

            textBox_susul.SelectionStart = textBox_susul.Text.Length;
            textBox_susul.Focus();
            textBox_susul.ScrollToCaret();
            nnchanged = true;
        }

        private void button_aa_Click(object sender, EventArgs e)
        {
            Button bt = (Button)sender;
            click_sanjngha_susul(bt);
        }

        /// <summary>
        /// Appends the phrase stored in the button's Tag to the comment. It then writes the
        /// button's Text into SubItems[1] and the part of its Name after the first '_' into
        /// SubItems[2]. For example, a Name "x_y" gives "y". An empty Tag, which
        /// load_danmal_tooltip leaves for items with no text, does nothing.
        /// </summary>
        void click_sanjngha_susul(Button bt)
        {
            if (listView1.Items.Count == 0)
            {
                return;
            }

            string ss = bt.Tag.ToString();

            if (ss == "") { return; }

            // A phrase already in the comment stops the click before the result subitems are
            // changed.
            if (textBox_susul.Text.Contains(ss))
            {
                show_popup_message("이미 포함된 내용입니다.", image_selection.느낌표1);
                return;
            }

            if (textBox_susul.Text == "")
            {
                textBox_susul.Text = ss;
            }
            else
            {
                textBox_susul.Text = textBox_susul.Text.Trim().TrimEnd('.') + ". " + ss;
            }

            textBox_susul.SelectionStart = textBox_susul.Text.Length;
            textBox_susul.Focus();
            textBox_susul.ScrollToCaret();
            nnchanged = true;

            string r_name = bt.Text;
            string n_name = bt.Name.Split('_')[1];

            //수행평가 결과가 적용된다.
            int sel_idx = -1;
            // With no selection, the remembered row receives the result and is selected again.
            if (listView1.SelectedItems.Count == 0)
            {
                sel_idx = pre_listView1_idx;
                listView1.Items[pre_listView1_idx].Selected = true;
            }
            else
            {
                sel_idx = listView1.SelectedItems[0].Index;

            }

            if (sel_idx >= 0)
            {
                listView1.Items[sel_idx].SubItems[1].Text = r_name;
                listView1.Items[sel_idx].SubItems[2].Text = n_name;
            }
        }

        /// <summary>
        /// Loads the phrases for the selected assessment item from the local suh_s.mdb into the
        /// first pdan phrase buttons, as both Tag and tooltip. Columns are named "d" plus pdan plus
        /// the position. For example, pdan 3 reads d31, d32 and d33.
        /// </summary>
        void load_danmal_tooltip()
        {
            string[] starr = get_ayear_selectsubj_prim();

            OleDbConnection sConn2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=suh_s.mdb");
            sConn2.Open();

            for (int i = 0; i < pdan; i++)
            {
                int curn = i + 1;
                string cur_f = "d" + pdan.ToString() + curn.ToString();

                string mestr = "";

                // The table name and prim come from get_ayear_selectsubj_prim as starr[0] and
                // starr[1]. If no row matches, mestr stays empty.
                OleDbCommand aCmd2 = new OleDbCommand("Select " + cur_f + " From " + starr[0] + " Where prim = " + starr[1], sConn2);
                OleDbDataReader ssReader = aCmd2.ExecuteReader();
                while (ssReader.Read())
                {
                    mestr = ssReader[0].ToString();
                    break;
                }
                ssReader.Close();

                // Non-empty phrases are normalised to end in exactly one period, matching the form
                // DieaseUpdateEventMethod2 produces.
                if (mestr != "")
                {
                   mestr = suff.conv_umi_to_im(mestr).Trim().TrimEnd('.') + ".";
                }

                susulmal_button[i].Tag = mestr;
                toolTip1.SetToolTip(susulmal_button[i], mestr);
            }
            sConn2.Close();
        }

        /// <summary>
        /// Key value 112 is F1, which moves to the previous student, and 113 is F2, which moves to
        /// the next. Both commit the text box first.
        /// </summary>
        private void textBox_susul_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 112)
            {
                pre_st();
            }
            else if (e.KeyValue == 113)
            {
                next_st();
            }
        }

        /// <summary>
        /// Leaving the comment box commits its text into the current item, or into the remembered
        /// row when nothing is selected, and refreshes the grid.
        /// </summary>
        private void textBox_susul_Leave(object sender, EventArgs e)
        {
            if (listView1.Items.Count == 0)
            {
                return;
            }

            if (listView1.SelectedItems.Count == 0)
            {
                listView1.Items[pre_listView1_idx].SubItems[3].Text = textBox_susul.Text;
                listView1.Items[pre_listView1_idx].Selected = true;
            }
            else
            {
                listView1.SelectedItems[0].SubItems[3].Text = textBox_susul.Text;
            }
            nnchanged = true;
            input_result_to_datagridview_from_listview();
        }

        /// <summary>
        /// Keeps comment mode and cumulative-record mode exclusive by unticking the other box. It
        /// then stores the mode in suh.ini under suhang/susul as "0" (neither), "1" (comment) or
        /// "2" (cumulative record) and redraws the grid.
        /// </summary>
        private void checkBox_susul_Click(object sender, EventArgs e)
        {
            if (checkBox_nu.Checked) { checkBox_nu.Checked = false; }
            string who = "0";
            if (checkBox_susul.Checked) { who = "1"; }
            else if (checkBox_nu.Checked) { who = "2"; }
            inicls.IniControl.setIni(".\\suh.ini", "suhang", "susul", who);
            input_result_to_datagridview("",-1);
            if (checkBox_susul.Checked)
            {
                textBox_susul.SelectionStart = textBox_susul.Text.Length;
                textBox_susul.Focus();
                textBox_susul.ScrollToCaret();
            }
            else
            {
                listView1.Focus();
            }

            set_toolstriplabel2_show();
        }

        /// <summary>
        /// Mirror of checkBox_susul_Click: unticks comment mode, then stores the same three-valued
        /// mode and redraws.
        /// </summary>
        private void checkBox_nu_Click(object sender, EventArgs e)
        {
            if (checkBox_susul.Checked) { checkBox_susul.Checked = false; }
            string who = "0";
            if (checkBox_susul.Checked) { who = "1"; }
            else if (checkBox_nu.Checked) { who = "2"; }
            inicls.IniControl.setIni(".\\suh.ini", "suhang", "susul", who);
            input_result_to_datagridview("",-1);
            if (checkBox_susul.Checked)
            {
                textBox_susul.SelectionStart = textBox_susul.Text.Length;
                textBox_susul.Focus();
                textBox_susul.ScrollToCaret();
            }
            else
            {
                listView1.Focus();
            }

            set_toolstriplabel2_show();
        }

        /// <summary>
        /// Restyles the box, refills the grid, and shows panel_nu, which holds the
        /// cumulative-record buttons, only while the box is ticked.
        /// </summary>
        private void checkBox_nu_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            if (cb.Checked)
            {
                cb.ForeColor = Color.Crimson;
                cb.Font = new Font(this.Font, FontStyle.Bold);
            }
            else
            {
                cb.ForeColor = Color.Black;
                cb.Font = new Font(this.Font, FontStyle.Regular);
            }
            input_result_to_datagridview_from_listview();
            //누가기록 사용을 위한 버튼

            set_nudan(cb.Checked);
            
        }

        void set_nudan(bool jj)
        {
            if (jj)
            {
                panel_nu.Visible = true;
            }
            else
            {
                panel_nu.Visible = false;

            }
        }

        /// <summary>
        /// Group 1 of the cumulative-record buttons acts as a toggleable single choice. Clicking an
        /// unselected (WhiteSmoke) button makes it the only highlighted one in button_nuarr1;
        /// clicking a highlighted button clears the whole group. The new state is then saved into
        /// the list item by save_nudan_listview.
        /// </summary>
        private void button_1a_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes mf when the applyall flag is set; any error while closing is ignored. The
                // flag is cleared at the end of the handler.
                if (applyall) { mf.Close(); }
            }
            catch { }

            bool kk = false;
            Button bt = (Button)sender;
            if (bt.BackColor == Color.WhiteSmoke) { kk = true; }

            foreach (Button s in button_nuarr1)
            {
                s.BackColor = Color.WhiteSmoke;
            }

            if (kk)
            {
                bt.BackColor = Color.GreenYellow;
            }

            save_nudan_listview(bt);
            if (checkBox_susul.Checked)
            {
                textBox_susul.SelectionStart = textBox_susul.Text.Length;
                textBox_susul.Focus();
                textBox_susul.ScrollToCaret();
            }
            else
            {
                listView1.Focus();
            }
            applyall = false;
        }

        /// <summary>
        /// Same toggle for group 2 (button_nuarr2).
        /// </summary>
        private void button_1b_Click(object sender, EventArgs e)
        {
            try
            {
                if (applyall) { mf.Close(); }
            }
            catch { }

            bool kk = false;
            Button bt = (Button)sender;
            if (bt.BackColor == Color.WhiteSmoke) { kk = true; }

            foreach (Button s in button_nuarr2)
            {
                s.BackColor = Color.WhiteSmoke;
            }

            if (kk)
            {
                bt.BackColor = Color.GreenYellow;
            }

            save_nudan_listview(bt);
            if (checkBox_susul.Checked)
            {
                textBox_susul.SelectionStart = textBox_susul.Text.Length;
                textBox_susul.Focus();
                textBox_susul.ScrollToCaret();
            }
            else
            {
                listView1.Focus();
            }
            applyall = false;
        }

        /// <summary>
        /// Same toggle for group 3 (button_nuarr3).
        /// </summary>
        private void button_1c_Click(object sender, EventArgs e)
        {
            try
            {
                if (applyall) { mf.Close(); }
            }
            catch { }

            bool kk = false;
            Button bt = (Button)sender;
            if (bt.BackColor == Color.WhiteSmoke) { kk = true; }

            foreach (Button s in button_nuarr3)
            {
                s.BackColor = Color.WhiteSmoke;
            }

            if (kk)
            {
                bt.BackColor = Color.GreenYellow;
            }
            save_nudan_listview(bt);
            if (checkBox_susul.Checked)
            {
                textBox_susul.SelectionStart = textBox_susul.Text.Length;
                textBox_susul.Focus();
                textBox_susul.ScrollToCaret();
            }
            else
            {
                listView1.Focus();
            }
            applyall = false;
        }
    }
}
