/*
 * Hosts an HWP ActiveX control that fills the window and converts a document to PDF by opening it
 * and saving it in the "PDF" format.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.hmake_hamsu
{
    public class Form_pdfconvert : Form
    {
        private IContainer components;
        private AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl1;
        private string modulename = "FilePathCheckerModuleExample_sm";
        
        public Form_pdfconvert()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The path-check module is registered on the control before openhwp is opened, then the
        /// loaded document is written to savepdf; the control exists only after the constructor has
        /// run InitializeComponent.
        /// </summary>
        public void convert_pdf(string openhwp, string savepdf)
        {
            // 폼에 포함된 Ctrl에 보안모듈을 연결한다.
            axHwpCtrl1.RegisterModule("FilePathCheckDLL", modulename);


            // 파일 불러오기
            axHwpCtrl1.Open(openhwp);

            // PDF로 저장한다.
            axHwpCtrl1.SaveAs(savepdf, "PDF", "lock:FALES;export");
        }



        private void Form_pdfconvert_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit and EndInit bracket the control's settings, including its saved state loaded
        /// from resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form_pdfconvert));
            this.axHwpCtrl1 = new AxHWPCONTROLLib.AxHwpCtrl();
            ((ISupportInitialize)(this.axHwpCtrl1)).BeginInit();
            this.SuspendLayout();
            // 
            // axHwpCtrl1
            // 
            this.axHwpCtrl1.Dock = DockStyle.Fill;
            this.axHwpCtrl1.Enabled = true;
            this.axHwpCtrl1.Location = new Point(0, 0);
            this.axHwpCtrl1.Margin = new Padding(0);
            this.axHwpCtrl1.Name = "axHwpCtrl1";
            this.axHwpCtrl1.OcxState = ((AxHost.State)(resources.GetObject("axHwpCtrl1.OcxState")));
            this.axHwpCtrl1.Size = new Size(395, 364);
            this.axHwpCtrl1.TabIndex = 4;
            // 
            // Form_pdfconvert
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(395, 364);
            this.Controls.Add(this.axHwpCtrl1);
            this.Name = "Form_pdfconvert";
            this.Text = "Form_pdfconvert";
            this.FormClosing += new FormClosingEventHandler(this.Form_pdfconvert_FormClosing);
            ((ISupportInitialize)(this.axHwpCtrl1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
