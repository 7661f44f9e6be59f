/*
 * Drives a Windows Forms grid of activity lessons and the changche_h.mdb Access file behind it. It
 * reselects cells after a reload, numbers rows that share a Column1 value, shows per-grade
 * standard hours in the status bar, saves window placement in the registry, and copies the file
 * between the working folder, a temp copy, a per-user folder and a shared cloud location. ee_ayear
 * drives most branches: "0" handles whole tables, while "1" to "6" limits merges and pruning to
 * that grade's y1–y6 flag column and to classes whose first character is that digit. Cloud upload,
 * download and delete all check the login first and use one fixed remote name joined to gong_time
 * from inis.ini. update_hakyunnae reads changed_subjlist, and set_toolstrip_label reads the arrays
 * that load_hak_changche_gijusisu fills, so those must be filled first.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.sm_hml_maker;
using dravalio.schoolmaster.simple_hy;
using dravalio.kju_datagridview;
using dravalio.schoolmaster.inicls;
using dravalio.web_hamsu;
using System.Linq;
using dravalio.schoolmaster.kjuclass;
namespace dravalio.schoolmaster.edjindo2_form3
{
    public partial class edjindo : Form
    { 
        /// <summary>
        /// Reloads the grid through set_chasi_all(false) and load_data(), then restores the scroll
        /// position and a rectangular cell selection, since the reload would otherwise lose both.
        /// </summary>
        private void set_chasi_all_withcell()
        {
            // 9999 is a sentinel meaning "do not restore the scroll position"; it stays in place
            // when the grid has one row or none.
            int toprow = 9999;
            if (dataGridView1.RowCount > 1)
            {
                toprow = dataGridView1.FirstDisplayedScrollingRowIndex;
            }

            int row1 = 0;
            int row2 = 0;
            int col1 = 0;
            int col2 = 0;
            // With no selected cells, row1..row2 and col1..col2 stay 0..0, so the loop below
            // selects only cell (0,0) after the reload.
            if (dataGridView1.SelectedCells.Count > 0)
            {
                List<int> selectedcells = new List<int>();
                var ggg8 = dataGridView1.SelectedCells;
                for (int a = 0; a < ggg8.Count; a++)
                {
                    // Each cell becomes one integer built from the text of its row index followed
                    // by the text of its column index, so sorting the list orders cells by row and
                    // then by column.
                    selectedcells.Add(int.Parse(conv_threeint((int)ggg8[a].RowIndex) + conv_threeint((int)ggg8[a].ColumnIndex)));
                }
                selectedcells.Sort();
                string strscell = selectedcells[0].ToString();
                // The row is read from characters 1–3 and the column from characters 5–7 of the
                // number's text, so this relies on conv_threeint producing text in which those
                // positions hold the indices; characters 0 and 4 are skipped.
                row1 = int.Parse(strscell[1].ToString() + strscell[2].ToString() + strscell[3].ToString());
                col1 = int.Parse(strscell[5].ToString() + strscell[6].ToString() + strscell[7].ToString());

                // The last element after sorting gives the far corner; the first and last cells
                // together bound the rectangle that is reselected.
                string strecell = selectedcells[selectedcells.Count - 1].ToString();
                row2 = int.Parse(strecell[1].ToString() + strecell[2].ToString() + strecell[3].ToString());
                col2 = int.Parse(strecell[5].ToString() + strecell[6].ToString() + strecell[7].ToString());
            }
            // The corners are saved before this reload because the reload replaces the grid rows
            // and drops the current selection.
            set_chasi_all(false);
            load_data();
            // An empty catch swallows index errors when the reloaded grid has fewer rows or
            // columns than the saved rectangle, leaving any cells already selected.
            try
            {
                for (int a = row1; a <= row2; a++)
                {
                    for (int b = col1; b <= col2; b++)
                    {
                        dataGridView1.Rows[a].Cells[b].Selected = true;
                    }
                }
            }
            catch
            {
            }
            // The scroll position is set last, after the selection, so the grid ends with the same
            // top row as before the reload.
            if (toprow != 9999)
            {
                dataGridView1.FirstDisplayedScrollingRowIndex = toprow;
            }
        }
        /// <summary>
        /// Fills Column5 with a running number and Column6 with the group size for every non-gray
        /// row, grouping rows by their Column1 text. For example, Column1 values A, B, A, A give
        /// rows 0, 2 and 3 the pairs 1/3, 2/3, 3/3 and row 1 the pair 1/1. isnotloading is false
        /// while this runs and is set back to true only when every group has been numbered.
        /// </summary>
        private void set_chasi_with_gridview()
        {
            set_dg_backcolor();
            set_selected_hakyun();
            isnotloading = false;
            string sub = "";
            List<int> sribun = new List<int>(100);
            int lo = 0;
            int nsribun = 0;
            // The last grid row is left out of every pass below.
            int ddrowcount = dataGridView1.Rows.Count - 1;
            for (int j = 0; j < ddrowcount; j++)
            {
                // Rows with an empty Column1 count as already numbered (1 of 1), and the other
                // rows are cleared, so the search below only finds rows still waiting for a
                // number. Gray rows are cleared here and skipped by every later pass, so they keep
                // empty numbers.
                if (dataGridView1["Column1", j].FormattedValue.ToString() == "" && dataGridView1.Rows[j].DefaultCellStyle.BackColor != Color.Gray)
                {
                    dataGridView1["Column5", j].Value = "1";
                    dataGridView1["Column6", j].Value = "1";
                }
                else
                {
                    dataGridView1["Column5", j].Value = "";
                    dataGridView1["Column6", j].Value = "";
                }
            }
            // Each pass numbers one distinct Column1 value. lo caps the loop at 1001 passes; if it
            // stops on the cap, the method returns with isnotloading still false.
            do
            {
                lo++;
                sub = "";
                for (int j = 0; j < ddrowcount; j++)
                {
                    // Finds the first row whose Column5 is still empty; its Column1 text becomes
                    // the group numbered in this pass.
                    if (dataGridView1["Column5", j].FormattedValue.ToString() == "" && dataGridView1.Rows[j].DefaultCellStyle.BackColor != Color.Gray)
                    {
                        sub = dataGridView1["Column1", j].FormattedValue.ToString();
                        break;
                    }
                }
                // No unnumbered row is left, so numbering is complete and the loading flag is
                // restored.
                if (sub == "")
                {
                    isnotloading = true;
                    return;
                }
                sribun.Clear();
                // Index 0 holds a placeholder so that sribun[a] for a = 1..n is the a-th row of
                // the group and the numbers start at 1.
                sribun.Add(0);
                for (int j = 0; j < ddrowcount; j++)
                {
                    if (dataGridView1["Column1", j].FormattedValue.ToString() == sub && dataGridView1.Rows[j].DefaultCellStyle.BackColor != Color.Gray)
                    {
                        sribun.Add(j);
                    }
                }

                // The group size excludes the placeholder; a group of three matching rows gives
                // sribun = [0, r1, r2, r3] and nsribun = 3.
                nsribun = sribun.Count - 1;
                for (int a = 1; a < sribun.Count; a++)
                {
                    dataGridView1["Column5", sribun[a]].Value = a;
                    dataGridView1["Column6", sribun[a]].Value = nsribun;
                }
            } while (lo <= 1000);
        }
        /// <summary>
        /// Writes the semester, the selected activity and the standard hours for each of grades 1
        /// to 6 into the status labels. Nothing is changed when the first label is already hidden
        /// or ee_goga is set.
        /// </summary>
        private void set_toolstrip_label()
        {
            if (!toolStripStatusLabel1.Visible)
            {
                return;
            }
            if (ee_goga)
            {
                return;
            }

            // -1 in the first cell of the grade-1 table hides all seven labels. Because the first
            // check returns while label 1 is hidden, they stay hidden on later calls.
            if (ch_sisu_1y[0][0] == -1)
            {
                toolStripStatusLabel1.Visible = toolStripStatusLabel2.Visible = toolStripStatusLabel3.Visible = toolStripStatusLabel4.Visible = toolStripStatusLabel5.Visible =  toolStripStatusLabel6.Visible =  toolStripStatusLabel7.Visible = false;
                return;
            }

            // The semester from hakgii() is turned into a zero-based index into the first
            // dimension of each grade table; semester 1 reads row 0.
            int yy = int.Parse(this.hakgii()) - 1;

            toolStripStatusLabel1.Text = "☞ " + this.hakgii() + "학기 " + comboBox2.Text +" 학교기준시수: ";
            // For this activity only grades 3 to 6 are shown, and the grade 1 and 2 labels are
            // blanked.
            if (comboBox2.Text == "봉사활동")
            {
                toolStripStatusLabel2.Text = "";
                toolStripStatusLabel3.Text = "";
                toolStripStatusLabel4.Text = "▶3학년: " + ch_sisu_3y[yy][comboBox2.SelectedIndex].ToString();
                toolStripStatusLabel5.Text = "▶4학년: " + ch_sisu_4y[yy][comboBox2.SelectedIndex].ToString();
                toolStripStatusLabel6.Text = "▶5학년: " + ch_sisu_5y[yy][comboBox2.SelectedIndex].ToString();
                toolStripStatusLabel7.Text = "▶6학년: " + ch_sisu_6y[yy][comboBox2.SelectedIndex].ToString();

                return;
            }
            if (comboBox2.Text == "진로활동")
            {
                // For this activity the grade 1 and 2 tables are read one column to the left of
                // the combo index, while grades 3 to 6 use the index as is. If the item is at
                // index 3, grades 1–2 read column 2 and grades 3–6 read column 3.
                toolStripStatusLabel2.Text = "▶1학년: " + ch_sisu_1y[yy][comboBox2.SelectedIndex - 1].ToString();
                toolStripStatusLabel3.Text = "▶2학년: " + ch_sisu_2y[yy][comboBox2.SelectedIndex - 1].ToString();
                toolStripStatusLabel4.Text = "▶3학년: " + ch_sisu_3y[yy][comboBox2.SelectedIndex].ToString();
                toolStripStatusLabel5.Text = "▶4학년: " + ch_sisu_4y[yy][comboBox2.SelectedIndex].ToString();
                toolStripStatusLabel6.Text = "▶5학년: " + ch_sisu_5y[yy][comboBox2.SelectedIndex].ToString();
                toolStripStatusLabel7.Text = "▶6학년: " + ch_sisu_6y[yy][comboBox2.SelectedIndex].ToString();
                return;
            }

            toolStripStatusLabel2.Text = "▶1학년: " + ch_sisu_1y[yy][comboBox2.SelectedIndex].ToString();
            toolStripStatusLabel3.Text = "▶2학년: " + ch_sisu_2y[yy][comboBox2.SelectedIndex].ToString();
            toolStripStatusLabel4.Text = "▶3학년: " + ch_sisu_3y[yy][comboBox2.SelectedIndex].ToString();
            toolStripStatusLabel5.Text = "▶4학년: " + ch_sisu_4y[yy][comboBox2.SelectedIndex].ToString();
            toolStripStatusLabel6.Text = "▶5학년: " + ch_sisu_5y[yy][comboBox2.SelectedIndex].ToString();
            toolStripStatusLabel7.Text = "▶6학년: " + ch_sisu_6y[yy][comboBox2.SelectedIndex].ToString();
        }
        /// <summary>
        /// Loads the six per-grade standard-hour tables from gsisup.mdb over one shared connection,
        /// passing grade numbers "1" to "6" as text. It must run before set_toolstrip_label, which
        /// indexes these arrays.
        /// </summary>
        private void load_hak_changche_gijusisu()
        {
            g_siilsu_get.Form1 aa = new g_siilsu_get.Form1(1);
            OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=gsisup.mdb");
            conn.Open();
            ch_sisu_1y = aa.get_school_psisu_changche_yung("1", conn);
            ch_sisu_2y = aa.get_school_psisu_changche_yung("2", conn);
            ch_sisu_3y = aa.get_school_psisu_changche_yung("3", conn);
            ch_sisu_4y = aa.get_school_psisu_changche_yung("4", conn);
            ch_sisu_5y = aa.get_school_psisu_changche_yung("5", conn);
            ch_sisu_6y = aa.get_school_psisu_changche_yung("6", conn);
            conn.Close();
        }
        /// <summary>
        /// Maps the four single-character area codes to indexes 0 to 3; any other text, including
        /// an empty string, gives 4. For example, "봉" returns 2.
        /// </summary>
        private int get_youngindex(string youngyuk)
        {
            if (youngyuk == "자") return 0;
            if (youngyuk == "동") return 1;
            if (youngyuk == "봉") return 2;
            if (youngyuk == "진") return 3;
            return 4;
        }

        /// <summary>
        /// Stores the window position, size and maximized flag as DWORD values under
        /// HKCU\RegSetting, creating the key when it is missing. Any failure is swallowed, so
        /// saving never stops the caller.
        /// </summary>
        private void save_regi()
        {
            try
            {
                // A minimized window is not saved, so its position and size do not replace the
                // last normal values.
                if (this.WindowState == FormWindowState.Minimized)
                {
                    return;
                }
                RegistryKey regkey = Registry.CurrentUser.OpenSubKey(this.RegSetting, true);
                if (regkey == null)
                {
                    regkey = Registry.CurrentUser.CreateSubKey(this.RegSetting);
                }
                int positionX = 10;
                int positionY = 10;
                try
                {
                    positionX = this.Location.X;
                    positionY = this.Location.Y;
                }
                catch
                {
                    positionX = 10;
                    positionY = 10;
                }

                // Coordinates past 1000 horizontally or 600 vertically are reset to 10, the same
                // limits load_regi uses. Size is stored without these limits.
                if (positionX > 1000)
                {
                    positionX = 10;
                }
                if (positionY > 600)
                {
                    positionY = 10;
                }

                regkey.SetValue("positionX", positionX, RegistryValueKind.DWord);
                regkey.SetValue("positionY", positionY, RegistryValueKind.DWord);
                regkey.SetValue("sizeX", this.Size.Width, RegistryValueKind.DWord);
                regkey.SetValue("sizeY", this.Size.Height, RegistryValueKind.DWord);
                // The flag is written as 1 or 0 on every save, so a window that is no longer
                // maximized clears an earlier 1.
                if (this.WindowState == FormWindowState.Maximized)
                {
                    regkey.SetValue("max", 1, RegistryValueKind.DWord);
                }
                else
                {
                    regkey.SetValue("max", 0, RegistryValueKind.DWord);
                }
                regkey.Close();
            }
            catch { }
        }

        /// <summary>
        /// Restores the placement written by save_regi. Position, size and the maximized flag each
        /// sit in their own try block, so a missing or bad value in one keeps the form's current
        /// value for that part without blocking the others.
        /// </summary>
        private void load_regi()
        {
            RegistryKey regkey = Registry.CurrentUser.OpenSubKey(RegSetting);
            if (regkey != null)
            {
                int screenx = Screen.PrimaryScreen.Bounds.Width;
                int screeny = Screen.PrimaryScreen.Bounds.Height;
                try
                {
                    int locationX = 10;
                    int locationY = 10;

                    // GetValue returns null for a missing name, so ToString throws and the catch
                    // keeps the form's current position.
                    string xpos = regkey.GetValue("positionX").ToString();
                    string ypos = regkey.GetValue("positionY").ToString();
                    // Text of five or more characters, such as "-32000", is not parsed, and the
                    // defaults of 10 are used instead.
                    if (xpos.Length < 5 && ypos.Length < 5)
                    {
                        locationX = int.Parse(regkey.GetValue("positionX").ToString());
                        locationY = int.Parse(regkey.GetValue("positionY").ToString());
                    }
                    if (locationX > 1000)
                    {
                        locationX = 10;
                    }
                    if (locationY > 600)
                    {
                        locationY = 10;
                    }
                    // The position is applied only when it lies within the primary screen's width
                    // and height; StartPosition must be Manual or the form ignores Location.
                    if (locationX < screenx && locationY < screeny)
                    {
                        this.StartPosition = FormStartPosition.Manual;
                        this.Location = new Point(locationX, locationY);
                    }
                }
                catch
                {
                }
                try
                {
                    string xxx = regkey.GetValue("sizeX").ToString();
                    string yyy = regkey.GetValue("sizeY").ToString();
                    int sizex = this.Width;
                    int sizey = this.Height;
                    if (xxx.Length < 5 && yyy.Length < 5)
                    {
                        sizex = int.Parse(xxx);
                        sizey = int.Parse(yyy);
                    }
                    // A size is applied only when both sides are over 100 pixels and smaller than
                    // the primary screen, so a tiny or oversized saved window is not restored.
                    if (sizex < screenx && sizey < screeny && sizex > 100 && sizey > 100)
                    {
                        this.Size = new Size(sizex, sizey);
                    }
                }
                catch
                {
                }
                try
                {
                    // The DWORD comes back boxed as an int; a missing value is null, the cast
                    // throws and the window state is left unchanged.
                    if ((int)regkey.GetValue("max") == 1)
                    {
                        this.WindowState = FormWindowState.Maximized;
                    }
                }
                catch
                {
                }
                regkey.Close();
            }
        }

        /// <summary>
        /// Copies a database file from the working folder into the per-user folder under the same
        /// name, overwriting any copy already there.
        /// </summary>
        private void copy_db_to_user(string dbname)
        {
            string copyfilename = dbname;
            // The folder is resolved only while user_dir is empty, so the first call fixes it for
            // later ones; for grade "0" it comes from the login user entry in usd.ini, otherwise
            // it is "bin2", which is created when absent.
            if (user_dir == "")
            {
                if (ee_ayear == "0")
                {
                    user_dir = IniControl.getIni(@".\usd.ini", "login", "user");
                }
                else
                {
                    user_dir = "bin2";
                    if (Directory.Exists(user_dir) == false)
                    {
                        Directory.CreateDirectory(user_dir);
                    }
                }
            }

            string filename = user_dir + "\\" + dbname;
            File.Copy(copyfilename, filename, true);
        }

        /// <summary>
        /// The source folder is resolved every call, and it is "bin2" when ee_ayear is not "0",
        /// the same folder copy_db_to_user writes to.
        /// </summary>
        private void copy_db_form_user(string dbname)
        {
            if (ee_ayear == "0")
            {
                user_dir = IniControl.getIni(@".\usd.ini", "login", "user");
            }
            else
            {
                user_dir = "bin2";
                if (Directory.Exists(user_dir) == false)
                {
                    Directory.CreateDirectory(user_dir);
                }
            }

            // The copy runs from the user folder back into the working folder and overwrites the
            // working copy.
            string transfilename = user_dir + "\\" + dbname;
            string dbfilename = dbname;

            File.Copy(transfilename, dbfilename, true);

        }

        /// <summary>
        /// Fills the cloud menu labels and then opens the menu just right of and above the release
        /// point, in coordinates relative to the clicked button.
        /// </summary>
        private void button_cloud_MouseUp(object sender, MouseEventArgs e)
        {
            Button mb = (Button)sender;
            set_cloude_menu_text();
            Point a = new Point(e.X + 7, e.Y - 20);
            this.contextMenuStrip3.Show(mb, a);
        }

        /// <summary>
        /// Sets the three cloud menu captions; it runs on each button release before the menu is
        /// shown.
        /// </summary>
        private void set_cloude_menu_text()
        {
            this.올리기학교공유창체진도표ToolStripMenuItem.Text = "올리기 - 학교 전체 공유 (창체 진도표)";
            this.내려받기학교공유창체진도표ToolStripMenuItem.Text = "내려받기 - 학교 전체 공유 (창체 진도표)";
            this.학교공유삭제ToolStripMenuItem.Text = "학교 전체 공유 창체 진도표삭제";
        }

        /// <summary>
        /// Assigns icons from the .\imag folder to the cloud menu items and to several other menu
        /// items.
        /// </summary>
        private void set_cloude_buttonimage()
        {
            this.학교공유삭제ToolStripMenuItem.Image = img(@".\imag\Remove");
            this.올리기학교공유창체진도표ToolStripMenuItem.Image = img(@".\imag\web_up_arrow");
            this.내려받기학교공유창체진도표ToolStripMenuItem.Image = img(@".\imag\web_down_arrow");
            this.미리보기ToolStripMenuItem.Image = img(@".\imag\hwp0");
            this.불러오기기존자료보존ToolStripMenuItem.Image = img(@".\imag\pink01_down");
            this.불러오기기존자료삭제하고ToolStripMenuItem.Image = img(@".\imag\web_down_arrow");
            this.다른과목으로복사하기ToolStripMenuItem.Image = img(@".\imag\pink05_next");
            this.선택차시복제해서추가ToolStripMenuItem.Image = img(@".\imag\c_fadd");
        }

        /// <summary>
        /// Asks for confirmation and then uploads the local file to the shared cloud location.
        /// </summary>
        private void 올리기학교공유창체진도표ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string msg = "설정한 창체 진도표를 학교 전체 공유 클라우드에 올리겠습니까?";
            kjuclass.Form1 pop33 = new kjuclass.Form1(2, true, msg, "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.BASE1);
            pop33.kju_margin_x = 20;
            pop33.kju_image_view = true;
            pop33.kju_image_size = new Size(40, 40);
            pop33.kju_image = kjuclass.Form1.image_selection.QUES_updown;
            pop33.kju_Parent_location = this.Location;
            pop33.kju_Parent_size = this.Size;
            pop33.kju_X_move = -10;
            DialogResult dialogaa = pop33.ShowDialog();
            // Only No and Cancel stop here; Yes, and any other result, go on to the upload.
            if (dialogaa == DialogResult.Yes)
            {
            }
            else if (dialogaa == DialogResult.No)
            {
                return;
            }
            else if (dialogaa == DialogResult.Cancel)
            {
                return;
            }
            pop33.Dispose();
            upload_changche_cloud();
        }

        /// <summary>
        /// Uploads the whole local changche_h.mdb, replacing the shared file, as opposed to
        /// upload_changche_cloud2, which merges one grade into the shared copy first.
        /// </summary>
        private void upload_changche_cloud()
        {
            smhamsu.Class1 cse2 = new smhamsu.Class1();
            if (cse2.loginuserok() == false)
            {
                return;
            }
            // gong_time is used as the remote location prefix; the same value joined to the file
            // name is what file_exist checks elsewhere.
            string gong_time = IniControl.getIni(@".\inis.ini", "server", "gong_time");
            // The remote name is fixed, so every upload, download and delete in this form works on
            // one shared file.
            string wname = "0학기-" + "0-" + "창체";
            List<String> subts55 = new List<string>();
            subts55.Add(wname);
            dravalio.web_hamsu.Form1 down66 = new dravalio.web_hamsu.Form1();
            // The staging folder is cleared so only this one file is zipped up; it is deleted
            // only when it already exists.
            if (Directory.Exists(@".\webup"))
            {
                Directory.Delete(@".\webup", true);
            }
            Directory.CreateDirectory(@".\webup");
            string gon = @".\webup" + "\\" + wname;
            // The staged copy carries the remote name rather than the database's own name, because
            // the same list is passed as both the local and remote names.
            File.Copy("changche_h.mdb", gon, true);
            bool upsucc = down66.up_file_zip_from_webdup(gong_time, subts55, "0", subts55, false, "클라우드에 학교공유 진도표를 올리는 중입니다.", "학교공유 진도표를 클라우드에 성공적으로 올렸습니다.");
            // A successful upload clears jucha_changed and sets closeok, so the form is treated as
            // saved.
            if (upsucc == true)
            {
                show_popup_message("성공적으로 학교공유 진도표를 클라우드에 올렸습니다.   ", (kjuclass.Form1.image_selection)0);
                jucha_changed = false;
                this.closeok = true;
            }
            else
            {
                show_popup_message("학교공유 진도표를 클라우드에 올리는데 실패했습니다.   ", (kjuclass.Form1.image_selection)5);
            }
        }

        /// <summary>
        /// Uploads while keeping other grades' data. It downloads the shared file, merges this
        /// grade's rows from the local file into the downloaded copy, and uploads that. When no
        /// shared file exists yet, the local file is uploaded as is.
        /// </summary>
        private void upload_changche_cloud2()
        {
            smhamsu.Class1 cse2 = new smhamsu.Class1();
            if (cse2.loginuserok() == false)
            {
                return;
            }

            string gong_time = IniControl.getIni(@".\inis.ini", "server", "gong_time");
            string dofilename = "0학기-" + "0-" + "창체";
            List<String> subts55 = new List<string>();
            subts55.Add(dofilename);
            dravalio.web_hamsu.Form1 down66 = new dravalio.web_hamsu.Form1();
            bool down_succ = false;
            if (down66.down_file_fromweb(gong_time, @".\webdown\", subts55, subts55, true, "0") == true)
            {
                // The downloaded file becomes temp\changche_h.mdb, the target that
                // update_hakyunnae(false) writes into.
                File.Copy(@"webdown\" + dofilename, @"temp\changche_h.mdb", true);
                down_succ = true;
            }
            else
            {
                // A failed download while the remote file exists stops the upload, so the local
                // file never overwrites a shared copy that could not be merged. A missing remote
                // file goes on with down_succ false.
                if (down66.file_exist(gong_time + dofilename) == true)
                {
                    show_popup_message("학교공유 진도표를 올리는 데 실패했습니다.", (kjuclass.Form1.image_selection)2);
                    down66.Dispose();
                    return;
                }

            }
            // update_hakyunnae(false) writes the tables listed in changed_subjlist from the local
            // file into the temp copy.
            if (down_succ == true)
            {
                update_hakyunnae(false);
            }

            if (Directory.Exists(@".\webup"))
            {
                Directory.Delete(@".\webup", true);
            }
            Directory.CreateDirectory(@".\webup");

            string gon = @".\webup" + "\\" + dofilename;
            // The merged temp copy is uploaded after a download; otherwise the plain local file
            // is.
            if (down_succ == true)
            {
                File.Copy(@"temp\changche_h.mdb", gon, true);
            }
            else
            {
                File.Copy(@"changche_h.mdb", gon, true);
            }

            bool upsucc = down66.up_file_zip_from_webdup(gong_time, subts55, "0", subts55, false, "클라우드에 진도표를 올리는 중입니다.", "지도표를 클라우드에 성공적으로 올렸습니다.");
            if (upsucc == true)
            {
                show_popup_message("성공적으로 학교공유 진도표를 클라우드에 올렸습니다.   ", (kjuclass.Form1.image_selection)0);
                jucha_changed = false;
                this.closeok = true;
            }
            else
            {
                show_popup_message("학교공유 진도표를 클라우드에 올리는데 실패했습니다.   ", (kjuclass.Form1.image_selection)5);
            }
        }

        /// <summary>
        /// Chooses the merge: grade "0" copies whole tables, and any other grade merges only that
        /// grade's rows.
        /// </summary>
        private void update_hakyunnae(bool bokgu)
        {
            if (ee_ayear == "0")
            {
                update_hakyunnae0(bokgu);
            }
            else
            {
                update_hakyunnae2(bokgu);
            }
        }

        /// <summary>
        /// Replaces one grade's rows in each table of changed_subjlist. With bokgu false the target
        /// is temp\changche_h.mdb and the source is changche_h.mdb; with bokgu true the two are
        /// swapped. After the copy, sno is renumbered 1..n in each table.
        /// </summary>
        private void update_hakyunnae2(bool bokgu)
        {
            string cnstr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=temp\\\\" + "changche_h.mdb";
            if (bokgu)
            {
                cnstr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "changche_h.mdb";
            }
            OleDbConnection ConnecToACCESS = new OleDbConnection(cnstr);
            ConnecToACCESS.Open();
            string nsql = "";
            foreach (String subt in this.changed_subjlist)
            {
                // Clears this grade's flag on every target row, so rows shared with other grades
                // survive with the flag off.
                nsql = "update " + subt + " set " + "y" + ee_ayear + " = " + "'0'";
                OleDbCommand cmd2 = new OleDbCommand(nsql, ConnecToACCESS);
                cmd2.ExecuteNonQuery();
                // Rows whose six flags are now all '0' belonged only to this grade and are
                // removed.
                nsql = "delete from " + subt + " where y1 = '0' and y2 = '0' and y3 = '0' and y4 = '0' and y5 = '0' and y6 = '0'";
                cmd2 = new OleDbCommand(nsql, ConnecToACCESS);
                cmd2.ExecuteNonQuery();
                // With otherdell false this removes classes starting with this grade's digit from
                // mdhban, dropping empty entries and their sgno values.
                dell_other_hakyunmmdd(subt, false, ConnecToACCESS);

                string mat = "";
                // The Columns schema rowset is filtered to this table; item 3 of each row is
                // COLUMN_NAME, and sorting by ORDINAL_POSITION keeps the list in table order.
                DataView myDataView = new DataView(ConnecToACCESS.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, subt, null }));
                myDataView.Sort = "ORDINAL_POSITION";
                for (int k = 0; k < myDataView.Count; k++)
                {
                    DataRowView db = myDataView[k];
                    // sno2 is left out of the list, so the source's values of that column are not
                    // copied; the renumbering below reads sno2 back from the target rows.
                    if (db.Row.ItemArray[3].ToString() != "sno2")
                    {
                        mat += db.Row.ItemArray[3].ToString() + ", ";
                    }
                }
                // Removes the trailing ", ": columns sno, sno2, y1 give "sno, y1, ", which becomes
                // "sno, y1".
                mat = mat.TrimEnd().TrimEnd(',');
                // Jet's IN 'file' clause reads the source table straight from the other database
                // file; only rows with this grade's flag set to '1' are inserted.
                nsql = "insert into " + subt + " select " + mat + " from " + subt + " in 'changche_h.mdb' where " + "y" + ee_ayear + " = '1'";
                if (bokgu)
                {
                    nsql = "insert into " + subt + " select " + mat + " from " + subt + " in 'temp\\changche_h.mdb' where " + "y" + ee_ayear + " = '1'";
                }

                cmd2 = new OleDbCommand(nsql, ConnecToACCESS);
                cmd2.ExecuteNonQuery();

                // Renumbers sno in order of sno then sno2, matching each row by sno2. Values 1, 1,
                // 2, 3 become 1, 2, 3, 4, which removes the duplicates left by the insert.
                int k2 = 1;
                nsql = "Select sno2 From " + subt + " order by sno, sno2";
                OleDbCommand cmd3 = new OleDbCommand(nsql, ConnecToACCESS);
                OleDbDataReader afg = cmd3.ExecuteReader();
                while (afg.Read())
                {
                    cmd2 = new OleDbCommand("update " + subt + " set sno = " + k2 + " where sno2 = ?", ConnecToACCESS);
                    cmd2.Parameters.AddWithValue("@sno2", afg[0]);
                    cmd2.ExecuteNonQuery();
                    k2++;
                }
                afg.Close();
            }
            ConnecToACCESS.Close();
        }

        /// <summary>
        /// Whole-table merge over changed_subjlist, used when ee_ayear is "0".
        /// </summary>
        private void update_hakyunnae0(bool bokgu)
        {
            update_hakyunnae0(bokgu, changed_subjlist);
        }

        /// <summary>
        /// Replaces each listed table in the target with a full copy from the other file; the
        /// direction follows bokgu exactly as in update_hakyunnae2.
        /// </summary>
        private void update_hakyunnae0(bool bokgu, List<string> subjtable)
        {
            string cnstr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=temp\\\\" + "changche_h.mdb";
            if (bokgu)
            {
                cnstr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "changche_h.mdb";
            }
            OleDbConnection ConnecToACCESS = new OleDbConnection(cnstr);
            ConnecToACCESS.Open();
            foreach (String subt in subjtable)
            {
                try
                {
                    // The drop fails when the table does not exist yet, and the empty catch lets
                    // the copy below create it.
                    OleDbCommand cmd2 = new OleDbCommand("drop table " + subt, ConnecToACCESS);
                    cmd2.ExecuteNonQuery();
                }
                catch { }
                // SELECT INTO creates the table and copies all rows from the other file in one
                // statement.
                string nsql = "select * into " + subt + " from " + subt + " in 'changche_h.mdb'";
                if (bokgu)
                {
                    nsql = "select * into " + subt + " from " + subt + " in 'temp\\changche_h.mdb'";
                }

                OleDbCommand cmd2a = new OleDbCommand(nsql, ConnecToACCESS);
                cmd2a.ExecuteNonQuery();
            }
            ConnecToACCESS.Close();
        }

        /// <summary>
        /// Opens changche_h.mdb and strips it down to the current grade. With ee_ayear "0" it does
        /// nothing.
        /// </summary>
        private void dell_otheryear_nae()
        {
            if (ee_ayear == "0")
            {
                return;
            }
            OleDbConnection ConnecToACCESS = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=changche_h.mdb");
            ConnecToACCESS.Open();
            dell_otheryear_nae(ConnecToACCESS);
            ConnecToACCESS.Close();
        }

        /// <summary>
        /// For every table named in comboBox2, keeps only rows flagged for this grade, clears the
        /// other five flags, and keeps only this grade's classes in mdhban.
        /// </summary>
        private void dell_otheryear_nae(OleDbConnection Conn)
        {
            if (ee_ayear == "0")
            {
                return;
            }
            for (int i = 0; i < comboBox2.Items.Count; i++)
            {
                string subt = comboBox2.Items[i].ToString();
                // Rows not flagged for this grade are deleted first, so the flag reset below
                // touches only rows that remain.
                string nsql = "delete from " + subt + " where " + "y" + ee_ayear + " = '0'";
                OleDbCommand cmd2 = new OleDbCommand(nsql, Conn);
                cmd2.ExecuteNonQuery();
                // sqlyy returns "" for any grade outside "1" to "6", and then no reset runs.
                nsql = sqlyy(subt);
                if (nsql != "")
                {
                    cmd2 = new OleDbCommand(nsql, Conn);
                    cmd2.ExecuteNonQuery();
                }
                dell_other_hakyunmmdd(subt, true, Conn);
            }
        }

        /// <summary>
        /// Filters the class lists in mdhban for every row of one table. mdhban holds entries like
        /// "◆name[1-1, 2-3]" separated by CRLF, with one comma-separated sgno value for each entry.
        /// Rows whose entry and sgno counts differ are left untouched.
        /// </summary>
        private void dell_other_hakyunmmdd(string subt, bool otherdell, OleDbConnection Conn)
        {
            OleDbCommand cmd2 = new OleDbCommand("Select mdhban, sno2, sgno From " + subt, Conn);
            OleDbDataReader reader = cmd2.ExecuteReader();
            while (reader.Read())
            {
                string mdhban = reader[0].ToString();
                if (mdhban != "")
                {
                    string dravalio = "";
                    string yetis = "";
                    string[] allgup = reader[2].ToString().Split(',');
                    // CRLF is removed and the leading ◆ trimmed before splitting, so "◆A[1-1,
                    // 2-3]\r\n◆B[2-1]" gives "A[1-1, 2-3]" and "B[2-1]".
                    string[] sbans = mdhban.Replace("\r\n", "").TrimStart('◆').Split('◆');
                    if (allgup.Length == sbans.Length)
                    {
                        for (int i = 0; i < sbans.Length; i++)
                        {
                            // Removes the closing bracket and splits at the opening one; an entry
                            // that does not give exactly a name and a list is dropped from the
                            // rebuilt value.
                            string[] banyu = sbans[i].TrimEnd(']').Split('[');
                            if (banyu.Length == 2)
                            {
                                string yuat = "";
                                foreach (String sho in banyu[1].Split(','))
                                {
                                    string sh = sho.Trim();
                                    if (sh != "")
                                    {
                                        // With otherdell true a class is kept only when its
                                        // first character equals the grade; with false only
                                        // when it does not. Entries that end up empty are
                                        // removed together with their sgno value.
                                        if (otherdell == true)
                                        {
                                            if (sh[0].ToString() == ee_ayear)
                                            {
                                                yuat = yuat + sh + ", ";
                                            }
                                        }
                                        else if (sh[0].ToString() != ee_ayear)
                                        {
                                            yuat = yuat + sh + ", ";
                                        }
                                    }
                                }
                                yuat = yuat.TrimEnd().TrimEnd(',');
                                if (yuat != "")
                                {
                                    // Each kept entry is rebuilt with CRLF. With grade "2" and
                                    // otherdell true the example gives "◆A[2-3]\r\n◆B[2-1]" with
                                    // sgno "7,9"; with otherdell false it gives "◆A[1-1]" with
                                    // sgno "7", because B ends up empty.
                                    dravalio = dravalio + "◆" + banyu[0] + "[" + yuat + "]\r\n";
                                    yetis = yetis + allgup[i] + ",";
                                }
                            }
                        }
                        // The final CRLF is trimmed so the rebuilt value matches the stored
                        // format.
                        dravalio = dravalio.TrimEnd('\n').TrimEnd('\r');
                        yetis = yetis.TrimEnd(',');
                        // The row is written only when the text changed, which avoids an update
                        // for rows that already hold only the wanted classes.
                        if (dravalio != mdhban)
                        {
                            OleDbCommand cmdaa = new OleDbCommand("update " + subt + " set mdhban = ?, sgno = ? where sno2 = ?", Conn);
                            cmdaa.Parameters.AddWithValue("@mdhban", dravalio);
                            cmdaa.Parameters.AddWithValue("@sgno", yetis);
                            cmdaa.Parameters.AddWithValue("@sno2", reader[1]);
                            cmdaa.ExecuteNonQuery();
                        }
                    }
                }
            }
            reader.Close();
        }

        /// <summary>
        /// Builds an update that sets to '0' the five flag columns other than this grade's; any
        /// grade other than "1" to "6" returns "".
        /// </summary>
        private string sqlyy(string subt)
        {
            if (ee_ayear == "1")
            {
                return "update " + subt + " set y2 ='0', y3 ='0', y4 ='0', y5 ='0', y6 ='0'";
            }
            if (ee_ayear == "2")
            {
                return "update " + subt + " set y1 ='0', y3 ='0', y4 ='0', y5 ='0', y6 ='0'";
            }
            if (ee_ayear == "3")
            {
                return "update " + subt + " set y1 ='0', y2 ='0', y4 ='0', y5 ='0', y6 ='0'";
            }
            if (ee_ayear == "4")
            {
                return "update " + subt + " set y1 ='0', y2 ='0', y3 ='0', y5 ='0', y6 ='0'";
            }
            if (ee_ayear == "5")
            {
                return "update " + subt + " set y1 ='0', y2 ='0', y3 ='0', y4 ='0', y6 ='0'";
            }
            if (ee_ayear == "6")
            {
                return "update " + subt + " set y1 ='0', y2 ='0', y3 ='0', y4 ='0', y5 ='0'";
            }
            return "";
        }

        /// <summary>
        /// Asks for confirmation, checks the login, and downloads the shared file over the local
        /// changche_h.mdb, then reloads the grid.
        /// </summary>
        private void 내려받기학교공유창체진도표ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string msg = "학교공유 창체 진도표를 클라우드에서 내려받겠습니까?";
            kjuclass.Form1 pop44 = new kjuclass.Form1(2, true, msg, "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.BASE1);
            pop44.kju_margin_x = 20;
            pop44.kju_image_view = true;
            pop44.kju_image_size = new Size(40, 40);
            pop44.kju_image = kjuclass.Form1.image_selection.QUES_updown;
            pop44.kju_Parent_location = this.Location;
            pop44.kju_Parent_size = this.Size;
            pop44.kju_X_move = -10;
            DialogResult dialogaa = pop44.ShowDialog();
            if (dialogaa == DialogResult.Yes)
            {
            }
            else if (dialogaa == DialogResult.No)
            {
                return;
            }
            else if (dialogaa == DialogResult.Cancel)
            {
                return;
            }
            pop44.Dispose();

            smhamsu.Class1 cse2 = new smhamsu.Class1();
            if (cse2.loginuserok() == false)
            {
                return;
            }

            string gong_time = IniControl.getIni(@".\inis.ini", "server", "gong_time");
            string dofilename = "0학기-" + "0-" + "창체";
            List<String> subts55 = new List<string>();
            subts55.Add(dofilename);
            dravalio.web_hamsu.Form1 down55 = new dravalio.web_hamsu.Form1();
            if (down55.down_file_fromweb(gong_time, @".\webdown\", subts55, subts55, true, "0") == true)
            {
                // The selection is handled and backup_temp runs before the download overwrites the
                // local database.
                re_select_cells(true);
                backup_temp();
                File.Copy(@"webdown\" + dofilename, @"changche_h.mdb", true);
                show_popup_message("성공적으로 창체 진도표를 내려받았습니다. ", (kjuclass.Form1.image_selection)0);
                load_data();
                set_toolstrip_label();
                set_sample_color();
                // The download is recorded as a change to the current table, while jucha_changed
                // is cleared and closeok set, as after an upload.
                data_changed = true;
                add_changed_subjlist(get_tablename());
                jucha_changed = false;
                this.closeok = true;
            }
            else
            {
                // The existence check tells a failed transfer apart from a shared file that was
                // never uploaded, so each case gets its own message.
                if (down55.file_exist(gong_time + dofilename) == true)
                {
                    show_popup_message("창의적체험활동의 진도표를 내려받는데 실패했습니다.", (kjuclass.Form1.image_selection)2);
                }
                else
                {
                    show_popup_message("학교공유 클라우드에 올라온 창의적체험활동의 진도표가 존재하지 않습니다.", (kjuclass.Form1.image_selection)2);
                }
            }
        }

        /// <summary>
        /// Asks for confirmation, checks the login, and deletes the shared file only after
        /// confirming it exists.
        /// </summary>
        private void 학교공유삭제ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string msg = "학교 전체 공유 자료실의 창체 진도표를 삭제할까요?";
            kjuclass.Form1 pop22 = new kjuclass.Form1(2, true, msg, "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.BASE1);
            pop22.kju_margin_x = 20;
            pop22.kju_image_view = true;
            pop22.kju_image_size = new Size(40, 40);
            pop22.kju_image = kjuclass.Form1.image_selection.QUES_updown;
            pop22.kju_Parent_location = this.Location;
            pop22.kju_Parent_size = this.Size;
            pop22.kju_X_move = -10;
            DialogResult dialogaa = pop22.ShowDialog();
            if (dialogaa == DialogResult.Yes)
            {
            }
            else if (dialogaa == DialogResult.No)
            {
                return;
            }
            else if (dialogaa == DialogResult.Cancel)
            {
                return;
            }
            pop22.Dispose();

            smhamsu.Class1 cse2 = new smhamsu.Class1();
            if (cse2.loginuserok() == false)
            {
                return;
            }

            string gong_time = IniControl.getIni(@".\inis.ini", "server", "gong_time");
            string dofilename = "0학기-" + "0-" + "창체";
            List<String> subts55 = new List<string>();
            subts55.Add(dofilename);
            dravalio.web_hamsu.Form1 down55 = new dravalio.web_hamsu.Form1();
            if (down55.file_exist(gong_time + dofilename) == true)
            {
                bool delsucc = down55.del_file(gong_time, dofilename);
                if (delsucc)
                {
                    show_popup_message("학교 공유 자료실의 창체 진도표를 삭제했습니다.", (kjuclass.Form1.image_selection)0);
                }
                else
                {
                    show_popup_message("학교 공유 자료실의 창체 진도표를 삭제하는 데 실패했습니다.", (kjuclass.Form1.image_selection)2);
                }
            }
            else
            {
                show_popup_message("학교 공유 자료실에 창체 진도표 파일이 없습니다.", (kjuclass.Form1.image_selection)0);
            }
        }

        /// <summary>
        /// Shows a modal message with a single confirm button and the given icon, placed from this
        /// form's location and size; the dialog result is not used.
        /// </summary>
        private void show_popup_message(String aa, kjuclass.Form1.image_selection icon)
        {
            kjuclass.Form1 pop33 = new kjuclass.Form1(1, true, aa, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.BASE1);
            pop33.kju_margin_x = 20;
            pop33.kju_image_view = true;
            pop33.kju_image_size = new Size(40, 40);
            pop33.kju_image = icon;
            pop33.kju_Parent_location = this.Location;
            pop33.kju_Parent_size = this.Size;
            pop33.kju_X_move = -10;
            DialogResult dialogaa = pop33.ShowDialog();
            pop33.Dispose();
        }

        private void button_hwp_j_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// hml_prt chooses the output path: an HML document through sm_hml_maker, or the simple_hy
        /// form opened with "sjch" and the current grade.
        /// </summary>
        private void button_print_Click(object sender, EventArgs e)
        {
            if (hml_prt)
            {
                dravalio.schoolmaster.sm_hml_maker.Form1 asw = new dravalio.schoolmaster.sm_hml_maker.Form1(1);
                // The document is written under hwp\ and then opened with the program for .hwp; where there is none, that throws.
                try { asw.hml_changche_hakgong(ee_ayear, ""); } catch (System.ComponentModel.Win32Exception) { }
            }
            else
            {
                simple_hy.Form1 pdf = new simple_hy.Form1("sjch");
                pdf.Pjj_arg_year = ee_ayear;
                pdf.Savefilename_come = "학교공유 진도표";
                pdf.Text = "학교공유 진도표";
                pdf.Show();
            }
        }

        private void button_excel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds the activity list to export: with yuyuk true the four area codes that
        /// get_youngindex maps to 0–3, otherwise a single combined code. save_excel_file then gets
        /// the list, the flag and false.
        /// </summary>
        public void save_excel_popup(bool yuyuk)
        {
            List<String> subjlist = new List<string>();
            if (yuyuk == true)
            {
                subjlist.Add("자");
                subjlist.Add("동");
                subjlist.Add("봉");
                subjlist.Add("진");
            }
            else
            {
                subjlist.Add("창");
            }
            save_excel_file(subjlist, yuyuk, false);

        }
    }
}
