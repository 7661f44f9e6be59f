/*
 * Hosts an HWP editor ActiveX control on a form and uses it to open HWP documents, move text
 * between named fields and the system clipboard, and read table cell widths. Callers first open a
 * document, either directly or as a timestamped working copy under "bin" whose path is kept in
 * ee_dbpath, and then run copy, paste or measure calls against that open document. save_ini_nae
 * stores the document text in ini_nae so that hwp_dispose can later compare against it and set a
 * "changed" flag in down.ini. Closing the form, and several of the methods, save or clear the
 * document and then dispose the control.
 */
using dravalio.schoolmaster.inicls;
using System;
using System.Windows.Forms;

namespace dravalio.schoolmaster.sul_makemunjae
{
	/// <summary>
	/// Form_gajungtong_hwp에 대한 요약 설명입니다.
	/// </summary>
	public class Form_gajungtong_hwp : System.Windows.Forms.Form
	{
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl1;


		/// <summary>
		/// Registered under "FilePathCheckDLL" right before each Open call in this class.
		/// </summary>
		string modulename = "FilePathCheckerModuleExample_sm";
		/// <summary>
		/// Filled only by save_ini_nae; until then hwp_dispose compares the document text against
		/// an empty string.
		/// </summary>
		string ini_nae = "";
		/// <summary>
		/// Holds the path of the latest working copy made by an open_hwpfile_copy overload.
		/// </summary>
		string ee_dbpath="";

		public Form_gajungtong_hwp()
		{
			InitializeComponent();
        }

		public string Ee_dbpath
		{
			get { return ee_dbpath; }
			set { ee_dbpath = value; }
		}

		private void Form_gajungtong_hwp_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			try
			{
				// Saves the open document before clearing and disposing the control; any exception
				// is swallowed so the close goes ahead.
				axHwpCtrl1.Save();
				axHwpCtrl1.Clear(1);
				this.axHwpCtrl1.Dispose();
			}
			catch { }
		}


		/// <summary>
        /// 한글파일을 엽니다.
        /// </summary>
        /// <returns></returns>
         public bool open_hwpfile()
        {
          // The relative path resolves against the current working directory, and the method
          // returns false if no file is there.
          return  open_hwpfile("sulmun_list");
        }

		 public bool open_hwpfile_copy()
		 {
			 DateTime datetime = DateTime.Now;


			 // The parts are joined without padding, so 3 March 09:05:07 gives "33957".
			 string nn1 = datetime.Month.ToString() + datetime.Day.ToString() + datetime.Hour.ToString() + datetime.Minute.ToString() + datetime.Second.ToString();

			 string t_nae = "gat";
			 // The edits go to a copy such as bin\gat33957, so the source file "gat" stays
			 // unchanged; File.Copy overwrites any copy that already has that name.
			 string nae = System.IO.Path.Combine("bin", t_nae + nn1);

			 ee_dbpath = nae;
			 System.IO.File.Copy(t_nae, nae, true);

			 return open_hwpfile(nae);
	    }

		/// <summary>
		/// 한글파일을 엽니다.
		/// </summary>
		/// <returns></returns>
		public bool open_hwpfile(string fname)
		{
			// A true result means only that Open was called, because the result of Open is not
			// checked.
			if (System.IO.File.Exists(fname) == false)
			{
				return false;
			}

			this.axHwpCtrl1.RegisterModule("FilePathCheckDLL", modulename);

			axHwpCtrl1.Open(fname);

			return true;
		}

		public bool open_hwpfile_copy(string fname)
		{
			if (System.IO.File.Exists(fname) == false)
			{
				return false;
			}

			DateTime datetime = DateTime.Now;


			string nn1 = datetime.Month.ToString() + datetime.Day.ToString() + datetime.Hour.ToString() + datetime.Minute.ToString() + datetime.Second.ToString();

			string t_nae = fname;
			// The whole of fname is appended, so "a\b" becomes bin\a\b33957.
			string nae = System.IO.Path.Combine("bin", t_nae + nn1);

			ee_dbpath = nae;
			System.IO.File.Copy(t_nae, nae, true);

			return open_hwpfile(nae);
		}


		public bool copy_hwp_nae(string fieldname)
		{
			try
			{
				// The clipboard is cleared first, so a failed copy cannot leave older content on
				// it for the caller.
				Clipboard.Clear();

				// The cursor moves only when the field has text; for an empty or missing field,
				// SelectAll and Copy run from wherever the cursor already is.
				if (axHwpCtrl1.GetFieldText(fieldname) != "")
                {
					if (axHwpCtrl1.MoveToField(fieldname) == false)
                    {
						return false;
                    }
				}

				axHwpCtrl1.Run("SelectAll");
				axHwpCtrl1.Run("Copy");
				return true;
			}
			catch
			{
				return false;
			}
		}

		public bool open_hwp_copy_nae(string fname,string fieldname)
		{
			if(open_hwpfile(fname)==false)
            {
				return false;
            }

			return copy_hwp_nae(fieldname);
		}

		public bool open_copy_hwp_copy_nae(string fname, string fieldname)
		{
			if (open_hwpfile_copy(fname) == false)
			{
				return false;
			}

			return copy_hwp_nae(fieldname);

		}



		public bool paste_clipboardnae_to_hwp(string fname,string fieldname)
        {
			try
            {
				if (open_hwpfile(fname) == true)
                {

					// If the field is missing, the method returns false but the document stays
					// open.
					if (axHwpCtrl1.MoveToField(fieldname) == false)
                    {
						return false;
                    }

					// Replaces the field's content with the clipboard content and then saves the
					// document to fname.
					axHwpCtrl1.Run("SelectAll");
					axHwpCtrl1.Run("Delete");
					axHwpCtrl1.Run("Paste");

					axHwpCtrl1.Save();


					return true;
                }
				else
                {
					return false;
                }

			}
			catch
            {
				return false;
            }
        }


		public void save_ini_nae()
        {
			// Moving to the document start before selecting means the snapshot does not depend on
			// the earlier cursor position; this overwrites the user's clipboard.
			axHwpCtrl1.Run("Cancel");
			axHwpCtrl1.Run("MoveDocBegin");
			axHwpCtrl1.Run("SelectAll");
			axHwpCtrl1.Run("Copy");

			ini_nae = System.Windows.Forms.Clipboard.GetText();

			axHwpCtrl1.Run("Cancel");
		}

		bool open_copy_gajungtong_nae(string fieldname)
        {
			return open_copy_gajungtong_nae("gat", fieldname);
        }


		bool open_copy_gajungtong_nae(string fname, string fieldname)
		{
			try
			{
                //사용가능한 파일인지 확인한다.
                if (System.IO.File.Exists(fname) == false)
                {
                    return false;
                }

                    this.axHwpCtrl1.RegisterModule("FilePathCheckDLL", modulename);

                axHwpCtrl1.Open(fname);

				Clipboard.Clear();

				// Unlike copy_hwp_nae, a missing field returns false instead of copying from the
				// current position.
				if (axHwpCtrl1.MoveToField(fieldname))
				{
					axHwpCtrl1.Run("SelectAll");
					axHwpCtrl1.Run("Copy");
					return true;
				}
				else
				{
					return false;
				}
			}
			catch
			{
				return false;
			}
		}

		public void hwp_dispose()
        {
			

			axHwpCtrl1.Run("Cancel");
			axHwpCtrl1.Run("MoveDocBegin");
			axHwpCtrl1.Run("SelectAll");
			axHwpCtrl1.Run("Copy");

			// Uses the same selection steps as save_ini_nae, so any difference in the text sets
			// changed=1 in the db section; the flag is never reset here.
			if (ini_nae != Clipboard.GetText())
            {
				IniControl.setIni(@".\down.ini", "db", "changed", "1");
			}


			try
			{
				axHwpCtrl1.Save();
				axHwpCtrl1.Clear(1);
				this.axHwpCtrl1.Dispose();
			}
			catch { }

		}

		
        public int get_gajung_cell_weidth(int jj)
        {
			// Copies the hdb template over the previous bin copy; the result of open_hwpfile is
			// ignored.
			string t1 = System.IO.Path.Combine("hdb", "weektable" + jj.ToString());
			string nae= System.IO.Path.Combine("bin", "weektable" + jj.ToString());
			System.IO.File.Copy(t1, nae, true);
			open_hwpfile(nae);

			
			string fieldname = "#$g3";

			// If the field is missing, the method returns the fixed value 46845 and leaves the
			// control open.
			if(axHwpCtrl1.FieldExist(fieldname)==false)
            {
				return 46845;

			}

			axHwpCtrl1.MoveToField(fieldname);

			int Left_Margin = 283;
			int Right_Margin = 283;

			// The values are parsed from their ToString output, so a non-integer value throws an
			// uncaught FormatException.
			HWPCONTROLLib.DHwpParameterSet pp = (HWPCONTROLLib.DHwpParameterSet)((HWPCONTROLLib.DHwpParameterSet)axHwpCtrl1.CellShape).Item("Cell");
			Left_Margin = int.Parse(pp.Item("MarginLeft").ToString());
			Right_Margin = int.Parse(pp.Item("MarginRight").ToString());

			int cell_w = int.Parse(pp.Item("Width").ToString());


			axHwpCtrl1.Clear(1);

			this.axHwpCtrl1.Dispose();

			// For example, a width of 10000 with margins of 283 and 283 returns 9434.
			return (cell_w - Left_Margin - Right_Margin);
		}

        public int get_gajung_cell_weidth(int jj, out HWPCONTROLLib.DHwpParameterSet pp_mundan, out HWPCONTROLLib.DHwpParameterSet pp_chair)
        {
            string t1 = System.IO.Path.Combine("hdb", "weektable" + jj.ToString());
            string nae = System.IO.Path.Combine("bin", "weektable" + jj.ToString());
            System.IO.File.Copy(t1, nae, true);
            open_hwpfile(nae);


            string fieldname = "#$g3";

            if (axHwpCtrl1.FieldExist(fieldname) == false)
            {

				// Both out parameters must be set on every path; here they come from the cursor
				// position in the document that was just opened.
				pp_chair = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl1.CharShape;
                pp_mundan = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl1.ParaShape;

				return 46845;

            }

            axHwpCtrl1.MoveToField(fieldname);

			pp_chair = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl1.CharShape;
			pp_mundan = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl1.ParaShape;

            int Left_Margin = 283;
          

			HWPCONTROLLib.DHwpParameterSet pp = (HWPCONTROLLib.DHwpParameterSet)((HWPCONTROLLib.DHwpParameterSet)axHwpCtrl1.CellShape).Item("Cell");
            Left_Margin = int.Parse(pp.Item("MarginLeft").ToString());
			int Right_Margin = int.Parse(pp.Item("MarginRight").ToString());

			int cell_w = int.Parse(pp.Item("Width").ToString());


			axHwpCtrl1.Clear(1);

			this.axHwpCtrl1.Dispose();

			return (cell_w - Left_Margin - Right_Margin);
        }

        public void hwp_dispose2_close()
        {
            try
            {
				// Discards the document without saving, unlike hwp_dispose2_save_close.
				axHwpCtrl1.Clear(1);

				this.axHwpCtrl1.Dispose();
            }
            catch { }

        }


		public void hwp_dispose2_save_close()
		{
			try
			{
				axHwpCtrl1.Save();
				axHwpCtrl1.Clear(1);

				this.axHwpCtrl1.Dispose();
			}
			catch { }

		}


		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
		#endregion
	}
}
