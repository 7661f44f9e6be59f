namespace haksa_com1
{
    partial class pop_sj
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_spt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_bigo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.checkBox_bigo = new System.Windows.Forms.CheckBox();
            this.checkBox_dan = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox_jujaea = new System.Windows.Forms.CheckBox();
            this.checkBox_nae = new System.Windows.Forms.CheckBox();
            this.checkBox_page = new System.Windows.Forms.CheckBox();
            this.checkBox_page2 = new System.Windows.Forms.CheckBox();
            this.checkBox_sungchi = new System.Windows.Forms.CheckBox();
            this.checkBox_junbimul = new System.Windows.Forms.CheckBox();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.행사진도로적용ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column_spt,
            this.Column_bigo,
            this.Column7,
            this.Column8,
            this.Column9,
            this.Column10,
            this.Column11,
            this.Column12});
            this.dataGridView1.Location = new System.Drawing.Point(2, 2);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 20;
            this.dataGridView1.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(924, 274);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseUp);
            this.dataGridView1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridView1_Scroll);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "날짜";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 80;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.FillWeight = 50F;
            this.Column2.HeaderText = "단원";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column3.HeaderText = "내용";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "sno2";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Visible = false;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "sp_i";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Visible = false;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "sp1";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Visible = false;
            // 
            // Column_spt
            // 
            this.Column_spt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_spt.FillWeight = 30F;
            this.Column_spt.HeaderText = "주제어";
            this.Column_spt.Name = "Column_spt";
            this.Column_spt.ReadOnly = true;
            // 
            // Column_bigo
            // 
            this.Column_bigo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_bigo.FillWeight = 30F;
            this.Column_bigo.HeaderText = "비고";
            this.Column_bigo.Name = "Column_bigo";
            this.Column_bigo.ReadOnly = true;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "활동";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Visible = false;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "sno";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.Visible = false;
            // 
            // Column9
            // 
            this.Column9.HeaderText = "쪽수";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.Width = 80;
            // 
            // Column10
            // 
            this.Column10.HeaderText = "보조쪽";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column10.Width = 80;
            // 
            // Column11
            // 
            this.Column11.HeaderText = "성취기준";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            // 
            // Column12
            // 
            this.Column12.HeaderText = "준비물";
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(753, 434);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(103, 24);
            this.button1.TabIndex = 1;
            this.button1.Text = "적용하기";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.Location = new System.Drawing.Point(862, 434);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(55, 24);
            this.button2.TabIndex = 2;
            this.button2.Text = "취소";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // checkBox_bigo
            // 
            this.checkBox_bigo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBox_bigo.AutoSize = true;
            this.checkBox_bigo.Checked = true;
            this.checkBox_bigo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_bigo.Location = new System.Drawing.Point(294, 438);
            this.checkBox_bigo.Name = "checkBox_bigo";
            this.checkBox_bigo.Size = new System.Drawing.Size(48, 16);
            this.checkBox_bigo.TabIndex = 3;
            this.checkBox_bigo.Text = "비고";
            this.checkBox_bigo.UseVisualStyleBackColor = true;
            // 
            // checkBox_dan
            // 
            this.checkBox_dan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBox_dan.AutoSize = true;
            this.checkBox_dan.Checked = true;
            this.checkBox_dan.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_dan.Location = new System.Drawing.Point(108, 438);
            this.checkBox_dan.Name = "checkBox_dan";
            this.checkBox_dan.Size = new System.Drawing.Size(60, 16);
            this.checkBox_dan.TabIndex = 4;
            this.checkBox_dan.Text = "단원명";
            this.checkBox_dan.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.DarkBlue;
            this.label1.Location = new System.Drawing.Point(7, 439);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "◆ 적용할 사항:";
            // 
            // checkBox_jujaea
            // 
            this.checkBox_jujaea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBox_jujaea.AutoSize = true;
            this.checkBox_jujaea.Checked = true;
            this.checkBox_jujaea.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_jujaea.Location = new System.Drawing.Point(228, 438);
            this.checkBox_jujaea.Name = "checkBox_jujaea";
            this.checkBox_jujaea.Size = new System.Drawing.Size(60, 16);
            this.checkBox_jujaea.TabIndex = 6;
            this.checkBox_jujaea.Text = "주제어";
            this.checkBox_jujaea.UseVisualStyleBackColor = true;
            // 
            // checkBox_nae
            // 
            this.checkBox_nae.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBox_nae.AutoSize = true;
            this.checkBox_nae.Checked = true;
            this.checkBox_nae.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_nae.Location = new System.Drawing.Point(174, 438);
            this.checkBox_nae.Name = "checkBox_nae";
            this.checkBox_nae.Size = new System.Drawing.Size(48, 16);
            this.checkBox_nae.TabIndex = 7;
            this.checkBox_nae.Text = "내용";
            this.checkBox_nae.UseVisualStyleBackColor = true;
            // 
            // checkBox_page
            // 
            this.checkBox_page.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBox_page.AutoSize = true;
            this.checkBox_page.Checked = true;
            this.checkBox_page.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_page.Location = new System.Drawing.Point(349, 438);
            this.checkBox_page.Name = "checkBox_page";
            this.checkBox_page.Size = new System.Drawing.Size(48, 16);
            this.checkBox_page.TabIndex = 8;
            this.checkBox_page.Text = "쪽수";
            this.checkBox_page.UseVisualStyleBackColor = true;
            // 
            // checkBox_page2
            // 
            this.checkBox_page2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBox_page2.AutoSize = true;
            this.checkBox_page2.Checked = true;
            this.checkBox_page2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_page2.Location = new System.Drawing.Point(403, 438);
            this.checkBox_page2.Name = "checkBox_page2";
            this.checkBox_page2.Size = new System.Drawing.Size(60, 16);
            this.checkBox_page2.TabIndex = 9;
            this.checkBox_page2.Text = "보조쪽";
            this.checkBox_page2.UseVisualStyleBackColor = true;
            // 
            // checkBox_sungchi
            // 
            this.checkBox_sungchi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBox_sungchi.AutoSize = true;
            this.checkBox_sungchi.Checked = true;
            this.checkBox_sungchi.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_sungchi.Location = new System.Drawing.Point(469, 438);
            this.checkBox_sungchi.Name = "checkBox_sungchi";
            this.checkBox_sungchi.Size = new System.Drawing.Size(72, 16);
            this.checkBox_sungchi.TabIndex = 10;
            this.checkBox_sungchi.Text = "성취기준";
            this.checkBox_sungchi.UseVisualStyleBackColor = true;
            // 
            // checkBox_junbimul
            // 
            this.checkBox_junbimul.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBox_junbimul.AutoSize = true;
            this.checkBox_junbimul.Checked = true;
            this.checkBox_junbimul.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_junbimul.Location = new System.Drawing.Point(547, 438);
            this.checkBox_junbimul.Name = "checkBox_junbimul";
            this.checkBox_junbimul.Size = new System.Drawing.Size(60, 16);
            this.checkBox_junbimul.TabIndex = 11;
            this.checkBox_junbimul.Text = "준비물";
            this.checkBox_junbimul.UseVisualStyleBackColor = true;
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView2.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.PowderBlue;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column13,
            this.Column14,
            this.Column15,
            this.Column16,
            this.Column17,
            this.Column18,
            this.Column19,
            this.Column20,
            this.Column21});
            this.dataGridView2.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView2.EnableHeadersVisualStyles = false;
            this.dataGridView2.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.dataGridView2.Location = new System.Drawing.Point(2, 301);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.RowHeadersVisible = false;
            this.dataGridView2.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.dataGridView2.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView2.RowTemplate.Height = 23;
            this.dataGridView2.Size = new System.Drawing.Size(924, 127);
            this.dataGridView2.TabIndex = 12;
            // 
            // Column13
            // 
            this.Column13.HeaderText = "단원";
            this.Column13.MaxInputLength = 50;
            this.Column13.Name = "Column13";
            // 
            // Column14
            // 
            this.Column14.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column14.HeaderText = "내용";
            this.Column14.MaxInputLength = 200;
            this.Column14.Name = "Column14";
            // 
            // Column15
            // 
            this.Column15.HeaderText = "주제어";
            this.Column15.Name = "Column15";
            // 
            // Column16
            // 
            this.Column16.HeaderText = "비고";
            this.Column16.MaxInputLength = 200;
            this.Column16.Name = "Column16";
            // 
            // Column17
            // 
            this.Column17.HeaderText = "쪽수";
            this.Column17.MaxInputLength = 30;
            this.Column17.Name = "Column17";
            // 
            // Column18
            // 
            this.Column18.HeaderText = "보조쪽";
            this.Column18.MaxInputLength = 30;
            this.Column18.Name = "Column18";
            // 
            // Column19
            // 
            this.Column19.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column19.HeaderText = "성취기준";
            this.Column19.Name = "Column19";
            // 
            // Column20
            // 
            this.Column20.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column20.HeaderText = "준비물";
            this.Column20.Name = "Column20";
            // 
            // Column21
            // 
            this.Column21.HeaderText = "활동";
            this.Column21.MaxInputLength = 50;
            this.Column21.Name = "Column21";
            this.Column21.Visible = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.행사진도로적용ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(167, 26);
            // 
            // 행사진도로적용ToolStripMenuItem
            // 
            this.행사진도로적용ToolStripMenuItem.Name = "행사진도로적용ToolStripMenuItem";
            this.행사진도로적용ToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.행사진도로적용ToolStripMenuItem.Text = "행사 진도로 적용";
            this.행사진도로적용ToolStripMenuItem.Click += new System.EventHandler(this.행사진도로적용ToolStripMenuItem_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label2.ForeColor = System.Drawing.Color.MediumBlue;
            this.label2.Location = new System.Drawing.Point(2, 285);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(924, 15);
            this.label2.TabIndex = 14;
            this.label2.Text = "< 행사 적용 내용 >";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pop_sj
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(929, 471);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dataGridView2);
            this.Controls.Add(this.checkBox_junbimul);
            this.Controls.Add(this.checkBox_sungchi);
            this.Controls.Add(this.checkBox_page2);
            this.Controls.Add(this.checkBox_page);
            this.Controls.Add(this.checkBox_nae);
            this.Controls.Add(this.checkBox_jujaea);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkBox_dan);
            this.Controls.Add(this.checkBox_bigo);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "pop_sj";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "행사에 적용할 차시를 선택하세요.";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.pop_sj_FormClosing);
            this.Load += new System.EventHandler(this.pop_sj_Load);
            this.Shown += new System.EventHandler(this.pop_sj_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.CheckBox checkBox_bigo;
        private System.Windows.Forms.CheckBox checkBox_dan;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_spt;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_bigo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBox_jujaea;
        private System.Windows.Forms.CheckBox checkBox_nae;
        private System.Windows.Forms.CheckBox checkBox_page;
        private System.Windows.Forms.CheckBox checkBox_page2;
        private System.Windows.Forms.CheckBox checkBox_sungchi;
        private System.Windows.Forms.CheckBox checkBox_junbimul;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 행사진도로적용ToolStripMenuItem;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column14;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column15;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column16;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column17;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column18;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column19;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column20;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column21;
    }
}
