// The lesson-study window (sm_todaywork, missing): the lesson that a progress-table row or a timetable cell names, shown as a card.
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.sm_todaywork
{
    public class Form1 : Form
    {
        public Form1(int anyok) { }

        /// <summary>Shows the lesson: grade, semester, subject, unit, content, period and pages.</summary>
        public void open_chasi_haksup(string syear, string hakgi, string subj, string dan, string nae, string chasi, string page)
        {
            using (Form f = new Form { Text = "차시학습", ClientSize = new Size(420, 200), StartPosition = FormStartPosition.CenterScreen })
            {
                f.Controls.Add(new Label { Dock = DockStyle.Fill, Padding = new Padding(12), Font = new Font(Font.FontFamily, 11),
                    Text = syear + "학년 " + hakgi + "학기 " + subj + "\r\n\r\n단원: " + dan + "\r\n학습 내용: " + nae + "\r\n차시: " + chasi + "\r\n쪽수: " + page });
                f.ShowDialog();
            }
        }
    }
}
