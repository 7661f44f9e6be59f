// Several weeks' plans at once (hmake_week.pop_manyweek): the semester's weeks to tick, one document each.
using System;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.hmake_week
{
    public class pop_manyweek : Form
    {
        protected CheckedListBox list = new CheckedListBox { CheckOnClick = true, Dock = DockStyle.Fill };
        List<string> pw = new List<string>();
        public string Hakgi_com { get; set; }
        /// <summary>0 grid, 1 list (hmake_week.Form1 Week_jj).</summary>
        public string Jj_com { get; set; }
        public int Weektidx_com { get; set; }

        public pop_manyweek()
        {
            Text = "여러 주 한글 변환";
            ClientSize = new System.Drawing.Size(320, 420);
            Hakgi_com = IniControl.getIni(".\\usd.ini", "login", "hakgi") == "2" ? "2" : "1";
            Jj_com = "0";
            Weektidx_com = -1;
            Button ok = new Button { Text = "변환", Dock = DockStyle.Bottom };
            ok.Click += (s, e) => { make(); Close(); };
            Controls.Add(list);
            Controls.Add(ok);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OleDbConnection c = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            c.Open();
            OleDbDataReader r = new OleDbCommand("Select pw, pd From " + (Hakgi_com == "2" ? "yptwo" : "ypone") + " order by pw", c).ExecuteReader();
            while (r.Read())
            {
                pw.Add(r[0].ToString());
                list.Items.Add((list.Items.Count + 1) + "주 (" + r[1] + ")", list.Items.Count == Weektidx_com);
            }
            r.Close();
            c.Close();
        }

        /// <summary>The classes to make, each with its data folder ("" the working folder): the login class.</summary>
        protected virtual List<string[]> Classes()
        {
            return new List<string[]> { new[] { IniControl.getIni(".\\usd.ini", "login", "aban"), "" } };
        }

        /// <summary>The ticked weeks' documents of each class.</summary>
        void make()
        {
            Cursor.Current = Cursors.WaitCursor;
            foreach (string[] c in Classes())
            foreach (int i in list.CheckedIndices)
                try
                {
                    new Form1
                    {
                        Week_hakgi = Hakgi_com, Week_weekt = pw[i], Week_syear = IniControl.getIni(".\\usd.ini", "login", "ayear"),
                        Week_aban = c[0], Week_gigan = "<" + Hakgi_com + "학기> " + list.Items[i],
                        Week_adjust_height = true, Week_dbpath = c[1], Week_yangsicmy = true, Week_jj = Jj_com == "1" ? 1 : 0
                    }.make();
                }
                catch (System.ComponentModel.Win32Exception) { } // no program to open the written .hwp: the next week still gets its own
        }
    }
}
