// Stand-in for the missing list of my special-room bookings: double-click goes to a booking, 예약취소 cancels it.
using System.Collections.Generic;
using System.Windows.Forms;

namespace dravalio.schoolmaster.school_schedule
{
    public class pop_tb_myviewForm2 : Form
    {
        public delegate void FormSendDataHandler(object obj);
        public event FormSendDataHandler FormSendEvent;

        readonly ListBox list = new ListBox { Height = 200 };
        List<string> nae = new List<string>();

        // An entry is "roomムweekムdayムperiodムkey".
        public pop_tb_myviewForm2()
        {
            Name = "pop_tb_myviewForm2";
            Button del = ss_dlg.Lay(this, "나의 특별실 예약", "예약취소", "닫 기", "", list);
            del.DialogResult = DialogResult.None;
            del.Click += (s, e) => { if (list.SelectedIndex >= 0) FormSendEvent?.Invoke("ム" + nae[list.SelectedIndex].Split('ム')[4]); };
            ((Button)CancelButton).Click += (s, e) => Close();
            list.DoubleClick += (s, e) => { if (list.SelectedIndex >= 0) FormSendEvent?.Invoke(nae[list.SelectedIndex]); };
        }

        public List<string> Ee_nae { set { refresh_myform(value); } }

        public void refresh_myform(List<string> n)
        {
            nae = new List<string>(n);
            list.Items.Clear();
            foreach (string s in nae)
            {
                string[] f = s.Split('ム');
                list.Items.Add(f[0] + " " + f[2] + " " + f[3] + "교시");
            }
        }
    }
}
