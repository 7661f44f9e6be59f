namespace dravalio.schoolmaster.print_goyukgajung
{
    partial class pop_bumForm2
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
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton_7ex = new System.Windows.Forms.RadioButton();
            this.radioButton_7ok = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButton_mm = new System.Windows.Forms.RadioButton();
            this.radioButton_gg = new System.Windows.Forms.RadioButton();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.radioButton_jujaegigan0 = new System.Windows.Forms.RadioButton();
            this.radioButton_jujaegigan1 = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioButton_1hak = new System.Windows.Forms.RadioButton();
            this.radioButton_2hak = new System.Windows.Forms.RadioButton();
            this.radioButton_0hak = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(320, 138);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(106, 25);
            this.button1.TabIndex = 0;
            this.button1.Text = "확 인";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.Location = new System.Drawing.Point(432, 138);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(63, 25);
            this.button2.TabIndex = 1;
            this.button2.Text = "취 소";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton_7ex);
            this.groupBox1.Controls.Add(this.radioButton_7ok);
            this.groupBox1.ForeColor = System.Drawing.Color.MediumBlue;
            this.groupBox1.Location = new System.Drawing.Point(7, 63);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(229, 46);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "7대안전";
            // 
            // radioButton_7ex
            // 
            this.radioButton_7ex.AutoSize = true;
            this.radioButton_7ex.ForeColor = System.Drawing.Color.Black;
            this.radioButton_7ex.Location = new System.Drawing.Point(117, 19);
            this.radioButton_7ex.Margin = new System.Windows.Forms.Padding(1);
            this.radioButton_7ex.Name = "radioButton_7ex";
            this.radioButton_7ex.Size = new System.Drawing.Size(93, 16);
            this.radioButton_7ex.TabIndex = 1;
            this.radioButton_7ex.Text = "7대안전 제외";
            this.radioButton_7ex.UseVisualStyleBackColor = true;
            this.radioButton_7ex.Click += new System.EventHandler(this.radioButton_7ok_Click);
            // 
            // radioButton_7ok
            // 
            this.radioButton_7ok.AutoSize = true;
            this.radioButton_7ok.Checked = true;
            this.radioButton_7ok.ForeColor = System.Drawing.Color.Black;
            this.radioButton_7ok.Location = new System.Drawing.Point(11, 19);
            this.radioButton_7ok.Margin = new System.Windows.Forms.Padding(1);
            this.radioButton_7ok.Name = "radioButton_7ok";
            this.radioButton_7ok.Size = new System.Drawing.Size(93, 16);
            this.radioButton_7ok.TabIndex = 0;
            this.radioButton_7ok.TabStop = true;
            this.radioButton_7ok.Text = "7대안전 포함";
            this.radioButton_7ok.UseVisualStyleBackColor = true;
            this.radioButton_7ok.Click += new System.EventHandler(this.radioButton_7ok_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButton_mm);
            this.groupBox2.Controls.Add(this.radioButton_gg);
            this.groupBox2.ForeColor = System.Drawing.Color.MediumBlue;
            this.groupBox2.Location = new System.Drawing.Point(253, 63);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(229, 46);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "범교과 영역 기준";
            // 
            // radioButton_mm
            // 
            this.radioButton_mm.AutoSize = true;
            this.radioButton_mm.ForeColor = System.Drawing.Color.Black;
            this.radioButton_mm.Location = new System.Drawing.Point(13, 19);
            this.radioButton_mm.Margin = new System.Windows.Forms.Padding(1);
            this.radioButton_mm.Name = "radioButton_mm";
            this.radioButton_mm.Size = new System.Drawing.Size(87, 16);
            this.radioButton_mm.TabIndex = 1;
            this.radioButton_mm.Text = "내설정 기준";
            this.radioButton_mm.UseVisualStyleBackColor = true;
            this.radioButton_mm.Click += new System.EventHandler(this.radioButton_7ok_Click);
            // 
            // radioButton_gg
            // 
            this.radioButton_gg.AutoSize = true;
            this.radioButton_gg.Checked = true;
            this.radioButton_gg.ForeColor = System.Drawing.Color.Black;
            this.radioButton_gg.Location = new System.Drawing.Point(126, 19);
            this.radioButton_gg.Margin = new System.Windows.Forms.Padding(1);
            this.radioButton_gg.Name = "radioButton_gg";
            this.radioButton_gg.Size = new System.Drawing.Size(87, 16);
            this.radioButton_gg.TabIndex = 0;
            this.radioButton_gg.TabStop = true;
            this.radioButton_gg.Text = "교육부 기준";
            this.radioButton_gg.UseVisualStyleBackColor = true;
            this.radioButton_gg.Click += new System.EventHandler(this.radioButton_7ok_Click);
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.radioButton_jujaegigan0);
            this.groupBox17.Controls.Add(this.radioButton_jujaegigan1);
            this.groupBox17.ForeColor = System.Drawing.Color.MediumBlue;
            this.groupBox17.Location = new System.Drawing.Point(255, 7);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(146, 46);
            this.groupBox17.TabIndex = 62;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "기간 표시";
            // 
            // radioButton_jujaegigan0
            // 
            this.radioButton_jujaegigan0.AutoSize = true;
            this.radioButton_jujaegigan0.Checked = true;
            this.radioButton_jujaegigan0.ForeColor = System.Drawing.Color.Black;
            this.radioButton_jujaegigan0.Location = new System.Drawing.Point(18, 18);
            this.radioButton_jujaegigan0.Name = "radioButton_jujaegigan0";
            this.radioButton_jujaegigan0.Size = new System.Drawing.Size(47, 16);
            this.radioButton_jujaegigan0.TabIndex = 3;
            this.radioButton_jujaegigan0.TabStop = true;
            this.radioButton_jujaegigan0.Text = "날짜";
            this.radioButton_jujaegigan0.UseVisualStyleBackColor = true;
            this.radioButton_jujaegigan0.Click += new System.EventHandler(this.radioButton_7ok_Click);
            // 
            // radioButton_jujaegigan1
            // 
            this.radioButton_jujaegigan1.AutoSize = true;
            this.radioButton_jujaegigan1.ForeColor = System.Drawing.Color.Black;
            this.radioButton_jujaegigan1.Location = new System.Drawing.Point(79, 18);
            this.radioButton_jujaegigan1.Name = "radioButton_jujaegigan1";
            this.radioButton_jujaegigan1.Size = new System.Drawing.Size(47, 16);
            this.radioButton_jujaegigan1.TabIndex = 2;
            this.radioButton_jujaegigan1.Text = "월주";
            this.radioButton_jujaegigan1.UseVisualStyleBackColor = true;
            this.radioButton_jujaegigan1.Click += new System.EventHandler(this.radioButton_7ok_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioButton_0hak);
            this.groupBox3.Controls.Add(this.radioButton_1hak);
            this.groupBox3.Controls.Add(this.radioButton_2hak);
            this.groupBox3.ForeColor = System.Drawing.Color.MediumBlue;
            this.groupBox3.Location = new System.Drawing.Point(7, 7);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(229, 46);
            this.groupBox3.TabIndex = 63;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "학기";
            // 
            // radioButton_1hak
            // 
            this.radioButton_1hak.AutoSize = true;
            this.radioButton_1hak.ForeColor = System.Drawing.Color.Black;
            this.radioButton_1hak.Location = new System.Drawing.Point(12, 18);
            this.radioButton_1hak.Name = "radioButton_1hak";
            this.radioButton_1hak.Size = new System.Drawing.Size(53, 16);
            this.radioButton_1hak.TabIndex = 3;
            this.radioButton_1hak.Text = "1학기";
            this.radioButton_1hak.UseVisualStyleBackColor = true;
            this.radioButton_1hak.Click += new System.EventHandler(this.radioButton_7ok_Click);
            // 
            // radioButton_2hak
            // 
            this.radioButton_2hak.AutoSize = true;
            this.radioButton_2hak.ForeColor = System.Drawing.Color.Black;
            this.radioButton_2hak.Location = new System.Drawing.Point(79, 18);
            this.radioButton_2hak.Name = "radioButton_2hak";
            this.radioButton_2hak.Size = new System.Drawing.Size(53, 16);
            this.radioButton_2hak.TabIndex = 2;
            this.radioButton_2hak.Text = "2학기";
            this.radioButton_2hak.UseVisualStyleBackColor = true;
            this.radioButton_2hak.Click += new System.EventHandler(this.radioButton_7ok_Click);
            // 
            // radioButton_0hak
            // 
            this.radioButton_0hak.AutoSize = true;
            this.radioButton_0hak.Checked = true;
            this.radioButton_0hak.ForeColor = System.Drawing.Color.Black;
            this.radioButton_0hak.Location = new System.Drawing.Point(149, 18);
            this.radioButton_0hak.Name = "radioButton_0hak";
            this.radioButton_0hak.Size = new System.Drawing.Size(63, 16);
            this.radioButton_0hak.TabIndex = 4;
            this.radioButton_0hak.TabStop = true;
            this.radioButton_0hak.Text = "1,2학기";
            this.radioButton_0hak.UseVisualStyleBackColor = true;
            this.radioButton_0hak.Click += new System.EventHandler(this.radioButton_7ok_Click);
            // 
            // pop_bumForm2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(508, 174);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox17);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "pop_bumForm2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "범교과 출력";
            this.Load += new System.EventHandler(this.pop_bumForm2_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox17.ResumeLayout(false);
            this.groupBox17.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButton_7ex;
        private System.Windows.Forms.RadioButton radioButton_7ok;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButton_mm;
        private System.Windows.Forms.RadioButton radioButton_gg;
        private System.Windows.Forms.GroupBox groupBox17;
        private System.Windows.Forms.RadioButton radioButton_jujaegigan0;
        private System.Windows.Forms.RadioButton radioButton_jujaegigan1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioButton_0hak;
        private System.Windows.Forms.RadioButton radioButton_1hak;
        private System.Windows.Forms.RadioButton radioButton_2hak;
    }
}
