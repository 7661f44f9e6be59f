// The closure-day / public-holiday dialog of 024: the day's name, kind and grades; Yes saves them in huhangsa and the day's kind and note.
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace sm_main_hak
{
    /// <summary>
    /// Edits one calendar day's closure or holiday entry. The constructor fills the name box and
    /// grade boxes. The caller must set Mm before Dd to build the day label. It must set Ny once to
    /// fill the kind list and select the current kind. Clicking OK runs save, which updates
    /// huhangsa, then sm_md_haksa, then calls set_day on the same connection, and the dialog closes
    /// with Yes.
    /// </summary>
    public class Form_huupil : Form
    {
        const string ConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb";
        /// <summary>
        /// The number before the first space is the kind code; Ny's selection and Nyny both read
        /// only that part.
        /// </summary>
        static readonly string[] kinds = { "3 재량휴업일", "7 토요휴업일", "0 공휴일", "50 공휴일 병행수업" };
        /// <summary>
        /// The kind as passed in; save uses it in its WHERE clause, so the row is found by its old
        /// kind even when a new kind is chosen.
        /// </summary>
        readonly string huha;
        string mm, dd;
        readonly Label label_day = new Label { Location = new Point(10, 12), AutoSize = true };
        readonly TextBox tb_name = new TextBox { Location = new Point(80, 38), Width = 240 };
        readonly ComboBox cb_kind = new ComboBox { Location = new Point(80, 68), Width = 240, DropDownStyle = ComboBoxStyle.DropDownList };
        readonly CheckBox[] years = new CheckBox[6];

        /// <summary>The day's current kind (huhangsa.huha), grades ("1,2,...") and name.</summary>
        public Form_huupil(string h_huha, string huyear, string nayoung)
        {
            huha = h_huha;
            Text = "휴업일 - 공휴일 수정";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(340, 170);
            tb_name.Text = nayoung;
            Controls.AddRange(new Control[] { label_day, tb_name, cb_kind,
                new Label { Text = "이름", Location = new Point(10, 41), AutoSize = true }, new Label { Text = "종류", Location = new Point(10, 71), AutoSize = true },
                new Label { Text = "학년", Location = new Point(10, 101), AutoSize = true } });
            // An empty huyear checks all six grades; "1,3" checks boxes 1 and 3 only.
            for (int i = 0; i < 6; i++)
                Controls.Add(years[i] = new CheckBox { Text = (i + 1).ToString(), Location = new Point(80 + 40 * i, 98), AutoSize = true, Checked = huyear == "" || huyear.Split(',').Contains((i + 1).ToString()) });
            Button ok = new Button { Text = "확 인", Location = new Point(160, 135) }, no = new Button { Text = "취 소", Location = new Point(245, 135), DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) => { save(); DialogResult = DialogResult.Yes; };
            Controls.Add(ok); Controls.Add(no);
            AcceptButton = ok; CancelButton = no;
        }

        public string Mm { set { mm = value; } }
        /// <summary>
        /// Puts "mm월 dd일" in front of any text already on the label, so a day-name suffix added by
        /// Label_whatday stays after the date either way.
        /// </summary>
        public string Dd { set { dd = value; label_day.Text = mm + "월 " + dd + "일" + label_day.Text; } }
        public string Label_whatday { set { label_day.Text += " (" + value + ")"; } }
        public string Nyname { get { return tb_name.Text.Trim(); } set { tb_name.Text = value; } }
        public string Huweek_come { set { } }
        public string Huno_come { set { } }
        /// <summary>The list the day was picked from: 3 or 7 closure days, 50 public holidays; it offers that list's kinds.</summary>
        public byte Ny
        {
            set
            {
                // Ny 50 offers kinds 0 and 50; any other value offers 3 and 7.
                foreach (string k in value == 50 ? kinds.Skip(2) : kinds.Take(2)) cb_kind.Items.Add(k);
                // When huha matches no offered code, FindIndex gives -1 and Max picks the first
                // entry; for example, huha "7" with Ny 3 selects index 1.
                cb_kind.SelectedIndex = System.Math.Max(0, cb_kind.Items.Cast<string>().ToList().FindIndex(k => k.Split(' ')[0] == huha));
            }
        }
        /// <summary>A key date that falls on the day (its combined kind), kept as the day's kind; 0: none.</summary>
        public int Nyny_jungbok { get; set; }
        /// <summary>The kind chosen.</summary>
        public byte Nyny { get { return byte.Parse(cb_kind.Text.Split(' ')[0]); } }

        void save()
        {
            // With boxes 2 and 5 checked, year becomes "2,5".
            string md = mm + "." + dd, year = string.Join(",", Enumerable.Range(1, 6).Where(i => years[i - 1].Checked).Select(i => i.ToString()).ToArray());
            using (OleDbConnection c = new OleDbConnection(ConStr))
            {
                c.Open();
                // OleDb parameters bind by position, so the 11 values below must follow the
                // placeholders: name, kind, grades, y1 to y6, date, old kind.
                OleDbCommand cm = new OleDbCommand("update huhangsa set nayoung = ?, huha = ?, huyear = ?" + string.Concat(Enumerable.Range(1, 6).Select(i => ", y" + i + " = ?")) + " Where shmd = ? and huha = ?", c);
                foreach (object v in new object[] { Nyname, Nyny.ToString(), year }.Concat(years.Select(y => (object)(y.Checked ? "1" : "0"))).Concat(new object[] { md, huha }))
                    cm.Parameters.AddWithValue("?", v);
                cm.ExecuteNonQuery();
                cm = new OleDbCommand("update sm_md_haksa set bcolor = ?, toolnaeyoung = ? Where amd = ?", c);
                // A nonzero Nyny_jungbok overrides the chosen kind for the day's colour code.
                foreach (string v in new[] { (Nyny_jungbok != 0 ? Nyny_jungbok : Nyny).ToString(), Nyname, md }) cm.Parameters.AddWithValue("?", v);
                cm.ExecuteNonQuery();
                haksa_com1.pop_hangsa.set_day(c, md);
            }
        }
    }
}
