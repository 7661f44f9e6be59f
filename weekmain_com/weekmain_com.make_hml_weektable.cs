/*
 * Builds a weekly timetable document for printing and writes it under .\hwp, then opens it. First
 * it measures how many text lines each day's period entries, preparation notes and optional
 * sections need, and charges their heights against a fixed budget. It then levels the per-row
 * extra heights of the days and spreads any leftover over the ordinary rows. In the output pass it
 * appends one template fragment per table row and fills that fragment's tokens before the next is
 * appended. All input comes from the control's check boxes, labels, text boxes and per-day
 * controls, and the font used for measuring is released before output starts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

using weektable2_com;
using dravalio.schoolmaster.g_siilsu_get;

using System.Data.SqlClient;
using dravalio.schoolmaster.inicls;

namespace weekmain_com
{
	public sealed partial class weekmain_com : UserControl
	{

		/// <summary>
		/// Has no parameters or return value; the only results are the written file and the process
		/// started for it. Arrays such as arrilsu, WeekTables2, weekprint_set, junbimul2 and guljae
		/// are indexed without bounds checks, so they must be filled before this runs.
		/// </summary>
		private void make_hml2()
		{

			bool jabasisu_use = false;
			if (checkBox10.Checked) jabasisu_use = true;


			Form1 po_hamsu = new Form1(1);

			save_junbimul_gajungtongsin(false);



			// Per-day extra height added to each of that day's rows. It is set when checkBox2 is
			// on and is later levelled; the index is the day, 0 to 5.
			int[] jor_height = new int[6];
			// One array per day, with a line count for each of up to 11 row slots. Slot 10 is
			// filled only when checkBox7 moves the periods down to make room for the morning row.
			int[] arrweek_lines1 = new int[11];
			int[] arrweek_lines2 = new int[11];
			int[] arrweek_lines3 = new int[11];
			int[] arrweek_lines4 = new int[11];
			int[] arrweek_lines5 = new int[11];
			int[] arrweek_lines6 = new int[11];
			// Height constants: one text line, one line of the checkBox3 box, the minimum block
			// for the checkBox8 and checkBox3 sections, and the block added for checkBox4.
			int jun_default_height = 800;
			int gaga_default_height = 960;
			int saji_default_height = 2082;
			int sisu_default_height = 4622;
			// Refers to the same inner arrays as the locals above, so a write through either name
			// lands in the same storage.
			int[][] arr_week_lines = { arrweek_lines1, arrweek_lines2, arrweek_lines3, arrweek_lines4, arrweek_lines5, arrweek_lines6 };
			int achim_lines = 0;
			int gaga_lines = 0;
			int day_taisu = 0;
			// Running total of height already claimed. Whatever it leaves of the fixed budget is
			// shared out later as extra row height.
			int base_nor = 0;

			string tabstr = "";
			// Indent put before each entry text, both when measuring and when writing. It is three
			// spaces with neither checkBox5 nor checkBox2, one with checkBox2 alone, two with
			// checkBox5 alone and none with both.
			if (!checkBox5.Checked && !checkBox2.Checked) tabstr = "   ";
			else if (!checkBox5.Checked && checkBox2.Checked) tabstr = " ";
			else if (checkBox5.Checked && !checkBox2.Checked) tabstr = "  ";

			// Kind code per day: 0 for an ordinary day with separate period rows, and 1, 2 or 3
			// for a day shown as one merged row.
			int[] arr_sisu = new int[6];
			// Offsets of each day's first entry in arrilsu, which holds ten entries per day. A
			// toyoilis above 6 would run past this array.
			int[] arr_used = { 0, 10, 20, 30, 40, 50 };


			int yo_ix = 0;
			int yo_num = 1;

			// A day whose first entry matches one of the listed strings becomes merged and
			// reserves a fixed 3280 of height; any other value leaves the day at kind 0.
			while (yo_ix < toyoilis)
			{
				string hour_str = arrilsu[arr_used[yo_ix]];

				if (hour_str == "6")
				{
					arr_sisu[yo_ix] = 1;
					base_nor += 3280;
				}
				else if (hour_str == "3" || hour_str == "7" || hour_str == "0" || hour_str == "50" || hour_str == "31")
				{
					arr_sisu[yo_ix] = 2;
					base_nor += 3280;
				}
				else if (hour_str == "9" || hour_str == "19")
				{
					arr_sisu[yo_ix] = 3;
					base_nor += 3280;
				}

				yo_ix++;
				yo_num++;
			}


			// This font is used only for line measurement. It is disposed after the last
			// measurement below, so any new get_boxlines call must stay above that Dispose.
			System.Drawing.Font fon = new System.Drawing.Font("굴림", 8);
			// Column width passed to the measuring calls: 360 with checkBox2 set and 423 without
			// it. The variable is reused later with other widths for the side sections.
			float font_width = 360;
			if (!checkBox2.Checked) font_width = 423;

			// With checkBox7 a morning activity row takes slot 0, so period entry p of a day moves
			// to slot p+1 and slot 10 comes into use.
			if (checkBox7.Checked)
			{
				for (int ix = 0; ix < toyoilis; ix++)
				{
					// Merged days are skipped here and in every loop below, so their slot counts
					// stay zero and their maximum row count stays zero.
					if (arr_sisu[ix] == 0)
					{
						arr_week_lines[ix][0] = po_hamsu.get_boxlines(tabstr + achim2[ix].Text.Replace("\r\n", " "), font_width, fon);
						base_nor += (arr_week_lines[ix][0] * jun_default_height);
					}

				}


				// The first two period entries are measured with get_boxlines and the rest with
				// get_boxlines2. WeekTables2 stores day d's entries at index d*10 plus the period.
				for (int ix = 0; ix < 2; ix++)
				{

					if (arr_sisu[0] == 0)
					{
						arr_week_lines[0][ix + 1] = po_hamsu.get_boxlines(tabstr + WeekTables2[ix].Textbox1_text, font_width, fon);
						base_nor += (arr_week_lines[0][ix + 1] * jun_default_height);
					}
					if (arr_sisu[1] == 0)
					{
						arr_week_lines[1][ix + 1] = po_hamsu.get_boxlines(tabstr + WeekTables2[ix + 10].Textbox1_text, font_width, fon);
						base_nor += (arr_week_lines[1][ix + 1] * jun_default_height);

					}
					if (arr_sisu[2] == 0)
					{
						arr_week_lines[2][ix + 1] = po_hamsu.get_boxlines(tabstr + WeekTables2[ix + 20].Textbox1_text, font_width, fon);
						base_nor += (arr_week_lines[2][ix + 1] * jun_default_height);

					}
					if (arr_sisu[3] == 0)
					{
						arr_week_lines[3][ix + 1] = po_hamsu.get_boxlines(tabstr + WeekTables2[ix + 30].Textbox1_text, font_width, fon);
						base_nor += (arr_week_lines[3][ix + 1] * jun_default_height);

					}
					if (arr_sisu[4] == 0)
					{
						arr_week_lines[4][ix + 1] = po_hamsu.get_boxlines(tabstr + WeekTables2[ix + 40].Textbox1_text, font_width, fon);
						base_nor += (arr_week_lines[4][ix + 1] * jun_default_height);

					}
					// The sixth day is measured only when toyoilis is 6; the first five days are
					// measured regardless of toyoilis.
					if (toyoilis == 6 && arr_sisu[5] == 0)
					{
						arr_week_lines[5][ix + 1] = po_hamsu.get_boxlines(tabstr + WeekTables2[ix + 50].Textbox1_text, font_width, fon);
						base_nor += (arr_week_lines[5][ix + 1] * jun_default_height);

					}

				}





				for (int ix = 2; ix < 10; ix++)
				{


					if (arr_sisu[0] == 0)
					{
						arr_week_lines[0][ix + 1] = po_hamsu.get_boxlines2(tabstr + WeekTables2[ix].Textbox1_text, font_width, fon);
						base_nor += (arr_week_lines[0][ix + 1] * jun_default_height);

					}
					if (arr_sisu[1] == 0)
					{
						arr_week_lines[1][ix + 1] = po_hamsu.get_boxlines2(tabstr + WeekTables2[ix + 10].Textbox1_text, font_width, fon);
						base_nor += (arr_week_lines[1][ix + 1] * jun_default_height);

					}
					if (arr_sisu[2] == 0)
					{
						arr_week_lines[2][ix + 1] = po_hamsu.get_boxlines2(tabstr + WeekTables2[ix + 20].Textbox1_text, font_width, fon);
						base_nor += (arr_week_lines[2][ix + 1] * jun_default_height);

					}
					if (arr_sisu[3] == 0)
					{
						arr_week_lines[3][ix + 1] = po_hamsu.get_boxlines2(tabstr + WeekTables2[ix + 30].Textbox1_text, font_width, fon);
						base_nor += (arr_week_lines[3][ix + 1] * jun_default_height);

					}
					if (arr_sisu[4] == 0)
					{
						arr_week_lines[4][ix + 1] = po_hamsu.get_boxlines2(tabstr + WeekTables2[ix + 40].Textbox1_text, font_width, fon);
						base_nor += (arr_week_lines[4][ix + 1] * jun_default_height);

					}
					if (toyoilis == 6 && arr_sisu[5] == 0)
					{
						arr_week_lines[5][ix + 1] = po_hamsu.get_boxlines2(tabstr + WeekTables2[ix + 50].Textbox1_text, font_width, fon);
						base_nor += (arr_week_lines[5][ix + 1] * jun_default_height);

					}



				}





			}
			else
			{



				// Without checkBox7, entry p goes straight to slot p. The first three entries go
				// through get_boxlines and the rest through get_boxlines2, and slot 10 stays zero.
				for (int ix = 0; ix < 3; ix++)
				{
					if (arr_sisu[0] == 0)
					{
						arr_week_lines[0][ix] = po_hamsu.get_boxlines(tabstr + WeekTables2[ix].Textbox1_text, font_width, fon);
						base_nor += (arr_week_lines[0][ix] * jun_default_height);
					}

					if (arr_sisu[1] == 0)
					{
						arr_week_lines[1][ix] = po_hamsu.get_boxlines(tabstr + WeekTables2[ix + 10].Textbox1_text, font_width, fon);
						base_nor += (arr_week_lines[1][ix] * jun_default_height);
					}
					if (arr_sisu[2] == 0)
					{
						arr_week_lines[2][ix] = po_hamsu.get_boxlines(tabstr + WeekTables2[ix + 20].Textbox1_text, font_width, fon);
						base_nor += (arr_week_lines[2][ix] * jun_default_height);
					}
					if (arr_sisu[3] == 0)
					{
						arr_week_lines[3][ix] = po_hamsu.get_boxlines(tabstr + WeekTables2[ix + 30].Textbox1_text, font_width, fon);
						base_nor += (arr_week_lines[3][ix] * jun_default_height);

					}
					if (arr_sisu[4] == 0)
					{
						arr_week_lines[4][ix] = po_hamsu.get_boxlines(tabstr + WeekTables2[ix + 40].Textbox1_text, font_width, fon);
						base_nor += (arr_week_lines[4][ix] * jun_default_height);

					}
					if (toyoilis == 6 && arr_sisu[5] == 0)
					{
						arr_week_lines[5][ix] = po_hamsu.get_boxlines(tabstr + WeekTables2[ix + 50].Textbox1_text, font_width, fon);
						base_nor += (arr_week_lines[5][ix] * jun_default_height);

					}

				}



				for (int ix = 3; ix < 10; ix++)
				{

					if (arr_sisu[0] == 0)
					{
						arr_week_lines[0][ix] = po_hamsu.get_boxlines2(tabstr + WeekTables2[ix].Textbox1_text, font_width, fon);
						base_nor += (arr_week_lines[0][ix] * jun_default_height);

					}
					if (arr_sisu[1] == 0)
					{
						arr_week_lines[1][ix] = po_hamsu.get_boxlines2(tabstr + WeekTables2[ix + 10].Textbox1_text, font_width, fon);
						base_nor += (arr_week_lines[1][ix] * jun_default_height);

					}
					if (arr_sisu[2] == 0)
					{
						arr_week_lines[2][ix] = po_hamsu.get_boxlines2(tabstr + WeekTables2[ix + 20].Textbox1_text, font_width, fon);
						base_nor += (arr_week_lines[2][ix] * jun_default_height);

					}
					if (arr_sisu[3] == 0)
					{
						arr_week_lines[3][ix] = po_hamsu.get_boxlines2(tabstr + WeekTables2[ix + 30].Textbox1_text, font_width, fon);
						base_nor += (arr_week_lines[3][ix] * jun_default_height);

					}
					if (arr_sisu[4] == 0)
					{
						arr_week_lines[4][ix] = po_hamsu.get_boxlines2(tabstr + WeekTables2[ix + 40].Textbox1_text, font_width, fon);
						base_nor += (arr_week_lines[4][ix] * jun_default_height);

					}
					if (toyoilis == 6 && arr_sisu[5] == 0)
					{
						arr_week_lines[5][ix] = po_hamsu.get_boxlines2(tabstr + WeekTables2[ix + 50].Textbox1_text, font_width, fon);
						base_nor += (arr_week_lines[5][ix] * jun_default_height);

					}



				}



			}





			int[][] arr_week_lines5 = { arrweek_lines1, arrweek_lines2, arrweek_lines3, arrweek_lines4, arrweek_lines5, arrweek_lines6 };
			int[] arr_maxrow = new int[6];
			// Finds each day's last slot that has any lines and stores its 1-based position in
			// arr_maxrow. Every empty slot before it is raised to one line and charged 800. For
			// slot counts 2,0,1 followed by zeros, the last filled slot is index 2, so arr_maxrow
			// is 3 and slot 1 becomes 1. A day with no lines keeps arr_maxrow 0.
			for (int ix = 0; ix < arr_week_lines5.Length; ix++)
			{
				int lines5 = 11;
				// lines5 counts down from 11 alongside the slot index, so when the break fires it
				// equals that index plus one.
				for (int ix2 = arrweek_lines1.Length - 1; ix2 > -1; ix2--)
				{
					if (arr_week_lines5[ix][ix2] != 0)
					{
						arr_maxrow[ix] = lines5;

						for (int ix3 = 0; ix3 < ix2; ix3++)
						{
							if (arr_week_lines5[ix][ix3] == 0)
							{
								arr_week_lines5[ix][ix3] = 1;
								base_nor += jun_default_height;
							}
						}

						break;
					}
					lines5--;
				}
			}



			// With checkBox2 the preparation column is narrow (width 104), and its text can need
			// more lines than the day's rows hold. The overflow becomes extra height per row.
			if (checkBox2.Checked)
			{
				font_width = 104;



				for (int ix = 0; ix < toyoilis; ix++)
				{
					if (arr_sisu[ix] == 0)
					{
						int lines2 = po_hamsu.get_boxlines(junbimul2[ix].Text, font_width, fon);
						int lines1 = 0;

						int lines3 = arr_maxrow[ix];//최대줄수
						for (int ix2 = 0; ix2 < arr_week_lines5[ix].Length; ix2++)
						{
							lines1 += arr_week_lines5[ix][ix2];
						}

						// Lines beyond the day's row lines are converted to height and divided
						// over its rows with integer division. Example: 12 preparation lines
						// against 8 row lines over 4 rows gives (12-8)*800/4 = 800 per row.
						if (lines2 > lines1) jor_height[ix] = (lines2 - lines1) * jun_default_height / lines3;
					}
					else
					{
						// A merged row already fits four preparation lines. Only lines beyond four
						// add height, as one amount for its single row; for example, 6 lines give
						// 2*800 = 1600.
						int lines2 = po_hamsu.get_boxlines(junbimul2[ix].Text, font_width, fon);
						if (lines2 > 4) jor_height[ix] = (lines2 - 4) * jun_default_height;
					}

				}

			}//if (checkBox2.Checked)


			// Counts every ordinary row in day_taisu and charges each one its day's per-row extra.
			// A merged day is charged its single extra amount.
			for (int ix = 0; ix < toyoilis; ix++)
			{
				if (arr_sisu[ix] == 0)
				{
					day_taisu += arr_maxrow[ix];
					base_nor += (arr_maxrow[ix] * jor_height[ix]);

				}
				else base_nor += jor_height[ix];


			}






			// The five panel4 controls are measured at width 122, and the tallest one plus one
			// line sets this section's size. Below three lines the fixed minimum block is charged
			// instead.
			if (checkBox8.Checked)
			{
				int lines_bang = 0;
				font_width = 122;
				for (int ix = 0; ix < 5; ix++)
				{
					lines_bang = po_hamsu.get_boxlines(panel4.Controls[ix].Text, font_width, fon);
					if (lines_bang > achim_lines) achim_lines = lines_bang;
				}
				achim_lines += 1;

				if (achim_lines < 3)
				{
					base_nor += saji_default_height;
				}
				else
				{
					base_nor += (achim_lines * jun_default_height);
				}

			}

			// The textBox_gajung2 text is measured at width 574 and one line is added. Below three
			// lines the minimum block is charged; otherwise each line costs 960.
			if (checkBox3.Checked)
			{
				gaga_lines = po_hamsu.get_boxlines(textBox_gajung2.Text, 574, fon) + 1;

				if (gaga_lines < 3)
				{
					base_nor += saji_default_height;
				}
				else
				{
					base_nor += (gaga_lines * gaga_default_height);
				}
			}


			fon.Dispose();


			if (checkBox4.Checked)
			{
				base_nor += sisu_default_height;
			}


			// inif_foot is the height still free: the budget of 64162 less the header and
			// everything charged so far. Example: a base_nor of 50000 leaves 64162-2414-50000 =
			// 11748.
			int inif_head = 2414;
			int inif_foot = 64162 - inif_head - base_nor;

			int ext_nor = 0;
			// Per-row share of the free height, used here only to choose the margins; with no
			// ordinary rows, 800 is used. Example: 11748 over 30 rows gives 391, which takes the
			// middle branch below.
			if (day_taisu != 0) ext_nor = inif_foot / day_taisu;
			else ext_nor = 800;


			int ext_nor2 = 2835;
			int dirlo_foo = 2835;
			// A share under 300 shrinks both page margins and the header and adds 2820 to
			// inif_foot. A share under 500 shrinks only the footer and adds 1410. These values
			// replace the 2835 margins in the template at the end.
			if (ext_nor < 300)
			{
				ext_nor2 = dirlo_foo = 1417;
				inif_head = 1600;

				inif_foot += 2820;
			}
			else if (ext_nor < 500)
			{
				dirlo_foo = 1417;

				inif_foot += 1410;
			}


			// Distinct per-row extra heights of the days, sorted ascending, which serve as the
			// levels for levelling.
			List<int> list_uuji = new List<int>();

			for (int ix = 0; ix < toyoilis; ix++)
			{
				if (!list_uuji.Contains(jor_height[ix])) list_uuji.Add(jor_height[ix]);
			}

			list_uuji.Sort();


			bool can_jojeol = true;


			// Raises the days at the lowest level to the next level when the free height covers
			// the cost, which is the step difference times their rows, then moves up. Raised days
			// now match the next level, so costs grow as levels merge. Example: levels 0, 400 and
			// 800 with 5, 4 and 3 rows and 6000 free. The first step costs 5*400 = 2000, leaving
			// 4000; the second costs 9*400 = 3600, leaving 400.
			for (int ix=0;ix<list_uuji.Count-1;ix++)
			{
				int sab_nn = list_uuji[ix+1] - list_uuji[ix];
				int db_nn = 0;
				for (int ix10=0;ix10<toyoilis;ix10++)
				{
					// Merged days have arr_maxrow 0, so they add no rows to the cost even when
					// they sit at this level.
					if (jor_height[ix10] == list_uuji[ix]) db_nn += arr_maxrow[ix10];
				}
				if (db_nn * sab_nn <= inif_foot)
				{
					for (int ix20=0;ix20<toyoilis;ix20++)
					{
						if (jor_height[ix20]==list_uuji[ix])
						{
							int aa40 = sab_nn * arr_maxrow[ix20];
							if (inif_foot - aa40 > -1)
							{
								jor_height[ix20] += sab_nn;
								inif_foot -= aa40;
							}
							else
							{
								can_jojeol = false;
								break;
							}


						}
					}
				}
				else
				{
					// If the step does not fit, the remaining space is split evenly over the rows
					// at this level and levelling stops. db_nn is zero when only merged days sit
					// at this level; then nothing is added.
					int w33 = db_nn != 0 ? inif_foot / db_nn : 0;
					// Example: 3000 free over 9 rows at this level adds 3000/9 = 333 to the
					// per-row height of each of those days.
					for (int ix30=0;ix30<toyoilis;ix30++)
					{
						if (jor_height[ix30]==list_uuji[ix])
						{
							jor_height[ix30] += w33;
						}
					}

					inif_foot = 0;
					can_jojeol = false;
				}

				if (!can_jojeol) break;

			}

			// Whatever levelling left is spread evenly over all ordinary rows. A remainder of 100
			// or less is dropped, and the share is capped at 1700. Continuing the example above,
			// 400 left over 12 rows gives 33 per row.
			if (inif_foot > 100) 
			{
				if (day_taisu != 0) ext_nor = inif_foot / day_taisu;
				else ext_nor = 800;
			}
			else ext_nor = 0;


			if (ext_nor > 1700) ext_nor = 1700;




			// Day-name labels, one per day. Each is read as a date followed by a three-character
			// part that starts with '('.
			System.Windows.Forms.Label[] arr_achimname = { label2_1, label2_2, label2_3, label2_4, label2_5, label2_6 };
			
			// Per-day period controls in slot order. The output pass reads wta2222 for days 1 to 5
			// as [day][slot], while day 0 reads WeekTables2 directly.
			weektable2_comcs[] wta21 = { weektable2_comcs1, weektable2_comcs2, weektable2_comcs3, weektable2_comcs4, weektable2_comcs5, weektable2_comcs6,
											 weektable2_comcs7, weektable2_comcs43, weektable2_comcs59, weektable2_comcs60 };

			weektable2_comcs[] wta22 = { weektable2_comcs8, weektable2_comcs9, weektable2_comcs10, weektable2_comcs11, weektable2_comcs12, weektable2_comcs13,
											 weektable2_comcs14, weektable2_comcs44, weektable2_comcs57, weektable2_comcs58 };

			weektable2_comcs[] wta23 = { weektable2_comcs15, weektable2_comcs16, weektable2_comcs17, weektable2_comcs18, weektable2_comcs19, weektable2_comcs20,
											 weektable2_comcs21, weektable2_comcs45, weektable2_comcs55, weektable2_comcs56 };

			weektable2_comcs[] wta24 = { weektable2_comcs22, weektable2_comcs23, weektable2_comcs24, weektable2_comcs25, weektable2_comcs26, weektable2_comcs27,
											 weektable2_comcs28, weektable2_comcs46, weektable2_comcs53, weektable2_comcs54 };

			weektable2_comcs[] wta25 = { weektable2_comcs29, weektable2_comcs30, weektable2_comcs31, weektable2_comcs32, weektable2_comcs33, weektable2_comcs34,
											 weektable2_comcs35, weektable2_comcs47, weektable2_comcs51, weektable2_comcs52 };

			weektable2_comcs[] wta26 = { weektable2_comcs36, weektable2_comcs37, weektable2_comcs38, weektable2_comcs39, weektable2_comcs40, weektable2_comcs41,
											 weektable2_comcs42, weektable2_comcs48, weektable2_comcs49, weektable2_comcs50 };

			weektable2_comcs[][] wta2222 = { wta21, wta22, wta23, wta24, wta25, wta26 };


			// Suffix of the template file for the field section: 2s, or 2g followed by guljae_num
			// when checkBox1 is set.
			string field_type = "2s";
			if (checkBox1.Checked) field_type = "2g" + guljae_num;

			// First argument to get_tag2 for the preparation cells and the checkBox8 cells. It is
			// 6 when weekprint_set[12] converts to Center, otherwise 9.
			string le_tag = "9";
			if (po_hamsu.get_real_font(weekprint_set[12]) == "Center") le_tag = "6";

			// Template path prefixes. db_name2 switches to the wt2_pfdb2_ set when checkBox2 is
			// clear; the field section and the tail are always read from db_name.
			string db_name = ".\\prt_db\\weektable2\\wt2_pfdb_";
			string db_name2 = ".\\prt_db\\weektable2\\wt2_pfdb_";
			if (!checkBox2.Checked) db_name2 = ".\\prt_db\\weektable2\\wt2_pfdb2_";


			// Row fragments reused for every row: the first row of day 0, any later row of a day,
			// a merged day's single row, and the first row of days 1 to 5.
			string allstr = po_hamsu.get_fromfile(db_name2 + "4n11");
			string allstr2 = po_hamsu.get_fromfile(db_name2 + "4n12");
			string allstr3 = po_hamsu.get_fromfile(db_name2 + "4n2");
			string allstr4 = po_hamsu.get_fromfile(db_name2 + "4n31");


			// The document is built by appending a fragment and then calling Replace over the
			// whole builder. Earlier fragments have already lost their tokens, so each Replace
			// reaches only the newest copy. Every token of a fragment must therefore be filled
			// before the next fragment is appended, or one value would land in two rows.
			StringBuilder arr_str = new StringBuilder(200000);

			arr_str.Append(po_hamsu.get_fromfile(db_name2 + "1pre"));
			arr_str.Append(po_hamsu.get_fromfile(db_name + field_type));

			// Replaces each guljae_d string with the guljae string at the same index, across all
			// text read so far. guljae_d needs at least as many entries as guljae.
			for (int ix = 0; ix < guljae.Length; ix++)
			{
				arr_str.Replace(guljae_d[ix], guljae[ix]);
			}

			arr_str.Append(po_hamsu.get_fromfile(db_name2 + "3headend"));

			arr_str.Replace("レ주간학습안내", po_hamsu.get_text(label19.Text));


			// Font tokens take their values from weekprint_set through get_real_font, and the
			// index-to-token mapping differs between the two template sets. Without checkBox2, the
			// literal font name in the template is also replaced, and index 6 feeds two tokens.
			if (checkBox2.Checked)
			{
				arr_str.Replace("レ폰트8", po_hamsu.get_real_font(weekprint_set[3]));
				arr_str.Replace("レ폰트9", po_hamsu.get_real_font(weekprint_set[4]));
				arr_str.Replace("レ폰트7", po_hamsu.get_real_font(weekprint_set[5]));
				arr_str.Replace("レ폰트6", po_hamsu.get_real_font(weekprint_set[6]));
				arr_str.Replace("レ폰트5", po_hamsu.get_real_font(weekprint_set[7]));
				arr_str.Replace("レ폰트10", po_hamsu.get_real_font(weekprint_set[8]));
			}
			else
			{
				arr_str.Replace("굴림체", po_hamsu.get_real_font(weekprint_set[5]));
				arr_str.Replace("レ폰트8", po_hamsu.get_real_font(weekprint_set[7]));
				arr_str.Replace("レ폰트7", po_hamsu.get_real_font(weekprint_set[6]));
				arr_str.Replace("レ폰트5", po_hamsu.get_real_font(weekprint_set[8]));
				arr_str.Replace("レ폰트10", po_hamsu.get_real_font(weekprint_set[4]));
				arr_str.Replace("レ폰트6", po_hamsu.get_real_font(weekprint_set[3]));
				arr_str.Replace("レ폰트9", po_hamsu.get_real_font(weekprint_set[6]));
			}
			arr_str.Replace("レ배경색1", po_hamsu.get_real_font(weekprint_set[9]));
			arr_str.Replace("レ배경색2", po_hamsu.get_real_font(weekprint_set[10]));
			arr_str.Replace("レ배경색3", po_hamsu.get_real_font(weekprint_set[11]));

			// Header height: 2414, or 1600 when the per-row share was under 300.
			arr_str.Replace("レ머높", inif_head.ToString());
			arr_str.Replace("レ학교명", label_ban2.Text);


									
			// The output name joins a fixed prefix, the comboBox2 text and the converted period
			// text, with an .hwp extension. The file goes under .\hwp, relative to the current
			// directory.
			string file_funam = "주간학습_" + comboBox2.Text + "_" + get_fix_gigan_nn(label_weekday.Text) + ".hwp";

			arr_str.Replace("レ날짜", po_hamsu.get_text(label_weekday2.Text));


			// iroe_num numbers the rows and starts at 2, so the first day row written gets 3.
			// real_print_a40 counts the rows of the day being written and becomes that day's row
			// span.
			int iroe_num = 2;
			int real_print_a40 = 0;
			int iroe_max = 10;
			// With checkBox7 there is one more slot to walk, because of the morning row.
			if (checkBox7.Checked) iroe_max = 11;

			for (int ix = 0; ix < iroe_max; ix++)
			{
				if (arr_sisu[0] == 0)
				{
					// Row height is the slot's lines times 800, plus the day's per-row extra and
					// the shared extra. Example: 2 lines, 800 extra and 150 shared give
					// 1600+800+150 = 2550.
					int jor3 = arr_week_lines5[0][ix] * jun_default_height + jor_height[0] + ext_nor;


					if (ix == 0)
					{
						iroe_num++;
						real_print_a40++;

						arr_str.Append(allstr);
						arr_str.Replace("レ로에", iroe_num.ToString());
						arr_str.Replace("レ내높", jor3.ToString());

						arr_str.Replace("レ준", po_hamsu.get_tag2(le_tag, "6", junbimul2[0].Text));


						// The date is the label without its last three characters, and the weekday
						// is the three characters starting at '('. For a label 5/12(월) these are
						// 5/12 and (월).
						if (label2_1.Text != "")
						{
							//요일 찾기
							arr_str.Replace("レ날1", label2_1.Text.Substring(0, label2_1.Text.Length - 3));
							arr_str.Replace("レ요1", label2_1.Text.Substring(label2_1.Text.IndexOf('('), 3));
						}
						else
						{
							arr_str.Replace("レ날1", "");
							arr_str.Replace("レ요1", "");
						}



						// With checkBox7 the first row is the morning activity. The replacement
						// covers the text just before the subject token, changing 16 to 18 along
						// with inserting the fixed subject text, and the round and page tokens are
						// blanked.
						if (checkBox7.Checked)
						{
							if (arr_achimname[0].Text != "")
							{
								arr_str.Replace("16\"><CHAR>レ과", "18\"><CHAR>아침활동");
								arr_str.Replace("レ학", tabstr + po_hamsu.get_text(achim2[0].Text.Replace("\r\n", " ")));

							}
							else
							{
								arr_str.Replace("レ과", "");
								arr_str.Replace("レ학", "");
							}

							arr_str.Replace("レ차", "");
							arr_str.Replace("レ쪽", "");
						}
						else
						{
							arr_str.Replace("レ과", po_hamsu.get_text(WeekTables2[0].Label1_text));
							arr_str.Replace("レ학", tabstr + po_hamsu.get_text(WeekTables2[0].Textbox1_text));
							arr_str.Replace("レ차", po_hamsu.get_text(WeekTables2[0].Label3_text));
							arr_str.Replace("レ쪽", po_hamsu.get_text(WeekTables2[0].Label2_text));
						}

					}
					else
					{
						// Stops at the first empty slot. Since the gaps before the last filled
						// slot were raised to one line, this writes arr_maxrow rows, or one row
						// for a day with no lines.
						if (arr_week_lines5[0][ix] == 0) break;
						iroe_num++;
						real_print_a40++;
						arr_str.Append(allstr2);

						arr_str.Replace("レ로에", iroe_num.ToString());
						arr_str.Replace("レ내높", jor3.ToString());

						// Slot ix shows period ix-1 here, because the morning row took slot 0.
						if (checkBox7.Checked)
						{
							arr_str.Replace("レ과", po_hamsu.get_text(WeekTables2[ix - 1].Label1_text));
							arr_str.Replace("レ학", tabstr + po_hamsu.get_text(WeekTables2[ix - 1].Textbox1_text));
							arr_str.Replace("レ차", po_hamsu.get_text(WeekTables2[ix - 1].Label3_text));
							arr_str.Replace("レ쪽", po_hamsu.get_text(WeekTables2[ix - 1].Label2_text));
						}
						else
						{
							arr_str.Replace("レ과", po_hamsu.get_text(WeekTables2[ix].Label1_text));
							arr_str.Replace("レ학", tabstr + po_hamsu.get_text(WeekTables2[ix].Textbox1_text));
							arr_str.Replace("レ차", po_hamsu.get_text(WeekTables2[ix].Label3_text));
							arr_str.Replace("レ쪽", po_hamsu.get_text(WeekTables2[ix].Label2_text));
						}
					}
				}//if(arr_sisu[0]==0){
				else
				{
					// A merged day writes one fragment and then leaves the loop. Kind 1 uses
					// le_tag for the preparation cell while kinds 2 and 3 use 9, and the third
					// border value is 27 or 28.
					if (arr_sisu[0] == 1)
					{
						iroe_num++;
						real_print_a40++;
						arr_str.Append(allstr3);
						arr_str.Replace("レ로에", iroe_num.ToString());
						arr_str.Replace("レ준", po_hamsu.get_tag2(le_tag, "6", junbimul2[0].Text));

						arr_str.Replace("レ보드필두겹1", "23");
						arr_str.Replace("レ보드필두겹2", "26");
						arr_str.Replace("レ보드필두겹3", "27");
						arr_str.Replace("レ보드필두겹4", "10");



						if (label2_1.Text != "")
						{
							//요일 찾기
							arr_str.Replace("レ날1", label2_1.Text.Substring(0, label2_1.Text.Length - 3));
							arr_str.Replace("レ요1", label2_1.Text.Substring(label2_1.Text.IndexOf('('), 3));
						}
						else
						{
							arr_str.Replace("レ날1", "");
							arr_str.Replace("レ요1", "");
						}

						arr_str.Replace("レ과", "");
						// The merged row shows the first entry's text after get_tonghap, with an
						// empty subject.
						arr_str.Replace("レ학", po_hamsu.get_text(po_hamsu.get_tonghap(WeekTables2[0].Textbox1_text)));
					}
					else
					{
						iroe_num++;
						real_print_a40++;
						arr_str.Append(allstr3);
						arr_str.Replace("レ로에", iroe_num.ToString());
						arr_str.Replace("レ준", po_hamsu.get_tag2("9", "6", junbimul2[0].Text));


						arr_str.Replace("レ보드필두겹1", "23");
						arr_str.Replace("レ보드필두겹2", "26");
						arr_str.Replace("レ보드필두겹3", "28");
						arr_str.Replace("レ보드필두겹4", "10");

						if (label2_1.Text != "")
						{
							//요일 찾기
							arr_str.Replace("レ날1", label2_1.Text.Substring(0, label2_1.Text.Length - 3));
							arr_str.Replace("レ요1", label2_1.Text.Substring(label2_1.Text.IndexOf('('), 3));
						}
						else
						{
							arr_str.Replace("レ날1", "");
							arr_str.Replace("レ요1", "");
						}

						arr_str.Replace("レ과", "");
						arr_str.Replace("レ학", po_hamsu.get_text(po_hamsu.get_tonghap(WeekTables2[0].Textbox1_text)));
					}
					break;
				}//else(arr_sisu[0] == 0)
			}

			// Fills day 0's row span. This must run before the next fragment that carries the same
			// token is appended.
			arr_str.Replace("レ로스펜", real_print_a40.ToString());

			// Days 1 to toyoilis-1 follow the same steps, using the first-row fragment for days 1
			// to 5 and controls from wta2222. Merged days here use border values 24, 21, 2, 11 or
			// 24, 21, 29, 11.
			for (int ix10 = 1; ix10 < toyoilis; ix10++)
			{
				// Reset for each day. After the loop it holds the last day's row count, which the
				// end-row value below depends on.
				real_print_a40 = 0;

				for (int ix = 0; ix < iroe_max; ix++)
				{
					if (arr_sisu[ix10] == 0)
					{
						int jor3 = arr_week_lines5[ix10][ix] * jun_default_height + jor_height[ix10] + ext_nor;

						if (ix == 0)
						{

							iroe_num++;
							real_print_a40++;
							arr_str.Append(allstr4);
							arr_str.Replace("レ로에", iroe_num.ToString());
							arr_str.Replace("レ내높", jor3.ToString());

							arr_str.Replace("レ준", po_hamsu.get_tag2(le_tag, "6", junbimul2[ix10].Text));

							if (arr_achimname[ix10].Text != "")
							{
								//요일 찾기
								arr_str.Replace("レ날1", arr_achimname[ix10].Text.Substring(0, arr_achimname[ix10].Text.Length - 3));
								arr_str.Replace("レ요1", arr_achimname[ix10].Text.Substring(arr_achimname[ix10].Text.IndexOf('('), 3));
							}
							else
							{
								arr_str.Replace("レ날1", "");
								arr_str.Replace("レ요1", "");
							}


							if (checkBox7.Checked)
							{
								if (arr_achimname[ix10].Text != "")
								{

									arr_str.Replace("16\"><CHAR>レ과", "18\"><CHAR>아침활동");
									arr_str.Replace("レ학", tabstr + po_hamsu.get_text(achim2[ix10].Text.Replace("\r\n", " ")));

								}
								else
								{
									arr_str.Replace("レ과", "");
									arr_str.Replace("レ학", "");
								}

								arr_str.Replace("レ차", "");
								arr_str.Replace("レ쪽", "");
							}
							else
							{
								arr_str.Replace("レ과", po_hamsu.get_text(wta2222[ix10][ix].Label1_text));
								arr_str.Replace("レ학", tabstr + po_hamsu.get_text(wta2222[ix10][ix].Textbox1_text));
								arr_str.Replace("レ차", po_hamsu.get_text(wta2222[ix10][ix].Label3_text));
								arr_str.Replace("レ쪽", po_hamsu.get_text(wta2222[ix10][ix].Label2_text));
							}
						}//if (ix == 0)
						else
						{
							if (arr_week_lines5[ix10][ix] == 0) break;
							iroe_num++;
							real_print_a40++;
							arr_str.Append(allstr2);

							arr_str.Replace("レ로에", iroe_num.ToString());
							arr_str.Replace("レ내높", jor3.ToString());

							if (checkBox7.Checked)
							{
								arr_str.Replace("レ과", po_hamsu.get_text(wta2222[ix10][ix - 1].Label1_text));
								arr_str.Replace("レ학", tabstr + po_hamsu.get_text(wta2222[ix10][ix - 1].Textbox1_text));
								arr_str.Replace("レ차", po_hamsu.get_text(wta2222[ix10][ix - 1].Label3_text));
								arr_str.Replace("レ쪽", po_hamsu.get_text(wta2222[ix10][ix - 1].Label2_text));
							}
							else
							{
								arr_str.Replace("レ과", po_hamsu.get_text(wta2222[ix10][ix].Label1_text));
								arr_str.Replace("レ학", tabstr + po_hamsu.get_text(wta2222[ix10][ix].Textbox1_text));
								arr_str.Replace("レ차", po_hamsu.get_text(wta2222[ix10][ix].Label3_text));
								arr_str.Replace("レ쪽", po_hamsu.get_text(wta2222[ix10][ix].Label2_text));
							}

						}
					}
					else
					{
						if (arr_sisu[ix10] == 1)
						{
							iroe_num++;
							real_print_a40++;
							arr_str.Append(allstr3);
							arr_str.Replace("レ로에", iroe_num.ToString());
							arr_str.Replace("レ준", po_hamsu.get_tag2(le_tag, "6", junbimul2[ix10].Text));

							arr_str.Replace("レ보드필두겹1", "24");
							arr_str.Replace("レ보드필두겹2", "21");
							arr_str.Replace("レ보드필두겹3", "2");
							arr_str.Replace("レ보드필두겹4", "11");




							//요일 찾기
							if (arr_achimname[ix10].Text != "")
							{
								arr_str.Replace("レ날1", arr_achimname[ix10].Text.Substring(0, arr_achimname[ix10].Text.Length - 3));
								arr_str.Replace("レ요1", arr_achimname[ix10].Text.Substring(arr_achimname[ix10].Text.IndexOf('('), 3));
							}
							else
							{
								arr_str.Replace("レ날1", "");
								arr_str.Replace("レ요1", "");
							}

							arr_str.Replace("レ과", "");
							arr_str.Replace("レ학", po_hamsu.get_text(po_hamsu.get_tonghap(wta2222[ix10][0].Textbox1_text)));
						}
						else
						{

							iroe_num++;
							real_print_a40++;
							arr_str.Append(allstr3);
							arr_str.Replace("レ로에", iroe_num.ToString());
							arr_str.Replace("レ준", po_hamsu.get_tag2("9", "6", junbimul2[ix10].Text));

							arr_str.Replace("レ보드필두겹1", "24");
							arr_str.Replace("レ보드필두겹2", "21");
							arr_str.Replace("レ보드필두겹3", "29");
							arr_str.Replace("レ보드필두겹4", "11");

							//요일 찾기
							if (arr_achimname[ix10].Text != "")
							{
								arr_str.Replace("レ날1", arr_achimname[ix10].Text.Substring(0, arr_achimname[ix10].Text.Length - 3));
								arr_str.Replace("レ요1", arr_achimname[ix10].Text.Substring(arr_achimname[ix10].Text.IndexOf('('), 3));
							}
							else
							{
								arr_str.Replace("レ날1", "");
								arr_str.Replace("レ요1", "");
							}

							arr_str.Replace("レ과", "");
							arr_str.Replace("レ학", po_hamsu.get_text(po_hamsu.get_tonghap(wta2222[ix10][0].Textbox1_text)));
						}

						break;
					}
				}
				// Row span for this day, filled while only this day's fragment still carries the
				// token.
				arr_str.Replace("レ로스펜", real_print_a40.ToString());
			}//for (int ix10 = 1; ix10 < toyoilis; ix10++){


			// The height written is the measured line count times 800, even when the layout
			// charged the minimum block instead. The five panel4 controls fill the cells in
			// control order.
			if (checkBox8.Checked)
			{
				iroe_num++;

				int bang_height_a42 = achim_lines * jun_default_height;

				arr_str.Append(po_hamsu.get_fromfile(db_name2 + "5bang"));


				arr_str.Replace("レ로에", iroe_num.ToString());
				arr_str.Replace("レ방높", bang_height_a42.ToString());

				arr_str.Replace("レ방월", po_hamsu.get_tag2(le_tag, "8", panel4.Controls[0].Text));
				arr_str.Replace("レ방화", po_hamsu.get_tag2(le_tag, "8", panel4.Controls[1].Text));
				arr_str.Replace("レ방수", po_hamsu.get_tag2(le_tag, "8", panel4.Controls[2].Text));
				arr_str.Replace("レ방목", po_hamsu.get_tag2(le_tag, "8", panel4.Controls[3].Text));
				arr_str.Replace("レ방금", po_hamsu.get_tag2(le_tag, "8", panel4.Controls[4].Text));
			}


			// The height written is the line count times 960, and the text goes through get_tag2
			// with 8 for both arguments.
			if (checkBox3.Checked)
			{
				iroe_num++;
				int gaga_height_a43 = gaga_lines * gaga_default_height;


				arr_str.Append(po_hamsu.get_fromfile(db_name2 + "6ga"));

				arr_str.Replace("レ로에", iroe_num.ToString());
				arr_str.Replace("レ가높", gaga_height_a43.ToString());
				arr_str.Replace("レ가가", po_hamsu.get_tag2("8", "8", textBox_gajung2.Text));

			}

			if (checkBox4.Checked)
			{
				iroe_num++;

				// The template name is built from ayear, checkBox10 and the two flags. Example:
				// ayear 4, checkBox10 set, hakja_a 1 and hakja_b 0 give 7sisu34ya. Both flags at 0
				// add nothing, and an ayear outside 3 to 6 keeps 12.
				string allstr7 = "7sisu12";
				if (ayear == "3" || ayear == "4") allstr7 = "7sisu34";
				else if (ayear == "5" || ayear == "6") allstr7 = "7sisu56";

				if (jabasisu_use) allstr7 += "y";

				if (hakja_a == "1" && hakja_b == "1") allstr7 += "ab";
				else if (hakja_a == "1" && hakja_b == "0") allstr7 += "a";
				else if (hakja_a == "0" && hakja_b == "1") allstr7 += "ab";

				arr_str.Append(po_hamsu.get_fromfile(db_name2 + allstr7));
				arr_str.Replace("レ로에", iroe_num.ToString());

				// There are fourteen tokens per column, so weeksisu_comcs2.Sa must hold no more
				// entries than that.
				string[] scs = { "レ시a", "レ시b", "レ시c", "レ시d", "レ시e", "レ시f", "レ시g", "レ시h", "レ시i", "レ시j", "レ시k", "レ시l", "レ시m", "レ시n" };
				string[] cjs = { "レ계a", "レ계b", "レ계c", "レ계d", "レ계e", "レ계f", "レ계g", "レ계h", "レ계i", "レ계j", "レ계k", "レ계l", "レ계m", "レ계n" };
				string[] scss = { "レ실a", "レ실b", "レ실c", "レ실d", "レ실e", "レ실f", "レ실g", "レ실h", "レ실i", "レ실j", "レ실k", "レ실l", "レ실m", "レ실n" };

				string[] cjss = { "レ누a", "レ누b", "レ누c", "レ누d", "レ누e", "レ누f", "レ누g", "レ누h", "レ누i", "レ누j", "レ누k", "レ누l", "レ누m", "レ누n" };

				if (jabasisu_use)
				{
					// Must be called before get_changche_silsi_nugae_sisu, whose two strings fill
					// the third and fourth columns of the chosen row.
					set_changche_schoolgijunsisu();
					string[] changdata = get_changche_silsi_nugae_sisu();


					for (int ix = 0; ix < weeksisu_comcs2.Sa.Length; ix++)
					{
						// The row at changche_idx shows changname. Its second column gets
						// changche_young_gijunsisu unless that is -1, and its last two columns
						// join the stored text and changdata with string concatenation.
						if (ix == changche_idx)
						{
							arr_str.Replace(scs[ix], changname);

							if (changche_young_gijunsisu == "-1")
							{
								arr_str.Replace(cjs[ix], weeksisu_comcs2.Aa[ix]);
							}
							else
							{
								arr_str.Replace(cjs[ix], changche_young_gijunsisu);
							}

							arr_str.Replace(scss[ix], weeksisu_comcs2.Ab[ix] + changdata[0]);
							arr_str.Replace(cjss[ix], weeksisu_comcs2.Ac[ix] + changdata[1]);
						}
						else
						{
							arr_str.Replace(scs[ix], weeksisu_comcs2.Sa[ix]);
							arr_str.Replace(cjs[ix], weeksisu_comcs2.Aa[ix]);
							arr_str.Replace(scss[ix], weeksisu_comcs2.Ab[ix]);
							arr_str.Replace(cjss[ix], weeksisu_comcs2.Ac[ix]);
						}
					}


					arr_str.Replace("レ총계", "총계");
					arr_str.Replace("レ총1", weeksisu_comcs2.Tt1);
					arr_str.Replace("レ총2", weeksisu_comcs2.Tt2);
					arr_str.Replace("レ총3", weeksisu_comcs2.Tt3);

				}
				else
				{


					for (int ix = 0; ix < weeksisu_comcs2.Sa.Length; ix++)
					{
						arr_str.Replace(scs[ix], weeksisu_comcs2.Sa[ix]);

						arr_str.Replace(cjs[ix], weeksisu_comcs2.Aa[ix]);

						arr_str.Replace(scss[ix], weeksisu_comcs2.Ab[ix]);

						arr_str.Replace(cjss[ix], weeksisu_comcs2.Ac[ix]);

					}


					arr_str.Replace("レ총계", "총계");
					arr_str.Replace("レ총1", weeksisu_comcs2.Tt1);
					arr_str.Replace("レ총2", weeksisu_comcs2.Tt2);
					arr_str.Replace("レ총3", weeksisu_comcs2.Tt3);
				}


			}

			// The tail is read from db_name whatever the state of checkBox2.
			arr_str.Append(po_hamsu.get_fromfile(db_name + "8tail"));


			string guri_strsize1 = "";
			// Setting 0 means no background picture: the token gets 3, and the whole picture data
			// element is removed by exact text match, so the template must contain it exactly as
			// written here. Otherwise the token gets 4 and the picture from .\imd is embedded as
			// Base64 along with its size.
			if (weekprint_set[2] == "0")
			{
				arr_str.Replace("レ배경", "3");

				string allstr9 = "<BINDATA Encoding=\"Base64\" Id=\"1\" Size=\"レ그림배경크기\">レ그림소스배경</BINDATA>";
				arr_str.Replace(allstr9, "");

			}
			else
			{
				arr_str.Replace("レ배경", "4");
				arr_str.Replace("レ그림소스배경", po_hamsu.get_base64_from_image(".\\imd\\wbg" + weekprint_set[2], ref guri_strsize1));
				arr_str.Replace("レ그림배경크기", guri_strsize1);
			}


			// A logo is embedded only when checkBox1 is clear and setting 1 is 1. Its path comes
			// from the user key in usd.ini, and this second call overwrites guri_strsize1.
			if (!checkBox1.Checked && weekprint_set[1] == "1")
			{
				arr_str.Replace("レ로고", "5");

				string path_izak = IniControl.getIni(".\\usd.ini", "login", "user") + "\\wbg";

				arr_str.Replace("レ그림소스로고", po_hamsu.get_base64_from_image(path_izak, ref guri_strsize1));
				arr_str.Replace("レ그림로고크기", guri_strsize1);
			}
			else
			{
				arr_str.Replace("レ로고", "3");

				string allstr8 = "<BINDATA Encoding=\"Base64\" Id=\"2\" Size=\"レ그림로고크기\">レ그림소스로고</BINDATA>";
				arr_str.Replace(allstr8, "");
			}


			// The row count is the last row number plus one.
			int row_count = iroe_num + 1;
			arr_str.Replace("レ로카운트", row_count.ToString());

			// With any closing section, the end values are 1 and the last row number. Otherwise
			// they are 6 and the row count minus the last day's span; for example, 41 rows with 7
			// in the last day give 41-7 = 34.
			if (checkBox3.Checked || checkBox4.Checked || checkBox8.Checked)
			{
				arr_str.Replace("レ엔드콜", "1");
				arr_str.Replace("レ엔드로", iroe_num.ToString());
			}
			else
			{
				arr_str.Replace("レ엔드콜", "6");

				int ix4 = row_count - real_print_a40;
				arr_str.Replace("レ엔드로", ix4.ToString());


			}


			//여기에 조정 정보를 적용시켜보자
			arr_str.Replace("Header=\"2835\"", "Header=\"" + ext_nor2.ToString() + "\"");
			// The chosen margins replace the header and footer attributes, which match only where
			// the template holds the value 2835.
			arr_str.Replace("Footer=\"2835\"", "Footer=\"" + dirlo_foo.ToString() + "\"");
			// StreamWriter with only a path writes UTF-8 and replaces any file of that name. The
			// hwp folder must already exist.
			StreamWriter sw = new StreamWriter(".\\hwp\\" + file_funam);
			sw.Write(arr_str);
			sw.Close();


			// Opens the finished file through Process.Start, using its path.
			System.Diagnostics.Process.Start(".\\hwp\\" + file_funam);

			return;




		}//private void make_hml2

	}
}
