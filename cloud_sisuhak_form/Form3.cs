// The cloud dialogs that fetch progress tables from the grade share (inis.ini [server] gong_time, files «term»학기-«grade»-«subject»):
// Form3 the homeroom teachers' tables for a specialist's classes, Form4 the specialists' tables for a homeroom class.
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.cloud_sisuhak_form
{
    public class Form3 : jindo_fetch
    {
        public bool Ee_showmainform { get; set; }
        public bool Ee_applydone { get { return done; } }

        /// <summary>For each class of jundam.mdb: the homeroom table (the subject's letter) goes into the class table «grade»«letter»_«class».</summary>
        public Form3()
        {
            // Each jundam row adds two entries, one per term. For example, jyear 3, jsubj 과학 and
            // jban 2 give file 1학기-3-과학, source table 과, target table 3과_2 and text 1학기 과학 3-2,
            // followed by the same four for 2학기.
            List<string[]> want = new List<string[]>();
            using (OleDbConnection c = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=jundam.mdb"))
            {
                c.Open();
                OleDbDataReader r = new OleDbCommand("Select jyear, jsubj, jban From jundam order by jsubj, jyear, jban", c).ExecuteReader();
                while (r.Read())
                {
                    string y = r[0].ToString(), s = r[1].ToString(), b = r[2].ToString();
                    foreach (string h in new[] { "1", "2" })
                        want.Add(new[] { h + "학기-" + y + "-" + s, s.Substring(0, 1), y + s.Substring(0, 1) + "_" + b, h + "학기 " + s + " " + y + "-" + b });
                }
                r.Close();
            }
            setup("담임자료 가져오기", want);
        }
    }

    public class Form4 : jindo_fetch
    {
        public bool Nomain { get; set; }
        public bool Downloadok { get { return done; } }

        /// <summary>For each subject file of the grade: the specialist's table of this class («grade»«letter»_«class») goes into the subject's table.</summary>
        public Form4()
        {
            // The grade and class come from the login section of usd.ini, so the dialog only
            // offers files for that class's grade.
            string y = IniControl.getIni(".\\usd.ini", "login", "ayear"), b = IniControl.getIni(".\\usd.ini", "login", "aban");
            List<string[]> want = new List<string[]>();
            foreach (string f in listing())
            {
                string[] p = f.Split('-');
                // Only names split into exactly three parts with the logged-in grade and a
                // non-empty subject are kept; the non-empty check keeps Substring from failing.
                // For example, with ayear 3 and aban 4, file 2학기-3-음악 gives source 3음_4 and target
                // 음.
                if (p.Length == 3 && p[1] == y && p[2] != "")
                    want.Add(new[] { f, y + p[2].Substring(0, 1) + "_" + b, p[2].Substring(0, 1), p[0] + " " + p[2] });
            }
            setup("전담자료 가져오기", want);
        }
    }

    /// <summary>Lists the wanted files {file, source table, target table, text} that the share holds and copies the checked ones' tables into sj«term».mdb.</summary>
    public class jindo_fetch : Form
    {
        /// <summary>
        /// This is set only at the end of fetch. It is exposed through Ee_applydone and Downloadok
        /// so the caller can see whether anything was copied.
        /// </summary>
        protected bool done;
        readonly CheckedListBox list = new CheckedListBox { CheckOnClick = true, Location = new Point(8, 8), Size = new Size(300, 220) };
        /// <summary>
        /// Entries are added here in the same order as the list box rows, so a checked index in the
        /// list is also an index into this list.
        /// </summary>
        readonly List<string[]> items = new List<string[]>();

        protected static List<string> listing()
        {
            // Each listing entry is cut at the first 'ヲ', and only the part before it is kept as
            // the file name that wanted entries are matched against.
            return new web_hamsu.Form1(1).load_filename_time_from_web3(IniControl.getIni(".\\inis.ini", "server", "gong_time"), "").Select(s => s.Split('ヲ')[0]).ToList();
        }

        protected void setup(string title, List<string[]> want)
        {
            Text = title;
            ClientSize = new Size(316, 270);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            List<string> on = listing();
            // Wanted files the share does not hold are dropped, and every remaining file starts
            // out checked.
            foreach (string[] w in want.Where(w => on.Contains(w[0])))
            {
                items.Add(w);
                list.Items.Add(w[3], true);
            }
            // The fetch button is disabled when no wanted file is on the share, and the label
            // below explains why.
            Button ok = new Button { Text = "가져오기", Location = new Point(148, 236), Enabled = items.Count > 0 }, no = new Button { Text = "닫 기", Location = new Point(232, 236), DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) => fetch();
            Controls.AddRange(new Control[] { list, ok, no });
            if (items.Count == 0) Controls.Add(new Label { Text = "클라우드에 올려진 자료가 없습니다.", Location = new Point(8, 240), AutoSize = true });
            CancelButton = no;
        }

        void fetch()
        {
            string srv = IniControl.getIni(".\\inis.ini", "server", "gong_time");
            web_hamsu.Form1 web = new web_hamsu.Form1(1);
            int n = 0;
            foreach (int i in list.CheckedIndices)
            {
                string[] w = items[i];
                // If an item fails to download, it is skipped and not counted.
                if (!web.down_one_file_fromweb(srv, ".\\webdown\\", w[0], w[0], true, "0")) continue;
                // The target database is chosen by the first character of the file name, the term
                // digit, so term 1 goes to sj1.mdb.
                using (OleDbConnection c = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + w[0][0] + ".mdb"))
                {
                    c.Open();
                    string from = " from [" + w[1] + "] in 'webdown\\" + w[0] + "'";
                    try
                    {
                        // This count only checks that the source table exists in the downloaded
                        // file. If it throws, the outer catch skips the item before the target is
                        // touched.
                        new OleDbCommand("select count(*)" + from, c).ExecuteScalar();
                        bool has = true;
                        try { new OleDbCommand("delete from [" + w[2] + "]", c).ExecuteNonQuery(); }
                        catch (OleDbException) { has = false; }
                        new OleDbCommand(has ? "insert into [" + w[2] + "] select *" + from : "select * into [" + w[2] + "]" + from, c).ExecuteNonQuery();
                        n++;
                    }
                    catch (OleDbException) { }
                }
            }
            // done is true when at least one table was copied, whatever happened to the others.
            done = n > 0;
            MessageBox.Show(done ? n + "개의 진도표를 가져왔습니다." : "가져온 진도표가 없습니다.");
            Close();
        }
    }
}
