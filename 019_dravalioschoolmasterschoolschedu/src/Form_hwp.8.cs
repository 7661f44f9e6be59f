using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using System.IO; // FileStream 을 사용하려면 필요

using AxHWPCONTROLLib;
using dravalio.schoolmaster.kju_zip_class;
using dravalio.web_hamsu_ss;
using web_hamsu_sschool;
using dravalio.Class_web_yeti;
using dravalio.Code;
using dravalio.com_code;

namespace dravalio.schoolmaster.school_schedule
{
    public partial class Form_hwp : Form
    {
        public enum paper_size { A3, A4, A5, A6, B4, B5 }
        public enum hwpsell_bcolor { gray, yellow_light, skyblue, orange_light }

        public delegate void FormSendDataHandler(int pro);
        public delegate void FormSendDataHandler_max(int pro);

        public Form_hwp()
        {
            InitializeComponent();
        }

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
            this.axHwpCtrl1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axHwpCtrl1.OcxState")));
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

        private void Form_hwp_Load(object sender, EventArgs e)
        {
            // 한글 DLL 에서 잦은 오류. 가끔 오류가 뜨더라도 '다시시도'하면 잘 작동됨;
            try
            {
                axHwpCtrl1.CtlType = AxHwpCtrl.HwpCtrlCtlType.ctNone;
                axHwpCtrl1.Visible = false;
                axHwpCtrl1.SetTempBlock(true, false);
                axHwpCtrl1.EditMode = 1;

                Console.WriteLine("hwpctl.AddWatermark : " + axHwpCtrl1.AddWatermark("연습용"));
                axHwpCtrl1.CtlType = AxHwpCtrl.HwpCtrlCtlType.ctNone;
            }
            catch (Exception) { }
        }

        public FormSendDataHandler send_progress;
        public FormSendDataHandler_max send_progress_max;

        public string d_ini_name, d_info, d_hwp_path;

        public string flag_print = "";

        public HwpCtrl hwpctl_f = null;
        public HwpCtrl hwpctl_f_real = null;

        public string server_down_path = "";

        public static string WaterMark_text;

        private void Form_hwp_Shown(object sender, EventArgs e)
        {
            delegate_progress_start();

            // 학교용 - 손쉽게 폴더 명명위해 timeKey 적용!!
            string tmp22 = DateTime.Now.ToString("HHmmss");     // 시분초
            // The folder name changes once per second, so two windows opened in the same second
            // share one download folder.
            server_down_path = d_info + @"\_tmp_down_up\" + tmp22;

            if (server_down_path != "") Direc_func.DirectoryCreate(server_down_path);

            string li = "";
            ini_c fs;

            string tmp1 = server_down_path + "\\" + "input_01_" + flag_print + ".cs";
            File.Copy(d_info + "\\" + "input_01_" + flag_print + ".cs", tmp1);

            try
            {
                FileStream read = new FileStream(tmp1, FileMode.Open, FileAccess.Read);

                // Code page 949 reads the Korean-encoded list; each non-blank line names an entry
                // file in d_info.
                StreamReader sr = new StreamReader(read, System.Text.Encoding.GetEncoding(949)); // 949 : 한글인코딩

                while ((li = sr.ReadLine()) != null)
                {
                    if (li.Trim() == "") continue;

                    fs = new ini_c();
                    // Each line gets ".cs" appended, so list lines hold names without that suffix.
                    fs.c_init(d_info, li + ".cs", 0);

                    // DoEvents keeps the window painting during this synchronous loop; each entry
                    // costs at least 100 ms here.
                    Application.DoEvents();
                    Thread.Sleep(100);

                    int v_n = 7;
                    // With no kk_v_n in the entry, 7 is passed to the unzip step.
                    if (fs.kk_v_n != null) v_n = Convert.ToInt32(fs.kk_v_n);

                    string url = fs.kk_v_url, nm = fs.kk_v_nm, down = server_down_path + "\\" + fs.kk_v_nm;
                 
                    // A URL not ending in '/' is taken as a single file; either way the download
                    // lands under the kk_v_nm name.
                    if (url[url.Length - 1] != Convert.ToChar(@"/"))        // 파일일 경우, 파일명 따오기
                    {
                        string[] ee = url.Split('/');
                        nm = ee[ee.Length - 1];

                        k_down_func kk = new k_down_func();
                        kk.download_func(true, url, down);

                        k_unzip_func unz = new k_unzip_func();

                        Application.DoEvents();
                        Thread.Sleep(100);
                        bool v = unz.go_zip_func(true, down, server_down_path, v_n);

                        // Only a download that the unzip step reports as false is opened directly
                        // in the control and gets its field text filled.
                        if (v == false)
                        {
                            axHwpCtrl1.Open(down);
                            axHwpCtrl1.SetCurFieldName(fs.kk_v_field, 1, 0, 0);
                            axHwpCtrl1.PutFieldText(fs.kk_v_field_text, "");
                        }
                    }
                    else
                    {
                        k_down_func kk = new k_down_func();
                        kk.download_func(true, url, down);
                    } // end if
                }  // end while
                sr.Close();
                read.Close();

                // Removing the folder here and again after the catch means it is cleaned up
                // whether or not reading fails.
                if(server_down_path!="") Direc_func.DirectoryDelete(server_down_path);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            } // end try

            if(server_down_path!="") Direc_func.DirectoryDelete(server_down_path);

            // 한글 DLL 에서 잦은 오류. 가끔 오류가 뜨더라도 '다시시도'하면 잘 작동됨;

            try
            {
                // The control stays hidden from Load until loading ends, then gets the shared
                // WaterMark_text.
                axHwpCtrl1.Visible = true;
                axHwpCtrl1.CtlType = AxHwpCtrl.HwpCtrlCtlType.ctNone;
                axHwpCtrl1.SetTempBlock(true, false);
                axHwpCtrl1.EditMode = 1;

                Console.WriteLine("hwpctl.AddWatermark : " + axHwpCtrl1.AddWatermark(WaterMark_text));
                axHwpCtrl1.CtlType = AxHwpCtrl.HwpCtrlCtlType.ctNone;
                // Only "pr" and "pf" switch the control to print mode; any other flag leaves it at
                // ctNone.
                if(flag_print == "pr" || flag_print == "pf")
                {
                    axHwpCtrl1.CtlType = AxHwpCtrl.HwpCtrlCtlType.ctPrint;
                }
            }
            catch (Exception) { }

            Application.DoEvents();

            delegate_progress_end();
        }

        /// <summary>
        /// Marshals to the UI thread when called from elsewhere; the int argument is not used by
        /// the handler.
        /// </summary>
        public void delegate_progress_start()
        {
            if (this.InvokeRequired)
            {
                send_progress_max = new FormSendDataHandler_max(do_progress_start);
                this.Invoke(send_progress_max, new object[] { 0 });
            }
            else
            {
                do_progress_start(0);
            }
        }

        public void do_progress_start(int pro)
        {
            panel_progress.Visible = true;
            panel_progress2.Visible = false;

            // Both bars run 0 to 10 in steps of 1.
            progressBar1.Maximum = 10;
            progressBar1.Value = 0;
            progressBar1.Step = 1;

            progressBar2.Maximum = 10;
            progressBar2.Value = 0;
            progressBar2.Step = 1;
        }

        public void delegate_progress_end()
        {
            if (this.InvokeRequired)
            {
                send_progress = new FormSendDataHandler(do_progress_end);
                this.Invoke(send_progress, new object[] { 0 });
            }
            else
            {
                do_progress_end(0);
            }
        }

        public void do_progress_end(int pro)
        {
            panel_progress.Visible = false;
            panel_progress2.Visible = false;
        }

        private void Form_hwp_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void Form_hwp_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Returns the path unchanged even when creation fails, since errors are swallowed.
        /// </summary>
        public string DirPath_Create(string dirpath)
        {
            try
            {
                DirectoryInfo sd = new DirectoryInfo(dirpath);
                if (sd.Exists == false) Directory.CreateDirectory(dirpath);
            }
            catch (Exception)
            {
            }
            return dirpath;
        }

        private void button_save_Click(object sender, EventArgs e)
        {
            axHwpCtrl1.CtlType = AxHwpCtrl.HwpCtrlCtlType.ctNone;
            axHwpCtrl1.HAction.GetDefault("FileSaveAs", (int)(HwpAction.HwpActionRun.actFileSaveAs));
            axHwpCtrl1.HParameterSet.HFileOpenSave.filename = "Hwp";
            axHwpCtrl1.HParameterSet.HFileOpenSave.Format = "HWP"; 
            // OR keeps the attributes already set and adds Save and Forget.
            axHwpCtrl1.HParameterSet.HFileOpenSave.Attributes = axHwpCtrl1.HParameterSet.HFileOpenSave.Attributes | (int)(FileOpenSaveIArgAttr.Save | FileOpenSaveIArgAttr.Forget);
            if (axHwpCtrl1.HAction.Execute("FileSaveAs", axHwpCtrl1.HParameterSet.HFileOpenSave.HSet))
            {
                MessageBox.Show("Save Successfully");
            }
            axHwpCtrl1.CtlType = AxHwpCtrl.HwpCtrlCtlType.ctNone;
        }

        private void button_pdf_Click(object sender, EventArgs e)
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }
    }
}
