/*
 * Lays out an HWP control under a button strip, with two hidden progress panels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using System.IO; // FileStream 을 사용하려면 필요

using AxHWPCONTROLLib;

namespace dravalio.schoolmaster.school_schedule
{
    public partial class Form_hwp : Form
    {
        public enum paper_size { A3, A4, A5, A6, B4, B5 }

        /// <summary>
        /// BeginInit/EndInit brackets the ActiveX control's setup, and SuspendLayout defers layout
        /// until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_hwp));
            this.axHwpCtrl1 = new AxHWPCONTROLLib.AxHwpCtrl();
            this.button_pdf = new System.Windows.Forms.Button();
            this.button_save = new System.Windows.Forms.Button();
            this.panel_progress2 = new System.Windows.Forms.Panel();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.panel_progress = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.axHwpCtrl1)).BeginInit();
            this.panel_progress2.SuspendLayout();
            this.panel_progress.SuspendLayout();
            this.SuspendLayout();
            // 
            // axHwpCtrl1
            // 
            this.axHwpCtrl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.axHwpCtrl1.Enabled = true;
            this.axHwpCtrl1.Location = new System.Drawing.Point(1, 27);
            this.axHwpCtrl1.Margin = new System.Windows.Forms.Padding(0);
            this.axHwpCtrl1.Name = "axHwpCtrl1";
            this.axHwpCtrl1.Size = new System.Drawing.Size(776, 662);
            this.axHwpCtrl1.TabIndex = 1;
            // 
            // button_pdf
            // 
            this.button_pdf.BackColor = System.Drawing.Color.WhiteSmoke;
            this.button_pdf.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_pdf.ForeColor = System.Drawing.Color.Brown;
            this.button_pdf.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_pdf.Location = new System.Drawing.Point(141, 2);
            this.button_pdf.Margin = new System.Windows.Forms.Padding(0);
            this.button_pdf.Name = "button_pdf";
            this.button_pdf.Size = new System.Drawing.Size(85, 22);
            this.button_pdf.TabIndex = 10;
            this.button_pdf.Text = "PDF 저장";
            this.button_pdf.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_pdf.UseVisualStyleBackColor = false;
            this.button_pdf.Visible = false;
            this.button_pdf.Click += new System.EventHandler(this.button_pdf_Click);
            // 
            // button_save
            // 
            this.button_save.BackColor = System.Drawing.Color.Crimson;
            this.button_save.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_save.ForeColor = System.Drawing.Color.White;
            this.button_save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_save.Location = new System.Drawing.Point(2, 2);
            this.button_save.Margin = new System.Windows.Forms.Padding(0);
            this.button_save.Name = "button_save";
            this.button_save.Size = new System.Drawing.Size(134, 22);
            this.button_save.TabIndex = 9;
            this.button_save.Text = "다른이름으로 저장";
            this.button_save.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_save.UseVisualStyleBackColor = false;
            this.button_save.Click += new System.EventHandler(this.button_save_Click);
            // 
            // panel_progress2
            // 
            this.panel_progress2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_progress2.BackColor = System.Drawing.Color.SkyBlue;
            this.panel_progress2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_progress2.Controls.Add(this.progressBar2);
            this.panel_progress2.Location = new System.Drawing.Point(81, 133);
            this.panel_progress2.Name = "panel_progress2";
            this.panel_progress2.Size = new System.Drawing.Size(611, 46);
            this.panel_progress2.TabIndex = 12;
            this.panel_progress2.Visible = false;
            // 
            // progressBar2
            // 
            this.progressBar2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar2.Location = new System.Drawing.Point(12, 23);
            this.progressBar2.Margin = new System.Windows.Forms.Padding(0);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(587, 13);
            this.progressBar2.TabIndex = 4;
            // 
            // panel_progress
            // 
            this.panel_progress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_progress.BackColor = System.Drawing.Color.SkyBlue;
            this.panel_progress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_progress.Controls.Add(this.progressBar1);
            this.panel_progress.Location = new System.Drawing.Point(81, 181);
            this.panel_progress.Name = "panel_progress";
            this.panel_progress.Size = new System.Drawing.Size(611, 46);
            this.panel_progress.TabIndex = 11;
            this.panel_progress.Visible = false;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(12, 23);
            this.progressBar1.Margin = new System.Windows.Forms.Padding(0);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(587, 13);
            this.progressBar1.TabIndex = 4;
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.button1.Location = new System.Drawing.Point(602, 4);
            this.button1.Margin = new System.Windows.Forms.Padding(0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(70, 18);
            this.button1.TabIndex = 13;
            this.button1.Text = "연습용";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // Form_hwp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(777, 691);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.panel_progress2);
            this.Controls.Add(this.panel_progress);
            this.Controls.Add(this.button_pdf);
            this.Controls.Add(this.button_save);
            this.Controls.Add(this.axHwpCtrl1);
            this.Name = "Form_hwp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "한글 출력";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_hwp_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_hwp_FormClosed);
            this.Load += new System.EventHandler(this.Form_hwp_Load);
            this.Shown += new System.EventHandler(this.Form_hwp_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.axHwpCtrl1)).EndInit();
            this.panel_progress2.ResumeLayout(false);
            this.panel_progress.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
