// The textbook-publisher window (set_gimjung.Form1): a publisher a subject for grades 3-6, as letters in smm.ini [gumjung] subj.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.set_gimjung
{
    public class Form1 : Form
    {
        /// <summary>
        /// codes has one letter per subject column, and names holds the two-character subject names
        /// in the same order, so column k is labelled names.Substring(k * 2, 2).
        /// </summary>
        const string codes = "실체음미영사수과", names = "실과체육음악미술영어사회수학과학";
        /// <summary>
        /// One list per grade 3 to 6, filled in the order of the stored letters, so the OK handler
        /// rebuilds each grade's string by walking it.
        /// </summary>
        List<ComboBox>[] cbs = new List<ComboBox>[4];

        public Form1()
        {
            Text = "검정 교과서 종류 설정";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(830, 200);
            // The stored value is four strings joined by '_', one per grade, each character a
            // publisher index written as 'A' + index. A missing grade string or one of the wrong
            // length starts as all 'A'.
            string[] gs = IniControl.getIni(".\\smm.ini", "gumjung", "subj").Split('_');
            using (OleDbConnection con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=schooldata.mdb"))
            {
                con.Open();
                for (int g = 0; g < 4; g++)
                {
                    // Grades 3 and 4 have no 실과: their letters start at 체.
                    string sc = codes.Substring(g < 2 ? 1 : 0), cur = gs.Length == 4 && gs[g].Length == sc.Length ? gs[g] : new string('A', sc.Length);
                    cbs[g] = new List<ComboBox>();
                    Controls.Add(new Label { Text = (g + 3) + "학년", Location = new Point(10, 23 + g * 35), AutoSize = true });
                    for (int j = 0; j < sc.Length; j++)
                    {
                        // k is the position in the full code list, so grades 3 and 4, which skip
                        // the first letter, still put each box under its heading: 체 has k = 1 and
                        // sits at x = 155 in every grade.
                        int k = codes.IndexOf(sc[j]);
                        // Tag keeps the stored letter, so a disabled box writes it back unchanged.
                        ComboBox cb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(60 + k * 95, 20 + g * 35), Width = 90, Tag = cur[j] };
                        OleDbCommand cmd = new OleDbCommand("Select chulpansa From subjlist Where ayear like ? and subj = ? order by anum", con);
                        // ayear is matched with LIKE on the grade digit, so every row whose ayear
                        // contains that digit lists its publisher for this grade.
                        cmd.Parameters.AddWithValue("@ayear", "%" + (g + 3) + "%");
                        cmd.Parameters.AddWithValue("@subj", names.Substring(k * 2, 2));
                        using (OleDbDataReader r = cmd.ExecuteReader())
                            while (r.Read()) cb.Items.Add(r[0].ToString());
                        // With no publishers, the box is disabled. Otherwise the stored letter
                        // picks the item: 'C' selects index 2 when at least three publishers are
                        // listed, and a letter beyond the list selects the first.
                        if (cb.Items.Count == 0) cb.Enabled = false;
                        else cb.SelectedIndex = cur[j] - 'A' >= 0 && cur[j] - 'A' < cb.Items.Count ? cur[j] - 'A' : 0;
                        cbs[g].Add(cb);
                        Controls.Add(cb);
                    }
                }
            }
            for (int k = 0; k < codes.Length; k++)
                Controls.Add(new Label { Text = names.Substring(k * 2, 2), Location = new Point(60 + k * 95, 5), AutoSize = true });
            Button ok = new Button { Text = "확 인", Location = new Point(370, 162) };
            ok.Click += (s, e) =>
            {
                List<string> gg = new List<string>();
                foreach (List<ComboBox> l in cbs)
                {
                    string a = "";
                    // One character per box, so the string's length matches the check made when
                    // the window next opens.
                    foreach (ComboBox cb in l) a += cb.Enabled ? (char)('A' + cb.SelectedIndex) : (char)cb.Tag;
                    gg.Add(a);
                }
                IniControl.setIni(".\\smm.ini", "gumjung", "subj", string.Join("_", gg));
                DialogResult = DialogResult.OK;
            };
            Controls.Add(ok);
        }
    }
}
