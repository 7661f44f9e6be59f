/*
 * Hosts an embedded HWP editor control and drives it by running named editor actions. Callers open
 * a document, then copy one field's content to the system clipboard and paste it into fields of a
 * document opened later, so the clipboard is state shared between those calls. save_ini_nae takes
 * a text snapshot of the open document, and hwp_dispose compares the current text with it to flag
 * a change in down.ini before saving and clearing. The width helpers copy a numbered week table
 * into bin, open the copy, read cell and text shapes at a fixed field, and clear the editor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using AxHWPCONTROLLib;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.weekmain_hwp
{
    public class Form_gajungtong_hwp : Form
    {

        private IContainer components;
        private AxHwpCtrl axHwpCtrl1;
        /// <summary>
        /// Registered under the "FilePathCheckDLL" name before every Open call in this class.
        /// </summary>
        private string modulename = "FilePathCheckerModuleExample_sm";
        /// <summary>
        /// Text snapshot written by save_ini_nae and compared against by hwp_dispose.
        /// </summary>
        private string ini_nae = "";
        //실제로 에디터가 actx로 여는 파일(hwprun)
        private string ee_dbpath = "";
        public Form_gajungtong_hwp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only open_hwpfile_copy assigns this; opening through open_hwpfile(string) leaves it
        /// unchanged.
        /// </summary>
        public string Ee_dbpath
        {
            get { return ee_dbpath; }
            set { ee_dbpath = value; }
        }

        /// <summary>
        /// Closing saves and clears the editor; any failure from Save or Clear is swallowed so the
        /// close still goes ahead.
        /// </summary>
        private void Form_gajungtong_hwp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                axHwpCtrl1.Save();
                axHwpCtrl1.Clear(1);
            }
            catch { }
        }


        //public 함수들
        public bool open_hwpfile()
        {
            // Opens the fixed file "gat" relative to the working directory.
            return open_hwpfile("gat");
        }

        public bool open_hwpfile_copy()
        {
            DateTime tt = DateTime.Now;
            // Parts are joined without padding, so 7 March 14:05:09 gives "371459".
            string kk = tt.Month.ToString() + tt.Day.ToString() + tt.Hour.ToString() + tt.Minute.ToString() + tt.Second.ToString();

            string tt_fname = "gat";
            // The copy goes into the relative bin folder. File.Copy throws if the source or the
            // bin folder is missing, and this method doesn't catch it.
            string ttp_fname = Path.Combine("bin", tt_fname + kk);

            // Assigned before the copy, so it holds the new path even if File.Copy throws.
            ee_dbpath = ttp_fname;
            File.Copy(tt_fname, ttp_fname, true);
            return open_hwpfile(ttp_fname);
        }

        public bool open_hwpfile(string fname)
        {
            // A missing file returns false without touching the control.
            if (!File.Exists(fname))
            {
                return false;
            }

            axHwpCtrl1.RegisterModule("FilePathCheckDLL", modulename);
            axHwpCtrl1.Open(fname);
            return true;
        }

        public bool copy_gajungtong_nae(string fieldname)
        {
            try
            {
                //1. 클립보드 비우기.
                Clipboard.Clear();

                // The clipboard was already cleared, so an empty field returns false and leaves
                // the clipboard empty.
                if (axHwpCtrl1.GetFieldText(fieldname) == "")
                {
                    return false;
                }

                //2. 필드로 이동
                axHwpCtrl1.MoveToField(fieldname);

                //3. 블럭 전체를 선택, 복사한다.
                axHwpCtrl1.Run("SelectAll");
                // The copied block stays on the system clipboard for paste_gajungtong_nae. Any
                // clipboard write in between, including save_ini_nae, replaces it.
                axHwpCtrl1.Run("Copy");


                return true;
            }
            catch { return false; }

        }


        public bool paste_gajungtong_nae(string fieldname)
        {
            try
            {
                if (!axHwpCtrl1.FieldExist(fieldname))
                {
                    return false;
                }

                // The field text becomes "1" and the caret moves into the field. DeleteLine then
                // removes the line at the caret, and Paste inserts the clipboard content in its
                // place.
                axHwpCtrl1.PutFieldText(fieldname, "1");
                axHwpCtrl1.MoveToField(fieldname);


                //한줄 지운다.
                axHwpCtrl1.Run("DeleteLine");

                //위 상태에서, 클립보드 내용을 가져온다.
                axHwpCtrl1.Run("Paste");

                // The paste is written back to the opened file only through this Save.
                axHwpCtrl1.Save();
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Missing fields are skipped and the same clipboard content is pasted into each remaining
        /// one. There is one Save after the loop. It returns true even when no field existed. An
        /// exception stops the loop before Save and returns false.
        /// </summary>
        public bool paste_gajungtong_nae(List<string> fieldnamelist)
        {
            try
            {
                //foreach 루프 준비
                foreach (string fieldname in fieldnamelist)
                { 
                    if (!axHwpCtrl1.FieldExist(fieldname))
                    {
                        continue;
                    }

                    axHwpCtrl1.PutFieldText(fieldname, "1");
                    axHwpCtrl1.MoveToField(fieldname);
                    //한줄 지운다.
                    axHwpCtrl1.Run("DeleteLine");
                    //위 상태에서, 클립보드 내용을 가져온다.
                    axHwpCtrl1.Run("Paste");
                    
                   
                }
                axHwpCtrl1.Save();
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// This replaces the clipboard with the whole document's text. Calling it between a copy
        /// and a paste loses the copied block.
        /// </summary>
        public void save_ini_nae()    //init 정보를 저장시키는 루틴
        {
            //우선 한방에 하이라이트가 된 상태에서 넘어올 가능성이 높으므로 이를 해제시킨다.
            axHwpCtrl1.Run("Cancel");
            //파일 시작으로 이동
            axHwpCtrl1.Run("MoveDocBegin");

            axHwpCtrl1.Run("SelectAll");
            axHwpCtrl1.Run("Copy");
            // GetText reads only the plain-text form of the clipboard.
            ini_nae = Clipboard.GetText();
            axHwpCtrl1.Run("Cancel");
        }

        private bool open_copy_gajungtong_nae(string fieldname)
        {
            return open_copy_gajungtong_nae("gat", fieldname);
        }
        /// <summary>
        /// Unlike copy_gajungtong_nae, this opens the file itself and doesn't reject a field with
        /// empty text.
        /// </summary>
        private bool open_copy_gajungtong_nae(string fname, string fieldname)
        {
            try
            {
                //0. 파일이 없으면 실패로 간주.
                if (!File.Exists(fname))
                {
                    return false;
                }


                //1. 파일을 연다.
                axHwpCtrl1.RegisterModule("FilePathCheckDLL", modulename);
                axHwpCtrl1.Open(fname);

                //2. 클립보드 비우기.
                Clipboard.Clear();

                //3. 필드로 이동
                axHwpCtrl1.MoveToField(fieldname);

                //4. 블럭 전체를 선택, 복사한다.
                axHwpCtrl1.Run("SelectAll");
                axHwpCtrl1.Run("Copy");


                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// The snapshot steps run outside the try, so their exceptions reach the caller. Only the
        /// final Save and Clear are guarded.
        /// </summary>
        public void hwp_dispose()
        {
            //도입구에서 처럼 한방에 강조하여본 상태로 파악하고 진행한다.
            axHwpCtrl1.Run("Cancel");
            //파일 시작으로 이동
            axHwpCtrl1.Run("MoveDocBegin");

            axHwpCtrl1.Run("SelectAll");
            axHwpCtrl1.Run("Copy");


            // Any difference from the snapshot writes changed=1 in the db section of down.ini.
            // Nothing here ever writes it back to another value.
            if (ini_nae != Clipboard.GetText())
            {
                IniControl.setIni(@".\down.ini", "db", "changed", "1");
            }


            try
            {
                axHwpCtrl1.Save();
                axHwpCtrl1.Clear(1);
            }
            catch { }
        }

        //hwp 셀 폭 얻어오는 함수.
        public int get_gajung_cell_weidth(int jj)
        {
            // For jj = 3 this copies hdb\weektable3 over bin\weektable3, so only the copy is
            // opened and the hdb file stays unchanged.
            string fname = "hdb\\weektable" + jj.ToString();
            string fname2 = "bin\\weektable" + jj.ToString();
            File.Copy(fname, fname2, true);
            // The result is ignored: File.Copy has already thrown if the source is missing.
            open_hwpfile(fname2);

            string tt_n = "#$g3";
            if (!axHwpCtrl1.FieldExist(tt_n))
            {
                // On this path the copied table stays open, since Clear is not reached.
                return 46845;
            }

            axHwpCtrl1.MoveToField(tt_n);

            // These starting values are always overwritten by the parsed margins below.
            int cell_paddingl = 283;
            int cell_paddingr = 283;

            // The "Cell" subset of the caret's cell shape holds Width and the left and right
            // margins. A value that isn't an integer string makes int.Parse throw, and nothing
            // here catches it.
            HWPCONTROLLib.DHwpParameterSet pp_h = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl1.CellShape;
            HWPCONTROLLib.DHwpParameterSet pp2 = (HWPCONTROLLib.DHwpParameterSet)pp_h.Item("Cell");
            cell_paddingl = int.Parse(pp2.Item("MarginLeft").ToString());
            cell_paddingr = int.Parse(pp2.Item("MarginRight").ToString());
            int cell_width1 = int.Parse(pp2.Item("Width").ToString());


            axHwpCtrl1.Clear(1);

            // Usable width inside the margins: a width of 10000 with 283 on each side returns
            // 9434.
            return cell_width1 - cell_paddingl - cell_paddingr;
        }

        //문단 모양과 글자 모양도 함께 돌려준다.
        public int get_gajung_cell_weidth(int jj, out HWPCONTROLLib.DHwpParameterSet pp_mundan, out HWPCONTROLLib.DHwpParameterSet pp_chair)
        {
            string fname = "hdb\\weektable" + jj.ToString();
            string fname2 = "bin\\weektable" + jj.ToString();
            File.Copy(fname, fname2, true);
            open_hwpfile(fname2);

            string tt_n = "#$g3";
            if (!axHwpCtrl1.FieldExist(tt_n))
            {
                // Without the field, the shapes come from wherever the caret sits right after
                // Open.
                pp_chair = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl1.CharShape;
                pp_mundan = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl1.ParaShape;
                return 46845;
            }

            axHwpCtrl1.MoveToField(tt_n);

            // Both shapes are read at the field's caret position, before the document is cleared.
            pp_chair = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl1.CharShape;
            pp_mundan = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl1.ParaShape;

            int cell_paddingl = 283;
            int cell_paddingr = 283;

            HWPCONTROLLib.DHwpParameterSet pp_h = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl1.CellShape;
            HWPCONTROLLib.DHwpParameterSet pp2 = (HWPCONTROLLib.DHwpParameterSet)pp_h.Item("Cell");
            cell_paddingl = int.Parse(pp2.Item("MarginLeft").ToString());
            cell_paddingr = int.Parse(pp2.Item("MarginRight").ToString());
            int cell_width1 = int.Parse(pp2.Item("Width").ToString());

            axHwpCtrl1.Clear(1);

            return cell_width1 - cell_paddingl - cell_paddingr;
        }

        /// <summary>
        /// Clears without saving, discarding unsaved edits.
        /// </summary>
        public void hwp_dispose2_close()
        {
            try
            {
                axHwpCtrl1.Clear(1);
            }
            catch { }
        }

        /// <summary>
        /// Saves and then clears; failures are swallowed like in the close handler.
        /// </summary>
        public void hwp_dispose2_save_close()
        {
            try
            {
                axHwpCtrl1.Save();
                axHwpCtrl1.Clear(1);
            }
            catch { }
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
        /// The control's state comes from the form's resources, and the FormClosed handler wired
        /// here means closing the form saves the open document.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_gajungtong_hwp));
            this.axHwpCtrl1 = new AxHWPCONTROLLib.AxHwpCtrl();
            ((System.ComponentModel.ISupportInitialize)(this.axHwpCtrl1)).BeginInit();
            this.SuspendLayout();
            // 
            // axHwpCtrl1
            // 
            this.axHwpCtrl1.Enabled = true;
            this.axHwpCtrl1.Location = new System.Drawing.Point(2, 9);
            this.axHwpCtrl1.Margin = new System.Windows.Forms.Padding(0);
            this.axHwpCtrl1.Name = "axHwpCtrl1";
            this.axHwpCtrl1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axHwpCtrl1.OcxState")));
            this.axHwpCtrl1.Size = new System.Drawing.Size(800, 133);
            this.axHwpCtrl1.TabIndex = 146;
            // 
            // Form_gajungtong_hwp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(811, 361);
            this.Controls.Add(this.axHwpCtrl1);
            this.Name = "Form_gajungtong_hwp";
            this.Text = "Form_gajungtong_hwp";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_gajungtong_hwp_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.axHwpCtrl1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
