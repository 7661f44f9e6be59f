// The grade-band table lookup (edjindo2_form_gun): the example table (sjall) of a subject of either grade of the band; a double-clicked lesson is sent to the editor.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.smhamsu;

namespace dravalio.schoolmaster.edjindo2_form_gun
{
    public class edjindo : Form
    {
        /// <summary>
        /// Subscribers receive one string: columns 1 to 10, each prefixed by 'レ', then 'レ' and
        /// column 0, so the string starts with an empty field.
        /// </summary>
        public delegate void FormSendDataHandler(object obj);
        public event FormSendDataHandler FormSendEvent_sj;

        ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        string nowsubj = "";

        /// <summary>Entries "N학년_H학기_subject" of both grades of the band.</summary>
        public List<string> Ee_subjlist { set { foreach (string s in value) foreach (string g in new[] { s, (char)(s[0] % 2 == 1 ? s[0] + 1 : s[0] - 1) + s.Substring(1) }) if (!combo.Items.Contains(g)) combo.Items.Add(g); } }
        /// <summary>
        /// Must be set before the form loads, because only the Load handler reads nowsubj.
        /// </summary>
        public string Ee_nowsubj { set { nowsubj = value; } }
        public string Ee_jdsubt { get; set; }

        public edjindo(string ayear, string subj, string hakgi)
        {
            Text = "학년군 진도표 조회 (두 번 누르면 진도표의 선택한 줄에 복사)";
            Size = new Size(900, 560);
            foreach (string h in new[] { "영역", "단원", "학습 내용", "해당", "전체", "쪽수", "보조쪽", "준비물", "비고", "주제어", "성취기준" }) grid.Columns.Add(h, h);
            Controls.Add(grid);
            Controls.Add(combo);
            // Each change of the selected entry clears the grid and reloads it from that entry.
            combo.SelectedIndexChanged += (s, e) => load(combo.Text);
            grid.CellDoubleClick += (s, e) =>
            {
                // Header clicks give RowIndex -1, and with no subscriber a click does nothing.
                if (e.RowIndex < 0 || FormSendEvent_sj == null) return;
                DataGridViewRow r = grid.Rows[e.RowIndex];
                string v = "";
                for (int c = 1; c < 11; c++) v += "レ" + r.Cells[c].Value;
                FormSendEvent_sj(v + "レ" + r.Cells[0].Value);
            };
            // Picks nowsubj when it is listed, or else the first entry. An empty combo stays at -1
            // and the grid stays empty.
            Load += (s, e) => { int i = combo.Items.IndexOf(nowsubj); combo.SelectedIndex = i >= 0 ? i : combo.Items.Count > 0 ? 0 : -1; };
        }

        void load(string entry)
        {
            grid.Rows.Clear();
            // For example, "3학년_1학기_국어" gives grade "3" and semester "1". An entry with fewer than
            // three parts leaves the grid cleared.
            string[] p = entry.Split('_');
            if (p.Length < 3) return;
            string y = p[0].Substring(0, 1), h = p[1].Substring(0, 1);
            string[] gums = IniControl.getIni(".\\smm.ini", "gumjung", "subj").Split('_');
            // "통합" reads three tables. Any other subject reads one table, named by the grade plus
            // the helper's result.
            string[] tables = p[2] == "통합" ? new[] { y + "바", y + "슬", y + "즐" } : new[] { y + SubjectNameHelper.get_gumsubj_a_subj1(y, p[2].Substring(0, 1), gums) };
            // The semester digit picks the database file, sjall1.mdb or sjall2.mdb.
            using (OleDbConnection c = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sjall" + h + ".mdb"))
            {
                c.Open();
                foreach (string t in tables)
                {
                    OleDbDataReader r;
                    // A table that cannot be read is skipped, and the other tables still load.
                    try { r = new OleDbCommand("Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_t, sp3 From [" + t + "] order by sno", c).ExecuteReader(); }
                    catch { continue; }
                    while (r.Read())
                        grid.Rows.Add(p[2] == "통합" ? t.Substring(1) : "", r[0], r[1], r[2], r[3], r[4], r[5], r[6], r[7], r[8], r[9]);
                    r.Close();
                }
            }
        }
    }
}
