/*
 * Moves template files between a local hdb folder, whose entries come from the Access database
 * hdb.mdb, and three remote places: the shared folder g_server + "7/", the same folder read with
 * Ee_lastyear set, and a per-class archive named y_ plus aban under the year folder. Shown loads
 * both shared lists and the local list. The class tab fills only when the tab strip or its refresh
 * button is clicked, through download_mydb, which caches the archive in mydowndir. Local changes
 * to the class folder only set uploaded_mydb, and FormClosing then zips and sends the folder once.
 * Handlers turn a list-box index into the same index of a parallel file-name list, so each loader
 * rebuilds both lists together.
 */
using dravalio.schoolmaster.inicls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace dravalio.schoolmaster.edit_smyangsic
{
	/// <summary>
	/// Window with three tabs of cloud template lists over one local list. Every path here is
	/// relative to the working directory. In each CheckedListBox, item i pairs with entry i of its
	/// matching *_checklist file-name list, so both must be filled and cleared together.
	/// </summary>
	public class Form_cloud : Form
	{
		/// <summary>
		/// Read from the login section of usd.ini in Form_cloud_Load. download_mydb and upload_mydb
		/// use it as the folder under g_server that holds the class archive. download_mydb reads it
		/// again if it is still empty.
		/// </summary>
		private string ayear = "";

		/// <summary>
		/// Also read from usd.ini. With the prefix y_ it becomes the remote archive name; for
		/// example, aban 3 gives y_3.
		/// </summary>
		private string aban = "";

		/// <summary>
		/// Jet 4.0 connection to hdb.mdb in the working directory. Each loader overload that takes
		/// no connection opens and closes its own connection from this string.
		/// </summary>
		private string ConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=hdb.mdb";

		/// <summary>
		/// Base server path read from inis.ini. Handlers append 7/ for the shared store, or ayear
		/// plus / for the class archive. Several handlers read it again when it is still empty.
		/// </summary>
		private string g_server = "";

		/// <summary>
		/// File names on the shared server, as returned by load_filename_from_web. Both shared-list
		/// loaders match against this list.
		/// </summary>
		private List<string> hakcloudfiles = new List<string>();

		/// <summary>
		/// Server file names backing checkedListBox_hakcloud. Entry i belongs to list item i, and
		/// download, preview and delete read it by that index.
		/// </summary>
		private List<string> hakcloudfiles_checklist = new List<string>();

		/// <summary>
		/// Bare file names inside mydowndir, paired by index with checkedListBox_mycloud.
		/// </summary>
		private List<string> mycloudfile_checklist = new List<string>();

		/// <summary>
		/// Bare file names of database entries, paired by index with checkedListBox_mycom. Upload
		/// and copy code adds the hdb\\ prefix.
		/// </summary>
		private List<string> mycomfiles_checklist = new List<string>();

		/// <summary>
		/// Cleared at the start of load_hakclouddb_checkedlist_lastyear. The names that loader
		/// fetches are stored in hakcloudfiles.
		/// </summary>
		private List<string> hakcloudfiles_lastyear = new List<string>();

		/// <summary>
		/// Paired by index with checkedListBox_hakcloud_lastyear. button20_Click and the tab 2
		/// preview read it.
		/// </summary>
		private List<string> hakcloudfiles_checklist_lastyear = new List<string>();

		/// <summary>
		/// Local folder that mirrors the class cloud. Its whole contents are zipped up by
		/// upload_mydb.
		/// </summary>
		private string mydowndir = "hdbmydown";

		/// <summary>
		/// Set once the class folder counts as fetched, so download_mydb skips the server after
		/// that.
		/// </summary>
		private bool down_mydb;

		/// <summary>
		/// Set when the class folder is changed locally. The upload is deferred until the form
		/// closes.
		/// </summary>
		private bool uploaded_mydb;

		/// <summary>
		/// Owns contextMenuStrip1 and is released in Dispose.
		/// </summary>
		private IContainer components;

		private TabControl tabControl1;

		private TabPage tabPage1;

		private TabPage tabPage2;

		private Label label1;

		/// <summary>
		/// Tab 0 list. Form_cloud_Load clears the placeholder items that InitializeComponent adds,
		/// before any real names arrive.
		/// </summary>
		private CheckedListBox checkedListBox_hakcloud;

		private Button button5;

		private Button button6;

		private Button button4;

		private Button button3;

		private Button button2;

		/// <summary>
		/// Shared upload button below the tabs. tabControl1_SelectedIndexChanged changes its text
		/// per tab and hides it on tab 2.
		/// </summary>
		private Button button1;

		private Label label2;

		/// <summary>
		/// Sits below the tab control and stays visible on every tab. Both upload paths behind
		/// button1 read its check marks.
		/// </summary>
		private CheckedListBox checkedListBox_mycom;

		private PictureBox pictureBox1;

		private PictureBox pictureBox4;

		private Button button9;

		private Button button10;

		private Button button11;

		private Label label4;

		private CheckedListBox checkedListBox_mycloud;

		private Button button14;

		/// <summary>
		/// One menu serves all three tab lists. Each handler picks the list from
		/// tabControl1.SelectedIndex, not from the list that was right-clicked.
		/// </summary>
		private ContextMenuStrip contextMenuStrip1;

		private ToolStripMenuItem 미리보기ToolStripMenuItem;

		private ToolStripMenuItem 삭제ToolStripMenuItem;

		private TabPage tabPage3;

		private Button button13;

		private PictureBox pictureBox5;

		private Button button18;

		private Button button19;

		private Button button20;

		private Label label6;

		/// <summary>
		/// Tab 2 list. It gets no placeholder items, and its select-all and clear-all buttons are
		/// wired by lambdas in InitializeComponent.
		/// </summary>
		private CheckedListBox checkedListBox_hakcloud_lastyear;

		/// <summary>
		/// Up-arrow image beside button1. It is shown and hidden together with that button.
		/// </summary>
		private PictureBox pictureBox2;

		public Form_cloud()
		{
			InitializeComponent();
			// Icon read from smico6.i, relative to the working directory.
			base.Icon = new Icon("smico6.i");
		}

		/// <summary>
		/// The down-arrow image is loaded once and shared by all three download picture boxes.
		/// </summary>
		private void set_image()
		{
			Image image = school_schedule.ss_dlg.img("imag\\downarrow");
			pictureBox5.Image = image;
			pictureBox4.Image = image;
			pictureBox1.Image = image;
			pictureBox2.Image = school_schedule.ss_dlg.img("imag\\uparrow");
			미리보기ToolStripMenuItem.Image = school_schedule.ss_dlg.img("imag\\ActualSizeHS");
			삭제ToolStripMenuItem.Image = school_schedule.ss_dlg.img("imag\\Remove");
		}

		/// <summary>
		/// The six handlers below give select-all and clear-all for tab 0, the local list and tab
		/// 1. Tab 2's pair is wired inline in InitializeComponent.
		/// </summary>
		private void button3_Click(object sender, EventArgs e)
		{
			check_alllist(checkedListBox_hakcloud, true);
		}

		private void button4_Click(object sender, EventArgs e)
		{
			check_alllist(checkedListBox_hakcloud, false);
		}

		private void button6_Click(object sender, EventArgs e)
		{
			check_alllist(checkedListBox_mycom, true);
		}

		private void button5_Click(object sender, EventArgs e)
		{
			check_alllist(checkedListBox_mycom, false);
		}

		private void button10_Click(object sender, EventArgs e)
		{
			check_alllist(checkedListBox_mycloud, true);
		}

		private void button9_Click(object sender, EventArgs e)
		{
			check_alllist(checkedListBox_mycloud, false);
		}

		/// <summary>
		/// Sets every item's check state, which empties or fills CheckedItems for the handlers that
		/// test its count.
		/// </summary>
		private void check_alllist(CheckedListBox cbb, bool checks)
		{
			// With an empty list the loop does nothing, and CheckedItems stays empty.
			for (int i = 0; i < cbb.Items.Count; i++)
			{
				cbb.SetItemChecked(i, checks);
			}
		}

		/// <summary>
		/// Settings are read here because the handlers later build server paths from g_server,
		/// ayear and aban.
		/// </summary>
		private void Form_cloud_Load(object sender, EventArgs e)
		{
			// Clearing removes the placeholder items from InitializeComponent, so no list item is
			// left without a matching file-name entry.
			checkedListBox_hakcloud.Items.Clear();
			checkedListBox_mycloud.Items.Clear();
			checkedListBox_mycom.Items.Clear();
			set_image();
			// Read here, before Shown runs the first server fetch with it.
			g_server = IniControl.getIni(".\\inis.ini", "server", "gedit");
			ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
			aban = IniControl.getIni(".\\usd.ini", "login", "aban");
			// Created up front because Directory.GetFiles in the class-cloud methods throws if the
			// folder is missing.
			if (!Directory.Exists(mydowndir))
			{
				Directory.CreateDirectory(mydowndir);
			}
		}

		/// <summary>
		/// Network loading runs after the window is first shown, so failure popups are placed
		/// against its shown location and size.
		/// </summary>
		private void Form_cloud_Shown(object sender, EventArgs e)
		{
			// true also loads the local list in the same pass, even when the server fetch fails.
			load_hakclouddb_checkedlist(true);
			// Order matters: the current-year list is built from hakcloudfiles before this call
			// replaces that field's contents.
			load_hakclouddb_checkedlist_lastyear();
		}

		/// <summary>
		/// Pushes local class-folder changes to the server as the window closes.
		/// </summary>
		private void Form_cloud_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing is never cancelled here. If the upload fails, upload_mydb shows its own
			// popup and the window still closes.
			if (uploaded_mydb)
			{
				upload_mydb();
			}
		}

		/// <summary>
		/// Refreshes the shared list. load_mycomdb also reloads the local list, which clears its
		/// check marks.
		/// </summary>
		private void load_hakclouddb_checkedlist(bool load_mycomdb)
		{
			// If the login check fails, the method returns before any list box changes, so the
			// local list is not loaded either.
			hakcloudfiles.Clear();
			if (!new smhamsu.Class1().loginuserok())
			{
				return;
			}
			web_hamsu.Form1 form = new web_hamsu.Form1(1);
			// Fetches the names listed in the shared folder 7/ under g_server.
			hakcloudfiles = form.load_filename_from_web(g_server + "7/");
			// Null, or a first entry equal to this marker, means the fetch failed. The local list
			// is still loaded so the window works offline.
			if (hakcloudfiles == null || hakcloudfiles[0] == "ロ")
			{
				if (load_mycomdb)
				{
					load_mycom_checklist();
				}
				show_popup_message("웹서버로부터 자료를 가져오는 데 실패했습니다. 인터넷 연결을 확인하신 후에 다시시도해 보세요.", kjuclass.Form1.image_selection.자료);
				return;
			}
			// One connection is shared by both loaders.
			OleDbConnection oleDbConnection = new OleDbConnection(ConStr);
			oleDbConnection.Open();
			load_hak_checklist(oleDbConnection);
			if (load_mycomdb)
			{
				load_mycom_checklist(oleDbConnection);
			}
			oleDbConnection.Close();
		}

		/// <summary>
		/// Stores its result in hakcloudfiles, replacing the current-year names, because
		/// load_hak_checklist_lastyear matches against that field.
		/// </summary>
		private void load_hakclouddb_checkedlist_lastyear()
		{
			hakcloudfiles_lastyear.Clear();
			if (!new smhamsu.Class1().loginuserok())
			{
				return;
			}
			web_hamsu.Form1 form = new web_hamsu.Form1(1);
			// This flag is the only difference from the current-year fetch. The path is the same
			// 7/ folder.
			form.Ee_lastyear = true;
			hakcloudfiles = form.load_filename_from_web(g_server + "7/");
			// On failure it returns with no popup, and the tab 2 list keeps whatever it already
			// showed.
			if (hakcloudfiles == null || hakcloudfiles[0] == "ロ")
			{
				return;
			}
			OleDbConnection oleDbConnection = new OleDbConnection(ConStr);
			oleDbConnection.Open();
			load_hak_checklist_lastyear(oleDbConnection);
			oleDbConnection.Close();
		}

		/// <summary>
		/// Overload that opens a connection from ConStr for a single call. The other loaders
		/// without a parameter follow the same pattern.
		/// </summary>
		private void load_hak_checklist()
		{
			OleDbConnection oleDbConnection = new OleDbConnection(ConStr);
			oleDbConnection.Open();
			load_hak_checklist(oleDbConnection);
			oleDbConnection.Close();
		}

		/// <summary>
		/// Shows only server files whose name matches a local database entry. Example: local entry
		/// hdb\t1 becomes t1; if the server lists t1, the display name array[1][k] from the same
		/// index is shown. IndexOf takes the first match when a name appears twice.
		/// </summary>
		private void load_hak_checklist(OleDbConnection Conn)
		{
			checkedListBox_hakcloud.Items.Clear();
			hakcloudfiles_checklist.Clear();
			// array[0] holds paths and array[1] display names, aligned by index.
			List<string>[] array = new hmake_hamsu.Form2(1).get_yfilelist(Conn);
			// list has the same indices as array[0], so a match position num also indexes the
			// display names in array[1].
			List<string> list = new List<string>();
			List<string> list2 = array[0];
			for (int i = 0; i < list2.Count; i++)
			{
				string item = list2[i];
				list.Add(System.IO.Path.GetFileName(item));
			}
			List<string> list3 = hakcloudfiles;
			// Items follow the order of the server listing, not the database order.
			for (int i = 0; i < list3.Count; i++)
			{
				string item = list3[i];
				// List.IndexOf uses exact, case-sensitive string equality, so T1 on the server
				// does not match a local t1.
				int num = list.IndexOf(item);
				if (num != -1)
				{
					checkedListBox_hakcloud.Items.Add(array[1][num]);
					hakcloudfiles_checklist.Add(item);
				}
			}
		}

		private void load_hak_checklist_lastyear()
		{
			OleDbConnection oleDbConnection = new OleDbConnection(ConStr);
			oleDbConnection.Open();
			load_hak_checklist_lastyear(oleDbConnection);
			oleDbConnection.Close();
		}

		/// <summary>
		/// Mirrors load_hak_checklist for tab 2. It reads hakcloudfiles, which holds last-year
		/// names once the last-year loader has run.
		/// </summary>
		private void load_hak_checklist_lastyear(OleDbConnection Conn)
		{
			checkedListBox_hakcloud_lastyear.Items.Clear();
			hakcloudfiles_checklist_lastyear.Clear();
			List<string>[] array = new hmake_hamsu.Form2(1).get_yfilelist(Conn);
			List<string> list = new List<string>();
			List<string> list2 = array[0];
			for (int i = 0; i < list2.Count; i++)
			{
				string item = list2[i];
				list.Add(System.IO.Path.GetFileName(item));
			}
			List<string> list3 = hakcloudfiles;
			for (int i = 0; i < list3.Count; i++)
			{
				string item = list3[i];
				int num = list.IndexOf(item);
				if (num != -1)
				{
					checkedListBox_hakcloud_lastyear.Items.Add(array[1][num]);
					hakcloudfiles_checklist_lastyear.Add(item);
				}
			}
		}

		private void load_mycom_checklist()
		{
			OleDbConnection oleDbConnection = new OleDbConnection(ConStr);
			oleDbConnection.Open();
			load_mycom_checklist(oleDbConnection);
			oleDbConnection.Close();
		}

		/// <summary>
		/// Lists every database entry. The display name and the file name share index i, which
		/// keeps the list-box pairing.
		/// </summary>
		private void load_mycom_checklist(OleDbConnection Conn)
		{
			mycomfiles_checklist.Clear();
			checkedListBox_mycom.Items.Clear();
			hmake_hamsu.Form2 form = new hmake_hamsu.Form2(1);
			List<string>[] array = form.get_yfilelist(Conn);
			// The count comes from array[0]. array[1] must have at least this many entries, or the
			// indexer throws.
			int count = array[0].Count;
			for (int i = 0; i < count; i++)
			{
				checkedListBox_mycom.Items.Add(array[1][i]);
				// Only the file name is kept. Callers rebuild the path with the hdb\\ prefix.
				mycomfiles_checklist.Add(System.IO.Path.GetFileName(array[0][i]));
			}
		}

		private void load_mycloud_checklist()
		{
			OleDbConnection oleDbConnection = new OleDbConnection(ConStr);
			oleDbConnection.Open();
			load_mycloud_checklist(oleDbConnection);
			oleDbConnection.Close();
		}

		/// <summary>
		/// Shows only class-folder files that the local database also lists. Other files in the
		/// folder are not shown but are still uploaded by upload_mydb.
		/// </summary>
		private void load_mycloud_checklist(OleDbConnection Conn)
		{
			mycloudfile_checklist.Clear();
			checkedListBox_mycloud.Items.Clear();
			hmake_hamsu.Form2 form = new hmake_hamsu.Form2(1);
			List<string>[] array = form.get_yfilelist(Conn);
			List<string> list = new List<string>();
			for (int i = 0; i < array[0].Count; i++)
			{
				string item = array[0][i];
				list.Add(System.IO.Path.GetFileName(item));
			}
			// GetFiles throws if mydowndir does not exist. Form_cloud_Load and download_mydb
			// create it first.
			string[] files = Directory.GetFiles(mydowndir);
			for (int i = 0; i < files.Length; i++)
			{
				string text = files[i];
				string fileName = System.IO.Path.GetFileName(text);
				int num = list.IndexOf(fileName);
				if (num != -1)
				{
					checkedListBox_mycloud.Items.Add(array[1][num]);
					// Items follow the directory listing order. The bare name is stored, and later
					// copies rebuild the path from mydowndir.
					mycloudfile_checklist.Add(System.IO.Path.GetFileName(text));
				}
			}
		}

		/// <summary>
		/// Looks up each folder file's display name with a query on hdb rows where ve is '1'.
		/// Several matching rows add several items, and an empty yname adds nothing.
		/// </summary>
		private void load_mycloud_checklist_old(OleDbConnection Conn)
		{
			mycloudfile_checklist.Clear();
			checkedListBox_mycloud.Items.Clear();
			string[] files = Directory.GetFiles(mydowndir);
			foreach (string text in files)
			{
				string fileName = System.IO.Path.GetFileName(text);
				string text2 = "";
				OleDbCommand cmd = new OleDbCommand("Select yname From hdb Where ve = '1' and fname = ?", Conn);
				// OLE DB binds parameters by position, so the single ? takes this value whatever
				// the parameter is named.
				cmd.Parameters.AddWithValue("@fname", fileName);
				OleDbDataReader oleDbDataReader = cmd.ExecuteReader();
				while (oleDbDataReader.Read())
				{
					text2 = oleDbDataReader[0].ToString();
					if (text2 != "")
					{
						checkedListBox_mycloud.Items.Add(text2);
						mycloudfile_checklist.Add(fileName);
					}
				}
				oleDbDataReader.Close();
			}
		}

		/// <summary>
		/// Passes false so the local list and its check marks survive the refresh.
		/// </summary>
		private void button13_Click(object sender, EventArgs e)
		{
			load_hakclouddb_checkedlist(false);
		}

		/// <summary>
		/// Downloads the checked shared items into hdb, overwriting local files with the same name.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			// Tested first, so an empty selection costs no network check and no prompt.
			if (checkedListBox_hakcloud.CheckedItems.Count == 0)
			{
				show_popup_message("먼저 내려 받을 항목을 선택하신 후에 시도해 보세요.", kjuclass.Form1.image_selection.자료);
				return;
			}
			if (!smhamsu.Class1.IsConnectedToInternet())
			{
				show_popup_message("인터넷연결을 확인하신 후에 다시 시도해 보세요.", kjuclass.Form1.image_selection.자료);
				return;
			}
			kjuclass.Form1 form = new kjuclass.Form1(2, true, "선택한 항목을 내려받기 할까요?", "예", "아니오", "취소");
			form.kju_margin_x = 20;
			form.kju_image_view = true;
			form.kju_image_size = new Size(40, 40);
			form.kju_image = kjuclass.Form1.image_selection.업로드;
			form.kju_Parent_location = base.Location;
			form.kju_Parent_size = base.Size;
			form.kju_X_move = -10;
			DialogResult dialogResult = form.ShowDialog();
			// Only No and Cancel stop here; any other result carries on. The same pattern is used
			// for every confirmation below.
			if (dialogResult != DialogResult.Yes)
			{
				if (dialogResult == DialogResult.No)
				{
					return;
				}
				if (dialogResult == DialogResult.Cancel)
				{
					return;
				}
			}
			form.Dispose();
			// The wait cursor is reset on both the failure path and the success path below.
			Cursor = Cursors.WaitCursor;
			if (g_server == "")
			{
				g_server = IniControl.getIni(".\\inis.ini", "server", "gedit");
			}
			// Empties webdown so it holds only this batch. Errors are swallowed.
			try
			{
				Directory.Delete("webdown", true);
				Directory.CreateDirectory("webdown");
			}
			catch
			{
			}
			web_hamsu.Form1 form2 = new web_hamsu.Form1(1);
			List<string> list = new List<string>();
			for (int i = 0; i < checkedListBox_hakcloud.Items.Count; i++)
			{
				if (checkedListBox_hakcloud.GetItemChecked(i))
				{
					// Index i of the list box maps to the same index of hakcloudfiles_checklist.
					string item = hakcloudfiles_checklist[i];
					list.Add(item);
				}
			}
			// The same list is passed as remote and local names, so files keep their server names
			// inside webdown.
			if (!form2.down_file_fromweb(g_server + "7/", ".\\webdown\\", list, list, false, "0"))
			{
				form2.Dispose();
				Cursor = Cursors.Default;
				show_popup_message("선택한 자료를 내려받는 데 실패했습니다. 인터넷 연결을 확인하신 후에 다시 시도해 보세요.", kjuclass.Form1.image_selection.자료);
				return;
			}
			form2.Dispose();
			foreach (string item2 in list)
			{
				// File.Copy overwrites, but it throws if a listed file is missing from webdown or
				// if the hdb folder does not exist.
				System.IO.File.Copy("webdown\\" + item2, "hdb\\" + item2, true);
			}
			// Reload from the database. A copied file only shows if the database lists its name.
			load_mycom_checklist();
			show_popup_message("선택한 자료를 내려받는 데 성공했습니다.", kjuclass.Form1.image_selection.정상처리);
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Upload target depends on the active tab. Tab 2 does nothing, and its button is hidden
		/// there.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			if (tabControl1.SelectedIndex == 0)
			{
				uplod_hakgong();
			}
			else if (tabControl1.SelectedIndex == 1)
			{
				upload_myban();
			}
		}

		/// <summary>
		/// Uploads the checked local files from hdb to the shared store, then refreshes only the
		/// shared list.
		/// </summary>
		private void uplod_hakgong()
		{
			// Same empty-selection guard as the download. The login check comes before the prompt,
			// so a failed login ends this method without showing the prompt.
			if (checkedListBox_mycom.CheckedItems.Count == 0)
			{
				show_popup_message("공유자료방에 올릴 항목을 선택하신 후에 시도해 보세요.", kjuclass.Form1.image_selection.자료);
				return;
			}
			if (!new smhamsu.Class1().loginuserok())
			{
				return;
			}
			kjuclass.Form1 form = new kjuclass.Form1(2, true, "선택한 항목을 학교공유방에 올릴까요?", "예", "아니오", "취소");
			form.kju_margin_x = 20;
			form.kju_image_view = true;
			form.kju_image_size = new Size(40, 40);
			form.kju_image = kjuclass.Form1.image_selection.업로드;
			form.kju_Parent_location = base.Location;
			form.kju_Parent_size = base.Size;
			form.kju_X_move = -10;
			DialogResult dialogResult = form.ShowDialog();
			if (dialogResult != DialogResult.Yes)
			{
				if (dialogResult == DialogResult.No)
				{
					return;
				}
				if (dialogResult == DialogResult.Cancel)
				{
					return;
				}
			}
			form.Dispose();
			List<string> list = new List<string>();
			for (int i = 0; i < checkedListBox_mycom.Items.Count; i++)
			{
				if (checkedListBox_mycom.GetItemChecked(i))
				{
					string item = mycomfiles_checklist[i];
					// Paths relative to the working directory are handed to up_file for the 7/
					// folder.
					list.Add("hdb\\" + item);
				}
			}
			if (g_server == "")
			{
				g_server = IniControl.getIni(".\\inis.ini", "server", "gedit");
			}
			if (new web_hamsu.Form1(1).up_file(g_server + "7/", list, "자료를 올리고 있습니다.", "자료를 성공적으로 올렸습니다."))
			{
				// false keeps the local list and its check marks. Only the shared list is rebuilt
				// to show the upload.
				load_hakclouddb_checkedlist(false);
				show_popup_message("선택한 자료를 성공적으로 올렸습니다.", kjuclass.Form1.image_selection.정상처리);
			}
			else
			{
				show_popup_message("선택한 자료를 올리는 데 실패했습니다. 인터넷연결을 확인하신 후에 다시 시도해보세요.\r\nV3를 사용하신다면 V3의 실시간 검사를 해제하신 후에 다시 시도해 보세요.", kjuclass.Form1.image_selection.만들기);
			}
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Copies into the class folder only. The server upload waits until the form closes,
		/// triggered by uploaded_mydb.
		/// </summary>
		private void upload_myban()
		{
			if (checkedListBox_mycom.CheckedItems.Count == 0)
			{
				show_popup_message("공유자료방에 올릴 항목을 선택하신 후에 시도해 보세요.", kjuclass.Form1.image_selection.자료);
				return;
			}
			if (!new smhamsu.Class1().loginuserok())
			{
				return;
			}
			kjuclass.Form1 form = new kjuclass.Form1(2, true, "선택한 항목을 우리반 자료실에 올릴까요?", "예", "아니오", "취소");
			form.kju_margin_x = 20;
			form.kju_image_view = true;
			form.kju_image_size = new Size(40, 40);
			form.kju_image = kjuclass.Form1.image_selection.업로드;
			form.kju_Parent_location = base.Location;
			form.kju_Parent_size = base.Size;
			form.kju_X_move = -10;
			DialogResult dialogResult = form.ShowDialog();
			if (dialogResult != DialogResult.Yes)
			{
				if (dialogResult == DialogResult.No)
				{
					return;
				}
				if (dialogResult == DialogResult.Cancel)
				{
					return;
				}
			}
			form.Dispose();
			// Copies overwrite same-named files in the class folder. The server archive stays
			// unchanged until FormClosing.
			int count = checkedListBox_mycom.Items.Count;
			for (int i = 0; i < count; i++)
			{
				if (checkedListBox_mycom.GetItemChecked(i))
				{
					string item = mycomfiles_checklist[i];
					System.IO.File.Copy("hdb\\" + item, mydowndir + "\\" + item, true);
				}
			}
			// Set after the copies, so an exception in a copy leaves the flag unchanged.
			uploaded_mydb = true;
			// Rebuilds straight from the folder, with no call to download_mydb.
			load_mycloud_checklist();
			show_popup_message("성공적으로 우리반 자료실에 담았습니다.", kjuclass.Form1.image_selection.정상처리);
		}

		/// <summary>
		/// Copies checked class-folder files into hdb with no network access, overwriting
		/// same-named files.
		/// </summary>
		private void button11_Click(object sender, EventArgs e)
		{
			if (checkedListBox_mycloud.CheckedItems.Count == 0)
			{
				show_popup_message("먼저 내려 받을 항목을 선택하신 후에 시도해 보세요.", kjuclass.Form1.image_selection.자료);
				return;
			}
			List<string> list = new List<string>();
			int count = checkedListBox_mycloud.Items.Count;
			for (int i = 0; i < count; i++)
			{
				if (checkedListBox_mycloud.GetItemChecked(i))
				{
					string item = mycloudfile_checklist[i];
					list.Add(item);
				}
			}
			foreach (string item2 in list)
			{
				// The source is the local mirror, so this reflects the last fetch plus any local
				// changes, with no network access.
				System.IO.File.Copy(mydowndir + "\\" + item2, "hdb\\" + item2, true);
			}
			// Reloading rebuilds the local list, which clears its check marks.
			load_mycom_checklist();
			show_popup_message("선택한 항목을 성공적으로 내려받았습니다.", kjuclass.Form1.image_selection.정상처리);
		}

		/// <summary>
		/// If download_mydb fails, the class list keeps its previous items.
		/// </summary>
		private void load_mycloudlist()
		{
			if (download_mydb())
			{
				load_mycloud_checklist();
			}
		}

		/// <summary>
		/// Returns true once the class folder is usable. Any file already in the folder counts as
		/// fetched, so the server copy is not read again.
		/// </summary>
		private bool download_mydb()
		{
			// Once set, the flag stays set for the life of the form. Every path below that returns
			// true sets it.
			if (down_mydb)
			{
				return true;
			}
			if (Directory.GetFiles(mydowndir).Length > 0)
			{
				down_mydb = true;
				return true;
			}
			if (!smhamsu.Class1.IsConnectedToInternet())
			{
				show_popup_message("인터넷연결이 되지 않아서 우리반 자료를 불러오는 데 실패했습니다.", kjuclass.Form1.image_selection.자료);
				return false;
			}
			// The cursor is reset on every path that returns after this point.
			Cursor = Cursors.WaitCursor;
			if (g_server == "")
			{
				g_server = IniControl.getIni(".\\inis.ini", "server", "gedit");
			}
			// aban is read again together with ayear, and only when ayear is empty.
			if (ayear == "")
			{
				ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
				aban = IniControl.getIni(".\\usd.ini", "login", "aban");
			}
			if (!Directory.Exists(mydowndir))
			{
				Directory.CreateDirectory(mydowndir);
			}
			web_hamsu.Form1 form = new web_hamsu.Form1(1);
			List<string> list = new List<string>();
			// Remote file name for this class under the year folder. upload_mydb writes to the
			// same name.
			list.Add("y_" + aban);
			// Example: with aban 3, the file y_3 is fetched from g_server + ayear + "/" into
			// mydowndir. This call passes true where the shared-store downloads pass false.
			if (!form.down_file_fromweb(g_server + ayear + "/", ".\\" + mydowndir + "\\", list, list, true, "0"))
			{
				form.Dispose();
				Cursor = Cursors.Default;
				// If the remote file exists, the download really failed. If it does not, the class
				// has nothing stored yet, and that is treated as a successful empty fetch.
				if (form.file_exist(g_server + ayear + "/" + list[0]))
				{
					show_popup_message("반자료를 내려받는 데 실패했습니다. 인터넷 연결을 확인하신 후에 다시 시도해 보세요.", kjuclass.Form1.image_selection.자료);
					return false;
				}
				down_mydb = true;
				return true;
			}
			form.Dispose();
			down_mydb = true;
			Cursor = Cursors.Default;
			return true;
		}

		/// <summary>
		/// Returns true when there is nothing to send. An empty folder is never uploaded, so
		/// deleting every item locally leaves the server copy unchanged.
		/// </summary>
		private bool upload_mydb()
		{
			if (!uploaded_mydb)
			{
				return true;
			}
			// GetFiles returns paths that start with mydowndir, and they are passed unchanged to
			// up_file_zip.
			string[] files = Directory.GetFiles(mydowndir);
			if (files.Length == 0)
			{
				return true;
			}
			if (!new smhamsu.Class1().loginuserok(false))
			{
				show_popup_message("올바르게 등록된 사용자가 아니라서 우리반 자료실에 자료를 올리지 못했습니다.\r\n스쿨마스터를 종료한 후에 인터넷연결을 확인하시고 다시 시도해 보세요.", kjuclass.Form1.image_selection.자료);
				return false;
			}
			List<string> fileList = new List<string>(files);
			List<string> value = new List<string>();
			// The one remote name for the zip is the same y_ plus aban name that download_mydb
			// fetches.
			value.Add("y_" + aban);
			if (g_server == "")
			{
				g_server = IniControl.getIni(".\\inis.ini", "server", "gedit");
			}
			if (!new web_hamsu.Form1(1).up_file_zip(g_server + ayear + "/", fileList, "0", value, true, "우리반 자료실에 자료를 올리고 있습니다.", "우리반 자료실에 자료를 성공적으로 올렸습니다."))
			{
				show_popup_message("우리반 자료실에 자료를 올리는 데 실패했습니다. 인터넷연결을 확인하신 후에 다시 시도해 보세요.", kjuclass.Form1.image_selection.자료);
				return false;
			}
			Cursor = Cursors.Default;
			return true;
		}

		/// <summary>
		/// Refresh reads the server only while down_mydb is unset and the folder is empty.
		/// Otherwise it rebuilds from the folder.
		/// </summary>
		private void button14_Click(object sender, EventArgs e)
		{
			load_mycloudlist();
		}

		/// <summary>
		/// Class-cloud loading is tied to clicks on the tab strip. SelectedIndexChanged only
		/// updates the upload button.
		/// </summary>
		private void tabControl1_Click(object sender, EventArgs e)
		{
			if (tabControl1.SelectedIndex == 1)
			{
				load_mycloudlist();
			}
		}

		/// <summary>
		/// Preview uses the highlighted item (SelectedIndex), not the checked ones.
		/// </summary>
		private void 미리보기ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Each branch maps the highlighted index to its parallel file-name list. Nothing
			// happens when no item is highlighted.
			if (tabControl1.SelectedIndex == 1)
			{
				int selectedIndex = checkedListBox_mycloud.SelectedIndex;
				if (selectedIndex >= 0)
				{
					// The class-tab preview opens the local mirror file, so it needs no network.
					hmake_hamsu.Form3 form = new hmake_hamsu.Form3(mydowndir + "\\" + mycloudfile_checklist[selectedIndex]);
					form.ShowDialog();
					form.Dispose();
					return;
				}
			}
			else if (tabControl1.SelectedIndex == 0)
			{
				int selectedIndex2 = checkedListBox_hakcloud.SelectedIndex;
				if (selectedIndex2 >= 0)
				{
					if (!smhamsu.Class1.IsConnectedToInternet())
					{
						show_popup_message("인터넷이 연결되지 않아 클라우드의 자료에 접근할 수가 없습니다.", kjuclass.Form1.image_selection.만들기);
						return;
					}
					string item = hakcloudfiles_checklist[selectedIndex2];
					web_hamsu.Form1 form2 = new web_hamsu.Form1(1);
					// Fetched into webdown without clearing it first. The previewed file stays
					// there.
					if (form2.down_one_file_fromweb(g_server + "7/", ".\\webdown\\", item, item, false, "0"))
					{
						hmake_hamsu.Form3 form3 = new hmake_hamsu.Form3("webdown\\" + item);
						form3.ShowDialog();
						form3.Dispose();
						return;
					}
					show_popup_message("선택한 항목에 접속하는 데 실패했습니다.\r\n인터넷 연결을 확인하신 후에 다시 시도해 보세요.", kjuclass.Form1.image_selection.만들기);
					return;
				}
			}
			else if (tabControl1.SelectedIndex == 2)
			{
				int selectedIndex3 = checkedListBox_hakcloud_lastyear.SelectedIndex;
				if (selectedIndex3 >= 0)
				{
					if (!smhamsu.Class1.IsConnectedToInternet())
					{
						show_popup_message("인터넷이 연결되지 않아 클라우드의 자료에 접근할 수가 없습니다.", kjuclass.Form1.image_selection.만들기);
						return;
					}
					string item2 = hakcloudfiles_checklist_lastyear[selectedIndex3];
					web_hamsu.Form1 form4 = new web_hamsu.Form1(1);
					// Same flag and same 7/ path as the last-year listing, so the preview reads
					// the same store the tab 2 list came from.
					form4.Ee_lastyear = true;
					if (form4.down_one_file_fromweb(g_server + "7/", ".\\webdown\\", item2, item2, false, "0"))
					{
						hmake_hamsu.Form3 form5 = new hmake_hamsu.Form3("webdown\\" + item2);
						form5.ShowDialog();
						form5.Dispose();
						return;
					}
					show_popup_message("선택한 항목에 접속하는 데 실패했습니다.\r\n인터넷 연결을 확인하신 후에 다시 시도해 보세요.", kjuclass.Form1.image_selection.만들기);
				}
			}
		}

		private void 삭제ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// On the class tab, deletion only removes local files. Setting uploaded_mydb makes the
			// close-time upload carry it to the server.
			if (tabControl1.SelectedIndex == 1)
			{
				string text = "";
				List<string> list = new List<string>();
				for (int i = 0; i < checkedListBox_mycloud.Items.Count; i++)
				{
					if (checkedListBox_mycloud.GetItemChecked(i))
					{
						// Only the first checked display name is kept, for the single-item prompt
						// below.
						if (text == "")
						{
							text = checkedListBox_mycloud.Items[i].ToString();
						}
						list.Add(mycloudfile_checklist[i]);
					}
				}
				if (list.Count > 0)
				{
					// With one checked item, the prompt names it, using the first checked display
					// name.
					string text2 = "체크된 항목들을";
					if (list.Count == 1)
					{
						text2 = "《" + text + "》을";
					}
					kjuclass.Form1 form = new kjuclass.Form1(2, true, text2 + " 우리반 클라우드에서 삭제할까요?", "예", "아니오", "취소");
					form.kju_margin_x = 20;
					form.kju_image_view = true;
					form.kju_image_size = new Size(40, 40);
					form.kju_image = kjuclass.Form1.image_selection.업로드;
					form.kju_Parent_location = base.Location;
					form.kju_Parent_size = base.Size;
					form.kju_X_move = -10;
					DialogResult dialogResult = form.ShowDialog();
					if (dialogResult != DialogResult.Yes)
					{
						if (dialogResult == DialogResult.No)
						{
							return;
						}
						if (dialogResult == DialogResult.Cancel)
						{
							return;
						}
					}
					form.Dispose();
					foreach (string current in list)
					{
						// File.Delete does not throw when the file is already gone.
						System.IO.File.Delete(System.IO.Path.Combine(mydowndir, current));
					}
					uploaded_mydb = true;
					// Once down_mydb is set, this rebuilds the list from the folder without going
					// to the server.
					load_mycloudlist();
				}
				return;
			}
			if (tabControl1.SelectedIndex == 0)
			{
				string text3 = "";
				List<string> list2 = new List<string>();
				for (int j = 0; j < checkedListBox_hakcloud.Items.Count; j++)
				{
					if (checkedListBox_hakcloud.GetItemChecked(j))
					{
						if (text3 == "")
						{
							text3 = checkedListBox_hakcloud.Items[j].ToString();
						}
						// Names are collected by list index, the same pairing the download uses.
						list2.Add(hakcloudfiles_checklist[j]);
					}
				}
				// Shared-store deletion needs a logged-in user and goes straight to the server.
				if (list2.Count > 0)
				{
					if (!new smhamsu.Class1().loginuserok())
					{
						return;
					}
					string text4 = "체크된 항목들을";
					if (list2.Count == 1)
					{
						text4 = "《" + text3 + "》을";
					}
					kjuclass.Form1 form2 = new kjuclass.Form1(2, true, text4 + " 학교공유 클라우드에서 삭제할까요?", "예", "아니오", "취소");
					form2.kju_margin_x = 20;
					form2.kju_image_view = true;
					form2.kju_image_size = new Size(40, 40);
					form2.kju_image = kjuclass.Form1.image_selection.업로드;
					form2.kju_Parent_location = base.Location;
					form2.kju_Parent_size = base.Size;
					form2.kju_X_move = -10;
					DialogResult dialogResult2 = form2.ShowDialog();
					if (dialogResult2 != DialogResult.Yes)
					{
						if (dialogResult2 == DialogResult.No)
						{
							return;
						}
						if (dialogResult2 == DialogResult.Cancel)
						{
							return;
						}
					}
					form2.Dispose();
					// del_files removes the names from the 7/ folder. On success only the shared
					// list is reloaded, so local check marks survive.
					if (new web_hamsu.Form1(1).del_files(g_server + "7/", list2))
					{
						load_hakclouddb_checkedlist(false);
						return;
					}
					show_popup_message("선택한 항목을 클라우드에서 삭제하는 데 실패했습니다.", kjuclass.Form1.image_selection.만들기);
					return;
				}
			}
			else if (tabControl1.SelectedIndex == 2)
			{
				// Last-year items are read-only here.
				show_popup_message("작년 자료는 삭제할 수 없습니다.", kjuclass.Form1.image_selection.자료);
			}
		}

		/// <summary>
		/// One-button notice, positioned against this form.
		/// </summary>
		private void show_popup_message(string aa, kjuclass.Form1.image_selection icon)
		{
			kjuclass.Form1 form = new kjuclass.Form1(1, true, aa, "확 인", "아니오", "취소");
			form.kju_margin_x = 20;
			form.kju_image_view = true;
			form.kju_image_size = new Size(40, 40);
			form.kju_image = icon;
			form.kju_Parent_location = base.Location;
			form.kju_Parent_size = base.Size;
			form.kju_X_move = -10;
			// Shown modally, so the caller continues only after the user closes the notice.
			form.ShowDialog();
			form.Dispose();
		}

		/// <summary>
		/// Tab 2 hides the upload button and its arrow. Tabs 0 and 1 relabel the button for their
		/// target.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			int selectedIndex = tabControl1.SelectedIndex;
			if (selectedIndex != 0)
			{
				if (selectedIndex != 1)
				{
					if (selectedIndex == 2)
					{
						// The chained assignment sets both controls to false in one statement.
						button1.Visible = (pictureBox2.Visible = false);
					}
				}
				else
				{
					button1.Text = "우리반 클라우드에 올리기";
					// Tabs 0 and 1 set Visible to true, which undoes the hide from tab 2.
					button1.Visible = (pictureBox2.Visible = true);
				}
			}
			else
			{
				button1.Text = "학교공유방에 올리기";
				button1.Visible = (pictureBox2.Visible = true);
			}
		}

		/// <summary>
		/// Same flow as button2_Click, but against last year's shared store with Ee_lastyear set.
		/// </summary>
		private void button20_Click(object sender, EventArgs e)
		{
			if (checkedListBox_hakcloud_lastyear.CheckedItems.Count == 0)
			{
				show_popup_message("먼저 내려 받을 항목을 선택하신 후에 시도해 보세요.", kjuclass.Form1.image_selection.자료);
				return;
			}
			if (!smhamsu.Class1.IsConnectedToInternet())
			{
				show_popup_message("인터넷연결을 확인하신 후에 다시 시도해 보세요.", kjuclass.Form1.image_selection.자료);
				return;
			}
			kjuclass.Form1 form = new kjuclass.Form1(2, true, "선택한 항목을 작년 학교공유방에서 내려받기 할까요?", "예", "아니오", "취소");
			form.kju_margin_x = 20;
			form.kju_image_view = true;
			form.kju_image_size = new Size(40, 40);
			form.kju_image = kjuclass.Form1.image_selection.업로드;
			form.kju_Parent_location = base.Location;
			form.kju_Parent_size = base.Size;
			form.kju_X_move = -10;
			DialogResult dialogResult = form.ShowDialog();
			if (dialogResult != DialogResult.Yes)
			{
				if (dialogResult == DialogResult.No)
				{
					return;
				}
				if (dialogResult == DialogResult.Cancel)
				{
					return;
				}
			}
			form.Dispose();
			Cursor = Cursors.WaitCursor;
			if (g_server == "")
			{
				g_server = IniControl.getIni(".\\inis.ini", "server", "gedit");
			}
			try
			{
				Directory.Delete("webdown", true);
				Directory.CreateDirectory("webdown");
			}
			catch
			{
			}
			web_hamsu.Form1 form2 = new web_hamsu.Form1(1);
			// Set before the download, matching the flag the last-year listing used with the same
			// 7/ path.
			form2.Ee_lastyear = true;
			List<string> list = new List<string>();
			for (int i = 0; i < checkedListBox_hakcloud_lastyear.Items.Count; i++)
			{
				if (checkedListBox_hakcloud_lastyear.GetItemChecked(i))
				{
					// Index i of the tab 2 list maps to the same index of
					// hakcloudfiles_checklist_lastyear.
					string item = hakcloudfiles_checklist_lastyear[i];
					list.Add(item);
				}
			}
			if (!form2.down_file_fromweb(g_server + "7/", ".\\webdown\\", list, list, false, "0"))
			{
				form2.Dispose();
				Cursor = Cursors.Default;
				show_popup_message("선택한 자료를 내려받는 데 실패했습니다. 인터넷 연결을 확인하신 후에 다시 시도해 보세요.", kjuclass.Form1.image_selection.자료);
				return;
			}
			form2.Dispose();
			foreach (string item2 in list)
			{
				// Last-year files land in hdb like current-year downloads and overwrite same-named
				// files.
				System.IO.File.Copy("webdown\\" + item2, "hdb\\" + item2, true);
			}
			// A copied file appears in the local list only if the database lists its name.
			load_mycom_checklist();
			show_popup_message("선택한 자료를 내려받는 데 성공했습니다.", kjuclass.Form1.image_selection.정상처리);
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Disposing components releases the context menu. base.Dispose releases the child
		/// controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the tab control, its three pages and the local list below them. Load, Shown and
		/// FormClosing are wired at the end, and Load clears the placeholder items added to three
		/// of the lists here.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			tabControl1 = new TabControl();
			tabPage1 = new TabPage();
			button13 = new Button();
			pictureBox1 = new PictureBox();
			button4 = new Button();
			button3 = new Button();
			button2 = new Button();
			label1 = new Label();
			checkedListBox_hakcloud = new CheckedListBox();
			contextMenuStrip1 = new ContextMenuStrip(components);
			미리보기ToolStripMenuItem = new ToolStripMenuItem();
			삭제ToolStripMenuItem = new ToolStripMenuItem();
			tabPage2 = new TabPage();
			button14 = new Button();
			pictureBox4 = new PictureBox();
			button9 = new Button();
			button10 = new Button();
			button11 = new Button();
			label4 = new Label();
			checkedListBox_mycloud = new CheckedListBox();
			tabPage3 = new TabPage();
			pictureBox5 = new PictureBox();
			button18 = new Button();
			button19 = new Button();
			button20 = new Button();
			label6 = new Label();
			checkedListBox_hakcloud_lastyear = new CheckedListBox();
			button5 = new Button();
			button6 = new Button();
			button1 = new Button();
			label2 = new Label();
			checkedListBox_mycom = new CheckedListBox();
			pictureBox2 = new PictureBox();
			tabControl1.SuspendLayout();
			tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
			contextMenuStrip1.SuspendLayout();
			tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)pictureBox4).BeginInit();
			tabPage3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)pictureBox5).BeginInit();
			((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
			SuspendLayout();
			tabControl1.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			tabControl1.Controls.Add(tabPage1);
			tabControl1.Controls.Add(tabPage2);
			tabControl1.Controls.Add(tabPage3);
			tabControl1.ItemSize = new Size(64, 25);
			tabControl1.Location = new Point(0, 0);
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			tabControl1.Size = new Size(808, 280);
			tabControl1.TabIndex = 0;
			tabControl1.SelectedIndexChanged += new EventHandler(tabControl1_SelectedIndexChanged);
			tabControl1.Click += new EventHandler(tabControl1_Click);
			tabPage1.Controls.Add(button13);
			tabPage1.Controls.Add(pictureBox1);
			tabPage1.Controls.Add(button4);
			tabPage1.Controls.Add(button3);
			tabPage1.Controls.Add(button2);
			tabPage1.Controls.Add(label1);
			tabPage1.Controls.Add(checkedListBox_hakcloud);
			tabPage1.Location = new Point(4, 29);
			tabPage1.Name = "tabPage1";
			tabPage1.Padding = new Padding(3);
			tabPage1.Size = new Size(800, 247);
			tabPage1.TabIndex = 0;
			tabPage1.Text = "  학교 공유 클라우드 ";
			tabPage1.UseVisualStyleBackColor = true;
			button13.BackColor = Color.Azure;
			button13.FlatStyle = FlatStyle.Popup;
			button13.Font = new Font("굴림", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 129);
			button13.Location = new Point(233, 6);
			button13.Margin = new Padding(0);
			button13.Name = "button13";
			button13.Size = new Size(73, 18);
			button13.TabIndex = 27;
			button13.Text = "새로고치기";
			button13.UseVisualStyleBackColor = false;
			button13.Click += new EventHandler(button13_Click);
			pictureBox1.Location = new Point(302, 196);
			pictureBox1.Margin = new Padding(0);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new Size(28, 32);
			pictureBox1.TabIndex = 12;
			pictureBox1.TabStop = false;
			button4.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			button4.FlatStyle = FlatStyle.Popup;
			button4.Font = new Font("굴림", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 129);
			button4.Location = new Point(728, 5);
			button4.Margin = new Padding(0);
			button4.Name = "button4";
			button4.Size = new Size(64, 20);
			button4.TabIndex = 9;
			button4.Text = "전체해제";
			button4.UseVisualStyleBackColor = true;
			button4.Click += new EventHandler(button4_Click);
			button3.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			button3.FlatStyle = FlatStyle.Popup;
			button3.Font = new Font("굴림", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 129);
			button3.Location = new Point(658, 5);
			button3.Margin = new Padding(0);
			button3.Name = "button3";
			button3.Size = new Size(64, 20);
			button3.TabIndex = 8;
			button3.Text = "전체선택";
			button3.UseVisualStyleBackColor = true;
			button3.Click += new EventHandler(button3_Click);
			button2.BackColor = Color.PaleTurquoise;
			button2.FlatStyle = FlatStyle.Popup;
			button2.Location = new Point(333, 196);
			button2.Name = "button2";
			button2.Size = new Size(165, 32);
			button2.TabIndex = 7;
			button2.Text = "자료 내려받기";
			button2.UseVisualStyleBackColor = false;
			button2.Click += new EventHandler(button2_Click);
			label1.AutoSize = true;
			label1.Font = new Font("굴림", 9f, FontStyle.Bold, GraphicsUnit.Point, 129);
			label1.ForeColor = Color.RoyalBlue;
			label1.Location = new Point(8, 9);
			label1.Name = "label1";
			label1.Size = new Size(222, 12);
			label1.TabIndex = 3;
			label1.Text = "< 학교 전체 공유방에 올려진 양식 >";
			checkedListBox_hakcloud.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			checkedListBox_hakcloud.BackColor = Color.PaleTurquoise;
			checkedListBox_hakcloud.CheckOnClick = true;
			checkedListBox_hakcloud.ColumnWidth = 200;
			checkedListBox_hakcloud.ContextMenuStrip = contextMenuStrip1;
			checkedListBox_hakcloud.Font = new Font("굴림", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 129);
			checkedListBox_hakcloud.FormattingEnabled = true;
			checkedListBox_hakcloud.Items.AddRange(new object[]
			{
				"교과진도표",
				"교육과정편제표",
				"수업일수 책정표ㄴㅇㄹㅇㄴㄹㄴㄹㄹㄴㄹㄹㄴㄹㄴㄹ",
				"행사운영계획",
				"시수표",
				"연간시간표",
				"ㄴㅇㄹ",
				"ㄴㅇㄹ",
				"ㄴㅇㄹ",
				"ㅇㄴㄹ",
				"ㅇㄴㄹㅇㄴㄹㅇㄹㄴㅇㄹ"
			});
			checkedListBox_hakcloud.Location = new Point(3, 27);
			checkedListBox_hakcloud.Margin = new Padding(0);
			checkedListBox_hakcloud.MultiColumn = true;
			checkedListBox_hakcloud.Name = "checkedListBox_hakcloud";
			checkedListBox_hakcloud.Size = new Size(794, 154);
			checkedListBox_hakcloud.TabIndex = 2;
			contextMenuStrip1.Items.AddRange(new ToolStripItem[]
			{
				미리보기ToolStripMenuItem,
				삭제ToolStripMenuItem
			});
			contextMenuStrip1.Name = "contextMenuStrip1";
			contextMenuStrip1.Size = new Size(123, 48);
			미리보기ToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
			미리보기ToolStripMenuItem.Name = "미리보기ToolStripMenuItem";
			미리보기ToolStripMenuItem.Size = new Size(122, 22);
			미리보기ToolStripMenuItem.Text = "미리보기";
			미리보기ToolStripMenuItem.Click += new EventHandler(미리보기ToolStripMenuItem_Click);
			삭제ToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
			삭제ToolStripMenuItem.Name = "삭제ToolStripMenuItem";
			삭제ToolStripMenuItem.Size = new Size(122, 22);
			삭제ToolStripMenuItem.Text = "삭제";
			삭제ToolStripMenuItem.Click += new EventHandler(삭제ToolStripMenuItem_Click);
			tabPage2.Controls.Add(button14);
			tabPage2.Controls.Add(pictureBox4);
			tabPage2.Controls.Add(button9);
			tabPage2.Controls.Add(button10);
			tabPage2.Controls.Add(button11);
			tabPage2.Controls.Add(label4);
			tabPage2.Controls.Add(checkedListBox_mycloud);
			tabPage2.Location = new Point(4, 29);
			tabPage2.Name = "tabPage2";
			tabPage2.Padding = new Padding(3);
			tabPage2.Size = new Size(800, 247);
			tabPage2.TabIndex = 1;
			tabPage2.Text = "  우리반 클라우드 ";
			tabPage2.UseVisualStyleBackColor = true;
			button14.BackColor = Color.Azure;
			button14.FlatStyle = FlatStyle.Popup;
			button14.Font = new Font("굴림", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 129);
			button14.Location = new Point(229, 6);
			button14.Margin = new Padding(0);
			button14.Name = "button14";
			button14.Size = new Size(73, 18);
			button14.TabIndex = 28;
			button14.Text = "새로고치기";
			button14.UseVisualStyleBackColor = false;
			button14.Click += new EventHandler(button14_Click);
			pictureBox4.Location = new Point(302, 196);
			pictureBox4.Margin = new Padding(0);
			pictureBox4.Name = "pictureBox4";
			pictureBox4.Size = new Size(28, 32);
			pictureBox4.TabIndex = 24;
			pictureBox4.TabStop = false;
			button9.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			button9.FlatStyle = FlatStyle.Popup;
			button9.Font = new Font("굴림", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 129);
			button9.Location = new Point(728, 5);
			button9.Margin = new Padding(0);
			button9.Name = "button9";
			button9.Size = new Size(64, 20);
			button9.TabIndex = 21;
			button9.Text = "전체해제";
			button9.UseVisualStyleBackColor = true;
			button9.Click += new EventHandler(button9_Click);
			button10.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			button10.FlatStyle = FlatStyle.Popup;
			button10.Font = new Font("굴림", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 129);
			button10.Location = new Point(658, 5);
			button10.Margin = new Padding(0);
			button10.Name = "button10";
			button10.Size = new Size(64, 20);
			button10.TabIndex = 20;
			button10.Text = "전체선택";
			button10.UseVisualStyleBackColor = true;
			button10.Click += new EventHandler(button10_Click);
			button11.BackColor = Color.Azure;
			button11.FlatStyle = FlatStyle.Popup;
			button11.Location = new Point(333, 196);
			button11.Name = "button11";
			button11.Size = new Size(165, 32);
			button11.TabIndex = 19;
			button11.Text = "자료 내려받기";
			button11.UseVisualStyleBackColor = false;
			button11.Click += new EventHandler(button11_Click);
			label4.AutoSize = true;
			label4.Font = new Font("굴림", 9f, FontStyle.Bold, GraphicsUnit.Point, 129);
			label4.ForeColor = Color.RoyalBlue;
			label4.Location = new Point(8, 9);
			label4.Name = "label4";
			label4.Size = new Size(204, 12);
			label4.TabIndex = 15;
			label4.Text = "< 우리반 자료실에 올려진 양식 >";
			checkedListBox_mycloud.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			checkedListBox_mycloud.BackColor = Color.Azure;
			checkedListBox_mycloud.CheckOnClick = true;
			checkedListBox_mycloud.ColumnWidth = 200;
			checkedListBox_mycloud.ContextMenuStrip = contextMenuStrip1;
			checkedListBox_mycloud.Font = new Font("굴림", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 129);
			checkedListBox_mycloud.FormattingEnabled = true;
			checkedListBox_mycloud.Items.AddRange(new object[]
			{
				"교과진도표",
				"교육과정편제표",
				"수업일수 책정표ㄴㅇㄹㅇㄴㄹㄴㄹㄹㄴㄹㄹㄴㄹㄴㄹ",
				"행사운영계획",
				"시수표",
				"연간시간표",
				"ㄴㅇㄹ",
				"ㄴㅇㄹ",
				"ㄴㅇㄹ",
				"ㅇㄴㄹ",
				"ㅇㄴㄹㅇㄴㄹㅇㄹㄴㅇㄹ"
			});
			checkedListBox_mycloud.Location = new Point(3, 27);
			checkedListBox_mycloud.Margin = new Padding(0);
			checkedListBox_mycloud.MultiColumn = true;
			checkedListBox_mycloud.Name = "checkedListBox_mycloud";
			checkedListBox_mycloud.Size = new Size(794, 154);
			checkedListBox_mycloud.TabIndex = 14;
			tabPage3.Controls.Add(pictureBox5);
			tabPage3.Controls.Add(button18);
			tabPage3.Controls.Add(button19);
			tabPage3.Controls.Add(button20);
			tabPage3.Controls.Add(label6);
			tabPage3.Controls.Add(checkedListBox_hakcloud_lastyear);
			tabPage3.Location = new Point(4, 29);
			tabPage3.Name = "tabPage3";
			tabPage3.Size = new Size(800, 247);
			tabPage3.TabIndex = 2;
			tabPage3.Text = " (작년) 학교 공유 클라우드 ";
			tabPage3.UseVisualStyleBackColor = true;
			pictureBox5.Location = new Point(302, 196);
			pictureBox5.Margin = new Padding(0);
			pictureBox5.Name = "pictureBox5";
			pictureBox5.Size = new Size(28, 32);
			pictureBox5.TabIndex = 37;
			pictureBox5.TabStop = false;
			button18.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			button18.FlatStyle = FlatStyle.Popup;
			button18.Font = new Font("굴림", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 129);
			button18.Location = new Point(728, 5);
			button18.Margin = new Padding(0);
			button18.Name = "button18";
			button18.Size = new Size(64, 20);
			button18.TabIndex = 34;
			button18.Text = "전체해제";
			button18.Click += (s, e) => check_alllist(checkedListBox_hakcloud_lastyear, false);
			button18.UseVisualStyleBackColor = true;
			button19.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			button19.FlatStyle = FlatStyle.Popup;
			button19.Font = new Font("굴림", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 129);
			button19.Location = new Point(658, 5);
			button19.Margin = new Padding(0);
			button19.Name = "button19";
			button19.Size = new Size(64, 20);
			button19.TabIndex = 33;
			button19.Text = "전체선택";
			button19.Click += (s, e) => check_alllist(checkedListBox_hakcloud_lastyear, true);
			button19.UseVisualStyleBackColor = true;
			button20.BackColor = Color.PaleTurquoise;
			button20.FlatStyle = FlatStyle.Popup;
			button20.Location = new Point(333, 196);
			button20.Name = "button20";
			button20.Size = new Size(165, 32);
			button20.TabIndex = 32;
			button20.Text = "자료 내려받기";
			button20.UseVisualStyleBackColor = false;
			button20.Click += new EventHandler(button20_Click);
			label6.AutoSize = true;
			label6.Font = new Font("굴림", 9f, FontStyle.Bold, GraphicsUnit.Point, 129);
			label6.ForeColor = Color.RoyalBlue;
			label6.Location = new Point(8, 9);
			label6.Name = "label6";
			label6.Size = new Size(265, 12);
			label6.TabIndex = 29;
			label6.Text = "< (작년) 학교 전체 공유방에 올려진 양식 >";
			checkedListBox_hakcloud_lastyear.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			checkedListBox_hakcloud_lastyear.BackColor = Color.PaleTurquoise;
			checkedListBox_hakcloud_lastyear.CheckOnClick = true;
			checkedListBox_hakcloud_lastyear.ColumnWidth = 200;
			checkedListBox_hakcloud_lastyear.ContextMenuStrip = contextMenuStrip1;
			checkedListBox_hakcloud_lastyear.Font = new Font("굴림", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 129);
			checkedListBox_hakcloud_lastyear.FormattingEnabled = true;
			checkedListBox_hakcloud_lastyear.Location = new Point(3, 27);
			checkedListBox_hakcloud_lastyear.Margin = new Padding(0);
			checkedListBox_hakcloud_lastyear.MultiColumn = true;
			checkedListBox_hakcloud_lastyear.Name = "checkedListBox_hakcloud_lastyear";
			checkedListBox_hakcloud_lastyear.Size = new Size(794, 154);
			checkedListBox_hakcloud_lastyear.TabIndex = 28;
			button5.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			button5.FlatStyle = FlatStyle.Popup;
			button5.Font = new Font("굴림", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 129);
			button5.Location = new Point(732, 300);
			button5.Margin = new Padding(0);
			button5.Name = "button5";
			button5.Size = new Size(64, 20);
			button5.TabIndex = 11;
			button5.Text = "전체해제";
			button5.UseVisualStyleBackColor = true;
			button5.Click += new EventHandler(button5_Click);
			button6.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			button6.FlatStyle = FlatStyle.Popup;
			button6.Font = new Font("굴림", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 129);
			button6.Location = new Point(662, 300);
			button6.Margin = new Padding(0);
			button6.Name = "button6";
			button6.Size = new Size(64, 20);
			button6.TabIndex = 10;
			button6.Text = "전체선택";
			button6.UseVisualStyleBackColor = true;
			button6.Click += new EventHandler(button6_Click);
			button1.BackColor = Color.Khaki;
			button1.FlatStyle = FlatStyle.Popup;
			button1.Location = new Point(337, 286);
			button1.Name = "button1";
			button1.Size = new Size(165, 32);
			button1.TabIndex = 6;
			button1.Text = "학교공유방에 올리기";
			button1.UseVisualStyleBackColor = false;
			button1.Click += new EventHandler(button1_Click);
			label2.AutoSize = true;
			label2.Font = new Font("굴림", 9f, FontStyle.Bold, GraphicsUnit.Point, 129);
			label2.ForeColor = Color.RoyalBlue;
			label2.Location = new Point(12, 305);
			label2.Name = "label2";
			label2.Size = new Size(165, 12);
			label2.TabIndex = 5;
			label2.Text = "< 내 컴퓨터에 있는 양식 >";
			checkedListBox_mycom.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			checkedListBox_mycom.BackColor = Color.Khaki;
			checkedListBox_mycom.CheckOnClick = true;
			checkedListBox_mycom.ColumnWidth = 200;
			checkedListBox_mycom.Font = new Font("굴림", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 129);
			checkedListBox_mycom.FormattingEnabled = true;
			checkedListBox_mycom.Items.AddRange(new object[]
			{
				"교과진도표",
				"교육과정편제표",
				"수업일수 책정표ㄴㅇㄹㅇㄴㄹㄴㄹㄹㄴㄹㄹㄴㄹㄴㄹ",
				"행사운영계획",
				"시수표",
				"연간시간표",
				"ㄴㅇㄹ",
				"ㄴㅇㄹ",
				"ㄴㅇㄹ",
				"ㅇㄴㄹ",
				"ㅇㄴㄹㅇㄴㄹㅇㄹㄴㅇㄹ"
			});
			checkedListBox_mycom.Location = new Point(7, 323);
			checkedListBox_mycom.Margin = new Padding(0);
			checkedListBox_mycom.MultiColumn = true;
			checkedListBox_mycom.Name = "checkedListBox_mycom";
			checkedListBox_mycom.Size = new Size(794, 199);
			checkedListBox_mycom.TabIndex = 4;
			pictureBox2.Location = new Point(306, 285);
			pictureBox2.Margin = new Padding(0);
			pictureBox2.Name = "pictureBox2";
			pictureBox2.Size = new Size(28, 32);
			pictureBox2.TabIndex = 28;
			pictureBox2.TabStop = false;
			AutoScaleDimensions = new SizeF(7f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(808, 528);
			Controls.Add(pictureBox2);
			Controls.Add(tabControl1);
			Controls.Add(checkedListBox_mycom);
			Controls.Add(button5);
			Controls.Add(label2);
			Controls.Add(button6);
			Controls.Add(button1);
			Name = "Form_cloud";
			StartPosition = FormStartPosition.CenterParent;
			Text = "기본 양식 클라우드 공유";
			FormClosing += new FormClosingEventHandler(Form_cloud_FormClosing);
			Load += new EventHandler(Form_cloud_Load);
			Shown += new EventHandler(Form_cloud_Shown);
			tabControl1.ResumeLayout(false);
			tabPage1.ResumeLayout(false);
			tabPage1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
			contextMenuStrip1.ResumeLayout(false);
			tabPage2.ResumeLayout(false);
			tabPage2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)pictureBox4).EndInit();
			tabPage3.ResumeLayout(false);
			tabPage3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)pictureBox5).EndInit();
			((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
