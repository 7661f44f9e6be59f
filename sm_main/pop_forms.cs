// The event planner's dialogs and helpers: split an event by grade, edit an event, shortened days, pick days, last year's events, a cloud file.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace sm_main.Properties
{
    /// <summary>The undo/redo button images: the same names as 010's resources.</summary>
    internal class Resources : dravalio.schoolmaster.gipillogin.Properties.Resources { }
}

namespace sm_main
{
    /// <summary>Event helpers without a window.</summary>
    public class Form_hangsa
    {
        public Form_hangsa(int anyok) { }

        /// <summary>Takes grade g out of the event (day mmdd, name, periods, grades huyear) into an event of its own.</summary>
        public void separate_hangsa_toyear(string g, string mmdd, string nayoung, string chasi, string huyear)
        {
            string rest = string.Join(",", huyear.Split(',').Where(y => y != g).ToArray());
            if (rest == huyear || rest == "") return;
            using (OleDbConnection c = new OleDbConnection(haksa_com1.pop_hangsa.ConStr))
            {
                c.Open();
                object[] key = { mmdd, nayoung, chasi, huyear };
                string[] e = null;
                OleDbDataReader r = pop.cmd(c, "Select huno, huweek, huha, husubj, yuil From huhangsa Where shmd = ? and nayoung = ? and huchasi = ? and huyear = ?", key).ExecuteReader();
                if (r.Read()) e = Enumerable.Range(0, 5).Select(i => r[i].ToString()).ToArray();
                r.Close();
                if (e == null) return;
                pop.cmd(c, "update huhangsa set huyear = ?, y" + g + " = '0' Where shmd = ? and nayoung = ? and huchasi = ? and huyear = ?", new object[] { rest }.Concat(key).ToArray()).ExecuteNonQuery();
                pop.cmd(c, "update hangsasubj set huyear = ? Where ahmd = ? and ahname = ? and huchasi = ? and huyear = ?", new object[] { rest }.Concat(key).ToArray()).ExecuteNonQuery();
                pop.cmd(c, "insert into huhangsa (huno, huweek, shmd, nayoung, huha, husubj, huchasi, huyear, yuil, y1, y2, y3, y4, y5, y6) values(?, ?, ?, ?, ?, ?, ?, ?, ?"
                    + string.Concat(Enumerable.Range(1, 6).Select(i => i.ToString() == g ? ", '1'" : ", '0'")) + ")", int.Parse(e[0]), e[1], mmdd, nayoung, e[2], e[3], chasi, g, e[4]).ExecuteNonQuery();
            }
        }
    }

    /// <summary>Edits one event: its name, grades, periods, subjects and, when allowed, its day.</summary>
    public class Form_hangsan : haksa_com1.pop_hangsa
    {
        public Form_hangsan(string nayoung, string huyear, string chasi, string mmdd) : base(nayoung, huyear, chasi, mmdd) { }
        public string Mm { get; set; }
        public string Dd { get; set; }
        public string Yy { get; set; }
        public string Month_day_come { get { return New_md; } set { tb_md.Text = value; } }
        public bool Canedit_day { set { Canedit = value; } }
    }

    /// <summary>Small dialog parts shared by the pop-ups below.</summary>
    static class pop
    {
        public static OleDbCommand cmd(OleDbConnection c, string sql, params object[] v)
        {
            OleDbCommand m = new OleDbCommand(sql, c);
            foreach (object o in v) m.Parameters.AddWithValue("?", o);
            return m;
        }

        /// <summary>Sizes f and gives it OK and Cancel buttons under a list filling the rest; ok runs before closing with OK.</summary>
        public static void setup(Form f, string title, Control list, Action ok)
        {
            f.Text = title;
            f.ClientSize = new Size(360, 420);
            f.StartPosition = FormStartPosition.CenterParent;
            list.SetBounds(8, 8, 344, 370);
            Button b1 = new Button { Text = "확 인", Location = new Point(190, 386) }, b2 = new Button { Text = "취 소", Location = new Point(275, 386), DialogResult = DialogResult.Cancel };
            b1.Click += (s, e) => { ok(); f.DialogResult = DialogResult.OK; };
            f.Controls.AddRange(new[] { list, b1, b2 });
            f.CancelButton = b2;
        }
    }

    /// <summary>Adds shortened or extended class days (dan): a day, how many periods it holds, for which grades.</summary>
    public partial class pop_danchuk : Form
    {
        readonly TextBox tb_md = new TextBox { Location = new Point(90, 10), Width = 80 };
        readonly NumericUpDown nu = new NumericUpDown { Location = new Point(90, 40), Width = 60, Minimum = 1, Maximum = 10, Value = 4 };
        readonly CheckBox[] years = Enumerable.Range(1, 6).Select(i => new CheckBox { Text = i + "학년", Location = new Point(10 + (i - 1) * 58, 72), AutoSize = true }).ToArray();
        public string Ayear { set { foreach (CheckBox c in years) c.Checked = value == "0" || c.Text[0].ToString() == value; } }
        public bool Isapply { get; private set; }

        public pop_danchuk()
        {
            Text = "단축-연장 수업일";
            ClientSize = new Size(360, 140);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "날짜(월.일)", Location = new Point(10, 13), AutoSize = true });
            Controls.Add(new Label { Text = "수업 교시 수", Location = new Point(10, 43), AutoSize = true });
            Controls.Add(tb_md); Controls.Add(nu); Controls.AddRange(years);
            Button add = new Button { Text = "추 가", Location = new Point(190, 105) }, close = new Button { Text = "닫 기", Location = new Point(275, 105), DialogResult = DialogResult.Cancel };
            add.Click += (s, e) => add_dan();
            Controls.Add(add); Controls.Add(close);
            CancelButton = close;
        }

        void add_dan()
        {
            string md = tb_md.Text.Trim(), y0 = string.Join(",", years.Where(c => c.Checked).Select(c => c.Text[0].ToString()).ToArray());
            using (OleDbConnection c = new OleDbConnection(haksa_com1.pop_hangsa.ConStr))
            {
                c.Open();
                OleDbDataReader r = pop.cmd(c, "Select mdno, ay From sm_md Where amd = ?", md).ExecuteReader();
                string[] d = r.Read() ? new[] { r[0].ToString(), r[1].ToString() } : null;
                r.Close();
                if (d == null || y0 == "") { MessageBox.Show("날짜(예: 5.12)와 학년을 정해 주세요."); return; }
                string[] m = md.Split('.');
                pop.cmd(c, "insert into dan (mdno, md, mdlong, chasi, y0, y1, y2, y3, y4, y5, y6) values(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    new object[] { int.Parse(d[0]), md, m[0] + "월 " + m[1] + "일 " + d[1] + "요일", string.Join(",", Enumerable.Range(0, (int)nu.Value).Select(i => i.ToString()).ToArray()), y0 }
                    .Concat(years.Select(y => y.Checked ? "1" : "0")).ToArray()).ExecuteNonQuery();
            }
            Isapply = true;
            MessageBox.Show(md + " 단축-연장 수업일을 넣었습니다.");
        }
    }

    /// <summary>Picks days of the school year to copy an event to.</summary>
    public class pop_daycalender : Form
    {
        readonly CheckedListBox list = new CheckedListBox { CheckOnClick = true };
        public int Select_yun { get; set; }
        public string Yundo { get; set; }
        public string Click_hangsai_mmdd { get; set; }
        public List<string> Select_days { get; private set; }

        public pop_daycalender()
        {
            Select_days = new List<string>();
            pop.setup(this, "복사할 날짜 선택", list, () => Select_days = list.CheckedItems.Cast<string>().Select(s => s.Split(' ')[0]).ToList());
            Load += (s, e) =>
            {
                using (OleDbConnection c = new OleDbConnection(haksa_com1.pop_hangsa.ConStr))
                {
                    c.Open();
                    OleDbDataReader r = new OleDbCommand("Select amd, ay From sm_md order by mdno", c).ExecuteReader();
                    while (r.Read()) if (r[0].ToString() != Click_hangsai_mmdd) list.Items.Add(r[0] + " (" + r[1] + ")");
                    r.Close();
                }
            };
        }
    }

    /// <summary>Picks last year's events to bring in (entries huno レ shmd レ nayoung レ huchasi レ huyear レ huha); those already set this year start unchecked.</summary>
    public class Form_load_lastyearhangsa : Form
    {
        readonly CheckedListBox list = new CheckedListBox { CheckOnClick = true };
        public List<string> Year_hangsa { get; set; }
        public List<string> Now_hangsa { get; set; }
        public List<int> Checked_hangsa { get; private set; }

        public Form_load_lastyearhangsa()
        {
            Checked_hangsa = new List<int>();
            pop.setup(this, "작년 행사 가져오기", list, () => Checked_hangsa = list.CheckedIndices.Cast<int>().ToList());
            Load += (s, e) =>
            {
                foreach (string h in Year_hangsa)
                {
                    string[] x = h.Split('レ');
                    list.Items.Add(x[1] + " " + x[2] + " (" + x[4] + "학년)", !Now_hangsa.Contains(x[2]));
                }
            };
        }
    }

    /// <summary>Picks one of several cloud files (entries x レ name レ file); Ee_chasi is its index, -1 for none.</summary>
    public class pop_selectdownjjForm1 : Form
    {
        readonly ListBox list = new ListBox();
        public List<string> Ee_nae { get; set; }
        public string Ee_jj { get; set; }
        public int Ee_chasi { get; private set; }

        public pop_selectdownjjForm1()
        {
            pop.setup(this, "자료 선택", list, () => Ee_chasi = list.SelectedIndex);
            Load += (s, e) => { foreach (string n in Ee_nae) list.Items.Add(n.Split('レ').Length > 1 ? n.Split('レ')[1] : n); };
        }
    }

    /// <summary>Event hours by subject: a pop-up this form declares but does not open.</summary>
    public class pop_sjsisuForm : Form { }

    /// <summary>Event hours by topic: a pop-up this form declares but does not open.</summary>
    public class pop_jujaesisuForm : Form { }
}
