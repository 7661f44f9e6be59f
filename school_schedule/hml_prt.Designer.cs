namespace dravalio.schoolmaster.school_schedule
{
    partial class hml_prt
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
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Name = "hml_prt";
            this.Text = "hml_prt";
            this.Load += new System.EventHandler(this.hml_prt_Load);
            this.ResumeLayout(false);
        }
    }
}
