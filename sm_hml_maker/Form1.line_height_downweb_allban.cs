/*
 * Supplies Form1 with row-height arithmetic, helpers for 'も'-separated text, grid export, and the
 * download of per-class database files into the allban folder. downweb_allbandb is the main path.
 * It checks registration and connectivity, reads the class list per grade, and builds four
 * parallel lists indexed by class. It can narrow those lists through a selection dialog, downloads
 * the files once per sj1.ini flag, and overwrites the logged-in user's own class entry with a zip
 * of their local folder via copy_myban_db_to_allban. The returned keys name the files under
 * allban.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.sm_hml_maker
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Keeps, from each run of ten consecutive 'も'-separated fields, only the first max fields,
		/// for at most five runs (fifty fields); each kept field is followed by 'も'. With max 6 and
		/// twelve fields, fields 0–5 are kept, 6–9 dropped, and 10–11 kept. Any exception, such as
		/// a null input, yields whatever was built so far.
		/// </summary>
		private string cut_6max(string aa, int max)
		{
			string text = "";
			try
			{
				int num = 0;
				string[] array = aa.Split(new char[]
				{
					'も'
				});
				for (int i = 0; i < 5; i++)
				{
					for (int j = 0; j < 10; j++)
					{
						if (array.Length > num)
						{
							if (j < max)
							{
								text = text + array[num] + "も";
							}
							num++;
							// The break leaves only the inner loop; later outer passes add nothing
							// because the length test above fails.
							if (num >= array.Length)
							{
								break;
							}
						}
					}
				}
			}
			catch
			{
			}
			return text;
		}

		/// <summary>
		/// Shows a modal one-button dialog and disposes it once closed. When parentsize is set, it
		/// is centred on the stored pplocation and ppsize rather than on this form's top-level
		/// window.
		/// </summary>
		private void show_popup_message(string aa, kjuclass.Form1.image_selection icon)
		{
			kjuclass.Form1 form = new kjuclass.Form1(1, true, aa, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.중간정렬);
			form.kju_margin_x = 20;
			form.kju_image_view = true;
			form.kju_image_size = new Size(40, 40);
			form.kju_image = icon;
			if (this.parentsize)
			{
				form.kju_Parent_location = this.pplocation;
				form.kju_Parent_size = this.ppsize;
			}
			else
			{
				form.kju_Parent_location = base.TopLevelControl.Location;
				form.kju_Parent_size = base.TopLevelControl.Size;
			}
			form.kju_X_move = -10;
			form.ShowDialog();
			form.Dispose();
		}

		/// <summary>
		/// Maps a Korean weekday to 0 for Monday through 5 for Saturday; any other input, including
		/// Sunday, empty or null, gives 6.
		/// </summary>
		private int yuil_index_mon(string n)
		{
			if (n == "월")
			{
				return 0;
			}
			if (n == "화")
			{
				return 1;
			}
			if (n == "수")
			{
				return 2;
			}
			if (n == "목")
			{
				return 3;
			}
			if (n == "금")
			{
				return 4;
			}
			if (n == "토")
			{
				return 5;
			}
			return 6;
		}

		/// <summary>
		/// Turns the nayoung value for the given shmd into vertical text with one character per
		/// line. Only the last row read counts, spaces are removed, and at most eight characters
		/// are kept. Names shorter than four characters get a blank line between characters, so
		/// "가나다" becomes "가\r\n\r\n나\r\n\r\n다".
		/// </summary>
		private string get_hgtname(string md, OleDbConnection Conn_smmd)
		{
			string text = "";
			OleDbCommand oleDbCommand = new OleDbCommand("Select nayoung From huhangsa Where shmd = ?", Conn_smmd);
			oleDbCommand.Parameters.AddWithValue("?", md ?? "");
			OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
			while (oleDbDataReader.Read())
			{
				text = oleDbDataReader[0].ToString().Replace(" ", "");
			}
			oleDbDataReader.Close();
			// Truncation happens before the separator choice, so a long name always uses single
			// line breaks.
			if (text.Length > 8)
			{
				text = text.Substring(0, 8);
			}
			if (text == "")
			{
				return "";
			}
			string text2 = "";
			string text3 = "\r\n";
			if (text.Length < 4)
			{
				text3 = "\r\n\r\n";
			}
			for (int i = 0; i < text.Length; i++)
			{
				text2 = text2 + text[i].ToString() + text3;
			}
			// Trailing separators are trimmed in \n, \r order twice so that both the single and
			// the double break are removed.
			return text2.TrimEnd(new char[]
			{
				'\n'
			}).TrimEnd(new char[]
			{
				'\r'
			}).TrimEnd(new char[]
			{
				'\n'
			}).TrimEnd(new char[]
			{
				'\r'
			});
		}

		/// <summary>
		/// Returns the extra height a row of linenum lines needs beyond a single line, derived from
		/// measured heights for one, two and three lines. With heights 100, 150 and 190 and linenum
		/// 4, the second line adds 50 and each further line adds 40, so the result is 50 + 2×40 =
		/// 130.
		/// </summary>
		private int get_only_anurri_autofix(int linenum, int height1, int height2, int height3)
		{
			int num = height2 - height1;
			int num2 = height3 - height2;
			if (linenum < 2)
			{
				return 0;
			}
			if (linenum == 2)
			{
				return num;
			}
			int num3 = (linenum - 2) * num2;
			return num + num3;
		}

		/// <summary>
		/// Takes the step sizes directly: the second line adds enu2 and each line after it adds
		/// enu3; one line or fewer adds nothing.
		/// </summary>
		private int get_line_anurri_height(int linenum, int enu2, int enu3)
		{
			if (linenum < 2)
			{
				return 0;
			}
			if (linenum == 2)
			{
				return enu2;
			}
			int num = (linenum - 2) * enu3;
			return enu2 + num;
		}

		/// <summary>
		/// Same as the three-argument overload plus the base height gibon, so linenum 3 with gibon
		/// 100, enu2 50 and enu3 40 gives 190.
		/// </summary>
		private int get_line_anurri_height(int linenum, int gibon, int enu2, int enu3)
		{
			if (linenum < 2)
			{
				return gibon;
			}
			if (linenum == 2)
			{
				return gibon + enu2;
			}
			int num = (linenum - 2) * enu3;
			return gibon + enu2 + num;
		}

		/// <summary>
		/// Absolute-height version of get_only_anurri_autofix: the result equals height2 at two
		/// lines and height3 at three lines, then grows by height3 − height2 per extra line.
		/// </summary>
		private int get_line_height_autofix(int linenum, int gibon, int height2, int height3)
		{
			int num = height2 - gibon;
			int num2 = height3 - height2;
			if (linenum < 2)
			{
				return gibon;
			}
			if (linenum == 2)
			{
				return gibon + num;
			}
			int num3 = (linenum - 2) * num2;
			return gibon + num + num3;
		}

		/// <summary>
		/// Sums the extra height of every row in nn. Each row is split into cells on 'も', each
		/// cell's line count is its number of '\r'-separated parts, and the tallest cell decides
		/// the row. A row whose tallest cell has three lines adds enu2 + enu3, and single-line rows
		/// add nothing.
		/// </summary>
		private int get_line_anurri_height(List<string> nn, int enu2, int enu3)
		{
			int num = 0;
			using (List<string>.Enumerator enumerator = nn.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					string text = enumerator.Current;
					int num2 = 0;
					foreach (string text2 in text.Split(new char[]
					{
						'も'
					}))
					{
						string[] array = text2.Split(new char[]
						{
							'\r'
						});
						if (array.Length > num2)
						{
							num2 = array.Length;
						}
					}
					if (num2 == 2)
					{
						num += enu2;
					}
					else if (num2 >= 3)
					{
						num += enu2;
						int num3 = num2 - 2;
						num += num3 * enu3;
					}
				}
			}
			return num;
		}

		/// <summary>
		/// Subtracts the head and tail sizes from a fixed total plus 1366; garo selects the smaller
		/// of the two totals.
		/// </summary>
		private int get_table_max_height(int head, int tail, bool garo)
		{
			if (garo)
			{
				return 43624 - head + 1366 - tail;
			}
			return 67624 - head + 1366 - tail;
		}

		/// <summary>
		/// Variant where the first two lines are free: the third line adds enu2 and each line after
		/// it adds enu3.
		/// </summary>
		private int get_line_anurri_height3(int linenum, int enu2, int enu3)
		{
			if (linenum < 3)
			{
				return 0;
			}
			if (linenum == 3)
			{
				return enu2;
			}
			int num = (linenum - 3) * enu3;
			return enu2 + num;
		}

		/// <summary>
		/// Decrements a numeric string, so "5" becomes "4". Empty stays empty, and text that
		/// int.Parse rejects, including values outside the int range, is returned unchanged.
		/// </summary>
		private string fix_m1(string nn)
		{
			if (nn == "")
			{
				return "";
			}
			string result;
			try
			{
				int num = int.Parse(nn) - 1;
				result = num.ToString();
			}
			catch
			{
				result = nn;
			}
			return result;
		}

		/// <summary>
		/// Increment counterpart of fix_m1, with the same handling of empty and unparsable input.
		/// </summary>
		private string fix_p1(string nn)
		{
			if (nn == "")
			{
				return "";
			}
			string result;
			try
			{
				int num = int.Parse(nn) + 1;
				result = num.ToString();
			}
			catch
			{
				result = nn;
			}
			return result;
		}

		/// <summary>
		/// When true, downweb_allbandb suppresses all of its pop-ups and dialogs, so it fails
		/// silently with null.
		/// </summary>
		public bool Edit_update
		{
			get
			{
				return this.edit_update;
			}
			set
			{
				this.edit_update = value;
			}
		}

		/// <summary>
		/// Returns keys of the form grade_paddedclass, such as "3_02", which are also the file
		/// names under allban, or null when a check fails or the user cancels. syear "0" means
		/// every grade; otherwise it is a single grade number.
		/// </summary>
		private List<string> downweb_allbandb(string syear, bool showbaninfo, bool show_secectban, bool redownupfile)
		{
			if (dravalio.schoolmaster.smhamsu.Class1.reg_user_not())
			{
				if (!this.edit_update)
				{
					this.show_popup_message("본 양식을 학교로 등록한 선생님만 이용가능합니다.", kjuclass.Form1.image_selection.경고);
				}
				return null;
			}
			if (!dravalio.schoolmaster.smhamsu.Class1.IsConnectedToInternet())
			{
				if (!this.edit_update)
				{
					this.show_popup_message("컴퓨터가 인터넷에 연결되지 않았습니다.\r\n전학년 시간표 출력은 인터넷에 연결되어야지 출력 가능합니다\r\n먼저 인터넷 연결을 확인해 주세요.", kjuclass.Form1.image_selection.경고);
				}
				return null;
			}
			List<string>[] array = new dravalio.schoolmaster.setting_ban.Form1(1).get_baninfo(false, false);
			if (array == null)
			{
				if (!this.edit_update)
				{
					this.show_popup_message("등록된 반 정보를 가져오는 데 실패했습니다.\r\n먼저 인터넷 연결을 확인해 주세요.", kjuclass.Form1.image_selection.경고);
				}
				return null;
			}
			string text = "";
			// Grades 1–6 with no registered classes are collected as "1,4" style text for the
			// warnings below.
			for (int i = 1; i < 7; i++)
			{
				if (array[i].Count == 0)
				{
					text = text + i.ToString() + ",";
				}
			}
			text = text.TrimEnd(new char[]
			{
				','
			});
			if (syear == "0" && text != "")
			{
				if (!this.edit_update)
				{
					this.show_popup_message(text + "학년의 반 정보가 등록되지 않았습니다.\r\n먼저 교육과정담당자로 로그인해서 반등록-관리 메뉴에서 반정보를 입력해 주세요.", kjuclass.Form1.image_selection.경고);
				}
				return null;
			}
			// This is a substring test against the comma list of empty grades.
			if (syear != "0" && text.Contains(syear))
			{
				if (!this.edit_update)
				{
					this.show_popup_message(syear + "학년의 반 정보가 등록되지 않았습니다.\r\n먼저 교육과정담당자로 로그인해서 반등록-관리 메뉴에서 반정보를 입력해 주세요.", kjuclass.Form1.image_selection.경고);
				}
				return null;
			}
			// list holds server folders, list2 the remote names with the "_a" suffix, list3 the
			// names without it, and list4 the local keys. All four stay index-aligned, so every
			// filter must apply to all of them together.
			List<string> list = new List<string>();
			List<string> list2 = new List<string>();
			List<string> list3 = new List<string>();
			List<string> list4 = new List<string>();
			List<string> list5 = new List<string>();
			List<string> list6 = new List<string>();
			List<string> list7 = new List<string>();
			List<string> list8 = new List<string>();
			List<string> list9 = new List<string>();
			List<string> list10 = new List<string>();
			List<string> list11 = new List<string>();
			// Slot 0 collects the 전담 entry of array3; slots 1–6 are the grades.
			List<string>[] array2 = new List<string>[]
			{
				list5,
				list6,
				list7,
				list8,
				list9,
				list10,
				list11
			};
			string text2 = "▶전담: ";
			string text3 = "▶1학년: ";
			string text4 = "▶2학년: ";
			string text5 = "▶3학년: ";
			string text6 = "▶4학년: ";
			string text7 = "▶5학년: ";
			string text8 = "▶6학년: ";
			string[] array3 = new string[]
			{
				text2,
				text3,
				text4,
				text5,
				text6,
				text7,
				text8
			};
			string text9 = "";
			if (syear == "0")
			{
				// The loop stops at array.Length - 1, so the last entry of array is never used.
				for (int j = 1; j < array.Length - 1; j++)
				{
					foreach (string str in array[j])
					{
						array2[j].Add(this.conv_2_isnum(str));
						list.Add("ban/" + j.ToString() + "/");
						list2.Add("b_" + str + "_a");
						list3.Add("b_" + str);
						list4.Add(j.ToString() + "_" + this.conv_2_isnum(str));
					}
				}
				for (int k = 0; k < array2.Length; k++)
				{
					// conv_2_isnum has zero-padded the numbers, so string sorting gives numeric
					// order: "02" before "10".
					array2[k].Sort();
					foreach (string str2 in array2[k])
					{
						array3[k] += this.conv_isnum_string(str2) + "반, ";
					}
				}
				for (int l = 1; l < array3.Length; l++)
				{
					text9 = string.Concat(new string[]
					{
						text9,
						array3[l].Trim().TrimEnd(new char[]
						{
							','
						}),
						"\r\n"
					});
				}
			}
			else
			{
				int num3 = int.Parse(syear);
				foreach (string str3 in array[num3])
				{
					array2[num3].Add(this.conv_2_isnum(str3));
					list.Add("ban/" + num3.ToString() + "/");
					list2.Add("b_" + str3 + "_a");
					list3.Add("b_" + str3);
					list4.Add(num3.ToString() + "_" + this.conv_2_isnum(str3));
				}
				array2[num3].Sort();
				foreach (string str4 in array2[num3])
				{
					array3[num3] += this.conv_isnum_string(str4) + "반, ";
				}
				text9 = text9 + array3[num3].Trim().TrimEnd(new char[]
				{
					','
				}) + "\r\n";
			}
			bool flag = true;
			if (IniControl.getIni(".\\sj.ini", "set", "baninfomenu") == "0")
			{
				flag = false;
			}
			// The summary confirmation is shown unless sj.ini set/baninfomenu is "0". Otherwise,
			// when show_secectban is set, the user picks classes instead, and cancelling that
			// dialog returns null.
			if (flag && !this.edit_update && showbaninfo)
			{
				pop_confirm pop_confirm2 = new pop_confirm();
				pop_confirm2.Nae = text9.Trim().TrimEnd(new char[]
				{
					'\n'
				}).TrimEnd(new char[]
				{
					'\r'
				});
				if (pop_confirm2.ShowDialog() != DialogResult.OK)
				{
					return null;
				}
				pop_confirm2.Dispose();
			}
			else if (!this.edit_update && show_secectban)
			{
				dravalio.schoolmaster.smhamsu.pop_select_yearbans pop_select_yearbans = new dravalio.schoolmaster.smhamsu.pop_select_yearbans();
				pop_select_yearbans.Ee_checkhak = syear;
				pop_select_yearbans.Ee_ex = "불러올 반을 선택하시기 바랍니다.";
				pop_select_yearbans.Ee_nae = list4;
				if (pop_select_yearbans.ShowDialog() == DialogResult.OK)
				{
					List<string> list12 = new List<string>();
					List<string> list13 = new List<string>();
					List<string> list14 = new List<string>();
					List<string> list15 = new List<string>();
					List<int> ee_nae_select = pop_select_yearbans.Ee_nae_select;
					// Ee_nae_select holds indices into list4; the four lists are rebuilt keeping
					// only those positions, in their original order.
					for (int m = 0; m < list4.Count; m++)
					{
						if (ee_nae_select.Contains(m))
						{
							list12.Add(list[m]);
							list13.Add(list2[m]);
							list14.Add(list3[m]);
							list15.Add(list4[m]);
						}
					}
					list = list12;
					list2 = list13;
					list3 = list14;
					list4 = list15;
				}
				else
				{
					if (!this.edit_update)
					{
						this.show_popup_message("반별 db파일을 불러오는 데 실패했습니다.", kjuclass.Form1.image_selection.경고);
					}
					return null;
				}
				pop_select_yearbans.Dispose();
			}
			if (!Directory.Exists("allban"))
			{
				Directory.CreateDirectory("allban");
			}
			// The download runs only while sj1.ini down/allbdown is not "1"; it is set to "1"
			// after a successful pass, so later calls return the keys without downloading again.
			if (IniControl.getIni(".\\sj1.ini", "down", "allbdown") != "1")
			{
				dravalio.web_hamsu.Form1 form = new dravalio.web_hamsu.Form1(1);
				if (!form.down_file_fromweb(list, ".\\allban\\", list2, list4, false, "0"))
				{
					this.Cursor = Cursors.Default;
					if (!this.edit_update)
					{
						this.show_popup_message("반별자료를 내려받는 데 실패했습니다. 인터넷 연결을 확인하신 후에 다시 시도해 보세요.", kjuclass.Form1.image_selection.Information);
					}
					base.Close();
				}
				else
				{
					if (redownupfile)
					{
						List<string> list16 = new List<string>();
						List<string> list17 = new List<string>();
						List<string> list18 = new List<string>();
						// A local file that is missing or smaller than 2000 bytes is fetched again
						// under its name without the "_a" suffix.
						for (int n = 0; n < list4.Count; n++)
						{
							string text10 = ".\\allban\\" + list4[n];
							if (!File.Exists(text10) || new FileInfo(text10).Length < 2000L)
							{
								list16.Add(list3[n]);
								list17.Add(list[n]);
								list18.Add(list4[n]);
							}
						}
						if (list16.Count > 0)
						{
							form.down_file_fromweb(list17, ".\\allban\\", list16, list18, false, "0");
						}
					}
					// The user's own class key is built from usd.ini in the same grade_paddedclass
					// form, so it matches a list4 entry when that class was downloaded.
					string ini = IniControl.getIni(".\\usd.ini", "login", "ayear");
					string ini2 = IniControl.getIni(".\\usd.ini", "login", "aban");
					string text11 = ini + "_" + this.conv_2_isnum(ini2);
					if (list4.Contains(text11))
					{
						this.copy_myban_db_to_allban(text11);
					}
					IniControl.setIni(".\\sj1.ini", "down", "allbdown", "1");
				}
			}
			return list4;
		}

		/// <summary>
		/// Replaces allban\tofilename with a password-protected zip of every file in the folder
		/// named by usd.ini login/user. Files are staged in a fresh allban_temp folder, which is
		/// deleted afterwards. A file that fails to copy is left out, and any other error abandons
		/// the whole step silently.
		/// </summary>
		private void copy_myban_db_to_allban(string tofilename)
		{
			try
			{
				string text = "allban_temp";
				if (Directory.Exists(text))
				{
					Directory.Delete(text, true);
				}
				Directory.CreateDirectory(text);
				string ini = IniControl.getIni(".\\usd.ini", "login", "user");
				List<string> list = new List<string>();
				foreach (string text2 in Directory.GetFiles(ini))
				{
					string fileName = Path.GetFileName(text2);
					try
					{
						string text3 = ".\\" + text + "\\" + fileName;
						// The copy source is the full path in the folder being listed.
						File.Copy(text2, text3, true);
						list.Add(text3);
					}
					catch
					{
					}
				}
				string text4 = "ZIP_PASSWORD_PART1";
				string text5 = "ZIP_PASSWORD_PART2";
				string text6 = "ZIP_PASSWORD_PART3";
				string zipname = "allban\\" + tofilename;
				string[] files = list.ToArray();
				new dravalio.schoolmaster.kju_zip_class.kju_zip().zip_files(files, zipname, text4 + text5 + text6);
				Directory.Delete(text, true);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Zero-pads single-character integers, so "7" becomes "07". "12", "-1" and non-numeric
		/// text are returned as they are.
		/// </summary>
		public string conv_2_isnum(string aa)
		{
			int num = 0;
			if (int.TryParse(aa, out num))
			{
				if (aa.Length == 1)
				{
					return "0" + aa;
				}
				return aa;
			}
			return aa;
		}

		/// <summary>
		/// Ends non-empty text with exactly one dot: both "abc" and "abc.." become "abc.".
		/// </summary>
		private string fix_enddot(string a)
		{
			if (a == "")
			{
				return "";
			}
			return a.TrimEnd(new char[]
			{
				'.'
			}) + ".";
		}

		public List<string> get_datagridview_list(DataGridView dg, bool addfirst_row)
		{
			return this.get_datagridview_list(dg, addfirst_row, false);
		}

		/// <summary>
		/// Exports grid rows as 'も'-joined strings of formatted cell values, excluding the new-row
		/// placeholder when AllowUserToAddRows is set. addfirst_row prepends a line of column
		/// indices such as "0も1も2", and addfirst_rowhead puts each row's header text before its
		/// cells.
		/// </summary>
		public List<string> get_datagridview_list(DataGridView dg, bool addfirst_row, bool addfirst_rowhead)
		{
			int num = dg.Rows.Count;
			if (dg.AllowUserToAddRows)
			{
				num--;
			}
			List<string> list = new List<string>();
			if (addfirst_row)
			{
				string text = "";
				for (int i = 0; i < dg.ColumnCount; i++)
				{
					text = text + i.ToString() + "も";
				}
				text = text.Substring(0, text.Length - 1);
				list.Add(text.TrimEnd(new char[]
				{
					'も'
				}));
			}
			for (int j = 0; j < num; j++)
			{
				string text2 = "";
				if (addfirst_rowhead)
				{
					text2 = text2 + dg.Rows[j].HeaderCell.FormattedValue.ToString() + "も";
				}
				for (int k = 0; k < dg.ColumnCount; k++)
				{
					string text3 = "";
					// A cell whose formatted value cannot be read contributes an empty field, so
					// the column positions stay aligned.
					try
					{
						text3 = dg[k, j].FormattedValue.ToString();
					}
					catch
					{
					}
					text2 = text2 + text3 + "も";
				}
				// Removes the trailing 'も' added after the last cell.
				text2 = text2.Substring(0, text2.Length - 1);
				if (text2 != "")
				{
					list.Add(text2);
				}
			}
			return list;
		}

		/// <summary>
		/// Opens year_table.mdb and sj{hakgi}.mdb, from the working folder or from sj_dbpath when
		/// that is set, and passes both open connections to the overload that does the work. Both
		/// connections are closed after that overload returns, and its count is returned.
		/// </summary>
		private int get_subj_jindo_nal_list_new(string subjname, string ayearr, string hakgi, string cyungyuk, out List<string> a_week, out List<string> a_weekgigan, out List<string> a_date, out List<string> a_yuil, out List<string> a_dan, out List<string> a_nae, out List<string> a_chasi, out List<string> a_page, out List<string> a_bigo, out List<string> a_jujae, out List<string> a_spi, out List<string> a_sungch, out List<string> a_young, out List<string> a_month)
		{
			string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
			string connectionString2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + hakgi + ".mdb";
			if (this.sj_dbpath != "")
			{
				connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + this.sj_dbpath + "\\year_table.mdb";
				connectionString2 = string.Concat(new string[]
				{
					"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=",
					this.sj_dbpath,
					"\\sj",
					hakgi,
					".mdb"
				});
			}
			OleDbConnection oleDbConnection = new OleDbConnection(connectionString);
			oleDbConnection.Open();
			OleDbConnection oleDbConnection2 = new OleDbConnection(connectionString2);
			oleDbConnection2.Open();
			int subj_jindo_nal_list_new = this.get_subj_jindo_nal_list_new(oleDbConnection, oleDbConnection2, subjname, ayearr, hakgi, cyungyuk, out a_week, out a_weekgigan, out a_date, out a_yuil, out a_dan, out a_nae, out a_chasi, out a_page, out a_bigo, out a_jujae, out a_spi, out a_sungch, out a_young, out a_month);
			oleDbConnection.Close();
			oleDbConnection2.Close();
			return subj_jindo_nal_list_new;
		}
	}
}
