// The school-autonomy hours a subject and term of a grade (sj.ini [hj]: "<grade><grade><term>" the subjects, "…h" the 창체 areas), which 022's p_sp(…, "8") prints.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace dravalio.schoolmaster.gsisumain
{
    public class Form_hj : Form
    {
        string ayear = "";
        DataGridView grid;

        /// <summary>Not shown: download_web only.</summary>
        public Form_hj(int anyok) { }

        public Form_hj()
        {
            Text = "과목별 학교자율시수 설정";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 480);
            grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false };
            grid.Columns.Add("s", "과목"); grid.Columns.Add("h1", "1학기"); grid.Columns.Add("h2", "2학기");
            grid.Columns[0].ReadOnly = true;
            Button save = new Button { Text = "저 장", Dock = DockStyle.Bottom, Height = 30 };
            save.Click += (s, e) => { save_hj(); Close(); };
            Controls.Add(grid); Controls.Add(save);
            Load += (s, e) => load_hj();
        }

        public string Ee_ayear { set { ayear = value; } }

        /// <summary>
        /// The school's copy of these hours is kept on the school's web server in a form this build
        /// does not know, so there is none to fetch: false, and sj.ini keeps what was set here.
        /// </summary>
        public bool download_web(bool overwrite) { return false; }

        // Subjects in the order of the 022 hour table's columns (a,d,k,l,m,n,o / a,b,c,d,e,g,h,i,j,n,o / a..j,n,o).
        string[] subjects()
        {
            if (ayear == "1" || ayear == "2") return new[] { "국어", "수학", "바른생활", "슬기로운생활", "즐거운생활", "A", "B" };
            if (ayear == "3" || ayear == "4") return new[] { "국어", "사회", "도덕", "수학", "과학", "체육", "음악", "미술", "영어", "A", "B" };
            return new[] { "국어", "사회", "도덕", "수학", "과학", "실과", "체육", "음악", "미술", "영어", "A", "B" };
        }
        static readonly string[] areas = { "창체", "자율", "동아리", "봉사", "진로" };

        void load_hj()
        {
            string[] sb = subjects();
            string k = ayear + ayear;
            string[][] v = { get(k + "1"), get(k + "2"), get(k + "1h"), get(k + "2h") };
            for (int i = 0; i < sb.Length + areas.Length; i++)
            {
                bool a = i >= sb.Length;
                int j = a ? i - sb.Length : i;
                grid.Rows.Add(a ? areas[j] : sb[j], at(v[a ? 2 : 0], j), at(v[a ? 3 : 1], j));
            }
        }

        void save_hj()
        {
            int n = subjects().Length;
            string k = ayear + ayear;
            var rows = grid.Rows.Cast<DataGridViewRow>().ToList();
            for (int t = 1; t <= 2; t++)
            {
                inicls.IniControl.setIni(".\\sj.ini", "hj", k + t, string.Join(",", rows.Take(n).Select(r => num(r.Cells[t].Value))));
                inicls.IniControl.setIni(".\\sj.ini", "hj", k + t + "h", string.Join(",", rows.Skip(n).Select(r => num(r.Cells[t].Value))));
            }
        }

        static string[] get(string key)
        {
            string s = inicls.IniControl.getIni(".\\sj.ini", "hj", key);
            return s == "error" ? new string[0] : s.Split(',');
        }
        static string at(string[] v, int i) { return i < v.Length ? v[i] : "0"; }
        static string num(object o) { int n; return int.TryParse(o == null ? "" : o.ToString(), out n) ? n.ToString() : "0"; }
    }
}
