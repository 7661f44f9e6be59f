// Members of weekmain_com.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.smhamsu;

namespace weekmain_com
{
    public sealed partial class weekmain_com : UserControl
    {
        bool IsHmlPrint, db_changed, db_saved, down_timeset, nogibontime, stok, yunchasi_fix, gajungtong_hwp, text_changed_gajungtongsin;
        bool undo_redo, junbimul_change_undo, gajung_change_undo, redo_banggahu_change, undo_achim_change;
        int changche_idx, startyouil, yu_first, stt, summer_bang_last_anow, pre_hakgi, pre_week, redo_current;
        List<int>[] gijun;
        List<string>[] yynn;
        string[] weekprint_set, weekprint_set_time;
        weektable_com.weektable_com[] WeekTables;
        weektable2_com.weektable2_comcs[] WeekTables2;
        TextBox[] junbimul1, junbimul1a, junbimul2, junbimul2a, achim2, tb_junarr1, tb_junarr2;
        TextBox clicktextbox, tb_gonggi_select;
        Thread webthread, mythread;
        delegate void event_webthred(string s);
        int weeknum { get { return CurrentWeekNumber; } }

        TextBox[] achim1 { get { return new[] { textBox7, textBox8, textBox9, textBox10, textBox11, textBox12 }; } }
        TextBox[] bang1 { get { return new[] { textBoxb_1, textBoxb_2, textBoxb_3, textBoxb_4, textBoxb_5, textBoxb_6 }; } }
        TextBox[] bang2 { get { return new[] { textBox19, textBox20, textBox21, textBox22, textBox23, textBox24 }; } }

        /// <summary>
        /// A tab's boxes in one order: [0..5] materials (junbimul.naeyoung), [6..11] morning (hang), [12..17] after school
        /// (bang), [18..23] the lessons' own materials, [24] home letter, [25] school notice, [26] grade notice.
        /// </summary>
        TextBox[] boxes(bool tab1)
        {
            return (tab1 ? junbimul1.Concat(achim1).Concat(bang1).Concat(junbimul1a).Concat(new[] { textBox_gajung1, textBox_gajung1a, textBox_gajung1b })
                : junbimul2.Concat(achim2).Concat(bang2).Concat(junbimul2a).Concat(new[] { textBox_gajung2, textBox_gajung2a, textBox_gajung2b })).ToArray();
        }
        bool tab1 { get { return tabControl1.SelectedTab == tabPage1; } }

        /// <summary>Materials, morning and after-school text of each day, and the home letter of the week, into both tabs.</summary>
        void load_junbimul_gajungtongsin(OleDbConnection Conny)
        {
            TextBox[] a = boxes(true), b = boxes(false);
            for (int i = 0; i < 25; i++) if (i < 18 || i == 24) a[i].Text = b[i].Text = "";
            OleDbCommand cmd = new OleDbCommand("Select yuil, naeyoung, hang, bang From junbimul Where aweekt = ? and hakgi = ?", Conny);
            cmd.Parameters.AddWithValue("?", CurrentWeekNumber);
            cmd.Parameters.AddWithValue("?", get_hakgi());
            OleDbDataReader rd = cmd.ExecuteReader();
            int d;
            while (rd.Read())
                if (int.TryParse(rd[0].ToString(), out d) && d >= 0 && d < 6)
                    for (int k = 0; k < 3; k++) a[k * 6 + d].Text = b[k * 6 + d].Text = rd[k + 1].ToString();
            rd.Close();
            cmd = new OleDbCommand("Select naeyoung From gajungtongsin Where aweekt = ? and hakgi = ?", Conny);
            cmd.Parameters.AddWithValue("?", CurrentWeekNumber);
            cmd.Parameters.AddWithValue("?", get_hakgi());
            rd = cmd.ExecuteReader();
            while (rd.Read()) a[24].Text = b[24].Text = rd[0].ToString();
            rd.Close();
            junbimul_change_undo = gajung_change_undo = redo_banggahu_change = undo_achim_change = false;
        }

        /// <summary>
        /// Writes the shown tab's boxes as the week's junbimul rows (yuil 0 to 5) and its gajungtongsin row. pre: the
        /// semester was switched already, so the boxes belong to the other one.
        /// </summary>
        void save_junbimul_gajungtongsin(bool pre)
        {
            if (!stok) return;
            string h = get_hakgi();
            if (pre) h = h == "1" ? "2" : "1";
            TextBox[] a = boxes(tab1);
            OleDbConnection c = new OleDbConnection(ConStr2);
            c.Open();
            foreach (string t in new[] { "junbimul", "gajungtongsin" })
            {
                OleDbCommand del = new OleDbCommand("delete from " + t + " where aweekt = ? and hakgi = ?", c);
                del.Parameters.AddWithValue("?", CurrentWeekNumber);
                del.Parameters.AddWithValue("?", h);
                del.ExecuteNonQuery();
            }
            for (int d = 0; d < 6; d++)
            {
                OleDbCommand ins = new OleDbCommand("insert into junbimul (aweekt, hakgi, yuil, naeyoung, hang, bang) values (?, ?, ?, ?, ?, ?)", c);
                foreach (object v in new object[] { CurrentWeekNumber, h, d.ToString(), a[d].Text, a[6 + d].Text, a[12 + d].Text })
                    ins.Parameters.AddWithValue("?", v);
                ins.ExecuteNonQuery();
            }
            OleDbCommand g = new OleDbCommand("insert into gajungtongsin (aweekt, hakgi, naeyoung) values (?, ?, ?)", c);
            foreach (object v in new object[] { CurrentWeekNumber, h, a[24].Text }) g.Parameters.AddWithValue("?", v);
            g.ExecuteNonQuery();
            c.Close();
            db_changed = true;
        }

        void copy_junbimul_gajungtongsin12() { copy_boxes(boxes(true), boxes(false)); }
        void copy_junbimul_gajungtongsin21() { copy_boxes(boxes(false), boxes(true)); }
        static void copy_boxes(TextBox[] from, TextBox[] to)
        {
            for (int i = 0; i < from.Length; i++) to[i].Text = from[i].Text;
        }

        /// <summary>Each day's lesson materials (sjun of the week's lessons), into the read-only boxes under the teacher's.</summary>
        void load_thisweek_junbimul()
        {
            for (int d = 0; d < 6; d++)
            {
                List<string> l = new List<string>();
                for (int p = d * 10; p < d * 10 + 10 && p < asjun.Count; p++)
                    foreach (string s in asjun[p].Split(','))
                        if (s.Trim() != "" && !l.Contains(s.Trim())) l.Add(s.Trim());
                junbimul1a[d].Text = junbimul2a[d].Text = string.Join(", ", l);
            }
        }

        /// <summary>The week's assessments into the grid.</summary>
        void load_suhnae()
        {
            dataGridView2.Rows.Clear();
            try
            {
                foreach (string s in new dravalio.schoolmaster.g_siilsu_get.Form1(1).suh_nae(CurrentWeekNumber.ToString(), "")) dataGridView2.Rows.Add(s);
            }
            catch { }
        }

        /// <summary>The letter box of the shown tab takes the text.</summary>
        void input_textbox_ga(string s)
        {
            (tab1 ? textBox_gajung1 : textBox_gajung2).Text = s;
        }

        /// <summary>The home-letter editor (033 pop_gajung) on the week's letter and notices; Yes brings its text back and saves it.</summary>
        void view_gajngtongsin_sample()
        {
            TextBox[] a = boxes(tab1);
            hwp_weekfield = get_hakgi() + "-" + CurrentWeekNumber;
            string month = arrmd.Count > startyouil && arrmd[startyouil].Contains(".") ? arrmd[startyouil].Split('.')[0] : DateTime.Today.Month.ToString();
            var f = new dravalio.schoolmaster.weekmain_hwp.pop_gajung(month, ayear)
            {
                Ee_hwp_weekfield = hwp_weekfield, Ee_gajung_come = a[24].Text, Ee_gonggi_school = a[25].Text, Ee_gonggi_hakyun = a[26].Text,
                Ee_weeknae_1hak = hakgi1_fix, Ee_weeknae_2hak = hakgi2_fix, Ee_tweeknum_1hak = weekhak1, Ee_tweeknum_2hak = weekhak2
            };
            if (f.ShowDialog() == DialogResult.Yes)
            {
                backup_db_undoredo();
                if (f.Ee_gat != "") File.Copy(f.Ee_gat, "gat", true);
                input_textbox_ga(f.Ga);
                save_junbimul_gajungtongsin(false);
            }
            f.Dispose();
        }
        void view_gajungtongsin_edit_hwp(string s) { view_gajngtongsin_sample(); }

        /// <summary>button5/15: each day's lesson materials are added to the teacher's materials box.</summary>
        void button5_Click(object sender, EventArgs e)
        {
            TextBox[] a = boxes(sender == button5);
            backup_db_undoredo();
            for (int d = 0; d < 6; d++)
                if (a[18 + d].Text != "" && !a[d].Text.Contains(a[18 + d].Text))
                    a[d].Text = (a[d].Text + "\r\n" + a[18 + d].Text).Trim();
            save_junbimul_gajungtongsin(false);
        }

        /// <summary>button6/11 (school) and 7/10 (grade): the shared notice is added to the home letter.</summary>
        void button6_Click(object sender, EventArgs e)
        {
            TextBox[] a = boxes(sender == button6 || sender == button7);
            string n = a[sender == button6 || sender == button11 ? 25 : 26].Text.Trim();
            if (n == "") return;
            backup_db_undoredo();
            input_textbox_ga((a[24].Text.TrimEnd() + "\r\n" + n).Trim());
            save_junbimul_gajungtongsin(false);
        }

        /// <summary>A typed edit marks its group, so that leaving the box takes an undo step and saves.</summary>
        void box_TextChanged(object sender, EventArgs e)
        {
            if (!stok || !((TextBox)sender).Focused) return;
            int i = Array.IndexOf(boxes(true), sender);
            if (i < 0) i = Array.IndexOf(boxes(false), sender);
            if (i < 6) junbimul_change_undo = true;
            else if (i < 12) undo_achim_change = true;
            else if (i < 18) redo_banggahu_change = true;
            else gajung_change_undo = true;
        }

        /// <summary>A cell chosen: its index and subject for the menus; a right click opens the subject menu on the
        /// subject and the lesson menu on the lesson.</summary>
        void cell_MouseDown(object sender, MouseEventArgs e)
        {
            int i = Array.IndexOf(WeekTables, sender);
            bool head = i >= 0 ? e.Y < 18 : e.X < 50;
            if (i < 0) i = Array.IndexOf(WeekTables2, sender);
            if (i < 0 || i >= arrsub.Count) return;
            click_tag = i.ToString();
            click_sub1 = arrsub[i];
            continuechasi_nae_num = get_continue_nae_chasi(arr_naeyoung[i]);
            if (e.Button != MouseButtons.Right || arrilsu[i] == "9" || arrilsu[i] == "19") return;
            if (head) contextMenuStrip1.Show(MousePosition);
            else if (arrsub[i] != "") contextMenuStrip2.Show(MousePosition);
        }

        /// <summary>The sno of the 통 row that the slot anow holds (0 when none).</summary>
        int set_tongindex(string anow)
        {
            OleDbConnection c = new OleDbConnection(ConStr);
            c.Open();
            OleDbCommand cmd = new OleDbCommand("Select sno From 통 Where sgno = ?", c);
            cmd.Parameters.AddWithValue("?", anow);
            object o = cmd.ExecuteScalar();
            c.Close();
            int n;
            return o != null && int.TryParse(o.ToString(), out n) ? n : 0;
        }

        string fix_subjsave(string subj)
        {
            if (subj == "자" || subj == "동" || subj == "봉" || subj == "진" || subj == "안") return "창";
            if (subj == "바" || subj == "슬" || subj == "즐") return "통";
            return subj.Trim();
        }

        bool is_changche(string ss)
        {
            return ss != "" && "자동봉진안".Contains(ss[0]);
        }

        string get_continue_nae(string nae) { return SmHelper.get_continue_nae(nae); }
        string get_continue_nae_chasi(string nae) { return SmHelper.get_continue_nae_chasi(nae); }
        bool IsConnectedToInternet() { return SmHelper.IsConnectedToInternet(); }

        /// <summary>No address of the school's notice folder is kept, so the direct fetch has none ("※").</summary>
        string get_hak_uri(string jiyuk, string ahak) { return "※"; }

        /// <summary>Titles and count of the approval boxes (weektable.ini gul, gulm), as the documents take them.</summary>
        void load_guljae_info()
        {
            string g = IniControl.getIni(".\\weektable.ini", "weektable", "gul");
            if (g != "error") guljae = g.Split('ロ');
            guljae_num = IniControl.getIni(".\\weektable.ini", "weektable", "gulm");
            Label[] a = { label_g1, label_g3, label_g5, label_g7 }, b = { label_gg1, label_gg3, label_gg5, label_gg7 };
            for (int i = 0; i < 4; i++) a[i].Text = b[i].Text = i < guljae.Length ? guljae[i] : "";
            set_guljae();
        }

        /// <summary>Copies a database file to the user's folder (usd.ini [login] user); failures are ignored.</summary>
        void copy_db_to_user(string dbname)
        {
            try
            {
                if (userdir == "") userdir = IniControl.getIni(".\\usd.ini", "login", "user");
                File.Copy(dbname, userdir + "\\" + dbname, true);
            }
            catch { }
        }

        /// <summary>The Ctrl+V that button21 sends, done on the box it targets.</summary>
        void keybd_event(byte key, byte scan, int flags, int extra)
        {
            if (key == 86 && flags == 0 && clicktextbox != null) clicktextbox.Paste();
        }
    }
}
