// The event-hours editor (edit_hangsasubjform.Form1): the semester's event hours given to 창체 (table 행), whose content can be edited.
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.edit_hangsasubjform
{
    public class Form1 : Form
    {
        readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
        readonly string constr;

        public string Selectsubj { get; set; } = "창체";
        /// <summary>True once an edit was saved: the caller reloads its table.</summary>
        public bool Ee_reload { get; private set; }

        public Form1(string hakgi, bool changche, string ayear)
        {
            // Semester "2" opens sj2.mdb; any other value, such as "1" or "", opens sj1.mdb.
            constr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + (hakgi == "2" ? "2" : "1") + ".mdb";
            Text = hakgi + "학기 행사 시간";
            ClientSize = new Size(640, 420);
            StartPosition = FormStartPosition.CenterParent;
            foreach (string c in new[] { "sgno", "영역", "행사", "내용" }) grid.Columns.Add(c, c);
            // sgno stays hidden but is kept, because save_Click uses it with 영역 to find the row to
            // update.
            grid.Columns[0].Visible = false;
            // Only 내용 can be edited; 영역 must stay unchanged because it is part of the update's
            // key.
            grid.Columns[1].ReadOnly = grid.Columns[2].ReadOnly = true;
            grid.Columns[3].Width = 360;
            Button save = new Button { Text = "저장", Dock = DockStyle.Bottom };
            save.Click += save_Click;
            Controls.Add(grid);
            Controls.Add(save);
            Load += (s, e) => load_rows();
        }

        void load_rows()
        {
            OleDbConnection Conn = new OleDbConnection(constr);
            Conn.Open();
            // Only rows whose subj is one of these six codes are shown, in sgno order.
            OleDbDataReader rd = new OleDbCommand("Select sgno, subj, sub, nae From 행 where subj in ('창', '자', '동', '봉', '진', '안') order by sgno", Conn).ExecuteReader();
            while (rd.Read()) grid.Rows.Add(rd[0].ToString(), rd[1].ToString(), rd[2].ToString(), rd[3].ToString());
            rd.Close();
            Conn.Close();
        }

        void save_Click(object sender, EventArgs e)
        {
            // EndEdit commits the cell still being edited, so its new text is in FormattedValue
            // when the rows are read.
            grid.EndEdit();
            OleDbConnection Conn = new OleDbConnection(constr);
            Conn.Open();
            // Every row is written back, changed or not.
            foreach (DataGridViewRow r in grid.Rows)
            {
                // OleDb binds the ? placeholders by position and ignores the parameter names, so
                // the three values must be added in this order.
                OleDbCommand cmd = new OleDbCommand("update 행 set nae = ? where sgno = ? and subj = ?", Conn);
                cmd.Parameters.AddWithValue("@nae", r.Cells[3].FormattedValue.ToString());
                cmd.Parameters.AddWithValue("@sgno", r.Cells[0].FormattedValue.ToString());
                cmd.Parameters.AddWithValue("@subj", r.Cells[1].FormattedValue.ToString());
                cmd.ExecuteNonQuery();
            }
            Conn.Close();
            // Closing the window without saving leaves Ee_reload false, so the caller keeps its
            // table.
            Ee_reload = true;
            Close();
        }
    }
}
