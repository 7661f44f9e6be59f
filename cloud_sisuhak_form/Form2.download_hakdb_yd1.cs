// Form2's missing members: the school-share download, the grade-share download button, the one-argument message.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using sm_main;
using Class1 = dravalio.schoolmaster.smhamsu.Class1;
using Form1 = dravalio.schoolmaster.kjuclass.Form1;

namespace dravalio.schoolmaster.cloud_sisuhak_form
{
    public sealed partial class Form2
    {
        /// <summary>A missing image file gives a blank one (it must not stop the window).</summary>
        static System.Drawing.Image img(string file)
        {
            return dravalio.schoolmaster.school_schedule.ss_dlg.img(file);
        }

        private void show_popup_message(string aa)
        {
            show_popup_message(aa, Form1.image_selection.TRUE);
        }

        /// <summary>
        /// Downloads the checked school-share items and applies them. From the school's smmd (sm_md.mdb,
        /// gsisup.mdb): h1 the yearly hours (gsisup.mdb, asking about the school subjects' standards),
        /// h2 the calendar in place of mine (my grade's events kept; declining sets cancel_haksadown),
        /// h3 the school's events added to mine, h6 the shortened days; h4 the print templates (printh),
        /// hc1 the school's 창체 plan (0학기-0-창체 on gong_time) into the 창 tables.
        /// </summary>
        private bool download_hakdb()
        {
            // The smmd archive is fetched when any box of cb_hw is checked; the print templates
            // and the 창체 plan are separate files with their own boxes, so any one of the three is
            // enough to go on.
            bool smmd = cb_hw.Any(c => c.Checked);
            if (!smmd && !checkBox_h4.Checked && !checkBox_hc1.Checked)
            {
                // With nothing checked the method stops here, before any network or login check.
                show_popup_message("먼저 내려받을 항목을 선택해 주세요", Form1.image_selection.CAUTION);
                return false;
            }
            // The connection is checked before the login, so no login is tried while offline.
            if (!Class1.IsConnectedToInternet())
            {
                show_popup_message("컴퓨터가 인터넷에 연결이 안되었습니다.먼저 인터넷연결을 확인해 주세요", Form1.image_selection.WARNING);
                return false;
            }
            if (!new Class1().loginuserok())
                return false;
            bool calendar = checkBox_h2.Checked;
            if (calendar)
            {
                // Three-way question: Yes keeps the calendar, No drops only the calendar and goes
                // on with the other checked items, Cancel stops the whole download.
                Form1 fm11 = new Form1(3, true, "학교의 학사일정으로 내 학사일정을 바꿉니다. 학사일정도 내려받을까요?", "예", "아니오(제외)", "취소", Form1.poptext_aligion.center);
                fm11.kju_image_view = true;
                fm11.kju_image = Form1.image_selection.QUESTION;
                fm11.kju_Parent_location = Location;
                fm11.kju_Parent_size = Size;
                DialogResult drx = fm11.ShowDialog();
                fm11.Dispose();
                if (drx == DialogResult.Cancel)
                    return false;
                // A No is recorded in cancel_haksadown, and calendar becomes false so the calendar
                // steps below are skipped.
                cancel_haksadown = drx == DialogResult.No;
                calendar = !cancel_haksadown;
            }
            // The wait cursor is reset on the download-failure path and at the end.
            Cursor = Cursors.WaitCursor;
            // g_server is read from inis.ini only while it is still empty, so later downloads
            // reuse it.
            if (g_server == "")
                g_server = IniControl.getIni(".\\inis.ini", "server", "gong_gsisup");
            try
            {
                // webdown is wiped so files from an earlier download cannot be applied; a missing
                // folder throws, and that is ignored.
                Directory.Delete("webdown", true);
            }
            catch
            { }
            Directory.CreateDirectory("webdown");
            // Three parallel lists: index i holds one file's server folder, name and upload time,
            // the time taken from the label's Tag ("" until set).
            List<string> dirs = new List<string>(), names = new List<string>(), times = new List<string>();
            if (smmd)
            {
                dirs.Add(g_server); names.Add("smmd"); times.Add(label_hm1.Tag.ToString());
            }
            if (checkBox_h4.Checked)
            {
                dirs.Add(g_server); names.Add("printh"); times.Add(label_hm4.Tag.ToString());
            }
            if (checkBox_hc1.Checked)
            {
                dirs.Add(IniControl.getIni(".\\inis.ini", "server", "gong_time")); names.Add("0학기-0-창체"); times.Add(label_hm2.Tag.ToString());
            }
            // printh (every file of the school's hdb\) unpacks apart from the others, into webdown\printh\.
            for (int i = 0; i < names.Count; i++)
                if (!new web_hamsu.Form1(1).down_file_fromweb(dirs[i], names[i] == "printh" ? ".\\webdown\\printh\\" : ".\\webdown\\", names.GetRange(i, 1), names.GetRange(i, 1), true, "0"))
                {
                    // All files are fetched before anything is applied, so a failure here leaves
                    // the working data and the recorded times untouched.
                    show_popup_message("선택한 자료를 내려받는 데 실패했습니다. 인터넷 연결을 확인하신 후에 다시 시도해 보세요.", Form1.image_selection.CAUTION);
                    Cursor = Cursors.Default;
                    return false;
                }
            // The yearly hours come from gsisup.mdb inside the smmd archive.
            if (checkBox_h1.Checked)
                apply_sisup_hakja("webdown\\gsisup.mdb", "gsisup.mdb", ayear, true);
            if (calendar || checkBox_h3.Checked)
            {
                Form_haksa fmsm = new Form_haksa(1, Location, Size, Location, Size);
                // With both calendar and events checked, the school's sm_md.mdb replaces mine
                // whole; with the calendar only, edit_year_hangsa_sm_md_new runs on the download
                // with mine as the other path and the result then replaces mine; with events only,
                // the two paths are swapped, so mine is edited and nothing is replaced.
                if (calendar && checkBox_h3.Checked)
                    File.Copy("webdown\\sm_md.mdb", "sm_md.mdb", true);
                else if (calendar)
                {
                    fmsm.edit_year_hangsa_sm_md_new(ayear, "sm_md.mdb", "webdown\\sm_md.mdb", true, false, Form_haksa.danchuck_fix_joung.USING_SELECT_DB, true, true);
                    File.Copy("webdown\\sm_md.mdb", "sm_md.mdb", true);
                }
                else
                    fmsm.edit_year_hangsa_sm_md_new(ayear, "webdown\\sm_md.mdb", "sm_md.mdb", true, false, Form_haksa.danchuck_fix_joung.USING_SELECT_DB, true, true);
                // Other years' events are removed only when the calendar was taken.
                if (calendar)
                    fmsm.delete_otherYear_hangsa(ayear);
                fmsm.Dispose();
                down_hakhangsa = true;
            }
            if (checkBox_h6.Checked)
            {
                // Runs after the calendar step, so the dan table of the working sm_md.mdb is
                // emptied and refilled from the download through Jet's IN clause; shortened days
                // are replaced, not merged.
                using (OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb"))
                {
                    conn.Open();
                    new OleDbCommand("delete from dan", conn).ExecuteNonQuery();
                    new OleDbCommand("insert into dan select * from dan in 'webdown\\sm_md.mdb'", conn).ExecuteNonQuery();
                }
                down_hakhangsa = true;
            }
            if (checkBox_h4.Checked)
            {
                // Each template overwrites a file of the same name in hdb\; other files there
                // stay.
                foreach (string sa in Directory.GetFiles(Path.Combine("webdown", "printh")))
                    File.Copy(sa, "hdb\\" + Path.GetFileName(sa), true);
                down_printh = true;
            }
            if (checkBox_hc1.Checked)
            {
                // The one result of applying the plan sets all three flags.
                down_changche1 = down_changche2 = down_sj = new yeartime_cloudform_changche.form_webserver().apply_webdown_chanhche_h("0", false, true, "");
                File.Copy("webdown\\0학기-0-창체", "changche_h.mdb", true);
            }
            // The times are written to usd.ini [webupdown] under each file's name only after every
            // step has run.
            for (int i = 0; i < names.Count; i++)
                IniControl.setIni(".\\usd.ini", "webupdown", names[i], times[i]);
            Cursor = Cursors.Default;
            return true;
        }

        /// <summary>
        /// The grade-share download: y1 yearly hours "1", y2 calendar "2", y3 events "3", y6 print templates "4",
        /// y5 assessment "6", y4 the timetable "5" when it is shared apart; y4, y4a (subjects of the year table)
        /// and y7 (progress tables) otherwise from the grade's smmd archive ("7").
        /// </summary>
        private void button_yd1_Click(object sender, EventArgs e)
        {
            // Parallel arrays: box[i] asks for code[i]; note y6 gives "4" and y5 gives "6".
            string[] code = { "1", "2", "3", "4", "6" };
            CheckBox[] box = { checkBox_y1, checkBox_y2, checkBox_y3, checkBox_y6, checkBox_y5 };
            List<string> codes = new List<string>();
            for (int i = 0; i < box.Length; i++)
                if (box[i].Checked)
                    codes.Add(code[i]);
            // "5" is added only when the timetable label's Tag is not empty; with an empty Tag a
            // checked y4 falls to "7" on the next line.
            if (checkBox_y4.Checked && label_ym2.Tag.ToString() != "")
                codes.Add("5");
            // && binds before ||: "7" is added once when y4 found no "5", or y4a or y7 is checked.
            if (checkBox_y4.Checked && !codes.Contains("5") || checkBox_y4a.Checked || checkBox_y7.Checked)
                codes.Add("7");
            // A failed download returns with nothing applied.
            if (!download_yeardb_outcall(codes, true))
                return;
            if (codes.Contains("7"))
            {
                // Subjects of the downloaded year_table.mdb are brought into mine, semester 1 then
                // semester 2, over one pair of open connections.
                using (OleDbConnection from = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=webdown\\year_table.mdb"),
                    to = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb"))
                {
                    from.Open();
                    to.Open();
                    bring_yeartable_hakgi("1", from, to);
                    bring_yeartable_hakgi("2", from, to);
                }
                if (checkBox_y7.Checked)
                {
                    // The progress tables sj1.mdb and sj2.mdb are replaced whole.
                    File.Copy("webdown\\sj1.mdb", "sj1.mdb", true);
                    File.Copy("webdown\\sj2.mdb", "sj2.mdb", true);
                    down_sj = true;
                }
            }
            show_popup_message("선택한 자료를 성공적으로 내려받았습니다.");
            refreshall();
            // Both change flags are set to "1" after any successful download.
            IniControl.setIni(".\\setschool.ini", "school", "gydbchanged", "1");
            IniControl.setIni(".\\setschool.ini", "school", "gydbchanged2", "1");
            // The timem note is what auto_backup_totalsibj writes beside the next comment backup.
            IniControl.setIni(".\\tempset.ini", "set", "timem", "학년교육과정 내려받은 후");
        }
    }
}
