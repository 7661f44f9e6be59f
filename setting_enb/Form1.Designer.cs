namespace dravalio.schoolmaster.setting_enb
{
    partial class Form1
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBox_toyo = new System.Windows.Forms.ComboBox();
            this.comboBox_hangsasubj = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.comboBox_autobackup = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBox_bangweek = new System.Windows.Forms.ComboBox();
            this.comboBox_bigodan = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBox_may = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.comboBox_changview = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.button5 = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.button6 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.comboBox_newsiuhak = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.button8 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBox_port = new System.Windows.Forms.TextBox();
            this.button9 = new System.Windows.Forms.Button();
            this.label_portok = new System.Windows.Forms.Label();
            this.comboBox_gonggiuse = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.comboBox_haksachange = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.button10 = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.button_loginpw = new System.Windows.Forms.Button();
            this.button_time = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.label_may = new System.Windows.Forms.Label();
            this.button_jujae = new System.Windows.Forms.Button();
            this.button_gum = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.Gainsboro;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(590, 45);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(311, 22);
            this.button1.TabIndex = 1;
            this.button1.Text = "교육과정 업로드용 패스워드 설정";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.Gainsboro;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Location = new System.Drawing.Point(994, 71);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(311, 22);
            this.button2.TabIndex = 1;
            this.button2.Text = "검정 교과서 종류 설정";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "1주 부터 시작",
            "1학기 마지막 주에 이어서 시작"});
            this.comboBox1.Location = new System.Drawing.Point(118, 103);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(228, 20);
            this.comboBox1.TabIndex = 4;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(13, 108);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "▣ 2학기 시작 주:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(568, 140);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(237, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "▣ 내 컴퓨터에 백업되는 데이터 최대 개수:";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(811, 136);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(90, 21);
            this.textBox1.TabIndex = 8;
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            // 
            // button3
            // 
            this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button3.Location = new System.Drawing.Point(283, 359);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(126, 24);
            this.button3.TabIndex = 0;
            this.button3.Text = "확 인";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(568, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 10;
            this.label3.Text = "▣";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(971, 76);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 11;
            this.label4.Text = "▣";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label5.ForeColor = System.Drawing.Color.Blue;
            this.label5.Location = new System.Drawing.Point(13, 161);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(181, 12);
            this.label5.TabIndex = 12;
            this.label5.Text = "▣ 비고난 토요휴업일 표시 여부:";
            // 
            // comboBox_toyo
            // 
            this.comboBox_toyo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_toyo.FormattingEnabled = true;
            this.comboBox_toyo.Items.AddRange(new object[] {
            "표시 안함",
            "표시함"});
            this.comboBox_toyo.Location = new System.Drawing.Point(200, 156);
            this.comboBox_toyo.Name = "comboBox_toyo";
            this.comboBox_toyo.Size = new System.Drawing.Size(146, 20);
            this.comboBox_toyo.TabIndex = 13;
            // 
            // comboBox_hangsasubj
            // 
            this.comboBox_hangsasubj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_hangsasubj.FormattingEnabled = true;
            this.comboBox_hangsasubj.Items.AddRange(new object[] {
            "표시 안함",
            "표시함"});
            this.comboBox_hangsasubj.Location = new System.Drawing.Point(815, 19);
            this.comboBox_hangsasubj.Name = "comboBox_hangsasubj";
            this.comboBox_hangsasubj.Size = new System.Drawing.Size(86, 20);
            this.comboBox_hangsasubj.TabIndex = 15;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(568, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(241, 12);
            this.label6.TabIndex = 14;
            this.label6.Text = "▣ 시수책정표에 행사적용과목명 표시 여부:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(568, 78);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 12);
            this.label7.TabIndex = 17;
            this.label7.Text = "▣";
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.Color.Gainsboro;
            this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button4.Location = new System.Drawing.Point(590, 73);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(311, 22);
            this.button4.TabIndex = 16;
            this.button4.Text = "스쿨마스터 실행 위치 초기화";
            this.button4.UseVisualStyleBackColor = false;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // comboBox_autobackup
            // 
            this.comboBox_autobackup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_autobackup.FormattingEnabled = true;
            this.comboBox_autobackup.Items.AddRange(new object[] {
            "사용 안함",
            "사용함 (하루마다 1개씩 백업)"});
            this.comboBox_autobackup.Location = new System.Drawing.Point(691, 104);
            this.comboBox_autobackup.Name = "comboBox_autobackup";
            this.comboBox_autobackup.Size = new System.Drawing.Size(210, 20);
            this.comboBox_autobackup.TabIndex = 19;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(568, 109);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(117, 12);
            this.label8.TabIndex = 18;
            this.label8.Text = "▣ 데이터 자동 백업:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label9.ForeColor = System.Drawing.Color.Blue;
            this.label9.Location = new System.Drawing.Point(13, 79);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(213, 12);
            this.label9.TabIndex = 21;
            this.label9.Text = "▣ 방학을 주(week) 기간에 포함 여부:";
            // 
            // comboBox_bangweek
            // 
            this.comboBox_bangweek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_bangweek.FormattingEnabled = true;
            this.comboBox_bangweek.Items.AddRange(new object[] {
            "포함",
            "제외"});
            this.comboBox_bangweek.Location = new System.Drawing.Point(232, 74);
            this.comboBox_bangweek.Name = "comboBox_bangweek";
            this.comboBox_bangweek.Size = new System.Drawing.Size(114, 20);
            this.comboBox_bangweek.TabIndex = 20;
            this.comboBox_bangweek.SelectedIndexChanged += new System.EventHandler(this.comboBox_bangweek_SelectedIndexChanged);
            // 
            // comboBox_bigodan
            // 
            this.comboBox_bigodan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_bigodan.FormattingEnabled = true;
            this.comboBox_bigodan.Items.AddRange(new object[] {
            "표시 안함",
            "단원 앞에 표시",
            "단원 뒤에 표시"});
            this.comboBox_bigodan.Location = new System.Drawing.Point(230, 186);
            this.comboBox_bigodan.Name = "comboBox_bigodan";
            this.comboBox_bigodan.Size = new System.Drawing.Size(116, 20);
            this.comboBox_bigodan.TabIndex = 23;
            this.comboBox_bigodan.SelectedIndexChanged += new System.EventHandler(this.comboBox_bigodan_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label10.ForeColor = System.Drawing.Color.Blue;
            this.label10.Location = new System.Drawing.Point(13, 191);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(175, 12);
            this.label10.TabIndex = 22;
            this.label10.Text = "▣ 단원에 비고표시 (주간학습):";
            // 
            // comboBox_may
            // 
            this.comboBox_may.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_may.FormattingEnabled = true;
            this.comboBox_may.Items.AddRange(new object[] {
            "창체(자율) + 통합 + 국어",
            "기초시간표대로 운영",
            "자율,통합,국어 직접 지정"});
            this.comboBox_may.Location = new System.Drawing.Point(180, 130);
            this.comboBox_may.Name = "comboBox_may";
            this.comboBox_may.Size = new System.Drawing.Size(166, 20);
            this.comboBox_may.TabIndex = 25;
            this.comboBox_may.SelectedIndexChanged += new System.EventHandler(this.comboBox_may_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label11.ForeColor = System.Drawing.Color.Blue;
            this.label11.Location = new System.Drawing.Point(13, 135);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(161, 12);
            this.label11.TabIndex = 24;
            this.label11.Text = "▣ 1학년 3월 교과 운영 선택:";
            // 
            // comboBox_changview
            // 
            this.comboBox_changview.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_changview.FormattingEnabled = true;
            this.comboBox_changview.Items.AddRange(new object[] {
            "자,동,봉,진으로 표시",
            "창으로 표시"});
            this.comboBox_changview.Location = new System.Drawing.Point(741, 205);
            this.comboBox_changview.Name = "comboBox_changview";
            this.comboBox_changview.Size = new System.Drawing.Size(162, 20);
            this.comboBox_changview.TabIndex = 27;
            this.comboBox_changview.SelectedIndexChanged += new System.EventHandler(this.comboBox_changview_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(568, 210);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(165, 12);
            this.label12.TabIndex = 26;
            this.label12.Text = "▣ 연간시간표에서 창체 표시:";
            // 
            // button5
            // 
            this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.button5.ForeColor = System.Drawing.Color.Black;
            this.button5.Location = new System.Drawing.Point(12, 359);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(85, 20);
            this.button5.TabIndex = 28;
            this.button5.Text = "기본값 복귀";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.Gray;
            this.label13.Location = new System.Drawing.Point(9, 11);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(417, 12);
            this.label13.TabIndex = 29;
            this.label13.Text = "※ 학교 전체가 공유하는 설정으로 학교의 대표자가 수정할 것을 권장합니다.";
            // 
            // button6
            // 
            this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.button6.Location = new System.Drawing.Point(570, 360);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(85, 20);
            this.button6.TabIndex = 30;
            this.button6.Text = "내설정만 변경";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Visible = false;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button7
            // 
            this.button7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button7.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button7.Location = new System.Drawing.Point(415, 359);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(68, 24);
            this.button7.TabIndex = 31;
            this.button7.Text = "취 소";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // comboBox_newsiuhak
            // 
            this.comboBox_newsiuhak.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_newsiuhak.FormattingEnabled = true;
            this.comboBox_newsiuhak.Items.AddRange(new object[] {
            "없앰",
            "표시"});
            this.comboBox_newsiuhak.Location = new System.Drawing.Point(791, 173);
            this.comboBox_newsiuhak.Name = "comboBox_newsiuhak";
            this.comboBox_newsiuhak.Size = new System.Drawing.Size(110, 20);
            this.comboBox_newsiuhak.TabIndex = 33;
            this.comboBox_newsiuhak.SelectedIndexChanged += new System.EventHandler(this.comboBox_newsiuhak_SelectedIndexChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(568, 178);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(217, 12);
            this.label14.TabIndex = 32;
            this.label14.Text = "▣ 시수, 학사 새로운 업로드 팝업 알림:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(21, 433);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(73, 12);
            this.label15.TabIndex = 34;
            this.label15.Text = "▣ 통신포트:";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new System.Drawing.Point(99, 428);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(68, 21);
            this.numericUpDown1.TabIndex = 35;
            this.numericUpDown1.Value = new decimal(new int[] {
            53871,
            0,
            0,
            0});
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // button8
            // 
            this.button8.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button8.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.button8.ForeColor = System.Drawing.Color.DimGray;
            this.button8.Location = new System.Drawing.Point(12, 396);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(73, 17);
            this.button8.TabIndex = 36;
            this.button8.Text = "+ 더보기";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Visible = false;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Location = new System.Drawing.Point(11, 339);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(476, 8);
            this.groupBox1.TabIndex = 37;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Location = new System.Drawing.Point(11, 416);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(476, 8);
            this.groupBox2.TabIndex = 38;
            this.groupBox2.TabStop = false;
            // 
            // textBox_port
            // 
            this.textBox_port.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.textBox_port.Location = new System.Drawing.Point(12, 455);
            this.textBox_port.Multiline = true;
            this.textBox_port.Name = "textBox_port";
            this.textBox_port.ReadOnly = true;
            this.textBox_port.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_port.Size = new System.Drawing.Size(411, 78);
            this.textBox_port.TabIndex = 39;
            // 
            // button9
            // 
            this.button9.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button9.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.button9.Location = new System.Drawing.Point(218, 428);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(96, 20);
            this.button9.TabIndex = 40;
            this.button9.Text = "포트 자동 설정";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Visible = false;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // label_portok
            // 
            this.label_portok.AutoSize = true;
            this.label_portok.ForeColor = System.Drawing.Color.Blue;
            this.label_portok.Location = new System.Drawing.Point(173, 433);
            this.label_portok.Name = "label_portok";
            this.label_portok.Size = new System.Drawing.Size(39, 12);
            this.label_portok.TabIndex = 41;
            this.label_portok.Text = "(정상)";
            // 
            // comboBox_gonggiuse
            // 
            this.comboBox_gonggiuse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_gonggiuse.FormattingEnabled = true;
            this.comboBox_gonggiuse.Items.AddRange(new object[] {
            "사용 안함",
            "사용함"});
            this.comboBox_gonggiuse.Location = new System.Drawing.Point(793, 238);
            this.comboBox_gonggiuse.Name = "comboBox_gonggiuse";
            this.comboBox_gonggiuse.Size = new System.Drawing.Size(110, 20);
            this.comboBox_gonggiuse.TabIndex = 43;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label16.ForeColor = System.Drawing.Color.Blue;
            this.label16.Location = new System.Drawing.Point(568, 243);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(141, 12);
            this.label16.TabIndex = 42;
            this.label16.Text = "▣ 공지사항 메신저 사용:";
            // 
            // comboBox_haksachange
            // 
            this.comboBox_haksachange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_haksachange.FormattingEnabled = true;
            this.comboBox_haksachange.Items.AddRange(new object[] {
            "변경 불가",
            "변경 가능"});
            this.comboBox_haksachange.Location = new System.Drawing.Point(228, 44);
            this.comboBox_haksachange.Name = "comboBox_haksachange";
            this.comboBox_haksachange.Size = new System.Drawing.Size(118, 20);
            this.comboBox_haksachange.TabIndex = 45;
            this.comboBox_haksachange.SelectedIndexChanged += new System.EventHandler(this.comboBox_haksachange_SelectedIndexChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label17.ForeColor = System.Drawing.Color.Blue;
            this.label17.Location = new System.Drawing.Point(13, 49);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(197, 12);
            this.label17.TabIndex = 44;
            this.label17.Text = "▣ 담임이 학사일정 변경 가능 여부:";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(970, 107);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(17, 12);
            this.label18.TabIndex = 46;
            this.label18.Text = "▣";
            // 
            // button10
            // 
            this.button10.BackColor = System.Drawing.Color.Gainsboro;
            this.button10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button10.Location = new System.Drawing.Point(994, 102);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(311, 22);
            this.button10.TabIndex = 47;
            this.button10.Text = "주제어(범교과), 7대안전영역 등록 및 편집";
            this.button10.UseVisualStyleBackColor = false;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(570, 269);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(17, 12);
            this.label19.TabIndex = 49;
            this.label19.Text = "▣";
            // 
            // button_loginpw
            // 
            this.button_loginpw.BackColor = System.Drawing.Color.Gainsboro;
            this.button_loginpw.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_loginpw.Location = new System.Drawing.Point(592, 264);
            this.button_loginpw.Name = "button_loginpw";
            this.button_loginpw.Size = new System.Drawing.Size(311, 22);
            this.button_loginpw.TabIndex = 48;
            this.button_loginpw.Text = "교육과정담당자 로그인용 패스워드 설정";
            this.button_loginpw.UseVisualStyleBackColor = false;
            this.button_loginpw.Click += new System.EventHandler(this.button_loginpw_Click);
            // 
            // button_time
            // 
            this.button_time.BackColor = System.Drawing.Color.Gainsboro;
            this.button_time.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_time.Location = new System.Drawing.Point(994, 134);
            this.button_time.Name = "button_time";
            this.button_time.Size = new System.Drawing.Size(311, 22);
            this.button_time.TabIndex = 51;
            this.button_time.Text = "일과시간 설정";
            this.button_time.UseVisualStyleBackColor = false;
            this.button_time.Click += new System.EventHandler(this.button_time_Click);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(970, 139);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(17, 12);
            this.label20.TabIndex = 50;
            this.label20.Text = "▣";
            // 
            // label_may
            // 
            this.label_may.AutoSize = true;
            this.label_may.ForeColor = System.Drawing.Color.DimGray;
            this.label_may.Location = new System.Drawing.Point(352, 138);
            this.label_may.Margin = new System.Windows.Forms.Padding(0);
            this.label_may.Name = "label_may";
            this.label_may.Size = new System.Drawing.Size(133, 12);
            this.label_may.TabIndex = 52;
            this.label_may.Text = "자율:30 통합:30 국어:30";
            this.label_may.Visible = false;
            this.label_may.Click += new System.EventHandler(this.label_may_Click);
            // 
            // button_jujae
            // 
            this.button_jujae.Location = new System.Drawing.Point(15, 226);
            this.button_jujae.Name = "button_jujae";
            this.button_jujae.Size = new System.Drawing.Size(214, 23);
            this.button_jujae.TabIndex = 53;
            this.button_jujae.Text = "주제어(범교과, 7대안전) 설정";
            this.button_jujae.UseVisualStyleBackColor = true;
            this.button_jujae.Visible = false;
            this.button_jujae.Click += new System.EventHandler(this.button_jujae_Click);
            // 
            // button_gum
            // 
            this.button_gum.Location = new System.Drawing.Point(15, 255);
            this.button_gum.Name = "button_gum";
            this.button_gum.Size = new System.Drawing.Size(117, 23);
            this.button_gum.TabIndex = 54;
            this.button_gum.Text = "검정교과 설정";
            this.button_gum.UseVisualStyleBackColor = true;
            this.button_gum.Visible = false;
            this.button_gum.Click += new System.EventHandler(this.button_gum_Click);
            // 
            // Form1
            // 
            this.AcceptButton = this.button3;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.button7;
            this.ClientSize = new System.Drawing.Size(499, 402);
            this.Controls.Add(this.button_gum);
            this.Controls.Add(this.button_jujae);
            this.Controls.Add(this.label_may);
            this.Controls.Add(this.button_time);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.button_loginpw);
            this.Controls.Add(this.button10);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.comboBox_haksachange);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.comboBox_gonggiuse);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label_portok);
            this.Controls.Add(this.button9);
            this.Controls.Add(this.textBox_port);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button8);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.comboBox_newsiuhak);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.comboBox_changview);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.comboBox_may);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.comboBox_bigodan);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.comboBox_bangweek);
            this.Controls.Add(this.comboBox_autobackup);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.comboBox_hangsasubj);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.comboBox_toyo);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximumSize = new System.Drawing.Size(515, 441);
            this.Name = "Form1";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "스쿨마스터 환경 설정";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBox_toyo;
        private System.Windows.Forms.ComboBox comboBox_hangsasubj;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.ComboBox comboBox_autobackup;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboBox_bangweek;
        private System.Windows.Forms.ComboBox comboBox_bigodan;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox comboBox_may;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox comboBox_changview;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.ComboBox comboBox_newsiuhak;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBox_port;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Label label_portok;
        private System.Windows.Forms.ComboBox comboBox_gonggiuse;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox comboBox_haksachange;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button button_loginpw;
        private System.Windows.Forms.Button button_time;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label_may;
        private System.Windows.Forms.Button button_jujae;
        private System.Windows.Forms.Button button_gum;
    }
}
