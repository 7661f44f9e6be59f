/*
 * Hosts an HWP ActiveX control so the user can load an .hwp form and then turn its table cells
 * into named fields. When the form is shown, it copies the file in Ee_nn (or, if Ee_nn is empty,
 * one picked in a dialog) to a timestamp-named working copy under temp_ss and opens that copy. On
 * confirm, set_name_file exports the document to HWPML XML and gives each table cell that has a
 * Height attribute a Name of "#zw_0", "#zw_1" and so on. It then reopens the tagged document,
 * reads the field texts into Ee_nae and saves it back over the working copy. Ee_nn ends up holding
 * the working copy's path.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using dravalio.schoolmaster.kjuclass;
using System.Xml;


namespace dravalio.schoolmaster.school_schedule
{
    public class cchh_hwp_load : Form
    {
        /// <summary>
        /// Holds the source path on entry; after a successful confirm it is replaced by the working
        /// copy's path.
        /// </summary>
        private string ee_nn = "";
        /// <summary>
        /// Field texts in cell order, joined by "ム"; written only by set_name_file.
        /// </summary>
        private string ee_nae = "";
        /// <summary>
        /// In edit mode, confirm skips the explicit Save and cancels the dialog if the control
        /// reports no modification.
        /// </summary>
        private bool ee_editmode = false;
        /// <summary>
        /// Set when an edit-mode confirm sees a modified document, even if tagging afterwards
        /// fails.
        /// </summary>
        private bool ee_changed = false;
  
        private string tempss = "temp_ss";
        private string modulename = "FilePathCheckerModuleExample_sm";
        /// <summary>
        /// Stays "" until a file has been loaded, and button1_Click refuses to confirm while it is
        /// empty.
        /// </summary>
        private string ccfile = "";

        private System.ComponentModel.IContainer components = null;
        private Button button2;
        private Button button1;
        private AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl1;
        private Button button4;
          
        public cchh_hwp_load()
        {
            this.InitializeComponent();
            this.Icon = ss_dlg.ico("si32");
        }

        public string Ee_nn { set { ee_nn = value; } get { return ee_nn; } }
        public string Ee_nae { set { ee_nae = value; } get { return ee_nae; } }
        public bool Ee_editmode { set { ee_editmode = value; } get { return ee_editmode; } }
        public bool Ee_changed { set { ee_changed = value; } get { return ee_changed; } }
                
        private void cchh_hwp_load_Load(object sender, EventArgs e)
        {
        }

        private void cchh_hwp_load_Shown(object sender, EventArgs e)
        {
            // Resolved against the current directory, which load_hwpfile restores after its
            // dialog.
            if (!(Directory.Exists(tempss))) Directory.CreateDirectory(tempss);
            if (ee_nn != "")
            {
                DateTime aa = DateTime.Now;
                // Fields are not zero-padded, so 14:05:07.009 gives "..._14_5_7_9". The file has
                // no extension, and two loads in the same millisecond would reuse a name.
                string bb = aa.Year.ToString()
                  + "_" + aa.Month.ToString()
                  + "_" + aa.Day.ToString()
                  + "_" + aa.Hour.ToString()
                  + "_" + aa.Minute.ToString()
                  + "_" + aa.Second.ToString()
                  + "_" + aa.Millisecond.ToString();
                ccfile = "temp_ss\\" + bb;

                // Overwrite is true; the control edits this copy, leaving the source file
                // untouched until set_name_file saves.
                File.Copy(ee_nn, ccfile, true);
                this.axHwpCtrl1.RegisterModule("FilePathCheckDLL", modulename);
                this.axHwpCtrl1.Open(ccfile);
            }
            else load_hwpfile();
        }

        private void button4_Click(object sender, EventArgs e)
        {
            load_hwpfile();
        }

        private void load_hwpfile()
        {
            // OpenFileDialog can change the current directory; the finally block puts it back so
            // relative temp_ss paths still resolve.
            string currD = System.Environment.CurrentDirectory;
            string FilePath = "";
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Title = "취합용 파일 선택";
                dlg.Filter = "*.hwp|*.hwp";
                dlg.FileName = "";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    FilePath = dlg.FileName;
                }
            }
            catch { }
            finally
            {
                System.Environment.CurrentDirectory = currD;
            }

            // A cancelled or failed dialog leaves the currently open copy and ccfile as they were.
            if (FilePath == "") return;

            DateTime aa = DateTime.Now;
            string bb = aa.Year.ToString()
              + "_" + aa.Month.ToString()
              + "_" + aa.Day.ToString()
              + "_" + aa.Hour.ToString()
              + "_" + aa.Minute.ToString()
              + "_" + aa.Second.ToString()
              + "_" + aa.Millisecond.ToString();
            ccfile = "temp_ss\\" + bb;
            File.Copy(FilePath, ccfile, true);
            this.axHwpCtrl1.RegisterModule("FilePathCheckDLL", modulename);
            this.axHwpCtrl1.Open(ccfile);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (ccfile == "")
            {
                show_popup_message("hwp 파일 불러오기를 해서 취합용 파일을 선택하세요.", kjuclass.Form1.image_selection.Erroes);
                return;
            }


            if (ee_editmode)
            {
                // A nonzero value means the document was changed since it was opened.
                if (axHwpCtrl1.IsModified != 0)
                {
                    ee_changed = true;
                    if (set_name_file())
                    {
                        ee_nn = ccfile;
                        DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    // An unchanged edit keeps Ee_nn at its original path and leaves Ee_changed
                    // false.
                    DialogResult = DialogResult.Cancel;
                }
            }
            else
            {
                // Saving to ccfile first means that if tagging fails, the reopen of ccfile inside
                // set_name_file shows the user's edits.
                this.axHwpCtrl1.Save();
                if (set_name_file())
                {
                    ee_nn = ccfile;
                    DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Returns true only when at least one cell was tagged and the result saved to ccfile. When
        /// no cell is tagged or any exception occurs, it reopens ccfile, shows a warning and
        /// returns false.
        /// </summary>
        private bool set_name_file()
        {
            try
            {
                string temp = ccfile + "_a";
                axHwpCtrl1.SaveAs(temp, "HWPML2X", "lock:FALSE");

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(temp);
                string mAttribute = "Name";
                string mAttribute1 = "Height";
                // Resolves to "//CELL[@Height]", which matches CELL elements at any depth in
                // document order.
                string mPath = "//CELL[@" + mAttribute1 + "]";
                XmlNodeList linkGroup = xmlDoc.SelectNodes(mPath);

                int ff = 0;
                foreach (XmlNode nn in linkGroup)
                {
                    try
                    {
                        XmlAttribute tt = xmlDoc.CreateAttribute(mAttribute);
                        // ff counts only successful appends, so names stay consecutive; three
                        // cells give #zw_0, #zw_1 and #zw_2.
                        tt.Value = "#zw_" + ff.ToString();
                        nn.Attributes.Append(tt);
                        ff++;
                    }
                    catch { }
                }

                // Overwrites the exported file with the edited XML, and reopening it lets the
                // control resolve the new names as fields.
                StreamWriter ww = new StreamWriter(temp);
                ww.Write(xmlDoc.OuterXml);
                ww.Close();

                axHwpCtrl1.Open(temp);

                if (ff > 0)
                {
                    ee_nae = "";
                    for (int qq = 0; qq < ff; qq++)
                    {
                        // For cell texts "A", "" and "B" the loop builds "AムムBム".
                        ee_nae = ee_nae + (axHwpCtrl1.GetFieldText("#zw_" + qq.ToString())).ToString() + "ム";
                    }
                    // Drops the trailing separator, giving "AムムB"; ff > 0 guarantees the string is
                    // not empty.
                    ee_nae = ee_nae.Substring(0, ee_nae.Length - 1);
                    // Writes the tagged document back over the working copy in HWP format.
                    this.axHwpCtrl1.SaveAs(ccfile, "HWP", "lock:FALSE");
                    return true;
                }
                else
                {

                    axHwpCtrl1.Open(ccfile);
                    show_popup_message("선택한 파일은 취합용으로 내용을 입력할 수 있는 셀이 존재하지 않는 파일입니다.", kjuclass.Form1.image_selection.warning_red);
                    return false;
                }
            }
            catch
            {
                axHwpCtrl1.Open(ccfile);
                show_popup_message("선택한 파일은 취합용으로 올릴 수 없는 파일입니다.", kjuclass.Form1.image_selection.warning_red);
                return false;
            }
        }

        /// <summary>
        /// Returns dir\fromfile if no file exists there; otherwise appends the first free number
        /// from 0 to 8999, so "a.hwp" becomes "a.hwp0". If all are taken it returns "".
        /// </summary>
        private string get_copyfilename(string fromfile, string dir)
        {
            if (!(Directory.Exists(dir))) Directory.CreateDirectory(dir);  

            if (!(File.Exists(dir + "\\" + fromfile)))
            {
                return dir + "\\" + fromfile;
            }
            else
            {
                string newretun = fromfile;
                for (int ss = 0; ss < 9000; ss++)
                {
                    newretun = dir + "\\" + fromfile + ss.ToString();
                    if (!(File.Exists(newretun)))
                    {
                        return newretun;
                    }
                }

                return "";
            }

        }

        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }


        /// <summary>
        /// Shows a modal popup placed relative to the top-level form, then disposes it after it
        /// closes.
        /// </summary>
        private void show_popup_message(string aa, kjuclass.Form1.image_selection icon)
        {
            kjuclass.Form1 AA = new kjuclass.Form1(1, true, aa, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.center)
            {
                kju_margin_x = 20,
                kju_image_view = true,
                kju_image_size = new Size(40, 40),
                kju_image = icon,
                kju_Parent_location = this.TopLevelControl.Location,
                kju_Parent_size = this.TopLevelControl.Size,
                kju_X_move = -10
            };

            AA.ShowDialog();
            AA.Dispose();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cchh_hwp_load));
            this.button2 = new Button();
            this.button1 = new Button();
            this.axHwpCtrl1 = new AxHWPCONTROLLib.AxHwpCtrl();
            this.button4 = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.axHwpCtrl1)).BeginInit();
            this.SuspendLayout();
            // 
            // button2
            // 
            this.button2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.button2.Location = new Point(726, 6);
            this.button2.Name = "button2";
            this.button2.Size = new Size(63, 26);
            this.button2.TabIndex = 5;
            this.button2.Text = "취소";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.button1.Location = new Point(623, 6);
            this.button1.Name = "button1";
            this.button1.Size = new Size(97, 26);
            this.button1.TabIndex = 4;
            this.button1.Text = "확 인";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // axHwpCtrl1
            // 
            this.axHwpCtrl1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.axHwpCtrl1.Enabled = true;
            this.axHwpCtrl1.Location = new Point(-1, 38);
            this.axHwpCtrl1.Name = "axHwpCtrl1";
            this.axHwpCtrl1.Size = new Size(800, 413);
            this.axHwpCtrl1.TabIndex = 7;
            // 
            // button4
            // 
            this.button4.ForeColor = Color.Black;
            this.button4.Location = new Point(12, 6);
            this.button4.Name = "button4";
            this.button4.Size = new Size(133, 26);
            this.button4.TabIndex = 8;
            this.button4.Text = "hwp 파일 불러오기";
            this.button4.UseVisualStyleBackColor = false;
            this.button4.Click += new EventHandler(this.button4_Click);
            // 
            // cchh_hwp_load
            // 
            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 450);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.axHwpCtrl1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Name = "cchh_hwp_load";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "취합용 양식 올리기 [ hwp ]";
            this.Load += new EventHandler(this.cchh_hwp_load_Load);
            this.Shown += new EventHandler(this.cchh_hwp_load_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.axHwpCtrl1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
