/*
 * Shows and moves data in the school-shared cloud for Form2. A cloud listing of keyヲvalue lines,
 * plus an info string of key to uploaderコtime entries, enables and colours the checkboxes, labels,
 * new-markers and list views. A marker turns red when the cloud time beats the time stored in
 * usd.ini under "webupdown". refreshall resets every control to grey and disabled before it starts
 * the web load. upload_hak_db zips the chosen data into "webup", uploads it and writes the server
 * time back to usd.ini and to the server's info file. The download handler sets ini change flags
 * after a successful download.
 */
namespace dravalio.schoolmaster.cloud_sisuhak_form;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using inicls;

public sealed partial class Form2 : System.Windows.Forms.Form
{
	/// <summary>
	/// Reverses aaaa in place, so the caller's list is changed and rows are added to listView_y and
	/// listView1 in reverse input order. info is split on 'レ' into pieces such as "smmdヲAコ12345",
	/// giving key "smmd" and value "Aコ12345".
	/// </summary>
	private void do_working_threadwork(List<string> aaaa, string info)
	{
		Dictionary<string, string> infoMap = new Dictionary<string, string>();
		if (info != "")
		{
			foreach (string pair in info.Split(new char[1] { 'レ' }))
			{
				string[] keyValue = pair.Split(new char[1] { 'ヲ' });
				// Pieces with no 'ヲ' are skipped, and any text after a second 'ヲ' is dropped. A
				// repeated key makes Dictionary.Add throw; this loop is outside the try, so that
				// exception leaves the method.
				if (keyValue.Length >= 2)
				{
					infoMap.Add(keyValue[0], keyValue[1]);
				}
			}
		}
		smhamsu.Class1 smobj = new smhamsu.Class1();
		aaaa.Reverse();
		// Both stored times are read once before the loop because the "smmd" and "smmd"+ayear
		// branches both compare against them.
		string str_nowtime2 = IniControl.getIni(".\\usd.ini", "webupdown", "smmd");
		string str_nowtimeb2 = IniControl.getIni(".\\usd.ini", "webupdown", "smmd"+ayear);
		foreach (string line in aaaa)
		{
			// The empty catch below drops only the failing line; controls already changed for
			// earlier lines stay changed.
			try
			{
				string[] ar = line.Split(new char[1] { 'ヲ' });
				// Only lines with exactly one 'ヲ' go on.
				if (ar.Length != 2 || ar.Length < 2)
				{
					continue;
				}
				// The unsuffixed school entry shows only its time, with no uploader. It is marked
				// new only when its time beats both the plain and the year-suffixed stored times.
				if (ar[0] == "smmd")
				{
					string entry = "";
					string timeNum = "";
					if (infoMap.TryGetValue(ar[0], out entry))
					{
						string[] parts = entry.Split(new char[1] { 'コ' });
						if (parts.Length >= 2)
						{
							timeNum = parts[1];
						}
					}
					// These boxes are enabled whenever the key is listed, even with no info entry.
					// In that case timeNum stays "" and is still passed to conv_time_from_num3 and
					// to the comparisons.
					checkBox_h1.Enabled = (checkBox_h2.Enabled = (checkBox_h3.Enabled = (checkBox_h6.Enabled = true)));
					label_hm1.ForeColor = Color.Green;
					label_hm1.Text = ": (" + smobj.conv_time_from_num3(timeNum, show_minute: false) + ")";
					label_hm1.Tag = timeNum;
					if (first_is_big_num(timeNum, str_nowtimeb2) 
						&& first_is_big_num(timeNum, str_nowtime2))
					{
						pictureBox_h1.Image = img("imag\\newb");
						checkBox_h1.ForeColor = (checkBox_h2.ForeColor = (checkBox_h3.ForeColor = (checkBox_h6.ForeColor = Color.Red)));
					}
					else
					{
						pictureBox_h1.Image = null;
						checkBox_h1.ForeColor = (checkBox_h2.ForeColor = (checkBox_h3.ForeColor = (checkBox_h6.ForeColor = Color.Blue)));
					}
					continue;
				}
				// Year backup keys carry their time after the first '_'. With no '_', index [1]
				// throws, but the key has already gone into year_backup_smmd before the catch
				// skips the row.
				if (ar[0].Length > 14 && ar[0].StartsWith("ysmmd" + ayear, StringComparison.Ordinal))
				{
					year_backup_smmd.Add(ar[0]);
					string timePart = ar[0].Split(new char[1] { '_' })[1];
					ListViewItem item = new ListViewItem(new string[2]
					{
					smobj.conv_time_from_num3(timePart, show_minute: false),
					ar[0]
					});
					listView_y.Items.Add(item);
					continue;
				}
				// Timetable, suhs and printh for the year share one pattern: show time and
				// uploader, keep the time in Tag, and compare with the usd.ini value stored under
				// the same key.
				if (ar[0] == "timetable" + ayear)
				{
					string key = ar[0];
					string entry = "";
					string uploader = "";
					string timeNum = "";
					if (infoMap.TryGetValue(ar[0], out entry))
					{
						string[] parts = entry.Split(new char[1] { 'コ' });
						if (parts.Length >= 2)
						{
							uploader = parts[0];
							timeNum = parts[1];
						}
					}
					checkBox_y4.Enabled = true;
					label_ym2.Text = ": (" + smobj.conv_time_from_num3(timeNum, show_minute: false) + ") " + uploader;
					label_ym2.ForeColor = Color.Green;
					label_ym2.Tag = timeNum;
					string nowtimeb = IniControl.getIni(".\\usd.ini", "webupdown", key);
					if (first_is_big_num(timeNum, nowtimeb))
					{
						pictureBox_y2.Image = img("imag\\newb");
						checkBox_y4.ForeColor = Color.Red;
					}
					else
					{
						pictureBox_y2.Image = null;
						checkBox_y4.ForeColor = Color.Blue;
					}
					continue;
				}
				if (ar[0] == "suhs" + ayear)
				{
					string key = ar[0];
					string entry = "";
					string uploader = "";
					string timeNum = "";
					if (infoMap.TryGetValue(ar[0], out entry))
					{
						string[] parts = entry.Split(new char[1] { 'コ' });
						if (parts.Length >= 2)
						{
							uploader = parts[0];
							timeNum = parts[1];
						}
					}
					checkBox_y5.Enabled = true;
					label_ym3.Text = ": (" + smobj.conv_time_from_num3(timeNum, show_minute: false) + ") " + uploader;
					label_ym3.ForeColor = Color.Green;
					label_ym3.Tag = timeNum;
					string nowtimeb2 = IniControl.getIni(".\\usd.ini", "webupdown", key);
					if (first_is_big_num(timeNum, nowtimeb2))
					{
						pictureBox_y3.Image = img("imag\\newb");
						checkBox_y5.ForeColor = Color.Red;
					}
					else
					{
						pictureBox_y3.Image = null;
						checkBox_y5.ForeColor = Color.Blue;
					}
					continue;
				}
				if (ar[0] == "printh" + ayear)
				{
					string key = ar[0];
					string entry = "";
					string uploader = "";
					string timeNum = "";
					if (infoMap.TryGetValue(ar[0], out entry))
					{
						string[] parts = entry.Split(new char[1] { 'コ' });
						if (parts.Length >= 2)
						{
							uploader = parts[0];
							timeNum = parts[1];
						}
					}
					checkBox_y6.Enabled = true;
					label_ym4.Text = ": (" + smobj.conv_time_from_num3(timeNum, show_minute: false) + ") " + uploader;
					label_ym4.ForeColor = Color.Green;
					label_ym4.Tag = timeNum;
					string nowtimeb3 = IniControl.getIni(".\\usd.ini", "webupdown", key);
					if (first_is_big_num(timeNum, nowtimeb3))
					{
						pictureBox_y4.Image = img("imag\\newb");
						checkBox_y6.ForeColor = Color.Red;
					}
					else
					{
						pictureBox_y4.Image = null;
						checkBox_y6.ForeColor = Color.Blue;
					}
					continue;
				}
				// The unsuffixed printh is new only when it beats both "printh" and
				// "printh"+ayear. upload_hak_db records its time under the year-suffixed key.
				if (ar[0] == "printh")
				{
					string key = ar[0];
					string entry = "";
					string uploader = "";
					string timeNum = "";
					if (infoMap.TryGetValue(ar[0], out entry))
					{
						string[] parts = entry.Split(new char[1] { 'コ' });
						if (parts.Length >= 2)
						{
							uploader = parts[0];
							timeNum = parts[1];
						}
					}
					checkBox_h4.Enabled = true;
					label_hm4.Text = ": (" + smobj.conv_time_from_num3(timeNum, show_minute: false) + ") " + uploader;
					label_hm4.ForeColor = Color.Green;
					label_hm4.Tag = timeNum;
					string nowtimeb4 = IniControl.getIni(".\\usd.ini", "webupdown", key);
					string nowtimeb5 = IniControl.getIni(".\\usd.ini", "webupdown", key+ayear);
					if (first_is_big_num(timeNum, nowtimeb4)
						&& first_is_big_num(timeNum, nowtimeb5))
					{
						pictureBox_h2.Image = img("imag\\newb");
						checkBox_h4.ForeColor = Color.Red;
					}
					else
					{
						pictureBox_h2.Image = null;
						checkBox_h4.ForeColor = Color.Blue;
					}
					continue;
				}
				// The year entry enables six year checkboxes and compares only against the
				// year-suffixed stored time read before the loop.
				if (ar[0] == "smmd"+ayear)
				{
					string entry = "";
					string uploader = "";
					string timeNum = "";
					if (infoMap.TryGetValue(ar[0], out entry))
					{
						string[] parts = entry.Split(new char[1] { 'コ' });
						if (parts.Length >= 2)
						{
							uploader = parts[0];
							timeNum = parts[1];
						}
					}
					checkBox_y1.Enabled = (checkBox_y2.Enabled = (checkBox_y3.Enabled = (checkBox_y4.Enabled = (checkBox_y4a.Enabled = (checkBox_y7.Enabled = true)))));
					label_ym1.Text = ": (" + smobj.conv_time_from_num3(timeNum, show_minute: false) + ") " + uploader;
					label_ym1.ForeColor = Color.Green;
					label_ym1.Tag = timeNum;
					if (first_is_big_num(timeNum, str_nowtimeb2))
					{
						pictureBox_y1.Image = img("imag\\newb");
						checkBox_y1.ForeColor = (checkBox_y2.ForeColor = (checkBox_y3.ForeColor = (checkBox_y4.ForeColor = (checkBox_y4a.ForeColor = (checkBox_y7.ForeColor = Color.Red)))));
					}
					else
					{
						pictureBox_y1.Image = null;
						checkBox_y1.ForeColor = (checkBox_y2.ForeColor = (checkBox_y3.ForeColor = (checkBox_y4.ForeColor = (checkBox_y4a.ForeColor = (checkBox_y7.ForeColor = Color.Blue)))));
					}
					continue;
				}
				// Needed so Substring(0, 3) below cannot throw on short keys.
				if (ar[0].Length < 3)
				{
					continue;
				}
				// With ban "3": "b_3" fills label_m1a, "b_3_a" goes to the top of listView1, and
				// "ba_3_12345" is appended showing time 12345. Keys for other ban values are
				// ignored.
				if (ar[0].Substring(0, 2) == "b_" || ar[0].Substring(0, 3) == "ba_")
				{
					string key = ar[0];
					if (key == "b_" + ban)
					{
						label_m1a.Text = smobj.conv_time_from_num3(ar[1], show_minute: false);
						label_m1a.ForeColor = Color.Green;
					}
					else if (key == "b_" + ban + "_a")
					{
						ListViewItem item = new ListViewItem(new string[2]
						{
						smobj.conv_time_from_num3(ar[1], show_minute: false),
						key
						});
						listView1.Items.Insert(0, item);
					}
					else
					{
						string[] nameParts = key.Split(new char[1] { '_' });
						if (nameParts.Length == 3 && nameParts[0] == "ba" && nameParts[1] == ban)
						{
							string[] keyParts = ar[0].Split(new char[1] { '_' });
							if (keyParts.Length >= 3)
							{
								ListViewItem item = new ListViewItem(new string[2]
								{
								smobj.conv_time_from_num3(keyParts[2], show_minute: false),
								key
								});
								listView1.Items.Add(item);
							}
						}
					}
				}
			}
			catch
			{
			}
		}
		// This entry comes only from infoMap, not from the cloud listing. It is shown only when
		// info has it with both uploader and time.
		foreach (string name in new string[1] { "0학기-0-창체" })
		{
			string key = name;
			string entry = "";
			string uploader = "";
			string timeNum = "";
			if (!infoMap.TryGetValue(name, out entry))
			{
				continue;
			}
			string[] parts = entry.Split(new char[1] { 'コ' });
			if (parts.Length >= 2)
			{
				uploader = parts[0];
				timeNum = parts[1];
				if (name[0].ToString() == "0")
				{
					checkBox_hc1.Enabled = true;
					label_hm2.Text = ": (" + smobj.conv_time_from_num3(timeNum, show_minute: false) + ") " + uploader;
					label_hm2.ForeColor = Color.Green;
					label_hm2.Tag = timeNum;
					string nowtimeb6 = IniControl.getIni(".\\usd.ini", "webupdown", key);
					if (first_is_big_num(timeNum, nowtimeb6))
					{
						pictureBox_h3.Image = img("imag\\newb");
						checkBox_hc1.ForeColor = Color.Red;
					}
					else
					{
						pictureBox_h3.Image = null;
						checkBox_hc1.ForeColor = Color.Blue;
					}
				}
			}
		}
	}
	/// <summary>
	/// When offline, the method returns before anything is reset, so the previous display stays.
	/// </summary>
	private void refreshall()
	{
		if (!smhamsu.Class1.IsConnectedToInternet())
		{
			show_popup_message("컴퓨터가 인터넷에 연결되지 않아서 클라우드 정보를 가져오지 못했습니다.", kjuclass.Form1.image_selection.plastic_delete_shadow);
			return;
		}
		label_m1a.ForeColor = Color.DimGray;
		label_m1a.Text = "(없음)";
		listView1.Items.Clear();
		year_backup_smmd.Clear();
		listView_y.Items.Clear();
		// Every box starts grey and disabled. Only boxes the load recolours red or blue escape the
		// unchecking at the end.
		CheckBox[] boxes = cb_hw;
		foreach (CheckBox box in boxes)
		{
			box.ForeColor = Color.DimGray;
			box.Enabled = false;
		}
		boxes = cb_yw;
		foreach (CheckBox box in boxes)
		{
			box.ForeColor = Color.DimGray;
			box.Enabled = false;
		}
		Label[] labels = labelarr_h;
		foreach (Label label in labels)
		{
			label.Text = ": (없음)";
		}
		labels = labelarr_y;
		foreach (Label label in labels)
		{
			label.Text = ": (없음)";
		}
		// Only these two markers are cleared here; the other pictureBoxes keep their images until
		// a load line sets them.
		pictureBox_h1.Image = (pictureBox_y1.Image = null);
		start_web_load_thread();
		// Boxes still grey after start_web_load_thread returns are unchecked, so a selection
		// survives only on boxes that were recoloured.
		CheckBox[] boxesToClear = cb_hw;
		foreach (CheckBox box in boxesToClear)
		{
			if (box.ForeColor == Color.DimGray)
			{
				box.Checked = false;
			}
		}
		boxesToClear = cb_yw;
		foreach (CheckBox box in boxesToClear)
		{
			if (box.ForeColor == Color.DimGray)
			{
				box.Checked = false;
			}
		}
	}
	private void button12_Click(object sender, EventArgs e)
	{
		// The panel is reloaded only after a successful upload so the new server times appear.
		if (upload_hak_db(showmessage: true))
		{
			refreshall();
		}
	}
	private bool upload_hak_db(bool showmessage)
	{
		bool result = false;
		// At least one box in cb_hc must be checked before the login check and the confirmation
		// dialog.
		CheckBox[] boxes = cb_hc;
		foreach (CheckBox box in boxes)
		{
			if (box.Checked)
			{
				result = true;
				break;
			}
		}
		if (!result)
		{
			show_popup_message("먼저 올릴 자료를 선택해 주세요.", kjuclass.Form1.image_selection.plastic_delete_shadow);
			return false;
		}
		if (!new smhamsu.Class1().loginuserok())
		{
			return false;
		}
		result = false;
		kjuclass.Form1 confirm = new kjuclass.Form1(2, true, "선택한 자료를 학교공유 클라우드에 올리겠습니까?", "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.center);
		confirm.kju_margin_x = 20;
		confirm.kju_image_view = true;
		confirm.kju_image_size = new Size(40, 40);
		confirm.kju_image = kjuclass.Form1.image_selection.shield_security;
		confirm.kju_Parent_location = base.Location;
		confirm.kju_Parent_size = base.Size;
		confirm.kju_X_move = -10;
		switch (confirm.ShowDialog())
		{
		case DialogResult.Yes:
			break;
		// Returns before the wait cursor is set, so nothing has been deleted or uploaded yet.
		case DialogResult.No:
			return false;
		case DialogResult.Cancel:
			return false;
		}
		confirm.Dispose();
		base.Cursor = Cursors.WaitCursor;
		web_hamsu.Form1 web = new web_hamsu.Form1(1);
		// The server address is read from inis.ini only the first time and then kept in g_server.
		if (g_server == "")
		{
			g_server = IniControl.getIni(".\\inis.ini", "server", "gong_gsisup");
		}
		kju_zip_class.kju_zip kju_zip = new kju_zip_class.kju_zip();
		try
		{
			// webup is rebuilt empty on each upload so only this run's files are sent. Failures
			// here are ignored.
			if (Directory.Exists("webup"))
			{
				Directory.Delete("webup", recursive: true);
			}
			Directory.CreateDirectory("webup");
		}
		catch
		{
		}
		List<string> zipFiles = new List<string>();
		List<string> upNames = new List<string>();
		// upNames and upServers are parallel: entry i of each names one file in webup and the
		// server it goes to.
		List<string> upServers = new List<string>();
		if (checkBox_hccyangsic.Checked)
		{
			zipFiles.Clear();
			// Every file in "hdb" goes into the single archive webup\printh, which is sent to
			// g_server.
			string[] hdbFiles = Directory.GetFiles("hdb");
			foreach (string file in hdbFiles)
			{
				zipFiles.Add(file);
			}
			kju_zip.zip_files(zipFiles, "webup\\printh");
			upNames.Add("printh");
			upServers.Add(g_server);
		}
		string str_time = IniControl.getIni(".\\inis.ini", "server", "gong_time");
		if (checkBox_hcc1.Checked)
		{
			zipFiles.Clear();
			string jname2 = "1학기-0-창체";
			new dravalio.schoolmaster.yeartime_cloudform_changche.form_webserver().set_jindo_apply(jname2, "sj1.mdb");
			string path = Path.Combine("webup", jname2);
			// The semester file is zipped to a '#'-suffixed copy, then the copy replaces the
			// original. The upload name stays jname, and it is sent to the gong_time server.
			kju_zip.zip_files(path, path + "#");
			File.Delete(path);
			File.Move(path + "#", path);
			upNames.Add(jname2);
			upServers.Add(str_time);
		}
		if (checkBox_hcc2.Checked)
		{
			zipFiles.Clear();
			string jname = "2학기-0-창체";
			new dravalio.schoolmaster.yeartime_cloudform_changche.form_webserver().set_jindo_apply(jname, "sj2.mdb");
			string path2 = Path.Combine("webup", jname);
			kju_zip.zip_files(path2, path2 + "#");
			File.Delete(path2);
			File.Move(path2 + "#", path2);
			upNames.Add(jname);
			upServers.Add(str_time);
		}
		// After a successful upload, the server info file is read as "head^time". A time other
		// than "#0" or "ロ" is stored under each uploaded name plus ayear. The rebuilt info from
		// set_upinfo_hakgyo is written back only when it is non-empty.
		if (web.up_file_from_webup(upServers, upNames, "자료를 올리고 있습니다.", "자료를 성공적으로 올렸습니다."))
		{
			string infoHead = "";
			string nowTime = "";
			try
			{
				string web_textfile_nowtimenum = web.get_web_textfile_nowtimenum(g_server + "info");
				string[] infoParts = web_textfile_nowtimenum.Split(new char[1] { '^' });
				if (infoParts.Length == 2)
				{
					if (infoParts[1] != "#0" && infoParts[1] != "ロ")
					{
						nowTime = infoParts[1];
						foreach (string upName in upNames)
						{
							IniControl.setIni(".\\usd.ini", "webupdown", upName+ayear, nowTime);
						}
					}
					if (infoParts[0] != "#0")
					{
						infoHead = infoParts[0];
					}
					string newInfo = set_upinfo_hakgyo(infoHead, nowTime);
					if (newInfo != "")
					{
						web.edit_web_textfile(g_server + "info", newInfo);
					}
				}
			}
			catch
			{
			}
			if (showmessage)
			{
				show_popup_message("선택한 자료를 학교 공유 클라우드에 성공적으로 올렸습니다.");
			}
			result = true;
		}
		else
		{
			if (showmessage)
			{
				show_popup_message("자료를 올리는 데 실패했습니다.   ", kjuclass.Form1.image_selection.error_error);
			}
			result = false;
		}
		// The cursor is restored on both the success and failure paths before returning.
		base.Cursor = Cursors.Default;
		return result;
	}
	private void button_h1_Click(object sender, EventArgs e)
	{
		// cancel_haksadown is cleared before the download so the success message reflects only
		// this run. It is cleared again after use.
		cancel_haksadown = false;
		if (download_hakdb())
		{
			if (cancel_haksadown)
			{
				show_popup_message("학사일정을 제외한 나머지 선택 자료를 성공적으로 내려받았습니다.");
			}
			else
			{
				show_popup_message("선택한 자료를 성공적으로 내려받았습니다.");
			}
			refreshall();
			cancel_haksadown = false;
			// The change flags and the timem note are written only after a successful download.
			IniControl.setIni(".\\setschool.ini", "school", "gydbchanged", "1");
			IniControl.setIni(".\\setschool.ini", "school", "gydbchanged2", "1");
			IniControl.setIni(".\\tempset.ini", "set", "timem", "학교교육과정 내려받은 후");
		}
	}
}
