/*
 * Hosts an HWP document control in a Windows form: callers fill the public properties, then show
 * the form, and the Shown handler calls do_print, which only acts when pjj is "hwp_hapchigi".
 * Window position, size and maximized state are read from a per-user registry key on Load and
 * written back on closing. The save buttons ask for a file name through a dialog and export the
 * current document as HWP, or as PDF when the control's version is high enough. The table helpers
 * resize a table by exporting the document to HWPML XML, scaling the CELL Width or Height
 * attributes by one factor, writing the XML back and reopening it in the control. Progress goes
 * either to FormSendEvent subscribers or to progressBar1, depending on whether edit_filename is
 * set.
 */
using System.Data;
using System.IO;
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using dravalio.schoolmaster.kjuclass;
using AxHWPCONTROLLib;
using HWPCONTROLLib;
using System.Xml;
using Microsoft.Win32;

namespace dravalio.schoolmaster.school_schedule
{
	public partial class Form_hwp : Form
	{
		/// <summary>
		/// Filled from axHwpCtrl1.Version in Form_hwp_Load and compared with ver2010 there.
		/// </summary>
		private int ver = 0;
		/// <summary>
		/// Version threshold: button_pdf is made visible only when ver is at least this value.
		/// </summary>
		private int ver2010 = 134217730;
		private bool monthh = false;
		/// <summary>
		/// Setting Istestmode or Testfile also fills pjj_arg_year from usd.ini when it is still
		/// empty.
		/// </summary>
		private bool istestmode = false;
		private string testfile = "";
		private string pjj = "";
		private string pjj_arg_year = "";
		/// <summary>
		/// Defaults to "1" unless a caller sets Pjj_arg_hakgi.
		/// </summary>
		private string pjj_arg_hakgi = "1";
		private string pjj_yid = "";
		private bool ee_suh_checklist_dell = false;
		private System.Windows.Forms.DataGridView dg;
		private string pjj_arg1 = "";
		private string pjj_arg2 = "";
		private string pjj_arg3 = "";
		private string pjj_arg4 = "";
		private string pjj_arg5 = "";
		private string pjj_arg6 = "";
		private string pjj_arg7 = "";
		private string pjj_arg8 = "";
		private string pjj_arg9 = "";
		private string pjj_arg10 = "";
		/// <summary>
		/// The lists and flags below are handed in through the matching public properties; a setter
		/// replaces the whole list object rather than copying items into it.
		/// </summary>
		private List<string> pjj_list_nae = new List<string>();
		private List<string> pjj_list_arg1 = new List<string>();
		private List<string> pjj_list_arg2 = new List<string>();
		private List<string> pjj_list_arg3 = new List<string>();
		private List<string> pjj_list_arg4 = new List<string> ();
		private List<int> pjj_int_arg = new List<int>();
		private List<float> pjj_float_arg = new List<float>();
		private bool pjj_bool_arg = false;
		private bool pjj_bool_arg1 = false;
		//-------------------------------
		private bool ee_no_user_pagesize = false;
		//-------------------------------
		private string edit_filename = "";
		private string edit_savefilename = "";
		private bool edit_update = false;
		private bool edit_past_clipboard = false;
		private bool edit_dell_clipboard = false;
		private bool edit_adjheight = true;
		private int edit_adjmaxnum = -1;
		//显示信息更新滚动条事件委托，在form1中实现
		public delegate void FormSendDataHandler(int num);
		/// <summary>
		/// Raised by the progress helpers whenever edit_filename is non-empty; they raise it
		/// directly, so a handler must be attached before anything reports progress in that mode.
		/// </summary>
		public event FormSendDataHandler FormSendEvent;
		public delegate void FormSendDataHandler_max(int num);
		public event FormSendDataHandler_max FormSendEvent_max;
		int edit_dbnum = -1;
		//-------------
		bool pre_openfile = false;
		//====================
		string modulename = "FilePathCheckerModuleExample_sm";
		/// <summary>
		/// Default base name for the save dialogs; savefilenameonly_more takes precedence whenever
		/// it is non-empty.
		/// </summary>
		private string savefilenameonly = "";
		private string savefilenameonly_more = "";
		int joungryu = 0;
		List<string> dbarr_come = new List<string>();
		string hwpfile_come = "";
		bool adjust_height_come = false;
		int downnum_come = 1;
		string hap_colume = "";
		string thickline_come = "";
		string adjcolnumidx_come = "";

		/// <summary>
		/// Shared by all the table-resize methods; each one reloads it from its own exported HWPML
		/// file, so it only ever holds the last document exported.
		/// </summary>
		private XmlDocument xdo = new XmlDocument();
		private string ee_hapchigi_dir = "";
		private const string RegRoot = "Software\\BelbeVel\\SchoolMaster\\2012";
		/// <summary>
		/// Per-user subkey holding the DWORD values positionX, positionY, sizeX, sizeY and max that
		/// load_regi reads and save_regi writes.
		/// </summary>
		private string RegSetting = "Software\\BelbeVel\\SchoolMaster\\2012\\school_schedule_hwp";

		//====================
		private bool title_oneline = false;
		/// <summary>
		/// Amount added to progressBar1 for each progress tick in local mode; the caller's pro
		/// value is not used for the bar.
		/// </summary>
		private int proplusvalue = 1;
		private List<int> sms_week1_ymd_rowidx = new List<int>();
		private int[] bcolor_hapcell = new int[] {14150650,15334114,13499135};//byul, grade, class(combine arr)
		private int bcolor_idx = -1;

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Default control used by the overloads that take no AxHwpCtrl argument.
		/// </summary>
		private AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl1;
		private System.Windows.Forms.Button button_pdf;
		private System.Windows.Forms.Button button_save;
		private System.Windows.Forms.Panel panel_progress2;
		private System.Windows.Forms.ProgressBar progressBar2;
		private System.Windows.Forms.Panel panel_progress;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Button button1;
		
		/// <summary>
		/// Every full constructor starts with an empty "bin2" folder relative to the current
		/// directory; the delete throws when the folder is missing, and that is swallowed so the
		/// create still runs.
		/// </summary>
		public Form_hwp()
		{
			InitializeComponent();
			this.Icon = ss_dlg.ico("si32");
		
			try
			{
				Directory.Delete("bin2", true);
			}catch{}
			try{Directory.CreateDirectory("bin2");}catch{}
		}
		/// <summary>
		/// pjj selects what do_print loads once the form is shown; the second Icon assignment
		/// replaces the first.
		/// </summary>
		public Form_hwp(string p_jj)
		{
			InitializeComponent();
			this.Icon = ss_dlg.ico("si32");
			pjj = p_jj;
			this.Icon = ss_dlg.ico("smico6.i");
			try{Directory.Delete("bin2",true);}catch{}
			try{Directory.CreateDirectory("bin2");}catch{}
		}
		/// <summary>
		/// Same as the single-argument constructor, but also fixes pjj_arg_year so the usd.ini
		/// lookup in the Testfile and Istestmode setters is skipped.
		/// </summary>
		public Form_hwp(string p_jj, string syearr)
		{
			InitializeComponent();
			this.Icon = ss_dlg.ico("si32");
			pjj = p_jj;
			pjj_arg_year = syearr;
			this.Icon = ss_dlg.ico("smico6.i");
			try{Directory.Delete("bin2",true);}catch{}
			try{Directory.CreateDirectory("bin2");}catch{}
		}
		/// <summary>
		/// Does not call InitializeComponent, so no controls exist and only members that leave the
		/// controls alone can be used on such an instance.
		/// </summary>
		public Form_hwp(int anyok)
		{
		}
		public string Pjj
		{
			get { return pjj; }
			set { pjj = value;}
		}

		public string Testfile
		{
			get { return testfile; }
			set { testfile = value;
				// Only fills the year when no constructor or property has set it yet.
				if (pjj_arg_year == "")
				{
					pjj_arg_year = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");	
				}
			}
		}
		public bool Monthh
		{
			get { return monthh; }
			set { monthh = value;}
		}
		public bool Istestmode
		{
			get { return istestmode; }
			set { istestmode = value;
				if (pjj_arg_year == "")
				{
					pjj_arg_year = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");	
				}
			}
		}
		public string Pjj_arg_year
		{
			get { return pjj_arg_year; }
			set { pjj_arg_year = value;}
		}
		public string Pjj_arg_hakgi
		{
			get { return pjj_arg_hakgi; }
			set { pjj_arg_hakgi = value;}
		}
		public string Pjj_yid
		{
			get { return pjj_yid; }
			set { pjj_yid = value;}
		}
		public bool Ee_suh_checklist_dell
		{
			get { return ee_suh_checklist_dell; }
			set { ee_suh_checklist_dell = value; }
		}
		public System.Windows.Forms.DataGridView Dg
		{
			get { return dg; }
			set { dg = value; }
		}		
		public string Pjj_arg1
		{
			get { return pjj_arg1; }
			set { pjj_arg1 = value;}
		}
		public string Pjj_arg2
		{
			get { return pjj_arg2; }
			set { pjj_arg2 = value;}
		}
		public string Pjj_arg3
		{
			get { return pjj_arg3; }
			set { pjj_arg3 = value;}
		}
		public string Pjj_arg4
		{
			get { return pjj_arg4; }
			set { pjj_arg4 = value;}
		}
		public string Pjj_arg5
		{
			get { return pjj_arg5; }
			set { pjj_arg5 = value;}
		}
		public string Pjj_arg6
		{
			get { return pjj_arg6; }
			set { pjj_arg6 = value;}
		}
		public string Pjj_arg7
		{
			get { return pjj_arg7; }
			set { pjj_arg7 = value;}
		}
		public string Pjj_arg8
		{
			get { return pjj_arg8; }
			set { pjj_arg8 = value;}
		}
		public string Pjj_arg9
		{
			get { return pjj_arg9; }
			set { pjj_arg9 = value;}
		}
		public string Pjj_arg10
		{
			get { return pjj_arg10; }
			set { pjj_arg10 = value;}
		}
		public List<string> Pjj_list_nae
		{
			get { return pjj_list_nae; }
			set { pjj_list_nae = value; }
		}
		public List<string> Pjj_list_arg1
		{
			get { return pjj_list_arg1; }
			set { pjj_list_arg1 = value; }
		}
		public List<string> Pjj_list_arg2
		{
			get { return pjj_list_arg2; }
			set { pjj_list_arg2 = value; }
		}
		public List<string> Pjj_list_arg3
		{
			get { return pjj_list_arg3; }
			set { pjj_list_arg3 = value; }
		}
		public List<string> Pjj_list_arg4
		{
			get { return pjj_list_arg4; }
			set { pjj_list_arg4 = value; }
		}
		public List<int> Pjj_int_arg
		{
			get { return pjj_int_arg; }
			set { pjj_int_arg = value; }
		}
		public List<float> Pjj_float_arg
		{
			get { return pjj_float_arg; }
			set { pjj_float_arg = value; }
		}
		public bool Pjj_bool_arg
		{
			get { return pjj_bool_arg; }
			set { pjj_bool_arg = value; }
		}
		public bool Pjj_bool_arg1
		{
			get { return pjj_bool_arg1; }
			set { pjj_bool_arg1 = value; }
		}
		public bool Ee_no_user_pagesize
		{
			get { return ee_no_user_pagesize; }
			set { ee_no_user_pagesize = value; }
		}
		public string Edit_filename
		{
			get { return edit_filename; }
			set { edit_filename = value; }
		}
		public string Edit_savefilename
		{
			get { return edit_savefilename; }
			set { edit_savefilename = value; }
		}
		public bool Edit_update
		{
			get { return edit_update; }
			set { edit_update = value; }
		}
		public bool Edit_past_clipboard
		{
			get { return edit_past_clipboard; }
			set { edit_past_clipboard = value; }
		}
		public bool Edit_dell_clipboard
		{
			get { return edit_dell_clipboard; }
			set { edit_dell_clipboard = value; }
		}
		public bool Edit_adjheight
		{
			get { return edit_adjheight; }
			set { edit_adjheight = value; }
		}
		public int Edit_adjmaxnum
		{
			get { return edit_adjmaxnum; }
			set { edit_adjmaxnum = value; }
		}
		public int Edit_dbnum
		{
			get { return edit_dbnum; }
			set { edit_dbnum = value; }
		}

		/// <summary>
		/// With edit_filename set, forwards pro to FormSendEvent; otherwise adds proplusvalue to
		/// progressBar1 only while Value is below Maximum, and any exception from the bar is
		/// ignored.
		/// </summary>
		private void send_event_progress(int pro)
		{
			if (edit_filename != "")
			{
				FormSendEvent(pro);
			}
			else
			{
				try
				{
					if (this.progressBar1.Value < this.progressBar1.Maximum)
						this.progressBar1.Value += proplusvalue;
				}catch{}
			}
		}
		/// <summary>
		/// Sends numm ticks at once: numm = 3 raises FormSendEvent three times with pro, or adds 3
		/// * proplusvalue to the bar; there is no Maximum check here, so the first step past
		/// Maximum throws and the catch drops the remaining ticks.
		/// </summary>
		private void add_adjh_num_progress(int numm,int pro)
		{
			if (edit_filename != "")
			{
				for (int i=0; i < numm; i++) FormSendEvent(pro);
			}
			else
			{
				try
				{for (int i=0; i < numm; i++) this.progressBar1.Value += proplusvalue; }catch{}
			}
		}
		/// <summary>
		/// Single tick of proplusvalue, sent as the event argument in event mode or added to the
		/// bar otherwise.
		/// </summary>
		private void add_dbnum_num_progress()
		{
			if (edit_filename != "")
			{
				FormSendEvent(proplusvalue);
			}
			else
			{
				try
				{  this.progressBar1.Value += proplusvalue;  }catch{}
			}
		}
		/// <summary>
		/// Public name for savefilenameonly.
		/// </summary>
		public string Savefilename_come
		{
			get { return savefilenameonly; }
			set { savefilenameonly = value; }
		}
		public string Savefilenameonly_more
		{
			get { return savefilenameonly_more; }
			set { savefilenameonly_more = value; }
		}
		public int Joungryu
		{
			get { return joungryu; }
			set { joungryu = value; }
		}
		public List<string> Dbarr_come
		{
			get { return dbarr_come; }
			set { dbarr_come = value; }
		}
		public string Hwpfile_come
		{
			get { return hwpfile_come; }
			set { hwpfile_come = value; }
		}
		public bool Adjust_height_come
		{
			get { return adjust_height_come; }
			set { adjust_height_come = value; }
		}
		public int Downnum_come
		{
			get { return downnum_come; }
			set { downnum_come = value; }
		}
		public string Hap_colume
		{ 
			get { return hap_colume; }
			set { hap_colume = value; }
		}
		public string Thickline_come
		{
			get { return thickline_come; }
			set { thickline_come = value; }
		}
		public string Adjcolnumidx_come
		{
			get { return adjcolnumidx_come; }
			set { adjcolnumidx_come = value; }
		}
		public string Ee_hapchigi_dir
		{
			get { return ee_hapchigi_dir; }
			set { ee_hapchigi_dir = value; }
		}

		/// <summary>
		/// Registry.GetValue returns null when the key is missing and "Not Exist" when only the
		/// value is missing; in both cases, or when the stored path differs from the current
		/// directory's DLL path, the value is rewritten, otherwise the registry is left alone.
		/// </summary>
		public void reg_hwpmoudule()
		{
			string paaa = Path.GetFullPath(".\\");
			Object mod = Registry.GetValue(@"HKEY_Current_User\Software\HNC\HwpCtrl\Modules", modulename , "Not Exist");
			string savemodule = "";
			savemodule = paaa + modulename + ".dll";
			if ((mod == null) || (mod.Equals("Not Exist")) )
			{
				Registry.SetValue(@"HKEY_Current_User\Software\HNC\HwpCtrl\Modules", modulename, savemodule);
			}
			else
			{
				string pp = mod.ToString();
				if (pp != savemodule)
				{
					Registry.SetValue(@"HKEY_Current_User\Software\HNC\HwpCtrl\Modules", modulename, savemodule);
				}
			}
		}
		/// <summary>
		/// An empty pjj does nothing, and any value other than "hwp_hapchigi" is also ignored.
		/// </summary>
		public void do_print()
		{
			if (pjj == "") return;
			else if (pjj == "hwp_hapchigi") load_hapchigi();
		}
		//==============================================================================
		public void clear_hwp()
		{
			axHwpCtrl1.Clear(1);
		}
		//==============================================================================
		private void sethwptoolbar()
		{
			// The comma-separated action names define the buttons of toolbar 0 in that order, and
			// ShowToolBar(1) then displays it.
			axHwpCtrl1.SetToolBar(0, "FilePreview, Print, Separator, Undo, Redo, Separator, StyleCombo, CharShapeLanguage, CharShapeTypeFace, CharShapeHeight, CharShapeBold, CharShapeItalic, CharShapeUnderline, ParagraphShapeAlignJustify, ParagraphShapeAlignLeft, ParagraphShapeAlignCenter, ParagraphShapeAlignRight, Separator,ParaShapeLineSpacing, ParagraphShapeDecreaseLeftMargin, ParagraphShapeIncreaseLeftMargin, Separator, SpellingCheck, FindDlg, ViewProperties, PageSetup, ViewZoom, TableCreate, InsertFile");
			axHwpCtrl1.ShowToolBar(1);
			//http://helpcenter.hancom.com/hwpctrl2002/page_method/SetToolBar.htm
		
		}
		private void toolbar_show()
		{
			axHwpCtrl1.SetToolBar(0, 1);
		}
		private void toolbar_hide()
		{
			axHwpCtrl1.SetToolBar(0, 2);
		}
		//==============================================================================
		private void Form_hwp_Load(object sender, System.EventArgs e)
		{
			// Restores the saved geometry before the form first appears, so StartPosition and
			// Location still take effect.
			load_regi();
			sethwptoolbar();
			button_save.Image = ss_dlg.img("imag\\hwp0");
			button_pdf.Image = ss_dlg.img("imag\\pdf");

			// Creates the relative "bin" and "hwp" folders when missing; the table helpers export
			// their HWPML copies under "bin".
			if (!Directory.Exists("bin")) Directory.CreateDirectory("bin");
			if (!Directory.Exists("hwp")) Directory.CreateDirectory("hwp");
			// The PDF button stays hidden unless the control reports a version at or above
			// ver2010.
			ver = axHwpCtrl1.Version;
			if (ver >= ver2010)
			{
				button_pdf.Visible = true;
			}
		}
		private void Form_hwp_Shown(object sender, EventArgs e)
		{
			// Runs from Shown rather than Load so the document work starts only after the window
			// is visible.
			do_print();
			axHwpCtrl1.Focus();
		}
		//==============================================================================
		private void Form_hwp_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Saves geometry while the window still has its final size and state.
			save_regi();		
		}
		private void Form_hwp_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
		}
		

		private void save_regi()
		{
			// A minimized window reports placeholder coordinates, so nothing is written and the
			// last normal geometry stays stored.
			if (this.WindowState == FormWindowState.Minimized) return;
			try
			{
				// Opened writable, and created when absent, so the first close of the form also
				// succeeds.
				RegistryKey rk0 = Registry.CurrentUser.OpenSubKey(this.RegSetting, true);
	
				if (rk0 == null)
				{
					rk0 = Registry.CurrentUser.CreateSubKey(this.RegSetting);
				}
				int locx = 10;
				int locy = 10;
				try
				{
					// Location read inside its own try; on failure the 10, 10 defaults are stored
					// instead.
					locx = this.Location.X;
					locy = this.Location.Y;
				}
				catch
				{
					locx = 10;
					locy = 10;
				}
				rk0.SetValue("positionX", locx, RegistryValueKind.DWord);
				rk0.SetValue("positionY", locy, RegistryValueKind.DWord);
				rk0.SetValue("sizeX", this.Size.Width, RegistryValueKind.DWord);
				rk0.SetValue("sizeY", this.Size.Height, RegistryValueKind.DWord);
				// Stored as 1 or 0; load_regi maximizes only on exactly 1.
				if (this.WindowState == FormWindowState.Maximized)
				{
					rk0.SetValue("max", 1, RegistryValueKind.DWord);
				}
				else
				{
					rk0.SetValue("max", 0, RegistryValueKind.DWord);
				}
				// Any registry failure above is swallowed, so closing the form never fails here.
				rk0.Close();
			}
			catch{}
		}
		/// <summary>
		/// Each group of values is read in its own try, so a missing value (GetValue returns null
		/// and ToString throws) or malformed text only skips that group and keeps the designer
		/// defaults.
		/// </summary>
		private void load_regi()
		{
			RegistryKey rk0 = Registry.CurrentUser.OpenSubKey(this.RegSetting);

			if (rk0 != null)
			{
				int scw = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
				int sch = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;

				try
				{
					int locx = 10;
					int locy = 10;
					string locx0 = rk0.GetValue("positionX").ToString();
					string locy0 = rk0.GetValue("positionY").ToString();
					// Text of five or more characters keeps the 10, 10 defaults; for example
					// "-32000" is six characters and is never parsed.
					if ((locx0.Length < 5) && (locy0.Length<5))
					{
						locx = int.Parse(locx0);
						locy = int.Parse(locy0);
					}
					// Coordinates are clamped: x over 1000 or y over 600 becomes 10, and the point
					// must then be strictly inside the primary screen and above 0, so x = 0 falls
					// back to CenterParent.
					if (locx > 1000) locx = 10;
					if (locy > 600) locy = 10;
					
					if ((locx < scw) && (locy < sch) && (locx > 0) && (locy > 0))					
					{
						this.StartPosition = FormStartPosition.Manual;
						this.Location = new Point(locx, locy);
					}
					else
					{
						this.StartPosition = FormStartPosition.CenterParent;
					}
				}
				catch{}
				try
				{
					string sx = rk0.GetValue("sizeX").ToString();
					string sy = rk0.GetValue("sizeY").ToString();
					int sizex = this.Width;
					int sizey = this.Height;
					// Same length guard as the position; a size is applied only when both sides
					// are over 100 and smaller than the primary screen, for example 800 x 600 on a
					// 1920 x 1080 screen.
					if ((sx.Length < 5) && (sy.Length < 5))
					{
						sizex = int.Parse(sx);
						sizey = int.Parse(sy);
					}
					if ((sizex < scw) && (sizey < sch) && (sizex > 100) && (sizey>100))
					{
						this.Size = new System.Drawing.Size(sizex, sizey);
					}
				}
				catch{}
				try
				{
					// The cast throws when "max" is missing or not a DWORD, and the catch leaves
					// the window in its normal state.
					if ((int)rk0.GetValue("max") == 1)
					{
						this.WindowState = FormWindowState.Maximized;
					}
				}
				catch{}
				rk0.Close();
			}
		}
		//-------------------------------------------------------------
		private void button_save_Click(object sender, System.EventArgs e)
		{
			string sfn0 = "";
			// Name source: savefilenameonly_more if set, else savefilenameonly without its
			// extension; names longer than 100 characters are cut to 90, so a 120-character name
			// becomes 90 while one of exactly 100 stays whole.
			if (savefilenameonly_more == "")
			{
				sfn0 = Path.GetFileNameWithoutExtension(savefilenameonly);
				
				if (sfn0.Length > 100) sfn0 = sfn0.Substring(0, 90);
			}else{
				sfn0 = this.savefilenameonly_more;
				if (sfn0.Length > 100) sfn0 = sfn0.Substring(0, 90);
			}			
			// Falls back to the window title when both sources are empty, then strips < > : ? /
			// and | from the name.
			if (sfn0 == "") sfn0 = this.Text;
			sfn0 = fix_hwpfilename(sfn0);
			
			string sfn1 = save_file_dialoguebox_fix_64hangul(sfn0, "*.hwp|*.hwp", "HWP파일로 저장하기");
			// An empty result means the dialog was cancelled or failed, and nothing is saved.
			if (sfn1 != "")
			{
				axHwpCtrl1.SaveAs(sfn1, "HWP", "lock:FALSE");
			}
			axHwpCtrl1.Focus();
		}
		private void button_pdf_Click(object sender, System.EventArgs e)
		{
			string sfn0 = "";
			if (savefilenameonly_more == "")
			{
				sfn0 = Path.GetFileNameWithoutExtension(savefilenameonly);
				if (sfn0.Length > 100) sfn0 = sfn0.Substring(0, 90);
			}else{
				sfn0 = this.savefilenameonly_more;
				if (sfn0.Length > 100) sfn0 = sfn0.Substring(0, 90);
			}			
			if (sfn0 == "") sfn0 = this.Text;
			sfn0 = fix_hwpfilename(sfn0);

			// Same name derivation as the HWP button, then the control exports a PDF; a false
			// return from SaveAs is reported in a popup.
			string sfn1 = save_file_dialoguebox_fix_64hangul(sfn0, "*.pdf|*.pdf", "PDF파일로 저장하기");
			if (sfn1 != "")
			{
				bool bb = false;
				bb = axHwpCtrl1.SaveAs(sfn1, "PDF", "lock:FALES;export");
				if (bb == false)
				{
					show_popup_message("파일로 저장하는 데 실패했습니다", kjuclass.Form1.image_selection.error);
				}
			}
			axHwpCtrl1.Focus();
		}
		private string save_file_dialoguebox_fix_64hangul(string default_filename, string filter, string title)
		{
			string get_result = "";
			string copy_path = System.Environment.CurrentDirectory;
			try
			{
				SaveFileDialog sdd = new SaveFileDialog();
				if (title != "") sdd.Title = title;
				if (filter != "") sdd.Filter = filter;
		
				if (default_filename != "") sdd.FileName = default_filename;
				// Only an OK result sets the returned path; cancel returns "".
				if (sdd.ShowDialog() == DialogResult.OK)
				{
					get_result = sdd.FileName;
				}
				sdd.Dispose();
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show("파일로 저장하는 데 실패했습니다! ");
			}
			finally
			{
				Environment.CurrentDirectory = copy_path;
			}
			return get_result;
		}
		private string fix_hwpfilename(string nn)
		{
			// Removes only these six characters; for example "a/b:c?" becomes "abc", and all other
			// characters pass through unchanged.
			return nn.Replace("<", "").Replace(">", "").Replace(":", "").Replace("?", "").Replace("/", "").Replace("|", "");
		}
		private void show_popup_message(string aa, kjuclass.Form1.image_selection icon)
		{
			// Modal message box sized and placed relative to this form's top-level window; its
			// DialogResult is not used.
			kjuclass.Form1 form1 = new kjuclass.Form1(1, true, aa, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.Center);
			form1.kju_margin_x = 20;
			form1.kju_image_view = true;
			form1.kju_image_size = new Size(40, 40);
			form1.kju_image = icon;
			form1.kju_Parent_location = this.TopLevelControl.Location;
			form1.kju_Parent_size = this.TopLevelControl.Size;
			form1.kju_X_move = -10;
			DialogResult gogo = form1.ShowDialog();
			form1.Dispose();
		}

		//======================================================
		public bool set_tablewidth_to_pagewidth_allcell_usingxml(bool go_toppage, string openfile, string savefile, bool reopen)
		{
			// Convenience overload acting on axHwpCtrl1.
			return set_tablewidth_to_pagewidth_allcell_usingxml(go_toppage, openfile, savefile, reopen, axHwpCtrl1);
		}
		/// <summary>
		/// Fits the table at field "0_0" to the usable page width: it computes a factor from the
		/// page and table widths, and when the factor is not exactly 1 it scales every CELL Width
		/// in an HWPML export and reopens the result. Returns false if any step throws.
		/// </summary>
		public bool set_tablewidth_to_pagewidth_allcell_usingxml(bool go_toppage, string openfile, string savefile, bool reopen, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
		{
// 왼쪽여백/오른쪽여백/gutter위치에 따라서 달라지는데.......
// 완벽한 지원은 불가하고...gutter가 있을때 gutter의 위치가 왼쪽 좌우일때는 고려할 수 있겠지만, 위나 아래일 때는 따로 고려해줘야할 듯합니다.

// 페이지폭 = 용지폭(가로방향이면 용지높이) - (왼쪽여백 + 오른쪽여백 + gutter폭 X (GutterType이 2가 아니면 1, 아니면 0))

			try
			{
				// The path-check module is registered immediately before every Open on this
				// control.
				if (openfile != "")
				{
					axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
					axHwpCtrl.Open(openfile);
				}
				if (go_toppage)
				{
					axHwpCtrl.Run("MoveDocBegin");
				}
				// GetDefault on PageSetup fills the set with the current page settings, whose
				// PageDef subset holds the margins and paper size.
				var aaa = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("PageSetup");
				var bbb = (HWPCONTROLLib.DHwpParameterSet)aaa.CreateSet();
				aaa.GetDefault(bbb);

				var ppp = (HWPCONTROLLib.DHwpParameterSet)bbb.Item("PageDef");

				int leftmargin = int.Parse(ppp.Item("LeftMargin").ToString());
				int rightmargin = int.Parse(ppp.Item("RightMargin").ToString());
				int width = int.Parse(ppp.Item("PaperWidth").ToString());
				string land = ppp.Item("Landscape").ToString();

				// In landscape the paper height is the horizontal extent, so it replaces the
				// width.
				if (land == "1")
				{
					width = int.Parse(ppp.Item("PaperHeight").ToString());
				}
				int gutterlen = int.Parse(ppp.Item("GutterLen").ToString());
				if ((gutterlen != 0) && (ppp.Item("GutterType").ToString() == "2"))
				{
					gutterlen = 0;
				}
				int sizewidth = width - leftmargin - rightmargin - gutterlen;

				// Places the caret in the field named "0_0" so TablePropertyDialog reports the
				// table containing it; the document needs such a field.
				axHwpCtrl.MoveToField("0_0");
				var aaaa = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("TablePropertyDialog");
				var bbbb = (HWPCONTROLLib.DHwpParameterSet)aaaa.CreateSet();
				aaaa.GetDefault(bbbb);

				int gywidth = int.Parse(bbbb.Item("Width").ToString());

				int outleft = int.Parse(bbbb.Item("OutsideMarginLeft").ToString());
				int outright = int.Parse(bbbb.Item("OutsideMarginRight").ToString());
				// Factor = (page width - table outside margins) / table width, rounded to 5 places
				// so near-equal sizes compare as exactly 1.0. Example: paper 59528, margins 8504
				// each, no gutter gives 42520; outside margins 283 each leave 41954; a table 40000
				// wide gives 1.04885.
				float fcol = (float)System.Math.Round((double)(sizewidth - outleft - outright) / (double)gywidth, 5);

				// Already fitting: only the optional save and reopen happen, and no XML is
				// written.
				if (fcol == 1.0)
				{
					if (savefile != "") 
						axHwpCtrl.SaveAs(savefile);
					if ((reopen) && (savefile != ""))
						axHwpCtrl.Open(savefile);
					return true;
				}

				// The HWPML copy goes to the path get_copyfilename returns for this name in "bin".
				string savefile2 = this.get_copyfilename("ttablefixfile.hml", "bin");
				axHwpCtrl.SaveAs(savefile2, "HWPML2X", "lock:FALSE");
				xdo.Load(savefile2);
				//http://helpcenter.hancom.com/hwpctrl2002/service/document/GetServiceID_Attributelist.htm

				string attnm = "Width";
				string xpath = "//CELL[@" + attnm + "]";
				XmlNodeList nodes = xdo.SelectNodes(xpath);

				foreach (XmlNode node in nodes)
				{
					try
					{
						// Continuing the example, a cell 8000 wide becomes round(8000 * 1.04885) =
						// 8391; a Width that does not parse as an int throws, and that cell is
						// left unchanged.
						int valuee = (int)System.Math.Round((double)((int.Parse(node.Attributes[attnm].Value)) * fcol));
						node.Attributes[attnm].Value = valuee.ToString();
					}
					catch
					{
					}
				}
				// The edited XML overwrites the export and is reopened, so the control now shows
				// the scaled table.
				StreamWriter sww = new StreamWriter(savefile2);
				sww.Write(xdo.OuterXml);
				sww.Close();
				axHwpCtrl.Open(savefile2);
				
				// savefile is optional; reopen only has an effect when a save path is given.
				if (savefile != "")
					axHwpCtrl.SaveAs(savefile);
				if ((reopen) && (savefile != ""))
					axHwpCtrl.Open(savefile);

				return true;
			}catch{}
			return false;
		}
		//------------------------------------------------
		public bool set_tablewidth_to_pagewidth_allcell_usingxml_bybyul(bool go_toppage, string openfile, string savefile, bool reopen, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, string byul)
		{
			// byul is the scale factor as text: exactly "1" returns at once without opening or
			// saving, while "1.0" is parsed, still opens and saves, and skips only the XML step;
			// text that float.Parse rejects ends in the catch and returns false.
			if (byul == "1") return true;
			try
			{
				if (openfile != "")
				{
					axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
					axHwpCtrl.Open(openfile);
				}
				if (go_toppage)
				{
					axHwpCtrl.Run("MoveDocBegin");
				}

				float fcol = float.Parse(byul);

				if (fcol == 1.0)
				{
					if (savefile != "")
						axHwpCtrl.SaveAs(savefile);
					if ((reopen) && (savefile != ""))
						axHwpCtrl.Open(savefile);
					return true;
				}

				// Uses its own HWPML file name, separate from the page-width variant.
				string savefile2 = this.get_copyfilename("ttablefixfile_byul.hml", "bin");
				axHwpCtrl.SaveAs(savefile2, "HWPML2X", "lock:FALSE");
				xdo.Load(savefile2);
				//http://helpcenter.hancom.com/hwpctrl2002/service/document/GetServiceID_Attributelist.htm

				string attnm = "Width";
				string xpath = "//CELL[@" + attnm + "]";
				XmlNodeList nodes = xdo.SelectNodes(xpath);

				foreach (XmlNode node in nodes)
				{
					try
					{
						// Every CELL Width is multiplied by the given factor, the same scaling as
						// the page-width method.
						int valuee = (int)System.Math.Round((double)((int.Parse(node.Attributes[attnm].Value)) * fcol));
						node.Attributes[attnm].Value = valuee.ToString();
					}
					catch
					{
					}
				}
				StreamWriter sww = new StreamWriter(savefile2);
				sww.Write(xdo.OuterXml);
				sww.Close();
				axHwpCtrl.Open(savefile2);

				if (savefile != "")
					axHwpCtrl.SaveAs(savefile);
				if ((reopen) && (savefile != ""))
					axHwpCtrl.Open(savefile);

				return true;
			}
			catch { }
			return false;
		}
		//------------------------------------------------
		public string set_tableheight_allcell_usingxml(int gheight_hunit, int gtop_bottommargin, string openfile, string savefile, string jgiho, bool reopen, bool perpage)
		{
			// Convenience overload acting on axHwpCtrl1.
			return set_tableheight_allcell_usingxml(gheight_hunit,gtop_bottommargin,openfile,savefile,jgiho,reopen,perpage,axHwpCtrl1);
		}
		/// <summary>
		/// Stretches the table at field jgiho, or "0_0" when empty, to a target height: it scales
		/// all CELL heights by target / current, reopens the result, then adds any measured
		/// remainder to the first row. Returns the HWPML path when it scaled, "" when no scaling
		/// was needed or on any exception.
		/// </summary>
		public string set_tableheight_allcell_usingxml(int gheight_hunit, int gtop_bottommargin, string openfile, string savefile, string jgiho, bool reopen, bool perpage, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
		{
			try
			{
				string jig = jgiho;
				if (jgiho == "") jig = "0_0";
				if (openfile != "")
				{
					axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
					axHwpCtrl.Open(openfile);
				}
				axHwpCtrl.MoveToField(jig);
				// Called with true before the table properties are read and with false once the
				// target height is computed.
				set_treat_char(true, "", axHwpCtrl);

				var gaction = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("TablePropertyDialog");
				var gset = (HWPCONTROLLib.DHwpParameterSet)gaction.CreateSet();
				gaction.GetDefault(gset);
				
				int gyheight = int.Parse(gset.Item("Height").ToString());
				// Top plus bottom outside margins, compared with the target and subtracted from it
				// below.
				int goutside_updownmargin = int.Parse(gset.Item("OutsideMarginTop").ToString()) + int.Parse(gset.Item("OutsideMarginBottom").ToString());

				// With perpage, the target moves by whole useful page heights. Example, margins 0,
				// page 12000, table 25000: target 10000 grows to 22000 and then 34000; target
				// 50000 shrinks to 38000 and then 26000, stopping once the excess (1000) is no
				// more than one page.
				if (perpage)
				{
					int help_height = gheight_hunit + gtop_bottommargin;
					int gyheight2 = gyheight + goutside_updownmargin;
					if (help_height < gyheight2)
					{//높이가 쪽높이보다 작을 때 반복				
						{
							int one_height = get_pageheight_useful(axHwpCtrl);
							do
							{
								gheight_hunit = gheight_hunit + one_height;
								help_height = gheight_hunit + gtop_bottommargin;
								gyheight2 = gyheight + goutside_updownmargin;
							} while (help_height < gyheight2);
						}
						
					}
					else if (help_height > gyheight2)
					{//높이가 쪽높이보다 클 때 반복				
						int one_height = get_pageheight_useful(axHwpCtrl);
						int viewhgap = help_height - gyheight2;
						if (viewhgap > one_height)
							do
							{
								gheight_hunit = gheight_hunit - one_height;
								help_height = gheight_hunit + gtop_bottommargin;
								gyheight2 = gyheight + goutside_updownmargin;
								viewhgap = help_height - gyheight2;
							} while (viewhgap > one_height);
					}
				}
							
				// Target inner height = target + gtop_bottommargin - outside margins; for target
				// 34000 with zero margins and a 25000 table, the factor is 1.36.
				int helper_height = gtop_bottommargin - goutside_updownmargin;
				int fyheight = gheight_hunit + helper_height;

				set_treat_char(false, "", axHwpCtrl);
				float frow_uh = (float)System.Math.Round((double)fyheight / (double)gyheight, 5);
				// A factor of exactly 1.0 means the table already fits: save or reopen only, and
				// return "".
				if (frow_uh == 1.0)
				{
					if (savefile != "")
						axHwpCtrl.SaveAs(savefile);
					if ((reopen) && (savefile != ""))
						axHwpCtrl.Open(savefile);
					return "";
				}
				
				string savefile2 = this.get_copyfilename("ttablefixfile2.hml", "bin");
				axHwpCtrl.SaveAs(savefile2, "HWPML2X", "lock:FALSE");
				xdo.Load(savefile2);
				//http://helpcenter.hancom.com/hwpctrl2002/service/document/GetServiceID_Attributelist.htm

				string attnm = "Height";
				string xpath = "//CELL[@" + attnm + "]";
				XmlNodeList nodes = xdo.SelectNodes(xpath);

				foreach (XmlNode node in nodes)
				{
					try
					{
						// Every CELL Height is scaled by the same factor; a Height that does not
						// parse leaves that cell unchanged.
						int valuee = (int)System.Math.Round((double)((int.Parse(node.Attributes[attnm].Value)) * frow_uh));
						node.Attributes[attnm].Value = valuee.ToString();
					}
					catch
					{
					}
				}
				xdo.Save(savefile2);
				StreamWriter sww = new StreamWriter(savefile2);
				sww.Write(xdo.OuterXml);
				sww.Close();
				axHwpCtrl.Open(savefile2);
				//높이 검색으로 미세조정
				//1) 폼에서 높이 체크.
				//2) 인자 - 높이. 확인.
				//3) 비교.

				int fffff1 = get_table_height(jgiho,axHwpCtrl)[0];

				// Remainder = target + gtop_bottommargin - measured height - outside margins; for
				// example target 34000, margins 0 and measured 33990 give 10.
				int fffffeeee = gheight_hunit + gtop_bottommargin - fffff1 - goutside_updownmargin;
				if (fffffeeee!= 0)
				{
					axHwpCtrl.SaveAs(savefile2, "HWPML2X", "lock:FALSE");
					axHwpCtrl.Clear(1);
					xdo.Load(savefile2);
					// Only cells in row 0 that span a single row receive the remainder, so the
					// first row grows or shrinks by exactly that amount and taller spanning cells
					// keep their height.
					xpath = "//CELL[@RowAddr=\"0\" and @RowSpan=\"1\"]";
					nodes = xdo.SelectNodes(xpath);
					foreach (XmlNode node in nodes)
					{
						int valueee = int.Parse(node.Attributes["Height"].Value) + fffffeeee;
						node.Attributes["Height"].Value = valueee.ToString();
					}
					xdo.Save(savefile2);
					StreamWriter snn = new StreamWriter(savefile2);
					snn.Write(xdo.OuterXml);
					snn.Close();

					axHwpCtrl.Open(savefile2);
				}
				if (savefile != "")
					axHwpCtrl.SaveAs(savefile);
				if ((reopen) && (savefile != ""))
					axHwpCtrl.Open(savefile);

				// Returns the HWPML path so the caller can reuse the adjusted export.
				return savefile2;
			}catch{}
			return "";
		}
	}
}
