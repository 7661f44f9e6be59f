namespace dravalio.schoolmaster.print_goyukgajung_adm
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
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("ㅁㅁㅁ");
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("ㄴㅇㄷㅇㅇ");
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("ㄱㄱㅇㅇ");
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("ㅎㄹㅇㄹ");
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem("호홍");
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button44 = new System.Windows.Forms.Button();
            this.radioButton_sp6 = new System.Windows.Forms.RadioButton();
            this.checkBox_nohak = new System.Windows.Forms.CheckBox();
            this.radioButton_sp5 = new System.Windows.Forms.RadioButton();
            this.radioButton_sp4 = new System.Windows.Forms.RadioButton();
            this.radioButton_sp3 = new System.Windows.Forms.RadioButton();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.radioButton_sp2 = new System.Windows.Forms.RadioButton();
            this.radioButton_sp1 = new System.Windows.Forms.RadioButton();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButton_schak2 = new System.Windows.Forms.RadioButton();
            this.radioButton_schak1 = new System.Windows.Forms.RadioButton();
            this.button38 = new System.Windows.Forms.Button();
            this.checkBox_monthh = new System.Windows.Forms.CheckBox();
            this.button25 = new System.Windows.Forms.Button();
            this.checkBox_banh = new System.Windows.Forms.CheckBox();
            this.button16 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.checkBox_subjvisual = new System.Windows.Forms.CheckBox();
            this.button15 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button14 = new System.Windows.Forms.Button();
            this.button13 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.checkBox_binweek = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkBox_sisu = new System.Windows.Forms.CheckBox();
            this.button17 = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.radioButton_haksac1 = new System.Windows.Forms.RadioButton();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.button18 = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.checkBox_monh1 = new System.Windows.Forms.CheckBox();
            this.button30 = new System.Windows.Forms.Button();
            this.button27 = new System.Windows.Forms.Button();
            this.button26 = new System.Windows.Forms.Button();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.button19 = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.comboBox5 = new System.Windows.Forms.ComboBox();
            this.button20 = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.button21 = new System.Windows.Forms.Button();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.button22 = new System.Windows.Forms.Button();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.radioButton_2hak = new System.Windows.Forms.RadioButton();
            this.radioButton_1hak = new System.Windows.Forms.RadioButton();
            this.radioButton_12hak = new System.Windows.Forms.RadioButton();
            this.checkBox17 = new System.Windows.Forms.CheckBox();
            this.checkBox10 = new System.Windows.Forms.CheckBox();
            this.checkBox18 = new System.Windows.Forms.CheckBox();
            this.checkBox9 = new System.Windows.Forms.CheckBox();
            this.checkBox19 = new System.Windows.Forms.CheckBox();
            this.checkBox8 = new System.Windows.Forms.CheckBox();
            this.checkBox20 = new System.Windows.Forms.CheckBox();
            this.checkBox7 = new System.Windows.Forms.CheckBox();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.button24 = new System.Windows.Forms.Button();
            this.button23 = new System.Windows.Forms.Button();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.button33 = new System.Windows.Forms.Button();
            this.button31 = new System.Windows.Forms.Button();
            this.button32 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.button5 = new System.Windows.Forms.Button();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.radioButton_h3 = new System.Windows.Forms.RadioButton();
            this.radioButton_h2 = new System.Windows.Forms.RadioButton();
            this.button6 = new System.Windows.Forms.Button();
            this.radioButton_h1 = new System.Windows.Forms.RadioButton();
            this.button7 = new System.Windows.Forms.Button();
            this.button_all = new System.Windows.Forms.Button();
            this.listView_subjlist = new System.Windows.Forms.ListView();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.button8 = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.양식1주별ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.양식2날짜별ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.button28 = new System.Windows.Forms.Button();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.button41 = new System.Windows.Forms.Button();
            this.comboBox7 = new System.Windows.Forms.ComboBox();
            this.comboBox6 = new System.Windows.Forms.ComboBox();
            this.button29 = new System.Windows.Forms.Button();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.button34 = new System.Windows.Forms.Button();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.학기ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.학기ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.button36 = new System.Windows.Forms.Button();
            this.button35 = new System.Windows.Forms.Button();
            this.button37 = new System.Windows.Forms.Button();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.button40 = new System.Windows.Forms.Button();
            this.button39 = new System.Windows.Forms.Button();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.button46 = new System.Windows.Forms.Button();
            this.button42 = new System.Windows.Forms.Button();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.button43 = new System.Windows.Forms.Button();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.button45 = new System.Windows.Forms.Button();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.학기ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.학기ToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.학기ToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.button48 = new System.Windows.Forms.Button();
            this.button47 = new System.Windows.Forms.Button();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.button_jagan_all = new System.Windows.Forms.Button();
            this.groupBox22 = new System.Windows.Forms.GroupBox();
            this.button51 = new System.Windows.Forms.Button();
            this.button50 = new System.Windows.Forms.Button();
            this.button49 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.groupBox19.SuspendLayout();
            this.contextMenuStrip3.SuspendLayout();
            this.groupBox20.SuspendLayout();
            this.groupBox21.SuspendLayout();
            this.groupBox22.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button44);
            this.groupBox1.Controls.Add(this.radioButton_sp6);
            this.groupBox1.Controls.Add(this.checkBox_nohak);
            this.groupBox1.Controls.Add(this.radioButton_sp5);
            this.groupBox1.Controls.Add(this.radioButton_sp4);
            this.groupBox1.Controls.Add(this.radioButton_sp3);
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.radioButton_sp2);
            this.groupBox1.Controls.Add(this.radioButton_sp1);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.ForeColor = System.Drawing.Color.Blue;
            this.groupBox1.Location = new System.Drawing.Point(16, 8);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(255, 68);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "《 교육과정 편제표 》";
            // 
            // button44
            // 
            this.button44.BackColor = System.Drawing.Color.LavenderBlush;
            this.button44.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button44.ForeColor = System.Drawing.Color.Black;
            this.button44.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button44.Location = new System.Drawing.Point(356, 38);
            this.button44.Name = "button44";
            this.button44.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button44.Size = new System.Drawing.Size(20, 21);
            this.button44.TabIndex = 16;
            this.button44.Tag = "1";
            this.button44.Text = "학";
            this.button44.UseVisualStyleBackColor = false;
            this.button44.Visible = false;
            this.button44.Click += new System.EventHandler(this.button44_Click);
            // 
            // radioButton_sp6
            // 
            this.radioButton_sp6.AutoSize = true;
            this.radioButton_sp6.ForeColor = System.Drawing.Color.Black;
            this.radioButton_sp6.Location = new System.Drawing.Point(292, 46);
            this.radioButton_sp6.Margin = new System.Windows.Forms.Padding(1);
            this.radioButton_sp6.Name = "radioButton_sp6";
            this.radioButton_sp6.Size = new System.Drawing.Size(53, 16);
            this.radioButton_sp6.TabIndex = 15;
            this.radioButton_sp6.TabStop = true;
            this.radioButton_sp6.Tag = "6";
            this.radioButton_sp6.Text = "양식6";
            this.radioButton_sp6.UseVisualStyleBackColor = true;
            this.radioButton_sp6.Visible = false;
            // 
            // checkBox_nohak
            // 
            this.checkBox_nohak.AutoSize = true;
            this.checkBox_nohak.Checked = true;
            this.checkBox_nohak.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_nohak.Location = new System.Drawing.Point(218, 25);
            this.checkBox_nohak.Margin = new System.Windows.Forms.Padding(0);
            this.checkBox_nohak.Name = "checkBox_nohak";
            this.checkBox_nohak.Size = new System.Drawing.Size(72, 16);
            this.checkBox_nohak.TabIndex = 14;
            this.checkBox_nohak.Text = "학기구분";
            this.checkBox_nohak.UseVisualStyleBackColor = true;
            this.checkBox_nohak.Visible = false;
            this.checkBox_nohak.Click += new System.EventHandler(this.checkBox_nohak_Click);
            // 
            // radioButton_sp5
            // 
            this.radioButton_sp5.AutoSize = true;
            this.radioButton_sp5.ForeColor = System.Drawing.Color.Black;
            this.radioButton_sp5.Location = new System.Drawing.Point(237, 46);
            this.radioButton_sp5.Margin = new System.Windows.Forms.Padding(1);
            this.radioButton_sp5.Name = "radioButton_sp5";
            this.radioButton_sp5.Size = new System.Drawing.Size(53, 16);
            this.radioButton_sp5.TabIndex = 13;
            this.radioButton_sp5.TabStop = true;
            this.radioButton_sp5.Tag = "5";
            this.radioButton_sp5.Text = "양식5";
            this.radioButton_sp5.UseVisualStyleBackColor = true;
            this.radioButton_sp5.Visible = false;
            // 
            // radioButton_sp4
            // 
            this.radioButton_sp4.AutoSize = true;
            this.radioButton_sp4.ForeColor = System.Drawing.Color.Black;
            this.radioButton_sp4.Location = new System.Drawing.Point(180, 46);
            this.radioButton_sp4.Margin = new System.Windows.Forms.Padding(1);
            this.radioButton_sp4.Name = "radioButton_sp4";
            this.radioButton_sp4.Size = new System.Drawing.Size(53, 16);
            this.radioButton_sp4.TabIndex = 12;
            this.radioButton_sp4.TabStop = true;
            this.radioButton_sp4.Tag = "4";
            this.radioButton_sp4.Text = "양식4";
            this.radioButton_sp4.UseVisualStyleBackColor = true;
            this.radioButton_sp4.Visible = false;
            // 
            // radioButton_sp3
            // 
            this.radioButton_sp3.AutoSize = true;
            this.radioButton_sp3.ForeColor = System.Drawing.Color.Black;
            this.radioButton_sp3.Location = new System.Drawing.Point(123, 46);
            this.radioButton_sp3.Margin = new System.Windows.Forms.Padding(1);
            this.radioButton_sp3.Name = "radioButton_sp3";
            this.radioButton_sp3.Size = new System.Drawing.Size(53, 16);
            this.radioButton_sp3.TabIndex = 11;
            this.radioButton_sp3.TabStop = true;
            this.radioButton_sp3.Tag = "3";
            this.radioButton_sp3.Text = "양식3";
            this.radioButton_sp3.UseVisualStyleBackColor = true;
            this.radioButton_sp3.Visible = false;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "전학년",
            "1학년",
            "2학년",
            "3학년",
            "4학년",
            "5학년",
            "6학년"});
            this.comboBox1.Location = new System.Drawing.Point(10, 23);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(63, 20);
            this.comboBox1.TabIndex = 10;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // radioButton_sp2
            // 
            this.radioButton_sp2.AutoSize = true;
            this.radioButton_sp2.ForeColor = System.Drawing.Color.Black;
            this.radioButton_sp2.Location = new System.Drawing.Point(66, 46);
            this.radioButton_sp2.Margin = new System.Windows.Forms.Padding(1);
            this.radioButton_sp2.Name = "radioButton_sp2";
            this.radioButton_sp2.Size = new System.Drawing.Size(53, 16);
            this.radioButton_sp2.TabIndex = 8;
            this.radioButton_sp2.TabStop = true;
            this.radioButton_sp2.Tag = "2";
            this.radioButton_sp2.Text = "양식2";
            this.radioButton_sp2.UseVisualStyleBackColor = true;
            this.radioButton_sp2.Visible = false;
            // 
            // radioButton_sp1
            // 
            this.radioButton_sp1.AutoSize = true;
            this.radioButton_sp1.ForeColor = System.Drawing.Color.Black;
            this.radioButton_sp1.Location = new System.Drawing.Point(9, 46);
            this.radioButton_sp1.Margin = new System.Windows.Forms.Padding(1);
            this.radioButton_sp1.Name = "radioButton_sp1";
            this.radioButton_sp1.Size = new System.Drawing.Size(53, 16);
            this.radioButton_sp1.TabIndex = 9;
            this.radioButton_sp1.TabStop = true;
            this.radioButton_sp1.Tag = "1";
            this.radioButton_sp1.Text = "양식1";
            this.radioButton_sp1.UseVisualStyleBackColor = true;
            this.radioButton_sp1.Visible = false;
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.Crimson;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button2.ForeColor = System.Drawing.Color.White;
            this.button2.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button2.Location = new System.Drawing.Point(87, 22);
            this.button2.Name = "button2";
            this.button2.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button2.Size = new System.Drawing.Size(118, 21);
            this.button2.TabIndex = 1;
            this.button2.Tag = "1";
            this.button2.Text = "교육과정 편제표";
            this.button2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButton_schak2);
            this.groupBox2.Controls.Add(this.radioButton_schak1);
            this.groupBox2.Controls.Add(this.button38);
            this.groupBox2.Controls.Add(this.checkBox_monthh);
            this.groupBox2.Controls.Add(this.button25);
            this.groupBox2.Controls.Add(this.checkBox_banh);
            this.groupBox2.Controls.Add(this.button16);
            this.groupBox2.Controls.Add(this.button9);
            this.groupBox2.Controls.Add(this.checkBox_subjvisual);
            this.groupBox2.Controls.Add(this.button15);
            this.groupBox2.Controls.Add(this.button10);
            this.groupBox2.Controls.Add(this.button14);
            this.groupBox2.Controls.Add(this.button13);
            this.groupBox2.Controls.Add(this.button11);
            this.groupBox2.Controls.Add(this.button12);
            this.groupBox2.ForeColor = System.Drawing.Color.Blue;
            this.groupBox2.Location = new System.Drawing.Point(16, 86);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(744, 102);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "《 수업일수/시수 책정표 》";
            // 
            // radioButton_schak2
            // 
            this.radioButton_schak2.AutoSize = true;
            this.radioButton_schak2.ForeColor = System.Drawing.Color.Black;
            this.radioButton_schak2.Location = new System.Drawing.Point(66, 72);
            this.radioButton_schak2.Margin = new System.Windows.Forms.Padding(1);
            this.radioButton_schak2.Name = "radioButton_schak2";
            this.radioButton_schak2.Size = new System.Drawing.Size(53, 16);
            this.radioButton_schak2.TabIndex = 46;
            this.radioButton_schak2.Tag = "1";
            this.radioButton_schak2.Text = "양식2";
            this.radioButton_schak2.UseVisualStyleBackColor = true;
            // 
            // radioButton_schak1
            // 
            this.radioButton_schak1.AutoSize = true;
            this.radioButton_schak1.Checked = true;
            this.radioButton_schak1.ForeColor = System.Drawing.Color.Black;
            this.radioButton_schak1.Location = new System.Drawing.Point(11, 72);
            this.radioButton_schak1.Margin = new System.Windows.Forms.Padding(1);
            this.radioButton_schak1.Name = "radioButton_schak1";
            this.radioButton_schak1.Size = new System.Drawing.Size(53, 16);
            this.radioButton_schak1.TabIndex = 16;
            this.radioButton_schak1.TabStop = true;
            this.radioButton_schak1.Tag = "1";
            this.radioButton_schak1.Text = "양식1";
            this.radioButton_schak1.UseVisualStyleBackColor = true;
            // 
            // button38
            // 
            this.button38.BackColor = System.Drawing.Color.Crimson;
            this.button38.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button38.ForeColor = System.Drawing.Color.White;
            this.button38.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button38.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button38.Location = new System.Drawing.Point(548, 67);
            this.button38.Name = "button38";
            this.button38.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button38.Size = new System.Drawing.Size(177, 21);
            this.button38.TabIndex = 12;
            this.button38.Tag = "1";
            this.button38.Text = "창체 영역-활동별 시수표  ";
            this.button38.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button38.UseVisualStyleBackColor = false;
            this.button38.Click += new System.EventHandler(this.button38_Click);
            // 
            // checkBox_monthh
            // 
            this.checkBox_monthh.AutoSize = true;
            this.checkBox_monthh.ForeColor = System.Drawing.Color.Black;
            this.checkBox_monthh.Location = new System.Drawing.Point(345, 17);
            this.checkBox_monthh.Margin = new System.Windows.Forms.Padding(0);
            this.checkBox_monthh.Name = "checkBox_monthh";
            this.checkBox_monthh.Size = new System.Drawing.Size(96, 16);
            this.checkBox_monthh.TabIndex = 45;
            this.checkBox_monthh.Text = "월간행사표시";
            this.checkBox_monthh.UseVisualStyleBackColor = true;
            this.checkBox_monthh.CheckedChanged += new System.EventHandler(this.checkBox_monthh_CheckedChanged);
            // 
            // button25
            // 
            this.button25.BackColor = System.Drawing.Color.Crimson;
            this.button25.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button25.ForeColor = System.Drawing.Color.White;
            this.button25.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button25.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button25.Location = new System.Drawing.Point(447, 40);
            this.button25.Name = "button25";
            this.button25.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button25.Size = new System.Drawing.Size(206, 21);
            this.button25.TabIndex = 9;
            this.button25.Tag = "00";
            this.button25.Text = "전학년수업일수/시수 책정표[3]";
            this.button25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button25.UseVisualStyleBackColor = false;
            this.button25.Click += new System.EventHandler(this.button25_Click);
            // 
            // checkBox_banh
            // 
            this.checkBox_banh.AutoSize = true;
            this.checkBox_banh.Checked = true;
            this.checkBox_banh.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_banh.ForeColor = System.Drawing.Color.Black;
            this.checkBox_banh.Location = new System.Drawing.Point(450, 17);
            this.checkBox_banh.Margin = new System.Windows.Forms.Padding(0);
            this.checkBox_banh.Name = "checkBox_banh";
            this.checkBox_banh.Size = new System.Drawing.Size(96, 16);
            this.checkBox_banh.TabIndex = 43;
            this.checkBox_banh.Text = "반별행사표시";
            this.checkBox_banh.UseVisualStyleBackColor = true;
            this.checkBox_banh.CheckedChanged += new System.EventHandler(this.checkBox_monthh_CheckedChanged);
            // 
            // button16
            // 
            this.button16.BackColor = System.Drawing.Color.Crimson;
            this.button16.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button16.ForeColor = System.Drawing.Color.White;
            this.button16.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button16.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button16.Location = new System.Drawing.Point(15, 40);
            this.button16.Name = "button16";
            this.button16.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button16.Size = new System.Drawing.Size(209, 21);
            this.button16.TabIndex = 8;
            this.button16.Tag = "0";
            this.button16.Text = "전학년 수업일수/시수 책정표[1]";
            this.button16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button16.UseVisualStyleBackColor = false;
            this.button16.Click += new System.EventHandler(this.button16_Click);
            // 
            // button9
            // 
            this.button9.BackColor = System.Drawing.Color.Crimson;
            this.button9.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button9.ForeColor = System.Drawing.Color.White;
            this.button9.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button9.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button9.Location = new System.Drawing.Point(233, 40);
            this.button9.Name = "button9";
            this.button9.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button9.Size = new System.Drawing.Size(205, 21);
            this.button9.TabIndex = 7;
            this.button9.Tag = "00";
            this.button9.Text = "전학년수업일수/시수 책정표[2]";
            this.button9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button9.UseVisualStyleBackColor = false;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // checkBox_subjvisual
            // 
            this.checkBox_subjvisual.AutoSize = true;
            this.checkBox_subjvisual.ForeColor = System.Drawing.Color.Black;
            this.checkBox_subjvisual.Location = new System.Drawing.Point(555, 17);
            this.checkBox_subjvisual.Margin = new System.Windows.Forms.Padding(0);
            this.checkBox_subjvisual.Name = "checkBox_subjvisual";
            this.checkBox_subjvisual.Size = new System.Drawing.Size(120, 16);
            this.checkBox_subjvisual.TabIndex = 21;
            this.checkBox_subjvisual.Text = "행사적용과목표시";
            this.checkBox_subjvisual.UseVisualStyleBackColor = true;
            this.checkBox_subjvisual.CheckedChanged += new System.EventHandler(this.checkBox_monthh_CheckedChanged);
            // 
            // button15
            // 
            this.button15.BackColor = System.Drawing.Color.Crimson;
            this.button15.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button15.ForeColor = System.Drawing.Color.White;
            this.button15.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button15.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button15.Location = new System.Drawing.Point(129, 67);
            this.button15.Name = "button15";
            this.button15.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button15.Size = new System.Drawing.Size(60, 21);
            this.button15.TabIndex = 1;
            this.button15.Tag = "1";
            this.button15.Text = "1학년";
            this.button15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button15.UseVisualStyleBackColor = false;
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // 
            // button10
            // 
            this.button10.BackColor = System.Drawing.Color.Crimson;
            this.button10.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button10.ForeColor = System.Drawing.Color.White;
            this.button10.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button10.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button10.Location = new System.Drawing.Point(461, 67);
            this.button10.Name = "button10";
            this.button10.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button10.Size = new System.Drawing.Size(60, 21);
            this.button10.TabIndex = 6;
            this.button10.Tag = "6";
            this.button10.Text = "6학년";
            this.button10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button10.UseVisualStyleBackColor = false;
            this.button10.Click += new System.EventHandler(this.button15_Click);
            // 
            // button14
            // 
            this.button14.BackColor = System.Drawing.Color.Crimson;
            this.button14.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button14.ForeColor = System.Drawing.Color.White;
            this.button14.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button14.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button14.Location = new System.Drawing.Point(195, 67);
            this.button14.Name = "button14";
            this.button14.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button14.Size = new System.Drawing.Size(60, 21);
            this.button14.TabIndex = 2;
            this.button14.Tag = "2";
            this.button14.Text = "2학년";
            this.button14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button14.UseVisualStyleBackColor = false;
            this.button14.Click += new System.EventHandler(this.button15_Click);
            // 
            // button13
            // 
            this.button13.BackColor = System.Drawing.Color.Crimson;
            this.button13.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button13.ForeColor = System.Drawing.Color.White;
            this.button13.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button13.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button13.Location = new System.Drawing.Point(261, 67);
            this.button13.Name = "button13";
            this.button13.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button13.Size = new System.Drawing.Size(60, 21);
            this.button13.TabIndex = 3;
            this.button13.Tag = "3";
            this.button13.Text = "3학년";
            this.button13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button13.UseVisualStyleBackColor = false;
            this.button13.Click += new System.EventHandler(this.button15_Click);
            // 
            // button11
            // 
            this.button11.BackColor = System.Drawing.Color.Crimson;
            this.button11.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button11.ForeColor = System.Drawing.Color.White;
            this.button11.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button11.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button11.Location = new System.Drawing.Point(395, 67);
            this.button11.Name = "button11";
            this.button11.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button11.Size = new System.Drawing.Size(60, 21);
            this.button11.TabIndex = 5;
            this.button11.Tag = "5";
            this.button11.Text = "5학년";
            this.button11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button11.UseVisualStyleBackColor = false;
            this.button11.Click += new System.EventHandler(this.button15_Click);
            // 
            // button12
            // 
            this.button12.BackColor = System.Drawing.Color.Crimson;
            this.button12.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button12.ForeColor = System.Drawing.Color.White;
            this.button12.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button12.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button12.Location = new System.Drawing.Point(329, 67);
            this.button12.Name = "button12";
            this.button12.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button12.Size = new System.Drawing.Size(60, 21);
            this.button12.TabIndex = 4;
            this.button12.Tag = "4";
            this.button12.Text = "4학년";
            this.button12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button12.UseVisualStyleBackColor = false;
            this.button12.Click += new System.EventHandler(this.button15_Click);
            // 
            // checkBox_binweek
            // 
            this.checkBox_binweek.AutoSize = true;
            this.checkBox_binweek.Location = new System.Drawing.Point(1026, 434);
            this.checkBox_binweek.Margin = new System.Windows.Forms.Padding(0);
            this.checkBox_binweek.Name = "checkBox_binweek";
            this.checkBox_binweek.Size = new System.Drawing.Size(72, 16);
            this.checkBox_binweek.TabIndex = 42;
            this.checkBox_binweek.Text = "방학표시";
            this.checkBox_binweek.UseVisualStyleBackColor = true;
            this.checkBox_binweek.Visible = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkBox_sisu);
            this.groupBox3.Controls.Add(this.button17);
            this.groupBox3.Location = new System.Drawing.Point(1138, 206);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(202, 50);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "《 시수 누계표 》";
            // 
            // checkBox_sisu
            // 
            this.checkBox_sisu.AutoSize = true;
            this.checkBox_sisu.Location = new System.Drawing.Point(11, 22);
            this.checkBox_sisu.Name = "checkBox_sisu";
            this.checkBox_sisu.Size = new System.Drawing.Size(72, 16);
            this.checkBox_sisu.TabIndex = 15;
            this.checkBox_sisu.Text = "누계표시";
            this.checkBox_sisu.UseVisualStyleBackColor = true;
            // 
            // button17
            // 
            this.button17.BackColor = System.Drawing.Color.Crimson;
            this.button17.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button17.ForeColor = System.Drawing.Color.White;
            this.button17.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button17.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button17.Location = new System.Drawing.Point(89, 19);
            this.button17.Name = "button17";
            this.button17.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button17.Size = new System.Drawing.Size(98, 21);
            this.button17.TabIndex = 11;
            this.button17.Tag = "1";
            this.button17.Text = "시수 누계표";
            this.button17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button17.UseVisualStyleBackColor = false;
            this.button17.Click += new System.EventHandler(this.button17_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.radioButton_haksac1);
            this.groupBox4.Controls.Add(this.comboBox3);
            this.groupBox4.Controls.Add(this.radioButton3);
            this.groupBox4.Controls.Add(this.radioButton4);
            this.groupBox4.Controls.Add(this.button18);
            this.groupBox4.ForeColor = System.Drawing.Color.Blue;
            this.groupBox4.Location = new System.Drawing.Point(299, 8);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(304, 68);
            this.groupBox4.TabIndex = 12;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "《 학사 일정표 》";
            // 
            // radioButton_haksac1
            // 
            this.radioButton_haksac1.AutoSize = true;
            this.radioButton_haksac1.ForeColor = System.Drawing.Color.Black;
            this.radioButton_haksac1.Location = new System.Drawing.Point(226, 16);
            this.radioButton_haksac1.Name = "radioButton_haksac1";
            this.radioButton_haksac1.Size = new System.Drawing.Size(59, 16);
            this.radioButton_haksac1.TabIndex = 12;
            this.radioButton_haksac1.TabStop = true;
            this.radioButton_haksac1.Text = "달력형";
            this.radioButton_haksac1.UseVisualStyleBackColor = true;
            // 
            // comboBox3
            // 
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Items.AddRange(new object[] {
            "전학년",
            "1학년",
            "2학년",
            "3학년",
            "4학년",
            "5학년",
            "6학년"});
            this.comboBox3.Location = new System.Drawing.Point(14, 38);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(63, 20);
            this.comboBox3.TabIndex = 10;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.ForeColor = System.Drawing.Color.Black;
            this.radioButton3.Location = new System.Drawing.Point(149, 16);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(71, 16);
            this.radioButton3.TabIndex = 8;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "가로양식";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.ForeColor = System.Drawing.Color.Black;
            this.radioButton4.Location = new System.Drawing.Point(72, 16);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(71, 16);
            this.radioButton4.TabIndex = 9;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "세로양식";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // button18
            // 
            this.button18.BackColor = System.Drawing.Color.Crimson;
            this.button18.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button18.ForeColor = System.Drawing.Color.White;
            this.button18.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button18.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button18.Location = new System.Drawing.Point(83, 38);
            this.button18.Name = "button18";
            this.button18.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button18.Size = new System.Drawing.Size(99, 21);
            this.button18.TabIndex = 1;
            this.button18.Tag = "1";
            this.button18.Text = "학사 일정표";
            this.button18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button18.UseVisualStyleBackColor = false;
            this.button18.Click += new System.EventHandler(this.button18_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.checkBox_monh1);
            this.groupBox5.Controls.Add(this.button30);
            this.groupBox5.Controls.Add(this.button27);
            this.groupBox5.Controls.Add(this.button26);
            this.groupBox5.Controls.Add(this.comboBox4);
            this.groupBox5.Controls.Add(this.button19);
            this.groupBox5.ForeColor = System.Drawing.Color.Blue;
            this.groupBox5.Location = new System.Drawing.Point(16, 201);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(392, 92);
            this.groupBox5.TabIndex = 13;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "《 행사 운영 계획 》";
            // 
            // checkBox_monh1
            // 
            this.checkBox_monh1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_monh1.AutoSize = true;
            this.checkBox_monh1.ForeColor = System.Drawing.Color.Black;
            this.checkBox_monh1.Location = new System.Drawing.Point(293, 14);
            this.checkBox_monh1.Margin = new System.Windows.Forms.Padding(0);
            this.checkBox_monh1.Name = "checkBox_monh1";
            this.checkBox_monh1.Size = new System.Drawing.Size(96, 16);
            this.checkBox_monh1.TabIndex = 46;
            this.checkBox_monh1.Text = "월간행사표시";
            this.checkBox_monh1.UseVisualStyleBackColor = true;
            this.checkBox_monh1.CheckedChanged += new System.EventHandler(this.checkBox_monh1_CheckedChanged);
            // 
            // button30
            // 
            this.button30.BackColor = System.Drawing.Color.Crimson;
            this.button30.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button30.ForeColor = System.Drawing.Color.White;
            this.button30.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button30.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button30.Location = new System.Drawing.Point(205, 62);
            this.button30.Name = "button30";
            this.button30.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button30.Size = new System.Drawing.Size(152, 21);
            this.button30.TabIndex = 13;
            this.button30.Tag = "1";
            this.button30.Text = "학년별 행사 운영계획";
            this.button30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button30.UseVisualStyleBackColor = false;
            this.button30.Click += new System.EventHandler(this.button30_Click);
            // 
            // button27
            // 
            this.button27.BackColor = System.Drawing.Color.Crimson;
            this.button27.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button27.ForeColor = System.Drawing.Color.White;
            this.button27.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button27.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button27.Location = new System.Drawing.Point(167, 35);
            this.button27.Name = "button27";
            this.button27.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button27.Size = new System.Drawing.Size(149, 21);
            this.button27.TabIndex = 12;
            this.button27.Tag = "1";
            this.button27.Text = "전학년 행사운영계획3";
            this.button27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button27.UseVisualStyleBackColor = false;
            this.button27.Click += new System.EventHandler(this.button27_Click);
            // 
            // button26
            // 
            this.button26.BackColor = System.Drawing.Color.Crimson;
            this.button26.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button26.ForeColor = System.Drawing.Color.White;
            this.button26.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button26.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button26.Location = new System.Drawing.Point(12, 35);
            this.button26.Name = "button26";
            this.button26.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button26.Size = new System.Drawing.Size(149, 21);
            this.button26.TabIndex = 11;
            this.button26.Tag = "1";
            this.button26.Text = "전학년 행사운영계획2";
            this.button26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button26.UseVisualStyleBackColor = false;
            this.button26.Click += new System.EventHandler(this.button26_Click);
            // 
            // comboBox4
            // 
            this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.Items.AddRange(new object[] {
            "전학년",
            "1학년",
            "2학년",
            "3학년",
            "4학년",
            "5학년",
            "6학년"});
            this.comboBox4.Location = new System.Drawing.Point(11, 63);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(63, 20);
            this.comboBox4.TabIndex = 10;
            // 
            // button19
            // 
            this.button19.BackColor = System.Drawing.Color.Crimson;
            this.button19.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button19.ForeColor = System.Drawing.Color.White;
            this.button19.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button19.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button19.Location = new System.Drawing.Point(80, 63);
            this.button19.Name = "button19";
            this.button19.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button19.Size = new System.Drawing.Size(118, 21);
            this.button19.TabIndex = 1;
            this.button19.Tag = "1";
            this.button19.Text = "행사 운영계획1";
            this.button19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button19.UseVisualStyleBackColor = false;
            this.button19.Click += new System.EventHandler(this.button19_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.comboBox5);
            this.groupBox6.Controls.Add(this.button20);
            this.groupBox6.ForeColor = System.Drawing.Color.Blue;
            this.groupBox6.Location = new System.Drawing.Point(16, 305);
            this.groupBox6.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(215, 50);
            this.groupBox6.TabIndex = 14;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "《 월별 수업일수 》";
            // 
            // comboBox5
            // 
            this.comboBox5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox5.FormattingEnabled = true;
            this.comboBox5.Items.AddRange(new object[] {
            "전학년",
            "1학년",
            "2학년",
            "3학년",
            "4학년",
            "5학년",
            "6학년"});
            this.comboBox5.Location = new System.Drawing.Point(11, 20);
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.Size = new System.Drawing.Size(63, 20);
            this.comboBox5.TabIndex = 10;
            // 
            // button20
            // 
            this.button20.BackColor = System.Drawing.Color.Crimson;
            this.button20.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button20.ForeColor = System.Drawing.Color.White;
            this.button20.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button20.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button20.Location = new System.Drawing.Point(80, 20);
            this.button20.Name = "button20";
            this.button20.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button20.Size = new System.Drawing.Size(118, 21);
            this.button20.TabIndex = 1;
            this.button20.Tag = "1";
            this.button20.Text = "월별 수업일수표";
            this.button20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button20.UseVisualStyleBackColor = false;
            this.button20.Click += new System.EventHandler(this.button20_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.button21);
            this.groupBox7.ForeColor = System.Drawing.Color.Blue;
            this.groupBox7.Location = new System.Drawing.Point(242, 305);
            this.groupBox7.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(188, 50);
            this.groupBox7.TabIndex = 15;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "《 요일별 기준 수업 시수 》";
            // 
            // button21
            // 
            this.button21.BackColor = System.Drawing.Color.Crimson;
            this.button21.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button21.ForeColor = System.Drawing.Color.White;
            this.button21.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button21.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button21.Location = new System.Drawing.Point(12, 20);
            this.button21.Name = "button21";
            this.button21.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button21.Size = new System.Drawing.Size(156, 21);
            this.button21.TabIndex = 1;
            this.button21.Tag = "1";
            this.button21.Text = "요일별 기준 수업 시수";
            this.button21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button21.UseVisualStyleBackColor = false;
            this.button21.Click += new System.EventHandler(this.button21_Click);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.button22);
            this.groupBox8.Location = new System.Drawing.Point(1352, 206);
            this.groupBox8.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(136, 50);
            this.groupBox8.TabIndex = 16;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "《 연간 시간표 》";
            // 
            // button22
            // 
            this.button22.BackColor = System.Drawing.Color.Crimson;
            this.button22.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button22.ForeColor = System.Drawing.Color.White;
            this.button22.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button22.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button22.Location = new System.Drawing.Point(12, 20);
            this.button22.Name = "button22";
            this.button22.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button22.Size = new System.Drawing.Size(97, 21);
            this.button22.TabIndex = 1;
            this.button22.Tag = "1";
            this.button22.Text = "연간 시간표";
            this.button22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button22.UseVisualStyleBackColor = false;
            this.button22.Click += new System.EventHandler(this.button22_Click);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.radioButton_2hak);
            this.groupBox9.Controls.Add(this.radioButton_1hak);
            this.groupBox9.Controls.Add(this.radioButton_12hak);
            this.groupBox9.Controls.Add(this.checkBox17);
            this.groupBox9.Controls.Add(this.checkBox10);
            this.groupBox9.Controls.Add(this.checkBox18);
            this.groupBox9.Controls.Add(this.checkBox9);
            this.groupBox9.Controls.Add(this.checkBox19);
            this.groupBox9.Controls.Add(this.checkBox8);
            this.groupBox9.Controls.Add(this.checkBox20);
            this.groupBox9.Controls.Add(this.checkBox7);
            this.groupBox9.Controls.Add(this.button3);
            this.groupBox9.Controls.Add(this.button4);
            this.groupBox9.Controls.Add(this.checkBox6);
            this.groupBox9.Controls.Add(this.checkBox5);
            this.groupBox9.Controls.Add(this.checkBox4);
            this.groupBox9.Controls.Add(this.checkBox3);
            this.groupBox9.Controls.Add(this.checkBox2);
            this.groupBox9.Controls.Add(this.checkBox1);
            this.groupBox9.Controls.Add(this.button24);
            this.groupBox9.Controls.Add(this.button23);
            this.groupBox9.Location = new System.Drawing.Point(1026, 265);
            this.groupBox9.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(674, 100);
            this.groupBox9.TabIndex = 17;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "《 교과-창체 연간 지도 계획 》";
            // 
            // radioButton_2hak
            // 
            this.radioButton_2hak.AutoSize = true;
            this.radioButton_2hak.Location = new System.Drawing.Point(140, 43);
            this.radioButton_2hak.Name = "radioButton_2hak";
            this.radioButton_2hak.Size = new System.Drawing.Size(53, 16);
            this.radioButton_2hak.TabIndex = 28;
            this.radioButton_2hak.TabStop = true;
            this.radioButton_2hak.Text = "2학기";
            this.radioButton_2hak.UseVisualStyleBackColor = true;
            // 
            // radioButton_1hak
            // 
            this.radioButton_1hak.AutoSize = true;
            this.radioButton_1hak.Location = new System.Drawing.Point(81, 43);
            this.radioButton_1hak.Name = "radioButton_1hak";
            this.radioButton_1hak.Size = new System.Drawing.Size(53, 16);
            this.radioButton_1hak.TabIndex = 27;
            this.radioButton_1hak.TabStop = true;
            this.radioButton_1hak.Text = "1학기";
            this.radioButton_1hak.UseVisualStyleBackColor = true;
            // 
            // radioButton_12hak
            // 
            this.radioButton_12hak.AutoSize = true;
            this.radioButton_12hak.Location = new System.Drawing.Point(16, 43);
            this.radioButton_12hak.Name = "radioButton_12hak";
            this.radioButton_12hak.Size = new System.Drawing.Size(63, 16);
            this.radioButton_12hak.TabIndex = 26;
            this.radioButton_12hak.TabStop = true;
            this.radioButton_12hak.Text = "1,2학기";
            this.radioButton_12hak.UseVisualStyleBackColor = true;
            // 
            // checkBox17
            // 
            this.checkBox17.AutoSize = true;
            this.checkBox17.Location = new System.Drawing.Point(181, 73);
            this.checkBox17.Name = "checkBox17";
            this.checkBox17.Size = new System.Drawing.Size(48, 16);
            this.checkBox17.TabIndex = 19;
            this.checkBox17.Text = "진로";
            this.checkBox17.UseVisualStyleBackColor = true;
            // 
            // checkBox10
            // 
            this.checkBox10.AutoSize = true;
            this.checkBox10.Location = new System.Drawing.Point(503, 20);
            this.checkBox10.Name = "checkBox10";
            this.checkBox10.Size = new System.Drawing.Size(48, 16);
            this.checkBox10.TabIndex = 25;
            this.checkBox10.Text = "영어";
            this.checkBox10.UseVisualStyleBackColor = true;
            // 
            // checkBox18
            // 
            this.checkBox18.AutoSize = true;
            this.checkBox18.Location = new System.Drawing.Point(130, 73);
            this.checkBox18.Name = "checkBox18";
            this.checkBox18.Size = new System.Drawing.Size(48, 16);
            this.checkBox18.TabIndex = 12;
            this.checkBox18.Text = "봉사";
            this.checkBox18.UseVisualStyleBackColor = true;
            // 
            // checkBox9
            // 
            this.checkBox9.AutoSize = true;
            this.checkBox9.Location = new System.Drawing.Point(449, 20);
            this.checkBox9.Name = "checkBox9";
            this.checkBox9.Size = new System.Drawing.Size(48, 16);
            this.checkBox9.TabIndex = 24;
            this.checkBox9.Text = "미술";
            this.checkBox9.UseVisualStyleBackColor = true;
            // 
            // checkBox19
            // 
            this.checkBox19.AutoSize = true;
            this.checkBox19.Location = new System.Drawing.Point(67, 73);
            this.checkBox19.Name = "checkBox19";
            this.checkBox19.Size = new System.Drawing.Size(60, 16);
            this.checkBox19.TabIndex = 11;
            this.checkBox19.Text = "동아리";
            this.checkBox19.UseVisualStyleBackColor = true;
            // 
            // checkBox8
            // 
            this.checkBox8.AutoSize = true;
            this.checkBox8.Location = new System.Drawing.Point(395, 20);
            this.checkBox8.Name = "checkBox8";
            this.checkBox8.Size = new System.Drawing.Size(48, 16);
            this.checkBox8.TabIndex = 23;
            this.checkBox8.Text = "음악";
            this.checkBox8.UseVisualStyleBackColor = true;
            // 
            // checkBox20
            // 
            this.checkBox20.AutoSize = true;
            this.checkBox20.Location = new System.Drawing.Point(16, 73);
            this.checkBox20.Name = "checkBox20";
            this.checkBox20.Size = new System.Drawing.Size(48, 16);
            this.checkBox20.TabIndex = 10;
            this.checkBox20.Text = "자율";
            this.checkBox20.UseVisualStyleBackColor = true;
            // 
            // checkBox7
            // 
            this.checkBox7.AutoSize = true;
            this.checkBox7.Location = new System.Drawing.Point(341, 20);
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.Size = new System.Drawing.Size(48, 16);
            this.checkBox7.TabIndex = 22;
            this.checkBox7.Text = "체육";
            this.checkBox7.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.Color.Crimson;
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button3.ForeColor = System.Drawing.Color.White;
            this.button3.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button3.Location = new System.Drawing.Point(230, 68);
            this.button3.Name = "button3";
            this.button3.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button3.Size = new System.Drawing.Size(218, 21);
            this.button3.TabIndex = 9;
            this.button3.Tag = "all";
            this.button3.Text = "창체 연간지도계획 (선택영역별로)";
            this.button3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.Color.Crimson;
            this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button4.ForeColor = System.Drawing.Color.White;
            this.button4.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button4.Location = new System.Drawing.Point(454, 68);
            this.button4.Name = "button4";
            this.button4.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button4.Size = new System.Drawing.Size(170, 21);
            this.button4.TabIndex = 8;
            this.button4.Tag = "all";
            this.button4.Text = "창체 연간지도계획 (전체)";
            this.button4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button4.UseVisualStyleBackColor = false;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // checkBox6
            // 
            this.checkBox6.AutoSize = true;
            this.checkBox6.Location = new System.Drawing.Point(287, 20);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Size = new System.Drawing.Size(48, 16);
            this.checkBox6.TabIndex = 21;
            this.checkBox6.Text = "실과";
            this.checkBox6.UseVisualStyleBackColor = true;
            // 
            // checkBox5
            // 
            this.checkBox5.AutoSize = true;
            this.checkBox5.Location = new System.Drawing.Point(233, 20);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(48, 16);
            this.checkBox5.TabIndex = 20;
            this.checkBox5.Text = "과학";
            this.checkBox5.UseVisualStyleBackColor = true;
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(179, 20);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(48, 16);
            this.checkBox4.TabIndex = 19;
            this.checkBox4.Text = "수학";
            this.checkBox4.UseVisualStyleBackColor = true;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(125, 20);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(48, 16);
            this.checkBox3.TabIndex = 12;
            this.checkBox3.Text = "도덕";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(70, 20);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(48, 16);
            this.checkBox2.TabIndex = 11;
            this.checkBox2.Text = "사회";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(16, 20);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(48, 16);
            this.checkBox1.TabIndex = 10;
            this.checkBox1.Text = "국어";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // button24
            // 
            this.button24.BackColor = System.Drawing.Color.Crimson;
            this.button24.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button24.ForeColor = System.Drawing.Color.White;
            this.button24.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button24.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button24.Location = new System.Drawing.Point(402, 41);
            this.button24.Name = "button24";
            this.button24.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button24.Size = new System.Drawing.Size(181, 21);
            this.button24.TabIndex = 9;
            this.button24.Tag = "all";
            this.button24.Text = "교과 연간지도계획 (전교과)";
            this.button24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button24.UseVisualStyleBackColor = false;
            this.button24.Click += new System.EventHandler(this.button24_Click);
            // 
            // button23
            // 
            this.button23.BackColor = System.Drawing.Color.Crimson;
            this.button23.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button23.ForeColor = System.Drawing.Color.White;
            this.button23.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button23.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button23.Location = new System.Drawing.Point(204, 41);
            this.button23.Name = "button23";
            this.button23.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button23.Size = new System.Drawing.Size(192, 21);
            this.button23.TabIndex = 8;
            this.button23.Tag = "all";
            this.button23.Text = "교과 연간지도계획 (선택교과)";
            this.button23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button23.UseVisualStyleBackColor = false;
            this.button23.Click += new System.EventHandler(this.button23_Click);
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.button33);
            this.groupBox10.Controls.Add(this.button31);
            this.groupBox10.Controls.Add(this.button32);
            this.groupBox10.Location = new System.Drawing.Point(1026, 374);
            this.groupBox10.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(577, 51);
            this.groupBox10.TabIndex = 18;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "《 전과목 진도표 》";
            // 
            // button33
            // 
            this.button33.BackColor = System.Drawing.Color.Crimson;
            this.button33.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button33.ForeColor = System.Drawing.Color.White;
            this.button33.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button33.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button33.Location = new System.Drawing.Point(349, 20);
            this.button33.Name = "button33";
            this.button33.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button33.Size = new System.Drawing.Size(211, 21);
            this.button33.TabIndex = 9;
            this.button33.Tag = "all";
            this.button33.Text = "전과목 진도표 (한장용-가로양식)";
            this.button33.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button33.UseVisualStyleBackColor = false;
            this.button33.Click += new System.EventHandler(this.button33_Click);
            // 
            // button31
            // 
            this.button31.BackColor = System.Drawing.Color.Crimson;
            this.button31.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button31.ForeColor = System.Drawing.Color.White;
            this.button31.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button31.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button31.Location = new System.Drawing.Point(15, 20);
            this.button31.Name = "button31";
            this.button31.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button31.Size = new System.Drawing.Size(107, 21);
            this.button31.TabIndex = 8;
            this.button31.Tag = "all";
            this.button31.Text = "전과목 진도표";
            this.button31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button31.UseVisualStyleBackColor = false;
            this.button31.Click += new System.EventHandler(this.button31_Click);
            // 
            // button32
            // 
            this.button32.BackColor = System.Drawing.Color.Crimson;
            this.button32.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button32.ForeColor = System.Drawing.Color.White;
            this.button32.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button32.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button32.Location = new System.Drawing.Point(132, 20);
            this.button32.Name = "button32";
            this.button32.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button32.Size = new System.Drawing.Size(211, 21);
            this.button32.TabIndex = 7;
            this.button32.Tag = "all";
            this.button32.Text = "전과목 진도표 (한장용-세로양식)";
            this.button32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button32.UseVisualStyleBackColor = false;
            this.button32.Click += new System.EventHandler(this.button32_Click);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(201)))), ((int)(((byte)(163)))));
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.HighlightHS;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(698, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(112, 24);
            this.button1.TabIndex = 19;
            this.button1.Text = "출력 환경 설정";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.button5);
            this.groupBox12.Location = new System.Drawing.Point(1026, 206);
            this.groupBox12.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(99, 50);
            this.groupBox12.TabIndex = 16;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "《 시수표 》";
            // 
            // button5
            // 
            this.button5.BackColor = System.Drawing.Color.Crimson;
            this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button5.ForeColor = System.Drawing.Color.White;
            this.button5.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button5.Location = new System.Drawing.Point(16, 19);
            this.button5.Name = "button5";
            this.button5.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button5.Size = new System.Drawing.Size(70, 21);
            this.button5.TabIndex = 11;
            this.button5.Tag = "1";
            this.button5.Text = "시수표";
            this.button5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button5.UseVisualStyleBackColor = false;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.radioButton_h3);
            this.groupBox11.Controls.Add(this.radioButton_h2);
            this.groupBox11.Controls.Add(this.button6);
            this.groupBox11.Controls.Add(this.radioButton_h1);
            this.groupBox11.Controls.Add(this.button7);
            this.groupBox11.Controls.Add(this.button_all);
            this.groupBox11.Controls.Add(this.listView_subjlist);
            this.groupBox11.Location = new System.Drawing.Point(1042, 16);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(642, 163);
            this.groupBox11.TabIndex = 20;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "교과별 연간 지도 계획";
            // 
            // radioButton_h3
            // 
            this.radioButton_h3.AutoSize = true;
            this.radioButton_h3.Location = new System.Drawing.Point(227, 22);
            this.radioButton_h3.Name = "radioButton_h3";
            this.radioButton_h3.Size = new System.Drawing.Size(53, 16);
            this.radioButton_h3.TabIndex = 2;
            this.radioButton_h3.Text = "2학기";
            this.radioButton_h3.UseVisualStyleBackColor = true;
            // 
            // radioButton_h2
            // 
            this.radioButton_h2.AutoSize = true;
            this.radioButton_h2.Location = new System.Drawing.Point(168, 22);
            this.radioButton_h2.Name = "radioButton_h2";
            this.radioButton_h2.Size = new System.Drawing.Size(53, 16);
            this.radioButton_h2.TabIndex = 1;
            this.radioButton_h2.Text = "1학기";
            this.radioButton_h2.UseVisualStyleBackColor = true;
            // 
            // button6
            // 
            this.button6.BackColor = System.Drawing.Color.Crimson;
            this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button6.ForeColor = System.Drawing.Color.White;
            this.button6.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button6.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button6.Location = new System.Drawing.Point(470, 17);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(159, 22);
            this.button6.TabIndex = 87;
            this.button6.Tag = "2";
            this.button6.Text = "연간지도계획 (전교과)";
            this.button6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button6.UseVisualStyleBackColor = false;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            this.button6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button7_MouseUp);
            // 
            // radioButton_h1
            // 
            this.radioButton_h1.AutoSize = true;
            this.radioButton_h1.Checked = true;
            this.radioButton_h1.Location = new System.Drawing.Point(99, 22);
            this.radioButton_h1.Name = "radioButton_h1";
            this.radioButton_h1.Size = new System.Drawing.Size(63, 16);
            this.radioButton_h1.TabIndex = 0;
            this.radioButton_h1.TabStop = true;
            this.radioButton_h1.Text = "1,2학기";
            this.radioButton_h1.UseVisualStyleBackColor = true;
            // 
            // button7
            // 
            this.button7.BackColor = System.Drawing.Color.Crimson;
            this.button7.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button7.ForeColor = System.Drawing.Color.White;
            this.button7.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button7.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button7.Location = new System.Drawing.Point(291, 17);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(171, 22);
            this.button7.TabIndex = 86;
            this.button7.Tag = "1";
            this.button7.Text = "연간지도계획 (선택교과)";
            this.button7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button7.UseVisualStyleBackColor = false;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            this.button7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button7_MouseUp);
            // 
            // button_all
            // 
            this.button_all.BackColor = System.Drawing.Color.WhiteSmoke;
            this.button_all.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_all.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.button_all.Location = new System.Drawing.Point(10, 21);
            this.button_all.Margin = new System.Windows.Forms.Padding(0);
            this.button_all.Name = "button_all";
            this.button_all.Size = new System.Drawing.Size(80, 18);
            this.button_all.TabIndex = 84;
            this.button_all.Text = "모두 선택";
            this.button_all.UseVisualStyleBackColor = false;
            this.button_all.Click += new System.EventHandler(this.button_all_Click);
            // 
            // listView_subjlist
            // 
            this.listView_subjlist.CheckBoxes = true;
            this.listView_subjlist.HideSelection = false;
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
            this.listView_subjlist.Location = new System.Drawing.Point(10, 43);
            this.listView_subjlist.Margin = new System.Windows.Forms.Padding(0);
            this.listView_subjlist.Name = "listView_subjlist";
            this.listView_subjlist.Size = new System.Drawing.Size(619, 109);
            this.listView_subjlist.TabIndex = 83;
            this.listView_subjlist.UseCompatibleStateImageBehavior = false;
            this.listView_subjlist.View = System.Windows.Forms.View.List;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.comboBox2);
            this.groupBox13.Controls.Add(this.button8);
            this.groupBox13.ForeColor = System.Drawing.Color.Blue;
            this.groupBox13.Location = new System.Drawing.Point(436, 304);
            this.groupBox13.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(204, 50);
            this.groupBox13.TabIndex = 22;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "《 단축-연장 수업 계획 》";
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] {
            "전학년",
            "1학년",
            "2학년",
            "3학년",
            "4학년",
            "5학년",
            "6학년"});
            this.comboBox2.Location = new System.Drawing.Point(12, 20);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(63, 20);
            this.comboBox2.TabIndex = 10;
            // 
            // button8
            // 
            this.button8.BackColor = System.Drawing.Color.Crimson;
            this.button8.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button8.ForeColor = System.Drawing.Color.White;
            this.button8.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button8.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button8.Location = new System.Drawing.Point(81, 20);
            this.button8.Name = "button8";
            this.button8.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button8.Size = new System.Drawing.Size(110, 21);
            this.button8.TabIndex = 1;
            this.button8.Tag = "1";
            this.button8.Text = "단축-연장수업";
            this.button8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button8.UseVisualStyleBackColor = false;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.양식1주별ToolStripMenuItem,
            this.양식2날짜별ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(155, 48);
            // 
            // 양식1주별ToolStripMenuItem
            // 
            this.양식1주별ToolStripMenuItem.Name = "양식1주별ToolStripMenuItem";
            this.양식1주별ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.양식1주별ToolStripMenuItem.Text = "양식1 - 주별";
            this.양식1주별ToolStripMenuItem.Click += new System.EventHandler(this.양식1주별ToolStripMenuItem_Click);
            // 
            // 양식2날짜별ToolStripMenuItem
            // 
            this.양식2날짜별ToolStripMenuItem.Name = "양식2날짜별ToolStripMenuItem";
            this.양식2날짜별ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.양식2날짜별ToolStripMenuItem.Text = "양식2 - 날짜별";
            this.양식2날짜별ToolStripMenuItem.Click += new System.EventHandler(this.양식2날짜별ToolStripMenuItem_Click);
            // 
            // button28
            // 
            this.button28.BackColor = System.Drawing.Color.Crimson;
            this.button28.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button28.ForeColor = System.Drawing.Color.White;
            this.button28.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button28.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button28.Location = new System.Drawing.Point(619, 51);
            this.button28.Name = "button28";
            this.button28.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button28.Size = new System.Drawing.Size(124, 21);
            this.button28.TabIndex = 44;
            this.button28.Tag = "1";
            this.button28.Text = "주요학사 일정표";
            this.button28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button28.UseVisualStyleBackColor = false;
            this.button28.Click += new System.EventHandler(this.button28_Click);
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.button41);
            this.groupBox14.Controls.Add(this.comboBox7);
            this.groupBox14.Controls.Add(this.comboBox6);
            this.groupBox14.Controls.Add(this.button29);
            this.groupBox14.ForeColor = System.Drawing.Color.Blue;
            this.groupBox14.Location = new System.Drawing.Point(19, 413);
            this.groupBox14.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(359, 50);
            this.groupBox14.TabIndex = 23;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "《 학년별 기초 시간표 》";
            // 
            // button41
            // 
            this.button41.BackColor = System.Drawing.Color.Crimson;
            this.button41.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button41.ForeColor = System.Drawing.Color.White;
            this.button41.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button41.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button41.Location = new System.Drawing.Point(246, 20);
            this.button41.Name = "button41";
            this.button41.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button41.Size = new System.Drawing.Size(102, 21);
            this.button41.TabIndex = 12;
            this.button41.Tag = "1";
            this.button41.Text = "기초시간표2";
            this.button41.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button41.UseVisualStyleBackColor = false;
            this.button41.Click += new System.EventHandler(this.button41_Click);
            // 
            // comboBox7
            // 
            this.comboBox7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox7.FormattingEnabled = true;
            this.comboBox7.Items.AddRange(new object[] {
            "1학기",
            "2학기"});
            this.comboBox7.Location = new System.Drawing.Point(6, 21);
            this.comboBox7.Name = "comboBox7";
            this.comboBox7.Size = new System.Drawing.Size(63, 20);
            this.comboBox7.TabIndex = 11;
            // 
            // comboBox6
            // 
            this.comboBox6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox6.FormattingEnabled = true;
            this.comboBox6.Items.AddRange(new object[] {
            "전학년",
            "1학년",
            "2학년",
            "3학년",
            "4학년",
            "5학년",
            "6학년"});
            this.comboBox6.Location = new System.Drawing.Point(76, 20);
            this.comboBox6.Name = "comboBox6";
            this.comboBox6.Size = new System.Drawing.Size(63, 20);
            this.comboBox6.TabIndex = 10;
            // 
            // button29
            // 
            this.button29.BackColor = System.Drawing.Color.Crimson;
            this.button29.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button29.ForeColor = System.Drawing.Color.White;
            this.button29.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button29.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button29.Location = new System.Drawing.Point(145, 20);
            this.button29.Name = "button29";
            this.button29.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button29.Size = new System.Drawing.Size(95, 21);
            this.button29.TabIndex = 1;
            this.button29.Tag = "1";
            this.button29.Text = "기초시간표";
            this.button29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button29.UseVisualStyleBackColor = false;
            this.button29.Click += new System.EventHandler(this.button29_Click);
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.button34);
            this.groupBox15.ForeColor = System.Drawing.Color.Blue;
            this.groupBox15.Location = new System.Drawing.Point(795, 308);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(27, 52);
            this.groupBox15.TabIndex = 53;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "《 정보공시용 파일 》";
            this.groupBox15.Visible = false;
            // 
            // button34
            // 
            this.button34.BackColor = System.Drawing.Color.Fuchsia;
            this.button34.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button34.ForeColor = System.Drawing.Color.White;
            this.button34.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button34.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button34.Location = new System.Drawing.Point(14, 20);
            this.button34.Name = "button34";
            this.button34.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button34.Size = new System.Drawing.Size(219, 21);
            this.button34.TabIndex = 51;
            this.button34.Tag = "all";
            this.button34.Text = "정보공시용 전학년 평가 운영계획";
            this.button34.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button34.UseVisualStyleBackColor = false;
            this.button34.Click += new System.EventHandler(this.button34_Click);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.학기ToolStripMenuItem,
            this.학기ToolStripMenuItem1});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(106, 48);
            // 
            // 학기ToolStripMenuItem
            // 
            this.학기ToolStripMenuItem.Name = "학기ToolStripMenuItem";
            this.학기ToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            this.학기ToolStripMenuItem.Text = "1학기";
            this.학기ToolStripMenuItem.Click += new System.EventHandler(this.학기ToolStripMenuItem_Click);
            // 
            // 학기ToolStripMenuItem1
            // 
            this.학기ToolStripMenuItem1.Name = "학기ToolStripMenuItem1";
            this.학기ToolStripMenuItem1.Size = new System.Drawing.Size(105, 22);
            this.학기ToolStripMenuItem1.Text = "2학기";
            this.학기ToolStripMenuItem1.Click += new System.EventHandler(this.학기ToolStripMenuItem1_Click);
            // 
            // button36
            // 
            this.button36.BackColor = System.Drawing.Color.DimGray;
            this.button36.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button36.ForeColor = System.Drawing.Color.White;
            this.button36.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button36.Location = new System.Drawing.Point(1016, 16);
            this.button36.Name = "button36";
            this.button36.Size = new System.Drawing.Size(10, 24);
            this.button36.TabIndex = 56;
            this.button36.Text = "출력 환경 설정";
            this.button36.UseVisualStyleBackColor = false;
            this.button36.Visible = false;
            this.button36.Click += new System.EventHandler(this.button36_Click);
            // 
            // button35
            // 
            this.button35.BackColor = System.Drawing.Color.Crimson;
            this.button35.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button35.ForeColor = System.Drawing.Color.White;
            this.button35.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button35.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button35.Location = new System.Drawing.Point(155, 27);
            this.button35.Margin = new System.Windows.Forms.Padding(0);
            this.button35.Name = "button35";
            this.button35.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button35.Size = new System.Drawing.Size(119, 21);
            this.button35.TabIndex = 12;
            this.button35.Tag = "1";
            this.button35.Text = "전담 배정현황  ";
            this.button35.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button35.UseVisualStyleBackColor = false;
            this.button35.Click += new System.EventHandler(this.button35_Click);
            // 
            // button37
            // 
            this.button37.BackColor = System.Drawing.Color.Crimson;
            this.button37.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button37.ForeColor = System.Drawing.Color.White;
            this.button37.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button37.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button37.Location = new System.Drawing.Point(155, 54);
            this.button37.Name = "button37";
            this.button37.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button37.Size = new System.Drawing.Size(120, 21);
            this.button37.TabIndex = 57;
            this.button37.Tag = "1";
            this.button37.Text = "특별실 배정현황";
            this.button37.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button37.UseVisualStyleBackColor = false;
            this.button37.Click += new System.EventHandler(this.button37_Click);
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.button40);
            this.groupBox16.Controls.Add(this.button39);
            this.groupBox16.Controls.Add(this.button35);
            this.groupBox16.Controls.Add(this.button37);
            this.groupBox16.ForeColor = System.Drawing.Color.Blue;
            this.groupBox16.Location = new System.Drawing.Point(414, 201);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(292, 92);
            this.groupBox16.TabIndex = 54;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "《 특별실-전담 배정 》";
            // 
            // button40
            // 
            this.button40.BackColor = System.Drawing.Color.Crimson;
            this.button40.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button40.ForeColor = System.Drawing.Color.White;
            this.button40.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button40.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button40.Location = new System.Drawing.Point(11, 27);
            this.button40.Name = "button40";
            this.button40.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button40.Size = new System.Drawing.Size(135, 21);
            this.button40.TabIndex = 59;
            this.button40.Tag = "1";
            this.button40.Text = "전담교사 운영계획";
            this.button40.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button40.UseVisualStyleBackColor = false;
            this.button40.Click += new System.EventHandler(this.button40_Click);
            // 
            // button39
            // 
            this.button39.BackColor = System.Drawing.Color.Crimson;
            this.button39.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button39.ForeColor = System.Drawing.Color.White;
            this.button39.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button39.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button39.Location = new System.Drawing.Point(11, 54);
            this.button39.Margin = new System.Windows.Forms.Padding(0);
            this.button39.Name = "button39";
            this.button39.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button39.Size = new System.Drawing.Size(135, 21);
            this.button39.TabIndex = 58;
            this.button39.Tag = "1";
            this.button39.Text = "전담,특별실 시간표";
            this.button39.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button39.UseVisualStyleBackColor = false;
            this.button39.Click += new System.EventHandler(this.button39_Click);
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.button46);
            this.groupBox17.Controls.Add(this.button42);
            this.groupBox17.ForeColor = System.Drawing.Color.Blue;
            this.groupBox17.Location = new System.Drawing.Point(16, 473);
            this.groupBox17.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(161, 50);
            this.groupBox17.TabIndex = 23;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "《 교과-창체 시수표 》";
            // 
            // button46
            // 
            this.button46.BackColor = System.Drawing.Color.Crimson;
            this.button46.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button46.ForeColor = System.Drawing.Color.White;
            this.button46.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button46.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button46.Location = new System.Drawing.Point(84, 20);
            this.button46.Name = "button46";
            this.button46.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button46.Size = new System.Drawing.Size(65, 21);
            this.button46.TabIndex = 2;
            this.button46.Tag = "1_2";
            this.button46.Text = "양식2";
            this.button46.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button46.UseVisualStyleBackColor = false;
            this.button46.Click += new System.EventHandler(this.button46_Click);
            // 
            // button42
            // 
            this.button42.BackColor = System.Drawing.Color.Crimson;
            this.button42.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button42.ForeColor = System.Drawing.Color.White;
            this.button42.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button42.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button42.Location = new System.Drawing.Point(13, 20);
            this.button42.Name = "button42";
            this.button42.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button42.Size = new System.Drawing.Size(65, 21);
            this.button42.TabIndex = 1;
            this.button42.Tag = "1";
            this.button42.Text = "양식1";
            this.button42.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button42.UseVisualStyleBackColor = false;
            this.button42.Click += new System.EventHandler(this.button42_Click);
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.button43);
            this.groupBox18.ForeColor = System.Drawing.Color.Blue;
            this.groupBox18.Location = new System.Drawing.Point(384, 410);
            this.groupBox18.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(159, 50);
            this.groupBox18.TabIndex = 24;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "《 학급별 연간시간표 》";
            // 
            // button43
            // 
            this.button43.BackColor = System.Drawing.Color.Crimson;
            this.button43.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button43.ForeColor = System.Drawing.Color.White;
            this.button43.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button43.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button43.Location = new System.Drawing.Point(13, 20);
            this.button43.Name = "button43";
            this.button43.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button43.Size = new System.Drawing.Size(138, 21);
            this.button43.TabIndex = 1;
            this.button43.Tag = "1";
            this.button43.Text = "학급별 연간시간표";
            this.button43.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button43.UseVisualStyleBackColor = false;
            this.button43.Click += new System.EventHandler(this.button43_Click);
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.button45);
            this.groupBox19.ForeColor = System.Drawing.Color.Blue;
            this.groupBox19.Location = new System.Drawing.Point(188, 473);
            this.groupBox19.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(178, 50);
            this.groupBox19.TabIndex = 25;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "《 학급별 연간 지도계획 》";
            // 
            // button45
            // 
            this.button45.BackColor = System.Drawing.Color.Crimson;
            this.button45.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button45.ForeColor = System.Drawing.Color.White;
            this.button45.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button45.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button45.Location = new System.Drawing.Point(13, 20);
            this.button45.Name = "button45";
            this.button45.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button45.Size = new System.Drawing.Size(149, 21);
            this.button45.TabIndex = 1;
            this.button45.Tag = "1";
            this.button45.Text = "학급별 연간 지도계획";
            this.button45.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button45.UseVisualStyleBackColor = false;
            this.button45.Click += new System.EventHandler(this.button45_Click);
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.학기ToolStripMenuItem2,
            this.학기ToolStripMenuItem3,
            this.학기ToolStripMenuItem4});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Size = new System.Drawing.Size(116, 70);
            // 
            // 학기ToolStripMenuItem2
            // 
            this.학기ToolStripMenuItem2.Name = "학기ToolStripMenuItem2";
            this.학기ToolStripMenuItem2.Size = new System.Drawing.Size(115, 22);
            this.학기ToolStripMenuItem2.Text = "1학기";
            this.학기ToolStripMenuItem2.Click += new System.EventHandler(this.학기ToolStripMenuItem2_Click);
            // 
            // 학기ToolStripMenuItem3
            // 
            this.학기ToolStripMenuItem3.Name = "학기ToolStripMenuItem3";
            this.학기ToolStripMenuItem3.Size = new System.Drawing.Size(115, 22);
            this.학기ToolStripMenuItem3.Text = "2학기";
            this.학기ToolStripMenuItem3.Click += new System.EventHandler(this.학기ToolStripMenuItem3_Click);
            // 
            // 학기ToolStripMenuItem4
            // 
            this.학기ToolStripMenuItem4.Name = "학기ToolStripMenuItem4";
            this.학기ToolStripMenuItem4.Size = new System.Drawing.Size(115, 22);
            this.학기ToolStripMenuItem4.Text = "1,2학기";
            this.학기ToolStripMenuItem4.Click += new System.EventHandler(this.학기ToolStripMenuItem4_Click);
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.button48);
            this.groupBox20.Controls.Add(this.button47);
            this.groupBox20.ForeColor = System.Drawing.Color.Blue;
            this.groupBox20.Location = new System.Drawing.Point(553, 410);
            this.groupBox20.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(269, 50);
            this.groupBox20.TabIndex = 26;
            this.groupBox20.TabStop = false;
            this.groupBox20.Text = "《 학급별 범교과-7대안전 지도계획 》";
            // 
            // button48
            // 
            this.button48.BackColor = System.Drawing.Color.Crimson;
            this.button48.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button48.ForeColor = System.Drawing.Color.White;
            this.button48.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button48.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button48.Location = new System.Drawing.Point(144, 20);
            this.button48.Name = "button48";
            this.button48.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button48.Size = new System.Drawing.Size(118, 21);
            this.button48.TabIndex = 2;
            this.button48.Tag = "1";
            this.button48.Text = "범교과 지도계획";
            this.button48.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button48.UseVisualStyleBackColor = false;
            this.button48.Click += new System.EventHandler(this.button48_Click);
            // 
            // button47
            // 
            this.button47.BackColor = System.Drawing.Color.Crimson;
            this.button47.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button47.ForeColor = System.Drawing.Color.White;
            this.button47.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button47.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button47.Location = new System.Drawing.Point(13, 20);
            this.button47.Name = "button47";
            this.button47.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button47.Size = new System.Drawing.Size(125, 21);
            this.button47.TabIndex = 1;
            this.button47.Tag = "1";
            this.button47.Text = "7대안전 지도계획";
            this.button47.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button47.UseVisualStyleBackColor = false;
            this.button47.Click += new System.EventHandler(this.button47_Click);
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.button_jagan_all);
            this.groupBox21.ForeColor = System.Drawing.Color.Blue;
            this.groupBox21.Location = new System.Drawing.Point(633, 473);
            this.groupBox21.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new System.Drawing.Size(150, 50);
            this.groupBox21.TabIndex = 57;
            this.groupBox21.TabStop = false;
            this.groupBox21.Text = "《 학급별 주간학습 》";
            // 
            // button_jagan_all
            // 
            this.button_jagan_all.BackColor = System.Drawing.Color.Crimson;
            this.button_jagan_all.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_jagan_all.ForeColor = System.Drawing.Color.White;
            this.button_jagan_all.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button_jagan_all.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_jagan_all.Location = new System.Drawing.Point(13, 20);
            this.button_jagan_all.Name = "button_jagan_all";
            this.button_jagan_all.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button_jagan_all.Size = new System.Drawing.Size(123, 21);
            this.button_jagan_all.TabIndex = 1;
            this.button_jagan_all.Tag = "1";
            this.button_jagan_all.Text = "힉급별 주간학습";
            this.button_jagan_all.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_jagan_all.UseVisualStyleBackColor = false;
            this.button_jagan_all.Click += new System.EventHandler(this.button_jagan_all_Click);
            // 
            // groupBox22
            // 
            this.groupBox22.Controls.Add(this.button51);
            this.groupBox22.Controls.Add(this.button50);
            this.groupBox22.Controls.Add(this.button49);
            this.groupBox22.ForeColor = System.Drawing.Color.Blue;
            this.groupBox22.Location = new System.Drawing.Point(376, 473);
            this.groupBox22.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.Size = new System.Drawing.Size(251, 50);
            this.groupBox22.TabIndex = 26;
            this.groupBox22.TabStop = false;
            this.groupBox22.Text = "《 학급별 연간 진도표 》";
            // 
            // button51
            // 
            this.button51.BackColor = System.Drawing.Color.Crimson;
            this.button51.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button51.ForeColor = System.Drawing.Color.White;
            this.button51.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button51.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button51.Location = new System.Drawing.Point(167, 20);
            this.button51.Name = "button51";
            this.button51.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button51.Size = new System.Drawing.Size(72, 21);
            this.button51.TabIndex = 3;
            this.button51.Tag = "1";
            this.button51.Text = "가로형";
            this.button51.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button51.UseVisualStyleBackColor = false;
            this.button51.Click += new System.EventHandler(this.button51_Click);
            // 
            // button50
            // 
            this.button50.BackColor = System.Drawing.Color.Crimson;
            this.button50.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button50.ForeColor = System.Drawing.Color.White;
            this.button50.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button50.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button50.Location = new System.Drawing.Point(89, 20);
            this.button50.Name = "button50";
            this.button50.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button50.Size = new System.Drawing.Size(72, 21);
            this.button50.TabIndex = 2;
            this.button50.Tag = "1";
            this.button50.Text = "세로형";
            this.button50.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button50.UseVisualStyleBackColor = false;
            this.button50.Click += new System.EventHandler(this.button50_Click);
            // 
            // button49
            // 
            this.button49.BackColor = System.Drawing.Color.Crimson;
            this.button49.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button49.ForeColor = System.Drawing.Color.White;
            this.button49.Image = global::dravalio.schoolmaster.print_goyukgajung_adm.Properties.Resources.hwp00;
            this.button49.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button49.Location = new System.Drawing.Point(13, 20);
            this.button49.Name = "button49";
            this.button49.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button49.Size = new System.Drawing.Size(68, 21);
            this.button49.TabIndex = 1;
            this.button49.Tag = "1";
            this.button49.Text = "진도표";
            this.button49.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button49.UseVisualStyleBackColor = false;
            this.button49.Click += new System.EventHandler(this.button49_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.Location = new System.Drawing.Point(17, 381);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(795, 12);
            this.label1.TabIndex = 58;
            this.label1.Text = "================ 《 각 학급별 양식 출력》 ======★ 담임이 스쿨마스터로 교육과정을 작성한 경우에만 출력가능함 ★===========";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 12);
            this.label2.TabIndex = 13;
            this.label2.Text = "◈ 종류:";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(839, 533);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox22);
            this.Controls.Add(this.groupBox21);
            this.Controls.Add(this.groupBox20);
            this.Controls.Add(this.groupBox19);
            this.Controls.Add(this.groupBox18);
            this.Controls.Add(this.groupBox17);
            this.Controls.Add(this.groupBox16);
            this.Controls.Add(this.button36);
            this.Controls.Add(this.groupBox15);
            this.Controls.Add(this.groupBox14);
            this.Controls.Add(this.button28);
            this.Controls.Add(this.groupBox13);
            this.Controls.Add(this.groupBox12);
            this.Controls.Add(this.checkBox_binweek);
            this.Controls.Add(this.groupBox11);
            this.Controls.Add(this.groupBox10);
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "교육과정 출력 (교육과정 담당자용)";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox14.ResumeLayout(false);
            this.groupBox15.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.groupBox16.ResumeLayout(false);
            this.groupBox17.ResumeLayout(false);
            this.groupBox18.ResumeLayout(false);
            this.groupBox19.ResumeLayout(false);
            this.contextMenuStrip3.ResumeLayout(false);
            this.groupBox20.ResumeLayout(false);
            this.groupBox21.ResumeLayout(false);
            this.groupBox22.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        #endregion
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.RadioButton radioButton_sp1;
        private System.Windows.Forms.RadioButton radioButton_sp2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button16;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.Button button15;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button button17;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.Button button18;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.Button button19;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.ComboBox comboBox5;
        private System.Windows.Forms.Button button20;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button button21;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Button button22;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Button button23;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Button button33;
        private System.Windows.Forms.Button button31;
        private System.Windows.Forms.Button button32;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button button24;
        private System.Windows.Forms.CheckBox checkBox10;
        private System.Windows.Forms.CheckBox checkBox9;
        private System.Windows.Forms.CheckBox checkBox8;
        private System.Windows.Forms.CheckBox checkBox7;
        private System.Windows.Forms.CheckBox checkBox6;
        private System.Windows.Forms.CheckBox checkBox5;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox_sisu;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox checkBox17;
        private System.Windows.Forms.CheckBox checkBox18;
        private System.Windows.Forms.CheckBox checkBox19;
        private System.Windows.Forms.CheckBox checkBox20;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.RadioButton radioButton_12hak;
        private System.Windows.Forms.RadioButton radioButton_2hak;
        private System.Windows.Forms.RadioButton radioButton_1hak;
        private System.Windows.Forms.RadioButton radioButton_sp3;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.RadioButton radioButton_h3;
        private System.Windows.Forms.RadioButton radioButton_h2;
        private System.Windows.Forms.RadioButton radioButton_h1;
        private System.Windows.Forms.Button button_all;
        private System.Windows.Forms.ListView listView_subjlist;
        private System.Windows.Forms.CheckBox checkBox_subjvisual;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.RadioButton radioButton_sp4;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 양식1주별ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 양식2날짜별ToolStripMenuItem;
        private System.Windows.Forms.CheckBox checkBox_binweek;
        private System.Windows.Forms.CheckBox checkBox_banh;
        private System.Windows.Forms.RadioButton radioButton_haksac1;
        private System.Windows.Forms.Button button25;
        private System.Windows.Forms.Button button27;
        private System.Windows.Forms.Button button26;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.ComboBox comboBox6;
        private System.Windows.Forms.Button button29;
        private System.Windows.Forms.Button button28;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.Button button30;
        private System.Windows.Forms.ComboBox comboBox7;
        private System.Windows.Forms.Button button34;
        private System.Windows.Forms.CheckBox checkBox_monthh;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem 학기ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 학기ToolStripMenuItem1;
        private System.Windows.Forms.Button button36;
        private System.Windows.Forms.CheckBox checkBox_monh1;
        private System.Windows.Forms.RadioButton radioButton_sp5;
        private System.Windows.Forms.Button button35;
        private System.Windows.Forms.Button button37;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.Button button38;
        private System.Windows.Forms.Button button40;
        private System.Windows.Forms.Button button39;
        private System.Windows.Forms.Button button41;
        private System.Windows.Forms.GroupBox groupBox17;
        private System.Windows.Forms.Button button42;
        private System.Windows.Forms.GroupBox groupBox18;
        private System.Windows.Forms.Button button43;
        private System.Windows.Forms.CheckBox checkBox_nohak;
        private System.Windows.Forms.RadioButton radioButton_sp6;
        private System.Windows.Forms.RadioButton radioButton_schak2;
        private System.Windows.Forms.RadioButton radioButton_schak1;
        private System.Windows.Forms.Button button44;
        private System.Windows.Forms.GroupBox groupBox19;
        private System.Windows.Forms.Button button45;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip3;
        private System.Windows.Forms.ToolStripMenuItem 학기ToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem 학기ToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem 학기ToolStripMenuItem4;
        private System.Windows.Forms.Button button46;
        private System.Windows.Forms.GroupBox groupBox20;
        private System.Windows.Forms.Button button48;
        private System.Windows.Forms.Button button47;
        private System.Windows.Forms.GroupBox groupBox21;
        private System.Windows.Forms.Button button_jagan_all;
        private System.Windows.Forms.GroupBox groupBox22;
        private System.Windows.Forms.Button button49;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button50;
        private System.Windows.Forms.Button button51;
        private System.Windows.Forms.Label label2;
    }
}
