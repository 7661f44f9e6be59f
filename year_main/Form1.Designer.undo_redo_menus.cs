/*
 * Sets layout, captions and event handlers for list views, buttons, undo/redo icons and context
 * menus, then resumes the form's layout.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace year_main
{
    public sealed partial class Form1 : Form
    {
        #region Windows Form 디자이너에서 생성한 코드
        /// <summary>
        /// Ends by resuming layout and ending picture box initialization, so it fits at the end of
        /// setup.
        /// </summary>
        private void InitializeComponentPart10()
        {
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(760, 283);
            label1.Margin = new System.Windows.Forms.Padding(0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(89, 12);
            label1.TabIndex = 42;
            label1.Text = "《 행사 현황 》";
            // 
            // button_addhangsa
            // 
            button_addhangsa.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            button_addhangsa.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            button_addhangsa.Location = new System.Drawing.Point(897, 278);
            button_addhangsa.Margin = new System.Windows.Forms.Padding(0);
            button_addhangsa.Name = "button_addhangsa";
            button_addhangsa.Size = new System.Drawing.Size(71, 18);
            button_addhangsa.TabIndex = 41;
            button_addhangsa.Text = "행사 추가";
            button_addhangsa.UseVisualStyleBackColor = true;
            button_addhangsa.Click += new System.EventHandler(button_addhangsa_Click);
            // 
            // label_st2
            // 
            label_st2.AutoSize = true;
            label_st2.ForeColor = System.Drawing.Color.DimGray;
            label_st2.Location = new System.Drawing.Point(2, 3);
            label_st2.Margin = new System.Windows.Forms.Padding(0);
            label_st2.Name = "label_st2";
            label_st2.Size = new System.Drawing.Size(79, 12);
            label_st2.TabIndex = 40;
            label_st2.Text = "2학기 시작일:";
            // 
            // listView2
            // 
            listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader9,
            this.columnHeader10});
            listView2.FullRowSelect = true;
            listView2.GridLines = true;
            listView2.HideSelection = false;
            listView2.Location = new System.Drawing.Point(651, 298);
            listView2.Name = "listView2";
            listView2.Size = new System.Drawing.Size(320, 350);
            listView2.TabIndex = 29;
            listView2.UseCompatibleStateImageBehavior = false;
            listView2.View = System.Windows.Forms.View.Details;
            this.listView2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listView2_MouseUp);
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "날짜";
            columnHeader1.Width = 50;
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "행사명";
            columnHeader2.Width = 88;
            // 
            // columnHeader9
            // 
            columnHeader9.Text = "교시";
            columnHeader9.Width = 73;
            // 
            // columnHeader10
            // 
            columnHeader10.Text = "과목";
            columnHeader10.Width = 73;
            // 
            // listView1
            // 
            listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7,
            this.columnHeader8});
            listView1.FullRowSelect = true;
            listView1.GridLines = true;
            listView1.HideSelection = false;
            listView1.Location = new System.Drawing.Point(651, 184);
            listView1.Name = "listView1";
            listView1.Size = new System.Drawing.Size(320, 89);
            listView1.TabIndex = 28;
            listView1.UseCompatibleStateImageBehavior = false;
            listView1.View = System.Windows.Forms.View.Details;
            listView1.Click += new System.EventHandler(this.ListView1_Click);
            // 
            // columnHeader7
            // 
            columnHeader7.Text = "날짜";
            columnHeader7.Width = 50;
            // 
            // columnHeader8
            // 
            columnHeader8.Text = "재량 휴업일";
            columnHeader8.Width = 240;
            // 
            // listView3
            // 
            listView3.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            listView3.FullRowSelect = true;
            listView3.GridLines = true;
            listView3.HideSelection = false;
            listView3.Location = new System.Drawing.Point(651, 59);
            listView3.Margin = new System.Windows.Forms.Padding(0);
            listView3.Name = "listView3";
            listView3.Size = new System.Drawing.Size(320, 121);
            listView3.TabIndex = 33;
            listView3.UseCompatibleStateImageBehavior = false;
            listView3.View = System.Windows.Forms.View.Details;
            listView3.Click += new System.EventHandler(this.ListView3_Click);
            // 
            // columnHeader3
            // 
            columnHeader3.Width = 0;
            // 
            // columnHeader4
            // 
            columnHeader4.Text = "단축-연장 수업";
            columnHeader4.Width = 120;
            // 
            // columnHeader5
            // 
            columnHeader5.Text = "해당 학년";
            columnHeader5.Width = 0;
            // 
            // columnHeader6
            // 
            columnHeader6.Text = "수업하는 시간";
            columnHeader6.Width = 163;
            // 
            // button_memo
            // 
            button_memo.BackColor = System.Drawing.SystemColors.Control;
            button_memo.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            button_memo.ForeColor = System.Drawing.Color.Black;
            button_memo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            button_memo.Location = new System.Drawing.Point(872, 33);
            button_memo.Name = "button_memo";
            button_memo.Size = new System.Drawing.Size(48, 20);
            button_memo.TabIndex = 39;
            button_memo.Text = "메모";
            button_memo.UseVisualStyleBackColor = false;
            button_memo.Click += new System.EventHandler(this.button_memo_Click);
            // 
            // button9
            // 
            button9.BackColor = System.Drawing.Color.SteelBlue;
            button9.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            button9.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            button9.ForeColor = System.Drawing.Color.White;
            button9.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            button9.Location = new System.Drawing.Point(897, 7);
            button9.Name = "button9";
            button9.Size = new System.Drawing.Size(83, 20);
            button9.TabIndex = 38;
            button9.Text = "단축자동설정";
            button9.UseVisualStyleBackColor = false;
            button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // checkBox_tongbun
            // 
            checkBox_tongbun.AutoSize = true;
            checkBox_tongbun.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            checkBox_tongbun.Location = new System.Drawing.Point(488, 2);
            checkBox_tongbun.Margin = new System.Windows.Forms.Padding(0);
            checkBox_tongbun.Name = "checkBox_tongbun";
            checkBox_tongbun.Size = new System.Drawing.Size(83, 15);
            checkBox_tongbun.TabIndex = 37;
            checkBox_tongbun.Text = "바슬즐 분리";
            checkBox_tongbun.UseVisualStyleBackColor = true;
            checkBox_tongbun.Visible = false;
            checkBox_tongbun.Click += new System.EventHandler(this.checkBox_tongbun_Click);
            // 
            // button8
            // 
            button8.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            button8.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            button8.ForeColor = System.Drawing.Color.Black;
            button8.Location = new System.Drawing.Point(693, 6);
            button8.Margin = new System.Windows.Forms.Padding(0);
            button8.Name = "button8";
            button8.Size = new System.Drawing.Size(83, 22);
            button8.TabIndex = 36;
            button8.Text = "세로형 시간표";
            button8.UseVisualStyleBackColor = false;
            button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button_viewban
            // 
            button_viewban.BackColor = System.Drawing.Color.DodgerBlue;
            button_viewban.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            button_viewban.ForeColor = System.Drawing.Color.White;
            button_viewban.Location = new System.Drawing.Point(637, 32);
            button_viewban.Margin = new System.Windows.Forms.Padding(0);
            button_viewban.Name = "button_viewban";
            button_viewban.Size = new System.Drawing.Size(110, 22);
            button_viewban.TabIndex = 35;
            button_viewban.Text = "동학년연간시간표";
            button_viewban.UseVisualStyleBackColor = false;
            button_viewban.Click += new System.EventHandler(this.button_viewban_Click);
            // 
            // button_auto
            // 
            button_auto.BackColor = System.Drawing.Color.SlateBlue;
            button_auto.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            button_auto.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            button_auto.ForeColor = System.Drawing.Color.White;
            button_auto.Location = new System.Drawing.Point(780, 6);
            button_auto.Margin = new System.Windows.Forms.Padding(0);
            button_auto.Name = "button_auto";
            button_auto.Size = new System.Drawing.Size(114, 22);
            button_auto.TabIndex = 34;
            button_auto.Text = "연간시수자동맞추기";
            button_auto.UseVisualStyleBackColor = false;
            button_auto.Click += new System.EventHandler(this.button_auto_Click);
            // 
            // button12
            // 
            button12.Enabled = false;
            button12.Location = new System.Drawing.Point(636, 6);
            button12.Margin = new System.Windows.Forms.Padding(0);
            button12.Name = "button12";
            button12.Size = new System.Drawing.Size(52, 22);
            button12.TabIndex = 30;
            button12.Text = "저 장";
            button12.UseVisualStyleBackColor = true;
            button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // button10
            // 
            button10.BackColor = System.Drawing.Color.Crimson;
            button10.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            button10.ForeColor = System.Drawing.Color.White;
            button10.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            button10.Location = new System.Drawing.Point(927, 34);
            button10.Name = "button10";
            button10.Size = new System.Drawing.Size(43, 20);
            button10.TabIndex = 24;
            button10.Text = "출력";
            button10.UseVisualStyleBackColor = false;
            button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button_cloud
            // 
            button_cloud.BackColor = System.Drawing.Color.RoyalBlue;
            button_cloud.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            button_cloud.ForeColor = System.Drawing.Color.White;
            button_cloud.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            button_cloud.Location = new System.Drawing.Point(751, 33);
            button_cloud.Name = "button_cloud";
            button_cloud.Size = new System.Drawing.Size(115, 20);
            button_cloud.TabIndex = 23;
            button_cloud.Text = "전담자료 불러오기";
            button_cloud.UseVisualStyleBackColor = false;
            button_cloud.Click += new System.EventHandler(this.button_cloud_Click);
            button_cloud.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_cloud_MouseUp);
            // 
            // panel2
            // 
            panel2.Controls.Add(this.pictureBox_redo);
            panel2.Controls.Add(this.pictureBox_undo);
            panel2.Controls.Add(this.panel1);
            panel2.Controls.Add(this.userControl11);
            panel2.Controls.Add(this.button7);
            panel2.Controls.Add(this.button6);
            panel2.Controls.Add(this.button5);
            panel2.Controls.Add(this.button4);
            panel2.Controls.Add(this.button3);
            panel2.Controls.Add(this.button2);
            panel2.Controls.Add(this.button1);
            panel2.Location = new System.Drawing.Point(0, 208);
            panel2.Margin = new System.Windows.Forms.Padding(0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(646, 444);
            panel2.TabIndex = 18;
            panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // pictureBox_redo
            // 
            this.pictureBox_redo.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_redo.Location = new System.Drawing.Point(48, 422);
            this.pictureBox_redo.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox_redo.Name = "pictureBox_redo";
            this.pictureBox_redo.Size = new System.Drawing.Size(18, 18);
            this.pictureBox_redo.TabIndex = 427;
            this.pictureBox_redo.TabStop = false;
            this.pictureBox_redo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_redo_MouseDown);
            this.pictureBox_redo.MouseEnter += new System.EventHandler(this.pictureBox_redo_MouseEnter);
            this.pictureBox_redo.MouseLeave += new System.EventHandler(this.pictureBox_redo_MouseLeave);
            this.pictureBox_redo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_redo_MouseUp);
            // 
            // pictureBox_undo
            // 
            this.pictureBox_undo.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_undo.Location = new System.Drawing.Point(23, 422);
            this.pictureBox_undo.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox_undo.Name = "pictureBox_undo";
            this.pictureBox_undo.Size = new System.Drawing.Size(18, 18);
            this.pictureBox_undo.TabIndex = 426;
            this.pictureBox_undo.TabStop = false;
            this.pictureBox_undo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_undo_MouseDown);
            this.pictureBox_undo.MouseEnter += new System.EventHandler(this.pictureBox_undo_MouseEnter);
            this.pictureBox_undo.MouseLeave += new System.EventHandler(this.pictureBox_undo_MouseLeave);
            this.pictureBox_undo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_undo_MouseUp);
            // 
            // sisu1
            // 
            this.sisu1.Chasub = "";
            this.sisu1.Location = new System.Drawing.Point(3, 3);
            this.sisu1.Name = "sisu1";
            this.sisu1.Size = new System.Drawing.Size(599, 199);
            this.sisu1.TabIndex = 32;
            // 
            // button_null
            // 
            this.button_null.Location = new System.Drawing.Point(471, 29);
            this.button_null.Name = "button_null";
            this.button_null.Size = new System.Drawing.Size(10, 12);
            this.button_null.TabIndex = 31;
            this.button_null.UseVisualStyleBackColor = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.시간표올리기ToolStripMenuItem,
            this.시간표내려받기ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(251, 48);
            // 
            // 시간표올리기ToolStripMenuItem
            // 
            this.시간표올리기ToolStripMenuItem.Name = "시간표올리기ToolStripMenuItem";
            this.시간표올리기ToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.시간표올리기ToolStripMenuItem.Text = "시간표 올리기 (전담에게)";
            this.시간표올리기ToolStripMenuItem.Click += new System.EventHandler(this.시간표올리기ToolStripMenuItem_Click);
            // 
            // 시간표내려받기ToolStripMenuItem
            // 
            this.시간표내려받기ToolStripMenuItem.Name = "시간표내려받기ToolStripMenuItem";
            this.시간표내려받기ToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.시간표내려받기ToolStripMenuItem.Text = "시간표 내려받기 (전담이 올린것)";
            this.시간표내려받기ToolStripMenuItem.Click += new System.EventHandler(this.시간표내려받기ToolStripMenuItem_Click);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.행사수정ToolStripMenuItem,
            this.행사삭제ToolStripMenuItem,
            this.행사시간바로가기ToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(179, 70);
            // 
            // 행사수정ToolStripMenuItem
            // 
            this.행사수정ToolStripMenuItem.Name = "행사수정ToolStripMenuItem";
            this.행사수정ToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.행사수정ToolStripMenuItem.Text = "행사 수정";
            this.행사수정ToolStripMenuItem.Click += new System.EventHandler(this.행사수정ToolStripMenuItem_Click);
            // 
            // 행사삭제ToolStripMenuItem
            // 
            this.행사삭제ToolStripMenuItem.Name = "행사삭제ToolStripMenuItem";
            this.행사삭제ToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.행사삭제ToolStripMenuItem.Text = "행사 삭제";
            this.행사삭제ToolStripMenuItem.Click += new System.EventHandler(this.행사삭제ToolStripMenuItem_Click);
            // 
            // 행사시간바로가기ToolStripMenuItem
            // 
            this.행사시간바로가기ToolStripMenuItem.Name = "행사시간바로가기ToolStripMenuItem";
            this.행사시간바로가기ToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.행사시간바로가기ToolStripMenuItem.Text = "행사 시간 바로가기";
            this.행사시간바로가기ToolStripMenuItem.Click += new System.EventHandler(this.행사시간바로가기ToolStripMenuItem_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.ClientSize = new System.Drawing.Size(992, 676);
            this.Controls.Add(this.panel_back);
            this.Controls.Add(this.statusStrip1);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "연간시간표 설정";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            panel1.ResumeLayout(false);
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            panel_back.ResumeLayout(false);
            panel_back.PerformLayout();
            panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_redo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_undo)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
