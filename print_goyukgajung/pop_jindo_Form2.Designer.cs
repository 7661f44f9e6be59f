// Layout of pop_jindo_Form2.
namespace dravalio.schoolmaster.print_goyukgajung
{
    partial class pop_jindo_Form2
    {
        private System.Windows.Forms.CheckBox checkBox_nusisu;
        private System.Windows.Forms.CheckBox checkBox_mhangsa;
        private System.Windows.Forms.GroupBox groupBox_jj;
        private System.Windows.Forms.RadioButton radioButton_jj0;
        private System.Windows.Forms.RadioButton radioButton_jj1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;

        private void InitializeComponent()
        {
            this.checkBox_nusisu = new System.Windows.Forms.CheckBox();
            this.checkBox_mhangsa = new System.Windows.Forms.CheckBox();
            this.groupBox_jj = new System.Windows.Forms.GroupBox();
            this.radioButton_jj0 = new System.Windows.Forms.RadioButton();
            this.radioButton_jj1 = new System.Windows.Forms.RadioButton();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox_jj.SuspendLayout();
            this.SuspendLayout();
            this.checkBox_nusisu.AutoSize = true;
            this.checkBox_nusisu.Location = new System.Drawing.Point(16, 14);
            this.checkBox_nusisu.Name = "checkBox_nusisu";
            this.checkBox_nusisu.Text = "누가시수 표시";
            this.checkBox_mhangsa.AutoSize = true;
            this.checkBox_mhangsa.Location = new System.Drawing.Point(16, 38);
            this.checkBox_mhangsa.Name = "checkBox_mhangsa";
            this.checkBox_mhangsa.Text = "월별 학사일정 표시";
            this.checkBox_mhangsa.Visible = false;
            this.groupBox_jj.Controls.Add(this.radioButton_jj0);
            this.groupBox_jj.Controls.Add(this.radioButton_jj1);
            this.groupBox_jj.Location = new System.Drawing.Point(12, 62);
            this.groupBox_jj.Name = "groupBox_jj";
            this.groupBox_jj.Size = new System.Drawing.Size(300, 48);
            this.groupBox_jj.Text = "양식";
            this.groupBox_jj.Visible = false;
            this.radioButton_jj0.AutoSize = true;
            this.radioButton_jj0.Checked = true;
            this.radioButton_jj0.Location = new System.Drawing.Point(10, 20);
            this.radioButton_jj0.Name = "radioButton_jj0";
            this.radioButton_jj0.Text = "전과목 진도표";
            this.radioButton_jj1.AutoSize = true;
            this.radioButton_jj1.Location = new System.Drawing.Point(140, 20);
            this.radioButton_jj1.Name = "radioButton_jj1";
            this.radioButton_jj1.Text = "한 쪽에 한 학기";
            this.button1.Location = new System.Drawing.Point(150, 118);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 25);
            this.button1.Text = "확 인";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button2.Location = new System.Drawing.Point(246, 118);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(66, 25);
            this.button2.Text = "취 소";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(324, 152);
            this.Controls.Add(this.checkBox_nusisu);
            this.Controls.Add(this.checkBox_mhangsa);
            this.Controls.Add(this.groupBox_jj);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "pop_jindo_Form2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "전과목 진도표";
            this.Load += new System.EventHandler(this.pop_jindo_Form2_Load);
            this.groupBox_jj.ResumeLayout(false);
            this.groupBox_jj.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
