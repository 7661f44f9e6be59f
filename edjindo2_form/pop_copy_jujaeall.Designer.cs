namespace dravalio.schoolmaster.edjindo2_form
{
    partial class pop_copy_jujaeall
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("ㅁㅁㅁ");
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("ㄴㅇㄷㅇㅇ");
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("ㄱㄱㅇㅇ");
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("ㅎㄹㅇㄹ");
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem("호홍");
            this.button1 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.radioButton_o1 = new System.Windows.Forms.RadioButton();
            this.radioButton_o2 = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton_o3 = new System.Windows.Forms.RadioButton();
            this.button2 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.listView_subjlist = new System.Windows.Forms.ListView();
            this.radioButton_2hak = new System.Windows.Forms.RadioButton();
            this.radioButton_1hak = new System.Windows.Forms.RadioButton();
            this.radioButton_12hak = new System.Windows.Forms.RadioButton();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(549, 144);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(101, 22);
            this.button1.TabIndex = 1;
            this.button1.Text = "확 인";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button3
            // 
            this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button3.Location = new System.Drawing.Point(656, 144);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(49, 22);
            this.button3.TabIndex = 3;
            this.button3.Text = "취소";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // radioButton_o1
            // 
            this.radioButton_o1.AutoSize = true;
            this.radioButton_o1.Checked = true;
            this.radioButton_o1.Location = new System.Drawing.Point(14, 14);
            this.radioButton_o1.Name = "radioButton_o1";
            this.radioButton_o1.Size = new System.Drawing.Size(155, 16);
            this.radioButton_o1.TabIndex = 4;
            this.radioButton_o1.TabStop = true;
            this.radioButton_o1.Text = "기존 내용에 이어 붙이기";
            this.radioButton_o1.UseVisualStyleBackColor = true;
            // 
            // radioButton_o2
            // 
            this.radioButton_o2.AutoSize = true;
            this.radioButton_o2.Location = new System.Drawing.Point(182, 14);
            this.radioButton_o2.Name = "radioButton_o2";
            this.radioButton_o2.Size = new System.Drawing.Size(167, 16);
            this.radioButton_o2.TabIndex = 5;
            this.radioButton_o2.Text = "기존 내용은 삭제하고 넣기";
            this.radioButton_o2.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton_o3);
            this.groupBox1.Controls.Add(this.radioButton_o1);
            this.groupBox1.Controls.Add(this.radioButton_o2);
            this.groupBox1.Location = new System.Drawing.Point(11, 132);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(516, 36);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // 
            // radioButton_o3
            // 
            this.radioButton_o3.AutoSize = true;
            this.radioButton_o3.Location = new System.Drawing.Point(359, 13);
            this.radioButton_o3.Name = "radioButton_o3";
            this.radioButton_o3.Size = new System.Drawing.Size(143, 16);
            this.radioButton_o3.TabIndex = 6;
            this.radioButton_o3.Text = "기존 주제어 모두 삭제";
            this.radioButton_o3.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button2.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.button2.Location = new System.Drawing.Point(11, 12);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(65, 18);
            this.button2.TabIndex = 18;
            this.button2.Text = "모두선택";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button4
            // 
            this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button4.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.button4.Location = new System.Drawing.Point(82, 12);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(65, 18);
            this.button4.TabIndex = 19;
            this.button4.Text = "모두해제";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // listView_subjlist
            // 
            this.listView_subjlist.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView_subjlist.CheckBoxes = true;
            listViewItem1.StateImageIndex = 0;
            listViewItem2.StateImageIndex = 0;
            listViewItem3.StateImageIndex = 0;
            listViewItem4.StateImageIndex = 0;
            listViewItem5.StateImageIndex = 0;
            this.listView_subjlist.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5});
            this.listView_subjlist.Location = new System.Drawing.Point(9, 36);
            this.listView_subjlist.Margin = new System.Windows.Forms.Padding(0);
            this.listView_subjlist.Name = "listView_subjlist";
            this.listView_subjlist.Size = new System.Drawing.Size(701, 96);
            this.listView_subjlist.TabIndex = 84;
            this.listView_subjlist.UseCompatibleStateImageBehavior = false;
            this.listView_subjlist.View = System.Windows.Forms.View.List;
            // 
            // radioButton_2hak
            // 
            this.radioButton_2hak.AutoSize = true;
            this.radioButton_2hak.ForeColor = System.Drawing.Color.Black;
            this.radioButton_2hak.Location = new System.Drawing.Point(136, 12);
            this.radioButton_2hak.Name = "radioButton_2hak";
            this.radioButton_2hak.Size = new System.Drawing.Size(53, 16);
            this.radioButton_2hak.TabIndex = 87;
            this.radioButton_2hak.Text = "2학기";
            this.radioButton_2hak.UseVisualStyleBackColor = true;
            // 
            // radioButton_1hak
            // 
            this.radioButton_1hak.AutoSize = true;
            this.radioButton_1hak.ForeColor = System.Drawing.Color.Black;
            this.radioButton_1hak.Location = new System.Drawing.Point(77, 12);
            this.radioButton_1hak.Name = "radioButton_1hak";
            this.radioButton_1hak.Size = new System.Drawing.Size(53, 16);
            this.radioButton_1hak.TabIndex = 86;
            this.radioButton_1hak.Text = "1학기";
            this.radioButton_1hak.UseVisualStyleBackColor = true;
            // 
            // radioButton_12hak
            // 
            this.radioButton_12hak.AutoSize = true;
            this.radioButton_12hak.Checked = true;
            this.radioButton_12hak.ForeColor = System.Drawing.Color.Black;
            this.radioButton_12hak.Location = new System.Drawing.Point(8, 12);
            this.radioButton_12hak.Name = "radioButton_12hak";
            this.radioButton_12hak.Size = new System.Drawing.Size(63, 16);
            this.radioButton_12hak.TabIndex = 85;
            this.radioButton_12hak.TabStop = true;
            this.radioButton_12hak.Text = "1,2학기";
            this.radioButton_12hak.UseVisualStyleBackColor = true;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(6, 184);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(707, 11);
            this.progressBar1.TabIndex = 88;
            this.progressBar1.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(376, 13);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(141, 12);
            this.label2.TabIndex = 90;
            this.label2.Text = "◈ 예시에서 가져올 내용:";
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] {
            "범교과 + 7대안전",
            "범교과",
            "7대안전"});
            this.comboBox2.Location = new System.Drawing.Point(521, 8);
            this.comboBox2.Margin = new System.Windows.Forms.Padding(0);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(130, 20);
            this.comboBox2.TabIndex = 89;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButton_12hak);
            this.groupBox2.Controls.Add(this.radioButton_1hak);
            this.groupBox2.Controls.Add(this.radioButton_2hak);
            this.groupBox2.Location = new System.Drawing.Point(162, -2);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox2.Size = new System.Drawing.Size(200, 33);
            this.groupBox2.TabIndex = 91;
            this.groupBox2.TabStop = false;
            // 
            // pop_copy_jujaeall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(719, 199);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.listView_subjlist);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "pop_copy_jujaeall";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "주제어 일괄 입력";
            this.Load += new System.EventHandler(this.pop_copy_jujaeall_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.RadioButton radioButton_o1;
        private System.Windows.Forms.RadioButton radioButton_o2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.ListView listView_subjlist;
        private System.Windows.Forms.RadioButton radioButton_2hak;
        private System.Windows.Forms.RadioButton radioButton_1hak;
        private System.Windows.Forms.RadioButton radioButton_12hak;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButton_o3;
    }
}
