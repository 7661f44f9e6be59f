// The theme-education print window (017's button_jujaep): a cross-curricular or safety theme's lessons of the grade, made by 022's hml_jujaea / hml_jujaea_select.
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace dravalio.schoolmaster.prt_jujaea
{
    public class Form1 : Form
    {
        readonly string ayear;
        ListBox listBox1;
        /// <summary>
        /// The order matters because term() reads index 1 as the first term and index 2 as the
        /// second, and any other state counts as both terms.
        /// </summary>
        RadioButton[] hakgi;

        public Form1(string ayear)
        {
            this.ayear = ayear;
            Text = "주제별 지도내용 출력";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 400);
            listBox1 = new ListBox { Location = new Point(10, 36), Size = new Size(280, 300) };
            hakgi = new[] { new RadioButton { Text = "1,2학기", Checked = true, AutoSize = true, Location = new Point(10, 10) },
                new RadioButton { Text = "1학기", AutoSize = true, Location = new Point(90, 10) },
                new RadioButton { Text = "2학기", AutoSize = true, Location = new Point(160, 10) } };
            Button one = new Button { Text = "선택 주제 출력", Location = new Point(10, 346), Size = new Size(135, 26) };
            Button all = new Button { Text = "전체 주제 출력", Location = new Point(155, 346), Size = new Size(135, 26) };
            // Nothing happens while no theme is selected (SelectedIndex is -1). Otherwise the
            // selected theme's text is passed along with the year, the term code and the subject
            // string.
            one.Click += (s, e) => { if (listBox1.SelectedIndex >= 0) new sm_hml_maker.Form1(1).hml_jujaea(ayear, term(), subjarr(), listBox1.Text, ""); };
            // The theme argument is left empty, and the other arguments match those of the
            // single-theme button.
            all.Click += (s, e) => new sm_hml_maker.Form1(1).hml_jujaea_select(ayear, term(), subjarr(), "", "");
            Controls.AddRange(hakgi);
            Controls.AddRange(new Control[] { listBox1, one, all });
            // The themes are the first field of each line of the list files jujaea (범교과) and anjuns (안전).
            Load += (s, e) => listBox1.Items.AddRange(new[] { "jujaea", "anjuns" }.Where(File.Exists)
                .SelectMany(f => File.ReadAllLines(f)).Select(l => l.Split(',')[0].Trim()).Where(l => l != "").Distinct().ToArray());
        }

        /// <summary>
        /// Example: with "1학기" checked this returns "1", and with the default "1,2학기" checked it
        /// returns "0".
        /// </summary>
        string term() { return hakgi[1].Checked ? "1" : hakgi[2].Checked ? "2" : "0"; }
        /// <summary>
        /// The year given to the constructor is passed to getIni along with "subj", and the file is
        /// read again on every click.
        /// </summary>
        string subjarr() { return inicls.IniControl.getIni(".\\orid.ini", "subj", ayear); }
    }
}
