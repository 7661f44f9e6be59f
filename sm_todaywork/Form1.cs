// The lesson of one period (sm_todaywork.Form1): its grade, term, subject, unit, title and periods.
using System.Windows.Forms;

namespace dravalio.schoolmaster.sm_todaywork
{
    public class Form1 : Form
    {
        public Form1(int anyok)
        {
            Text = "차시 학습";
            ClientSize = new System.Drawing.Size(420, 200);
        }

        /// <summary>
        /// Fills the form with one read-only multiline text box built from the arguments; the page
        /// line (쪽) is added only when ga2 is not empty.
        /// </summary>
        public void open_chasi_haksup(string gyear, string hakgi, string gyosi, string gyodan, string subject, string ca2, string ga2)
        {
            Controls.Add(new TextBox
            {
                Multiline = true, ReadOnly = true, Dock = DockStyle.Fill,
                Text = gyear + "학년 " + hakgi + "학기 " + gyosi + "\r\n단원: " + gyodan + "\r\n차시: " + ca2 + "\r\n" + subject + (ga2 != "" ? "\r\n쪽: " + ga2 : "")
            });
            // Opens the form modally, so this method returns only after the user closes it.
            ShowDialog();
        }
    }
}
