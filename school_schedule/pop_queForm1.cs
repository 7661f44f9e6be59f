// The addition quiz before a school registration: Yes when the sum is right, else No.
using System;
using System.Windows.Forms;

namespace dravalio.schoolmaster.school_schedule
{
    public class pop_queForm1 : Form
    {
        public pop_queForm1()
        {
            Random r = new Random();
            int a = r.Next(10, 90), b = r.Next(1, 10);
            TextBox t = new TextBox();
            Button ok = ss_dlg.Lay(this, "덧셈 문제", "확 인", null, a + " + " + b + " = ", t);
            ok.DialogResult = DialogResult.None;
            ok.Click += (s, e) => DialogResult = t.Text.Trim() == (a + b).ToString() ? DialogResult.Yes : DialogResult.No;
        }
    }
}
