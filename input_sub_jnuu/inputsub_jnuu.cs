// input_sub_jnuu.inputsub_jnuu: 027's phrase window; lists the stock sentences (suh_s.mdb d«levels»«n») of a subject's items in a term; a double-click sends one, closing sends "レ".
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.input_sub_jnuu
{
    /// <summary>
    /// A window that stays on top and lists the stock sentences of a subject's items. A
    /// double-click sends the chosen sentence to subscribers.
    /// </summary>
    public class inputsub_jnuu : Form
    {
        public delegate void FormSendDataHandler(object obj);
        /// <summary>
        /// Handlers receive either the selected sentence text or "レ" after the window has closed,
        /// and must tell the two apart.
        /// </summary>
        public event FormSendDataHandler FormSendEvent;
        public bool Ees_suhang { get; set; }
        public string Ees_hakgi { get; set; } = "";
        public string Ees_subj { get; set; } = "";
        protected readonly ListBox listBox1 = new ListBox { Dock = DockStyle.Fill, HorizontalScrollbar = true };

        public inputsub_jnuu()
        {
            Text = "수행평가 문구"; Size = new Size(460, 320); ShowInTaskbar = false; TopMost = true;
            Controls.Add(listBox1);
            listBox1.DoubleClick += delegate { if (listBox1.SelectedItem != null && FormSendEvent != null) FormSendEvent(listBox1.SelectedItem.ToString()); };
            FormClosed += delegate { if (FormSendEvent != null) FormSendEvent("レ"); };
            Load += delegate { OnLoadList(); };
        }

        /// <summary>
        /// Virtual so a subclass can load by other criteria; the default loads the rows of the
        /// table named by Ees_subj whose ahak equals Ees_hakgi.
        /// </summary>
        protected virtual void OnLoadList() { set_hakgi_subjlist(Ees_hakgi, Ees_subj); }

        public void set_hakgi_subjlist(string hakgi, string subj)
        {
            Ees_hakgi = hakgi; Ees_subj = subj;
            load_list(subj, "ahak", hakgi);
        }

        /// <summary>The sentences of the current scale (as many as suh.ini's pgijun levels) of the items of table where col = val.</summary>
        protected void load_list(string table, string col, string val)
        {
            listBox1.Items.Clear();
            if (table == "" || val == "") return;
            // The number of levels is the number of pieces pgijun splits into on 'レ'. For example,
            // "AレBレC" gives 3, which selects columns d31, d32 and d33.
            int pdan = IniControl.getIni(@".\suh.ini", "suhang", "pgijun").Split('レ').Length;
            string cols = "";
            for (int i = 1; i <= pdan; i++) cols += (i > 1 ? ", " : "") + "d" + pdan + i;
            // Any error while opening or reading is swallowed, leaving the list with whatever had
            // been added before it.
            try
            {
                using (OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=suh_s.mdb"))
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand("Select " + cols + " From [" + table + "] Where " + col + " = ?", conn);
                    cmd.Parameters.AddWithValue("?", val);
                    OleDbDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                        for (int i = 0; i < pdan; i++)
                            if (dr[i].ToString().Trim() != "" && !listBox1.Items.Contains(dr[i].ToString().Trim())) listBox1.Items.Add(dr[i].ToString().Trim());
                    dr.Close();
                }
            }
            catch { }
        }
    }
}
