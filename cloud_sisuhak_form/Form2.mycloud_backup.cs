/*
 * Backs up and restores the signed-in user's data through the cloud and local zip archives. Cloud
 * uploads, downloads and deletions go through helper forms, guarded by a login check and
 * confirmation popups. Restoring from the cloud first takes a local snapshot. backup_db keeps a
 * capped set of timestamped .smbd archives in userdir. backup_db2 writes one archive per marker
 * that the restore path leaves in tempset.ini, then clears the marker. Other members remember the
 * window position in the registry and read a password string from a downloaded file in either of
 * two text formats.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace dravalio.schoolmaster.cloud_sisuhak_form {
	public sealed partial class Form2 : System.Windows.Forms.Form {
		/// <summary>
		/// Loads cloud data after login: when label_m1a does not contain the word for "none" the
		/// user must answer Yes, then a local snapshot is taken and bokwon_cloud_db replaces the
		/// working data.
		/// </summary>
		private void button_md1_Click(object sender, System.EventArgs e) {
			smhamsu.Class1 class1 = new smhamsu.Class1();
			if (!class1.loginuserok()) {
				return;
			}
			if (!label_m1a.Text.Contains("없음")) {
				string text = "클라우드에 저장한 자료를 불러오겠습니까?";
				kjuclass.Form1 form = new kjuclass.Form1(2, true, text, "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.center);
				form.kju_margin_x = 20;
				form.kju_image_view = true;
				form.kju_image_size = new System.Drawing.Size(40, 40);
				form.kju_image = kjuclass.Form1.image_selection.happy;
				form.kju_Parent_location = base.Location;
				form.kju_Parent_size = base.Size;
				form.kju_X_move = -10;
				// The result is read before Dispose, so disposing the dialog cannot affect the
				// decision.
				System.Windows.Forms.DialogResult dialogResult = form.ShowDialog();
				form.Dispose();
				if (dialogResult != System.Windows.Forms.DialogResult.Yes) {
					return;
				}
			}
            // backup_db2 with an empty note reads this marker as the file-name suffix and clears
            // it afterwards, so this snapshot is named after the "before download" text.
            inicls.IniControl.setIni(".\\tempset.ini", "set", "timem", "클라우드에 백업한자료 내려받기 전");
            // The snapshot runs to completion and its form is disposed before bokwon_cloud_db
            // starts, so the archive holds the data as it was before the download.
            Form2 form2 = new Form2(1);
            form2.backup_db2();
            form2.Dispose();
            bokwon_cloud_db();
        }

		/// <summary>
		/// Downloads the cloud backup through db_out_in.Form1, then flags the result for this
		/// form's owner and closes. The "after download" marker is only stored; nothing here calls
		/// backup_db2, so the next backup_db2 call without a note picks it up.
		/// </summary>
		private void bokwon_cloud_db() {
			db_out_in.Form1 form = new db_out_in.Form1(1, base.Location, base.Size);
			form.load_cloudbackdb_copy_ornot(false);
			form.Dispose();
			copy_to_workingdir = true;
            // Assigning DialogResult on a modal form ends ShowDialog; copy_to_workingdir is set
            // first so it is already true when the caller regains control.
            DialogResult = DialogResult.OK;
            inicls.IniControl.setIni(".\\tempset.ini", "set", "timem", "클라우드에 백업한자료 내려받은 후");
            Close();
        }

		/// <summary>
		/// Uploads after login: copy_userdir runs before backupdb_cloud so the upload sees the
		/// current data, and the popup icon follows the boolean result.
		/// </summary>
		private void button_mu1_Click(object sender, System.EventArgs e) {
			smhamsu.Class1 class1 = new smhamsu.Class1();
			if (!class1.loginuserok()) {
				return;
			}
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			new arrange_ending.Form1(1, userdirr).copy_userdir();
			db_out_in.Form1 form = new db_out_in.Form1(1, base.Location, base.Size);
			bool flag = form.backupdb_cloud(false);
			form.Dispose();
			if (flag) {
				// The success text warns that grade data is not stored in the cloud and must be
				// saved to a file; user "교육과정담당자" gets the text without that warning.
				string text = "성공적으로 교육과정자료를 클라우드에 저장시켰습니다.\r\n\r\n<주의!>: 성적관련자료는 클라우드에 저장되지 않습니다. 성적관련자료는 파일로 저장하셔야합니다.";
				if (username == "교육과정담당자") {
					text = "성공적으로 교육과정자료를 클라우드에 저장시켰습니다.";
				}
				show_popup_message(text, kjuclass.Form1.image_selection.happy);
			} else {
				show_popup_message("자료를 클라우드에 저장하는 데 실패했습니다. 인터넷 연결을 확인하신 후 다시시도해 보시기 바랍니다.", kjuclass.Form1.image_selection.angry);
			}
			// Runs after either outcome, so the cloud labels are reloaded even after a failed
			// upload.
			refreshall();
		}

		/// <summary>
		/// Manual local backup: backup_db shows its result popup and asks for a note, then
		/// load_backdb reloads the list of archives.
		/// </summary>
		private void button_mycombackup_Click(object sender, System.EventArgs e) {
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			backup_db(true, true);
			load_backdb();
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Fetches the remote file hak/sihak_pw into .\webdown\ and returns its decoded content.
		/// The result is "ロ" when the remote file does not exist and "ヲ" when it exists but the
		/// download fails, so callers can tell both cases apart from a real value.
		/// </summary>
		public string down_sisuhakwp(web_hamsu.Form1 webham) {
			// The token is built from fixed positions of bibuk, so bibuk needs at least twelve
			// elements or indexing throws.
			string fileToken = bibuk[1] + bibuk[0] + bibuk[5] + bibuk[4] + bibuk[2] + bibuk[7] + bibuk[8] + bibuk[8] + bibuk[10] + bibuk[11];
			if (webham.file_exist("hak/sihak_pw")) {
				if (webham.down_one_file_fromweb("hak/", ".\\webdown\\", "sihak_pw", "sihak_pw", true, fileToken)) {
					string result = get_amfromfile(".\\webdown\\sihak_pw");
					// The local copy is removed right after reading, so only the returned string
					// remains.
					File.Delete(".\\webdown\\sihak_pw");
					return result;
				}
				return "ヲ";
			}
			return "ロ";
		}

		/// <summary>
		/// Same lookup, using a web_hamsu.Form1 created with argument 1.
		/// </summary>
		public string down_sisuhakwp() {
			web_hamsu.Form1 webham = new web_hamsu.Form1(1);
			return down_sisuhakwp(webham);
		}

		/// <summary>
		/// Writes the current format: the fixed five-character prefix followed by juso unchanged,
		/// as UTF-16. For juso "abc" the file holds the prefix plus "abc", and get_amfromfile
		/// returns "abc".
		/// </summary>
		private void make_armh_withhangle(string juso, string filename) {
			if (File.Exists(filename)) {
				File.Delete(filename);
			}
			string value = "ロヲレ98" + juso;
			using (StreamWriter streamWriter = new StreamWriter(filename, append: false, System.Text.Encoding.Unicode)) {
				streamWriter.Write(value);
			}
		}

		/// <summary>
		/// Writes the format that get_amfromstring reads: random filler characters with a
		/// four-character header and each character of juso, shifted by a random amount, inserted
		/// at positions chained through the filler.
		/// </summary>
		private void make_armh_withhangle_old(string juso, string filename) {
			int num = juso.Length + filename.Length + 18058;
			int num2 = 0;
			System.Text.StringBuilder stringBuilder;
			int num3;
			// This switch and the num2 arithmetic that follows only decide which pair of
			// characters goes into header positions 0 and 1; get_amfromstring never reads those
			// two positions.
			switch (num) {
			case 18066: {
				int num7 = num2 - 2;
				int num8 = 704 + num2;
				int num9 = 505 - num2;
				int num10 = 201 + num2;
				int num11 = num9 - num7;
				int value10 = num9 - num2;
				int num12 = num10 + num2;
				int num13 = num8 - num7;
				int num14 = num9 + num7 + num10;
				int num15 = num10 + num8;
				num2 = num11 + value10;
				num2 += num12 - num14;
				num2 += num13 + value10;
				num2 += num11 - num12;
				num2 += num15 + num7;
				num2 += num14 + num12 + value10;
				num2 += num13 + num11 + num15;
				num2 += num11 + num12 + 1400;
				num2 += num14 + num12 + value10;
				num2 += num13 + num11;
				num2 += num11 + num12;
				num2 += num14 + num12 + value10;
				num2 += num13 + num11 - 200;
				num2 += num11 + num12;
				num2 += num14 + num12;
				num2 += num15 + num14 + 670;
				break;
			}
			case 18067: {
				int num4 = num2 - 2;
				int num5 = 704 + num2;
				int num6 = 505 - num2;
				int value11 = 201 + num2;
				int value12 = num6 - num4;
				int value13 = num6 - num2;
				int value14 = value11 + num2;
				int value15 = num5 - num4;
				int value16 = num6 + num4 + value11;
				int num36 = value11 + num5;
				num2 = value12 + value13;
				num2 += value14 - value16;
				num2 += value15 + value12;
				num2 += value15 + value12 - 100;
				num2 += value15 + value13;
				num2 += value12 - value14;
				num2 += num36 + num4;
				num2 += value16 + value14 + value13;
				num2 += value12 + value14;
				num2 += value12 + value14;
				num2 += value16 + value14 + value13;
				num2 += value15 + value12 + num36;
				num2 += value12 + value14 + 1200;
				num2 += value16 + value14 + value13;
				num2 += value16 + value14;
				num2 += num36 + value16 + 630;
				break;
			}
			case 18068: {
				int num16 = num2 - 2;
				int num17 = 704 + num2;
				int num18 = 505 - num2;
				int num19 = 201 + num2;
				int num20 = num18 - num16;
				int value = num18 - num2;
				int num21 = num19 + num2;
				int num22 = num17 - num16;
				int num23 = num18 + num16 + num19;
				int num24 = num19 + num17;
				num2 = num20 + value;
				num2 += num21 - num23;
				num2 += num22 + num20;
				num2 += num20 + num21 + 1600;
				num2 += num23 + num21 + value;
				num2 += num22 + num20 - 300;
				num2 += num22 + value;
				num2 += num20 - num21;
				num2 += num24 + num16;
				num2 += num23 + num21 + value;
				num2 += num20 + num21;
				num2 += num23 + num21;
				num2 += num20 + num21;
				num2 += num23 + num21 + value;
				num2 += num22 + num20 + num24;
				num2 += num24 + num23 + 680;
				break;
			}
			case 18069: {
				int num25 = num2 - 2;
				int num26 = 704 + num2;
				int num27 = 505 - num2;
				int value17 = 201 + num2;
				int num28 = num27 - num25;
				int value18 = num27 - num2;
				int value19 = value17 + num2;
				int num29 = num26 - num25;
				int num30 = num27 + num25 + value17;
				int value20 = value17 + num26;
				num2 = num28 + value18;
				num2 += value19 - num30;
				num2 += num29 + num28;
				num2 += num28 + value19;
				num2 += num28 - value19;
				num2 += value20 + num25;
				num2 += num30 + value19 + value18;
				num2 += num28 + value19;
				num2 += num30 + value19;
				num2 += num30 + value19 + value18;
				num2 += num29 + num28 + value20;
				num2 += num28 + value19 + 1410;
				num2 += num30 + value19 + value18;
				num2 += num29 + num28 - 300;
				num2 += num29 + value18;
				num2 += value20 + num30 + 690;
				break;
			}
			default:
				break;
			}
			stringBuilder = new System.Text.StringBuilder(700);
			System.Random random = new System.Random();
			// The first 60 filler characters lie in 9033..9040 (Next's upper bound is exclusive),
			// so each one, minus 9030, gives a step of 3 to 10 positions.
			for (num3 = 0; num3 < 60; num3++) {
				num2++;
				stringBuilder.Append(System.Convert.ToChar(random.Next(9033, 9041)));
			}
			// For n input characters this adds 2*(5n+61) more filler characters, more than the at
			// most 10 positions each inserted character advances.
			int num37 = juso.Length * 5 + 60;
			for (int i = 0; i <= num37; i++) {
				num2--;
				stringBuilder.Append(System.Convert.ToChar(random.Next(9033, 9123)));
				stringBuilder.Append(System.Convert.ToChar(random.Next(21593, 64204)));
			}
			if (num2 < 9033) {
				num2 = 9033;
				num = 9040;
			} else if (num2 < 9038) {
				num2 = 9035;
				num = 9036;
			} else if (num2 < 9040) {
				num2 = 9037;
				num = 9042;
			} else {
				num2 = 9041;
				num = 9034;
			}
			// The shift, 33..42, is stored as the character at index 2 and added to every input
			// character; with shift 35, 'A' (65) is stored as character 100.
			int num38 = random.Next(33, 43);
			stringBuilder.Insert(0, System.Convert.ToChar(num2));
			stringBuilder.Insert(1, System.Convert.ToChar(num));
			stringBuilder.Insert(2, System.Convert.ToChar(num38));
			// Index 3 stores the input length plus 9030, which the reader uses as its loop count.
			stringBuilder.Insert(3, System.Convert.ToChar(juso.Length + 9030));
			// After the four header inserts, index 4 holds the first filler character, so the
			// first input character goes to 60 plus that character's step, between 63 and 70.
			num3 = System.Convert.ToInt32(stringBuilder[4]) - 9030 + 60;
			int num39 = 4;
			for (int j = 0; j < juso.Length; j++) {
				// Each later character advances by the step read from the next filler character at
				// index 5, 6 and so on. Insert positions only grow, so earlier inserted characters
				// keep their indices and the reader finds them at the same offsets.
				if (num39 != 4) {
					num3 += System.Convert.ToInt32(stringBuilder[num39]) - 9030;
				}
				num37 = System.Convert.ToInt32(juso[j]) + num38;
				stringBuilder.Insert(num3, System.Convert.ToChar(num37));
				num39++;
			}
			// A failed delete is ignored; the writer below opens with append false and overwrites
			// the file anyway.
			if (File.Exists(filename)) {
				try {
					File.Delete(filename);
				} catch {
				}
			}
			using (StreamWriter streamWriter = new StreamWriter(filename, append: false, System.Text.Encoding.Unicode)) {
				streamWriter.Write(stringBuilder.ToString());
			}
		}

		/// <summary>
		/// Reads a UTF-16 file and returns the text after the prefix when the file starts with it,
		/// or else decodes it with get_amfromstring. That method indexes position 4, so anything
		/// without the prefix needs at least five characters.
		/// </summary>
		private string get_amfromfile(string filename) {
			string text = "";
			using (StreamReader streamReader = new StreamReader(filename, System.Text.Encoding.Unicode)) {
				text = streamReader.ReadToEnd();
			}
			if (text.Length >= 5) {
				if (text.Substring(0, 5) == "ロヲレ98") {
					return text.Substring(5);
				}
				return get_amfromstring(text);
			}
			return get_amfromstring(text);
		}

		/// <summary>
		/// Reverses make_armh_withhangle_old: shift from index 2, length from index 3 minus 9030,
		/// first position from index 4 minus 9030 plus 60, then one step per following header
		/// character.
		/// </summary>
		private string get_amfromstring(string armho) {
			string text = armho;
			int num3;
			string text2;
			num3 = System.Convert.ToInt32(text[2]);
			int num37 = System.Convert.ToInt32(text[3]) - 9030;
			text2 = "";
			int num38 = System.Convert.ToInt32(text[4]) - 9030 + 60;
			int num39 = 4;
			for (int i = 0; i < num37; i++) {
				if (num39 != 4) {
					num38 += System.Convert.ToInt32(text[num39]) - 9030;
				}
				// Subtracting the shift restores the original character, for example 100 - 35
				// gives 'A'.
				int value6 = System.Convert.ToInt32(text[num38]) - num3;
				text2 += System.Convert.ToChar(value6).ToString();
				num39++;
			}
			return text2;
		}

		/// <summary>
		/// Shows a modal message box with a single confirm button and the given icon, positioned
		/// from this form's location and size, and disposes it once closed.
		/// </summary>
		private void show_popup_message(string aa, kjuclass.Form1.image_selection icon) {
			kjuclass.Form1 form = new kjuclass.Form1(1, true, aa, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.center);
			form.kju_margin_x = 20;
			form.kju_image_view = true;
			form.kju_image_size = new System.Drawing.Size(40, 40);
			form.kju_image = icon;
			form.kju_Parent_location = base.Location;
			form.kju_Parent_size = base.Size;
			form.kju_X_move = -10;
			form.ShowDialog();
			form.Dispose();
		}

		/// <summary>
		/// Reports whether a sorts after b in List.Sort's default culture-aware string order, not
		/// in numeric order. "error" counts as larger than any other value, two "error" values or
		/// equal strings give false, and ("10", "9") gives false because "10" sorts first.
		/// </summary>
		private bool first_is_big_num(string a, string b) {
			if (b == "error" && a == "error") {
				return false;
			}
			if (a == "error" || b == "error") {
				return true;
			}
			if (a == b) {
				return false;
			}
			List<string> list = new List<string>(2) {
				a,
				b
			};
			list.Sort();
			if (list[0] == b) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Records the hovered label in dell_label, which the delete menu item then acts on, and
		/// highlights only labels that hold data.
		/// </summary>
		private void label_ym1_MouseEnter(object sender, System.EventArgs e) {
			Label label = (Label)sender;
			dell_label = label;
			if (!label.Text.Contains("없음")) {
				label.BackColor = System.Drawing.Color.Khaki;
			}
		}

		private void label_ym1_MouseLeave(object sender, System.EventArgs e) {
			((Label)sender).BackColor = System.Drawing.Color.LemonChiffon;
		}

		/// <summary>
		/// Deletes the cloud file behind the last hovered label. AccessibleName is a path template
		/// in which every "@" becomes ayear, so "A@B" with ayear "Y" becomes "AYB".
		/// </summary>
		private void 삭제하기ToolStripMenuItem_Click(object sender, System.EventArgs e) {
			if (dell_label.Text.Contains("없음")) {
				show_popup_message("클라우드에 올려진 자료가 없습니다.", kjuclass.Form1.image_selection.angry);
				return;
			}
			string dellfile = dell_label.AccessibleName.Replace("@", ayear);
			if (dell_webfile(dellfile)) {
				refreshall();
			}
		}

		/// <summary>
		/// Deletes one cloud file after login, confirmation and, when upyear is "1", an optional
		/// password check. It returns true whenever the file was found, even if deletion then
		/// failed, so the caller refreshes in both cases.
		/// </summary>
		private bool dell_webfile(string dellfile) {
			if (dellfile == "") {
				return false;
			}
			smhamsu.Class1 class1 = new smhamsu.Class1();
			if (!class1.loginuserok()) {
				return false;
			}
			string text = "선택하신 자료를 삭제하시겠습니까?";
			kjuclass.Form1 form = new kjuclass.Form1(2, true, text, "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.center);
			form.kju_margin_x = 20;
			form.kju_image_view = true;
			form.kju_image_size = new System.Drawing.Size(40, 40);
			form.kju_image = kjuclass.Form1.image_selection.bug;
			form.kju_Parent_location = base.Location;
			form.kju_Parent_size = base.Size;
			form.kju_X_move = -10;
			System.Windows.Forms.DialogResult dialogResult = form.ShowDialog();
			if (dialogResult != System.Windows.Forms.DialogResult.Yes) {
				return false;
			}
			form.Dispose();
			if (inicls.IniControl.getIni(".\\sett.ini", "set", "upyear") == "1") {
				// The result follows the same convention as down_sisuhakwp: "ヲ" means the
				// connection failed, and "ロ" or empty means no password is set, so no password is
				// asked.
				string text2 = new sm_main.Form_haksa(1).down_sisuhakwp();
				if (text2 == "ヲ") {
					show_popup_message("클라우드에 접속하는데 실패했습니다. 인터넷 연결을 확인 후 다시 시도해보세요.", kjuclass.Form1.image_selection.sad);
					base.Cursor = System.Windows.Forms.Cursors.Default;
					return false;
				}
				// Nonzero: cancelling or failing the password dialog ends the deletion before
				// anything is removed.
				if (text2 != "ロ" && text2 != "" && ((Form)new pw_sisuhak.Form1(text2)).ShowDialog() != System.Windows.Forms.DialogResult.Yes) {
					base.Cursor = System.Windows.Forms.Cursors.Default;
					return false;
				}
			}
			web_hamsu.Form1 form2 = new web_hamsu.Form1();
			string text3 = g_server;
			// File names containing the word for "semester" live on the server named by gong_time
			// in inis.ini instead of g_server.
			if (dellfile.Contains("학기")) {
				text3 = inicls.IniControl.getIni(".\\inis.ini", "server", "gong_time");
			}
			if (form2.file_exist(text3 + dellfile)) {
				if (form2.del_file(text3, dellfile)) {
					show_popup_message("선택한 자료를 성공적으로 삭제했습니다.", kjuclass.Form1.image_selection.happy);
					if (dellfile.Contains("학기")) {
						// After a semester file is removed, the info file on g_server is read and
						// split on '^'. It is rewritten only when there are exactly two parts, the
						// first is not "#0", and dell_upinfo returns non-empty text for that first
						// part.
						string[] array = form2.get_web_textfile_nowtimenum(g_server + "info").Split('^');
						if (array.Length == 2 && array[0] != "#0") {
							string upcont = array[0];
							string text4 = dell_upinfo(upcont, dellfile);
							if (text4 != "") {
								form2.edit_web_textfile(g_server + "info", text4);
							}
						}
					}
				} else {
					show_popup_message("선택한 자료를 삭제하는 데 실패했습니다.", kjuclass.Form1.image_selection.sad);
				}
			} else {
				show_popup_message("클라우드에 올려진 자료가 없습니다.", kjuclass.Form1.image_selection.happy);
				return false;
			}
			return true;
		}

		private void button1_Click(object sender, System.EventArgs e) {
			listView_y.Visible = true;
		}

		/// <summary>
		/// Saves the window position as DWORD values under RegSetting in HKCU. A minimized form
		/// reports an off-screen location, so nothing is saved then, and any registry error is
		/// swallowed.
		/// </summary>
		private void save_regi() {
            if (WindowState == FormWindowState.Minimized) {
                return;
            }
            try {
                Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(RegSetting, writable: true);
                if (registryKey == null) {
                    registryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegSetting);
                }
                int value = 10;
                int value2 = 10;
                try {
                    value = base.Location.X;
                    value2 = base.Location.Y;
                } catch {
                    value = 10;
                    value2 = 10;
                }
                registryKey.SetValue("positionX", value, Microsoft.Win32.RegistryValueKind.DWord);
                registryKey.SetValue("positionY", value2, Microsoft.Win32.RegistryValueKind.DWord);
                registryKey.Close();
            } catch {
            }
        }

		/// <summary>
		/// Restores the saved position only when both values are positive and inside the primary
		/// screen; otherwise the form centres on its parent.
		/// </summary>
		private void load_regi() {
			Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(RegSetting);
			if (registryKey != null) {
				int width = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
				int height = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
				try {
					int num = 10;
					int num2 = 10;
					string text = registryKey.GetValue("positionX").ToString();
					string text2 = registryKey.GetValue("positionY").ToString();
					// Values of five or more characters are not parsed and 10 is kept; X above
					// 1200 or Y above 800 also fall back to 10, so 1500 becomes 10.
					if (text.Length < 5 && text2.Length < 5) {
						num = int.Parse(text);
						num2 = int.Parse(text2);
					}
					if (num > 1200) {
						num = 10;
					}
					if (num2 > 800) {
						num2 = 10;
					}
					if (num < width && num2 < height && num > 0 && num2 > 0) {
						base.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
						base.Location = new System.Drawing.Point(num, num2);
					} else {
						base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
					}
				} catch {
				}
				registryKey.Close();
			}
		}

		/// <summary>
		/// Backup with popups but no note prompt.
		/// </summary>
		public void backup_db() {
			backup_db(showmessage: true);
		}

		public void backup_db(bool showmessage) {
			backup_db(showmessage, false);
		}

		/// <summary>
		/// Zips the user's files into a new timestamped .smbd archive in userdir, keeping at most
		/// 365 archives.
		/// </summary>
		public void backup_db(bool showmessage, bool show_comment) {
			if (userdir == "") {
				set_userdir();
			}
			int num = 365;
			string[] files = Directory.GetFiles(userdir, "*.smbd");
			// The lowest-sorting file names are treated as the oldest; with 370 archives, 6 are
			// deleted, leaving 364 before the new one makes 365.
			if (files.Length >= num) {
				List<string> list = new List<string>();
				string[] array = files;
				foreach (string fileName in array) {
					string fileName2 = Path.GetFileName(fileName);
					list.Add(fileName2);
				}
				list.Sort();
				int num2 = files.Length - num + 1;
				for (int j = 0; j < num2; j++) {
					File.Delete(Path.Combine(userdir, list[j]));
				}
			}
			System.DateTime now = System.DateTime.Now;
			string[] obj = new string[12]
			{
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null
			};
			int year = now.Year;
			obj[0] = year.ToString();
			obj[1] = "_";
			obj[2] = two_out(now.Month);
			obj[3] = "_";
			obj[4] = two_out(now.Day);
			obj[5] = "_";
			obj[6] = two_out(now.Hour);
			obj[7] = "_";
			obj[8] = two_out(now.Minute);
			obj[9] = "_";
			obj[10] = two_out(now.Second);
			obj[11] = ".smbd";
			// The name is year_MM_dd_HH_mm_ss.smbd, built from two_out parts.
			string text = string.Concat(obj);
			if (show_comment) {
				pop_backupdb_comment pop_backupdb_comment = new pop_backupdb_comment();
				string[] obj2 = new string[11]
				{
					"◈ ",
					null,
					null,
					null,
					null,
					null,
					null,
					null,
					null,
					null,
					null
				};
				year = now.Year;
				obj2[1] = year.ToString();
				obj2[2] = "년 ";
				obj2[3] = two_out(now.Month);
				obj2[4] = "월 ";
				obj2[5] = two_out(now.Day);
				obj2[6] = "일 ";
				obj2[7] = two_out(now.Hour);
				obj2[8] = "시 ";
				obj2[9] = two_out(now.Minute);
				obj2[10] = "분:";
				pop_backupdb_comment.mmdd = string.Concat(obj2);
				pop_backupdb_comment.ShowDialog();
				string text2 = pop_backupdb_comment.Nae.Trim();
				// A non-empty note is added before the extension, giving
				// year_MM_dd_HH_mm_ss_note.smbd.
				if (text2 != "") {
					text = text.Replace(".smbd", "") + "_" + text2 + ".smbd";
				}
			}
			new arrange_ending.Form1(1, userdirr).copy_userdir();
			// Files are taken from userdirr, a relative path, and prefixed with the current
			// directory so the zip gets full paths; the archive itself goes into userdir.
			string[] files2 = Directory.GetFiles(userdirr);
			string text3 = Directory.GetCurrentDirectory() + "\\";
			for (int i = 0; i < files2.Length; i++) {
				files2[i] = text3 + files2[i];
			}
			// The key of mycom_db_bokwon, which restores these backups.
			string[] aa = { "zip", "PLACEHOLDER", "key", "_" };
			string token = aa[0] + aa[2] + aa[1] + aa[3] + aa[2] + aa[1] + aa[3];
			// A failure produces no popup when showmessage is false, so the outcome is then
			// silent.
			if (new kju_zip_class.kju_zip().zip_files(files2, userdir + "\\" + text, token)) {
				if (showmessage) {
					show_popup_message("데이터를 백업하였습니다.", kjuclass.Form1.image_selection.happy);
				}
			} else if (showmessage) {
				show_popup_message("데이터를 백업하는데 실패했습니다.", kjuclass.Form1.image_selection.sad);
			}
		}

		/// <summary>
		/// Snapshot named after the marker in tempset.ini, saved with the .smbd extension.
		/// </summary>
		public void backup_db2() {
			backup_db2("", false);
		}

		/// <summary>
		/// Writes one zip per call into backup_db2\&lt;login user&gt;. It does nothing when
		/// timebackup in usd.ini is "0", or when no note is given and the tempset.ini marker is
		/// empty or "error". Because the marker is cleared at the end, a second call without a new
		/// marker does nothing.
		/// </summary>
		public void backup_db2(string nae, bool tempsave) {
			if (!(inicls.IniControl.getIni(".\\usd.ini", "setting", "timebackup") == "0")) {
				string text = nae;
				if (text == "") {
					text = inicls.IniControl.getIni(".\\tempset.ini", "set", "timem");
					if (text == "" || text == "error") {
						return;
					}
				}
				string text2 = ".smbd";
				if (tempsave) {
					text2 = ".smbda";
				}
				System.DateTime now = System.DateTime.Now;
				// The name is year_MM_dd_HH_mm_ss_<note><extension>, with .smbda instead of .smbd
				// when tempsave is true.
				string text3 = now.Year.ToString() + "_" + two_out(now.Month) + "_" + two_out(now.Day) + "_" + two_out(now.Hour) + "_" + two_out(now.Minute) + "_" + two_out(now.Second) + "_" + text + text2;
				string text4 = inicls.IniControl.getIni(".\\usd.ini", "login", "user");
				string text5 = Path.Combine("backup_db2", text4);
				if (!Directory.Exists(text5)) {
					Directory.CreateDirectory(text5);
				}
				new arrange_ending.Form1(1, text4).copy_userdir();
				string[] files = Directory.GetFiles(text4);
				string text6 = Directory.GetCurrentDirectory() + "\\";
				for (int i = 0; i < files.Length; i++) {
					// The first file that is_worm_birus flags stops the backup with a warning; no
					// archive is written and the marker is left in place.
					if (is_worm_birus(files[i])) {
						show_popup_message("선생님의 자료가 랜섬 바이러스에 감염되었습니다. 바이러스 치료를 하시기 바랍니다.", kjuclass.Form1.image_selection.angry);
						return;
					}
					files[i] = text6 + files[i];
				}
				string token = "ZIP_PASSWORD_PLACEHOLDER";
				// The zip result is not checked; the marker below is cleared whether or not the
				// archive was written.
				new kju_zip_class.kju_zip().zip_files(files, text5 + "\\" + text3, token);
				inicls.IniControl.setIni(".\\tempset.ini", "set", "timem", "");
			}
		}
	}
}
