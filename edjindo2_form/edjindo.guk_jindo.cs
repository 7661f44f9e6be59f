/*
 * Keeps the '국' subject's progress chart in step with the yearly timetable, and handles window,
 * settings, file and cloud tasks for the progress form. guk_youl_gojung first tags each term's '국'
 * periods in year_table with the area letter that guksun assigns to that day and period. It then
 * renumbers the units in the 국 table of sj1.mdb (term 1) and sj2.mdb (term 2) so that each area's
 * units land on that area's periods, adding review rows or running units past the last period
 * where the counts differ. guk_jindo_apply copies the existing unit order back onto the periods
 * without renumbering. The remaining members save and restore window placement in the registry,
 * toggle the autochasi key in smm.ini, copy database files to and from the user folder, and build
 * and run the cloud upload menu.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.kjuclass;

namespace dravalio.schoolmaster.edjindo2_form
{
	public sealed partial class edjindo : Form
	{
		/// <summary>
		/// Runs the same pass twice, once per term, with the lists cleared between passes. guky
		/// must give its areas in the order of positionLists: index 0 gets the '듣' periods, 1 the
		/// '읽' periods and 2 the '쓰' periods. A popup at the end names any area whose units ran
		/// past the term's periods.
		/// </summary>
		private void guk_youl_gojung(string[] guky)
		{
			List<char> unitChars = new List<char>(200);
			List<int> readPositions = new List<int>(150);
			List<int> listenPositions = new List<int>(100);
			List<int> writePositions = new List<int>(100);
			// Indexed in step with areas: the unit count for areas[i] is compared with
			// positionLists[i], so the order of this array fixes which area name pairs with which
			// letter.
			List<int>[] positionLists = new List<int>[]
			{
				listenPositions,
				readPositions,
				writePositions
			};
			int[] unitCounts = new int[3];
			int rowCount = 0;
			int nextPosition = 0;
			List<int> surplusPositions = new List<int>(50);
			// Maps a surplus period number back to the area index it was taken from, so leftover
			// periods can be returned to their owner.
			Dictionary<int, int> surplusOwner = new Dictionary<int, int>(50);
			List<string> missingFirstTerm = new List<string>(10);
			List<string> missingSecondTerm = new List<string>(10);
			string[] areas = guky;
			Dictionary<string, string> areaBySlot = new Dictionary<string, string>(50);
			bool reordered = false;
			OleDbConnection connection = new OleDbConnection(this.ConStr);
			connection.Open();
			// st2 of the second-term row is the first ano of term 2; ano values below it belong to
			// term 1. It is spliced into later queries as text.
			OleDbCommand command = new OleDbCommand("Select st2 From time_table Where u1 = '2' ", connection);
			OleDbDataReader reader = command.ExecuteReader();
			reader.Read();
			string secondTermStart = reader[0].ToString();
			reader.Close();
			command = new OleDbCommand("Select aday, achasi, ayoung From guksun", connection);
			reader = command.ExecuteReader();
			while (reader.Read())
			{
				// Key is "aday_achasi", for example "3_2" for day 3, period 2. The ayoung column
				// holds the term-1 area for that slot.
				areaBySlot.Add(reader[0].ToString() + "_" + reader[1].ToString(), reader[2].ToString());
			}
			reader.Close();
			string area = "";
			// Rows with ailsu 9 or 19 are retagged here as well, but only rows with ailsu 1 or 5
			// are counted as periods below.
			command = new OleDbCommand("Select ano, aday, achasi From year_table Where ano < " + secondTermStart + " and asubj in ('국', '듣', '읽', '쓰') and ailsu in ('1', '5', '9', '19')", connection);
			reader = command.ExecuteReader();
			while (reader.Read())
			{
				areaBySlot.TryGetValue(reader[1].ToString() + "_" + reader[2].ToString(), out area);
				// Only the first character of the mapped area name is stored, which is the letter
				// the next query tests for.
				new OleDbCommand("update year_table set asubj = '" + area[0].ToString() + "' where ano = " + reader[0].ToString(), connection).ExecuteNonQuery();
			}
			reader.Close();
			int position = 1;
			// Numbers the term's area periods 1, 2, 3… in ano order and records each number in its
			// area's list. For example, letters 듣 읽 쓰 듣 읽 읽 give listen {1,4}, read {2,5,6} and
			// write {3}.
			command = new OleDbCommand("Select ano, asubj, aday, achasi From year_table Where ano < " + secondTermStart + " and asubj in ('듣', '읽', '쓰') and ailsu in ('1', '5') order by ano", connection);
			reader = command.ExecuteReader();
			while (reader.Read())
			{
				area = reader[1].ToString();
				if (area == "읽")
				{
					readPositions.Add(position);
				}
				else if (area == "듣")
				{
					listenPositions.Add(position);
				}
				else
				{
					writePositions.Add(position);
				}
				position++;
			}
			reader.Close();
			// One past the last period, used below for units that have no period left.
			nextPosition = position;
			OleDbConnection unitConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
			unitConnection.Open();
			command = new OleDbCommand("Select count(sno) From 국", unitConnection);
			// Taken before the delete, so inserted rows get sno values past the old row count.
			rowCount = (int)command.ExecuteScalar();
			// Drops review rows added by an earlier run so the unit counts below reflect real
			// units only.
			command = new OleDbCommand("delete from 국 where ssub = '한 학기 동안 배운 내용 총정리하기'", unitConnection);
			command.ExecuteNonQuery();
			int diff = 0;
			int surplusPosition = 0;
			for (int i = 0; i < areas.Length; i++)
			{
				command = new OleDbCommand("Select count(sno) From 국 Where ayoung = '" + areas[i].Replace("'", "''") + "'", unitConnection);
				unitCounts[i] = (int)command.ExecuteScalar();
				// Positive diff means the area has more periods than units. Its last diff periods
				// are released into the shared surplus pool.
				diff = positionLists[i].Count - unitCounts[i];
				if (diff > 0)
				{
					for (int j = unitCounts[i]; j < positionLists[i].Count; j++)
					{
						surplusPosition = positionLists[i][j];
						surplusPositions.Add(surplusPosition);
						surplusOwner.Add(surplusPosition, i);
					}
					positionLists[i].RemoveRange(unitCounts[i], diff);
				}
			}
			// Sorted so that areas short of periods take the earliest free periods first.
			surplusPositions.Sort();
			for (int i = 0; i < areas.Length; i++)
			{
				// Continuing the example with 3 listen units, 1 read unit and 1 write unit: read
				// released 5 and 6, so listen takes 5, leaving 6 in the pool.
				diff = unitCounts[i] - positionLists[i].Count;
				if (diff > 0)
				{
					for (int j = 0; j < diff; j++)
					{
						if (surplusPositions.Count > 0)
						{
							positionLists[i].Add(surplusPositions[0]);
							surplusPositions.RemoveAt(0);
						}
						else
						{
							// No free period is left, so the unit goes past the term's last period
							// and the area is reported in the popup.
							positionLists[i].Add(nextPosition);
							if (!missingFirstTerm.Contains(areas[i]))
							{
								missingFirstTerm.Add(areas[i]);
							}
							nextPosition++;
						}
					}
					reordered = true;
				}
			}
			// Each period still unused goes back to its original area, with a new review row so
			// that the area's unit count matches its period count. In the example, read gets 6
			// back, ends with {2,6}, and gains one review row.
			if (surplusPositions.Count > 0)
			{
				for (int i = 0; i < surplusPositions.Count; i++)
				{
					surplusOwner.TryGetValue(surplusPositions[i], out surplusPosition);
					positionLists[surplusPosition].Add(surplusPositions[i]);
					// The sno given here is temporary; the renumbering below replaces it and keeps
					// only its place in sno order.
					rowCount++;
					new OleDbCommand(string.Concat(new string[]
					{
						"insert into 국 (sno, sdan, ssub, ayoung) values(",
						rowCount.ToString(),
						", '학기말 총정리', '한 학기 동안 배운 내용 총정리하기', '",
						areas[surplusPosition].Replace("'", "''"),
						"')"
					}), unitConnection).ExecuteNonQuery();
				}
			}
			// Moves every row to sno 5000 and up, keeping their order, so no row still holds a
			// small number that the per-area assignment below hands out. sno2 identifies each row
			// while sno changes.
			position = 5000;
			command = new OleDbCommand("Select sno2 From 국 order by sno", unitConnection);
			reader = command.ExecuteReader();
			while (reader.Read())
			{
				new OleDbCommand(string.Concat(new string[]
				{
					"update 국 set sno = ",
					position.ToString(),
					" where sno2 = ",
					reader.GetInt32(0).ToString()
				}), unitConnection).ExecuteNonQuery();
				position++;
			}
			reader.Close();
			// Within each area, units in their current order receive that area's period numbers in
			// ascending order. In the example, listen units become 1, 4 and 5.
			for (int i = 0; i < areas.Length; i++)
			{
				positionLists[i].Sort();
				command = new OleDbCommand("Select sno2 From 국 where ayoung = '" + areas[i].Replace("'", "''") + "' order by sno", unitConnection);
				reader = command.ExecuteReader();
				diff = 0;
				while (reader.Read())
				{
					new OleDbCommand(string.Concat(new string[]
					{
						"update 국 set sno = ",
						positionLists[i][diff].ToString(),
						" where sno2 = ",
						reader.GetInt32(0).ToString()
					}), unitConnection).ExecuteNonQuery();
					diff++;
				}
				reader.Close();
			}
			// Only when some area had to take extra periods does the letter on each period change.
			// The letters are rewritten in unit order, so period n gets the area letter of the
			// unit with sno n.
			if (reordered)
			{
				command = new OleDbCommand("Select ayoung From 국 order by sno", unitConnection);
				reader = command.ExecuteReader();
				while (reader.Read())
				{
					unitChars.Add(reader.GetString(0)[0]);
				}
				reader.Close();
				// Unlike the counting query, this includes periods still lettered '국', so it
				// covers every period that the unit list may fill.
				command = new OleDbCommand("Select ano From year_table Where ano < " + secondTermStart + " and asubj in ('국', '듣', '읽', '쓰') and ailsu in ('1', '5') order by ano", connection);
				reader = command.ExecuteReader();
				diff = 0;
				int count = unitChars.Count;
				while (reader.Read())
				{
					new OleDbCommand(string.Concat(new string[]
					{
						"update year_table set asubj = '",
						unitChars[diff].ToString(),
						"' where ano = ",
						reader.GetInt32(0).ToString()
					}), connection).ExecuteNonQuery();
					diff++;
					// Stops when the units run out. If there are more units than periods, the loop
					// ends with the reader instead.
					if (diff == count)
					{
						break;
					}
				}
				reader.Close();
			}
			unitConnection.Close();
			unitChars.Clear();
			listenPositions.Clear();
			readPositions.Clear();
			writePositions.Clear();
			surplusPositions.Clear();
			surplusOwner.Clear();
			areaBySlot.Clear();
			reordered = false;
			// Second pass: same steps for term 2. The area comes from guksun.ayoung2, the periods
			// are those with ano at or above st2, and the units are in sj2.mdb.
			command = new OleDbCommand("Select aday, achasi, ayoung2 From guksun", connection);
			reader = command.ExecuteReader();
			while (reader.Read())
			{
				areaBySlot.Add(reader[0].ToString() + "_" + reader[1].ToString(), reader[2].ToString());
			}
			reader.Close();
			// Same retagging as term 1; ailsu 9 and 19 rows are tagged but not counted.
			command = new OleDbCommand("Select ano, aday, achasi From year_table Where ano >= " + secondTermStart + " and asubj in ('국', '듣', '읽', '쓰') and ailsu in ('1', '5', '9', '19')", connection);
			reader = command.ExecuteReader();
			while (reader.Read())
			{
				areaBySlot.TryGetValue(reader[1].ToString() + "_" + reader[2].ToString(), out area);
				new OleDbCommand(string.Concat(new string[]
				{
					"update year_table set asubj = '",
					area[0].ToString(),
					"' where ano = ",
					reader[0].ToString()
				}), connection).ExecuteNonQuery();
			}
			reader.Close();
			position = 1;
			command = new OleDbCommand("Select ano, asubj, aday, achasi From year_table Where ano >= " + secondTermStart + " and asubj in ('듣', '읽', '쓰') and ailsu in ('1', '5') order by ano", connection);
			reader = command.ExecuteReader();
			while (reader.Read())
			{
				area = reader[1].ToString();
				if (area == "읽")
				{
					readPositions.Add(position);
				}
				else if (area == "듣")
				{
					listenPositions.Add(position);
				}
				else
				{
					writePositions.Add(position);
				}
				position++;
			}
			reader.Close();
			// One past the last term-2 period, used below for units that have no period left.
			nextPosition = position;
			unitConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
			unitConnection.Open();
			command = new OleDbCommand("Select count(sno) From 국", unitConnection);
			// Counted before the review rows are removed, as in term 1, so inserted rows get sno
			// values past the old count.
			rowCount = (int)command.ExecuteScalar();
			// Drops term-2 review rows left by an earlier run so the counts below cover real units
			// only.
			command = new OleDbCommand("delete from 국 where ssub = '한 학기 동안 배운 내용 총정리하기'", unitConnection);
			command.ExecuteNonQuery();
			diff = 0;
			surplusPosition = 0;
			for (int i = 0; i < areas.Length; i++)
			{
				command = new OleDbCommand("Select count(sno) From 국 Where ayoung = '" + areas[i].Replace("'", "''") + "'", unitConnection);
				unitCounts[i] = (int)command.ExecuteScalar();
				// unitCounts is overwritten per area; positionLists now hold term-2 periods only
				// because they were cleared above.
				diff = positionLists[i].Count - unitCounts[i];
				if (diff > 0)
				{
					for (int j = unitCounts[i]; j < positionLists[i].Count; j++)
					{
						surplusPosition = positionLists[i][j];
						surplusPositions.Add(surplusPosition);
						surplusOwner.Add(surplusPosition, i);
					}
					positionLists[i].RemoveRange(unitCounts[i], diff);
				}
			}
			// Sorted so areas short of periods take the earliest free periods first.
			surplusPositions.Sort();
			for (int i = 0; i < areas.Length; i++)
			{
				diff = unitCounts[i] - positionLists[i].Count;
				if (diff > 0)
				{
					for (int j = 0; j < diff; j++)
					{
						if (surplusPositions.Count > 0)
						{
							positionLists[i].Add(surplusPositions[0]);
							surplusPositions.RemoveAt(0);
						}
						else
						{
							// No free period is left, so the unit goes past the term's last period
							// and the area is reported for term 2.
							positionLists[i].Add(nextPosition);
							if (!missingSecondTerm.Contains(areas[i]))
							{
								missingSecondTerm.Add(areas[i]);
							}
							nextPosition++;
							reordered = true;
						}
					}
					reordered = true;
				}
			}
			// Leftover term-2 periods return to their original areas, each with a new review row.
			if (surplusPositions.Count > 0)
			{
				for (int i = 0; i < surplusPositions.Count; i++)
				{
					surplusOwner.TryGetValue(surplusPositions[i], out surplusPosition);
					positionLists[surplusPosition].Add(surplusPositions[i]);
					rowCount++;
					new OleDbCommand(string.Concat(new string[]
					{
						"insert into 국 (sno, sdan, ssub, ayoung) values(",
						rowCount.ToString(),
						", '학기말 총정리', '한 학기 동안 배운 내용 총정리하기', '",
						areas[surplusPosition].Replace("'", "''"),
						"')"
					}), unitConnection).ExecuteNonQuery();
				}
			}
			// Moves every term-2 row to sno 5000 and up, keeping their order, so no row still
			// holds a number the per-area step below hands out.
			position = 5000;
			command = new OleDbCommand("Select sno2 From 국 order by sno", unitConnection);
			reader = command.ExecuteReader();
			while (reader.Read())
			{
				new OleDbCommand(string.Concat(new string[]
				{
					"update 국 set sno = ",
					position.ToString(),
					" where sno2 = ",
					reader.GetInt32(0).ToString()
				}), unitConnection).ExecuteNonQuery();
				position++;
			}
			reader.Close();
			// Within each area, term-2 units in their current order receive that area's period
			// numbers in ascending order.
			for (int i = 0; i < areas.Length; i++)
			{
				positionLists[i].Sort();
				command = new OleDbCommand("Select sno2 From 국 where ayoung = '" + areas[i].Replace("'", "''") + "' order by sno", unitConnection);
				reader = command.ExecuteReader();
				diff = 0;
				while (reader.Read())
				{
					new OleDbCommand(string.Concat(new string[]
					{
						"update 국 set sno = ",
						positionLists[i][diff].ToString(),
						" where sno2 = ",
						reader.GetInt32(0).ToString()
					}), unitConnection).ExecuteNonQuery();
					diff++;
				}
				reader.Close();
			}
			// Rewrites the term-2 period letters from the new unit order only when some area had
			// to take extra periods.
			if (reordered)
			{
				command = new OleDbCommand("Select ayoung From 국 order by sno", unitConnection);
				reader = command.ExecuteReader();
				while (reader.Read())
				{
					unitChars.Add(reader.GetString(0)[0]);
				}
				reader.Close();
				command = new OleDbCommand("Select ano From year_table Where ano >= " + secondTermStart + " and asubj in ('국', '듣', '읽', '쓰') and ailsu in ('1', '5') order by ano", connection);
				reader = command.ExecuteReader();
				diff = 0;
				int count = unitChars.Count;
				while (reader.Read())
				{
					new OleDbCommand(string.Concat(new string[]
					{
						"update year_table set asubj = '",
						unitChars[diff].ToString(),
						"' where ano = ",
						reader.GetInt32(0).ToString()
					}), connection).ExecuteNonQuery();
					diff++;
					// Stops when the units run out, or ends with the reader if periods run out
					// first.
					if (diff == count)
					{
						break;
					}
				}
				reader.Close();
			}
			unitConnection.Close();
			connection.Close();
			bool hasMissing = false;
			string firstTermText = "";
			if (missingFirstTerm.Count > 0)
			{
				foreach (string name in missingFirstTerm)
				{
					// Names are joined with ", ". For [A, B], this gives "A, B, ", which Trim then
					// TrimEnd(',') turn into "A, B".
					firstTermText = firstTermText + name + ", ";
				}
				firstTermText = "1학기: " + firstTermText.Trim().TrimEnd(new char[]
				{
					','
				});
				hasMissing = true;
			}
			string secondTermText = "";
			if (missingSecondTerm.Count > 0)
			{
				foreach (string name in missingSecondTerm)
				{
					secondTermText = secondTermText + name + ", ";
				}
				// The wider gap separates the term-2 part from a term-1 part already in the
				// message; the single space is used when term 1 had nothing to report.
				if (firstTermText == "")
				{
					secondTermText = " 2학기: " + secondTermText.Trim().TrimEnd(new char[]
					{
						','
					});
				}
				else
				{
					secondTermText = "    2학기: " + secondTermText.Trim().TrimEnd(new char[]
					{
						','
					});
				}
				hasMissing = true;
			}
			// Reuses area as the message text; it is shown only when either term reported an area.
			area = firstTermText + secondTermText + "의 진도 마지막 부분이 연간시수 안에 포함되지 못한 부분이 있습니다. ";
			if (hasMissing)
			{
				Form1 popup = new Form1(1, true, area + "\r\n진도표 아랫부분 확인해보시고 수정하시기 바랍니다. ", "확 인", "아니오", "취소", Form1.poptext_aligion.left)
				{
					kju_margin_x = 20,
					kju_image_view = true,
					kju_image = Form1.image_selection.info,
					kju_Parent_location = base.Location,
					kju_Parent_size = base.Size
				};
				popup.ShowDialog();
				popup.Dispose();
			}
		}

		/// <summary>
		/// Copies the stored unit order onto the '국' periods without renumbering: the period at
		/// each step of the query gets the first letter of the next unit's area from sj1.mdb (term
		/// 1) or sj2.mdb (term 2). Nothing is done while label_guksun shows "(단원별)".
		/// </summary>
		private void guk_jindo_apply()
		{
			if (this.label_guksun.Text == "(단원별)")
			{
				return;
			}
			List<char> unitChars = new List<char>(200);
			OleDbConnection unitConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
			unitConnection.Open();
			OleDbCommand command = new OleDbCommand("Select ayoung From 국 order by sno", unitConnection);
			OleDbDataReader reader = command.ExecuteReader();
			while (reader.Read())
			{
				// Keeps only the first character of ayoung, the same single letter stored in
				// year_table.asubj.
				unitChars.Add(reader[0].ToString()[0]);
			}
			reader.Close();
			unitConnection.Close();
			int count = unitChars.Count;
			OleDbConnection connection = new OleDbConnection(this.ConStr);
			connection.Open();
			command = new OleDbCommand("Select st2 From time_table Where u1 = '2' ", connection);
			reader = command.ExecuteReader();
			reader.Read();
			// First ano of term 2; every ano below it is treated as term 1.
			string secondTermStart = reader[0].ToString();
			reader.Close();
			int index = 0;
			// Has no ORDER BY, unlike the matching query in guk_youl_gojung, so periods are taken
			// in whatever order the provider returns them.
			command = new OleDbCommand("Select ano From year_table Where ano < " + secondTermStart + " and asubj in ('국', '듣', '읽', '쓰') and ailsu in ('1', '5') ", connection);
			reader = command.ExecuteReader();
			while (reader.Read())
			{
				new OleDbCommand(string.Concat(new string[]
				{
					"update year_table set asubj = '",
					unitChars[index].ToString(),
					"' where ano = ",
					reader[0].ToString()
				}), connection).ExecuteNonQuery();
				index++;
				// Stops once every unit letter is placed; later periods keep their current letter.
				if (index == count)
				{
					break;
				}
			}
			reader.Close();
			unitChars.Clear();
			unitConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
			unitConnection.Open();
			command = new OleDbCommand("Select ayoung From 국 order by sno", unitConnection);
			reader = command.ExecuteReader();
			while (reader.Read())
			{
				unitChars.Add(reader[0].ToString()[0]);
			}
			reader.Close();
			unitConnection.Close();
			count = unitChars.Count;
			index = 0;
			// Term-2 periods start at st2; the same letter-copy runs with the sj2.mdb unit list.
			command = new OleDbCommand("Select ano From year_table Where ano >= " + secondTermStart + " and asubj in ('국', '듣', '읽', '쓰') and ailsu in ('1', '5') ", connection);
			reader = command.ExecuteReader();
			while (reader.Read())
			{
				new OleDbCommand(string.Concat(new string[]
				{
					"update year_table set asubj = '",
					unitChars[index].ToString(),
					"' where ano = ",
					reader[0].ToString()
				}), connection).ExecuteNonQuery();
				index++;
				if (index == count)
				{
					break;
				}
			}
			reader.Close();
			connection.Close();
		}

		/// <summary>
		/// Shows the wait cursor while the all-subject period ordering runs on a new
		/// apply_alldata.Form1 built with "1".
		/// </summary>
		private void set_chasi()
		{
			Cursor.Current = Cursors.WaitCursor;
			new apply_alldata.Form1("1").new_set_jindochasi_allsubj();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// If automatic ordering is off, autochasi is set to 1 in smm.ini for the duration of the
		/// chosen action and set back to 0 afterwards, including on Cancel. Yes orders the current
		/// subject, No orders all subjects. After either choice the grid is reloaded at the same
		/// scroll row and the form is flagged as changed.
		/// </summary>
		private void button6_Click(object sender, EventArgs e)
		{
			if (!this.checkBox_autochasi.Checked)
			{
				IniControl.setIni(".\\smm.ini", "subjindo", "autochasi", "1");
			}
			Form1 popup = new Form1(3, true, "차시를 정렬할 과목을 선택하세요.", "현재 과목", "모든 과목", "취소", Form1.poptext_aligion.center);
			popup.kju_margin_x = 20;
			popup.kju_image_view = true;
			popup.kju_image_size = new Size(40, 40);
			popup.kju_image = Form1.image_selection.setting;
			popup.kju_Parent_location = base.Location;
			popup.kju_Parent_size = base.Size;
			popup.kju_X_move = -10;
			DialogResult result = popup.ShowDialog();
			if (result == DialogResult.Yes)
			{
				Cursor.Current = Cursors.WaitCursor;
				string subject = this.selected_subj;
				// Assigning selected_subj to chasi_subj2 on a fresh instance is the whole action
				// for the current-subject choice.
				new apply_alldata.Form1("1").chasi_subj2 = subject;
				Cursor.Current = Cursors.Default;
			}
			else if (result == DialogResult.No)
			{
				this.set_chasi();
			}
			else if (result == DialogResult.Cancel)
			{
				if (!this.checkBox_autochasi.Checked)
				{
					IniControl.setIni(".\\smm.ini", "subjindo", "autochasi", "0");
				}
				return;
			}
			popup.Dispose();
			if (!this.checkBox_autochasi.Checked)
			{
				IniControl.setIni(".\\smm.ini", "subjindo", "autochasi", "0");
			}
			this.data_changed = true;
			this.data_changed_timesave = true;
			// load_data rebuilds the grid, so the first visible row is saved and restored to keep
			// the user's place.
			int firstDisplayedScrollingRowIndex = this.dataGridView1.FirstDisplayedScrollingRowIndex;
			this.load_data();
			this.dataGridView1.FirstDisplayedScrollingRowIndex = firstDisplayedScrollingRowIndex;
			this.dataGridView1.Focus();
		}

		private void checkBox_autochasi_Click(object sender, EventArgs e)
		{
			// Writes the checkbox state as "1" or "0" under subjindo/autochasi and flags the
			// change through jucha_changed.
			string value = "1";
			if (!this.checkBox_autochasi.Checked)
			{
				value = "0";
			}
			IniControl.setIni(".\\smm.ini", "subjindo", "autochasi", value);
			this.jucha_changed = true;
		}

		/// <summary>
		/// Saves position, size and maximized state under HKCU\RegSetting as DWORDs; any failure is
		/// silently ignored. Nothing is saved while the form is minimized, so the last normal
		/// placement is kept.
		/// </summary>
		private void save_regi()
		{
			if (base.WindowState == FormWindowState.Minimized)
			{
				return;
			}
			try
			{
				RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(this.RegSetting, true);
				if (registryKey == null)
				{
					registryKey = Registry.CurrentUser.CreateSubKey(this.RegSetting);
				}
				int x = 10;
				int y = 10;
				try
				{
					x = base.Location.X;
					y = base.Location.Y;
				}
				catch
				{
					x = 10;
					y = 10;
				}
				// Positions past 1000 horizontally or 600 vertically are stored as 10, so the next
				// start opens near the corner. Negative values are stored unchanged.
				if (x > 1000)
				{
					x = 10;
				}
				if (y > 600)
				{
					y = 10;
				}
				registryKey.SetValue("positionX", x, RegistryValueKind.DWord);
				registryKey.SetValue("positionY", y, RegistryValueKind.DWord);
				registryKey.SetValue("sizeX", base.Size.Width, RegistryValueKind.DWord);
				registryKey.SetValue("sizeY", base.Size.Height, RegistryValueKind.DWord);
				if (base.WindowState == FormWindowState.Maximized)
				{
					registryKey.SetValue("max", 1, RegistryValueKind.DWord);
				}
				else
				{
					registryKey.SetValue("max", 0, RegistryValueKind.DWord);
				}
				registryKey.Close();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Reads back what save_regi stored. Each of the three parts (position, size, maximized)
		/// has its own try block, so a missing or bad value only skips that part; GetValue
		/// returning null makes ToString throw into the catch.
		/// </summary>
		private void load_regi()
		{
			RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(this.RegSetting);
			if (registryKey != null)
			{
				int screenWidth = Screen.PrimaryScreen.Bounds.Width;
				int screenHeight = Screen.PrimaryScreen.Bounds.Height;
				try
				{
					int x = 10;
					int y = 10;
					string xText = registryKey.GetValue("positionX").ToString();
					string yText = registryKey.GetValue("positionY").ToString();
					// Text of five or more characters, such as 10000 or -32000, is not parsed, and
					// the defaults of 10 stay.
					if (xText.Length < 5 && yText.Length < 5)
					{
						x = int.Parse(xText);
						y = int.Parse(yText);
					}
					if (x > 1000)
					{
						x = 10;
					}
					if (y > 600)
					{
						y = 10;
					}
					// The saved position is used only if it falls inside the primary screen;
					// otherwise the form's own start position applies.
					if (x < screenWidth && y < screenHeight)
					{
						base.StartPosition = FormStartPosition.Manual;
						base.Location = new Point(x, y);
					}
				}
				catch
				{
				}
				try
				{
					string widthText = registryKey.GetValue("sizeX").ToString();
					string heightText = registryKey.GetValue("sizeY").ToString();
					int width = this.Width;
					int height = this.Height;
					if (widthText.Length < 5 && heightText.Length < 5)
					{
						width = int.Parse(widthText);
						height = int.Parse(heightText);
					}
					// A size is accepted only when both sides are over 100 and below the primary
					// screen's size. For example, 1920x1080 on a 1920x1080 screen is rejected
					// because the limit is strict.
					if (width < screenWidth && height < screenHeight && width > 100 && height > 100)
					{
						base.Size = new Size(width, height);
					}
				}
				catch
				{
				}
				try
				{
					// save_regi writes this value as a DWORD, which GetValue returns as an int, so
					// the cast matches.
					if ((int)registryKey.GetValue("max") == 1)
					{
						base.WindowState = FormWindowState.Maximized;
					}
				}
				catch
				{
				}
				registryKey.Close();
			}
		}

		/// <summary>
		/// Copies dbname from the working folder into the user folder, overwriting any copy there.
		/// userdir is read from usd.ini only when still empty, and any failure is ignored.
		/// </summary>
		private void copy_db_to_user(string dbname)
		{
			try
			{
				string sourceFileName = dbname;
				if (this.userdir == "")
				{
					this.userdir = IniControl.getIni(".\\usd.ini", "login", "user");
				}
				string destFileName = this.userdir + "\\" + dbname;
				File.Copy(sourceFileName, destFileName, true);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Reverse of copy_db_to_user: overwrites the working-folder copy of dbname with the one in
		/// the user folder, ignoring failures.
		/// </summary>
		private void copy_db_form_user(string dbname)
		{
			try
			{
				if (this.userdir == "")
				{
					this.userdir = IniControl.getIni(".\\usd.ini", "login", "user");
				}
				string sourceFileName = this.userdir + "\\" + dbname;
				string destFileName = dbname;
				File.Copy(sourceFileName, destFileName, true);
			}
			catch
			{
			}
		}

		private void button_cloud_MouseUp(object sender, MouseEventArgs e)
		{
			this.set_cloude_menu_text();
			Button button = (Button)sender;
			// The menu opens at the release point, shifted 7 pixels right and 20 up, relative to
			// the button.
			Point position = new Point(e.X + 7, e.Y - 20);
			this.contextMenuStrip3.Show(button, position);
		}

		/// <summary>
		/// Rebuilds the cloud menu's texts from the selected subject and term, then enables or
		/// hides items by role. The three bundle items are always hidden. When isjundam is set,
		/// class-room and multi-subject items are disabled, and grade-share upload and download are
		/// also disabled for subjects that contain 창체, pass is_chang_y on their first letter, or
		/// start with 안.
		/// </summary>
		private void set_cloude_menu_text()
		{
			string term = "1학기";
			if (this.radioButton_hak2.Checked)
			{
				term = "2학기";
			}
			this.올리기학년공유방으로ToolStripMenuItem.Text = this.comboBox1.Text + " " + term + " 진도표 올리기 (학년공유)";
			this.내려받기교과진도표ToolStripMenuItem.Text = this.comboBox1.Text + " " + term + " 진도표 내려받기 (학년공유)";
			this.전과목묶어서올리기ToolStripMenuItem.Text = term + " 전과목 진도표 묶어서 올리기 (학년공유)";
			this.전과목묶어서내려받기ToolStripMenuItem.Text = term + " 전과목 진도표 묶음파일 내려받기 (학년공유)";
			this.전과목삭제ToolStripMenuItem.Text = term + " 전과목 진도표 묶음파일 삭제 (학년공유)";
			this.우리반자료실에전과목올리기ToolStripMenuItem.Text = "우리반 자료실에 " + term + " 전과목 진도표 올리기";
			this.우리반전과목내려받기ToolStripMenuItem.Text = "우리반 자료실에서 " + term + " 전과목 진도표 내려받기";
			this.우리반자료전과목진도표삭제ToolStripMenuItem.Text = "우리반 자료실의 " + term + " 전과목 진도표 삭제";
			this.전과목묶어서올리기ToolStripMenuItem.Visible = false;
			this.전과목묶어서내려받기ToolStripMenuItem.Visible = false;
			this.전과목삭제ToolStripMenuItem.Visible = false;
			bool enabled;
			// Chained assignment: the class-room delete item is made visible, and its upload and
			// download items, plus the local enabled, all become true.
			this.우리반전과목내려받기ToolStripMenuItem.Enabled = (enabled = (this.우리반자료실에전과목올리기ToolStripMenuItem.Enabled = this.우리반자료전과목진도표삭제ToolStripMenuItem.Visible = true));
			this.올리기학년공유방으로ToolStripMenuItem.Enabled = (this.내려받기교과진도표ToolStripMenuItem.Enabled = (this.여러과목내려받기ToolStripMenuItem.Enabled = (this.여러과목올리기ToolStripMenuItem.Enabled = enabled)));
			if (this.isjundam)
			{
				this.우리반전과목내려받기ToolStripMenuItem.Enabled = (this.우리반자료전과목진도표삭제ToolStripMenuItem.Enabled = (this.우리반자료실에전과목올리기ToolStripMenuItem.Enabled = (this.여러과목내려받기ToolStripMenuItem.Enabled = (this.여러과목올리기ToolStripMenuItem.Enabled = false))));
				this.학교공유진도표설정ToolStripMenuItem.Visible = false;
				if (this.comboBox1.Text.Contains("창체") || this.is_chang_y(this.comboBox1.Text[0].ToString()) || this.comboBox1.Text[0].ToString() == "안")
				{
					this.올리기학년공유방으로ToolStripMenuItem.Enabled = (this.내려받기교과진도표ToolStripMenuItem.Enabled = false);
					return;
				}
				string[] parts = this.comboBox1.Text.Split(new char[]
				{
					'-'
				});
				// A dash-separated name with at least three parts is shortened to its first part
				// in the grade-share texts. For example, "X-5-3" gives "X 1학기 진도표 올리기 (학년공유)".
				if (parts.Length >= 3)
				{
					this.올리기학년공유방으로ToolStripMenuItem.Text = parts[0] + " " + term + " 진도표 올리기 (학년공유)";
					this.내려받기교과진도표ToolStripMenuItem.Text = parts[0] + " " + term + " 진도표 내려받기 (학년공유)";
				}
			}
		}

		private void set_cloude_buttonimage()
		{
			this.학교공유진도표내려받기ToolStripMenuItem.Image = img(".\\imag\\web_down_arrow");
			this.올리기학년공유방으로ToolStripMenuItem.Image = img(".\\imag\\web_up_arrow2");
			this.내려받기교과진도표ToolStripMenuItem.Image = img(".\\imag\\web_down_arrow2");
			this.여러과목올리기ToolStripMenuItem.Image = img(".\\imag\\web_up_arrow");
			this.여러과목내려받기ToolStripMenuItem.Image = img(".\\imag\\web_down_arrow");
			this.button_cloud.Visible = true;
			// The button label names the opposite role: "담임자료" when isjundam is set, "전담자료"
			// otherwise.
			if (this.isjundam)
			{
				this.button_damimload.Text = "담임자료";
				return;
			}
			this.button_damimload.Text = "전담자료";
		}

		/// <summary>
		/// After the user confirms and the login check passes, this saves the current chart, builds
		/// one upload name and sends it through the web helper. A success popup follows only after
		/// update_gumjung_info; otherwise a failure popup is shown.
		/// </summary>
		private void 시간표올리기ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string term = " 1학기";
			if (this.radioButton_hak2.Checked)
			{
				term = " 2학기";
			}
			string question = this.comboBox1.Text + term + " 진도표를 학년공유 클라우드에 올리겠습니까?";
			Form1 popup = new Form1(2, true, question, "예", "아니오", "취소", Form1.poptext_aligion.center);
			popup.kju_margin_x = 20;
			popup.kju_image_view = true;
			popup.kju_image_size = new Size(40, 40);
			popup.kju_image = Form1.image_selection.setting;
			popup.kju_Parent_location = base.Location;
			popup.kju_Parent_size = base.Size;
			popup.kju_X_move = -10;
			DialogResult result = popup.ShowDialog();
			if (result == DialogResult.No || result == DialogResult.Cancel)
			{
				return;
			}
			popup.Dispose();
			if (!new smhamsu.SubjectNameHelper().loginuserok())
			{
				return;
			}
			this.save_cloud();
			List<string> files = new List<string>();
			string serverInfo = IniControl.getIni(".\\inis.ini", "server", "gong_time");
			string prefix = "1학기-";
			if (this.radioButton_hak2.Checked)
			{
				prefix = "2학기-";
			}
			// For example, term 2, year 2024 and subject text "S" give "2학기-2024-S".
			string fileName = prefix + this.ayear + "-" + this.comboBox1.Text;
			if (this.isjundam)
			{
				string[] parts = this.comboBox1.Text.Split(new char[]
				{
					'-'
				});
				// When isjundam is set, the combo text is split on '-'. For "S-5-3" the name
				// becomes "2학기-5-S" in term 2, and part 2 ("3") goes to Ee_jban below. Fewer than
				// three parts would throw here or at Ee_jban.
				fileName = prefix + parts[1] + "-" + parts[0];
			}
			files.Add(fileName);
			yeartime_cloudform.form_webserver webServer = new yeartime_cloudform.form_webserver();
			dravalio.web_hamsu.Form1 web = new dravalio.web_hamsu.Form1();
			if (this.isjundam)
			{
				string[] parts = this.comboBox1.Text.Split(new char[]
				{
					'-'
				});
				webServer.Ee_jban = parts[2];
			}
			// The same file list serves as both the file list and the name list in the upload
			// call, with server details read from inis.ini server/gong_time.
			webServer.set_upload_jindofile(files);
			if (web.up_file_zip_from_webdup(serverInfo, files, "0", files, false, "클라우드에 진도표를 올리는 중입니다.", "진도표를 클라우드에 성공적으로 올렸습니다."))
			{
				webServer.update_gumjung_info(web, files);
				this.show_popup_message("성공적으로 진도표를 클라우드에 올렸습니다.", Form1.image_selection.info);
				return;
			}
			this.show_popup_message("진도표를 클라우드에 올리는데 실패했습니다.", Form1.image_selection.close);
		}
	}
}
