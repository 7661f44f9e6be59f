namespace dravalio.schoolmaster.edjindo2_form
{
    partial class pop_add_new_jindo_input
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
            this.components = new System.ComponentModel.Container();
            this.label11 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.button_jin = new System.Windows.Forms.Button();
            this.textBox_sungchi = new System.Windows.Forms.TextBox();
            this.textBox_nae = new System.Windows.Forms.TextBox();
            this.textBox_jujae = new System.Windows.Forms.TextBox();
            this.comboBox_sungchi = new System.Windows.Forms.ComboBox();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.checkBox_gojung = new System.Windows.Forms.CheckBox();
            this.button_mmdd = new System.Windows.Forms.Button();
            this.comboBox_goysi = new System.Windows.Forms.ComboBox();
            this.label_goysi = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.MediumBlue;
            this.label11.Location = new System.Drawing.Point(12, 20);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(49, 12);
            this.label11.TabIndex = 51;
            this.label11.Text = "◆ 날짜:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.MediumBlue;
            this.label15.Location = new System.Drawing.Point(13, 345);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(73, 12);
            this.label15.TabIndex = 73;
            this.label15.Text = "◆ 성취기준:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label14.ForeColor = System.Drawing.Color.DimGray;
            this.label14.Location = new System.Drawing.Point(25, 301);
            this.label14.Margin = new System.Windows.Forms.Padding(0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(46, 11);
            this.label14.TabIndex = 72;
            this.label14.Text = "(범교과)";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Blue;
            this.label10.Location = new System.Drawing.Point(12, 286);
            this.label10.Margin = new System.Windows.Forms.Padding(0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(61, 12);
            this.label10.TabIndex = 71;
            this.label10.Text = "◆ 주제어:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.MediumBlue;
            this.label8.Location = new System.Drawing.Point(12, 52);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(49, 12);
            this.label8.TabIndex = 70;
            this.label8.Text = "◆ 과목:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.MediumBlue;
            this.label1.Location = new System.Drawing.Point(12, 82);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 12);
            this.label1.TabIndex = 64;
            this.label1.Text = "◆ 단원:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.MediumBlue;
            this.label2.Location = new System.Drawing.Point(12, 109);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 12);
            this.label2.TabIndex = 65;
            this.label2.Text = "◆ 학습내용:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.MediumBlue;
            this.label3.Location = new System.Drawing.Point(12, 170);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(49, 12);
            this.label3.TabIndex = 66;
            this.label3.Text = "◆ 쪽수:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.MediumBlue;
            this.label4.Location = new System.Drawing.Point(12, 197);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 12);
            this.label4.TabIndex = 67;
            this.label4.Text = "◆ 보조쪽수:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.MediumBlue;
            this.label5.Location = new System.Drawing.Point(12, 224);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 12);
            this.label5.TabIndex = 68;
            this.label5.Text = "◆ 준비물:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.MediumBlue;
            this.label6.Location = new System.Drawing.Point(12, 251);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(49, 12);
            this.label6.TabIndex = 69;
            this.label6.Text = "◆ 비고:";
            // 
            // button_jin
            // 
            this.button_jin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_jin.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_jin.Location = new System.Drawing.Point(800, 79);
            this.button_jin.Name = "button_jin";
            this.button_jin.Size = new System.Drawing.Size(24, 19);
            this.button_jin.TabIndex = 203;
            this.button_jin.Text = "진";
            this.button_jin.UseVisualStyleBackColor = true;
            this.button_jin.Click += new System.EventHandler(this.button_jin_Click);
            // 
            // textBox_sungchi
            // 
            this.textBox_sungchi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_sungchi.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.textBox_sungchi.Location = new System.Drawing.Point(86, 341);
            this.textBox_sungchi.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.textBox_sungchi.MaxLength = 1000;
            this.textBox_sungchi.Multiline = true;
            this.textBox_sungchi.Name = "textBox_sungchi";
            this.textBox_sungchi.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_sungchi.Size = new System.Drawing.Size(721, 46);
            this.textBox_sungchi.TabIndex = 8;
            // 
            // textBox_nae
            // 
            this.textBox_nae.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_nae.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.textBox_nae.Location = new System.Drawing.Point(86, 106);
            this.textBox_nae.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.textBox_nae.MaxLength = 200;
            this.textBox_nae.Multiline = true;
            this.textBox_nae.Name = "textBox_nae";
            this.textBox_nae.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_nae.Size = new System.Drawing.Size(721, 54);
            this.textBox_nae.TabIndex = 2;
            // 
            // textBox_jujae
            // 
            this.textBox_jujae.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_jujae.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.textBox_jujae.Location = new System.Drawing.Point(86, 283);
            this.textBox_jujae.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.textBox_jujae.MaxLength = 200;
            this.textBox_jujae.Name = "textBox_jujae";
            this.textBox_jujae.Size = new System.Drawing.Size(721, 21);
            this.textBox_jujae.TabIndex = 7;
            // 
            // comboBox_sungchi
            // 
            this.comboBox_sungchi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_sungchi.FormattingEnabled = true;
            this.comboBox_sungchi.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.comboBox_sungchi.Location = new System.Drawing.Point(86, 341);
            this.comboBox_sungchi.MaxDropDownItems = 100;
            this.comboBox_sungchi.MaxLength = 1000;
            this.comboBox_sungchi.Name = "comboBox_sungchi";
            this.comboBox_sungchi.Size = new System.Drawing.Size(738, 20);
            this.comboBox_sungchi.TabIndex = 199;
            this.comboBox_sungchi.TextChanged += new System.EventHandler(this.comboBox_sungchi_TextChanged);
            // 
            // comboBox4
            // 
            this.comboBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.comboBox4.Items.AddRange(new object[] {
            "안전･건강교육",
            "인성교육",
            "진로교육",
            "민주시민교육",
            "인권교육",
            "다문화교육",
            "통일교육",
            "독도교육",
            "경제･금융교육",
            "환경･지속가능발전교육",
            "생활안전",
            "교통안전",
            "폭력 및 신변안전",
            "약물 및 사이버중독",
            "재난안전",
            "직업안전",
            "응급처치"});
            this.comboBox4.Location = new System.Drawing.Point(86, 283);
            this.comboBox4.MaxDropDownItems = 100;
            this.comboBox4.MaxLength = 100;
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(738, 20);
            this.comboBox4.TabIndex = 198;
            this.comboBox4.SelectedIndexChanged += new System.EventHandler(this.comboBox4_SelectedIndexChanged);
            // 
            // comboBox3
            // 
            this.comboBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.comboBox3.Location = new System.Drawing.Point(86, 106);
            this.comboBox3.MaxDropDownItems = 100;
            this.comboBox3.MaxLength = 200;
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(738, 20);
            this.comboBox3.TabIndex = 193;
            this.comboBox3.TextChanged += new System.EventHandler(this.comboBox3_TextChanged);
            // 
            // comboBox2
            // 
            this.comboBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.comboBox2.Location = new System.Drawing.Point(86, 79);
            this.comboBox2.MaxDropDownItems = 100;
            this.comboBox2.MaxLength = 50;
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(708, 20);
            this.comboBox2.TabIndex = 1;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(86, 49);
            this.comboBox1.MaxDropDownItems = 20;
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(191, 20);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // textBox3
            // 
            this.textBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox3.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.textBox3.Location = new System.Drawing.Point(86, 166);
            this.textBox3.MaxLength = 30;
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(738, 21);
            this.textBox3.TabIndex = 3;
            // 
            // textBox4
            // 
            this.textBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox4.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.textBox4.Location = new System.Drawing.Point(86, 193);
            this.textBox4.MaxLength = 30;
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(738, 21);
            this.textBox4.TabIndex = 4;
            // 
            // textBox5
            // 
            this.textBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox5.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.textBox5.Location = new System.Drawing.Point(86, 220);
            this.textBox5.MaxLength = 150;
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(738, 21);
            this.textBox5.TabIndex = 5;
            // 
            // textBox6
            // 
            this.textBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox6.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.textBox6.Location = new System.Drawing.Point(86, 247);
            this.textBox6.MaxLength = 200;
            this.textBox6.Multiline = true;
            this.textBox6.Name = "textBox6";
            this.textBox6.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox6.Size = new System.Drawing.Size(738, 30);
            this.textBox6.TabIndex = 6;
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(768, 427);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(56, 25);
            this.button2.TabIndex = 10;
            this.button2.Text = "취 소";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(657, 427);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(105, 25);
            this.button1.TabIndex = 9;
            this.button1.Text = "확 인";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label16.ForeColor = System.Drawing.Color.DimGray;
            this.label16.Location = new System.Drawing.Point(84, 392);
            this.label16.Margin = new System.Windows.Forms.Padding(0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(326, 11);
            this.label16.TabIndex = 206;
            this.label16.Text = "(필요시에만 입력하세요. 진도에 따른 성취기준 출력시에 이용됨)";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label13.ForeColor = System.Drawing.Color.DimGray;
            this.label13.Location = new System.Drawing.Point(84, 322);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(439, 11);
            this.label13.TabIndex = 208;
            this.label13.Text = "※ 주제어는 여러 개를 ,로 연결해서 입력할 수 있습니다.  예) 성교육,보건교육,안전교육";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label12.ForeColor = System.Drawing.Color.DimGray;
            this.label12.Location = new System.Drawing.Point(84, 307);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(540, 11);
            this.label12.TabIndex = 207;
            this.label12.Text = "※ 주제어를 등록해 놓으면, 주제어 검색을 통해 해당 주제어가 등록된 진도들만을 따로 출력할 수 있습니다.";
            // 
            // checkBox_gojung
            // 
            this.checkBox_gojung.AutoSize = true;
            this.checkBox_gojung.Location = new System.Drawing.Point(303, 51);
            this.checkBox_gojung.Name = "checkBox_gojung";
            this.checkBox_gojung.Size = new System.Drawing.Size(142, 16);
            this.checkBox_gojung.TabIndex = 209;
            this.checkBox_gojung.Text = "날짜-진도 고정시키기";
            this.checkBox_gojung.UseVisualStyleBackColor = true;
            // 
            // button_mmdd
            // 
            this.button_mmdd.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.button_mmdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_mmdd.Location = new System.Drawing.Point(86, 15);
            this.button_mmdd.Name = "button_mmdd";
            this.button_mmdd.Size = new System.Drawing.Size(191, 22);
            this.button_mmdd.TabIndex = 210;
            this.button_mmdd.Text = "날짜를 선택하세요.";
            this.button_mmdd.UseVisualStyleBackColor = false;
            this.button_mmdd.Click += new System.EventHandler(this.button_mmdd_Click);
            // 
            // comboBox_goysi
            // 
            this.comboBox_goysi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_goysi.FormattingEnabled = true;
            this.comboBox_goysi.Items.AddRange(new object[] {
            "1교시",
            "2교시",
            "3교시",
            "4교시",
            "5교시",
            "6교시",
            "7교시",
            "8교시",
            "9교시",
            "10교시"});
            this.comboBox_goysi.Location = new System.Drawing.Point(351, 17);
            this.comboBox_goysi.Name = "comboBox_goysi";
            this.comboBox_goysi.Size = new System.Drawing.Size(71, 20);
            this.comboBox_goysi.TabIndex = 211;
            this.comboBox_goysi.Visible = false;
            this.comboBox_goysi.SelectedIndexChanged += new System.EventHandler(this.comboBox_goysi_SelectedIndexChanged);
            // 
            // label_goysi
            // 
            this.label_goysi.AutoSize = true;
            this.label_goysi.ForeColor = System.Drawing.Color.MediumBlue;
            this.label_goysi.Location = new System.Drawing.Point(294, 20);
            this.label_goysi.Name = "label_goysi";
            this.label_goysi.Size = new System.Drawing.Size(49, 12);
            this.label_goysi.TabIndex = 212;
            this.label_goysi.Text = "◆ 교시:";
            this.label_goysi.Visible = false;
            // 
            // pop_add_new_jindo_input
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(836, 464);
            this.Controls.Add(this.label_goysi);
            this.Controls.Add(this.comboBox_goysi);
            this.Controls.Add(this.button_mmdd);
            this.Controls.Add(this.checkBox_gojung);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button_jin);
            this.Controls.Add(this.textBox_sungchi);
            this.Controls.Add(this.textBox_nae);
            this.Controls.Add(this.textBox_jujae);
            this.Controls.Add(this.comboBox_sungchi);
            this.Controls.Add(this.comboBox4);
            this.Controls.Add(this.comboBox3);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.textBox4);
            this.Controls.Add(this.textBox5);
            this.Controls.Add(this.textBox6);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label11);
            this.Name = "pop_add_new_jindo_input";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "진도 내용 입력";
            this.Load += new System.EventHandler(this.pop_add_new_jindo_input_Load);
            this.Shown += new System.EventHandler(this.pop_add_new_jindo_input_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button button_jin;
        private System.Windows.Forms.TextBox textBox_sungchi;
        private System.Windows.Forms.TextBox textBox_nae;
        private System.Windows.Forms.TextBox textBox_jujae;
        private System.Windows.Forms.ComboBox comboBox_sungchi;
        private System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox checkBox_gojung;
        private System.Windows.Forms.Button button_mmdd;
        private System.Windows.Forms.ComboBox comboBox_goysi;
        private System.Windows.Forms.Label label_goysi;
    }
}
