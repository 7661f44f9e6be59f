// The "apply the base timetable" bar (title, from/to dates, apply button), and its library call that puts the grade's event periods into year_table.mdb, written from the callers in 023, 024 and 035.
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.applytime_com
{
    public class UserControl1 : UserControl
    {
        /// <summary>Raised by the apply button with the dates ("m.d") the user chose.</summary>
        public delegate void apply_eventhandler(string from_md, string to_md);
        public event apply_eventhandler app;

        readonly Label label1 = new Label { AutoSize = true, Location = new Point(0, 4) };
        readonly TextBox from = new TextBox { Text = "3.1", Width = 50 }, to = new TextBox { Text = "2.28", Width = 50 };
        readonly Button button1 = new Button { Text = "적용", Width = 50, Height = 21 };

        public UserControl1()
        {
            var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, Margin = new Padding(0) };
            flow.Controls.AddRange(new Control[] { label1, from, new Label { Text = "~", AutoSize = true, Padding = new Padding(0, 4, 0, 0) }, to, button1 });
            Controls.Add(flow);
            button1.Click += (s, e) => { if (app != null) app(from.Text.Trim(), to.Text.Trim()); };
        }

        /// <summary>The library instance (no bar shown).</summary>
        public UserControl1(int n) : this() { }

        public string Title { get { return label1.Text; } set { label1.Text = value; } }

        /// <summary>
        /// The grade's period events (sm_md.mdb huhangsa, kind 4, periods 0-based in huchasi) become event
        /// lessons: one hangsasubj row per period, and the slot in year_table.mdb gets ailsu '4' with the
        /// event's subject. Earlier rows of the grade are replaced; slots no longer under an event return to '1'.
        /// </summary>
        public void apply_myhangsa_to_hangsasubj()
        {
            string ayear = IniControl.getIni(@".\usd.ini", "login", "ayear");
            if (ayear.Length != 1 || ayear[0] < '1' || ayear[0] > '6') return;
            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            OleDbConnection Conny = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Conn.Open();
            Conny.Open();
            new OleDbCommand("update year_table set ailsu = '1' where ailsu = '4'", Conny).ExecuteNonQuery();
            new OleDbCommand("delete From hangsasubj where y" + ayear + " = '1'", Conn).ExecuteNonQuery();
            OleDbDataReader rd = new OleDbCommand("Select huno, shmd, nayoung, husubj, huchasi From huhangsa Where huha = '4' and y" + ayear + " = '1' order by huno", Conn).ExecuteReader();
            while (rd.Read())
            {
                foreach (string c in rd[4].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    OleDbCommand Cmd = new OleDbCommand("Select ano From year_table Where adate = ? and achasi = ? and ailsu in ('1', '5', '4')", Conny);
                    Cmd.Parameters.AddWithValue("?", rd[1].ToString());
                    Cmd.Parameters.AddWithValue("?", c.Trim());
                    object ano = Cmd.ExecuteScalar();
                    if (ano == null) continue;
                    Cmd = new OleDbCommand("update year_table set ailsu = '4', asubj = ? Where ano = ?", Conny);
                    Cmd.Parameters.AddWithValue("?", rd[3].ToString());
                    Cmd.Parameters.AddWithValue("?", ano);
                    Cmd.ExecuteNonQuery();
                    Cmd = new OleDbCommand("insert into hangsasubj (ahmd, ahchasi, ahsubj, ahname, huyear, ano, mdno, y" + ayear + ") values (?, ?, ?, ?, ?, ?, ?, '1')", Conn);
                    foreach (object v in new object[] { rd[1].ToString(), c.Trim(), rd[3].ToString(), rd[2].ToString(), ayear, ano, rd[0] })
                        Cmd.Parameters.AddWithValue("?", v);
                    Cmd.ExecuteNonQuery();
                }
            }
            rd.Close();
            Conn.Close();
            Conny.Close();
        }

        /// <summary>
        /// The library form of the apply button, on the given year_table database: from date to date ("m.d", slots
        /// from casear) every lesson slot (not event slots) gets the base timetable's subject with ailsu '1'.
        /// msg asks for no message here: nothing is shown.
        /// </summary>
        public void apply_yeartable_jd(string from_md, string to_md, bool msg, OleDbConnection Conny, OleDbConnection Conn_smmd)
        {
            int a = slot(Conny, from_md, false), b = slot(Conny, to_md, true);
            int st2 = Convert.ToInt32(new OleDbCommand("Select st2 From time_table Where u1 = '2'", Conny).ExecuteScalar());
            OleDbCommand Cmd = new OleDbCommand("Select ano, aday, achasi From year_table Where ano >= ? and ano <= ? and ailsu in ('1', '5') order by ano", Conny);
            Cmd.Parameters.AddWithValue("?", a);
            Cmd.Parameters.AddWithValue("?", b);
            var slots = new System.Collections.Generic.List<object[]>();
            OleDbDataReader rd = Cmd.ExecuteReader();
            while (rd.Read()) slots.Add(new object[] { rd[0], rd[1], rd[2] });
            rd.Close();
            foreach (object[] r in slots)
            {
                int d = "월화수목금토".IndexOf(r[1].ToString()), ano = Convert.ToInt32(r[0]);
                if (d < 0) continue;
                Cmd = new OleDbCommand("Select " + "abcdef"[d] + r[2] + " From time_table Where u1 = ?", Conny);
                Cmd.Parameters.AddWithValue("?", ano < st2 ? "1" : "2");
                object subj = Cmd.ExecuteScalar();
                Cmd = new OleDbCommand("update year_table set asubj = ?, ailsu = '1' Where ano = ?", Conny);
                Cmd.Parameters.AddWithValue("?", subj == null ? "" : subj.ToString());
                Cmd.Parameters.AddWithValue("?", ano);
                Cmd.ExecuteNonQuery();
            }
        }

        // First (or last) slot of a date from casear; a Sunday ("last.first") gives the slots around it.
        static int slot(OleDbConnection Conny, string md, bool last)
        {
            OleDbCommand Cmd = new OleDbCommand("Select yno From casear Where amd = ?", Conny);
            Cmd.Parameters.AddWithValue("?", md);
            object o = Cmd.ExecuteScalar();
            if (o == null) return last ? int.MaxValue : 0;
            string[] y = o.ToString().Split('.');
            return y.Length == 2 ? int.Parse(y[last ? 0 : 1]) : int.Parse(y[0]) + (last ? 9 : 0);
        }
    }
}
