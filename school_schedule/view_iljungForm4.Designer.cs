using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.school_schedule
{
    partial class view_iljungForm4
    {
        private void InitializeComponent()
        {
            this.textBox_nae = new TextBox { Multiline = true, ReadOnly = true, TabStop = false, ScrollBars = ScrollBars.Vertical, Location = new Point(10, 10), Size = new Size(460, 220), BackColor = Color.White };
            this.listBox_reply = new ListBox { Location = new Point(10, 238), Size = new Size(460, 100) };
            this.textBox_reply = new TextBox { Location = new Point(10, 346), Size = new Size(370, 24) };
            this.button_reply = new Button { Text = "회신", Location = new Point(388, 344), Size = new Size(82, 26) };
            this.button_cchh = new Button { Text = "취합 회신", Location = new Point(10, 344), Size = new Size(100, 26) };
            this.button_close = new Button { Text = "닫 기", DialogResult = DialogResult.Cancel, Location = new Point(388, 380), Size = new Size(82, 26) };
            this.button_reply.Click += this.button_reply_Click;
            this.button_cchh.Click += this.button_cchh_Click;
            this.Controls.AddRange(new Control[] { this.textBox_nae, this.listBox_reply, this.textBox_reply, this.button_reply, this.button_cchh, this.button_close });
            this.CancelButton = this.button_close;
            this.ClientSize = new Size(480, 416);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "view_iljungForm4";
            this.Text = "내용 보기";
            this.Load += this.view_iljungForm4_Load;
        }

        private TextBox textBox_nae;
        private ListBox listBox_reply;
        private TextBox textBox_reply;
        private Button button_reply;
        private Button button_cchh;
        private Button button_close;
    }
}
